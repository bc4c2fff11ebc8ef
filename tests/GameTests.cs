/*
 * Drives the in-game scenes through text steps and checks what the game leaves behind: shared
 * static values, saved preferences, which objects are shown and which lines are printed. Each test
 * inherits a fresh start from Play, whose constructor clears the scene, saved values and captured
 * console before the test body runs, so a car choice or saved level count set here lasts only for
 * that test. Steps loads a scene and plays steps. Then and Scenes.Step continue in the scene
 * already loaded, and a second Steps call loads the scene anew within the same test.
 */
using UnityEngine;
using Xunit;

public class GameTests : Play
{
	/// <summary>
	/// Rotates the world forward axis by the object's rotation; a rotation keeps length, so the
	/// result is a unit vector that Near can compare with a unit direction.
	/// </summary>
	static Vector3 Forward(string name)
	{
		return Obj(name).transform.rotation * new Vector3(0f, 0f, 1f);
	}

	[Fact]
	public void StartSpawnsTheChosenCarWithOneControlSchemeAndTheTutorial()
	{
		// Index 3 selects the car whose clone is named FastCar; MenuTests shows the Car04 button
		// storing this same index.
		StaticVariables.sv_carSelectedNumber = 3;
		Steps("Traffic");
		Assert.Equal("FastCar(Clone)", Car.name);
		Near(Obj("StartPoint").transform.position, Car.transform.position);
		Assert.False(Shown("PausePage"));
		Assert.False(Shown("ButtonControl"));
		Assert.False(Shown("TiltControl"));
		// Of the three control schemes only steering is expected: the other two objects stay
		// inactive while this texture is enabled.
		Assert.True(Obj("SteerControl").guiTexture.enabled);
		Near(new Vector3(0.2f, 0.1f, 20f), Obj("Finger").transform.position);
		Assert.Equal(1, Logged("Ad asked: GAME_PLAY"));
	}

	[Fact]
	public void SeenTutorialHidesTheFinger()
	{
		StaticVariables.sv_tutorialSeen = true;
		Steps("FreeRoam");
		Assert.False(Shown("Finger"));
	}

	[Fact]
	public void TutorialClosesOnATapInsideAndStepsOnQ()
	{
		// A tap at 10,10 lies outside the tutorial image and must leave it open; 640,400 is the
		// centre of the default 1280 by 800 screen, inside it, and closes it.
		Steps("Traffic", "tap:10:10");
		Assert.True(Obj("Tutorial").guiTexture.enabled);
		Scenes.Step("tap:640:400");
		Assert.False(Obj("Tutorial").guiTexture.enabled);
		Scenes.Step("key:Q");
		Near(new Vector3(0.8f, 0.1f, 20f), Obj("Finger").transform.position);
		// Reloading restarts the tutorial, and three presses of Q step past the finger's last
		// spot, hiding it.
		Steps("Traffic", "key:Q", "key:Q", "key:Q");
		Assert.False(Shown("Finger"));
	}

	[Fact]
	public void CameraSwitchTurnsOnTheNextCameraAndRemovesTheFingerOnce()
	{
		// The camera switch is expected to mark the tutorial as seen and hide the finger; a second
		// press wraps back to Camera1.
		Steps("Traffic", "Btn_CameraSwitch");
		Assert.True(Shown("Camera2"));
		Assert.False(Shown("Camera1"));
		Assert.False(Shown("Finger"));
		Assert.True(StaticVariables.sv_tutorialSeen);
		Scenes.Step("Btn_CameraSwitch");
		Assert.True(Shown("Camera1"));
	}

	[Fact]
	public void ArrowPointsAtTheHighestUnlockedLevelThenTheDriveDirection()
	{
		// With three levels unlocked and no level started, the arrow is expected to point along +x
		// after 30 frames.
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 3);
		Steps("Traffic", "frames:30");
		Near(new Vector3(1f, 0f, 0f), Forward("Arrow"));
		// Once level 1 starts, the arrow is compared with the direction from the origin to
		// CheckPoint1, scaled to unit length by the constant because Forward is a unit vector.
		Steps("Traffic", "level:1:60", "frames:30");
		Vector3 toCheckPoint = Obj("CheckPoint1").transform.position;
		Near(toCheckPoint * (1f / 200.998f), Forward("Arrow"));
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 11);
		Steps("Traffic", "frames:1");
		Assert.False(Obj("Arrow").renderer.enabled);
	}

	[Fact]
	public void CheckPointsWinTheTimedLevel()
	{
		// A 125 second limit shows as minutes and two-digit seconds: 125 = 2 × 60 + 5, giving
		// 2:05.
		Steps("Traffic", "level:1:125");
		Assert.Equal("2:05", Obj("TimerUI").guiText.text);
		Car.rigidbody.velocity = new Vector3(0f, 0f, 30f);
		// Level 1 needs three checkpoints, so two leave the win page hidden.
		Then("checkpoint", "checkpoint");
		Assert.False(Shown("WinPage"));
		Scenes.Step("checkpoint");
		Assert.True(Shown("WinPage"));
		Assert.False(Shown("PlayAreaUI"));
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		// Nothing is saved at the start, so GetInt begins at 0, and winning level 1 raises the
		// count to 2.
		Assert.Equal(2, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
		Assert.Equal(1, Logged("Sound: LevelWin"));
		// The completion ad is asked only after a delay, not on the winning frame.
		Assert.Equal(0, Logged("Ad asked: LEVEL_COMPLETE"));
		Scenes.Step("frames:20");
		Assert.Equal(1, Logged("Ad asked: LEVEL_COMPLETE"));
	}

	[Fact]
	public void WinningAnEarlierLevelNeverLowersTheUnlockedCount()
	{
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedLevels, 5);
		// A saved count of 5 is above what winning level 1 stores, so it must stay 5.
		Steps("Traffic", "level:1:60", "checkpoint", "checkpoint", "checkpoint");
		Assert.Equal(5, PlayerPrefs.GetInt(GameSaveData.prefs_unlockedLevels));
	}

	[Fact]
	public void TimeOutFailsTheLevelOnce()
	{
		// A one second limit runs out within 80 frames, and the fail sound and ad must each print
		// once rather than on every later frame.
		Steps("Traffic", "level:1:1", "frames:80");
		Assert.True(Shown("FailPage"));
		Assert.True(StaticVariables.sv_levelFailed);
		Assert.Equal(1, Logged("Sound: LevelFail"));
		Assert.Equal(1, Logged("Ad asked: LEVEL_FAIL"));
	}

	[Fact]
	public void RetryTimerRestartsFromTheRetryPositionWithFullTime()
	{
		Steps("Traffic", "level:1:2", "frames:110");
		Car.rigidbody.velocity = new Vector3(0f, 0f, 30f);
		Scenes.Step("Btn_RetryTimer");
		Assert.False(Shown("FailPage"));
		// The retry puts the car at 5,0,5 with no speed, refills the timer to 0:02 and shows only
		// the first checkpoint again.
		Near(new Vector3(5f, 0f, 5f), Car.transform.position);
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		Assert.Equal("0:02", Obj("TimerUI").guiText.text);
		Assert.True(Shown("CheckPoint1"));
		Assert.False(Shown("CheckPoint2"));
	}

	[Fact]
	public void BackToGameReturnsToFreeDrivingWithLocksRefreshed()
	{
		Steps("Traffic");
		Assert.True(Shown("Lock2"));
		Then("level:1:60", "checkpoint", "checkpoint", "checkpoint");
		// The car is moved before returning so that the later retry can show where the next level
		// starts from.
		Car.transform.position = new Vector3(30f, 0f, 40f);
		Scenes.Step("Btn_BackToGame");
		Assert.False(Shown("WinPage"));
		Assert.True(Shown("PlayAreaUI"));
		Assert.True(Shown("Detector1"));
		Assert.False(Obj("Arrow").renderer.enabled);
		Assert.False(Shown("Lock2"));
		Assert.True(Shown("Lock3"));
		Assert.False(StaticVariables.sv_levelComplete);
		// Level 2 fails after one second, and its retry returns the car to where it stood when
		// free driving resumed, not to a fixed start.
		Then("level:2:1", "frames:80", "Btn_RetryTimer");
		Near(new Vector3(30f, 0f, 40f), Car.transform.position);
	}

	[Fact]
	public void RetryFromCheckPointMovesTheCarToTheLatestStart()
	{
		Steps("Traffic", "level:1:60");
		Car.rigidbody.velocity = new Vector3(0f, 0f, 30f);
		GameManager.mstatic_gameManager.RetryFromCheckPoint();
		Near(Obj("Level1").transform.position, Car.transform.position);
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
	}

	[Fact]
	public void PauseSavesAchievementsAndStopsTimeUntilResume()
	{
		Steps("Traffic", "level:1:60");
		// Setting the flag by hand lets the pause be seen saving it as 1.
		StaticVariables.sv_noviceTH = true;
		string timer = Obj("TimerUI").guiText.text;
		// With timeScale at 0, the 50 frames must not change the timer text.
		Then("Btn_Pause", "frames:50");
		Assert.Equal(1, PlayerPrefs.GetInt(GameSaveData.prefs_novice));
		Assert.True(Shown("PausePage"));
		Assert.False(Shown("PlayAreaUI"));
		Assert.Equal(timer, Obj("TimerUI").guiText.text);
		Scenes.Step("Btn_Resume");
		Assert.False(Shown("PausePage"));
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void RetryAndHomeLoadThroughLoadingSceneAtFullSpeed()
	{
		// Retry goes through LoadingScene, keeping the scene to load next in sv_LoadScene, and
		// timeScale must be back to 1 although the pause set it to 0.
		Steps("FreeRoam", "Btn_Pause", "Btn_Retry");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("FreeRoam", StaticVariables.sv_LoadScene);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		Then("Btn_Pause", "Btn_HomeLevel");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("MainMenu", StaticVariables.sv_LoadScene);
		Then("taptocont");
		Assert.Equal("MainMenu", Application.loadedLevelName);
	}

	[Fact]
	public void PauseResumesAfterASecondOfRealTime()
	{
		Steps("Traffic");
		// Time.Advance adds unscaled seconds to realtimeSinceStartup, so real time keeps counting
		// while timeScale is 0: after 45 frames the second has not passed, after 55 it has.
		GameManager.mstatic_gameManager.Pause();
		Scenes.Step("frames:45");
		Assert.Equal(0f, Time.timeScale);
		Scenes.Step("frames:10");
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void DiamondsAddFiveThousandEachAndEarnAchievements()
	{
		// Each diamond adds 5000 to the saved score, so two give 10000 and a count of 2.
		Steps("Traffic", "diamond", "diamond");
		Assert.Equal("2", Obj("DiamondCount").guiText.text);
		Assert.Equal(10000f, PlayerPrefs.GetFloat(GameSaveData.prefs_score));
		Assert.True(StaticVariables.sv_noviceTH);
		Assert.False(StaticVariables.sv_mediocreTH);
		// The loop collects past the next threshold, and the legend line must print only once
		// however many diamonds follow.
		for(int i = 0; i < 34; i++)
		{
			Scenes.Step("diamond");
		}
		Assert.True(StaticVariables.sv_mediocreTH);
		Assert.Equal(35, PlayerPrefs.GetInt(GameSaveData.prefs_legend));
		Assert.Equal(1, Logged("Legendry Daimond achieved"));
	}

	[Fact]
	public void ResetterRightsTheCarAndHandBrakeStopsIt()
	{
		Steps("Traffic");
		// Resetter keeps only the 90 degree yaw, zeroing pitch and roll, and clears the speed.
		Car.transform.rotation = Quaternion.Euler(30f, 90f, 20f);
		Car.rigidbody.velocity = new Vector3(1f, 2f, 3f);
		Scenes.Step("Btn_Resetter");
		Near(new Vector3(0f, 90f, 0f), Car.transform.eulerAngles);
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		Car.rigidbody.velocity = new Vector3(1f, 2f, 3f);
		HandBrake.mstatic_stopCar.StopCar();
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
	}

	[Fact]
	public void StuntButtonsPauseRetryAndReturn()
	{
		Steps("CheckPoint", "Btn_PauseStunt");
		Assert.True(Shown("PausePage"));
		Assert.Equal(0f, Time.timeScale);
		Scenes.Step("Btn_ResumeStunt");
		Assert.False(Shown("PausePage"));
		Assert.Equal(1f, Time.timeScale);
		// Pages are switched on by hand so that the buttons can be seen closing them.
		Obj("FailPage").SetActive(true);
		Car.rigidbody.velocity = new Vector3(0f, 0f, 30f);
		Scenes.Step("Btn_RetryStunt");
		// A plain stunt retry puts the car at -50 on x; after RetryStuntStart, the next retry uses
		// -100 instead.
		Near(new Vector3(-50f, 0f, 0f), Car.transform.position);
		Assert.Equal(Vector3.zero, Car.rigidbody.velocity);
		Assert.False(Shown("FailPage"));
		Then("Btn_RetryStuntStart", "Btn_RetryStunt");
		Near(new Vector3(-100f, 0f, 0f), Car.transform.position);
		Obj("WinPage").SetActive(true);
		Obj("PlayAreaUI").SetActive(false);
		Scenes.Step("Btn_BackToGameStunt");
		Assert.False(Shown("WinPage"));
		Assert.True(Shown("PlayAreaUI"));
	}
}
