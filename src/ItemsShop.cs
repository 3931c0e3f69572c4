/*
 * Runs the skin shop. Each item's unlock flag is a PlayerPrefs int stored under the item's name
 * and set to 1 when owned, and the chosen index is saved under "selected". Selecting an item
 * applies the colorMat entry at the same index to the character in items[0] and to the helmet
 * renderer, then shows either a select button or a purchase button. Items at index 4 and above are
 * bought with GameManager coins, and lower indexes unlock through AndroidTool.CallAdEvent. items,
 * buttonManager and colorMat are indexed together.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemsShop : MonoBehaviour
{
    public Image selected;
    public RewardManager rewardManager;
    public GameObject PanelReward;
    public GameObject PanelGetCoin; //金币不足的时候显示
    private GameManager gameManager;

    public Items[] items;
    public int itemSelected;
    public ButtonManager[] buttonManager;

    public GameObject purshaseButton;
    public GameObject selelectButton;
    public Material[] colorMat;
    public SkinnedMeshRenderer toukui;

    public static ItemsShop Instance { get; set; }
    void Start()
    {
        // The first item is marked as owned every time the shop starts.
        PlayerPrefs.SetInt(items[0].name, 1);
        gameManager = FindObjectOfType<GameManager>();
        purshaseButton.SetActive(false);
        selelectButton.SetActive(false);
        items[0].character.SetActive(true);

        ShowItemSelected();

        RefreshPrice();
    }


    public void ShowItemSelected()
    {
        for (int i = 0; i < items.Length; i++)
        {
            buttonManager[i].InitialiseButton(items[i].price, items[i].name, i);
            // From this point, BuyItem compares coins against 300 for every item. The button text
            // was already set from the inspector price on the line above.
            items[i].price = 300;

            // The item whose index SelectPerson saved as "selected" dresses the character and helmet.
            if (PlayerPrefs.GetInt("selected") == i)
            {
                items[0].character.GetComponent<SkinnedMeshRenderer>().material = colorMat[i];
                toukui.material = colorMat[i];
                Debug.Log(items[i].name + "selected");
            }
        }



    }
    //购买
    public void BuyItem()
    {
        // Example: itemSelected 5 with 400 coins and a price of 300 unlocks the item and leaves
        // 100 coins. With 200 coins, the get-coin panel opens instead.
        if (itemSelected >= 4)
        {
            if (gameManager.coins >= items[itemSelected].price)
            {

                UnlockSkinSuccess();
                gameManager.Buyitems(items[itemSelected].price);
                RefreshPrice();
            }
            else
            {
                PanelGetCoin.SetActive(true);
            }
            return;
        }
        AndroidTool.single.CallAdEvent(AndroidToolEnum.LockPerson, UnlockSkinSuccess);
    }

    public void UnlockSkinSuccess()
    {
        PlayerPrefs.SetInt(items[itemSelected].name, 1);
        PanelReward.SetActive(true);
        // The reward art is loaded by the 1-based index, so item 2 loads "chara/3".
        rewardManager.SetPurchase((itemSelected + 1).ToString(), "获得新商品");
        SelectItem(itemSelected, selected);
        RefreshPrice();
    }

    //刷新价格
    public void RefreshPrice()
    {
        for (int i = 0; i < items.Length; i++)
        {
            if (PlayerPrefs.GetInt(items[i].name) == 1)
            {
                // Owned items hide their price label. Nothing here shows the label again.
                buttonManager[i].price.gameObject.SetActive(false);
            }
        }
    }

    //看视频完成后
    public void Video()
    {
        // These keys differ from the name-based flags that SelectItem and RefreshPrice check.
        PlayerPrefs.SetInt("Character_" + (itemSelected + 1), 1); //这个项是开放商店角色
        PlayerPrefs.SetInt("SM_Chr_Attach_" + (itemSelected + 1), 1);  //这个项是开放主角角色
        PanelReward.SetActive(true);
        rewardManager.SetPurchase(items[itemSelected].name, "获得新商品");
        SelectItem(itemSelected, selected);
        RefreshPrice();
    }

    public void PayHuawei()
    {
        SelectItem(itemSelected, selected);
        RefreshPrice();
    }

    public void towBtn()
    {
        AndroidTool.single.ShowInterstitialAd();
        purshaseButton.SetActive(false);
        selelectButton.SetActive(false);
    }



    //删除存档
    public void delet()
    {
        PlayerPrefs.DeleteAll();
    }

    //选择界面
    public void SelectItem(int i, Image image)
    {
        selected = image;
        itemSelected = i;
        items[0].character.GetComponent<SkinnedMeshRenderer>().material = colorMat[i];
        toukui.material = colorMat[i];
        //购买
        if (PlayerPrefs.GetInt(items[i].name) == 1)
        {
            selelectButton.SetActive(true);
            purshaseButton.SetActive(false);
        }
        else
        {
            selelectButton.SetActive(false);
            purshaseButton.SetActive(true);
        }
    }

    public void SelectPerson()
    {
        print(items[itemSelected].name);
        if (PlayerPrefs.GetInt(items[itemSelected].name) == 1)
        {
            print("已选择");
            PlayerPrefs.SetInt("selected", itemSelected);
        }
    }

}
