using Xunit;

public class IntroTests
{
    [Fact]
    public void ChoosingControlsOpensTheLevelSelectAndShowsThatSetInLevels()
    {
        string output = Game.Run("platform Android\nframes 30\ntouch analogue\nframes 30\nshow\n"
            + "touch 1\nframes 30\ntouch brief\nframes 5\nshow\n");
        Assert.Equal(1, Game.Count(output, "AdMob: loadBanner SmartBanner BottomCenter"));
        Assert.Contains("Android toast: Enjoying the game? Rate it on the store!", output);
        var shows = Game.Shows(output);
        Assert.Contains("levelSelect/1/lock material:blank", shows[0]);
        Assert.DoesNotContain("intro", shows[0]);
        string[] level = shows[1];
        Assert.Contains("controls/analogue", level);
        Assert.DoesNotContain("controls/digital", level);
    }
}
