/*
 * Exercises the stunt-select demo ride and the three timing bars. The demo test wires
 * MXSBikeControlStuntSelect and BikeColliderStunt to one shared BikeData and RiderBikeAnims. It
 * then moves the bike by hand and sends the named trigger messages, stepping the bike from riding
 * to airborne, landed, stopped and riding again. The bar tests share an inactive
 * GestureRecognition, the stunt tables and a TimingFeedback. Each calls BeginTiming, measures from
 * the GUI rectangles where targets and trick icons are drawn as frames pass, and checks what is
 * drawn once stuntCheckStatus1 reports a hit.
 */
using UnityEngine;
using Xunit;

public class DemoRideAndTimingBarTests
{
	static RiderBikeAnims Anims()
	{
		RiderBikeAnims anims = Scene.Add<RiderBikeAnims>();
		anims.riderRagdollAnim = Scene.Add<Animation>("Rider");
		anims.bikeAnim = Scene.Add<Animation>("Bike");
		return anims;
	}

	/// <summary>
	/// Moves the bike 0.1 along x before each frame.
	/// </summary>
	static void Ride(GameObject bike, int frames)
	{
		for (int i = 0; i < frames; i++)
		{
			bike.transform.position = bike.transform.position + new Vector3(0.1f, 0, 0);
			Host.Frame();
		}
	}

	[Fact]
	public void DemoRideJumpsPlaysTheStuntLandsStopsAndRestartsFromItsStart()
	{
		Scene.New();
		PlayerPrefs.SetInt("currentStunt", 3);
		GamePlayData game = Scene.Add<GamePlayData>();
		BikeData bikeData = Scene.Add<BikeData>();
		RiderBikeAnims anims = Anims();
		GameObject bike = Scene.At("Bike", 5, 1);
		BikeColliderStunt collider = Scene.On<BikeColliderStunt>(bike);
		collider.bikeData = bikeData;
		collider.riderBikeScript = anims;
		MXSBikeControlStuntSelect control = Scene.Add<MXSBikeControlStuntSelect>();
		control.game = game;
		control.bikeData = bikeData;
		control.riderBikeScript = anims;
		control.bikeGO = bike;
		control.frontWheel = Scene.Add<WheelCollider>();
		control.rearWheel = Scene.Add<WheelCollider>();
		control.frontWheelGO = Scene.At("Front", 0, 0);
		control.rearWheelGO = Scene.At("Rear", 0, 0);
		// The front wheel point and the take-off sweetspot are placed along x, ahead of the bike's
		// start at 5.
		control.bikeFrontWheelGO = Scene.At("Front wheel", 6, 1);
		control.takeOffSweetspotGO = Scene.At("Sweetspot", 20, 1);
		control.maxSpeed = 35;
		control.rotFactor = 10;

		Host.Frame();
		Ride(bike, 5);
		Assert.Equal(bikeData.riding, bikeData.bikeStatus);
		Assert.Equal(game.GM_INPLAY, game.gameMode);
		Assert.True(anims.riderRagdollAnim.IsPlaying("Speed 1 Approach"));
		Assert.True(control.frontWheel.motorTorque > 0);
		Assert.Equal(0.2f, bikeData.bikeSpeed, 0.001);

		bike.SendMessage("OnTriggerEnter", Scene.Add<Collider>("Off Ramp Trigger"));
		Ride(bike, 3);
		Assert.Equal(bikeData.airborne, bikeData.bikeStatus);
		Assert.Equal(game.GM_INAIR, game.gameMode);
		Assert.True(anims.riderRagdollAnim.IsPlaying("Stunt 3"));
		Assert.True(anims.bikeAnim.IsPlaying("Stunt 3"));

		bike.SendMessage("OnTriggerEnter", Scene.Add<Collider>("Landing Trigger"));
		Ride(bike, 3);
		Assert.Equal(bikeData.landed, bikeData.bikeStatus);
		Assert.Equal(game.GM_LANDED, game.gameMode);
		Assert.True(anims.riderRagdollAnim.IsPlaying("Land"));
		Assert.Equal(120, control.frontWheel.brakeTorque);

		// One more frame brings the bike to a stop. It stays stopped for at least 30 more frames,
		// and within 10 after that the demo restarts from its start point (5, 1, 0) with the
		// approach animation.
		Host.Frame();
		Assert.Equal(bikeData.stopped, bikeData.bikeStatus);
		Assert.True(anims.riderRagdollAnim.IsPlaying("Stop"));
		Host.Frames(30);
		Assert.Equal(bikeData.stopped, bikeData.bikeStatus);
		Host.Frames(10);
		Assert.Equal(bikeData.riding, bikeData.bikeStatus);
		Assert.Equal(new Vector3(5, 1, 0), bike.transform.position);
		Assert.True(anims.riderRagdollAnim.IsPlaying("Speed 1 Approach"));
	}

	[Fact]
	public void DemoBikeLeavesTheGroundOnlyFromRidingAndLandsOnlyFromTheAir()
	{
		Scene.New();
		BikeData bikeData = Scene.Add<BikeData>();
		BikeColliderStunt collider = Scene.Add<BikeColliderStunt>();
		collider.bikeData = bikeData;
		collider.riderBikeScript = Anims();
		// Each trigger is acted on only in its own state: Off Ramp Trigger is ignored while
		// stopped, and Landing Trigger is ignored while riding.
		bikeData.bikeStatus = bikeData.stopped;
		collider.gameObject.SendMessage("OnTriggerEnter", Scene.Add<Collider>("Off Ramp Trigger"));
		Assert.Equal(bikeData.stopped, bikeData.bikeStatus);
		bikeData.bikeStatus = bikeData.riding;
		collider.gameObject.SendMessage("OnTriggerEnter", Scene.Add<Collider>("Landing Trigger"));
		Assert.Equal(bikeData.riding, bikeData.bikeStatus);
		// Take Off Air, sent while riding, plays the bike's Take Off animation.
		collider.gameObject.SendMessage("OnTriggerEnter", Scene.Add<Collider>("Take Off Air"));
		Assert.True(collider.riderBikeScript.bikeAnim.IsPlaying("Take Off"));
	}

	// The bars' GestureRecognition is wired but inactive: only its fields are read.
	static GestureRecognition Gr(GamePlayData game, int stuntType)
	{
		GestureRecognition gR = Scene.Add<GestureRecognition>();
		gR.gameObject.SetActive(false);
		gR.game = game;
		gR.stuntType = stuntType;
		gR.timingSweetSpotText1 = "Timing: 90%";
		return gR;
	}

	static StuntDetails Details()
	{
		StuntDetails sD = Scene.Add<StuntDetails>();
		sD.stuntData = Scene.Add<StuntData>();
		sD.trickData = Scene.Add<TrickData>();
		return sD;
	}

	static TimingFeedback Feedback(GestureRecognition gR)
	{
		TimingFeedback feedback = Scene.Add<TimingFeedback>();
		feedback.gR = gR;
		return feedback;
	}

	/// <summary>
	/// Returns the centre x of the nth draw of a texture this frame, so positions can be compared
	/// whatever the width.
	/// </summary>
	static float CentreOf(Texture texture, int nth = 0)
	{
		GUICall call = Host.guiCalls.FindAll(c => c.texture == texture)[nth];
		return call.rect.x + call.rect.width / 2;
	}

	[Fact]
	public void SweetspotBarPlacesTargetsByTrickTimeScrollsThemToTheMarkerAndAnimatesAHit()
	{
		Scene.New();
		PlayerPrefs.SetInt("currentStunt", 6);
		GestureRecognition gR = Gr(null, 0);
		TimerBarSweetspot bar = Scene.Add<TimerBarSweetspot>();
		bar.gR = gR;
		bar.sD = Details();
		bar.accuracyFeedback = Feedback(gR);
		// Only the fields the bar reads are set: 200 pixels of scroll per second of trick time,
		// plus the sizes of the bar, the marker and the gesture icon.
		bar.timingIndex = new int[3];
		bar.pixelsPerSecond = 200;
		bar.barW = 20;
		bar.markerH = 50;
		bar.gestureS = 64;
		Host.Frame();
		// Before BeginTiming no target is placed and gesture checking has not started.
		Assert.Empty(Host.guiCalls.FindAll(c => c.texture == bar.sweetspot[0]));
		Assert.False(gR.okToStartLookingForGesture);

		// Trick 2 of stunt 6 is set to start 1.2 s in; the second target drawn shows the first
		// trick at 0.6 s.
		bar.sD.stuntData.stunt[6].time2 = 1.2f;
		bar.BeginTiming();
		Host.Frame();
		// The marker is 30% across the 1024-pixel screen, at 307.2. A trick at t seconds is drawn
		// 200·t to its right, less the 4 pixels scrolled in the one frame since BeginTiming: 543.2
		// for 1.2 s and 423.2 for 0.6 s.
		float marker = 1024 * 0.3f;
		Assert.Equal(marker + 200 * 1.2f - 4, CentreOf(bar.sweetspot[0], 0), 0.01);
		Assert.Equal(marker + 200 * 0.6f - 4, CentreOf(bar.sweetspot[0], 1), 0.01);
		Assert.True(Scene.Drew(gR.gestureTypeImage[6 - 1]));
		Assert.True(Scene.Drew(gR.gestureTypeImage[7 - 1]));
		Assert.True(gR.okToStartLookingForGesture);
		// At 4 pixels a frame, the 0.6 s target needs 29 more frames to cover its remaining 116
		// pixels and reach the marker.
		Host.Frames(29);
		Assert.Equal(marker, CentreOf(bar.sweetspot[0], 1), 0.01);

		// A pass on trick 1 lights the feedback and replaces the target with hit frames, a tick
		// and the timing text.
		gR.stuntCheckStatus1 = 1;
		Host.Frame();
		Assert.True(bar.accuracyFeedback.ss1Hi);
		Assert.True(Scene.Drew(bar.sweetspot[1]));
		Assert.True(Scene.Drew(bar.tickImage));
		Assert.True(Scene.Wrote("Timing: 90%"));
		// The hit animation steps through the 80 blank sweetspot textures that Scene.Add filled
		// in, and draws the last one, index 79, within 100 frames.
		Host.Frames(100);
		Assert.True(Scene.Drew(bar.sweetspot[79]));
	}

	static float IconCentre(GestureRecognition gR, int trick)
	{
		GUICall icon = Host.guiCalls.Find(c => c.texture == gR.gestureTypeImage[trick - 1]);
		return icon.rect.x + icon.rect.width / 2;
	}

	[Fact]
	public void ReverseBarReadsTheStuntFromGestureRecognitionScrollsRightAndExplodesAHit()
	{
		Scene.New();
		PlayerPrefs.SetInt("currentStunt", 1);
		GamePlayData game = Scene.Add<GamePlayData>();
		GestureRecognition gR = Gr(game, 11);
		TimerBarSweetspotReverse bar = Scene.Add<TimerBarSweetspotReverse>();
		bar.game = game;
		bar.gR = gR;
		bar.sD = Details();
		bar.accuracyFeedback = Feedback(gR);
		bar.timingIndex = new int[3];
		bar.pixelsPerSecond = 200;
		bar.gestureS = 64;
		Host.Frame();
		// Here the stunt comes from GestureRecognition's stuntType 11, not from currentStunt,
		// which is 1.
		bar.sD.stuntData.stunt[11].time3 = 1.2f;
		bar.BeginTiming();
		Host.Frame();
		Assert.Equal(1, game.startTimingBar);
		// Stunt 11 (licence 3) has tricks 16, 17 and 18, left of the marker by their times.
		float marker = 1024 - 64 * 4;
		// The marker is four icon sizes from the right edge: 1024 - 256 = 768. Icons scroll right
		// towards it, so a trick at t is drawn 200·t to its left plus the 4 pixels of one frame:
		// 652 for 0.6 s and 532 for 1.2 s.
		Assert.Equal(marker - 200 * 0.6f + 4, IconCentre(gR, 16), 0.01);
		Assert.Equal(marker - 200 * 1.2f + 4, IconCentre(gR, 18), 0.01);
		Assert.True(gR.okToStartLookingForGesture);
		// Paused: the icons hold their places, and scroll on once time runs again.
		Time.timeScale = 0;
		Host.Frame();
		Assert.Equal(marker - 200 * 0.6f + 4, IconCentre(gR, 16), 0.01);
		Time.timeScale = 1;
		Host.Frame();
		Assert.Equal(marker - 200 * 0.6f + 8, IconCentre(gR, 16), 0.01);

		gR.stuntCheckStatus1 = 1;
		// Two frames after the hit, the trick 16 icon is gone and the explosion frames are
		// drawing.
		Host.Frames(2);
		Assert.True(bar.accuracyFeedback.ss1Hi);
		Assert.True(Scene.Drew(bar.gestureExplode[2]));
		Assert.False(Scene.Drew(gR.gestureTypeImage[16 - 1]));

		// Once a replay status is set, the bar is not drawn at all.
		game.replayStuntStatus = 1;
		Host.Frame();
		Assert.False(Scene.Drew(bar.timerbarImage));
	}

	[Fact]
	public void TutorialBarReadsTheStuntFromTheGameAndDrawsAHitAboveTheOverlay()
	{
		Scene.New();
		GamePlayData game = Scene.Add<GamePlayData>();
		// This bar takes the stunt from game.stuntType (1), not from the 11 in GestureRecognition.
		// Like the reverse bar, it places its single target to the left of the marker.
		game.stuntType = 1;
		GestureRecognition gR = Gr(game, 11);
		TimerBarSweetspotFTUE bar = Scene.Add<TimerBarSweetspotFTUE>();
		bar.game = game;
		bar.gR = gR;
		bar.sD = Details();
		bar.accuracyFeedback = Feedback(gR);
		bar.timingIndex = new int[3];
		bar.pixelsPerSecond = 200;
		bar.barW = 20;
		bar.markerH = 50;
		bar.gestureS = 64;
		Host.Frame();
		bar.BeginTiming();
		Host.Frame();
		float marker = 1024 - 64 * 4;
		Assert.Single(Host.guiCalls.FindAll(c => c.texture == bar.sweetspot[0]));
		Assert.Equal(marker - 200 * 0.6f + 4, CentreOf(bar.sweetspot[0]), 0.01);
		Assert.True(gR.okToStartLookingForGesture);

		// On a hit the target is replaced by hit frames drawn after the overlay, so they appear on
		// top of it.
		gR.stuntCheckStatus1 = 1;
		Host.Frame();
		Assert.False(Scene.Drew(bar.sweetspot[0]));
		int overlay = Host.guiCalls.FindIndex(c => c.texture == bar.timerbar_overlay);
		Assert.True(0 <= overlay && overlay < Host.guiCalls.FindIndex(c => c.texture == bar.sweetspot[1]));
	}
}
