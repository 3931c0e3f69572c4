/*
 * Runs a scene's unlock and reward buttons through a static instance set in Awake. Each unlock
 * method writes PlayerPrefs flags for a character, opens the reward panel through RewardManager
 * and closes the pay page. Update then hides that unlock's button on every frame once its flag
 * reads 1. UIData calls into this instance after a payment or video, so a Strategy must have woken
 * first.
 */
using AndroidPay;
using UnityEngine.UI;
using UnityEngine;

public class Strategy : MonoBehaviour
{
    public static Strategy _Instance;
    public GameObject PayPage;
    public RewardManager rewardManager;
    [Header("奖励界面")]
    public GameObject PanelReward;
    [Header("支付")]
    public GameObject PayPageBtn;
    [Header("视频获取皮肤")]
    public GameObject VideoSkinBtn3;
    public GameObject VideoSkinBtn6;
    public GameObject FreeNoCion;
    private void OnEnable()
    {
        
    }
    // Start is called before the first frame update
    private void Awake()
    {
        // Whichever Strategy wakes last is the instance used; UIData reads this field, so it stays
        // null until a Strategy is loaded.
        _Instance = this;
    }
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // GetInt returns 0 for a missing key, so each button stays visible until its unlock sets
        // the flag to 1.
        if(PlayerPrefs.GetInt("Character_2") == 1)
        {
            PayPageBtn.SetActive(false);
        }
        if(PlayerPrefs.GetInt("Character_3") == 1)
        {
            VideoSkinBtn3.SetActive(false);
        }
        if (PlayerPrefs.GetInt("Character_6") == 1)
        {
            VideoSkinBtn6.SetActive(false);
        }
    }
    public void PayShi()
    {
    }
    public void CallPay()
    {
        // The character flag and its attachment flag are both set before the panel opens, so the
        // next Update hides PayPageBtn.
        PlayerPrefs.SetInt("Character_2", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_2", 1);
        PanelReward.SetActive(true);
        rewardManager.SetPurchase("Character_2","获得新商品");
        PayPage.SetActive(false);
    }
    public void VideoSkin3()
    {
        CallVideoSkin3();
    }
    public void CallVideoSkin3()
    {
        PlayerPrefs.SetInt("Character_3", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_3", 1);
        PanelReward.SetActive(true);
        rewardManager.SetPurchase("Character_3", "获得新商品");
        PayPage.SetActive(false);
    }
    public void VideoSkin6()
    {
        CallVideoSkin6();
    }
    public void CallVideoSkin6()
    {
        PlayerPrefs.SetInt("Character_6", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_6", 1);
        PanelReward.SetActive(true);
        rewardManager.SetPurchase("Character_6", "获得新商品");
        PayPage.SetActive(false);
    }
    public void FreeCoin()
    {
        // FreeCoinSuccess is passed as the callback, so the 100 coins and the button hiding happen
        // only when that call invokes it.
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddCoins, FreeCoinSuccess);
    }
    public void FreeCoinSuccess()
    {
        GameManager.Instance.GetCoins(100);
        FreeNoCion.SetActive(false);
    }
    
    public void ButtonShowChapin()
    {
        Debug.Log("ButtonShowChapin");
    }
    public void KeFu()
    {
        AndroidTool.single.KeFu();
    }
}
