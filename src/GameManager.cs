using UnityEngine;
using System.Collections;

/// <summary>
/// Game manager.
/// </summary>

public class GameManager : MonoBehaviour
{	
	/// <summary>
	/// Single scene-wide instance, set in OnEnable and cleared in OnDisable; other scripts reach
	/// the manager through this field.
	/// </summary>
	public static GameManager mstatic_gameManager;

	//! <summary>
	//! The control game objects 
	//! </summary>
	public GameObject mg_tiltControl, mg_steerControl, mg_btnControl;

	/// <summary>
	/// parent objects.
	/// </summary>
	public GameObject mg_playerCar;
	public GameObject mg_pausePage;
	public GameObject mg_playArea;
	public GameObject mg_arrow;
	public GameObject mg_levelSelected;
	public GameObject mg_levelDetector;

	public GameObject mg_carChosen;

	/// <summary>
	/// The check points and collected check.
	/// </summary>
	public float mf_CheckPoints, mf_collectedChck;	
	
	/// <summary>
	/// The timer level and other variables.
	/// </summary>
	private float mf_timerLevel, mf_retryTime;	
	private bool mb_timerSet, mb_showDirection;
	private GUIText mtext_timer;
	private Transform mt_latestPosi, mt_driveDirection;
	
	/// <summary>
	/// The diamond score.
	/// </summary>
	private float mf_daimondScore, mf_daimondCount;
	public GUIText mtext_dCount;

	/// <summary>
	/// The ui.
	/// </summary>
	public GameObject mg_timerUIDisplay;
	public GameObject mg_levelNotUI;	
	public UIparent mscript_levelWinUI, mscript_levelFailUI;
	public GameObject mg_levelParent;

	/// <summary>
	/// The renderer for making the arrow invisible.
	/// </summary>
	private Renderer mrend_arrow;
	
	//! <summary>
	//! The stating offset for all cars.
	//! </summary>
	public Transform mt_iniPosi;

	/// <summary>
	/// The next LVL.
	/// </summary>
	private int mi_nextLvl;
	
	/// <summary>
	/// The retry posi.
	/// </summary>
	public Vector3 mv_retryPosi;	
	
	/// <summary>
	/// The array car.
	/// </summary>
	public GameObject[] mg_carArray;

	/// <summary>
	/// The tutorial texture; tapping it closes the tutorial and assigns the controls.
	/// </summary>
	public GUITexture mgui_tuts;
	
	/// <summary>
	///! Lock and unlock the levels 
	/// </summary>
	public LevelLockManager _locks;
	
	/// <summary>
	/// The level posi.
	/// </summary>
	public Transform[] mt_lvlPosi;
	public int levelnumber;

	/// <summary>
	/// Tutorial sets the steps
	/// </summary>
	[HideInInspector]
	public int mi_tutsteps;						//!< how many tutorial steps
	public bool gb_handBrake;					//!< handbrake available!

	/// <summary>
	/// The finger posi game object and finger script
	/// </summary>
	public GameObject mg_fingerObject;			//!< GameObject with tutorial finger to hold
	private FingerPosi mscript_posiTuts;		//!< Where to put the finger in the tutorial

	void OnEnable()
	{
		// Only the first enabled manager registers; a second enabled copy leaves the first one in
		// place.
		if(mstatic_gameManager == null)
		{
			mstatic_gameManager = this;	
		}		
	}
	
	void OnDisable()
	{
		// Clears the instance whenever any manager is disabled, even if it was not the one
		// registered.
		if(mstatic_gameManager != null)
		{
			mstatic_gameManager = null;	
		}			
	}

	void Awake()
	{		
		// The saved car index must be within mg_carArray; an index past the end throws before any
		// other setup runs.
		mg_playerCar = mg_carArray[StaticVariables.sv_carSelectedNumber];
		// mg_playerCar keeps the prefab, not the spawned copy; the spawned car is found later by
		// its "Player" tag in Start.
		Instantiate(mg_playerCar, mt_iniPosi.position, Quaternion.identity);
		// Each of these tags must exist in the scene at Awake, or FindGameObjectWithTag returns
		// null and the access throws.
		mg_pausePage = GameObject.FindGameObjectWithTag ("PausePage");
		mg_playArea = GameObject.FindGameObjectWithTag ("PlayAreaUI");
		mg_arrow = GameObject.FindGameObjectWithTag ("ArrowDirection");
		mrend_arrow = mg_arrow.renderer;
	}
	
	// Use this for initialization
	void Start ()
	{
		//set the current level
		levelnumber = PlayerPrefs.GetInt (GameSaveData.prefs_unlockedLevels);
		//make show and hide arrow until the required conditions
		if(StaticVariables.sv_gameModeSelected == "Traffic")
		{
			// Only Traffic mode looks up the timer text, so the countdown display in Update relies
			// on SetTimerInLevel being reached from that mode.
			mtext_timer = GameObject.FindGameObjectWithTag ("Timer").guiText;
			mg_timerUIDisplay.SetActive(false);
		}
		else
		{
			// Outside Traffic mode the arrow starts hidden and shows again only when a timed level
			// begins.
			mrend_arrow.enabled = false;
		}

		// Runs in Start so that the car instantiated in Awake already exists and carries the
		// "Player" tag.
		mg_carChosen = GameObject.FindGameObjectWithTag ("Player");
		mg_pausePage.SetActive(false);
		
		mb_timerSet = false;
		
		// Controls must run before ControlAssign, because it fills the three control fields that
		// ControlAssign switches on and off.
		Controls();
		// The finger object is placed at a fixed point before its FingerPosi component is read for
		// the tutorial.
		mg_fingerObject.transform.position = new Vector3(0.86f, 0f, 20f);
		mscript_posiTuts = mg_fingerObject.GetComponent<FingerPosi>();

		//start tutorial or assign control
		if(!StaticVariables.sv_tutorialSeen)
		{
			mi_tutsteps = 1;
			ShowTutorial();
			// Both branches assign controls, so input is available whether or not the tutorial is
			// showing.
			ControlAssign();
		}
		else
		{
			mg_fingerObject.SetActive(false);
			ControlAssign();
		}
		
		_locks = gameObject.GetComponent<LevelLockManager>();

		// Requests the gameplay ad once per scene start.
		PromiseAdsManager.Instance.ShowAd(GameState.GAME_PLAY);
	}
	
	// Update is called once per frame
	void Update()
	{
		//! <summary>
		//! Shortcut key for the tutorial
		//! Press 'q' to show the next tutorial step
		//! </summary>	 
		if(Input.GetKeyDown(KeyCode.Q))
		{
			// Debug key: every Q press moves the tutorial to the next step with no upper limit.
			mi_tutsteps++;
			ShowTutorial();
		}
		
		//set the timer when button clicked.
		if(mb_timerSet)
		{
			//!If player successfully completes the level, stop counting timer
			//!Or if player fails the level stop counting timer
			if(!StaticVariables.sv_levelComplete || StaticVariables.sv_levelFailed)
			{
				//!decrease in timer
				mf_timerLevel -= Time.deltaTime;
					
				//! if timer is less than zero go to level fail
				if(mf_timerLevel <= 0f)
				{
					// levelFail returns early once sv_levelFailed is set, so reaching zero on
					// several frames fails the level only once.
					levelFail();
				}
				//! if above calculation fails show the timer
				else 
				{
					// Splits the remaining seconds, rounded to whole ones first, into a minutes:seconds
					// display, e.g. 125.4 s gives 2 and 5, shown as "2:05", and 119.6 s shows "2:00".
					float wholeSecs = Mathf.Round(mf_timerLevel);
					float setMin = Mathf.Floor(wholeSecs / 60f);
					float setSec = wholeSecs % 60;
					
					mtext_timer.text = string.Format("{0:0}:{1:00}", setMin, setSec);
				}
			}
		}
			
		//rotating of arrow in the time limit levels!
		if(mb_showDirection)		//! <summary>check points in the car path </summary>
		{
			//! look at the next direction to follow
			Quaternion neededRotation = Quaternion.LookRotation(mt_driveDirection.position - mg_arrow.transform.position);
			// A rate of deltaTime × 25 turns the arrow most of the way toward its target each
			// frame; at 60 fps the step is about 0.42.
			mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
		}
		//! <summary>position to look at</summary>
		else if(StaticVariables.sv_gameModeSelected == "Traffic")
		{
			// Points the arrow at the entrance of the highest unlocked level; levelnumber n uses
			// mt_lvlPosi[n - 1], and values below 2 use the first entry.
			if(levelnumber < 2)
			{
				//! rotate towards first level 
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[0].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if (levelnumber == 2)
			{
				//! rotate towards second level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[1].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 3)
			{
				//! rotate towards third level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[2].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 4)
			{
				//! rotate towards fourth level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[3].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 5)
			{
				//! rotate towards fifth level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[4].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 6)
			{
				//! rotate towards sixth level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[5].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 7)
			{
				//! rotate towards seventh level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[6].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 8)
			{
				//! rotate towards eighth level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[7].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 9)
			{
				//! rotate towards ninth level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[8].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else if(levelnumber == 10)
			{
				//! rotate towards tenth level
				Quaternion neededRotation = Quaternion.LookRotation(mt_lvlPosi[9].position - mg_arrow.transform.position);
				mg_arrow.transform.rotation = Quaternion.Slerp(mg_arrow.transform.rotation, neededRotation, Time.deltaTime * 25f);
			}
			else
			{
				// Above 10 there is no entry to point at, so the arrow is hidden.
				mrend_arrow.enabled = false;
			}
		}
		

		 
		//done with the tutorial - taking the player to the play area
		if(Input.GetMouseButtonDown(0) && mgui_tuts.enabled)
		{		
			// Only a tap inside the tutorial texture closes it; taps elsewhere leave it open.
			if(mgui_tuts.GetScreenRect().Contains(Input.mousePosition))
			{
				mgui_tuts.enabled = false;
				// StopCoroutine by name stops only coroutines started by that name.
				StopCoroutine("RemoveTutorial");	
				
				ControlAssign();
			}
		}
	}

	/// <summary>
	/// Controls enable and disable.
	/// </summary>
	public void Controls()
	{
		// Each control tag must resolve to an active object; FindGameObjectWithTag does not find
		// inactive objects, so this works only before they are first disabled.
		mg_btnControl = GameObject.FindGameObjectWithTag("Button");
		mg_tiltControl = GameObject.FindGameObjectWithTag("Tilt");
		mg_steerControl = GameObject.FindGameObjectWithTag ("Steer");
				
		mg_btnControl.SetActive(false);
		mg_tiltControl.SetActive(false);
		mg_steerControl.SetActive(false);
	}

	public void ControlAssign()
	{
		// All three are switched off first so that exactly one, or none if no flag is set, is
		// active afterwards.
		mg_tiltControl.SetActive(false);
		mg_steerControl.SetActive(false);
		mg_btnControl.SetActive(false);

		// Flags are checked in the order tilt, steering, buttons; the first true flag wins.
		if (StaticVariables.sv_tiltControl)
        {
			mg_tiltControl.SetActive(true);
			mg_steerControl.SetActive(false);
			mg_btnControl.SetActive(false);
        }
		else if(StaticVariables.sv_steeringControl)
		{
			mg_tiltControl.SetActive(false);
			mg_steerControl.SetActive(true);
			mg_btnControl.SetActive (false);
		}		
		else if (StaticVariables.sv_btnController)
        {
			mg_tiltControl.SetActive(false);
			mg_steerControl.SetActive(false);
			mg_btnControl.SetActive(true);
        }

		// Lets the active control scheme refresh its own setup when one is registered.
		if(ControlEnabled.mstatic_controls!= null)
		{
			ControlEnabled.mstatic_controls.Controls();
		}
	}
	
	/// <summary>
	/// Sets the start position.
	/// </summary>
	/// <param name='_startPosi'>
	/// _start posi.
	/// </param>
	public void SetStartPosition(Transform _startPosi)
	{
		mt_latestPosi = _startPosi;
	}

	/// <summary>
	/// Checks the number of Check Points completed
	/// </summary>
	public void CheckPointsCount()
	{
		mf_collectedChck++;
		
		// Wins once the count reaches the target, but not after a failure in the same attempt.
		if(mf_collectedChck >= mf_CheckPoints && !StaticVariables.sv_levelFailed)
		{
			LevelWinPage();
		}
	}

	/// <summary>
	/// Sets the timer in level.
	/// </summary>
	/// <param name='f_setTime'>
	/// _set time.
	/// </param>
	/// <param name='_startPosi'>
	/// _start posi.
	/// </param>
	public void SetTimerInLevel(float f_setTime, Transform _startPosi)
	{
		// Resets progress so that earlier collected checkpoints do not count toward the new run.
		mf_collectedChck = 0f;
		
		mg_levelParent.SetActive(false);
		mrend_arrow.enabled = true;
		mb_showDirection = true;
		
		mg_levelDetector.SetActive(false);
		mg_levelNotUI.SetActive(false);
		
		mg_timerUIDisplay.SetActive(true);
		
		mt_latestPosi = _startPosi;
		mf_timerLevel = f_setTime;
		// Keeps the starting time so that RetryTimer can restart with the full allowance.
		mf_retryTime = f_setTime;
			
		mb_timerSet = true;
	}

	/// <summary>
	///  Level win page.
	/// </summary>
	public void LevelWinPage()
	{
		StaticVariables.sv_levelComplete = true;
		
		mg_timerUIDisplay.SetActive(false);
		mg_playArea.SetActive(false);
				
		// Stops the spawned car held in mg_carChosen, not the prefab in mg_playerCar.
		mg_carChosen.rigidbody.velocity = Vector3.zero; //simple fix for the speeding car!
		mscript_levelWinUI.MoveInGUI();
		
		mb_timerSet = false;	

		if(!StaticVariables.sv_levelTypeStunt)
		{
			// Assumes the level name has five leading characters followed by an integer; any other
			// form makes int.Parse throw.
			mi_nextLvl = int.Parse(StaticVariables.sv_levelName.Substring(5)) + 1;

			// Only raises the unlocked level count, so replaying an earlier level never lowers it.
			if(PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels) < mi_nextLvl)
			{
				PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, mi_nextLvl);
			}
		}

		print("LevelComplete");
        AudioSource.PlayClipAtPoint(SoundsManager._instance._levelWin, Vector3.zero);
		
		if(StaticVariables.sv_rateNow)
		{
			RateGame();
		}

		//ad show
		Invoke("levelCompleteAdd", 0.4f);
	}
	
	/// <summary>
	///  Level fail.
	/// </summary>
	public void levelFail()
	{
		// Guards against running the fail sequence twice.
		if (StaticVariables.sv_levelFailed)
        {
			return;
        }
		//! disable timer and competed level in global variables
		StaticVariables.sv_levelFailed = true;

		//! show the UI
		mg_timerUIDisplay.SetActive(false);
		mg_playArea.SetActive(false);
		mscript_levelFailUI.MoveInGUI();
		//!stop counting the timer
		mb_timerSet = false;

		print ("LevelFail");
        AudioSource.PlayClipAtPoint(SoundsManager._instance._levelFail, Vector3.zero);

		//ad show
		Invoke("levelfailAdd", 0.4f);
	}

	private void levelCompleteAdd()
	{
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_COMPLETE);
	}

	private void levelfailAdd()
	{
		PromiseAdsManager.Instance.ShowAd(GameState.LEVEL_FAIL);
	}

	/// <summary>
	/// Retry from checkpoint
	/// </summary>
	public void RetryFromCheckPoint()
	{
		if(mt_latestPosi != null)
		{
			// Moves the spawned car to the last checkpoint and stops it so it does not keep its
			// old speed.
			mg_carChosen.transform.position = mt_latestPosi.position;
			mg_carChosen.rigidbody.velocity = Vector3.zero;
		}
	}

	/// <summary>
	/// pause game!
	/// </summary>
	public void PauseGame()
	{		
		mg_pausePage.SetActive(true);
		mg_playArea.SetActive(false);
		// timeScale 0 also freezes the countdown, since it uses Time.deltaTime.
		Time.timeScale = 0;
	}

	/// <summary>
	///  resume game
	/// </summary>
	public void ResumeGame()
	{
		mg_pausePage.SetActive(false);
		mg_playArea.SetActive(true);
		Time.timeScale = 1;
	}

	/// <summary>
	/// diamond score and achievements
	/// </summary>
	public void DaimondScore()
	{
		// Each pickup adds 5000 to the running total and 5000 to the saved score.
		mf_daimondScore += 5000f;
		
		print("Daimond Score: " + mf_daimondScore);
		
		mtext_dCount.text = (mf_daimondCount += 1).ToString();
		PlayerPrefs.SetFloat(GameSaveData.prefs_score, PlayerPrefs.GetFloat(GameSaveData.prefs_score) + 5000f);
		
		// Achievement checks run only while at least one of the two flags is still false.
		if(StaticVariables.sv_noviceTH == false || StaticVariables.sv_mediocreTH == false)
		{
			AchievementHandler.mscript_achievements.DaimondAchievements(PlayerPrefs.GetFloat(GameSaveData.prefs_score));
		}
		// Marks the legend flag at exactly 35 diamonds in this session and writes it only once.
		if(mf_daimondCount == 35 && PlayerPrefs.GetInt(GameSaveData.prefs_legend) != 35)
		{
			print("Legendry Daimond achieved");
            PlayerPrefs.SetInt(GameSaveData.prefs_legend, 35);
		}
	}

	/// <summary>
	/// Backs to game.
	/// </summary>
	public void BackToGame()
	{
		mrend_arrow.enabled = false;
		mb_showDirection = false;
		// Saves where the spawned car stands when the level screen closes; RetryTimer sends the car
		// back here.
		mv_retryPosi = mg_carChosen.transform.position;
		mg_levelParent.SetActive(true);
		
		StaticVariables.sv_levelFailed = false;
		StaticVariables.sv_levelComplete = false;
		
		//check point control false
		CheckPointManager.mscript_chckpnt.CheckPointControl(1);
		
		mscript_levelFailUI.MoveOutGUI();
		mscript_levelWinUI.MoveOutGUI();
		
		mg_playArea.SetActive(true);
		mg_levelNotUI.SetActive(true);
		mg_timerUIDisplay.SetActive(false);
		mg_levelDetector.SetActive(true);
		mg_levelSelected.SetActive(false);

		// Refreshes the level locks so a level unlocked by the last win becomes available.
		_locks.SetLocks();
	}

	/// <summary>
	/// Level the info.
	/// </summary>
	/// <param name='levelDetector'>
	/// Level detector.
	/// </param>
	/// <param name='level'>
	/// Level.
	/// </param>
	public void LevelInfo(GameObject levelDetector, GameObject level)
	{
		mg_levelSelected = level;
		mg_levelDetector = levelDetector;
		StaticVariables.sv_levelName = level.name;
	}
	
	/// <summary>
	/// Retry the timer.
	/// </summary>
	public void RetryTimer()
	{
		print("Retry Checkpoint");
		mf_collectedChck = 0f;
		StaticVariables.sv_levelFailed = false;
		StaticVariables.sv_levelComplete = false;
        mscript_levelFailUI.MoveOutGUI();
		mscript_levelWinUI.MoveOutGUI();
		
		//retry checkpoint
		CheckPointManager.mscript_chckpnt.CheckPointControl(1);
		
		// Moves the checkpoint transform itself, so checkpoint retries also return to the saved
		// retry position.
		mt_latestPosi.position = mv_retryPosi;
		
		mg_carChosen.transform.position = mv_retryPosi;
		
		mg_carChosen.rigidbody.velocity = Vector3.zero;
		
		// SetTimerInLevel resets the collected count, timer and UI again, so it must come after
		// the position reset.
		SetTimerInLevel(mf_retryTime, mt_latestPosi);
		
		mg_levelNotUI.SetActive(false);
		mg_playArea.SetActive(true);
		mg_timerUIDisplay.SetActive(true);
	}

	/// <summary>
	/// Rates the game.
	/// </summary>
	public void RateGame()
	{

	}

	/// <summary>
	/// Points the direction.
	/// </summary>
	/// <param name='goDirection'>
	/// Go direction.
	/// </param>
	public void PointDirection(Transform goDirection)
	{
		mt_driveDirection = goDirection;
		mb_showDirection = true;
	}

	/// <summary>
	/// tutorial.
	/// </summary>
	public void ShowTutorial()
	{
		mscript_posiTuts.FingerPlacement();
	}

	public void RemoveTutorial()
	{
		mg_fingerObject.SetActive (false);
	}

	public void Pause()
	{
		Time.timeScale = 0;
		// Waits in real time: a scaled Invoke would never fire while timeScale stays 0.
		StartCoroutine("UnPauseAfterSecond");
	}

	IEnumerator UnPauseAfterSecond()
	{
		float end = Time.realtimeSinceStartup + 1f;
		while(Time.realtimeSinceStartup < end)
		{
			yield return null;
		}
		UnPause();
	}

	public void UnPause()
	{
		Time.timeScale = 1;
	}
}

/// <summary>
/// PlayerPrefs key names; changing one makes saves stored under the old key unreadable.
/// </summary>
public static class GameSaveData
{
	public static string prefs_score = "z1";
	public static string prefs_unlockedLevels = "z2";
	public static string prefs_unlockedCars = "z3";
	public static string prefs_driven = "HOME";
	public static string prefs_legend = "poor";
	public static string prefs_chckPoint = "none";
	public static string prefs_novice = "z4";
	public static string prefs_mediocre = "z5";
	public static string prefs_v1 = "c1";
	public static string prefs_v2 = "c2";
	public static string prefs_v3 = "c3";
	public static string prefs_v4 = "c4";
	public static string prefs_v5 = "c5";
	public static string prefs_v6 = "c6";
	public static string prefs_v7 = "c7";
	public static string prefs_v8 = "c8";
	public static string prefs_v9 = "c9";
	public static string prefs_v10 = "c10";

}
