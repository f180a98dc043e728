/*
 * Tests the full and Lite main menus: first-run resets, the fade-in, button taps that pick the
 * next scene, and tapping the rider to change its colour. Menu and Lite wire each menu with the
 * same button rows, a rider with a collider in front of a tagged main camera, and the stunt
 * tables. Choose runs a single button press after the tutorial. Rider taps use Host.Tap in Input
 * coordinates, button taps use Scene.TapGui, and RunUntilLoad returns the level that was loaded.
 */
using System;
using UnityEngine;
using Xunit;

public class MainMenuTests
{
	// Taps in Input coordinates (y up): the rider at world (-2, 0, 5) seen by the camera at the origin.
	const float RiderX = 312, RiderY = 384;

	[Fact]
	public void FirstRunResetsProgressAndPracticeAfterFadeInLoadsFtue()
	{
		Scene.New(level: "MainMenu");
		// Progress, a trophy count and a colour are set as if the game had been played; with
		// CompletedFTUI unset, the first frame puts them back to their starting values.
		PlayerPrefs.SetInt("musicStatus", 1);
		PlayerPrefs.SetInt("sfxStatus", 1);
		PlayerPrefs.SetInt("licenseLocked2", 0);
		PlayerPrefs.SetInt("stuntStars3", 3);
		PlayerPrefs.SetInt("trophyCountCrash", 7);
		PlayerPrefs.SetInt("mxscolor", 3);
		MainMenuScript menu = Menu();
		menu.musicSfx.sndBtnGo = new AudioClip();
		Host.Frame(0.05f);
		Assert.Equal(1, PlayerPrefs.GetInt("licenseLocked2"));
		Assert.Equal(0, PlayerPrefs.GetInt("stuntStars3"));
		Assert.Equal(0, PlayerPrefs.GetInt("trophyCountCrash"));
		Assert.Equal(1, PlayerPrefs.GetInt("mxscolor"));
		Assert.Equal(1, Shown(menu.riderColors));
		Assert.True(menu.musicSfx.audioSourceMusic1.isPlaying);
		Assert.True(Scene.Drew(menu.blackout));

		// 200 frames of 0.05 s (10 s) are enough for the blackout to be gone.
		Host.Frames(200, 0.05f);
		Assert.False(Scene.Drew(menu.blackout));
		Assert.True(Scene.Drew(menu.practiceLoImage) && Scene.Drew(menu.settingsLoImage));
		// The tap at y 291 lands on the practice row, which starts at practiceY 200. Before the
		// tutorial is complete it loads FTUE and leaves CompMode unset.
		Scene.TapGui(700, 291);
		Assert.True(Scene.Drew(menu.practiceHiImage));
		Assert.Equal(menu.musicSfx.sndBtnGo, menu.musicSfx.audioSourceSfx1.clip);
		Assert.Equal("FTUE", Scene.RunUntilLoad());
		Assert.True(Scene.Drew(menu.loadingText));
		// Loading the next scene fades the music to silence.
		Assert.Equal(0f, menu.musicSfx.audioSourceMusic1.volume);
		Assert.Equal(0, PlayerPrefs.GetInt("CompletedFTUI"));
		Assert.False(PlayerPrefs.HasKey("CompMode"));
	}

	[Fact]
	public void AfterFtueButtonsStoreCompModeAndLoadTheirSceneByQualityLevel()
	{
		// At quality 0, practice and competition load their scenes directly; at 1 they go through
		// the Interim loading scenes. Either way, practice stores CompMode 1 and competition
		// stores 2.
		Assert.Equal("StuntSelectNew", Choose(0, 700, 291));
		Assert.Equal(1, PlayerPrefs.GetInt("CompMode"));
		Assert.Equal("Arena", Choose(0, 700, 471));
		Assert.Equal(2, PlayerPrefs.GetInt("CompMode"));
		Assert.Equal("InterimStuntSelect", Choose(1, 700, 291));
		Assert.Equal(1, PlayerPrefs.GetInt("CompMode"));
		Assert.Equal("InterimArenaLite", Choose(1, 700, 471));
		Assert.Equal(2, PlayerPrefs.GetInt("CompMode"));
		// Trophies are on the third row (y 651, trophiesY 560), and settings is in the corner at
		// (940, 740).
		Assert.Equal("TrophyRoom", Choose(0, 700, 651));
		Assert.Equal("Settings", Choose(0, 940, 740));
	}

	[Fact]
	public void RiderTapAfterFadeInCyclesColourOverUnlockedLicences()
	{
		Scene.New();
		PlayerPrefs.SetInt("CompletedFTUI", 1);
		// With licences 3 and 4 locked, only licences 1 and 2 are open, so the colour cycles
		// between 1 and 2.
		PlayerPrefs.SetInt("licenseLocked3", 1);
		PlayerPrefs.SetInt("licenseLocked4", 1);
		MainMenuScript menu = Menu();
		// Three frames of 0.05 s are too early: the rider tap changes nothing, and the practice
		// tap loads no level within 60 frames.
		Host.Frames(3, 0.05f);
		Host.Tap(RiderX, RiderY);
		Scene.TapGui(700, 291);
		Assert.Null(Scene.RunUntilLoad(60));
		Assert.Equal(1, PlayerPrefs.GetInt("mxscolor"));

		Host.Tap(RiderX, RiderY);
		Assert.Equal(2, PlayerPrefs.GetInt("mxscolor"));
		Assert.Equal(2, Shown(menu.riderColors));
		Assert.True(menu.riderAnim.IsPlaying("Color Look Down"));
		// From colour 2, the next tap wraps back to 1.
		Host.Tap(RiderX, RiderY);
		Assert.Equal(1, PlayerPrefs.GetInt("mxscolor"));
		Assert.Equal(1, Shown(menu.riderColors));

		Scene.New();
		PlayerPrefs.SetInt("CompletedFTUI", 1);
		// With all three later licences locked, the colour stays at 1 and the rider plays no
		// look-down.
		for (int i = 2; i <= 4; i++) PlayerPrefs.SetInt("licenseLocked" + i, 1);
		menu = Menu();
		Host.Frames(30, 0.05f);
		Host.Tap(RiderX, RiderY);
		Assert.Equal(1, PlayerPrefs.GetInt("mxscolor"));
		Assert.False(menu.riderAnim.IsPlaying("Color Look Down"));
	}

	[Fact]
	public void LiteMenuPlaysItsOwnSourcesByFlagsDrawsColourPictureAndLoadsButtonScene()
	{
		Scene.New();
		PlayerPrefs.SetInt("CompletedFTUI", 1);
		PlayerPrefs.SetInt("musicStatus", 1);
		// Colour 2 shows as the rider02 picture; no licence is locked in this scene, so the tap
		// moves it on to 3.
		PlayerPrefs.SetInt("mxscolor", 2);
		MainMenuScriptLite menu = Lite();
		Host.Frame(0.05f);
		Assert.True(menu.audioSourceMusic.isPlaying);
		Assert.True(Scene.Drew(menu.riderColors.rider02));
		Assert.False(Scene.Drew(menu.riderColors.rider01));
		Host.Frames(30, 0.05f);
		Host.Tap(RiderX, RiderY);
		Assert.Equal(3, PlayerPrefs.GetInt("mxscolor"));
		Assert.True(Scene.Drew(menu.riderColors.rider03));
		Scene.TapGui(700, 651);
		// sfxStatus is unset here, so the button sound does not play; in the second scene it is
		// set and sndBtnGo plays.
		Assert.False(menu.audioSourceButton.isPlaying);
		Assert.Equal("TrophyRoom", Scene.RunUntilLoad());

		Scene.New();
		PlayerPrefs.SetInt("CompletedFTUI", 1);
		PlayerPrefs.SetInt("sfxStatus", 1);
		menu = Lite();
		menu.sndBtnGo = new AudioClip();
		Host.Frames(30, 0.05f);
		Assert.False(menu.audioSourceMusic.isPlaying);
		Scene.TapGui(940, 740);
		Assert.Equal(menu.sndBtnGo, menu.audioSourceButton.clip);
		Assert.True(menu.audioSourceButton.isPlaying);
		Assert.Equal("Settings", Scene.RunUntilLoad());
	}

	// After FTUE, at a quality level: the fade-in, one tap at GUI coordinates, and the level loaded.
	static string Choose(int quality, float x, float y)
	{
		Scene.New();
		PlayerPrefs.SetInt("CompletedFTUI", 1);
		PlayerPrefs.SetInt("qualityLevel", quality);
		Menu();
		Host.Frames(30, 0.05f);
		Scene.TapGui(x, y);
		return Scene.RunUntilLoad();
	}

	// The main menu as its scene wires it: the rider with four colour schemes, camera, music and stunt tables.
	static MainMenuScript Menu()
	{
		MainMenuScript menu = Scene.Add<MainMenuScript>("Main Menu");
		Layout(out menu.practiceY, out menu.competitionY, out menu.trophiesY);
		GameObject rider = Rider(out menu.mainCamera);
		menu.riderAnim = rider.AddComponent<Animation>();
		menu.riderColors = rider.AddComponent<RiderAndBikeColors>();
		menu.riderColors.colorSchemeGO = new GameObject[4];
		for (int i = 0; i < 4; i++) menu.riderColors.colorSchemeGO[i] = new GameObject("Scheme " + (i + 1));
		GameObject go = menu.gameObject;
		menu.musicSfx = go.AddComponent<MXSMusicSFX>();
		// The music and button sources are the same components MXSMusicSFX holds, so asserts
		// through either field check the same source.
		menu.audioSourceMusic = menu.musicSfx.audioSourceMusic1 = go.AddComponent<AudioSource>();
		menu.audioSourceButton = menu.musicSfx.audioSourceSfx1 = go.AddComponent<AudioSource>();
		menu.musicSfx.audioSourceBike1 = go.AddComponent<AudioSource>();
		menu.sD = Stunts(go);
		return menu;
	}

	// The Lite menu: the rider's colours as pictures, and its own music and button sources.
	static MainMenuScriptLite Lite()
	{
		MainMenuScriptLite menu = Scene.Add<MainMenuScriptLite>("Main Menu");
		Layout(out menu.practiceY, out menu.competitionY, out menu.trophiesY);
		menu.riderColors = Scene.On<RiderAndBikeColors>(Rider(out menu.mainCamera));
		menu.audioSourceMusic = menu.gameObject.AddComponent<AudioSource>();
		menu.audioSourceButton = menu.gameObject.AddComponent<AudioSource>();
		menu.sD = Stunts(menu.gameObject);
		return menu;
	}

	static void Layout(out float practiceY, out float competitionY, out float trophiesY)
	{
		// The rows start at y 200, 380 and 560, and the taps in these tests fall 91 pixels below
		// each.
		practiceY = 200;
		competitionY = 380;
		trophiesY = 560;
	}

	static GameObject Rider(out Camera camera)
	{
		// The rider is at (-2, 0, 5) in front of the camera at the origin. The collider gives a
		// tap something to hit, and MainCamera is the tag that Unity's Camera.main looks up.
		GameObject rider = Scene.At("Rider", -2, 0, 5);
		rider.AddComponent<Collider>();
		camera = Scene.Add<Camera>("Main Camera");
		camera.gameObject.tag = "MainCamera";
		return rider;
	}

	static StuntDetails Stunts(GameObject go)
	{
		// The stunt and trick tables go on the same object, and both menus read them through sD.
		StuntDetails sD = go.AddComponent<StuntDetails>();
		sD.stuntData = go.AddComponent<StuntData>();
		sD.trickData = go.AddComponent<TrickData>();
		return sD;
	}

	// The scheme shown, numbered from 1, or 0 unless exactly one is shown.
	static int Shown(RiderAndBikeColors colors)
	{
		GameObject[] on = Array.FindAll(colors.colorSchemeGO, go => go.active);
		return on.Length == 1 ? Array.IndexOf(colors.colorSchemeGO, on[0]) + 1 : 0;
	}
}
