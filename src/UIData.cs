/*
 * Keeps one object alive across scene loads that holds a pending SkinType and VideoType, and turns
 * them into a reward when Call runs. A matched VideoType goes to Strategy, to ItemsShop panels
 * found by name, to GameManager coins or to the Player's health, and is then cleared. Awake also
 * deletes two PlayerPrefs keys the first time it runs on a new calendar day.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using CoverShooter;
using AndroidPay;
using System;

public class UIData : MonoBehaviour
{
    public static UIData _Instance;
    public static AndroidJavaObject s_jo;
    public string SkinType;
    public string VideoType;
    // Start is called before the first frame update
    void Awake()
    {
        // The first instance survives scene changes and a later copy destroys its own object, but
        // Destroy only takes effect at the end of the frame, so the rest of Awake still runs for
        // that copy.
        if (_Instance == null)
        {
            DontDestroyOnLoad(this.gameObject);
            _Instance = this;
        }
        else
        {
            if (_Instance != this)
            {
                Destroy(this.gameObject);
            }
        }
        AndroidSingle();
        print("awake");
        if (isNewDay())
        {
            print("新的一天");
            PlayerPrefs.DeleteKey("HeiBao");
            PlayerPrefs.DeleteKey("Image");
        }
    }

    public void AndroidSingle()
    {
        
    }
    public void ShowAd()
    {
        
    }
    public void NOShowAd()
    {
        
    }
    public void ShowVideoAD(string id)
    {
    }
    public static bool isNewDay()
    {
        // AllDay collects every date seen so far, joined by "/". Only the first call on a given
        // day finds its date missing, records it and returns true, and a later Awake that day
        // returns false.
        if (!PlayerPrefs.GetString("AllDay").Contains(DateTime.Now.ToLongDateString()))
        {
            PlayerPrefs.SetString("AllDay", PlayerPrefs.GetString("AllDay") + "/" + DateTime.Now.ToLongDateString());

            return true;
        }
        return false;
    }
    public void HuaWeiHandle()
    {
    }
    public void Addmoney(int num)
    {
        GameManager.Instance.GetCoins(num);
    }
    public void CallSkin()
    {

        // GameObject.Find only returns active objects, so the chosen panel must be open when this
        // runs.
        if(SkinType == "C")
        {
            GameObject.Find("PanelCharacterCloats").GetComponent<ItemsShop>().Video();
            SkinType = null;
        }
        else
        {
            GameObject.Find("PanelItems").GetComponent<ItemsShop>().Video();
            SkinType = null;
        }
      
    }
    public void CallPay()
    {
        PlayerPrefs.SetInt("Character_2", 1);
        PlayerPrefs.SetInt("SM_Chr_Attach_2", 1);
        // Strategy._Instance must exist here; its CallPay sets the same flags again and opens the
        // reward panel.
        Strategy._Instance.CallPay();
        GameObject.Find("PanelCharacterCloats").GetComponent<ItemsShop>().PayHuawei();
        GameObject.Find("PanelItems").GetComponent<ItemsShop>().PayHuawei();
    }

    public void Call()
    {

        // Every matched case clears VideoType, so a repeated Call does nothing, while an unmatched
        // value is left in place.
        switch (VideoType)
        {
            case "12345":
                CallSkin();
                VideoType = "";
                break;
            case "1":
                
                VideoType = "";
                break;
            case "3":
                Strategy._Instance.CallVideoSkin3();
                VideoType = "";
                break;
            case "6":
                Strategy._Instance.CallVideoSkin6();
                VideoType = "";
                break;
            case "8":
                //添加金币
                Addmoney(100);
                Strategy._Instance.FreeNoCion.SetActive(false);
                VideoType = "";
                break;
            case "9":
                GameObject player = GameObject.Find("Player");
                if (player != null)
                {
                    player.GetComponent<CharacterHealth>().Health = 500;
                }
                VideoType = "";
                break;
            default:
                break;
        }


        
    }
    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.M))
        {
            // Deleting every key also removes AllDay, so the next isNewDay call reports a new day.
            PlayerPrefs.DeleteAll();
        }
        if (Input.GetKeyDown(KeyCode.L))
        {
            GameObject player = GameObject.Find("Player");
            if (player != null)
            {
                player.GetComponent<CharacterHealth>().Health = 500;
            }
        }
    }
}
