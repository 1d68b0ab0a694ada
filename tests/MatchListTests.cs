/*
 * Plays level 1's match list through Play scripts of clicks, taps, swipes and waits. Each test
 * starts from the menu, with a preference line if one is given, opens the first level, and then
 * checks the match that was stored, the order and marks of the slots, or how far the list scrolls.
 */
using UnityEngine;
using Xunit;

public class MatchListTests {
	/// <summary>
	/// The won argument becomes a preference line, so "pref 0 …" stores a won match under key "0"
	/// before the list opens.
	/// </summary>
	static void ToLevelOne(string won) {
		Play.Start(won, "click 437 296", "wait 0.5", "click 160 360", "wait 1");
	}

	[Fact]
	public void TappingAMatchStoresItAndLoadsTheStadium() {
		ToLevelOne("");
		Play.Run("tap 600 300", "tap 400 250", "wait 0.5");
		Assert.False(Play.Printed("Exception"));
		Assert.Equal("England,Pakistan,18,3,60", PlayerPrefs.GetString("stumpitString"));
		Assert.True(Play.Printed("Stadium_01_Low3-stumpit"));
	}

	[Fact]
	public void WonMatchesComeLastWithTheirMark() {
		ToLevelOne(@"pref 0 12,2,45\n");
		string list = Play.Show();
		Assert.Contains("object England,Pakistan,18,3,60 at 400 400\n  card: card\n  flagLeft: England", list);
		Assert.Contains("object India,Australia,12,2,45 at 400 101\n  card: card\n  wonMark: won\n  flagLeft: India\n  flagRight: Australia\n"
			+ "  balls: \"12  balls\"\n  wickets: \"2 wickets\"\n  runs: \"45  Runs\"", list);
		Assert.Equal(1, list.Split("wonMark").Length - 1);
		Assert.False(Play.Printed("Exception"));
	}

	[Fact]
	public void ScrollingStopsAtTheFirstSlotsLimits() {
		ToLevelOne("");
		// After two swipes the top slot stays at 650, so it stops at the same limit; two swipes
		// the other way bring it back to 300.
		Play.Run("swipe 400 240 0 100", "wait 1");
		Assert.Contains("object India,Australia,12,2,45 at 400 650", Play.Show());
		Play.Run("swipe 400 240 0 100", "wait 1");
		Assert.Contains("object India,Australia,12,2,45 at 400 650", Play.Show());
		Play.Run("swipe 400 240 0 -100", "wait 1", "swipe 400 240 0 -100", "wait 1");
		Assert.Contains("object India,Australia,12,2,45 at 400 300", Play.Show());
	}
}
