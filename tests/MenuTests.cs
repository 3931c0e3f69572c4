/*
 * Exercises the menu and the data kept between runs: the splash timing, first-run coins, UIData's
 * single instance and daily reset, unlocks and rewards that arrive through the Android bridge, and
 * PlayerPrefs saved to the file and read back by Host.Start.
 */
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
    [Fact]
    public void SplashOpensTheMenuAfterThreeSecondsOnAFirstRun()
    {
        // At 2.9 seconds (186 frames) the menu is not built yet; a further 0.1 crosses three
        // seconds and brings it along with the KaiPing call.
        Run("wait 2.9");
        Assert.Null(Find("GameManager"));
        Assert.Contains("Android: KaiPing", Log("wait 0.1"));
        Assert.Equal("0", Text("ScoreText"));
        // A first run starts at score 0 and 100 coins.
        Assert.Equal("100", Text("CoinsText"));
    }

    [Fact]
    public void UIDataLivesOnAloneAndClearsTheDailyKeysOnceADay()
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("HeiBao", 1);
        PlayerPrefs.SetInt("Image", 1);
        // Saving matters here because Host.Start reloads PlayerPrefs from the file; both daily
        // keys come back cleared.
        PlayerPrefs.Save();
        Host.Start();
        Assert.Equal(0, PlayerPrefs.GetInt("HeiBao") + PlayerPrefs.GetInt("Image"));
        var data = UIData._Instance;
        // HeiBao, set again after the start, survives the move into the menu, so the keys are not
        // cleared a second time that day.
        PlayerPrefs.SetInt("HeiBao", 1);
        Run("wait 3");
        // A second UIData removes its own object and leaves the first instance in place.
        new GameObject("Second").AddComponent<UIData>();
        Assert.Null(Find("Second"));
        Assert.Same(data, UIData._Instance);
        Assert.Equal(1, PlayerPrefs.GetInt("HeiBao"));
    }

    [Fact]
    public void LaterRunShowsTheSavedScoreAndCoins()
    {
        Run("wait 3", "send UIData Addmoney 50");
        // The coins reach the file only through Save; the restart then reads 100 + 50 = 150.
        PlayerPrefs.Save();
        Host.Start();
        Run("wait 3");
        Assert.Equal("150", Text("CoinsText"));
    }

    [Fact]
    public void HardModeUnlocksByVideoAndStaysUnlocked()
    {
        Run("wait 3", "click LockPanel");
        // The lock panel stays until the next frame delivers the video report, and it stays gone
        // after the menu reloads.
        Assert.NotNull(Find("LockPanel"));
        Run("wait 0.1");
        Assert.Null(Find("LockPanel"));
        Run("send LoadScene LoadButton Menu", "wait 3.1");
        Assert.NotNull(Find("GameManager"));
        Assert.Null(Find("LockPanel"));
    }

    [Fact]
    public void DeletingTheSaveMakesTheNextStartAFirstRun()
    {
        // Both the delet message and the M key bring the coins back to a first run's 100 once the
        // menu reloads.
        Run("wait 3", "send UIData Addmoney 50", "send PanelItems delet", "send LoadScene LoadButton Menu", "wait 3.1");
        Assert.Equal("100", Text("CoinsText"));
        Run("send UIData Addmoney 50", "key M", "send LoadScene LoadButton Menu", "wait 3.1");
        Assert.Equal("100", Text("CoinsText"));
    }

    [Fact]
    public void PayPageSkinsAndFreeCoins()
    {
        Run("wait 3", "click VideoSkinBtn3");
        // The skin from VideoSkinBtn3 is granted before any frame runs, and the reward panel shows
        // its sprite path.
        Assert.Equal(1, PlayerPrefs.GetInt("Character_3"));
        Assert.Equal("chara/Character_3", Sprite("PanelReward"));
        Assert.Null(Find("PayPage"));
        Run("click VideoSkinBtn6");
        Assert.Equal(1, PlayerPrefs.GetInt("Character_6"));
        Strategy._Instance.CallPay();
        Assert.Equal(1, PlayerPrefs.GetInt("Character_2"));
        // CallPay grants Character_2 at once, but the video buttons disappear only on the next
        // frame.
        Assert.NotNull(Find("VideoSkinBtn3"));
        Run("wait 0.1");
        Assert.Null(Find("VideoSkinBtn3"));
        Assert.Null(Find("VideoSkinBtn6"));
        Assert.Null(Find("PayPageBtn"));
        Run("click FreeCoinBtn", "wait 0.1");
        // The free coins add 100 to the first run's 100, and their button goes away.
        Assert.Equal("200", Text("CoinsText"));
        Assert.Null(Find("FreeCoinBtn"));
    }

    [Fact]
    public void AndroidSideCallbacksIntoUIData()
    {
        var data = UIData._Instance;
        Run("wait 3", "click PanelCharacterCloatsItem4", "click PanelItemsItem5");
        // Call reads the fields set here; with items 4 and 5 selected in the two shops, 12345
        // grants Character_4 first and clears VideoType, then Character_5.
        data.SkinType = "C";
        data.VideoType = "12345";
        Run("send UIData Call");
        Assert.Equal(1, PlayerPrefs.GetInt("Character_4"));
        Assert.Equal("chara/Character_4", Sprite("PanelReward"));
        Assert.Equal("", data.VideoType);
        data.VideoType = "12345";
        Run("send UIData Call");
        Assert.Equal(1, PlayerPrefs.GetInt("Character_5"));
        data.VideoType = "3";
        Run("send UIData Call");
        data.VideoType = "6";
        Run("send UIData Call");
        // Types 3 and 6 grant Character_3 and Character_6, 8 grants 100 coins, and CallPay hides
        // the second price in both shops.
        Assert.Equal(2, PlayerPrefs.GetInt("Character_3") + PlayerPrefs.GetInt("Character_6"));
        data.VideoType = "8";
        Run("send UIData Call");
        Assert.Equal("200", Text("CoinsText"));
        Assert.Null(Find("FreeCoinBtn"));
        Assert.NotNull(Find("PanelItemsPrice2"));
        data.CallPay();
        Assert.Null(Find("PanelCharacterCloatsPrice2"));
        Assert.Null(Find("PanelItemsPrice2"));
    }

    [Fact]
    public void LinksAndAds()
    {
        Run("wait 3", "click PanelItemsItem5");
        var log = Log("send RateUs OpenUrl", "send GameManager MoreGame", "send GameManager KeFu", "send Strategy KeFu", "send PanelItems towBtn");
        Assert.Contains("OpenURL https://example.com/rate", log);
        Assert.Contains("Android: MoreGame", log);
        // Splitting on the phrase gives one more piece than it has occurrences, so this counts two
        // KeFu calls.
        Assert.Equal(2, log.Split("Android: KeFu").Length - 1);
        Assert.Contains("Android: YuanSheng2", log);
        Assert.Null(Find("PanelItemsPurchase"));
        Run("send GameManager loadSmalMap 1", "wait 3.1");
        Assert.Contains("Android: YuanSheng2", Log("send GamePlayManager ButtonShowChapin"));
    }

    [Fact]
    public void TestCoinsAddOnceAfterASecondAndOnKeyX()
    {
        // 0.9 seconds is 58 frames, just short of a second, and no coins arrive yet; a further 0.2
        // and the X key bring 90600, and a second TestCoin adds nothing within 1.1 seconds.
        Run("wait 3", "add GameManager TestCoin", "wait 0.9");
        Assert.Equal("100", Text("CoinsText"));
        Run("wait 0.2", "key X");
        Assert.Equal("90600", Text("CoinsText"));
        Run("add GameManager TestCoin", "wait 1.1");
        Assert.Equal("90600", Text("CoinsText"));
    }
}
