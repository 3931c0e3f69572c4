/*
 * Runs one match. It reads the enemy count that GameManager saved, counts kills and other enemy
 * deaths, and ends the match once no enemies remain by hiding input, showing the finish panel and
 * adding the match rewards to the saved coins and score. It also drives a continue prompt whose
 * button becomes usable three seconds after it is shown, and a refill that raises EnergyBar in
 * steps. Unlocking the gun and restoring health both go through AndroidTool.CallAdEvent.
 */
using UnityEngine;
using UnityEngine.UI;
using CoverShooter;

public class GamePlayManager : MonoBehaviour
{
    public GameObject input;
    int numberOfEnemies;
    int numberOfEnemiesMax;
    public bool isFineshed;
    public GameObject finishPanel;

    public int Killed;
    public Text enemiesAlive;
    public Text enemiesMax;
    public Text Killed1;
    public Text KilledText;
    public Text playerKilled;
    public int coins;
    public int score;
    public Text coinstext;
    public Text scoretext;

    public Slider EnergyBar;

    public Animator anim;


    public GameObject Tips;
    public GameObject TipsBig;
    public Button ContiniuBtn;
    public Button LockGunBtn;
    private float AllTime = 20;
    private float BtnTime = 3;

    void Start()
    {
        numberOfEnemies = PlayerPrefs.GetInt("numberOfEnemies");
        numberOfEnemiesMax = PlayerPrefs.GetInt("numberOfEnemies");
        enemiesAlive.text = numberOfEnemies + "";
        enemiesMax.text = numberOfEnemiesMax + "";

        LockGunBtn.onClick.AddListener(delegate ()
        {
            AndroidTool.single.CallAdEvent(AndroidToolEnum.LockGun, LockGunBack);
        });

        if (PlayerPrefs.GetInt("IsLockGun") == 1)
        {
            LockGunBtn.gameObject.SetActive(false);
        }
    }

    void LockGunBack()
    {
        LockGunBtn.gameObject.SetActive(false);
        PlayerPrefs.SetInt("IsLockGun", 1);
    }


    private void Update()
    {
        // BtnTime counts down only while TipsBig is visible. Once it reaches 0, the continue
        // button stays interactable until ContiniuGame resets the timer to 3.
        if (TipsBig.activeSelf)
        {
            BtnTime -= Time.deltaTime;
        }


        if (BtnTime <= 0)
        {
            ContiniuBtn.interactable = true;
        }



    }


    public void XsTipsBig()
    {
        TipsBig.SetActive(true);
        AndroidTool.single.ShowNativeAd();
    }

    bool IsAddEnergy = false;
    float energyTime = 0;
    int energySteps = 0;




    private void FixedUpdate()
    {
        if (IsAddEnergy)
        {
            // ContiniuGame sets the bar to 0.25. Each full second then adds another 0.25, and the
            // refill stops after three steps, so the bar reaches 1.0 in about three seconds.
            energyTime += Time.deltaTime;
            if (energyTime >= 1)
            {
                EnergyBar.value += 0.25f;
                // Resetting to 0 instead of subtracting 1 drops any time beyond the full second.
                energyTime = 0;
                energySteps++;
                AllTime += 5;
            }
            if (energySteps >= 3)
            {
                IsAddEnergy = false;
                energySteps = 0;
            }
        }
    }

    public void ContiniuGame()
    {
        Tips.SetActive(false);
        TipsBig.SetActive(false);
        ContiniuBtn.interactable = false;
        BtnTime = 3;
        EnergyBar.value = 0.25f;
        AllTime = 5;
        IsAddEnergy = true;
    }

    public void addKilled()
    {
        // addKilled counts a player kill and removes one enemy, while EnemiesDeath only removes
        // one. Only Killed drives the reward.
        Killed++;
        numberOfEnemies--;
        KilledText.text = Killed + "";
        Killed1.text = Killed + "";
        playerKilled.text = Killed + "";
        enemiesAlive.text = numberOfEnemies + "";
        GameIsFinish();
    }

    public void EnemiesDeath()
    {
        numberOfEnemies--;
        enemiesAlive.text = numberOfEnemies + "";
        GameIsFinish();
    }

    public void GameIsFinish()
    {
        Debug.Log("GameIsFinish");
        // Ends the match once, when no enemies remain and it has not finished yet.
        if (numberOfEnemies <= 0 && isFineshed == false)
        {
            input.SetActive(false);
            finishPanel.SetActive(true);
            AndroidTool.single.ShowInterstitialAd();
            GetCoins();

            isFineshed = true;
            print("死亡");
        }
    }

    public void GetCoins()
    {
        int savedScore = PlayerPrefs.GetInt("score");
        int savedCoins = PlayerPrefs.GetInt("coins");

        // Example: 7 kills show 70 coins and 700 score for this match. Saved totals of 100 coins
        // and 500 score then become 170 and 1200.
        coins = Killed * 10;
        score = Killed * 100;

        coinstext.text = coins + "";
        scoretext.text = score + "";

        coins += savedCoins;
        score += savedScore;

        PlayerPrefs.SetInt("coins", coins);
        PlayerPrefs.SetInt("score", score);
    }



    public void PauseGame()
    {
        AndroidTool.single.ShowNativeAd();
        // 0.01 instead of 0 keeps time crawling. Next restores it to 1.
        Time.timeScale = .01f;
    }

    public void Next()
    {
        Time.timeScale = 1f;
    }

    public void AddHealth()
    {
        AndroidTool.single.CallAdEvent(AndroidToolEnum.AddHealth, AddHealthSuccess);
    }

    public void AddHealthSuccess()
    {
        // The lookup is by the exact name "Player". If no such object exists, the callback does
        // nothing.
        GameObject player = GameObject.Find("Player");
        if (player != null)
        {
            player.GetComponent<CharacterHealth>().Health = 500;
        }

    }

    public void ButtonShowChapin()
    {
        AndroidTool.single.ShowInterstitialAd();
    }
}
