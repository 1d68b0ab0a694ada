/*
 * Plays level 1's first match, India against Australia, through Play scripts and checks the
 * outcome on the scoreboard, in the stored wins and in the printed log. A win comes from two
 * rounds of waiting for the ball to reach the gloves and then dragging them toward the stumps.
 * Other tests let balls go by until the match is lost, move the gloves, pause, switch to rewrite
 * mode, share a win and use the keys.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MatchTests {
	/// <summary>
	/// The throw drags 200 pixels left from the gloves' starting screen point at 434, 283.
	/// </summary>
	const string catchBall = "waitfor crick ball enters to collision area", throwBall = "drag 434 283 234 283";

	// India,Australia,12,2,45 of level 1: two wickets to take in twelve balls
	static void ToMatch(string pref = "") {
		Play.Start(pref, "click 437 296", "wait 0.5", "click 160 360", "wait 1", "tap 400 400", "wait 1");
	}

	static void Win() {
		ToMatch();
		// Each round is a catch and a throw, giving two wickets; waiting for "ballis" then lets
		// the result show.
		Play.Run(catchBall, throwBall, catchBall, throwBall, "waitfor ballis");
	}

	[Fact]
	public void TakingTheMatchsWicketsWinsAndSavesIt() {
		Win();
		string match = Play.Show();
		Assert.Contains("picture win at 400 240", match);
		// The count starts at 8, as the loss test sees, and BallScript adds one for each stump
		// hit, so two wickets give 10.
		Assert.Contains("text battingWicketsInHand: 10", match);
		// BallScript writes "W" for a ball that took a wicket; the third over slot is still blank.
		Assert.Contains("text over1: W\ntext over2: W\ntext over3: \n", match);
		Assert.Equal("12,2,45\n", PlayerPrefs.GetString("0"));
		Play.Run("click 147 6", "wait 0.5");
		Assert.Contains("object India,Australia,12,2,45 at 400 101\n  card: card\n  wonMark: won", Play.Show());
	}

	[Fact]
	public void SharingAWinPostsTheWicketsAndBalls() {
		Win();
		Play.Run("click 238 113", "click 571 113");
		Assert.True(Play.Printed("Facebook post: Play Stump IT with me | stumped 2 Wickets in just 2 balls"));
		Assert.True(Play.Printed("Twitter post: Play Stump IT with me  , stumped  2 wickets in just  2 balls"));
	}

	[Fact]
	public void BallsCaughtAndNotThrownFillTheOverAndRunOutToALoss() {
		ToMatch();
		for(int i = 0; i < 6; i++) {
			Play.Run(catchBall);
		}
		Play.Run("wait 1.5");
		Assert.Contains("text battingWicketsInHand: 8", Play.Show());
		// Each ball that was caught but not thrown is written as "0", so six balls fill over1 to
		// over6 and over7 stays blank.
		Assert.Contains("text over1: 0\ntext over2: 0\ntext over3: 0\ntext over4: 0\ntext over5: 0\ntext over6: 0\ntext over7: \n", Play.Show());
		Play.Run("wait 1.5");
		Assert.Contains("text over1: \ntext over2: \n", Play.Show());
		Play.Run("waitfor ballis 12");
		Assert.Contains("picture loss at 400 240", Play.Show());
		Assert.DoesNotContain("picture win", Play.Show());
		// A loss stores nothing under level 1's key.
		Assert.Equal("", PlayerPrefs.GetString("0"));
	}

	// the gloves' screen point, from "object gloves at X Y ..."
	static string[] GlovesAt() {
		return Play.Show().Split("object gloves at ")[1].Split(' ');
	}

	[Fact]
	public void DraggingTheGlovesBeforeTheBallMovesThemWithTheFinger() {
		ToMatch();
		Play.Run("drag 434 283 534 283");
		string[] at = GlovesAt();
		Assert.True(int.Parse(at[0]) > 434);
		Assert.Equal("283", at[1]);
		Play.Run("drag " + at[0] + " 283 " + at[0] + " 313");
		Assert.True(int.Parse(GlovesAt()[1]) > 283);
	}

	[Fact]
	public void TheBatsmanPlaysARightBallWithTheRightStrikesSpeed() {
		ToMatch();
		Play.Run("waitfor selected strike is rr");
		// The name of the strike is the last word of the latest log line that announces it.
		string strike = Host.log.Last(line => line.Contains("selected strike is rr")).Split(' ').Last();
		player batsman = (player)Object.FindObjectOfType(typeof(player));
		Assert.Equal(0.49f, batsman.animation[strike].speed);
	}

	[Fact]
	public void RewriteModeShowsTheOverToRewriteAndEndsWhereABallDiffers() {
		ToMatch("pref mode rewrite");
		Assert.Contains("text rewrite1: 0\ntext rewrite2: 1\ntext rewrite3: 0\ntext rewrite4: 1\ntext rewrite5: 0\ntext rewrite6: 1\n", Play.Show());
		Play.Run(catchBall, catchBall, "wait 3");
		Assert.Contains("object India,Australia,12,2,45 at 400 400", Play.Show());
		Assert.False(Play.Printed("Exception"));
	}

	[Fact]
	public void PauseHoldsTheMatchUntilResumed() {
		ToMatch();
		Play.Run("click 768 448", "wait 0.2");
		// Pausing swaps the pause picture for the pause menu's resume button, and no ball is
		// bowled while the match is paused.
		Assert.Contains("gui button resume at 419 253", Play.Show());
		Play.Run("wait 6");
		Assert.False(Play.Printed("ball power"));
		Play.Run("click 419 253", "wait 0.2");
		Assert.Contains("picture pause at 768 448", Play.Show());
		Play.Run("waitfor ball power");
		Assert.True(Play.Printed("ball power"));
	}

	[Fact]
	public void KeysBowlAtOnceAndLeaveTheMatch() {
		ToMatch();
		// The S key bowls at once, and Escape then returns to the match list, where the slot is
		// back at 400, 400.
		Play.Run("wait 0.5", "key S");
		Assert.True(Play.Printed("ball power"));
		Play.Run("key Escape", "wait 0.1");
		Assert.Contains("object India,Australia,12,2,45 at 400 400", Play.Show());
	}
}
