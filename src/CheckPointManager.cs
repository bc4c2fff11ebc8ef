using UnityEngine;

/// <summary>
/// The checkpoints of a timed level's run.
/// </summary>
public class CheckPointManager : MonoBehaviour
{
	public static CheckPointManager mscript_chckpnt;

	public GameObject[] mg_checkPoints;		//!< checkpoint 1 first

	void OnEnable()
	{
		if(mscript_chckpnt == null)
		{
			mscript_chckpnt = this;
		}
	}

	void OnDisable()
	{
		if(mscript_chckpnt != null)
		{
			mscript_chckpnt = null;
		}
	}

	/// <summary>
	/// Turns checkpoint n (one-based) on and the others off: the run starts over at n.
	/// </summary>
	public void CheckPointControl(int checkPoint)
	{
		for(int i = 0; i < mg_checkPoints.Length; i++)
		{
			mg_checkPoints[i].SetActive(i == checkPoint - 1);
		}
	}
}
