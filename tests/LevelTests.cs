/*
 * Plays levels by script and checks printed lines and analytics for loading, win screens and kept
 * badges, crash reasons, restarts, exiting and the distance medal. As the assertions pair them, a
 * first complete number of 1 brings the right wing and a nonzero second number the left.
 */
using Xunit;

public class LevelTests
{
    [Fact]
    public void StartingFromTheBriefShowsLoadingThenLoadsTheLevel()
    {
        // Three shows a frame apart: the brief click first shows only the loading text, the next
        // frame adds the level and plane clones, and the one after drops loading and raises the
        // HUD.
        var shows = Game.Shows(Game.Run(Game.ToLevelSelect + "key F2\nclick 12\nframes 30\nclick brief\nshow\nframes 1\nshow\nframes 1\nshow\n"));
        Assert.Contains("loading \"Loading\"", shows[0]);
        Assert.DoesNotContain("lev_12(Clone)", shows[0]);
        Assert.Contains("lev_12(Clone)", shows[1]);
        Assert.Contains("plane_707(Clone)", shows[1]);
        Assert.DoesNotContain("loading \"Loading\"", shows[2]);
        Assert.Contains("title \"Level 12\"", shows[2]);
        Assert.Contains("controls/bottom/restartIngame", shows[2]);
        Assert.Contains("radar", shows[2]);
        Assert.Contains("velo", shows[2]);
        Assert.Contains("Analytics: Num Plays: 1", shows[2]);
    }

    [Fact]
    public void CompletingShowsTheWinScreenAndKeepsOnlyABetterBadge()
    {
        var shows = Game.Shows(Game.Run(Game.IntoLevel1 + "complete 1 0\nframes 1\nshow\n" + Game.Next + "complete 1 5\nframes 41\nclick WinScreen/menu\nframes 2\n"
            + "click 1\nframes 41\nclick brief\nframes 5\ncomplete 0 5\nframes 1\nshow\nframes 41\nclick WinScreen/menu\nframes 2\nshow\n"));
        Assert.Contains("ingame/WinScreen/winText \"Level complete, but out of time.\"", shows[0]);
        Assert.Contains("ingame/WinScreen/rightWing", shows[0]);
        Assert.DoesNotContain("ingame/WinScreen/leftWing", shows[0]);
        Assert.Contains("ingame/WinScreen/winText \"Level complete, but you missed a loop.\"", shows[1]);
        Assert.Contains("ingame/WinScreen/leftWing", shows[1]);
        Assert.DoesNotContain("ingame/WinScreen/rightWing", shows[1]);
        // Level 1's replay with a missed loop scores below its first result, so its two badge
        // stays, while level 2 keeps full.
        Assert.Contains("levelSelect/1/lock material:two", shows[2]);
        Assert.Contains("levelSelect/2/lock material:full", shows[2]);
        Assert.Contains("levelSelect/3/lock material:blank", shows[2]);
    }

    [Fact]
    public void NextLoadsTheNextLevelWithAnInterstitial()
    {
        // Space acts as the win screen's next button, so level 2's brief follows with an
        // interstitial.
        var shows = Game.Shows(Game.Run(Game.IntoLevel1 + "complete 1 5\nframes 1\nshow\nframes 41\nkey Space\nshow\nframes 41\nclick brief\nframes 5\nshow\n"));
        Assert.Contains("ingame/WinScreen/winText \"Level complete: every loop, in time!\"", shows[0]);
        Assert.Contains("ingame/WinScreen/leftWing", shows[0]);
        Assert.Contains("ingame/WinScreen/rightWing", shows[0]);
        Assert.Contains("AdMob: showInterstitial", shows[1]);
        Assert.Contains("ingame/briefScreen/briefText \"Level 2: take every loop, then land.\"", shows[1]);
        Assert.Contains("title \"Level 2\"", shows[2]);
    }

    [Fact]
    public void LastLevelHasItsOwnWinScreenAndGoesOnToTheLevelSelect()
    {
        // Level 30 shows WinScreenLastLevel instead of the usual win screen, and after enjoy and
        // noRate the run lands on the level select with no brief.
        var shows = Game.Shows(Game.Run(Game.ToLevelSelect + "key F2\nclick 30\nframes 30\nclick brief\nframes 5\ncomplete 1 5\nshow\n"
            + "enjoy\nframes 20\nclick noRate\nframes 2\nshow\n"));
        Assert.Contains("ingame/WinScreenLastLevel/menu", shows[0]);
        Assert.DoesNotContain("ingame/WinScreen", shows[0]);
        Assert.Contains("levelSelect/30", shows[1]);
        Assert.DoesNotContain("ingame/briefScreen", shows[1]);
    }

    [Fact]
    public void CrashShowsItsReasonsText()
    {
        // Codes 0 to 4 each have their own text, while 9 has none and falls back to the same text
        // as 0.
        var shows = Game.Shows(Game.Run(Game.IntoLevel1 + "crash 0\nshow\ncrash 1\nshow\ncrash 2\nshow\ncrash 3\nshow\ncrash 4\nshow\ncrash 9\nshow\n"));
        string[] texts = { "You crashed!", "Rough landing!", "Too close!", "Out of missiles!", "Out of bounds!", "You crashed!" };
        for (int i = 0; i < texts.Length; i++) {
            Assert.Contains("ingame/RestartScreenBasic/reason \"" + texts[i] + "\"", shows[i]);
        }
        Assert.DoesNotContain("controls/bottom", shows[0]);
    }

    [Fact]
    public void RestartReloadsTheSameLevel()
    {
        // Return and R both restart; the first play counted as one, so the two restarts report two
        // and three.
        var shows = Game.Shows(Game.Run(Game.IntoLevel1 + "crash 1\nframes 20\nkey Return\nframes 3\nshow\nframes 20\nkey R\nframes 3\nshow\n"));
        Assert.Contains("Analytics: Num Plays: 2", shows[0]);
        Assert.Contains("title \"Level 1\"", shows[0]);
        Assert.Contains("Analytics: Num Plays: 3", shows[1]);
        Assert.Contains("title \"Level 1\"", shows[1]);
    }

    [Fact]
    public void EveryFifthRestartByOneButtonAsksForAnInterstitial()
    {
        string restart = "frames 41\nclick restartIngame\nframes 3\n";
        // The interstitial in shows[0] is the first brief's, seen after four restarts; the fifth
        // restart adds the one in shows[1].
        var shows = Game.Shows(Game.Run(Game.IntoLevel1 + restart + restart + restart + restart + "show\n" + restart + "show\n"));
        Assert.Single(shows[0], "AdMob: showInterstitial");
        Assert.Contains("Analytics: Level Restarted: 1", shows[0]);
        Assert.Single(shows[1], "AdMob: showInterstitial");
    }

    [Fact]
    public void ExitInGameGoesBackToTheRefreshedLevelSelectAtItsAnchor()
    {
        string output = Game.Run(Game.ToLevelSelect + "click toggleView\nclick 1\nframes 30\nclick brief\nframes 25\nclick exitIngame\nframes 2\nshow\n");
        var shows = Game.Shows(output);
        // Though the view was toggled before entering, leaving the level puts the camera back at
        // its default anchor, after logging, hiding the banner and showing an interstitial in that
        // order.
        Assert.Contains("Analytics: Back to Levelselect: 1\nAdMob: hideBanner\nAdMob: showInterstitial\n", output);
        Assert.Contains("levelSelect/1/lock material:blank", shows[0]);
        Assert.DoesNotContain("lev_1(Clone)", shows[0]);
        Assert.Equal("camera on: main; main camera at (0.0, 10.0, -500.0)", shows[0][^1]);
    }

    [Fact]
    public void DistanceScreenKeepsTheBestAndRaisesTheMedalOnlyWithIt()
    {
        // 20.9 gives Bronze, 40 Silver, 100 Gold, 200 Platinum and 201 Awesome; the score prints
        // whole meters, so 20.9 shows as 20m, and 50 keeps Awesome because the medal follows the
        // best, 201.
        var shows = Game.Shows(Game.Run("distance 20.9\nshow\ndistance 40\nshow\ndistance 100\nshow\ndistance 200\nshow\ndistance 201\nshow\ndistance 50\nshow\n"));
        string[] medals = { "Bronze", "Silver", "Gold", "Platinum", "Awesome", "Awesome" };
        for (int i = 0; i < medals.Length; i++) {
            Assert.Contains("ingame/RestartScreen/medal \"Medal: " + medals[i] + "\"", shows[i]);
        }
        Assert.Contains("ingame/RestartScreen/score \"20m\"", shows[0]);
        Assert.Contains("ingame/RestartScreen/best \"201m\"", shows[5]);
        Assert.Contains("ingame/RestartScreen/score \"50m\"", shows[5]);
    }
}
