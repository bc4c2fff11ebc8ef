// Stand-ins for the publisher's plug-ins: the scene's in-app product ids, and sharing, which
// reaches no service and prints what was asked.
using UnityEngine;

public class IntegerInApps : MonoBehaviour
{
	public static IntegerInApps Instance;

	/// <summary>
	/// Product ids: 0 remove ads, 1 cars, 2 levels.
	/// </summary>
	public string[] allSkus;

	void OnEnable()
	{
		Instance = this;
	}
}

public static class IntegerMoreGames
{
	public static void Share()
	{
		Debug.Log("Share asked");
	}
}
