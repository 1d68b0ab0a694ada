/*
 * Xunit tests that play the menu scenes through Play's typed commands (clicks, drags, waits and
 * pref writes) and then check the host's printed log, the shown scene state and PlayerPrefs. Each
 * test first calls Play.Start, which silences output, seeds Random and starts the game, and then
 * Play.Run feeds more commands in order. Assertions read the state built up since Start, and the
 * tests share the static host and prefs, so they run one at a time.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests {
	/// <summary>
	/// Per the check at 22, this command leads into the levelSelection scene, and several tests
	/// reuse it to get there.
	/// </summary>
	const string toLevels = "click 437 296";

	[Fact]
	public void MainMenuOpensItsPagesHelpAndLevels() {
		Play.Start("click 437 244", "wait 0.5");
		Assert.Contains("gui texture helpTextImage", Play.Show());
		Play.Run("click 147 16", "click 412 16", "click 147 16", "click 587 400", "click 437 189");
		Assert.Contains("gui button StartButton", Play.Show());
		Assert.True(Play.Printed("OpenURL https://play.google.com/store/apps/details?id=com.norverel.stumpitFree"));
		Assert.True(Play.Printed("OpenURL https://play.google.com/store/apps/developer?id=Sample+Games+Studio"));
		Assert.True(Play.Printed("OpenURL https://play.google.com/store/apps/developer?id=Norverel"));
		// TrimEnd drops the trailing newline, and because Printed checks containment, any log line
		// that holds this text passes.
		Assert.True(Play.Printed("OpenURL https://play.google.com/store/apps/details?id=com.norverel.stumpit\n".TrimEnd()));
		// After these clicks the isFull pref is expected to read -1.
		Assert.Equal(-1, PlayerPrefs.GetInt("isFull"));
		Assert.True(Play.Printed("ad banner set up") && Play.Printed("ad shown") && Play.Printed("ad hidden"));
		Play.Run(toLevels, "wait 0.5");
		Assert.True(Play.Printed("Loaded scene levelSelection"));
		Play.Run("click 80 440", "click 663 16");
		Assert.True(Play.Printed("Loaded scene MainMenu") && Host.quit);
	}

	[Fact]
	public void SoundSettingsAreWrittenOnceAndFollowedEachSecond() {
		Play.Start("wait 1");
		Assert.Equal(1, PlayerPrefs.GetInt("isEffects"));
		Assert.Equal(1, PlayerPrefs.GetInt("isBg"));
		Assert.Equal(0, PlayerPrefs.GetInt("isMute"));
		Assert.True(PlayerPrefs.GetInt("playedOnce") > 0);
		Assert.Contains("audio music volume 1 playing", Play.Show());
		// Waiting a full second lets the music catch up with the changed pref before Show is read.
		Play.Run("pref isMute 1", "wait 1");
		Assert.Contains("audio music volume 0", Play.Show());
		Play.Run("pref isMute 0", "pref isBg 0", "wait 1");
		Assert.Contains("audio music volume 0", Play.Show());
		Play.Run("pref isBg 1", toLevels, "wait 1");
		Assert.Contains("audio music volume 1 playing", Play.Show());
	}

	[Fact]
	public void EffectsFollowTheEffectsAndMuteSettings() {
		Play.Start("wait 1", "pref isEffects 0", toLevels, "wait 0.5", "click 80 440", "wait 0.1");
		Assert.Contains("audio clickSound volume 0", Play.Show());
		Play.Run("pref isEffects 1", toLevels, "wait 0.5", "click 80 440", "wait 0.1");
		Assert.Contains("audio clickSound volume 1", Play.Show());
		Play.Run("pref isMute 1", toLevels, "wait 0.5");
		Assert.Contains("audio Main Camera volume 0", Play.Show());
	}

	[Fact]
	public void LevelSelectionLoadsTheChosenLevelsMatches() {
		// The verbatim string keeps each \n as a backslash and an n, so the host receives the
		// escape unparsed.
		Play.Start(@"pref 1 12,3,70\n18,4,85\n24,5,110\n", toLevels, "wait 0.5", "click 160 120");
		Assert.True(Play.Printed("OpenURL https://play.google.com/store/apps/details?id=com.norverel.stumpit"));
		Play.Run("drag 160 120 164 120");
		// The short drag over the same point must leave the OpenURL count at two.
		Assert.Equal(2, Host.log.Count(line => line.StartsWith("OpenURL")));
		Play.Run("click 640 360", "wait 0.6");
		Assert.Equal(2, PlayerPrefs.GetInt("NewselectedLevelID"));
		Assert.True(Play.Printed("Loaded scene database"));
		Play.Run("click 147 6", "wait 0.5", "click 147 6", "wait 0.1");
		Assert.Contains("gui button StartButton", Play.Show());
		Play.Run(toLevels, "wait 0.5", "click 663 8");
		Assert.True(Host.quit);
	}

	[Fact]
	public void LevelUnlocksOnlyWhenAllMatchesOfThePreviousLevelAreWon() {
		Play.Start(@"pref 0 12,2,45\n18,3,60\n", toLevels, "wait 0.5");
		Assert.Contains("object locked at 400 360", Play.Show());
		Play.Run("click 400 360");
		Assert.True(Play.Printed("OpenURL"));
		// The third match record is what turns the locked object at 400 360 into level2.
		Play.Run("click 147 6", @"pref 0 12,2,45\n18,3,60\n20,4,90\n", toLevels, "wait 0.5");
		Assert.Contains("object level2 at 400 360", Play.Show());
	}

	[Fact]
	public void FreeEditionKeepsTheFullEditionsLevelsLocked() {
		Play.Start(@"pref 5 24,7,150\n30,8,175\n36,9,200\n", toLevels, "wait 0.5");
		Assert.DoesNotContain("object level7", Play.Show());
		Assert.DoesNotContain("object level8", Play.Show());
		Assert.DoesNotContain("object level9", Play.Show());
		Play.Run("click 400 120", "wait 0.6");
		Assert.True(Play.Printed("OpenURL https://play.google.com/store/apps/details?id=com.norverel.stumpit"));
		// The click must not load the database scene, so the free edition never reaches these
		// levels.
		Assert.False(Play.Printed("Loaded scene database"));
	}
}
