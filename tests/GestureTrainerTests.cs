/*
 * Tests gesture judging in the trainer scene built by Arena.Trainer. The stunt comes from
 * currentStunt, swipes go through Arena.Swipe after BeginStuntCheck, and each result is read from
 * the stunt check statuses, the trail data and what is drawn. In every test here, status 1 means a
 * trick passed and 2 means it failed.
 */
using UnityEngine;
using Xunit;

public class GestureTrainerTests
{
	[Fact]
	public void SwipeInTheAirIsJudgedAgainstItsTargetScoredAndDrawn()
	{
		Scene.New();
		Arena a = Arena.Trainer();
		Host.Frame(0.05f);
		Assert.Equal(1, a.gR.stuntType);
		// The GUI tap at (960, 743) puts the trainer into play.
		Scene.TapGui(960, 743);
		Assert.Equal(a.game.GM_INPLAY, a.game.gameMode);
		a.gR.BeginStuntCheck();
		Arena.Swipe(Arena.Down);
		Assert.Equal(1, a.gR.stuntCheckStatus1);
		Assert.True(a.gR.trailData.index1 > 10);
		Host.Frames(10, 0.05f);
		Assert.True(a.gR.trailTrainerPS.isPlaying);
		Assert.Equal(-1f, a.gR.gestureTrainerGO.transform.position.y);
		Assert.Equal(100f, a.gR.stuntTotalPercent, 1);
		Assert.True(Scene.Drew(a.gR.tickImage));
		Assert.True(Scene.Drew(a.gR.sweetspotImage[1]));
		Assert.True(Scene.Wrote("100"));

		Scene.TapGui(960, 693);
		Assert.False(a.gR.showDebug);
		// The tap at (1000, 20) moves on to the next stunt.
		Scene.TapGui(1000, 20);
		Assert.Equal(2, a.gR.stuntType);
	}

	[Fact]
	public void TwoLegTrickPassesOnlyWhenEveryLegEndsOnItsTarget()
	{
		Scene.New();
		PlayerPrefs.SetInt("currentStunt", 5);
		Arena a = Arena.Trainer();
		Host.Frame(0.05f);
		// Stunt 5's trick wants swipe 2 and then swipe 1, so the straight leg passes and the
		// slanted one fails.
		Assert.Equal(new[] { 2, 1 }, new[] { a.sD.trickData.trick[5].swipe1, a.sD.trickData.trick[5].swipe2 });
		a.gR.BeginStuntCheck();
		Arena.Swipe(512, 184, 512, 384);
		Assert.Equal(1, a.gR.stuntCheckStatus1);

		a.gR.BeginStuntCheck();
		Arena.Swipe(512, 184, 312, 384);
		Assert.Equal(2, a.gR.stuntCheckStatus1);
		Host.Frame(0.05f);
		Assert.True(Scene.Drew(a.gR.crossImage));
	}

	[Fact]
	public void StuntScoresNothingUnlessEveryTrickPasses()
	{
		Scene.New();
		PlayerPrefs.SetInt("currentStunt", 6);
		Arena a = Arena.Trainer();
		Host.Frame(0.05f);
		a.gR.BeginStuntCheck();
		Arena.Swipe(512, 184, 712, 384);
		Arena.Swipe(512, 184, 312, 384);
		Host.Frames(30, 0.05f);
		Assert.Equal(1, a.gR.stuntCheckStatus1);
		Assert.Equal(2, a.gR.stuntCheckStatus2);
		// One failed trick out of the two zeroes the whole stunt's total.
		Assert.Equal(0f, a.gR.stuntTotalPercent);
	}

	[Fact]
	public void RecordedTrailStopsAtItsCap()
	{
		Scene.New();
		Arena a = Arena.Trainer();
		// With the cap at 8, the long swipe keeps only 8 points and is still judged a pass.
		a.gR.trailData.maxPoints = 8;
		Host.Frame(0.05f);
		a.gR.BeginStuntCheck();
		Arena.Swipe(Arena.Down);
		Assert.Equal(8, a.gR.trailData.index1);
		Assert.Equal(1, a.gR.stuntCheckStatus1);
	}
}
