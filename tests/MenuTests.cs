using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashOpensTheMenuAfterThreeSecondsOnAFirstRun()
    {
        Run("wait 2.9");
        Assert.Null(Find("GameManager"));
        Run("wait 0.1");
        Assert.Equal("0", Text("ScoreText"));
        Assert.Equal("100", Text("CoinsText"));
    }
}
