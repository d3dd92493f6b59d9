using System;
using System.Linq;
using UnityEngine;

/// <summary>
/// Stands in for the editor's scenes and assets: builds startGame, MainScene and NightScene with the
/// objects the scripts' fields need, and gives the engine the blank assets the scripts load.
/// </summary>
public static class Scenes
{
	private static GameObject vanishEffect;
	private static Mesh[] musicMeshes;
	private static GUISkin skin;
	private static Texture blank;
	private static AnimationClip[] clips;

	public static void Register()
	{
		// Each scene is registered as a builder and is not built here.
		Engine.RegisterScene("startGame", BuildStart);
		Engine.RegisterScene("MainScene", () => BuildStage(false));
		Engine.RegisterScene("NightScene", () => BuildStage(true));
		GameObject musicEffect = Engine.RegisterAsset("MusicEffect", new GameObject("MusicEffect"));
		musicEffect.AddComponent<AudioSource>();
		musicEffect.AddComponent<MusicEffect>();
		for (int i = 1; i <= 4; i++)
			Engine.RegisterAsset("Audio/gamemusic" + i, new AudioClip("gamemusic" + i, 60f));
		// One half-second clip per Sound value, registered under "Audio/" plus the value's name.
		foreach (Sound sound in Enum.GetValues<Sound>())
			Engine.RegisterAsset("Audio/" + sound, new AudioClip(sound.ToString(), 0.5f));
		vanishEffect = Engine.RegisterAsset("VanishEffect", new GameObject("VanishEffect"));
		// Index 0 is the mesh the music button starts with.
		musicMeshes = new[] { new Mesh { name = "MusicOn" }, new Mesh { name = "MusicOff" } };
		skin = new GUISkin { name = "Skin" };
		blank = new Texture { name = "Blank" };
		// The order is relied on below. Indices 0 to 5 are idle, walk, run, talk, greeting and
		// happy.
		clips = new[] { "idle", "walk", "run", "talk", "greeting", "happy" }.Select(n => new AnimationClip { name = n }).ToArray();
	}

	private static GameObject Make(string name, float x, float y, float z, GameObject parent = null)
	{
		GameObject go = new GameObject(name);
		go.transform.position = new Vector3(x, y, z);
		go.transform.parent = parent?.transform;
		return go;
	}

	private static void BuildStart()
	{
		GameObject camera = Make("Main Camera", 0, 0, -10);
		camera.AddComponent<Camera>();
		camera.AddComponent<StartMusic>();
		camera.AddComponent<StartGame>();
	}

	/// <summary>
	/// The day and the night share one layout: 41 targets along the path, three crystals on it, and
	/// the buttons 20 units in front of the camera.
	/// </summary>
	private static void BuildStage(bool night)
	{
		GameObject camera = Make("Main Camera", 0, 0, -10);
		Camera gameCamera = camera.AddComponent<Camera>();
		camera.AddComponent<GlowEffect>();
		camera.AddComponent<AntialiasingAsPostEffect>();
		camera.AddComponent<DepthOfField34>();
		camera.AddComponent<RemoveCameraEffects>();
		W7ExitAlertExit exitAlert = camera.AddComponent<W7ExitAlertExit>();
		exitAlert.backgroundPrompt = exitAlert.exitButtonTexture = blank;
		exitAlert.guiskin = skin;
		camera.AddComponent<MainMenu>();
		// otherversion must be set before the scene is built, as Main does from --otherversion.
		if (GamePlay.otherversion == OtherVersion.Windows7)
			camera.AddComponent<SetWindows7Quality>();

		GameGUI gameGui = Make("GameGUI", 0, 0, 0).AddComponent<GameGUI>();
		gameGui.vanishEffect = vanishEffect;

		GameObject guide = Make("Guide", -4, 0, 0);
		guide.tag = "Player";
		guide.AddComponent<NavMeshAgent>();
		guide.AddComponent<Collider>();
		GameObject maiden = Make("Maiden", -4, 0, 0, guide);
		maiden.AddComponent<Animation>();
		// 41 targets at x = 0, 2, ... 80. Index 40 is the last point the day navigation reaches.
		GameObject[] targets = Enumerable.Range(0, 41).Select(i => Make("Target" + i, i * 2, 0, 0)).ToArray();
		GameObject crystals = Make("Crystals", 0, 0, 0);
		crystals.AddComponent<ControlCrystals>().arrayCrystals = new[] { 3, 21, 51 }.Select(x =>
		{
			GameObject crystal = Make("Crystal", x, 0, 0, crystals);
			crystal.AddComponent<Collider>();
			crystal.AddComponent<CrystalCollider>();
			return crystal;
		}).ToArray();

		// The buttons sit at z = 10 with the camera at z = -10, the same 20 units the advance
		// buttons use when re-anchoring.
		GameObject title = Make("Title", 0, 2, 10);
		GameObject playButton = Make("PlayButton", 0, 1, 10, title);
		GameObject startWizard = Make("StartWizard", 0, 0, 10);
		GameObject advanceButton = Make("AdvanceStoryButton", 0, -3, 10);
		GameObject musicButton = Make("MusicButton", 0, 4, 10);
		musicButton.AddComponent<MeshFilter>().mesh = musicMeshes[0];
		MusicButton music = musicButton.AddComponent<MusicButton>();
		music.musicMeshes = musicMeshes;
		music.gameCamera = gameCamera;
		GameObject refreshButton = Make("RefreshButton", 0, 3, 10);
		RefreshButton refresh = refreshButton.AddComponent<RefreshButton>();
		refresh.gameCamera = gameCamera;
		refresh.gameGUI = gameGui;

		// These are dynamic because the day and night scripts share field names but no shown
		// common type. A misnamed field fails only when this runs.
		dynamic nav = night ? guide.AddComponent<NighttimeNavigateScript>() : guide.AddComponent<DaylightNavigateScript>();
		nav.navTargets = targets;
		nav.character = maiden;
		nav.gameGUI = gameGui;
		nav.idleAnimation = clips[0];
		nav.walkAnimation = clips[1];
		nav.runAnimation = clips[2];
		nav.talkAnimation = clips[3];
		nav.advanceStoryButton = advanceButton;
		nav.startWizard = startWizard;
		nav.musicButton = musicButton;
		nav.refreshButton = refreshButton;
		GameObject dialogue = Make("Dialogue", 0, 0, 0);
		dynamic play, advance;
		if (night)
		{
			// Night gets the happy clip and day the greeting clip. Neither script is given the
			// other's.
			nav.happyAnimation = clips[5];
			GUIDialogScriptNight dialog = dialogue.AddComponent<GUIDialogScriptNight>();
			dialog.guiSkin = skin;
			dialog.ntNavScript = nav;
			play = playButton.AddComponent<PlayButtonNight>();
			advance = advanceButton.AddComponent<AdvanceStoryButtonNight>();
			advance.ntNavScript = nav;
			advance.musicButton = musicButton;
			// Only the night scene has a home button, made here for the advance button to show at
			// the end.
			advance.homeButton = Make("HomeButton", 0, 0, 10);
			advance.homeButton.AddComponent<HomeButton>();
		}
		else
		{
			nav.greetingAnimation = clips[4];
			GUIDialogScript dialog = dialogue.AddComponent<GUIDialogScript>();
			dialog.guiSkin = skin;
			dialog.dNavScript = nav;
			play = playButton.AddComponent<PlayButton>();
			advance = advanceButton.AddComponent<AdvanceStoryButton>();
			advance.dNavScript = nav;
			// Only the day scene has MoreGames, parented to the title.
			Make("MoreGames", 3, 1, 10, title).AddComponent<GotoWeb>();
		}
		// These are set after the branch because both play button types take the same two fields.
		play.titleObjects = title;
		play.advanceStoryButton = advanceButton;
		advance.gameCamera = gameCamera;
	}
}
