/*
 * Runs the main menu scene. Start restores saved diamonds, level, experience and the music and
 * sound switches from PlayerPrefs into the UI, starts the background music and shows one random
 * background. Button handlers open and close panels with a click sound and save audio settings.
 * Audio state is kept twice: as 1 or 0 under the "MusicIsOn" and "SoundIsOn" keys, and in the
 * public bools, and the toggle methods update both. The visible button of each pair is the
 * opposite of the state, so while music is on the MusicOff object is active.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using DG.Tweening;
using UnityEngine.UI;

public class MainManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake with no duplicate check, so the MainManager that awoke last is the one other
    /// scripts reach.
    /// </summary>
    public static MainManager instance;
    /// <summary>
    /// The latest count-up. A started sequence takes no more appends, so each count-up completes
    /// and kills the one before and starts a new sequence.
    /// </summary>
    Sequence mScoreSequence;

    public GameObject _DiamondMove;
    public GameObject LoadUI;   //加载界面
    public GameObject ExitUI;   //退出界面
    public GameObject TishiUI;  //提示界面

    public Text ZuanshiNum; //钻石数量
    public Text Level;  //等级

    public Slider Exp;
    /// <summary>
    /// Read with _fullExp to fill the Exp slider, e.g. 1500 of 3000 gives 0.5.
    /// </summary>
    private float _currentExp;

    public GameObject Shezhi;   //设置界面
    public GameObject MeiriJiangliUI;   //每日奖励
    public GameObject TeachUI;  //规则弹窗
    public GameObject YanfatuanduiUI;  //研发团队

    private int _Level = 1;
    private float _fullExp = 3000;

    public List<GameObject> bgBodyList = new List<GameObject>();
    private int bgIndex;

    public GameObject MusicOn;  //音乐开
    public GameObject MusicOff; //音乐关
    public GameObject SoundOn;    //声音开
    public GameObject SoundOff;   //声音关

    public Slider SourceSlider;
    /// <summary>
    /// Master volume read from the "value" key, default 1.
    /// </summary>
    float value;

    public float CurrentMusicValue = 1; //当前音乐值
    public float CurrentSoundValue = 1; //当前音效值

    /// <summary>
    /// Raw saved switches: 1 means on and any other value means off.
    /// </summary>
    int musicOn = 1;
    int soundOn = 1;

    public bool MusicIsOn = true;  //当前音乐开启
    public bool SoundIsOn = true;  //当前音效开启


    private void Awake()
    {
        instance = this;
        // Done in Awake, so the slider holds the saved level before any Start runs.
        value = PlayerPrefs.GetFloat("value", 1);
        SourceSlider.value = value;
    }
    private void Start()
    {
        // Calls GameADprestrain on the current Android activity through Unity's Java bridge.
        AndroidJavaObject jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activityContext = jc.GetStatic<AndroidJavaObject>("currentActivity");
        activityContext.Call("GameADprestrain");  //预加载广告

        // The count in ShowAdTool grows on each visit to this scene, and only the first visit
        // (count 1) reaches the banner branch, which only prints.
        ShowAdTool._instance._Number++;
        if (ShowAdTool._instance._Number <= 1)
        {
            print("展示banner");
        }

        // Kept alive so OnDestroy and the first AddNum have a sequence to kill.
        mScoreSequence = DOTween.Sequence();
        mScoreSequence.SetAutoKill(false);

        _DiamondMove.SetActive(false);
        LoadUI.SetActive(false);
        ExitUI.SetActive(false);

        // A nonzero "isNewcar" shows the hint panel. LoadCarport writes 0, so the hint stays until
        // the carport is opened.
        if (PlayerPrefs.GetInt("isNewcar", 0) == 0)
        {
            TishiUI.SetActive(false);
        }
        else
        {
            TishiUI.SetActive(true);
        }

        ZuanshiNum.text = PlayerPrefs.GetInt("Diamond", 0).ToString();

        _Level = PlayerPrefs.GetInt("Lv", 1);
        _fullExp = PlayerPrefs.GetFloat("FullExp", 3000);
        _currentExp = PlayerPrefs.GetFloat("CurrentExp", 0);
        Level.text = _Level.ToString();
        // The slider takes the 0 to 1 fraction of the current level's experience.
        Exp.value = _currentExp / _fullExp;

        musicOn = PlayerPrefs.GetInt("MusicIsOn", 1);
        soundOn = PlayerPrefs.GetInt("SoundIsOn", 1);

        // On shows the Off button so a press turns it off, and the reverse when off.
        if (musicOn == 1)
        {
            MusicIsOn = true;
            MusicOn.SetActive(false);
            MusicOff.SetActive(true);
        }
        else
        {
            MusicIsOn = false;
            MusicOn.SetActive(true);
            MusicOff.SetActive(false);
        }

        if (soundOn == 1)
        {
            SoundIsOn = true;
            SoundOn.SetActive(false);
            SoundOff.SetActive(true);
        }
        else
        {
            SoundIsOn = false;
            SoundOn.SetActive(true);
            SoundOff.SetActive(false);
        }

        AudioManager.Instance.PlayBackground("Main-Scene-bgm", true);

        // The integer Random.Range leaves out the upper bound, so bgIndex is 0 or 1. Only the
        // first two entries can be chosen, and the list needs at least two.
        bgIndex = Random.Range(0, 2);
        foreach (var v in bgBodyList)
        {
            // The chosen background is activated and every other entry is deactivated.
            if (v == bgBodyList[bgIndex])
                v.SetActive(true);
            else
                v.SetActive(false);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Escape, which is also the Android back key, only opens the exit panel and never closes
        // it.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitUI.SetActive(true);
        }
    }
    private void OnDisable()
    {
        // Stops the background music and both effect channels whenever this menu is disabled,
        // including on scene change.
        AudioManager.Instance.StopAudioBackground();
        AudioManager.Instance.StopAudioEffectA();
        AudioManager.Instance.StopAudioEffectB();
    }
    private void OnDestroy()
    {
        mScoreSequence.Kill();
    }

    /// <summary>
    /// Starts the count-up one second after the flying diamond is shown.
    /// </summary>
    IEnumerator Wait(int oldScore, int newScore)
    {
        yield return new WaitForSeconds(1);
        AddNum(ZuanshiNum, oldScore, newScore, 1);
    }

    /// <summary>
    /// Takes the old and new totals from the caller and saves nothing. _DiamondMove is not hidden
    /// again here.
    /// </summary>
    public void MoveDiamond(int oldScore, int newScore)
    {
        _DiamondMove.SetActive(true);
        StartCoroutine(Wait(oldScore, newScore));
    }

    /// <summary>
    /// Tweens a float from mOldScore to newScore over time seconds and writes each step into t.
    /// </summary>
    void AddNum(Text t, int mOldScore, int newScore, float time)
    {
        AudioManager.Instance.PlayAudioEffectA("shu-zi-gun-dong-yin-xiao");

        // Values are floored so the text shows whole gems, e.g. 12.7 shows 12; an earlier count
        // still running jumps to its end first.
        mScoreSequence.Kill(true);
        mScoreSequence = DOTween.Sequence();
        mScoreSequence.Append(DOTween.To(value => {
            t.text = Mathf.Floor(value) + string.Empty;
        }, mOldScore, newScore, time));
    }

    /// <summary>
    /// Applies the slider to both channels and saves it under three keys. A channel that is
    /// switched off is then forced back to 0, so moving the slider does not unmute it. The saved
    /// Current values are what OpenMusic and OpenSound restore.
    /// </summary>
    public void SetSource()
    {
        AudioManager.Instance.SetAudioBackgroundVolumns(SourceSlider.value);
        AudioManager.Instance.SetAudioEffectVolumns(SourceSlider.value);

        PlayerPrefs.SetFloat("value", SourceSlider.value);
        PlayerPrefs.SetFloat("CurrentMusicValue", SourceSlider.value);
        PlayerPrefs.SetFloat("CurrentSoundValue", SourceSlider.value);

        int m = PlayerPrefs.GetInt("MusicIsOn", 1);
        if (m != 1)
        {
            AudioManager.Instance.SetAudioBackgroundVolumns(0);
        }
        int s = PlayerPrefs.GetInt("SoundIsOn", 1);
        if (s != 1)
        {
            AudioManager.Instance.SetAudioEffectVolumns(0);
        }
    }

    /// <summary>
    /// Turns both channels on at full volume and sets the slider to 1, but writes none of the
    /// volume keys itself.
    /// </summary>
    public void ResetSource()
    {
        PlayerPrefs.SetInt("MusicIsOn", 1);
        MusicIsOn = true;
        AudioManager.Instance.SetAudioBackgroundVolumns(1f);
        MusicOn.SetActive(false);
        MusicOff.SetActive(true);

        PlayerPrefs.SetInt("SoundIsOn", 1);
        SoundIsOn = true;
        AudioManager.Instance.SetAudioEffectVolumns(1f);
        SoundOn.SetActive(false);
        SoundOff.SetActive(true);

        SourceSlider.value = 1;
    }

    //第一次开始游戏
    public void LoadGame()
    {
        LoadUI.SetActive(true);
        // The count is raised and saved on every call, so event 27 fires only when it first
        // reaches 1.
        int startTimes = PlayerPrefs.GetInt("StartTimes", 0);
        startTimes += 1;
        if(startTimes == 1)
        {
            ShowAdTool._instance.CallbackEvent(27);
            Debug.LogError("第一次开始游戏。。。");
        }
        PlayerPrefs.SetInt("StartTimes", startTimes);
    }
    //第一次进入车库
    public void LoadCarport()
    {
        // The flag is cleared first. LoadScene only swaps scenes at the end of the frame, so the
        // lines below still run.
        PlayerPrefs.SetInt("isNewcar", 0);
        SceneManager.LoadScene("Carport");

        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);

        // Event 31 is sent only when CheckLastLogIn returns 0.
        if(DailyBonusManager.instance.CheckLastLogIn() == 0)
        {
            Debug.LogError("点击一次车库。。。");
            ShowAdTool._instance.CallbackEvent(31);
        }

    }
    /// <summary>
    /// Each Show and Close pair toggles one panel and plays click effect B.
    /// </summary>
    public void ShowShezhi()
    {
        Shezhi.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }
    public void CloseShezhi()
    {
        Shezhi.SetActive(false);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }
    public void ShowMeiriJiangli()
    {
        MeiriJiangliUI.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }
    public void CloseMeiriJiangli()
    {
        MeiriJiangliUI.SetActive(false);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }

    public void ShowTeachUI()
    {
        TeachUI.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }
    public void CloseTeachUI()
    {
        TeachUI.SetActive(false);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }

    //研发团队
    public void ShowYanfaUI()
    {
        YanfatuanduiUI.SetActive(true);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }
    public void CloseYanfaUI()
    {
        YanfatuanduiUI.SetActive(false);
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }




    public void OpenMusic()
    {
        MusicIsOn = true;
        PlayerPrefs.SetInt("MusicIsOn", 1);
        // Restores the volume that SetSource or CloseMusic saved, default 1.
        CurrentMusicValue = PlayerPrefs.GetFloat("CurrentMusicValue", 1);
        AudioManager.Instance.SetAudioBackgroundVolumns(CurrentMusicValue);
        MusicOff.SetActive(true);
        MusicOn.SetActive(false);
    }
    public void CloseMusic()
    {
        MusicIsOn = false;
        PlayerPrefs.SetInt("MusicIsOn", 0);
        // Saves the "AudioBackgroundVolumns" value (default 1) as CurrentMusicValue so OpenMusic
        // can bring it back after muting to 0.
        CurrentMusicValue = PlayerPrefs.GetFloat("AudioBackgroundVolumns", 1);
        PlayerPrefs.SetFloat("CurrentMusicValue", CurrentMusicValue);
        AudioManager.Instance.SetAudioBackgroundVolumns(0);
        MusicOff.SetActive(false);
        MusicOn.SetActive(true);
    }

    public void OpenSound()
    {
        SoundIsOn = true;
        PlayerPrefs.SetInt("SoundIsOn", 1);
        CurrentSoundValue = PlayerPrefs.GetFloat("CurrentSoundValue", 1);
        AudioManager.Instance.SetAudioEffectVolumns(CurrentSoundValue);
        SoundOff.SetActive(true);
        SoundOn.SetActive(false);
    }
    public void CloseSound()
    {
        SoundIsOn = false;
        PlayerPrefs.SetInt("SoundIsOn", 0);
        // Same as CloseMusic, but for the effect channel under the "AudioEffectVolumns" key.
        CurrentSoundValue = PlayerPrefs.GetFloat("AudioEffectVolumns", 1);
        PlayerPrefs.SetFloat("CurrentSoundValue", CurrentSoundValue);
        AudioManager.Instance.SetAudioEffectVolumns(0);
        SoundOff.SetActive(false);
        SoundOn.SetActive(true);
    }



}
