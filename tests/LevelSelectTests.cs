/*
 * Scripts runs through the level select and checks its printed lines: badges, locks, the F2
 * unlock, the view toggle, undo and the first-brief interstitial.
 */
using System.Linq;
using Xunit;

public class LevelSelectTests
{
    [Fact]
    public void GridShowsEachBadgeAndLockedLevelsDoNotAnswer()
    {
        // Level 1 ends with every loop in time, level 2 with every loop out of time and level 3
        // with neither, leaving level 4 open with no badge and level 5 locked.
        var shows = Game.Shows(Game.Run(Game.IntoLevel1 + "complete 1 5\n" + Game.Next + "complete 1 0\n" + Game.Next
            + "complete 0 0\nframes 41\nclick WinScreen/menu\nframes 2\nclick 5\nframes 1\nshow\n"));
        Assert.Contains("levelSelect/1/lock material:full", shows[0]);
        Assert.Contains("levelSelect/2/lock material:two", shows[0]);
        Assert.Contains("levelSelect/3/lock material:one", shows[0]);
        Assert.Contains("levelSelect/4/lock material:blank", shows[0]);
        Assert.Contains("levelSelect/5 [off]", shows[0]);
        Assert.Contains("levelSelect/5/lock material:lock", shows[0]);
        Assert.DoesNotContain("ingame/briefScreen", shows[0]);
    }

    [Fact]
    public void F2UnlocksEveryLevelAndHidesTheLocks()
    {
        var shows = Game.Shows(Game.Run(Game.ToLevelSelect + "key F2\nshow\nclick 30\nshow\n"));
        // After F2 no line may be a disabled object or carry a badge material, and level 30 then
        // opens its brief.
        Assert.DoesNotContain(shows[0], l => l.EndsWith("[off]") || l.Contains("material:"));
        Assert.Contains("ingame/briefScreen/briefText \"Level 30: take every loop, then land.\"", shows[1]);
    }

    [Fact]
    public void ToggleViewMovesTheCameraAndTurnsTheArrow()
    {
        var shows = Game.Shows(Game.Run(Game.ToLevelSelect + "click toggleView\nshow\nclick toggleView\nshow\n"));
        Assert.Contains("levelSelect/arrow rotation(90.0, 180.0, 0.0)", shows[0]);
        Assert.Equal("camera on: main; main camera at (-649.1, 2.7, -539.0)", shows[0][^1]);
        Assert.Contains("levelSelect/arrow rotation(90.0, 0.0, 0.0)", shows[1]);
        // A second toggle puts the camera back at (0, 10, -500), the same spot the exit-in-game
        // test expects.
        Assert.Equal("camera on: main; main camera at (0.0, 10.0, -500.0)", shows[1][^1]);
    }

    [Fact]
    public void UndoGoesBackToTheIntroAndAsksForTheBannerAgain()
    {
        string output = Game.Run(Game.ToLevelSelect + "click undo\nframes 1\nshow\n");
        string[] intro = Game.Shows(output)[0];
        Assert.Contains("intro/digital", intro);
        Assert.DoesNotContain("levelSelect", intro);
        Assert.Contains("Analytics: Level Select", intro);
        // The banner request is counted over the whole output: once on first reaching the level
        // select and once more after undo.
        Assert.Equal(2, Game.Count(output, "AdMob: loadBanner SmartBanner BottomCenter"));
    }

    [Fact]
    public void PickingALevelShowsItsBriefAndOnlyTheFirstBriefAsksForAnInterstitial()
    {
        var shows = Game.Shows(Game.Run(Game.ToLevelSelect + "click 1\nshow\nframes 30\nclick brief\nframes 25\n"
            + "click exitIngame\nframes 2\nshow\ntouch 1\nshow\n"));
        Assert.Contains("ingame/briefScreen/briefText \"Level 1: take every loop, then land.\"", shows[0]);
        Assert.Single(shows[0], "AdMob: showInterstitial");
        Assert.Contains("ingame/briefScreen/briefText \"Level 1: take every loop, then land.\"", shows[2]);
        // Each show's block holds only output since the previous show, so this checks that
        // reopening level 1's brief printed no new interstitial request.
        Assert.DoesNotContain("AdMob: showInterstitial", shows[2]);
    }
}
