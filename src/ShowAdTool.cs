#if UNITY_ANDROID && !UNITY_EDITOR
#define UNITY_ANDROID_PLUGIN
#endif
using System;
using System.Runtime.InteropServices;
using UnityEngine;

public class ShowAdTool : MonoBehaviour
{
    public int _Number;
    public static ShowAdTool _instance;
    private Action VideoAdBack = null;

    [DllImport("__Internal")]
    private static extern void InitAdSdk();

    [DllImport("__Internal")]
    private static extern void ShowAd(int AdType, int AdIndex);

    [DllImport("__Internal")]
    private static extern void ChoseAd(int AdType);

    [DllImport("__Internal")]
    private static extern void vibrations();

    public AndroidJavaClass instance_JClass;

    public AndroidJavaObject instance_JObject;

    public static AndroidJavaClass SDKControl;


    private void Awake()
    {
        _instance = this;
        try
        {
            SDKControl = new AndroidJavaClass("com.cloud.sdk.controls.SDKControl");
        }
        catch (Exception e)
        {
            SDKControl = null;
            Debug.Log(e.Message);
            throw;
        }
    }

    // Start is called before the first frame update
    private void Start()
    {
        InitAdSdkUnity();
    }

    public void InitAdSdkUnity()
    {
        if (SDKControl != null)
        {
            string isUserLogin = SDKControl.CallStatic<String>("isLogin");
            Debug.LogError("showFB..." + isUserLogin);
            if ("true" == isUserLogin)
            {
            }
        }
    }

    public void ShowAdUnity(string Type, int AdIndex, Action act = null)
    {
        //广告类型 1=插屏 2=banner 3=video
        switch (Type)
        {
            case "Video":
                break;
            case "Interstitial":
                break;
            case "Banner":
                break;
            case "Splash":
                break;
        }

        if (act != null)
        {
            Debug.LogError("添加方法...");
            VideoAdBack = act;
        }

        Debug.Log("播放视频");
    }

    public void CloseAdUnity(string Type)
    {
        int AdTypeIndex = 1;
        switch (Type)
        {
            case "video":
                AdTypeIndex = 1;
                break;
            case "Interstitia":
                AdTypeIndex = 2;
                break;
            case "banner":
                AdTypeIndex = 3;
                break;
            default:
                break
                    ;
        }
    }

    //IOS返回视频类型 回来的消息是否播放结束
    public void ToUnity(string str)
    {
        Debug.LogError("IOS返回来的各种结果.." + str);
        if (str == "VideoClose")
        {
            Time.timeScale = 1;
            if (VideoAdBack != null)
            {
                Debug.LogError("返回来不为空...");
                VideoAdBack();
                VideoAdBack = null;
            }
        }

        if (str == "VideoError")
        {
            Time.timeScale = 1;
        }
    }


    //获取IOS广告版本号回调
    public void iosVersion(string str)
    {
        Debug.LogError("ios版本号..." + str);
    }

    //安卓端获取版本号
    public void getVersion()
    {
        if (SDKControl != null)
        {
            string versionName = SDKControl.CallStatic<String>("getAppVersion");
            Debug.LogError("获取到的版本号..." + versionName);
        }
    }


    public void ShowAdAndroid(string type)
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("showAd", type);
        }
    }

    public void CloseBanneAndroid(string type)
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("hideAd", type);
        }
    }

    public void CallbackEvent(int id)
    {
        if (SDKControl != null)
        {
            SDKControl.CallStatic("umStatisticsBtn", id);
        }
    }
}
