using UnityEngine;
using Xunit;

public class ShopTests : Play
{
    static string Material(string name)
    {
        return Find(name).GetComponent<Renderer>().material.name;
    }

    [Fact]
    public void ChosenSkinDressesTheMatchAndTheShopAtItsNextStart()
    {
        Run("wait 3", "click PanelCharacterCloatsItem2", "click PanelCharacterCloatsPurchase", "wait 0.1",
            "click PanelCharacterCloatsSelect", "send GameManager loadSmalMap 1", "wait 3.1");
        Assert.Equal("Skin_2", Material("PlayerSkin"));
        Assert.Equal("Skin_2", Material("PlayerHelmet"));
        Run("send LoadScene LoadButton Menu", "wait 3.1");
        Assert.Equal("Skin_2", Material("Character"));
        Assert.Equal("Skin_2", Material("Helmet"));
    }
}
