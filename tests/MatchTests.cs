/*
 * Plays matches through host commands: the tests go from the splash, through a GameManager
 * message, into a match scene that Host.Build creates, then check what the scripts show on texts,
 * panels, the time scale, the player's health and the map camera. Each second of wait is 64
 * frames.
 */
using CoverShooter;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MatchTests : Play
{
    /// <summary>From the splash through the menu into a match of that many enemies.</summary>
    static void StartMatch(int enemies)
    {
        // wait 3 is 192 frames, enough for the splash to open the menu; wait 3.1 rounds up to 199
        // frames, past the point where the first test below still finds the load pending at 2.9
        // seconds.
        Run("wait 3", "send GameManager loadSmalMap " + enemies, "wait 3.1");
    }

    static float Health()
    {
        return Find("Player").GetComponent<CharacterHealth>().Health;
    }

    static Vector3 Camera()
    {
        return Find("MapCamera").transform.position;
    }

    [Fact]
    public void StartingAMatchShowsLoadingThenItsEnemies()
    {
        Run("wait 3", "send GameManager loadGianMap 4");
        // Until the match scene activates, the loading panel shows the AsyncOperation's starting
        // progress of 0.9 as 90%.
        Assert.Equal("Loading progress: 90%", Text("PanelLoading"));
        Assert.Equal(0.9f, Find("PanelLoading").GetComponent<Slider>().value);
        Run("wait 2.9");
        Assert.Null(Find("GamePlayManager"));
        Run("wait 0.2");
        Assert.Equal("4", Text("EnemiesAlive"));
        Assert.Equal("4", Text("EnemiesMax"));
    }

    [Fact]
    public void LastEnemyFinishesTheMatchAndPaysOut()
    {
        StartMatch(2);
        Run("send GamePlayManager addKilled");
        // Each of the three kill counters reads 1 after one kill.
        Assert.Equal("111", Text("Killed1") + Text("KilledText") + Text("PlayerKilled"));
        Assert.Equal("1", Text("EnemiesAlive"));
        Assert.Null(Find("PanelFinish"));
        // With two enemies, the second death ends the match: the input hides, the finish panel
        // shows 10 coins and 100 score, and a further death logs no second ad.
        Assert.Contains("Android: YuanSheng2", Log("send GamePlayManager EnemiesDeath"));
        Assert.Equal("0", Text("EnemiesAlive"));
        Assert.Null(Find("Input"));
        Assert.NotNull(Find("PanelFinish"));
        Assert.Equal("10", Text("FinishCoins"));
        Assert.Equal("100", Text("FinishScore"));
        Assert.DoesNotContain("Android: YuanSheng2", Log("send GamePlayManager EnemiesDeath"));
        Run("send LoadScene LoadButton Menu", "wait 3.1");
        // Back in the menu the coins are a first run's 100 plus the 10 earned, and the score is
        // the 100 earned.
        Assert.Equal("110", Text("CoinsText"));
        Assert.Equal("100", Text("ScoreText"));
    }

    [Fact]
    public void PauseAndTipsAndTheEnergyBar()
    {
        StartMatch(1);
        Assert.Contains("Android: YuanSheng1", Log("send GamePlayManager PauseGame"));
        // Pausing slows time to a hundredth rather than stopping it.
        Assert.Equal(0.01f, Time.timeScale);
        Run("send GamePlayManager Next");
        Assert.Equal(1f, Time.timeScale);
        // The first click comes before ContinueBtn can be clicked, so TipsBig stays; 0.2 seconds
        // later the click works.
        Assert.Contains("Android: YuanSheng1", Log("send GamePlayManager XsTipsBig", "wait 2.9", "click ContinueBtn"));
        Assert.NotNull(Find("TipsBig"));
        Run("wait 0.2", "click ContinueBtn");
        Assert.Null(Find("TipsBig"));
        Assert.Null(Find("Tips"));
        var bar = Find("EnergyBar").GetComponent<Slider>();
        Assert.Equal(0.25f, bar.value);
        Run("wait 3.1");
        Assert.Equal(1f, bar.value);
    }

    [Fact]
    public void GunUnlocksByVideoAndStaysUnlocked()
    {
        StartMatch(1);
        // The reward arrives a frame after the click through the Android bridge's queued report,
        // hence the wait; Demo reloads the match scene, and the button stays gone.
        Run("click LockGunBtn", "wait 0.1");
        Assert.Null(Find("LockGunBtn"));
        Run("send LoadScene LoadButton Demo", "wait 3.1");
        Assert.NotNull(Find("GamePlayManager"));
        Assert.Null(Find("LockGunBtn"));
    }

    [Fact]
    public void HealthFromVideoMedKitCallbacksAndTheDeathZone()
    {
        StartMatch(1);
        Run("send GamePlayManager AddHealth", "wait 0.1");
        Assert.Equal(500, Health());
        Run("touch MedKit DeathZone");
        // A med kit touched by something other than the player stays.
        Assert.NotNull(Find("MedKit"));
        Run("touch MedKit Player");
        Assert.Null(Find("MedKit"));
        Assert.Equal(700, Health());
        Run("touch DeathZone Player");
        // The death zone takes 2000: health falls from 700 to -1300.
        Assert.Equal(-1300, Health());
        UIData._Instance.VideoType = "9";
        Run("send UIData Call");
        Assert.Equal(500, Health());
        Run("touch DeathZone Player", "key L");
        Assert.Equal(500, Health());
        // With the player destroyed, the last health reward runs with no player object to heal.
        Object.Destroy(Find("Player"));
        Run("send GamePlayManager AddHealth", "wait 0.1");
    }

    [Fact]
    public void MinimapFollowsThePlayerOrShowsTheBigMap()
    {
        StartMatch(1);
        // The map camera sits 100 above the player at (10, 0, 20); Alpha1 moves it to a fixed
        // overview and Alpha2 moves it back.
        Assert.Equal(new Vector3(10, 100, 20), Camera());
        Run("key Alpha1", "wait 0.1");
        Assert.Equal(new Vector3(0, 300, 0), Camera());
        Run("key Alpha2", "wait 0.1");
        Assert.Equal(new Vector3(10, 100, 20), Camera());
    }
}
