/*
 * Drives the front end: splash timing, main menu areas and camera moves, options saved to
 * PlayerPrefs, volume and music control, briefing text and tweens, the weapon popup, loadout slots
 * with their saved codes, and the loading screen. Helpers such as Menu, Briefing, Loadout and
 * Loading build each screen's objects under the names the assertions look up. Scene changes are
 * read from Application.loadedLevelName after the next frame. PlayerPrefs carries choices such as
 * Level and GoToMissionSelect from one scene to the next.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class FrontEndTests
{
	/// <summary>The areas of the main menu, in the camera's area order 1 to 6.</summary>
	static readonly string[] Areas = { "Main Menu", "Options", "Credits", "Mission Select", "Mission Briefing", "Controls" };
	/// <summary>
	/// These are the panels Shows expects to hide: every area except Mission Briefing, whose alpha
	/// the briefing test sets and checks itself.
	/// </summary>
	static readonly string[] Fading = { "Main Menu", "Options", "Credits", "Mission Select", "Controls" };

	/// <summary>The main menu scene: the camera with its button sounds, each area's panel and camera marks, and the buttons' target "Menu".</summary>
	static MainMenuCameraControl Menu()
	{
		// Creates the camera and its two button sound prefabs, which are counted through
		// Scene.Count when clicks play them.
		var control = Scene.Make("Camera").AddComponent<MainMenuCameraControl>();
		control.ButtonHighSound = Scene.Prefab("Button High");
		control.ButtonLowSound = Scene.Prefab("Button Low");
		for (int i = 0; i < Areas.Length; i++)
		{
			Scene.Make(Areas[i]).AddComponent<UIPanel>();
			// Each area's marks sit 100 apart on x, with the look mark 10 up and 50 ahead of its
			// position mark, so the test can check both arrival and facing for each area.
			Scene.Make(Areas[i] + " Camera Position", null, 100 * i, 0, 0);
			Scene.Make(Areas[i] + " Camera Look", null, 100 * i, 10, 50);
		}
		// This is the target of the click messages the tests send with SendMessage.
		Scene.Make("Menu").AddComponent<Menu>();
		return control;
	}

	static float Alpha(string area) { return GameObject.Find(area).GetComponent<UIPanel>().alpha; }

	static void Shows(string area)
	{
		// Exactly the named panel must be at alpha 1 and every other fading panel at 0.
		foreach (string panel in Fading) Assert.Equal(panel == area ? 1 : 0, Alpha(panel));
	}

	[Fact]
	public void TheSplashFadesSwapsItsScreensAndLoadsTheMainMenu()
	{
		Scene.New("Copyright");
		GameObject first = Scene.Make("VFSCPR"), second = Scene.Make("VFSCPR2");
		UIPanel dimming = Scene.Make("UI Root").AddComponent<UIPanel>();
		Scene.Make("Splash").AddComponent<CopyrightSceneControl>();

		// Timeline in frames: at 150 the dimming panel is half faded with the first screen up, and
		// at 350 it is still about half.
		Engine.Frame(150);
		Assert.InRange(dimming.alpha, 0.49f, 0.51f);
		Assert.True(first.activeSelf);
		Assert.False(second.activeSelf);
		Engine.Frame(200);
		Assert.InRange(dimming.alpha, 0.48f, 0.51f);
		Assert.False(second.activeSelf);
		// By 410 the screens have swapped; at 699 the panel is clear, and at 899 it is opaque
		// again.
		Engine.Frame(60);
		Assert.False(first.activeSelf);
		Assert.True(second.activeSelf);
		Engine.Frame(289);
		Assert.InRange(dimming.alpha, -0.01f, 0.01f);
		Engine.Frame(200);
		Assert.True(dimming.alpha >= 0.99f);
		Engine.Frame();
		Assert.Equal("Copyright", Application.loadedLevelName);
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EachMainMenuButtonShowsItsAreaAndMovesTheCameraThere()
	{
		Scene.New("MainMenu");
		MainMenuCameraControl control = Menu();
		GameObject menu = GameObject.Find("Menu");
		Engine.Frame();
		Shows("Main Menu");

		// Each tuple names the message, the area it should show and the sound prefab it should
		// spawn; only the return to Main Menu uses the low sound.
		foreach ((string click, string area, string sound) in new[] {
			("OnOptionsClick", "Options", "Button High"), ("OnCreditsClick", "Credits", "Button High"),
			("OnControlsClick", "Controls", "Button High"), ("OnMissionSelectionClick", "Mission Select", "Button High"),
			("OnMainMenuClick", "Main Menu", "Button Low") })
		{
			int sounds = Scene.Count(sound);
			menu.SendMessage(click);
			Engine.Frame();
			Assert.Equal(sounds + 1, Scene.Count(sound));
			Shows(area);
			// After 600 frames the camera must be within 1 unit of the area's position mark and
			// within 1 degree of facing its look mark.
			Engine.Frame(600);
			Transform camera = control.transform;
			Assert.InRange(Vector3.Distance(camera.position, GameObject.Find(area + " Camera Position").transform.position), 0, 1);
			Assert.InRange(Vector3.Angle(camera.forward, GameObject.Find(area + " Camera Look").transform.position - camera.position), 0, 1);
		}
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ExitGameQuitsAndTheGameplayButtonLoadsCombat01()
	{
		Scene.New("MainMenu");
		Menu();
		GameObject exit = Scene.Make("Exit Game"), gameplay = Scene.Make("Gameplay");
		exit.AddComponent<ExitGame>();
		gameplay.AddComponent<MainMenu>();
		Engine.Frame();

		// The menu's exit click plays the low sound, and the ExitGame component's own OnClick sets
		// the quit request.
		GameObject.Find("Menu").SendMessage("OnExitGameClick");
		exit.SendMessage("OnClick");
		Assert.True(Application.quitRequested);
		Assert.Equal(1, Scene.Count("Button Low"));
		// This button loads Combat 01 directly, with no loading scene in between.
		gameplay.SendMessage("OnGameplay_BtnClick");
		Engine.Frame();
		Assert.Equal("Combat 01", Application.loadedLevelName);
	}

	[Fact]
	public void MissionSelectInAMissionReopensTheMenuOnMissionSelectOnce()
	{
		Scene.New("Level2");
		GameObject pauseMenu = Scene.Make("Pause Menu");
		pauseMenu.AddComponent<Menu>();
		Engine.Frame();
		// From a mission scene, Mission Select loads the MainMenu scene.
		pauseMenu.SendMessage("OnMissionSelectionClick");
		Engine.Frame();
		Assert.Equal("MainMenu", Application.loadedLevelName);

		MainMenuCameraControl control = Menu();
		Engine.Frame();
		// The rebuilt menu opens on area 4, which is Mission Select in Areas order, and
		// GoToMissionSelect reads 0 afterwards, so the jump happens only once.
		Assert.Equal(4, control.Area);
		Shows("Mission Select");
		Assert.Equal(0, PlayerPrefs.GetInt("GoToMissionSelect"));
	}

	/// <summary>The options screen: its two volume sliders and its three toggles.</summary>
	static OptionVariableController Options()
	{
		var options = Scene.Make("Options").AddComponent<OptionVariableController>();
		options.BGMSlider = Scene.Make("BGM Slider").AddComponent<UISlider>();
		options.SFXSlider = Scene.Make("SFX Slider").AddComponent<UISlider>();
		options.InvertYAxis = Scene.Make("Invert Y").AddComponent<UIToggle>();
		options.LockCamera = Scene.Make("Lock Camera").AddComponent<UIToggle>();
		options.DisplayGrid = Scene.Make("Display Grid").AddComponent<UIToggle>();
		return options;
	}

	[Fact]
	public void TheOptionsShowTheSavedSettingsAndSaveEachChange()
	{
		Scene.New("MainMenu");
		PlayerPrefs.SetFloat("BGMVolume", 0.3f);
		PlayerPrefs.SetFloat("SFXVolume", 0.6f);
		PlayerPrefs.SetFloat("InvertYAxis", 1);
		PlayerPrefs.SetFloat("DisplayGrid", 1);
		OptionVariableController options = Options();
		// The toggle is set true here yet reads false after the frame, because LockCamera has no
		// saved value and loading replaces the toggle's state.
		options.LockCamera.value = true;
		Engine.Frame();
		Assert.Equal((0.3f, 0.6f), (options.BGMSlider.value, options.SFXSlider.value));
		Assert.Equal((true, false, true), (options.InvertYAxis.value, options.LockCamera.value, options.DisplayGrid.value));

		// After one frame each changed control is saved; BGM keeps its 0.3, DisplayGrid keeps its
		// loaded 1, and LockCamera is now stored as 1.
		options.SFXSlider.value = 0.2f;
		options.InvertYAxis.value = false;
		options.LockCamera.value = true;
		Engine.Frame();
		Assert.Equal(0.2f, PlayerPrefs.GetFloat("SFXVolume"));
		Assert.Equal(0.3f, PlayerPrefs.GetFloat("BGMVolume"));
		Assert.Equal((0f, 1f, 1f), (PlayerPrefs.GetFloat("InvertYAxis"), PlayerPrefs.GetFloat("LockCamera"), PlayerPrefs.GetFloat("DisplayGrid")));
	}

	static AudioSource Source(string name, string tag)
	{
		// The tag decides which saved volume, SFX or BGM, the sound control applies to the source.
		return Scene.Make(name, tag: tag).AddComponent<AudioSource>();
	}

	[Fact]
	public void OnAFirstLaunchTheVolumesStartFullAndAreSaved()
	{
		Scene.New("Copyright");
		AudioSource effect = Source("Splash Sound", "SFX"), music = Source("Splash Music", "BGM");
		// With no volumes saved, the sound control sets both sources to full.
		Scene.Sound();
		Engine.Frame();
		Assert.Equal((1f, 1f), (effect.volume, music.volume));

		Scene.New("MainMenu");
		// The options screen then shows 1 for each volume and saves it.
		OptionVariableController options = Options();
		Engine.Frame();
		Assert.Equal((1f, 1f), (options.BGMSlider.value, options.SFXSlider.value));
		Assert.Equal((1f, 1f), (PlayerPrefs.GetFloat("BGMVolume"), PlayerPrefs.GetFloat("SFXVolume")));
	}

	[Fact]
	public void SoundsTakeTheSavedVolumesAndPlayOnClicksAndEvents()
	{
		Scene.New("Level1");
		PlayerPrefs.SetFloat("SFXVolume", 0.4f);
		PlayerPrefs.SetFloat("BGMVolume", 0.7f);
		AudioSource effect = Source("Explosion Sound", "SFX"), music = Source("Level Music", "BGM");
		VolumeControl sound = Scene.Sound();
		Engine.Frame();
		Assert.Equal((0.4f, 0.7f), (effect.volume, music.volume));
		// A source created after the first frame still gets the SFX volume on the next frame.
		AudioSource later = Source("Missile Sound", "SFX");
		Engine.Frame();
		Assert.Equal(0.4f, later.volume);

		// A left click spawns one Click sound, and each of the three event methods spawns its own
		// sound once.
		Scene.Hold("mouse 0");
		Assert.Equal(1, Scene.Count("Click"));
		sound.AbilityReady();
		sound.VictorySound();
		sound.DefeatSound();
		Assert.Equal((1, 1, 1), (Scene.Count("Ability Ready"), Scene.Count("Victory"), Scene.Count("Defeat")));
		Assert.Empty(Engine.errors);
	}

	[Theory]
	[InlineData("Level3", "BGM Ambience")]
	[InlineData("Copyright", "MenuAmbience")]
	[InlineData("MainMenu", "BGMMenu")]
	public void EachSceneSwitchesOnItsOwnMusic(string level, string playing)
	{
		Scene.New(level);
		Scene.Sound();
		Engine.Frame();
		foreach (string music in new[] { "Ambience", "BGM", "BGMMenu", "MenuAmbience" })
		{
			// The expected name is split on spaces, so Level3 expects both Ambience and BGM to
			// exist, each other scene expects exactly its one music object, and any music object
			// not expected must be absent.
			Assert.Equal(playing.Split(' ').Contains(music), GameObject.Find(music) != null);
		}
	}

	[Fact]
	public void TheEngineFollowsTheSpeedAndTheBrakeTheFKey()
	{
		Scene.New("Level1");
		PlayerPrefs.SetFloat("SFXVolume", 0.8f);
		var control = Scene.Make("Player Audio").AddComponent<PlayerEngineVolumeControl>();
		AudioSource engine = Source("Engine", "SFX"), engine2 = Source("Engine 2", "SFX");
		AudioSource brake = Source("Brake", "SFX"), brake2 = Source("Brake 2", "SFX");
		(control.Engine, control.Engine2, control.EngineBreak, control.EngineBreak2) = (engine.gameObject, engine2.gameObject, brake.gameObject, brake2.gameObject);

		// With SFX volume 0.8, speed 2 and f held, the main engine plays at 0.4, the second engine
		// is silent and both brakes are at full volume.
		EclipseHUD.MoveSpeed = 2;
		Scene.Hold("f", 2);
		Assert.Equal((0.4f, 0f), (engine.volume, engine2.volume));
		Assert.Equal((0.8f, 0.8f), (brake.volume, brake2.volume));
		// Four frames after f is released the brake is about 0.6, fading down from 0.8 instead of
		// cutting off; at speed 0.5 the engine and brake reach 0 within 20 frames.
		Engine.Frame(4);
		Assert.InRange(brake.volume, 0.59f, 0.61f);
		EclipseHUD.MoveSpeed = 0.5f;
		Engine.Frame(20);
		Assert.Equal((0f, 0f), (engine.volume, brake.volume));
	}

	[Fact]
	public void ARandomSoundSpawnsOneFromItsListAtItsPlace()
	{
		Scene.New("Level1");
		var random = Scene.Make("Hull Hit", null, 3, 4, 5).AddComponent<MakeRandomSound>();
		random.RandomAudio = new[] { Scene.Prefab("Clang", "Hit Sound"), Scene.Prefab("Thud", "Hit Sound") };
		Engine.Frame();
		// The played copies are found by the prefabs' tag and must sit at the Hull Hit object's
		// position.
		random.PlayRandomSound();
		GameObject[] played = GameObject.FindGameObjectsWithTag("Hit Sound");
		Assert.Equal(2, played.Length);
		Assert.All(played, p => Assert.Equal(new Vector3(3, 4, 5), p.transform.position));
	}

	/// <summary>The briefing: its text box, title and number labels, the tweened background, and the items "Rail Gun 01" and "Boost".</summary>
	static UILabel Briefing()
	{
		var box = Scene.Make("Description").AddComponent<UILabel>();
		GameObject title = Scene.Make("Mission Name");
		title.AddComponent<UILabel>();
		GameObject[] numbers = Enumerable.Range(1, 4).Select(i => Scene.Make("Mission Number " + i)).ToArray();
		GameObject background = Scene.Make("Mission Selection BG 02");
		background.AddComponent<UISprite>();
		// Four tweens get distinct target colors, red 0.2 to 0.8, so the background's final color
		// shows which tween ran; Tween(i) reads the i-th one.
		for (int i = 0; i < 4; i++) background.AddComponent<TweenColor>().to = new Color(0.2f * (i + 1), 0, 0, 1);
		foreach (string item in new[] { "Rail Gun 01", "Boost" })
		{
			var description = Scene.Make(item).AddComponent<WeaponDescription>();
			description.DescriptionBox = box;
			description.MissionNameText = title;
			(description.MissionNumberLabel1, description.MissionNumberLabel2, description.MissionNumberLabel3, description.MissionNumberLabel4) = (numbers[0], numbers[1], numbers[2], numbers[3]);
		}
		return box;
	}

	static Color Background() { return GameObject.Find("Mission Selection BG 02").GetComponent<UISprite>().color; }

	static Color Tween(int index) { return GameObject.Find("Mission Selection BG 02").GetComponents<TweenColor>()[index].to; }

	static string Title() { return GameObject.Find("Mission Name").GetComponent<UILabel>().text; }

	[Fact]
	public void AMissionButtonOpensItsBriefingAndAHoveredItemShowsItsDescription()
	{
		Scene.New("MainMenu");
		MainMenuCameraControl control = Menu();
		UILabel box = Briefing();
		Engine.Frame();
		// The panel is zeroed so the next frame proves the briefing click brings it back to 1.
		GameObject.Find("Mission Briefing").GetComponent<UIPanel>().alpha = 0;

		// Mission 02 moves the camera to area 5, Mission Briefing, records level 2, fills the
		// title and text, and leaves only Mission Number 2 findable.
		GameObject.Find("Menu").SendMessage("OnMission02Click");
		Assert.Equal((5, 2), (control.Area, control.Level));
		Assert.Equal(1, Scene.Count("Button High"));
		Assert.StartsWith("That Tcharen Battleship", box.text);
		Assert.Equal("Unknown Ship", Title());
		Assert.Equal(new[] { false, true, false, false }, Enumerable.Range(1, 4).Select(i => GameObject.Find("Mission Number " + i) != null));
		Engine.Frame();
		Shows("Mission Briefing");
		Assert.Equal(1, Alpha("Mission Briefing"));

		GameObject rail = GameObject.Find("Rail Gun 01");
		rail.SendMessage("OnHover", true);
		Assert.StartsWith("HDF Thumper Rail Gun", box.text);
		// Hovering a weapon ends on tween 0 after 61 frames; leaving it restores the mission text
		// and ends on tween 2.
		Engine.Frame(61);
		Assert.Equal(Tween(0), Background());
		rail.SendMessage("OnHover", false);
		Assert.StartsWith("That Tcharen Battleship", box.text);
		Engine.Frame(61);
		Assert.Equal(Tween(2), Background());
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void EachMissionButtonNamesItsOwnMissionAndAUtilityHoverUsesTheUtilityTweens()
	{
		Scene.New("MainMenu");
		Menu();
		UILabel box = Briefing();
		Engine.Frame();
		string[] titles = { "Maiden Voyage", "Unknown Ship", "Crucial Supplies", "The Unknown" };
		for (int mission = 1; mission <= 4; mission++)
		{
			// Each mission click replaces the title and leaves its own number findable, so after
			// the loop mission 4's briefing is current.
			GameObject.Find("Menu").SendMessage("OnMission0" + mission + "Click");
			Assert.Equal(titles[mission - 1], Title());
			Assert.NotNull(GameObject.Find("Mission Number " + mission));
		}

		GameObject boost = GameObject.Find("Boost");
		// OnHover with no argument toggles: the first call shows the utility text and tween 1, and
		// the second returns to mission 4's text and tween 3.
		boost.SendMessage("OnHover");
		Assert.StartsWith("Speed Boost Overcharge", box.text);
		Engine.Frame(61);
		Assert.Equal(Tween(1), Background());
		boost.SendMessage("OnHover");
		Assert.StartsWith("Well done captain", box.text);
		Engine.Frame(61);
		Assert.Equal(Tween(3), Background());
	}

	[Fact]
	public void TheWeaponPopupShowsOnlyTheGroupItNames()
	{
		Scene.New("MainMenu");
		var weaponSwitch = Scene.Make("Weapon Switch").AddComponent<WeaponSwitch>();
		weaponSwitch.popupList = Scene.Make("Weapon Popup").AddComponent<UIPopupList>();
		GameObject rail = weaponSwitch.RailgunWeapons = Scene.Make("Railguns");
		GameObject laser = weaponSwitch.LaserWeapons = Scene.Make("Lasers");
		GameObject missile = weaponSwitch.MissileWeapons = Scene.Make("Missiles");
		Engine.Frame();
		Assert.Equal((true, false, false), (rail.activeSelf, laser.activeSelf, missile.activeSelf));

		weaponSwitch.popupList.value = "Laser Cannon";
		Assert.Equal((false, true, false), (rail.activeSelf, laser.activeSelf, missile.activeSelf));
		weaponSwitch.popupList.value = "Missile Launcher";
		Assert.Equal((false, false, true), (rail.activeSelf, laser.activeSelf, missile.activeSelf));
		weaponSwitch.popupList.value = "Rail Gun";
		Assert.Equal((true, false, false), (rail.activeSelf, laser.activeSelf, missile.activeSelf));
		// A value that names no group hides all three.
		weaponSwitch.popupList.value = "Torpedo";
		Assert.Equal((false, false, false), (rail.activeSelf, laser.activeSelf, missile.activeSelf));
	}

	/// <summary>
	/// The loadout: weapon and utility grids in their scroll views, the items in them with their
	/// equip sounds, the slots "Lock_P_01", "Lock_Stb_01" and "Lock_Bdg_01", and the presets.
	/// </summary>
	static MissionWeaponHandler Loadout(MainMenuCameraControl control)
	{
		GameObject weaponGrid = Scene.Make("Weapon Grid", Scene.Make("Weapon Scroll")), utilityGrid = Scene.Make("Utility Grid", Scene.Make("Utility Scroll"));
		foreach (GameObject grid in new[] { weaponGrid, utilityGrid })
		{
			grid.AddComponent<UIGrid>();
			grid.transform.parent.gameObject.AddComponent<UIScrollView>();
		}
		GameObject equip = Scene.Prefab("Equip Sound"), dequip = Scene.Prefab("Dequip Sound");
		foreach (string item in new[] { "Rail Gun 01", "Rocket Launcher 01", "Lazer Cannon 01", "Boost", "EMP", "Repair Bots", "Shield Overload" })
		{
			// Names ending in 01 are weapons placed in the weapon grid; the others are utilities
			// placed in the utility grid.
			var sound = Scene.Make(item, item.EndsWith("01") ? weaponGrid : utilityGrid).AddComponent<EquipSoundControl>();
			(sound.EquipSound, sound.DequipSound) = (equip, dequip);
		}
		var handler = Scene.Make("Loadout").AddComponent<MissionWeaponHandler>();
		// Two weapon slots get the weapon-only rule and one utility slot gets the utility rule,
		// and each knows both grids so a wrong or displaced item can be sent back.
		handler.weapons = new[] { "Lock_P_01", "Lock_Stb_01" }.Select(name =>
		{
			GameObject slot = Scene.Make(name);
			var one = slot.AddComponent<OneChildOnlyW>();
			(one.WeaponGrid, one.UtilityGrid) = (weaponGrid, utilityGrid);
			return slot.AddComponent<MissionWeaponSetup>();
		}).ToArray();
		GameObject utilitySlot = Scene.Make("Lock_Bdg_01");
		var oneUtility = utilitySlot.AddComponent<OneChildOnlyU>();
		(oneUtility.WeaponGrid, oneUtility.UtilityGrid) = (weaponGrid, utilityGrid);
		handler.utilities = new[] { utilitySlot.AddComponent<MissionUtilitySetup>() };

		// These are the slots and presets the camera control fills during the first frames: Rail
		// Gun, Lazer Cannon and Boost.
		control.EquipSlots = new[] { handler.weapons[0].gameObject, handler.weapons[1].gameObject, utilitySlot };
		(control.PreEquipP1, control.PreEquipStb1, control.PreEquipUtil) = (GameObject.Find("Rail Gun 01"), GameObject.Find("Lazer Cannon 01"), GameObject.Find("Boost"));
		return handler;
	}

	static Transform Place(string item) { return GameObject.Find(item).transform.parent; }

	static void Drop(string item, string into)
	{
		// Moves the item under the target by reparenting it, then runs two frames so the slot
		// rules can react.
		GameObject.Find(item).transform.parent = GameObject.Find(into).transform;
		Engine.Frame(2);
	}

	[Fact]
	public void ASlotHoldsOneItemAndTheLoadoutSavesEachSlotsCode()
	{
		Scene.New("MainMenu");
		MissionWeaponHandler handler = Loadout(Menu());
		Engine.Frame(2);
		// Presets land in their slots without playing equip or dequip sounds.
		Assert.Equal(new[] { "Lock_P_01", "Lock_Stb_01", "Lock_Bdg_01" }, new[] { "Rail Gun 01", "Lazer Cannon 01", "Boost" }.Select(i => Place(i).name));
		Assert.Equal((0, 0), (Scene.Count("Equip Sound"), Scene.Count("Dequip Sound")));

		// Dropping into a full slot ejects the old item to its grid, so the slot keeps one child
		// and one equip and one dequip sound play.
		Drop("Rocket Launcher 01", "Lock_P_01");
		Assert.Equal(("Lock_P_01", "Weapon Grid"), (Place("Rocket Launcher 01").name, Place("Rail Gun 01").name));
		Assert.Equal(1, GameObject.Find("Lock_P_01").transform.childCount);
		Assert.Equal((1, 1), (Scene.Count("Equip Sound"), Scene.Count("Dequip Sound")));
		Drop("Shield Overload", "Lock_Bdg_01");
		Assert.Equal(("Lock_Bdg_01", "Utility Grid"), (Place("Shield Overload").name, Place("Boost").name));

		handler.SaveWeapons();
		// The saved codes here are Rocket Launcher 2, Lazer Cannon 3 and Shield Overload 4; Rail
		// Gun gives 1 in the next test.
		Assert.Equal((2, 3, 4), (PlayerPrefs.GetInt("Lock_P_01"), PlayerPrefs.GetInt("Lock_Stb_01"), PlayerPrefs.GetInt("Lock_Bdg_01")));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void AnItemOfTheOtherKindGoesBackToItsGridAndAnEmptySlotSavesMinusOne()
	{
		Scene.New("MainMenu");
		MissionWeaponHandler handler = Loadout(Menu());
		// Saving happens before any frame, while the slots are still empty, so each slot reads -1.
		handler.SaveWeapons();
		Assert.Equal((-1, -1), (PlayerPrefs.GetInt("Lock_P_01"), PlayerPrefs.GetInt("Lock_Bdg_01")));
		Engine.Frame(2);

		// A utility dropped on a weapon slot and a weapon dropped on the utility slot both go back
		// to their grids, and each slot keeps its item.
		Drop("EMP", "Lock_Stb_01");
		Assert.Equal(("Utility Grid", "Lock_Stb_01"), (Place("EMP").name, Place("Lazer Cannon 01").name));
		Drop("Rocket Launcher 01", "Lock_Bdg_01");
		Assert.Equal(("Weapon Grid", "Lock_Bdg_01"), (Place("Rocket Launcher 01").name, Place("Boost").name));
		int dequips = Scene.Count("Dequip Sound");
		// Dragging the equipped items back to their grids empties two slots and plays one dequip
		// sound for each.
		Drop("Lazer Cannon 01", "Weapon Grid");
		Drop("Boost", "Utility Grid");
		Assert.Equal(dequips + 2, Scene.Count("Dequip Sound"));

		handler.SaveWeapons();
		Assert.Equal((1, -1, -1), (PlayerPrefs.GetInt("Lock_P_01"), PlayerPrefs.GetInt("Lock_Stb_01"), PlayerPrefs.GetInt("Lock_Bdg_01")));
	}

	/// <summary>The loading screen: each level's enemy group, the bar, the three objective lines and the hidden start button.</summary>
	static LoadLevelControl Loading()
	{
		var loading = Scene.Make("Loading").AddComponent<LoadLevelControl>();
		GameObject[] groups = Enumerable.Range(1, 4).Select(i => Scene.Make("L" + i + " Enemies")).ToArray();
		// The groups and the start button begin inactive, so the test sees only what the loading
		// control switches on.
		foreach (GameObject group in groups) group.SetActive(false);
		(loading.L1Enemies, loading.L2Enemies, loading.L3Enemies, loading.L4Enemies) = (groups[0], groups[1], groups[2], groups[3]);
		loading.LevelLoad = Scene.Make("Load Bar").AddComponent<UISlider>();
		(loading.O1, loading.O2, loading.O3) = (Scene.Make("O1").AddComponent<UILabel>(), Scene.Make("O2").AddComponent<UILabel>(), Scene.Make("O3").AddComponent<UILabel>());
		loading.StartButton = Scene.Make("Start Button");
		loading.StartButton.SetActive(false);
		return loading;
	}

	[Fact]
	public void StartingAMissionShowsItsLoadingScreenThenItsStartButtonLoadsIt()
	{
		Scene.New("MainMenu");
		Menu();
		Engine.Frame();
		GameObject.Find("Menu").SendMessage("OnMission03Click");
		// The start message loads LoadLevel and saves Level 3, taken from the mission clicked
		// before it and not from the 01 in the message name.
		GameObject.Find("Menu").SendMessage("OnStartMission01Click");
		Engine.Frame();
		Assert.Equal(("LoadLevel", 3), (Application.loadedLevelName, PlayerPrefs.GetInt("Level")));

		LoadLevelControl loading = Loading();
		// After 300 frames only level 3's group is active, its objective and a tip are shown, and
		// the bar is half full with start still hidden; by 600 frames start appears.
		Engine.Frame(300);
		Assert.Equal(new[] { false, false, true, false }, new[] { loading.L1Enemies, loading.L2Enemies, loading.L3Enemies, loading.L4Enemies }.Select(g => g.activeSelf));
		Assert.Equal("*Escort your Freighters across the hostile sector of space.", loading.O3.text);
		Assert.StartsWith("TIP", loading.O1.text);
		Assert.InRange(loading.LevelLoad.value, 0.49f, 0.51f);
		Assert.False(loading.StartButton.activeSelf);
		Engine.Frame(300);
		Assert.True(loading.StartButton.activeSelf);
		loading.gameObject.SendMessage("OnStartClick");
		Engine.Frame();
		Assert.Equal("Level3", Application.loadedLevelName);
	}

	[Fact]
	public void WithNoLevelSavedTheLoadingScreenSaysSoAndNeverOffersStart()
	{
		Scene.New("LoadLevel");
		LoadLevelControl loading = Loading();
		// With no Level saved, 700 frames log a message, leave O1 empty and never show start.
		Engine.Frame(700);
		Assert.False(loading.StartButton.activeSelf);
		Assert.Contains("No level to load, try going through menu", Debug.messages);
		Assert.Equal("", loading.O1.text);
	}
}
