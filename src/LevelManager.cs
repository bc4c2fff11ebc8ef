using UnityEngine;

/// <summary>
/// Stunt levels: pause, retries from the stunt's or the level's start, and back to driving.
/// </summary>
public class LevelManager : MonoBehaviour
{
	public static LevelManager mscript_levelManager;

	public GameObject mg_pausePage, mg_playArea;
	public UIparent mscript_levelWinUI, mscript_levelFailUI;

	/// <summary>
	/// Where the current stunt and the whole level start.
	/// </summary>
	public Transform mt_stuntStart, mt_levelStart;

	void OnEnable()
	{
		if(mscript_levelManager == null)
		{
			mscript_levelManager = this;
		}
	}

	void OnDisable()
	{
		if(mscript_levelManager != null)
		{
			mscript_levelManager = null;
		}
	}

	public void PauseGame()
	{
		mg_pausePage.SetActive(true);
		mg_playArea.SetActive(false);
		Time.timeScale = 0;
	}

	public void ResumeGame()
	{
		mg_pausePage.SetActive(false);
		mg_playArea.SetActive(true);
		Time.timeScale = 1;
	}

	/// <summary>
	/// Puts the car back at the current stunt's start, stopped, and takes the fail page out.
	/// </summary>
	public void RetryStunt()
	{
		Transform car = GameObject.FindGameObjectWithTag("Player").transform;
		car.position = mt_stuntStart.position;
		car.rotation = mt_stuntStart.rotation;
		car.rigidbody.velocity = Vector3.zero;
		mscript_levelFailUI.MoveOutGUI();
	}

	/// <summary>
	/// Retries from the level's start, which becomes the current stunt's start.
	/// </summary>
	public void RetryWholeLevel()
	{
		mt_stuntStart = mt_levelStart;
		RetryStunt();
	}

	public void BackToGame()
	{
		mscript_levelWinUI.MoveOutGUI();
		mscript_levelFailUI.MoveOutGUI();
		mg_playArea.SetActive(true);
	}
}
