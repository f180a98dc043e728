/*
 * Drives whole Arena runs through the Arena harness and checks the game's public state,
 * PlayerPrefs and the recorded GUI calls. Each test starts with Scene.New, which clears
 * PlayerPrefs, so any trophy count or licence lock it needs is seeded just before Arena.Build.
 * Every run follows the same order: ride to the ramp, fire the named triggers or call Jump, Land,
 * then press on-screen buttons by their GUI position. The asserts after each step check the state
 * that step leaves behind.
 */
using UnityEngine;
using Xunit;

public class ArenaTests
{
	[Fact]
	public void PracticeRunTakesOffInSlowMotionPerformsTheTrickLandsScoresAndTriesAgain()
	{
		Scene.New(level: "Arena");
		Arena a = Arena.Build(1, 1);
		// The opening close-up ends before the tap, and the tap still kick starts the bike.
		a.Frames(40);
		Assert.Equal(3, a.director.closeupRiderStatus);
		Assert.Equal(1, a.game.stuntType);
		a.RideToRamp();
		Assert.Equal(a.bikeData.riding, a.bikeData.bikeStatus);
		Assert.True(a.gR.okToStartLookingForGesture);
		a.Trigger("Off Ramp Trigger");
		Assert.Equal(a.game.GM_INAIR, a.game.gameMode);
		Assert.True(a.director.closeUpCam.active);
		a.Trigger("Slo Mo Trigger");
		a.Frames(10);
		// The Slo Mo Trigger runs time at a quarter of normal speed until the Fast Trigger
		// restores 1.
		Assert.Equal(0.25f, Time.timeScale);
		Arena.Swipe(Arena.Down);
		Assert.Equal(1, a.gR.stuntCheckStatus1);
		Assert.True(a.anims.IsMidStunt());
		a.Trigger("Fast Trigger");
		a.Frames(60);
		Assert.Equal(1f, Time.timeScale);
		Assert.True(a.director.gestureCam.active);
		a.Land();
		// A passed trick gives 3 stars on landing, saved as stuntStars1 with a best score of 100,
		// and the tutorial is marked complete.
		Assert.Equal(3, a.gR.currentStars);
		Assert.Equal(3, PlayerPrefs.GetInt("stuntStars1"));
		Assert.Equal(100f, PlayerPrefs.GetFloat("stuntBestScore1"), 1);
		Assert.Equal(1, PlayerPrefs.GetInt("CompletedFTUI"));
		Assert.True(a.anims.riderRagdollAnim["Celebrate 2a"].time > 0);
		Assert.True(Scene.Drew(a.gR.starImage));
		Assert.True(Scene.Drew(a.bike.tryAgainLoImage));

		// The press at (940, 730) is try-again: it clears the trick result and the stars and sets
		// startBikeUp to 5 for the next ride.
		a.Button(940, 730);
		Assert.Equal(0, a.gR.stuntCheckStatus1);
		Assert.Equal(0, a.gR.currentStars);
		Assert.False(a.game.displayRestartBtn);
		Assert.Equal(5, a.game.startBikeUp);
	}

	[Fact]
	public void FailedTricksCrashOrLandPlainAndCrashesEarnTheCrashTrophy()
	{
		Scene.New(level: "Arena");
		// Seeded one below the count that earns trophyLevelAchieve6: this crash takes it from 4 to
		// 5.
		PlayerPrefs.SetInt("trophyCountCrash", 4);
		Arena a = Arena.Build(1, 6);
		a.Frames(1);
		a.RideToRamp();
		// This pair of swipes fails the trick, so the landing throws the rider into the ragdoll.
		a.Jump(new float[] { 512, 184, 712, 384 }, new float[] { 512, 184, 312, 384 });
		a.Land();
		Assert.False(a.ragdoll.riderGO.active);
		Assert.True(a.ragdoll.ragdollGO.active);
		Assert.Equal(0, a.gR.currentStars);
		Assert.Equal(5, PlayerPrefs.GetInt("trophyCountCrash"));
		Assert.Equal(1, PlayerPrefs.GetInt("trophyLevelAchieve6"));
		Assert.Equal(1, a.gR.showPopUpStatus);
		Assert.True(Scene.Wrote("BRONZE"));
		a.Button(940, 730);
		Assert.True(a.game.displayRestartBtn);
		// (512, 469) closes the trophy pop-up; while the pop-up was open, the try-again press only
		// brought up the restart button.
		a.Button(512, 469);
		Assert.Equal(0, a.gR.showPopUpStatus);

		a.Button(940, 730);
		Assert.True(a.ragdoll.riderGO.active);
		// This attempt fires Off Ramp Trigger with no Slo Mo Trigger before the swipes, and the
		// landing ends in a crash with the Too late! message.
		a.Frames(30);
		a.Trigger("Off Ramp Trigger");
		Arena.Swipe(512, 184, 712, 384);
		Arena.Swipe(512, 184, 512, 584);
		a.Land();
		Assert.True(a.ragdoll.ragdollGO.active);
		Assert.True(Scene.Wrote("Too late!"));

		Scene.New(level: "Arena");
		a = Arena.Build(1, 1);
		a.Frames(1);
		a.RideToRamp();
		// A single Up swipe fails stunt 1 (status 2), yet the rider lands on the bike and no stars
		// are saved.
		a.Jump(Arena.Up);
		a.Land();
		Assert.Equal(2, a.gR.stuntCheckStatus1);
		Assert.False(a.ragdoll.ragdollGO.active);
		Assert.True(a.anims.riderRagdollAnim["Land"].time > 0);
		Assert.Equal(0, PlayerPrefs.GetInt("stuntStars1"));
	}

	[Fact]
	public void InstantReplayPerformsTheRecordedTrickAndTakesPhotosThenStuntSelectLeaves()
	{
		Scene.New(level: "Arena");
		PlayerPrefs.SetInt("trophyCountPhoto", 4);
		Arena a = Arena.Build(1, 1);
		a.Frames(1);
		a.RideToRamp();
		a.Jump(Arena.Down);
		a.Land();
		// The replay plays back the recorded trick, so a zero end time would mean nothing was
		// recorded.
		float trickEnd = a.sD.stuntData.trick1EndElapsedTime;
		Assert.True(trickEnd > 0);

		// (512, 730) starts the replay at status 1; reaching the ramp moves it to 2 and the
		// recorded trick animation plays.
		a.Button(512, 730);
		Assert.Equal(1, a.game.replayStuntStatus);
		a.Frames(30);
		a.Trigger("Off Ramp Trigger");
		a.Frames(20);
		Assert.Equal(2, a.game.replayStuntStatus);
		Assert.True(a.anims.riderRagdollAnim.IsPlaying("Stunt 1 Trick 1"));
		// (984, 384) takes a photo during the replay: one screenshot, the photo count goes from 4
		// to 5 and trophyLevelAchieve5 is earned.
		a.Button(984, 384);
		a.Frames(20);
		Assert.Equal(5, PlayerPrefs.GetInt("trophyCountPhoto"));
		Assert.Single(Host.screenshots);
		Assert.Equal(1, PlayerPrefs.GetInt("trophyLevelAchieve5"));
		a.Button(512, 469);
		a.Frames(30);
		a.Land();
		// Landing the replay leaves it at status 10, from where (80, 730) goes back to stunt
		// select.
		Assert.Equal(10, a.game.replayStuntStatus);

		a.Button(80, 730);
		Assert.Equal("StuntSelectNew", Scene.RunUntilLoad());
	}

	[Fact]
	public void CompetitionPlaysTheLicencesFiveStuntsThenAwardsItsTrophyAndUnlocksTheNext()
	{
		Scene.New(level: "Arena");
		// Licences 2 to 4 start locked, so the test can see licence 2 unlocked by the gold.
		PlayerPrefs.SetInt("licenseLocked2", 1);
		PlayerPrefs.SetInt("licenseLocked3", 1);
		PlayerPrefs.SetInt("licenseLocked4", 1);
		Arena a = Arena.Build(2, 9);
		a.Frames(1);
		Assert.Equal(1, a.gR.licenseSelected);
		// One passing swipe per stunt, in stunt order; each entry is handed to Jump exactly as
		// written.
		float[][] swipes = { Arena.Down, Arena.Right, Arena.Up, new float[] { 312, 384 }, new float[] { 512, 184, 512, 384 } };
		for (int stunt = 1; stunt <= 5; stunt++)
		{
			Assert.Equal(stunt, a.game.stuntType);
			a.RideToRamp();
			a.Jump(swipes[stunt - 1]);
			a.Land();
			Assert.Equal(3, a.gR.currentStars);
			a.Button(940, 730);
		}
		// After the fifth stunt the competition is complete: licence 1 gets a gold (level 3),
		// licence 2 is unlocked, and (512, 469) returns to the main menu.
		Assert.Equal(1, a.gR.competitionCompleted);
		Assert.Equal(3, PlayerPrefs.GetInt("trophyLevelLicense1"));
		Assert.Equal(0, PlayerPrefs.GetInt("licenseLocked2"));
		Assert.True(Scene.Wrote("GOLD"));
		a.Button(512, 469);
		Assert.Equal("MainMenu", Scene.RunUntilLoad());
	}
}
