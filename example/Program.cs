// The start: does the engine's part for the title scene and the main-menu scene, taps the main-menu
// button named on the command line (practice, competition, trophies or settings), and prints each
// level the scripts ask to load and the PlayerPrefs values they stored.
using System;
using System.Reflection;
using UnityEngine;

static class Program
{
	static readonly string[] Keys = { "01firstTimein20150608", "CompletedFTUI", "musicStatus", "sfxStatus", "mxscolor", "CompMode", "licenseLocked1", "licenseLocked2", "licenseLocked3", "licenseLocked4" };

	static int Main(string[] args)
	{
		string button = args.Length > 0 ? args[0] : "practice";

		Host.NewScene(1024, 768, "Title");
		Blank(new GameObject("Title").AddComponent<GUITitleScript>());
		Console.WriteLine("Title loads: " + RunUntilLoad());

		Host.NewScene(1024, 768, "MainMenu");
		MainMenuScript menu = BuildMainMenu();
		Host.Frames(60, 0.05f);
		if (button == "practice") Tap(700, menu.practiceY + 91);
		else if (button == "competition") Tap(700, menu.competitionY + 91);
		else if (button == "trophies") Tap(700, menu.trophiesY + 91);
		else if (button == "settings") Tap(940, 740);
		else
		{
			Console.WriteLine("Buttons: practice, competition, trophies, settings");
			return 1;
		}
		Console.WriteLine("Main menu loads: " + RunUntilLoad());

		foreach (string key in Keys)
			if (PlayerPrefs.HasKey(key)) Console.WriteLine("  " + key + " = " + PlayerPrefs.GetInt(key));
		return 0;
	}

	// The main menu as its scene wires it: the rider to tap, its colour schemes, music and sounds,
	// and the stunt tables.
	static MainMenuScript BuildMainMenu()
	{
		GameObject menuGO = new GameObject("Main Menu");
		MainMenuScript menu = menuGO.AddComponent<MainMenuScript>();
		Blank(menu);
		menu.practiceY = 200;
		menu.competitionY = 380;
		menu.trophiesY = 560;
		menu.bigAirLogoX = 250;
		menu.bigAirLogoY = 120;

		GameObject rider = new GameObject("Rider");
		rider.transform.position = new Vector3(-2, 0, 5);
		rider.AddComponent<Collider>();
		menu.riderAnim = rider.AddComponent<Animation>();
		menu.riderColors = rider.AddComponent<RiderAndBikeColors>();
		Blank(menu.riderColors);
		menu.riderColors.colorSchemeGO = new GameObject[4];
		for (int i = 0; i < 4; i++) menu.riderColors.colorSchemeGO[i] = new GameObject("Scheme " + (i + 1));

		GameObject cam = new GameObject("Main Camera");
		cam.tag = "MainCamera";
		menu.mainCamera = cam.AddComponent<Camera>();

		menu.musicSfx = menuGO.AddComponent<MXSMusicSFX>();
		menu.musicSfx.audioSourceMusic1 = menuGO.AddComponent<AudioSource>();
		menu.musicSfx.audioSourceSfx1 = menuGO.AddComponent<AudioSource>();
		menu.musicSfx.audioSourceBike1 = menuGO.AddComponent<AudioSource>();
		menu.audioSourceButton = menu.musicSfx.audioSourceSfx1;
		menu.audioSourceMusic = menu.musicSfx.audioSourceMusic1;

		menu.sD = menuGO.AddComponent<StuntDetails>();
		menu.sD.stuntData = menuGO.AddComponent<StuntData>();
		menu.sD.trickData = menuGO.AddComponent<TrickData>();
		return menu;
	}

	// Blank placeholder textures for every texture the inspector would hold.
	static void Blank(Component component)
	{
		foreach (FieldInfo f in component.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			if (f.FieldType == typeof(Texture)) f.SetValue(component, new Texture());
	}

	// x and y in GUI coordinates, y down from the top.
	static void Tap(float x, float y)
	{
		Host.Tap(x, Screen.height - y);
	}

	static string RunUntilLoad()
	{
		for (int i = 0; i < 400 && Host.levelsLoaded.Count == 0; i++) Host.Frame(0.05f);
		return Host.levelsLoaded.Count > 0 ? Host.levelsLoaded[0] : "(nothing)";
	}
}
