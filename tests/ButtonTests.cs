/*
 * Counts analytics lines printed by scripted runs to check when the moreGames button answers, by
 * frame and by input kind.
 */
using Xunit;

public class ButtonTests
{
    [Fact]
    public void ButtonWakesTwentyFramesAfterItShowsAndSleepsFortyAfterAClick()
    {
        // Clicks land at frames 19, 20, 59 and 60, and only those at 20 and 60 fall outside the
        // waits, giving two.
        string output = Game.Run("frames 19\nclick moreGames\nframes 1\nclick moreGames\nframes 39\nclick moreGames\nframes 1\nclick moreGames\n");
        Assert.Equal(2, Game.Count(output, "Analytics: MoreGames button Click:0"));
    }

    [Fact]
    public void TouchesAnswerOnlyOnTouchPlatformsAndTheMouseOnlyElsewhere()
    {
        var shows = Game.Shows(Game.Run("frames 30\ntouch moreGames\nframes 1\nplatform Android\nclick moreGames\nframes 1\nshow\ntouch moreGames\nshow\n"));
        Assert.DoesNotContain("Analytics: MoreGames button Click:0", shows[0]);
        Assert.Contains("Analytics: MoreGames button Click:0", shows[1]);
    }
}
