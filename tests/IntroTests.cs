/*
 * Runs the opening screens by script and checks the printed lines at each show: choosing controls,
 * the pausing exit screen and the store links.
 */
using Xunit;

public class IntroTests
{
    [Fact]
    public void ChoosingControlsOpensTheLevelSelectAndShowsThatSetInLevels()
    {
        // On Android the intro answers touches, so touching analogue reaches the level select, and
        // that choice carries into level 1's controls.
        var shows = Game.Shows(Game.Run("platform Android\nframes 30\ntouch analogue\nframes 30\nshow\n"
            + "touch 1\nframes 30\ntouch brief\nframes 5\nshow\n"));
        Assert.Single(shows[0], "AdMob: loadBanner SmartBanner BottomCenter");
        Assert.Contains("Android toast: Enjoying the game? Rate it on the store!", shows[0]);
        Assert.Contains("levelSelect/1/lock material:blank", shows[0]);
        Assert.DoesNotContain("intro", shows[0]);
        Assert.Contains("controls/analogue", shows[1]);
        Assert.DoesNotContain("controls/digital", shows[1]);
    }

    [Fact]
    public void ExitScreenPausesAndOnlyItsButtonsAnswer()
    {
        // While the exit screen is up, the first digital click does nothing; once Escape closes it
        // the second click works, and the final exit press quits.
        string output = Game.Run("frames 30\nkey Escape\nframes 20\nclick digital\nshow\nkey Escape\nframes 1\nshow\n"
            + "click digital\nframes 30\nkey Escape\nframes 1\nclick exit\nshow\n");
        var shows = Game.Shows(output);
        Assert.Contains("AdMob: hideBanner", shows[0]);
        Assert.Contains("ingame/backScreen/continue", shows[0]);
        Assert.Contains("intro", shows[0]);
        Assert.StartsWith("camera on: second", shows[0][^1]);
        Assert.DoesNotContain("ingame/backScreen", shows[1]);
        Assert.StartsWith("camera on: main", shows[1][^1]);
        // Only two shows print, because Application.Quit calls Environment.Exit before the last
        // show command runs.
        Assert.Equal(2, shows.Length);
        Assert.EndsWith("Analytics: Exit Screen: 0\nSound: button\nAnalytics: ExitMenu: game quit 0\nApplication.Quit\n", output);
    }

    [Fact]
    public void StoreButtonsOpenTheStorePageAndMoreGames()
    {
        string output = Game.Run("frames 30\nclick rateMe\nclick moreGames\n");
        Assert.Contains("OpenURL: market://details?id=com.example.flightgame\n", output);
        Assert.Contains("Analytics: MoreGames button Click:0\nOpenURL: market://search?q=pub:ExampleGames\n", output);
    }
}
