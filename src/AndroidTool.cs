using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 安卓相关的Tool工具(调用Android的方法)
/// </summary>
public class AndroidTool : MonoBehaviour
{
    public delegate void AdCallBack();
    static AndroidTool _single;

    private static string objName = "AndroidObj";
    private static string videoAdMethod = "GameVideo1";
    private static string nativeAdMethod = "YuanSheng1";
    private static string interstitialAdMethod = "YuanSheng2";
    private static string splashAdMethod = "KaiPing";


    AndroidJavaClass jc;
    AndroidJavaObject jo;

    Dictionary<int, Delegate> actions;

    private string evaluating = "EVALUATING";

    public static AndroidTool single
    {
        get
        {
            if (_single == null)
            {
                GameObject ad = new GameObject(objName);
                _single = ad.AddComponent<AndroidTool>();
                DontDestroyOnLoad(ad);
            }
            return _single;
        }
    }

    void Awake()
    {
        actions = new Dictionary<int, Delegate>();
        foreach (var index in Enum.GetValues(typeof(AndroidToolEnum)))
        {
            actions.Add((int)index, null);
        }
        
        jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
    }

    //注册委托事件并播放视频广告
    public void CallAdEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        actions[(int)type] = callBack;
        PlayVideoAd(type);
    }


    void PlayVideoAd(AndroidToolEnum type = AndroidToolEnum.None)
    {
        int iType = (int)type;
        Debug.Log(string.Format("视频广告{0}", type));
        jo.Call(videoAdMethod, iType.ToString());
    }
    
    public void ShowNativeAd()
    {
        Debug.Log("原生1");
        jo.Call(nativeAdMethod);
    }
    
    public void ShowInterstitialAd()
    {
        Debug.Log("原生2");
        jo.Call(interstitialAdMethod);
    }
    
    public void ShowSplashAd()
    {
        Debug.Log("开屏");
        jo.Call(splashAdMethod);
    }

    /// <summary>
    /// 客服
    /// </summary>
    public void KeFu()
    {
#if UNITY_ANDROID
        Debug.Log("Kefu");
jo.Call("KeFu");
#endif
    }

    /// <summary>
    /// 跳转到更多游戏界面
    /// </summary>
    public void MoreGame()
    {
#if UNITY_ANDROID
        Debug.Log("MoreGame");
jo.Call("MoreGame");

#endif
    }


    void AdSuccessCallBack(string iStr = "0")
    {
        int iType = int.Parse(iStr);
        if (actions[iType] == null)
        {
            throw new Exception(string.Format("此委托没有数据{0}", (AndroidToolEnum)iType));
        }
        ((AdCallBack)actions[iType])();
    }

    //删除委托事件
    public void RemoveEvent(AndroidToolEnum type, AdCallBack callBack)
    {
        actions[(int)type] = (AdCallBack)actions[(int)type] - callBack;
    }


	
}
