// The start: loads the scene named first, plays the steps after it, one frame after each, and
// prints what a player would see changed.
using System;
using System.Linq;

public static class Program
{
	public static void Main(string[] args)
	{
		if(args.Length == 0)
		{
			Console.WriteLine("usage: <MainMenu|Traffic|FreeRoam|CheckPoint> [step...]; steps: a GUI element's name, a scene, frames:N, introstop, level:N:T, checkpoint, diamond, tap:X:Y, key:Q");
			return;
		}
		Scenes.Load(args[0]);
		foreach(string step in args.Skip(1))
		{
			Scenes.Step(step);
		}
		Scenes.Print();
	}
}
