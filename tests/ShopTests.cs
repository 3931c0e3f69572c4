/*
 * Exercises the character shop through the example host, each test starting from an empty save
 * because the Play constructor deletes all PlayerPrefs keys and starts the host, then waits three
 * seconds here. Tests drive the UI with click, send and wait lines, then check which panel objects
 * exist, the texts and sprites they show, the PlayerPrefs keys written, and the renderer material
 * names that show the chosen skin.
 */
using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    public ShopTests()
    {
        Run("wait 3");
    }

    static string Material(string name)
    {
        return Find(name).GetComponent<Renderer>().material.name;
    }

    [Fact]
    public void SelectingAnItemPreviewsItAndOffersSelectOrPurchase()
    {
        Assert.Equal("300", Text("PanelItemsPrice6"));
        Assert.Null(Find("PanelItemsPrice1"));
        Run("click PanelItemsItem5");
        Assert.Equal("Skin_5", Material("Character"));
        Assert.Equal("Skin_5", Material("Helmet"));
        Assert.NotNull(Find("PanelItemsPurchase"));
        Assert.Null(Find("PanelItemsSelect"));
        Run("click PanelItemsItem1");
        Assert.Null(Find("PanelItemsPurchase"));
        Assert.NotNull(Find("PanelItemsSelect"));
    }

    [Fact]
    public void BuyingWithCoinsChargesThreeHundredOrShowsNotEnoughCoins()
    {
        // Coins read 0 after adding 200 and paying 300, so a new game starts with 100, the balance
        // the video test also asserts.
        Run("send UIData Addmoney 200", "click PanelItemsItem5", "click PanelItemsPurchase");
        Assert.Equal(1, PlayerPrefs.GetInt("Character_5"));
        Assert.Equal("0", Text("CoinsText"));
        Assert.Equal("chara/5", Sprite("PanelReward"));
        Assert.Null(Find("PanelItemsPrice5"));
        Run("click PanelItemsItem6", "click PanelItemsPurchase");
        Assert.NotNull(Find("PanelItemsGetCoin"));
        Assert.Equal(0, PlayerPrefs.GetInt("Character_6"));
        Assert.Equal("0", Text("CoinsText"));
    }

    [Fact]
    public void FirstFourItemsUnlockByVideo()
    {
        Run("click PanelCharacterCloatsItem3", "click PanelCharacterCloatsPurchase");
        Assert.Equal(0, PlayerPrefs.GetInt("Character_3"));
        // A video unlock completes only after simulated time passes and spends no coins, so the
        // balance stays at its starting 100.
        Run("wait 0.1");
        Assert.Equal(1, PlayerPrefs.GetInt("Character_3"));
        Assert.Equal("chara/3", Sprite("PanelReward"));
        Assert.Equal("100", Text("CoinsText"));
    }

    [Fact]
    public void ChosenSkinDressesTheMatchAndTheShopAtItsNextStart()
    {
        Run("click PanelCharacterCloatsItem2", "click PanelCharacterCloatsPurchase", "wait 0.1",
            "click PanelCharacterCloatsSelect", "send GameManager loadSmalMap 1", "wait 3.1");
        Assert.Equal("Skin_2", Material("PlayerSkin"));
        Assert.Equal("Skin_2", Material("PlayerHelmet"));
        // Reloading the menu checks that the choice was saved, not just left on live objects.
        Run("send LoadScene LoadButton Menu", "wait 3.1");
        Assert.Equal("Skin_2", Material("Character"));
        Assert.Equal("Skin_2", Material("Helmet"));
    }

    [Fact]
    public void SelectPersonSavesNothingForAnItemNotOwned()
    {
        Run("click PanelCharacterCloatsItem2", "send PanelCharacterCloats SelectPerson");
        // The -1 default tells an unwritten key apart from a saved index of 0.
        Assert.Equal(-1, PlayerPrefs.GetInt("selected", -1));
    }
}
