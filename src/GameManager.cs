/*
 * Keeps the coin and score totals in PlayerPrefs under "coins" and "score", shows them in two
 * texts, and starts map scenes through LoadScene after storing the enemy count under
 * "numberOfEnemies". On the first run it writes the inspector defaults; later runs load the saved
 * values instead. A button sets the "IsLock" flag through AndroidTool.CallAdEvent, so LockHard
 * runs only when AndroidTool.AdSuccessCallBack is invoked with the LockHard enum's number.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameManager : MonoBehaviour
{
    public int coins = 100;
    public static GameManager Instance { get; set; }
    public Button lockpannel;
    private LoadScene loadScene;

    void Start()
    {
        AndroidTool.single.ShowSplashAd();
        Instance = this;
        loadScene = FindObjectOfType<LoadScene>();
        // GetInt returns 0 for a missing key, so a fresh install takes this branch once and then
        // sets "first" to 1.
        if(PlayerPrefs.GetInt("first") == 0)
        {
            PlayerPrefs.SetInt("score", score);
            PlayerPrefs.SetInt("coins", coins);
            PlayerPrefs.SetInt("first", 1);
        }
        else
        {
            score = PlayerPrefs.GetInt("score");
            coins = PlayerPrefs.GetInt("coins");
        }

        UpdateScoreCoin();
        lockpannel.onClick.AddListener(delegate ()
        {
            AndroidTool.single.CallAdEvent(AndroidToolEnum.LockHard, LockHard);

        });

        if (PlayerPrefs.GetInt("IsLock") == 1)
        {
            lockpannel.gameObject.SetActive(false);
        }
    }


    void LockHard()
    {
        PlayerPrefs.SetInt("IsLock", 1);
        lockpannel.gameObject.SetActive(false);
    }
    


    public int score;
    public Text scoretext;
    public Text coinstext;

   

    public void UpdateScoreCoin()
    {
        // Values are reloaded from PlayerPrefs, so callers must save before calling, as Buyitems
        // and GetCoins do.
        score = PlayerPrefs.GetInt("score");
        coins = PlayerPrefs.GetInt("coins");

        scoretext.text = score + "";
        coinstext.text = coins + "";
    }
    public void Buyitems(int price)
    {
        coins -= price;

        PlayerPrefs.SetInt("coins", coins);
        UpdateScoreCoin();
    }
    public void GetCoins(int price)
    {
        coins += price;

        PlayerPrefs.SetInt("coins", coins);
        UpdateScoreCoin();
    }
    public void loadSmalMap(int number)
    {
        PlayerPrefs.SetInt("numberOfEnemies", number);
        loadScene.LoadButton("Demo");
    }
    public void loadGianMap(int number)
    {
        PlayerPrefs.SetInt("numberOfEnemies", number);
        loadScene.LoadButton("SWS_IslandDemo");
    }

    public void MoreGame()
    {
        AndroidTool.single.MoreGame();
    }

    public void KeFu()
    {
        AndroidTool.single.KeFu();
    }


}
