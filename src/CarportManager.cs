/*
 * Runs the carport scene's shared UI. Awake publishes a static instance so car scripts can reach
 * IsRotate, and starts the background music. Start shows the saved diamond count and restores a
 * countdown from PlayerPrefs. Each frame it opens ExitUI on Escape, runs the countdown down and
 * copies the current car name from CurrentLocalData into CarName. OnDisable saves the countdown
 * and stops all audio. Twenty Show methods leave exactly one skin panel active, and
 * JingqingqidaiUI is visible only for panels 10 to 19.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CarportManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake. Unity runs every Awake in a loaded scene before any Start, so
    /// CarMoveInCarport.Start can already use it. A second CarportManager would overwrite it.
    /// </summary>
    public static CarportManager instance;

    /// <summary>
    /// Hidden in Start and shown by Escape in Update. Nothing in this class hides it again.
    /// </summary>
    public GameObject ExitUI;
    /// <summary>
    /// Shows PlayerPrefs key Diamond, read once in Start. A later change to that key appears only
    /// when the scene loads again.
    /// </summary>
    public Text ZuanshiNum;
    /// <summary>
    /// Hidden by the Show methods for panels 0 to 9 and shown by those for panels 10 to 19.
    /// </summary>
    public GameObject JingqingqidaiUI;
    
    public GameObject JiesuoTishi1;
    public GameObject JiesuoTishi2;

    public GameObject PayUI;

    /// <summary>
    /// Twenty panels. Each Show method activates one and deactivates the other nineteen, so adding
    /// a panel means a new line in every method plus a method of its own.
    /// </summary>
    public GameObject PifuInfo0;
    public GameObject PifuInfo1;
    public GameObject PifuInfo2;
    public GameObject PifuInfo3;
    public GameObject PifuInfo4;
    public GameObject PifuInfo5;
    public GameObject PifuInfo6;
    public GameObject PifuInfo7;
    public GameObject PifuInfo8;
    public GameObject pifuInfo9;
    public GameObject pifuInfo10;
    public GameObject pifuInfo11;
    public GameObject pifuInfo12;
    public GameObject pifuInfo13;
    public GameObject pifuInfo14;
    public GameObject pifuInfo15;
    public GameObject pifuInfo16;
    public GameObject pifuInfo17;
    public GameObject pifuInfo18;
    public GameObject pifuInfo19;

  

    public Text CarName;


    

    /// <summary>
    /// CarMoveInCarport writes false in its Start and MoveUp, while Start here writes true. Unity
    /// doesn't fix the order of Start calls across objects unless Script Execution Order is set, so
    /// the value after load depends on that setting.
    /// </summary>
    public bool IsRotate = true;
    /// <summary>
    /// Seconds left on a countdown. It is loaded from OnlineTime, with 600 when the key was never
    /// saved, and written back in OnDisable.
    /// </summary>
    private float _time;


    private void Awake()
    {
        instance = this;

        // Starting the music in Awake means it begins before any Start in the scene runs.
        AudioManager.Instance.PlayBackground("Main-Scene-bgm", true);

    }
    // Start is called before the first frame update
    void Start()
    {
        // Adding an empty string turns the int into text. The default 0 is shown when Diamond was
        // never saved.
        ZuanshiNum.text = PlayerPrefs.GetInt("Diamond",0) +"";
        _time = PlayerPrefs.GetFloat("OnlineTime", 600);
        IsRotate = true;
        JingqingqidaiUI.SetActive(false);
        ExitUI.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        // GetKeyDown is true only on the frame the key goes down, so holding Escape activates
        // ExitUI once.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ExitUI.SetActive(true);
        }
        // The guard stops the countdown once it reaches zero or below. Example: 0.01 left and a
        // 0.016 second frame leave -0.006, which stays as is and is saved that way.
        if (_time > 0)
        {
            _time = _time - Time.deltaTime;
        }
        // Refreshed every frame, so a name written by MoveUp shows on the next frame without a
        // direct call.
        CarName.text = CurrentLocalData.instance.GetData(0).Name;
    }

    private void OnDisable()
    {
        // OnDisable also runs when the scene unloads, for example after Return, so the remaining
        // time carries over to the next visit.
        PlayerPrefs.SetFloat("OnlineTime", _time);

        // Stops the background channel and both effect channels, so no sound from this scene keeps
        // playing after it closes.
        AudioManager.Instance.StopAudioBackground();
        AudioManager.Instance.StopAudioEffectA();
        AudioManager.Instance.StopAudioEffectB();
    }
    public void Return()
    {
       
        // LoadScene completes the switch on the next frame, so the sound call below still runs in
        // this scene first.
        SceneManager.LoadScene("Main");
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao",true);
    }
    /// <summary>
    /// 关闭支付解锁的UI
    /// </summary>
    public void ClosePayUI()
    {
        // Logs at error level on every close and then hides PayUI. It changes neither IsHave nor
        // the saved car record.
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
        Debug.LogError("关闭");
        PayUI.SetActive(false);
    }

    #region 涂装界面显示隐藏
    /// <summary>
    /// Plays the car-switch sound on effect channel A, whereas the skin changes in CarMoveInCarport
    /// use channel B. Then it leaves only PifuInfo0 active, with JingqingqidaiUI hidden.
    /// </summary>
    public void ShowPifuInfo0()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(true);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// Leaves PifuInfo1 active and the other nineteen inactive, whatever was shown before, so
    /// calling it twice gives the same result.
    /// </summary>
    public void ShowPifuInfo1()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(true);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// Example: coming from ShowpifuInfo15, this hides pifuInfo15 and JingqingqidaiUI and shows
    /// PifuInfo2.
    /// </summary>
    public void ShowPifuInfo2()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(true);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }


    /// <summary>
    /// UI events store their targets by method name, so renaming this or any other Show method
    /// breaks the bindings that call it.
    /// </summary>
    public void ShowPifuInfo3()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(true);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }



    /// <summary>
    /// JingqingqidaiUI is not a panel of its own. Its state follows the group the chosen panel
    /// belongs to, here hidden for panel 4.
    /// </summary>
    public void ShowPifuInfo4()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(true);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// No field records which panel is active. That state lives only in the GameObjects' active
    /// flags.
    /// </summary>
    public void ShowPifuInfo5()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(true);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// These methods only switch panel visibility and play a sound. They leave IsRotate, PayUI and
    /// the saved car records alone.
    /// </summary>
    public void ShowPifuInfo6()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(true);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// If any panel field is unassigned in the Inspector, SetActive throws at that line, and the
    /// panels after it keep their previous state.
    /// </summary>
    public void ShowPifuInfo7()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(true);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// Last method with the upper-case name. From panel 9 on, both the fields and the method names
    /// use pifuInfo.
    /// </summary>
    public void ShowPifuInfo8()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(true);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// Last panel that keeps JingqingqidaiUI hidden.
    /// </summary>
    public void ShowpifuInfo9()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(false);
        pifuInfo9.SetActive(true);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }

    /// <summary>
    /// First panel that shows JingqingqidaiUI. Moving from ShowpifuInfo9 to here turns it from
    /// hidden to shown, alongside pifuInfo10.
    /// </summary>
    public void ShowpifuInfo10()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(true);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// JingqingqidaiUI and pifuInfo11 are both activated during this single call, so they appear
    /// together.
    /// </summary>
    public void ShowpifuInfo11()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(true);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// ExitUI and PayUI are not touched, so a PayUI opened from a skin toggle stays up over the
    /// newly shown panel.
    /// </summary>
    public void ShowpifuInfo12()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(true);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// Start hides JingqingqidaiUI, so it first appears only after one of the Show methods for
    /// panels 10 to 19 runs.
    /// </summary>
    public void ShowpifuInfo13()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(true);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }


    /// <summary>
    /// The split between hidden and shown JingqingqidaiUI is written into each method, not read
    /// from data. Moving a panel across the split means editing its method.
    /// </summary>
    public void ShowpifuInfo14()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(true);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// Example: calling this and then ShowPifuInfo0 leaves PifuInfo0 active, pifuInfo15 inactive
    /// and JingqingqidaiUI hidden.
    /// </summary>
    public void ShowpifuInfo15()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(true);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// The sound goes through AudioManager.Instance, as Awake does, so that manager must exist
    /// before these methods run.
    /// </summary>
    public void ShowpifuInfo16()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(true);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// Afterwards exactly two of the objects handled here are active: pifuInfo17 and
    /// JingqingqidaiUI.
    /// </summary>
    public void ShowpifuInfo17()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(true);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// pifuInfo18 stays shown until another Show method, or code outside this class, deactivates
    /// it.
    /// </summary>
    public void ShowpifuInfo18()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(true);
        pifuInfo19.SetActive(false);
    }
    /// <summary>
    /// Highest panel index. Each panel has its own method, so nothing checks a range or wraps
    /// around past 19.
    /// </summary>
    public void ShowpifuInfo19()
    {
        AudioManager.Instance.PlayAudioEffectA("qie-huan-che-liang-yin-xiao", true);
        PifuInfo0.SetActive(false);
        PifuInfo1.SetActive(false);
        PifuInfo2.SetActive(false);
        PifuInfo3.SetActive(false);
        PifuInfo4.SetActive(false);
        PifuInfo5.SetActive(false);
        PifuInfo6.SetActive(false);
        PifuInfo7.SetActive(false);
        PifuInfo8.SetActive(false);
        JingqingqidaiUI.SetActive(true);
        pifuInfo9.SetActive(false);
        pifuInfo10.SetActive(false);
        pifuInfo11.SetActive(false);
        pifuInfo12.SetActive(false);
        pifuInfo13.SetActive(false);
        pifuInfo14.SetActive(false);
        pifuInfo15.SetActive(false);
        pifuInfo16.SetActive(false);
        pifuInfo17.SetActive(false);
        pifuInfo18.SetActive(false);
        pifuInfo19.SetActive(true);
    }
    #endregion
}
