// Stand-in for the ad service plug-in: shows no ad, prints what was asked.
using UnityEngine;

public enum GameState { GAME_PLAY, LEVEL_COMPLETE, LEVEL_FAIL }

public class PromiseAdsManager
{
	public static readonly PromiseAdsManager Instance = new PromiseAdsManager();

	public void ShowAd(GameState state)
	{
		Debug.Log("Ad asked: " + state);
	}

	public void ShowMoreGamesNew()
	{
		Debug.Log("More games asked");
	}
}
