/*
 * Runs a seven-day sign-in reward panel. On Start it reads each day's saved claim state (0 locked,
 * 1 claimable, anything else claimed) to set that day's three UI variants. If CheckLastLogIn
 * reports a new day, it opens the panel when flagged, increments and saves the login count and
 * today's date, and unlocks the day slot matching the count. The GetBonus buttons mark a slot
 * claimed and stage the reward through LoadJiangliUI. videoCallBack can double the staged
 * diamonds, and CloseUI finally adds them to the saved balance.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DailyBonusManager : MonoBehaviour
{

    /// <summary>
    /// Set in Awake so other scripts can reach the active manager.
    /// </summary>
    public static DailyBonusManager instance;
    /// <summary>
    /// 长连签到UI
    /// </summary>
    public GameObject _DailyBonusUI;

    /// <summary>
    ///七天签到图标钻石
    /// </summary>
    public Sprite _Diamond;
    /// <summary>
    /// 七天签到的名字列表
    /// </summary>
    public List<Text> _InfoNameList;
    /// <summary>
    /// 七天签到的数量列表
    /// </summary>
    public List<Text> _InfoNumList;

    /// <summary>
    /// 钻石文本
    /// </summary>
    public Text DiamondText;

    /// <summary>
    /// 宝箱图片
    /// </summary>
    public GameObject _OpenboxUI;
    /// <summary>
    /// 奖励图片
    /// </summary>
    public GameObject _JiangliUI;
    /// <summary>
    /// 领取奖励的钻石数量
    /// </summary>
    public Text _JiangliDiamondNum;
    /// <summary>
    /// Diamonds staged by the last GetBonus call; only added to the saved balance when CloseUI
    /// runs.
    /// </summary>
    private int _JiangliZuanshiNum = 0;
    /// <summary>
    /// Set by videoCallBack and cleared by CloseUI, so doubling applies to one claim only.
    /// </summary>
    private bool isDoubleDiamond = false;

    /// <summary>
    /// 最后登录时间
    /// </summary>
    private const string lastLogIn = "LastLogIn";
    /// <summary>
    /// 登录次数
    /// </summary>
    private int _logInNum;

    /// <summary>
    /// 是否第一次进入游戏
    /// </summary>
    private int _isFirstGame;

    /// <summary>
    /// 签到信息
    /// </summary>
    private LoginEveryDayInfo _LoginEveryDayInfo;

    /// <summary>
    /// 七天签到未领取UI
    /// </summary>
    public List<GameObject> _SuoUI = new List<GameObject>();
    /// <summary>
    /// 七天签到可领取UI
    /// </summary>
    public List<GameObject> _LingquUI = new List<GameObject>();
    /// <summary>
    /// 七天签到已领取UI
    /// </summary>
    public List<GameObject> _YilingUI = new List<GameObject>();

    /// <summary>
    /// 七天签到展示的汽车图片
    /// </summary>
    public List<Image> _CarImageList = new List<Image>();

    /// <summary>
    /// 七天签到展示的汽车图片雪碧图
    /// </summary>
    public List<Sprite> _CarSprite = new List<Sprite>();

    private void Awake()
    {
        instance = this;
    }
    void Start()
    {
         // Defaults to 1, so a first install with no saved date also opens the panel.
         _isFirstGame= PlayerPrefs.GetInt("FirstGame", 1);
        _DailyBonusUI.SetActive(false);
        _OpenboxUI.SetActive(false);
        _JiangliUI.SetActive(false);
        _logInNum = PlayerPrefs.GetInt("LogInNum", 0);
        
        // Restores each slot's saved state before today's unlock, so earlier unclaimed or claimed
        // days keep their look.
        for (int i=0;i<7;i++)
        {
            _LoginEveryDayInfo = LoginEveryLocalData.instance.GetData(i);
            if(_LoginEveryDayInfo.Have== 0)
            {
                _SuoUI[i].SetActive(true);
                _LingquUI[i].SetActive(false);
                _YilingUI[i].SetActive(false);
            }
            else if (_LoginEveryDayInfo.Have== 1)
            {
                _SuoUI[i].SetActive(false);
                _LingquUI[i].SetActive(true);
                _YilingUI[i].SetActive(false);
            }
            else
            {
                _SuoUI[i].SetActive(false);
                _LingquUI[i].SetActive(false);
                _YilingUI[i].SetActive(true);
            }
        }

        // CheckLastLogIn may itself reset _isFirstGame to 1 when at least a day has passed, which
        // is why the panel opens here on each new day.
        if (CheckLastLogIn() == 1)
        {
            if (_isFirstGame == 1)
            {
                _DailyBonusUI.SetActive(true);//刷新长连签到ui
                _isFirstGame = 0;
                PlayerPrefs.SetInt("FirstGame", _isFirstGame);
            }
            _logInNum += 1;
            Debug.LogError(_logInNum + "保存的天数////////////////");
            PlayerPrefs.SetInt("LogInNum", _logInNum);
            // Stored without dashes as yyyyMMdd; CheckLastLogIn relies on this fixed eight-digit
            // layout when slicing it back apart.
            PlayerPrefs.SetString(lastLogIn, System.DateTime.Now.ToString("yyyy-MM-dd").Replace("-", string.Empty));
            // Remainders 1 to 6 map to slots 0 to 5. For example, a count of 8 gives 8 % 7 = 1 and
            // unlocks slot 0. A remainder of 0 matches no slot here.
            for (int i = 0; i < 7; i++)
            {
                if (i + 1 == _logInNum % 7)
                {
                    Debug.LogError(_logInNum + "------------");
                    _SuoUI[i].SetActive(false);
                    _LingquUI[i].SetActive(true);
                    _YilingUI[i].SetActive(false);
                    LoginEveryLocalData.instance.GetData(i).Have = 1;
                    LoginEveryLocalData.instance.SetData();
                }
            }
            // Covers counts 7, 14, 21 and so on, where the remainder is 0 and the loop above
            // matched nothing, by unlocking the last slot.
            if (_logInNum % 7 == 0)
            {
                Debug.LogError("第七天签到。。。。。。。");
                _SuoUI[6].SetActive(false);
                _LingquUI[6].SetActive(true);
                _YilingUI[6].SetActive(false);
                LoginEveryLocalData.instance.GetData(6).Have = 1;
                LoginEveryLocalData.instance.SetData();
            }
        }
    }


    /// <summary>
    /// 检查上次登录时间
    /// -1则错误  0则同一天  1则大于等于1天
    /// </summary>
    /// <returns></returns>
    public int CheckLastLogIn()
    {
        // Returns 1 when no date is saved, 0 for the same day, 1 after one or more days and -1
        // when the clock reads earlier than the saved date.
        int code = 0;
        string lastLogInTime = PlayerPrefs.GetString(lastLogIn, string.Empty);
        if (lastLogInTime.CompareTo(string.Empty) == 0)
        {
            code = 1;
        }
        else
        {
            // 上次登录时间
            int lastLogIn_year = int.Parse(lastLogInTime.Remove(4));
            int lastLogIn_month = int.Parse(lastLogInTime.Remove(0, 4).Remove(2));
            int lastLogIn_day = int.Parse(lastLogInTime.Remove(0, 6));
            System.DateTime lastLogInDateTime = new System.DateTime(lastLogIn_year, lastLogIn_month, lastLogIn_day);
            //today
            System.DateTime now = System.DateTime.Now;

            // The saved date is midnight while now carries the time of day, so the whole-day
            // difference is 0 all through the saved day and reaches 1 from the next midnight.
            int ret = (now - lastLogInDateTime).Days;
            if (ret == 0)
            {
                code = 0;
            }
            else if (ret >= 1)
            {
                code = 1;
                // Side effect: saves FirstGame as 1 so Start shows the panel for this new day.
                _isFirstGame = 1;
                PlayerPrefs.SetInt("FirstGame", _isFirstGame);
            }
            else
            {
                code = -1;
            }
        }
        return code;
    }

    /// <summary>
    /// Shows the box for 1.5 s, swaps it for the reward panel, then plays the sound 0.5 s later.
    /// </summary>
    IEnumerator LoadJiangliUI()
    {
        _OpenboxUI.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        _OpenboxUI.SetActive(false);
        _JiangliUI.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlayAudioEffectA("kai-qi-bao-xiang-yin-xiao");
    }
    public void GetDoubleDiamond()
    {
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao");
        Debug.Log("视频" + transform.name + "DailyBonusManager");
        // Once doubling is granted, further presses do nothing until CloseUI clears the flag.
        if (!isDoubleDiamond)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The argument is this object's name with "DailyBonusManager" appended.
            jo.Call("showVideo", transform.name + "DailyBonusManager");
        }
    }
    public void CloseUI()
    {
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao");
        // Example: a balance of 300 with 50 staged and doubling granted saves 400, and 350 without
        // doubling. MoveDiamond receives both values.
        int before = PlayerPrefs.GetInt("Diamond", 0);
        int after = before;
        if (isDoubleDiamond)
        {
            after += _JiangliZuanshiNum * 2;
        }
        else
        {
            after += _JiangliZuanshiNum;
        }
        PlayerPrefs.SetInt("Diamond", after);
        isDoubleDiamond = false;
        _JiangliUI.SetActive(false);
        MainManager.instance.MoveDiamond(before, after);
        _DailyBonusUI.SetActive(false);
    }


    /// <summary>
    /// Each GetBonus1 to GetBonus6 handles one slot (index 0 to 5): it marks the slot claimed (Have
    /// = 2), stages that day's Number as the diamond reward, saves, and starts the box animation.
    /// </summary>
    public   void GetBonus1()
    {
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");
        
        StartCoroutine(LoadJiangliUI());
        _SuoUI[0].SetActive(false);
        _LingquUI[0].SetActive(false);
        _YilingUI[0].SetActive(true);
        _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(0).Number;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        LoginEveryLocalData.instance.GetData(0).Have = 2;
        LoginEveryLocalData.instance.SetData();

    }
    public  void GetBonus2()
    {
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");

        StartCoroutine(LoadJiangliUI());
        _SuoUI[1].SetActive(false);
        _LingquUI[1].SetActive(false);
        _YilingUI[1].SetActive(true);
        _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(1).Number;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        LoginEveryLocalData.instance.GetData(1).Have = 2;
        LoginEveryLocalData.instance.SetData();
    }
    public  void GetBonus3()
    {
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");

        StartCoroutine(LoadJiangliUI());
        _SuoUI[2].SetActive(false);
        _LingquUI[2].SetActive(false);
        _YilingUI[2].SetActive(true);
        _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(2).Number;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        LoginEveryLocalData.instance.GetData(2).Have = 2;
        LoginEveryLocalData.instance.SetData();
    }
    public  void GetBonus4()
    {
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");

        StartCoroutine(LoadJiangliUI());
        _SuoUI[3].SetActive(false);
        _LingquUI[3].SetActive(false);
        _YilingUI[3].SetActive(true);
        _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(3).Number;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        LoginEveryLocalData.instance.GetData(3).Have = 2;
        LoginEveryLocalData.instance.SetData();
    }
    public  void GetBonus5()
    {
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");

        StartCoroutine(LoadJiangliUI());
        _SuoUI[4].SetActive(false);
        _LingquUI[4].SetActive(false);
        _YilingUI[4].SetActive(true);
        _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(4).Number;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        LoginEveryLocalData.instance.GetData(4).Have = 2;
        LoginEveryLocalData.instance.SetData();
    }
    public  void GetBonus6()
    {
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");

        StartCoroutine(LoadJiangliUI());
        _SuoUI[5].SetActive(false);
        _LingquUI[5].SetActive(false);
        _YilingUI[5].SetActive(true);
        _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(5).Number;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        LoginEveryLocalData.instance.GetData(5).Have = 2;
        LoginEveryLocalData.instance.SetData();
    }
    public  void GetBonus7()
    {
        Debug.LogError("领取第七天奖励。。。。。。。。");
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao");
        StartCoroutine(LoadJiangliUI());

        _SuoUI[6].SetActive(false);
        _LingquUI[6].SetActive(false);
        _YilingUI[6].SetActive(true);
        // Reset first so the car-unlock branches stage no diamonds.
        _JiangliZuanshiNum = 0;
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
        // Integer division picks the reward: counts 7 to 13 give 1, 14 to 20 give 2, and every
        // other count, including 21 and above, falls to the diamond branch.
        if(_logInNum/7== 1)
        {
            for(int i=0;i<3;i++)
            {
                // All three display slots show the same car sprite and the name of entry 3 of
                // LocalData.
                _CarImageList[i].sprite= _CarSprite[1];
                _InfoNameList[i].text = "解锁车型";
                _InfoNumList[i].text = LocalData.instance.GetData(3).Name;
            }
            LocalData.instance.GetData(3).IsHave[0] = 1;
            // Start has already saved today's date, so on the same day this returns 0 and the
            // reward callback fires.
            if(CheckLastLogIn()==0)
            {
                ShowAdTool._instance.CallbackEvent((int)RewardGetType.DailyTag);
                Debug.LogError("解锁一次车辆。。。。");
            }
        }
        else if (_logInNum / 7 == 2)
        {
            for (int i = 0; i < 3; i++)
            {
                _CarImageList[i].sprite = _CarSprite[2];
                _InfoNameList[i].text = "解锁车型";
                _InfoNumList[i].text = LocalData.instance.GetData(3).Name;
            }
            LocalData.instance.GetData(3).IsHave[1] = 1;
            if (CheckLastLogIn() == 0)
            {
                ShowAdTool._instance.CallbackEvent((int)RewardGetType.DailyTag);
                Debug.LogError("解锁一次车辆。。。。");
            }
        }
        else
        {
            for (int i = 0; i < 3; i++)
            {
                _CarImageList[i].sprite = _Diamond;
                _InfoNameList[i].text = "钻石";
                _InfoNumList[i].text = "X1000";
            }
            // Overwrites the seventh day's saved Number with 1000 before staging it, so CloseUI
            // adds 1000, or 2000 when doubled.
            LoginEveryLocalData.instance.GetData(6).Number = 1000;
            _JiangliZuanshiNum = LoginEveryLocalData.instance.GetData(6).Number;
            _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum;
            // This branch also sets IsHave[2] on entry 3, alongside the diamonds.
            LocalData.instance.GetData(3).IsHave[2] = 1;
            if (CheckLastLogIn() == 0)
            {
                ShowAdTool._instance.CallbackEvent((int)RewardGetType.DailyTag);
                Debug.LogError("解锁一次车辆。。。。");
            }
        }
        // Saves the IsHave flags changed above before the slot state is saved as claimed.
        LocalData.instance.SetData();

        LoginEveryLocalData.instance.GetData(6).Have = 2;
        LoginEveryLocalData.instance.SetData();
    }

    public void videoCallBack()
    {
        Debug.Log("视频回调");
        // Only the label and flag change here; the doubled amount is written to the balance in
        // CloseUI.
        _JiangliDiamondNum.text = "钻石 x" + _JiangliZuanshiNum*2;
        isDoubleDiamond = true;
    }
}
