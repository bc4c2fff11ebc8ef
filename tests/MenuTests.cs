/*
 * Drives the main menu scene through steps and checks which screens and car models are shown,
 * where the menu camera stands, how the chosen mode and car are stored, and what is printed. Each
 * test starts from Play's reset, so saved values, screen size and volume set here hold only for
 * that test. Where a test needs them, they are set before Steps loads the scene.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void IntroStopHaltsTheCarAndShowsTheStartScreen()
	{
		Steps("MainMenu", "introstop");
		// introstop is expected to make the car body kinematic and disable each of the four Wheel
		// components.
		Assert.True(Car.rigidbody.isKinematic);
		foreach(string wheel in new[] { "BackLeftWheel", "BackRightWheel", "FrontLeftWheel", "FrontRightWheel" })
		{
			Assert.False(Obj(wheel).GetComponent<Wheel>().enabled);
		}
		Assert.True(Shown("Menu_Start"));
	}

	[Fact]
	public void ScreenButtonsHideTheScreenLeftAndMoveToTheNextView()
	{
		Steps("MainMenu", "introstop");
		// Presses a button and checks that the screen it leaves is hidden, the next is shown, and
		// MenuCamera stands at that screen's View: start 0, settings 1, game mode 2, car selection
		// 3, store 4.
		void Go(string button, string left, string next, int view)
		{
			Scenes.Step(button);
			Assert.False(Shown(left));
			Assert.True(Shown(next));
			Near(Obj("View" + view).transform.position, Obj("MenuCamera").transform.position);
		}
		Go("Btn_Settings", "Menu_Start", "Menu_Settings", 1);
		Go("Btn_HomeMenu", "Menu_Settings", "Menu_Start", 0);
		Go("Btn_Start", "Menu_Start", "Menu_GameMode", 2);
		Go("Btn_BackGM", "Menu_GameMode", "Menu_Start", 0);
		Go("Btn_Store", "Menu_Start", "Menu_Store", 4);
		Go("Btn_Start", "Menu_Start", "Menu_GameMode", 2);
		Go("Btn_Traffic", "Menu_GameMode", "Menu_CarSelection", 3);
		Go("Btn_BackCS", "Menu_CarSelection", "Menu_GameMode", 2);
		// Leaving car selection hides the car stand as well.
		Assert.False(Shown("CarStand"));
	}

	[Fact]
	public void SlidesShowAndHideTheOptions()
	{
		Steps("MainMenu", "Btn_slideUp");
		Assert.True(Shown("Options"));
		Scenes.Step("Btn_slideDown");
		Assert.False(Shown("Options"));
	}

	[Fact]
	public void GameModeOpensTheCarDisplayWithCarOne()
	{
		Steps("MainMenu", "Btn_FreeMode");
		Assert.Equal("FreeRoam", StaticVariables.sv_gameModeSelected);
		Assert.True(Shown("CarStand"));
		foreach(string model in Scenes.carModels)
		{
			// Choosing a mode shows Car01 and no other model.
			Assert.Equal(model == "Car01", Shown(model));
		}
	}

	[Fact]
	public void CarButtonStoresTheCarShowsOnlyItAndItsLock()
	{
		// Button numbers count from 1 and the stored index from 0, so Car04 stores 3, the FastCar
		// model.
		Steps("MainMenu", "Btn_Traffic", "Btn_Car04");
		Assert.Equal("FastCar", StaticVariables.sv_carSelected);
		Assert.Equal(3, StaticVariables.sv_carSelectedNumber);
		foreach(string model in Scenes.carModels)
		{
			Assert.Equal(model == "FastCar", Shown(model));
		}
		Assert.Equal("Locked", Obj("LockText").guiText.text);
	}

	[Fact]
	public void CarIsUnlockedWithinTheSavedCountAndCarOneAlways()
	{
		// With nothing saved Car01 still reads Unlocked, and a saved count of 4 unlocks Car04.
		Steps("MainMenu", "Btn_Car01");
		Assert.Equal("Unlocked", Obj("LockText").guiText.text);
		PlayerPrefs.SetInt(GameSaveData.prefs_unlockedCars, 4);
		Scenes.Step("Btn_Car04");
		Assert.Equal("Unlocked", Obj("LockText").guiText.text);
	}

	[Fact]
	public void DriveLoadsTheChosenModeWithTheChosenCar()
	{
		Steps("MainMenu", "Btn_CheckPoint", "Btn_Car02", "Btn_Drive");
		Assert.Equal("CheckPoint", StaticVariables.sv_LoadScene);
		Assert.Equal("LoadingScene", Application.loadedLevelName);
		// Stepping the stored scene name loads it, and the spawned car is a clone of the Car02
		// choice.
		Scenes.Step(StaticVariables.sv_LoadScene);
		Assert.Equal("Car02(Clone)", Car.name);
	}

	[Fact]
	public void CreditsOpenOnceAndCloseAfterTheirTime()
	{
		// The second About press falls within the credits time and must not restart it: credits
		// still show after 100 + 47 = 147 frames and are hidden after 149, and a fresh press opens
		// them again.
		Steps("MainMenu", "Btn_About", "frames:100", "Btn_About", "frames:47");
		Assert.True(Shown("CreditsPage"));
		Assert.True(StaticVariables.sv_aboutPressed);
		Scenes.Step("frames:2");
		Assert.False(Shown("CreditsPage"));
		Assert.False(StaticVariables.sv_aboutPressed);
		Scenes.Step("Btn_About");
		Assert.True(Shown("CreditsPage"));
	}

	[Fact]
	public void StoreButtonsStopTheirAnimationAndBillingAnswersUnpaid()
	{
		Steps("MainMenu");
		// The button texture alternates every 5 frames: _a, then _b, then _a.
		GUITexture ads = Obj("Btn_Ads").guiTexture;
		Assert.Equal("Btn_Ads_a", ads.texture.name);
		Scenes.Step("frames:5");
		Assert.Equal("Btn_Ads_b", ads.texture.name);
		Scenes.Step("frames:5");
		Assert.Equal("Btn_Ads_a", ads.texture.name);
		// Pressing the store buttons stops each animation on its _a frame.
		Steps("MainMenu", "Btn_Ads", "Btn_Cars", "Btn_Levels", "frames:20");
		Assert.Equal("Btn_Ads_a", Obj("Btn_Ads").guiTexture.texture.name);
		Assert.Equal("Btn_Cars_a", Obj("Btn_Cars").guiTexture.texture.name);
		GuiTextureAnimation empty = Obj("Btn_Ads").GetComponent<GuiTextureAnimation>();
		// With an empty frame list, SplashNow must leave the texture as it is.
		empty._loading = new Texture[0];
		empty.SplashNow();
		Scenes.Step("frames:5");
		Assert.Equal("Btn_Ads_a", Obj("Btn_Ads").guiTexture.texture.name);
		// Each purchase is answered unpaid, and nothing is saved.
		Assert.Equal(1, Logged("Purchase remove_ads: unpaid"));
		Assert.Equal(1, Logged("Purchase unlock_cars: unpaid"));
		Assert.Equal(1, Logged("Purchase unlock_levels: unpaid"));
		Assert.Empty(PlayerPrefs.values);
	}

	[Fact]
	public void ShareAndMoreGamesReachTheirPlugIns()
	{
		Steps("MainMenu", "Btn_Share", "Btn_MoreGames");
		Assert.Equal(1, Logged("Share asked"));
		Assert.Equal(1, Logged("More games asked"));
	}

	[Fact]
	public void ButtonTexturesScaleToTheLayoutAndShowTheSoundState()
	{
		// Twice the default 1280 by 800 screen; the sound button's inset is expected to be 256 by
		// 128, and volume 0 shows SoundOff.
		Screen.width = 2560;
		Screen.height = 1600;
		AudioListener.volume = 0f;
		Steps("MainMenu");
		GUITexture sound = Obj("Btn_Sound").guiTexture;
		Assert.Equal(new Rect(0f, 0f, 256f, 128f), sound.pixelInset);
		Assert.Equal("SoundOff", sound.texture.name);
		AudioListener.volume = 1f;
		Obj("Btn_Sound").GetComponent<SoundTextureChanger>().ChangeTexture();
		Assert.Equal("SoundOn", sound.texture.name);
	}

	[Fact]
	public void IntroCameraFollowsItsTargetWhileInPosition()
	{
		Steps("MainMenu");
		// While in position, the intro camera follows 5 units behind the car on z, so car at 100
		// gives camera at 95. With sv_cameraInPosi false, it stays at 95 after the car moves.
		Car.transform.position = new Vector3(0f, 0f, 100f);
		Scenes.Step("frames:100");
		Near(new Vector3(0f, 0f, 95f), Obj("IntroCamera").transform.position);
		StaticVariables.sv_cameraInPosi = false;
		Car.transform.position = Vector3.zero;
		Scenes.Step("frames:10");
		Near(new Vector3(0f, 0f, 95f), Obj("IntroCamera").transform.position);
	}
}
