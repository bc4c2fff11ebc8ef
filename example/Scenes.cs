// The host's part, where a Unity scene would be: builds the MainMenu scene or a game-mode scene in
// code (objects, tags, inspector fields set before Awake), and plays what the player and the
// scene's triggers would do. The game's logic stays in src/.
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Scenes
{
	/// <summary>
	/// The order is shared by both scenes: the menu's display cars and GameManager's car prefabs
	/// are both built from it, so car n (one-based) is the same model at index n - 1 in each.
	/// </summary>
	public static readonly string[] carModels = { "Car01", "Car02", "Car03", "FastCar", "BlackSUV", "RedSUV", "GreenJeep", "RedJeep", "BlueJeep", "ArmyJeep" };

	/// <summary>
	/// Loads a scene in place of the current one; a game mode is stored first, as the menu does.
	/// </summary>
	public static void Load(string scene)
	{
		// The old scene goes first: its OnDisable handlers clear the static instances, and the new
		// scene's scripts register in OnEnable only where that instance is null, so they would
		// otherwise keep pointing at the old objects.
		Engine.Unload();
		if(scene == "MainMenu")
		{
			BuildMenu();
		}
		else
		{
			// This is set before the scene is built and woken, so the value is in place before any
			// Awake or Start of the new scene runs.
			StaticVariables.sv_gameModeSelected = scene;
			BuildGame();
		}
		// Unload left the engine stopped, so objects built since then were only listed; Load now
		// runs Awake and OnEnable on the active ones, then Start.
		Engine.Load();
	}

	/// <summary>
	/// Plays one step, then runs a frame; frames:N runs N frames.
	/// </summary>
	public static void Step(string step)
	{
		// For example, "level:3:45.5" splits into "level", "3" and "45.5"; a step with no colon
		// stays whole in part[0].
		string[] part = step.Split(':');
		GameManager game = GameManager.mstatic_gameManager;
		switch(part[0])
		{
			case "MainMenu": case "Traffic": case "FreeRoam": case "CheckPoint":
				Load(step);
				break;
			case "frames":
				// Frames returns instead of breaking, so "frames:3" runs exactly three frames and
				// not a fourth.
				for(int i = 0; i < int.Parse(part[1]); i++)
				{
					Engine.Frame();
				}
				return;
			case "introstop":
				// This is what a contact would do: the PlayerBody's collider goes to every
				// IntroStop component that has an OnTriggerEnter, whatever its access. It needs
				// the menu scene.
				Find("IntroStop").SendMessage("OnTriggerEnter", Find("PlayerBody").GetComponent<Collider>());
				break;
			case "level":
				// For "level:3:45.5", this uses Detector3 and the inactive Level3, points at
				// CheckPoint1, and sets a timer of 45.5 with Level3's transform; the invariant
				// culture reads the dot the same on any locale.
				GameObject level = Find("Level" + part[1]);
				game.LevelInfo(Find("Detector" + part[1]), level);
				game.PointDirection(Find("CheckPoint1").transform);
				game.SetTimerInLevel(float.Parse(part[2], CultureInfo.InvariantCulture), level.transform);
				break;
			case "checkpoint":
				game.CheckPointsCount();
				break;
			case "diamond":
				game.DaimondScore();
				break;
			case "tap":
				// Engine.Frame clears mouseDown and keyDown at the end of each frame, so a tap or
				// key counts in the one frame that follows.
				Input.mouseDown = true;
				Input.mousePosition = new Vector3(float.Parse(part[1], CultureInfo.InvariantCulture), float.Parse(part[2], CultureInfo.InvariantCulture), 0f);
				break;
			case "key":
				// The name is matched case-insensitively, so "key:q" gives KeyCode.Q; a name that
				// is not a KeyCode throws.
				Input.keyDown = (KeyCode)Enum.Parse(typeof(KeyCode), part[1], true);
				break;
			default:
				// Any step not matched above is taken as the name of a GUI element to click.
				ClickEventManager.CheckGUIClick(step);
				break;
		}
		// Every step except frames ends with a single frame, which runs the Start of anything just
		// loaded and applies the step's input.
		Engine.Frame();
	}

	public static void Print()
	{
		// An object is listed when it is active and its GUITexture and Renderer, if it has them,
		// are enabled; objects with a GUIText also show its text.
		Console.WriteLine("Active: " + string.Join(", ", Engine.objects.Where(o => o.activeSelf && (o.guiTexture == null || o.guiTexture.enabled) && (o.renderer == null || o.renderer.enabled)).Select(o => o.guiText == null ? o.name : o.name + " \"" + o.guiText.text + "\"")));
		GameObject car = GameObject.FindGameObjectWithTag("Player");
		Console.WriteLine("Player car: " + car.name + " at " + car.transform.position + ", turned " + car.transform.eulerAngles + ", velocity " + car.rigidbody.velocity);
		// This reads every public static field of StaticVariables by reflection, so a new field
		// appears here without any change to this code.
		Console.WriteLine("StaticVariables: " + string.Join(", ", typeof(StaticVariables).GetFields().Select(f => f.Name + "=" + f.GetValue(null))));
		Console.WriteLine("PlayerPrefs: " + string.Join(", ", PlayerPrefs.values.Select(p => p.Key + "=" + p.Value)));
		Console.WriteLine("Time scale: " + Time.timeScale + "; last level loaded: " + Application.loadedLevelName);
	}

	/// <summary>
	/// A scene object by name, active or not.
	/// </summary>
	public static GameObject Find(string name)
	{
		// Unlike FindGameObjectWithTag, this also searches inactive objects; First throws when no
		// object has the name.
		return Engine.objects.First(o => o.name == name);
	}

	/// <summary>
	/// The constructor puts the object in the scene at once; before Engine.Load, SetActive only
	/// records the flag, because the engine is not running yet.
	/// </summary>
	private static GameObject Obj(string name, string tag = "Untagged", bool active = true, float x = 0f, float y = 0f, float z = 0f)
	{
		GameObject obj = new GameObject(name);
		obj.tag = tag;
		obj.transform.position = new Vector3(x, y, z);
		obj.SetActive(active);
		return obj;
	}

	private static Texture Tex(string name)
	{
		return new Texture { name = name, width = 128, height = 64 };
	}

	private static void BuildMenu()
	{
		// The Player tag is how Print and ForcedReset find the car.
		GameObject car = Obj("IntroCar", "Player");
		car.AddComponent<Rigidbody>();
		foreach(string wheel in new[] { "BackLeft", "BackRight", "FrontLeft", "FrontRight" })
		{
			Obj(wheel + "Wheel", wheel).AddComponent<Wheel>();
		}
		Obj("PlayerBody", "PlayerBody").AddComponent<Collider>();
		Obj("IntroStop").AddComponent<IntroCarStop>();
		Obj("IntroCamera", z: -20f).AddComponent<InCamera>().target = car.transform;

		MenuHandler menu = Obj("MenuHandler").AddComponent<MenuHandler>();
		// The order must match MenuHandler's screen numbers and ShowCarIntro's views, from 0 start
		// to 4 store. Every screen starts hidden.
		menu.mg_screens = new[] { "Menu_Start", "Menu_Settings", "Menu_GameMode", "Menu_CarSelection", "Menu_Store" }.Select(n => Obj(n, active: false)).ToArray();
		menu.mg_options = Obj("Options", active: false);
		menu.mscript_removeAdsAnim = Animated("Btn_Ads");
		menu.mscript_carUnlockAnim = Animated("Btn_Cars");
		// There is one view per screen, with view i at x = 10 * i and y = 2; for example, View3 is
		// at (30, 2, 0).
		Obj("MenuCamera").AddComponent<ShowCarIntro>().mt_views = Enumerable.Range(0, 5).Select(i => Obj("View" + i, active: false, x: 10f * i, y: 2f).transform).ToArray();

		CarDisplay display = Obj("CarDisplay").AddComponent<CarDisplay>();
		display.mg_display = Obj("CarStand", active: false);
		display.mg_cars = carModels.Select(n => Obj(n, active: false)).ToArray();
		GameObject lockText = Obj("LockText");
		lockText.AddComponent<GUIText>();
		lockText.AddComponent<UnlockText>();
		Credits credits = Obj("Credits").AddComponent<Credits>();
		credits.mg_credits = Obj("CreditsPage", active: false);
		// Three seconds is 150 frames of 0.02 s.
		credits.mf_showTime = 3f;

		GameObject sound = Obj("Btn_Sound");
		sound.AddComponent<GUITexture>().texture = Tex("SoundOn");
		sound.AddComponent<GuiTextureResolution>();
		SoundTextureChanger changer = sound.AddComponent<SoundTextureChanger>();
		changer._soundON = sound.guiTexture.texture;
		changer._soundOFF = Tex("SoundOff");
		changer._target = sound.guiTexture;
		Obj("InApps").AddComponent<IntegerInApps>().allSkus = new[] { "remove_ads", "unlock_cars", "unlock_levels" };
	}

	private static GuiTextureAnimation Animated(string name)
	{
		GameObject button = Obj(name);
		button.AddComponent<GUITexture>();
		GuiTextureAnimation anim = button.AddComponent<GuiTextureAnimation>();
		// Each button gets a looping two-texture animation, returned so that MenuHandler can stop
		// its ChangeTexture coroutine.
		anim._target = button;
		anim.loopAnim = true;
		anim._loading = new[] { Tex(name + "_a"), Tex(name + "_b") };
		return anim;
	}

	private static void BuildGame()
	{
		GameObject manager = Obj("GameManager");
		GameManager game = manager.AddComponent<GameManager>();
		game.mg_carArray = carModels.Select(Prefab).ToArray();
		game.mt_iniPosi = Obj("StartPoint", active: false, z: 10f).transform;
		GameObject pausePage = Obj("PausePage", "PausePage");
		GameObject playArea = Obj("PlayAreaUI", "PlayAreaUI");
		Obj("Arrow", "ArrowDirection").AddComponent<Renderer>();
		game.mg_timerUIDisplay = Obj("TimerUI", "Timer");
		game.mg_timerUIDisplay.AddComponent<GUIText>();
		game.mg_levelNotUI = Obj("LevelNotUI");
		game.mscript_levelWinUI = Obj("WinPage", active: false).AddComponent<UIparent>();
		game.mscript_levelFailUI = Obj("FailPage", active: false).AddComponent<UIparent>();
		game.mg_levelParent = Obj("Levels");
		game.mtext_dCount = Obj("DiamondCount").AddComponent<GUIText>();
		game.mf_CheckPoints = 3f;
		game.mv_retryPosi = new Vector3(5f, 0f, 5f);
		// Detector n is at x = 100 * n, for example Detector3 at (300, 0, 0); Level n below shares
		// that x, at z = 50.
		game.mt_lvlPosi = Enumerable.Range(1, 10).Select(n => Obj("Detector" + n, x: 100f * n).transform).ToArray();
		foreach(int n in Enumerable.Range(1, 10))
		{
			Obj("Level" + n, active: false, x: 100f * n, z: 50f);
		}
		foreach(string scheme in new[] { "Button", "Tilt", "Steer" })
		{
			// Each scheme object is tagged with the scheme's name, and its buttons start disabled
			// until Controls enables them. All three register in OnEnable, but only the first,
			// ButtonControl, is kept as ControlEnabled.mstatic_controls, because objects wake in
			// creation order.
			GameObject controls = Obj(scheme + "Control", scheme);
			GUITexture button = controls.AddComponent<GUITexture>();
			button.enabled = false;
			controls.AddComponent<ControlEnabled>().mgui_buttons = new[] { button };
		}
		game.mgui_tuts = Obj("Tutorial", x: 0.5f, y: 0.5f).AddComponent<GUITexture>();
		// The inset centres a 400 by 300 box on the object's 0.5, 0.5 position.
		game.mgui_tuts.pixelInset = new Rect(-200f, -150f, 400f, 300f);
		game.mg_fingerObject = Obj("Finger");
		game.mg_fingerObject.AddComponent<FingerPosi>().mv_stepPosi = new[] { new Vector3(0.2f, 0.1f, 20f), new Vector3(0.8f, 0.1f, 20f), new Vector3(0.5f, 0.9f, 20f) };

		// Lock n belongs to level n; SetLocks in Start always hides Lock1.
		manager.AddComponent<LevelLockManager>().mg_locks = Enumerable.Range(1, 10).Select(n => Obj("Lock" + n)).ToArray();
		SoundsManager sounds = manager.AddComponent<SoundsManager>();
		sounds._levelWin = new AudioClip { name = "LevelWin" };
		sounds._levelFail = new AudioClip { name = "LevelFail" };
		manager.AddComponent<AchievementHandler>();
		// Only CheckPoint1 starts active (n == 1); checkpoint n is at x = 20 * n, z = 200.
		manager.AddComponent<CheckPointManager>().mg_checkPoints = Enumerable.Range(1, 3).Select(n => Obj("CheckPoint" + n, active: n == 1, x: 20f * n, z: 200f)).ToArray();
		manager.AddComponent<ForcedReset>();
		// Camera1 starts on and Camera2 off, matching SimpleActivatorMenu's index 0.
		manager.AddComponent<SimpleActivatorMenu>().mg_cameras = new[] { Obj("Camera1"), Obj("Camera2", active: false) };
		LevelManager stunts = manager.AddComponent<LevelManager>();
		stunts.mg_pausePage = pausePage;
		stunts.mg_playArea = playArea;
		// LevelManager shares GameManager's win and fail page instances, so either one can hide
		// the same pages.
		stunts.mscript_levelWinUI = game.mscript_levelWinUI;
		stunts.mscript_levelFailUI = game.mscript_levelFailUI;
		stunts.mt_stuntStart = Obj("StuntStart", active: false, x: -50f).transform;
		stunts.mt_levelStart = Obj("StuntLevelStart", active: false, x: -100f).transform;
	}

	/// <summary>
	/// A car prefab: not in the scene until GameManager instantiates it.
	/// </summary>
	private static GameObject Prefab(string model)
	{
		// With inScene false, the car stays out of Engine.objects: it is never woken, and
		// FindGameObjectWithTag does not see it. Instantiate copies its components into a clone
		// that does enter the scene.
		GameObject car = new GameObject(model, false);
		car.tag = "Player";
		car.AddComponent<Rigidbody>();
		car.AddComponent<CarController>();
		car.AddComponent<HandBrake>();
		return car;
	}
}
