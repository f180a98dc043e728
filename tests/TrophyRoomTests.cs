/*
 * Drives the trophy room through taps and drags. Nine trophies slide between left, centre and
 * right anchors, the centred one's level is written as text, and home loads the main menu or its
 * lite variant.
 */
using UnityEngine;
using Xunit;

public class TrophyRoomTests
{
	// The trophy room as its scene wires it: three slots on anchors 2 apart (left, centre,
	// right), nine trophies with their cloths, the trophy text and music.
	static TrophyRoomScript Room()
	{
		TrophyRoomScript t = Scene.Add<TrophyRoomScript>();
		GameObject go = t.gameObject;
		t.displayText = go.AddComponent<TrophyDisplayText>();
		t.musicSfx = go.AddComponent<MXSMusicSFX>();
		t.musicSfx.audioSourceMusic1 = go.AddComponent<AudioSource>();
		t.musicSfx.audioSourceSfx1 = go.AddComponent<AudioSource>();
		t.musicSfx.audioSourceBike1 = go.AddComponent<AudioSource>();
		t.speed = 5;
		// The side anchors sit 2 units either side of the centre and one unit further back in z.
		t.world2LPosGO = Scene.At("World 2L Pos", -2, 0, 5);
		t.world1PosGO = Scene.At("World 1 Pos", 0, 0, 4);
		t.world2RPosGO = Scene.At("World 2R Pos", 2, 0, 5);
		t.world2LGO = new GameObject("World 2L");
		t.world1GO = new GameObject("World 1");
		t.world2RGO = new GameObject("World 2R");
		t.trophyGO = new GameObject[9];
		t.trophyClothGO = new GameObject[9];
		for (int i = 0; i < 9; i++)
		{
			t.trophyGO[i] = new GameObject("Trophy " + (i + 1));
			t.trophyClothGO[i] = new GameObject("Cloth " + (i + 1));
		}
		return t;
	}

	static void TapNext()
	{
		// The next button is at the bottom right; 30 frames of 0.05 s give the slide 1.5 s to
		// settle.
		Scene.TapGui(940, 728);
		Host.Frames(30, 0.05f);
	}

	static bool InCentre(TrophyRoomScript t, int trophy)
	{
		// A trophy counts as centred only when it sits exactly on the centre anchor.
		return t.trophyGO[trophy].transform.position == t.world1PosGO.transform.position;
	}

	[Fact]
	public void FadeInShowsLicenceTrophyNextMovesCarouselHomeLoadsMainMenu()
	{
		Scene.New();
		// Licence 1 at level 2 and licence 2 at level 1 show as SILVER and BRONZE.
		PlayerPrefs.SetInt("trophyLevelLicense1", 2);
		PlayerPrefs.SetInt("trophyLevelLicense2", 1);
		TrophyRoomScript t = Room();
		Host.Frame();
		Assert.False(Scene.Wrote("SILVER"));
		Host.Frames(30, 0.05f);
		Assert.True(Scene.Wrote("LICENSE 1\nSILVER"));
		Assert.True(InCentre(t, 0));
		TapNext();
		Assert.Equal(2, t.displayText.licenseSelected);
		Assert.True(Scene.Wrote("LICENSE 2\nBRONZE"));
		Assert.True(InCentre(t, 1));
		// The home button at the top right draws its highlighted image on the next frame, before
		// the load.
		Scene.TapGui(940, 45);
		Host.Frame();
		Assert.True(Scene.Drew(t.homeHiImage));
		Assert.Equal("MainMenu", Scene.RunUntilLoad());
		Assert.False(Scene.Wrote("LICENSE"));
	}

	[Fact]
	public void CarouselWrapsOverNineAndAchievementsReadTheirOwnLevels()
	{
		Scene.New();
		// The ninth slot reads its own key, trophyLevelAchieve9, and level 3 shows as GOLD under
		// COMPLETIST.
		PlayerPrefs.SetInt("trophyLevelAchieve9", 3);
		TrophyRoomScript t = Room();
		Host.Frames(30, 0.05f);
		// A drag left past 30% of the slot distance slides back from the first to the ninth.
		Host.Press(600, 400); Host.Frame();
		Host.MoveMouse(300, 400); Host.Frame();
		Host.Release(300, 400); Host.Frames(30, 0.05f);
		Assert.Equal(9, t.displayText.licenseSelected);
		Assert.True(InCentre(t, 8));
		Assert.True(Scene.Wrote("COMPLETIST\nGOLD"));
		TapNext();
		Assert.Equal(1, t.displayText.licenseSelected);
		Assert.True(InCentre(t, 0));

		// On a screen twice as wide the same drag is twice as many pixels: a short one springs back.
		Scene.New(2048, 1536);
		t = Room();
		Host.Frames(30, 0.05f);
		// A 200 pixel drag on this wider screen is a smaller share of the slot distance, so the
		// selection stays on the first.
		Host.Press(1200, 800); Host.Frame();
		Host.MoveMouse(1000, 800); Host.Frame();
		Host.Release(1000, 800); Host.Frames(30, 0.05f);
		Assert.Equal(1, t.displayText.licenseSelected);
		Assert.True(InCentre(t, 0));
	}

	[Fact]
	public void LiteQualityHomeLoadsInterimMainMenuLite()
	{
		Scene.New();
		// Quality level 1 sends home to the lite interim menu instead.
		PlayerPrefs.SetInt("qualityLevel", 1);
		Room();
		Host.Frames(30, 0.05f);
		Scene.TapGui(940, 45);
		Assert.Equal("InterimMainMenuLite", Scene.RunUntilLoad());
	}
}
