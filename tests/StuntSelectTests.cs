using UnityEngine;
using Xunit;

public class StuntSelectTests
{
	// Stunt select as its scene wires it: 20 stunt buttons 100 wide, the data tables, the shared
	// play state with the select screen showing. At 1024x768 the centre button spans x 462..562 and
	// the carousel band is y 668..768 (GUI).
	static StuntSelectScreen Carousel()
	{
		StuntSelectScreen s = Scene.Add<StuntSelectScreen>();
		GameObject go = s.gameObject;
		s.gpd = s.gameStunt = go.AddComponent<GamePlayData>();
		s.gameStunt.showSelectStuntScreen = true;
		s.stuntData = go.AddComponent<StuntData>();
		s.trickData = go.AddComponent<TrickData>();
		s.trailData = go.AddComponent<TrailData>();
		s.stuntBtnHiTexture = s.stuntBtnHiTexture.Take(20).ToArray();
		s.stuntBtnLoTexture = s.stuntBtnLoTexture.Take(20).ToArray();
		s.stuntBtnW = 100; s.stuntBtnH = 100; s.stuntBtnHiH = 133;
		s.stuntDetailsW = 400; s.stuntDetailsH = 200; s.stuntDetailsBaseW = 400; s.stuntDetailsBaseH = 60;
		s.stuntDetailsTopW = 400; s.stuntDetailsTopH = 60; s.gestS = 64; s.gapW = 10;
		s.slideSpeedOriginal = 1000; s.onTime = 0.5f; s.offTime = 0.5f;
		return s;
	}

	static void TapBand(float x)
	{
		Scene.TapGui(x, 718);
		Host.Frames(20, 0.05f);
	}

	// A press in the carousel band, moved by dx (right is positive) and released.
	static void DragBand(float x, float dx)
	{
		Host.Press(x, 50); Host.Frame();
		Host.Release(x + dx, 50); Host.Frame();
		Host.Frames(20, 0.05f);
	}

	static bool LockOver(StuntSelectScreen s, float x)
	{
		return Host.guiCalls.Exists(c => c.texture == s.stuntBtnLockedTexture && c.rect.x == x);
	}

	[Fact]
	public void TapOnUnlockedCentreStuntStoresItAndLoadsArena()
	{
		Scene.New();
		Carousel();
		Host.Frames(30, 0.05f);
		Assert.True(Scene.Wrote("STUNT 1"));
		TapBand(512);
		Assert.Equal(1, PlayerPrefs.GetInt("currentStunt"));
		Assert.Equal("Arena", Scene.RunUntilLoad());
	}

	[Fact]
	public void SideTapsAndDragsPastHalfAButtonSlideTheCarouselAndWrap()
	{
		Scene.New();
		StuntSelectScreen s = Carousel();
		Host.Frames(30, 0.05f);
		// Buttons are centred at 512 + 100n: a tap on n slides by n; a drag by its rounded length.
		TapBand(812);
		Assert.Equal(4, s.currentWorld);
		DragBand(700, -160);
		Assert.Equal(6, s.currentWorld);
		// Under half a button springs back.
		DragBand(500, 30);
		Assert.Equal(6, s.currentWorld);
		DragBand(500, 60);
		Assert.Equal(5, s.currentWorld);
		TapBand(212);
		TapBand(412);
		Assert.Equal(1, s.currentWorld);
		TapBand(412);
		Assert.Equal(20, s.currentWorld);
		Assert.Equal(20, s.gameStunt.stuntType);
		Assert.True(Scene.Wrote("STUNT 20"));
		TapBand(712);
		Assert.Equal(2, s.currentWorld);
		Assert.Null(Scene.RunUntilLoad(40));
	}

	[Fact]
	public void LockedCentreStuntShowsLockAndIgnoresTapWhileMainMenuLoads()
	{
		Scene.New();
		PlayerPrefs.SetInt("licenseLocked4", 1);
		StuntSelectScreen s = Carousel();
		Host.Frames(30, 0.05f);
		Assert.False(LockOver(s, 462));
		TapBand(412);
		Assert.Equal(20, s.gameStunt.stuntType);
		Assert.True(LockOver(s, 462));
		Assert.False(s.gameStunt.showSelectStuntPlayBtn);
		TapBand(512);
		Assert.False(PlayerPrefs.HasKey("currentStunt"));
		Scene.TapGui(80, 60);
		Assert.Equal("MainMenu", Scene.RunUntilLoad());
	}

	// The practice list as its scene wires it: stunt tables, rider and bike animations, music.
	static StuntSelectPractice Practice()
	{
		StuntSelectPractice p = Scene.Add<StuntSelectPractice>();
		GameObject go = p.gameObject;
		p.sD = go.AddComponent<StuntDetails>();
		p.sD.stuntData = go.AddComponent<StuntData>();
		p.sD.trickData = go.AddComponent<TrickData>();
		p.riderBikeAnims = go.AddComponent<RiderBikeAnims>();
		p.riderBikeAnims.riderRagdollAnim = new GameObject("Rider").AddComponent<Animation>();
		p.riderBikeAnims.bikeAnim = new GameObject("Bike").AddComponent<Animation>();
		MXSMusicSFX m = p.riderBikeAnims.musicSfx = go.AddComponent<MXSMusicSFX>();
		m.audioSourceMusic1 = go.AddComponent<AudioSource>();
		m.audioSourceSfx1 = go.AddComponent<AudioSource>();
		m.audioSourceBike1 = go.AddComponent<AudioSource>();
		p.gestS = 100; p.gapW = 10; p.startX1 = 560; p.dogcamW = 300;
		return p;
	}

	static void LockLicences2To4()
	{
		for (int l = 2; l <= 4; l++) PlayerPrefs.SetInt("licenseLocked" + l, 1);
	}

	[Fact]
	public void PracticeRestoresStuntShowsLicenceBlocksSelectsTappedStuntAndGoLoadsArena()
	{
		Scene.New();
		LockLicences2To4();
		PlayerPrefs.SetInt("currentStunt", 4);
		StuntSelectPractice p = Practice();
		Host.Frames(60, 0.05f);
		// Scrolled one panel (85) up so stunt 4 sits on the marker; licence blocks are 444 apart.
		Texture[] blocks = { p.licenseNoviceImage, p.licenseAmateurImage, p.licenseAdvancedImage, p.licenseProfessionalImage };
		for (int k = 0; k < 4; k++)
			Assert.Contains(Host.guiCalls, c => c.texture == blocks[k] && c.rect.y == 87 + 444 * k);
		Assert.Equal(15, Host.guiCalls.Count(c => c.texture == p.panelMarkerImage));
		Assert.True(Scene.Drew(p.stuntNumImage[20]));
		Assert.True(Scene.Drew(p.gestureTypeImage[3]));
		Scene.TapGui(300, 215);
		Host.Frames(20, 0.05f);
		Assert.Equal(2, PlayerPrefs.GetInt("currentStunt"));
		Assert.True(Scene.Drew(p.gestureTypeImage[1]));
		Scene.TapGui(900, 700);
		Assert.Equal("Arena", Scene.RunUntilLoad());
	}

	[Fact]
	public void PracticeDragSelectsUnlockedStuntAtMarkerButLockedStuntIsNotSelected()
	{
		Scene.New();
		LockLicences2To4();
		StuntSelectPractice p = Practice();
		Host.Frames(30, 0.05f);
		// Dragging the list up two panels brings stunt 5 onto the marker.
		Host.Press(300, 268); Host.Frame();
		Host.MoveMouse(300, 438); Host.Frames(2);
		Host.Release(300, 438); Host.Frames(20, 0.05f);
		Assert.Equal(5, PlayerPrefs.GetInt("currentStunt"));
		// Stunt 6, first of the locked licence 2, now spans y 446..531.
		Scene.TapGui(300, 488);
		Host.Frames(20, 0.05f);
		Assert.Equal(5, PlayerPrefs.GetInt("currentStunt"));
		Assert.True(Scene.Drew(p.gestureTypeImage[4]));
		Assert.False(Scene.Drew(p.gestureTypeImage[5]));
	}

	// A fresh practice list at a quality level, tapped at x, y (GUI) after its fade-in.
	static string PracticeTap(int quality, float x, float y)
	{
		Scene.New();
		PlayerPrefs.SetInt("qualityLevel", quality);
		Practice();
		Host.Frames(30, 0.05f);
		Scene.TapGui(x, y);
		return Scene.RunUntilLoad();
	}

	[Fact]
	public void PracticeHomeLoadsMainMenuAndLiteQualityLoadsInterimScenes()
	{
		Assert.Equal("MainMenu", PracticeTap(0, 950, 45));
		Assert.Equal("InterimMainMenuLite", PracticeTap(1, 950, 45));
		Assert.Equal("InterimArenaLite", PracticeTap(1, 900, 700));
	}

	// World pages 600 wide with 20 between them: the centre page is drawn at x 212.
	static PageSelectScreen Pages()
	{
		PageSelectScreen p = Scene.Add<PageSelectScreen>();
		p.screenBgW = 600; p.screenBgH = 400; p.panelGapW = 20; p.swipeMax = 100; p.slideSpeed = 3000;
		Host.Frame();
		return p;
	}

	static void DragPage(float dx)
	{
		Host.Press(500, 384); Host.Frame();
		Host.MoveMouse(500 + dx, 384); Host.Frame();
		Host.Release(500 + dx, 384); Host.Frames(20, 0.05f);
	}

	static Texture Centre()
	{
		return Host.guiCalls.Find(c => c.rect.x == 212).texture;
	}

	[Fact]
	public void PageDragsPastSwipeMaxSlideToNextOrPreviousWorldAndWrap()
	{
		Scene.New();
		PageSelectScreen p = Pages();
		DragPage(-150);
		Assert.Equal(2, p.currentWorld);
		Assert.Same(p.stunt2Texture, Centre());
		DragPage(-150);
		DragPage(-150);
		Assert.Equal(1, p.currentWorld);
		DragPage(150);
		Assert.Equal(3, p.currentWorld);
		Assert.Same(p.stunt3Texture, Centre());
	}

	[Fact]
	public void ShortPageDragSpringsBackWithoutChangingWorld()
	{
		Scene.New();
		PageSelectScreen p = Pages();
		Host.Press(500, 384); Host.Frame();
		Host.MoveMouse(440, 384); Host.Frame();
		Assert.True(Host.guiCalls.Exists(c => c.rect.x == 152));
		Host.Release(440, 384); Host.Frames(20, 0.05f);
		Assert.Equal(1, p.currentWorld);
		Assert.Equal(0, p.distanceSwiped);
		Assert.Same(p.stunt1Texture, Centre());
	}
}
