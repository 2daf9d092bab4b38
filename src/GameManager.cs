/*
 * Runs one game scene: it counts down a saved online-time value, keeps the camera attached to the
 * car until play ends, and after four seconds eases the camera toward whichever anchor the public
 * point methods select. Menu buttons pause or resume time, call methods on the Android activity
 * and load other scenes, with several of them setting CarManager's restore flag. The two game-over
 * paths show the result panel and roll the score text with a DOTween sequence. When CarManager
 * reports _isUp, they also open a box that leads to the reward panel, and closing that panel saves
 * the new diamond total and rolls the diamond text.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so other scripts can reach this object through GameManager.instance from their
    /// Start onward.
    /// </summary>
    public static GameManager instance;
    /// <summary>
    /// Seconds left on the saved countdown: read from OnlineTime in Start (600 if absent), reduced
    /// in Update while above zero, and written back in OnDisable. A whole frame's delta is
    /// subtracted, so 0.01 left with a 0.016 delta ends at -0.006.
    /// </summary>
    private float _time;
    /// <summary>
    /// The current number-rolling tween; AddNum replaces it on every call and OnDestroy kills
    /// whatever is left.
    /// </summary>
    Sequence mScoreSequence;

    public bool _IsPlay = true;
    public bool IsGame = true;

    public Text OverScoreText;
    int _score;
    public Text DiamondText;
    /// <summary>
    /// Diamond total read once in Start; CloseJiangliUI adds this run's diamonds to it to get
    /// _diamondNew.
    /// </summary>
    int _diamondOld;
    int _diamondNew;

    public Text dianmondText;

    /// <summary>
    /// Set by videoCallBack; once it is true, GetDoubleDiamond no longer requests the video.
    /// </summary>
    public bool isDoubleDiamond = false;
   

    public GameObject _StopScene;
    public GameObject OpenBoxUI;
    public GameObject JiangliUI;
    public GameObject ZuanshiEffect;

    public GameObject TishiUI;

    public GameObject _Newcarbody;
    public GameObject HechengUI;

    public GameObject GameOverUI;
    Animator animaGameOverUI;

    public Transform Cartransform;

    public GameObject FreeCarUI;

    public GameObject Camera;

    public Transform CarNormalPoint;
    public Transform CarSpeedUpPoint;
    public Transform CarLeftPos;
    public Transform CarRightPos;

    public float speedPosition = 10f;
    public float speedRotation = 10f;

    Transform objToFollow;
    

    private void Awake()
    {
        instance = this;
    }
    // Start is called before the first frame update
    void Start()
    {
        _time = PlayerPrefs.GetFloat("OnlineTime", 600);
        _diamondOld = PlayerPrefs.GetInt("Diamond", 0);

        _StopScene.SetActive(false);
        _Newcarbody.SetActive(false);
        TishiUI.SetActive(false);
        HechengUI.SetActive(false);
        GameOverUI.SetActive(false);
        // The camera eases toward the normal anchor by default, until LeftPos, RightPos or
        // ChangePoint picks another.
        objToFollow = CarNormalPoint;
        FreeCarUI.SetActive(false);

        OpenBoxUI.SetActive(false);
        JiangliUI.SetActive(false);
        ZuanshiEffect.SetActive(false);

        animaGameOverUI = GameOverUI.GetComponent<Animator>();
        cameraAnima = Camera.GetComponent<Animator>();
        // Parenting the camera to the car makes it travel with the car until Update detaches it.
        Camera.transform.SetParent(Cartransform);
        mScoreSequence = DOTween.Sequence();
        // Auto-kill is off so the sequence survives until AddNum or OnDestroy kills it.
        mScoreSequence.SetAutoKill(false);
    }

    private void OnDisable()
    {
        // OnDisable also runs when the scene unloads, so the countdown carries over to the next
        // load of this scene.
        PlayerPrefs.SetFloat("OnlineTime", _time);
        AudioManager.Instance.StopAudioBackground();
        AudioManager.Instance.StopAudioEffectA();
        AudioManager.Instance.StopAudioEffectB();
        StopAllCoroutines();
    }

    private void OnDestroy()
    {
        mScoreSequence.Kill();
    }


    // Update is called once per frame
    void Update()
    {
        // Time.deltaTime is 0 while StopGame has timeScale at 0, so the countdown pauses with the
        // game.
        if (_time>0)
        {
            _time -= Time.deltaTime;
            
        }

        if (IsGame == false)
        {
            // SetParent(null) keeps the camera's world position, so once IsGame is false the
            // camera stays where it is while the car moves on.
            Camera.transform.SetParent(null);
        }       

    }
    /// <summary>
    /// Never reset, so after four seconds the check in LateUpdate stays true for the rest of the
    /// scene.
    /// </summary>
    float timer;
    bool isMove;
    Animator cameraAnima;
    private void LateUpdate()
    {
       timer += Time.deltaTime;
       if (timer>=4)
        {
            
            // Removing the Animator stops it from overwriting the transform, which lets
            // CameraControl's easing take over.
            Destroy(cameraAnima);
            isMove = true;
        }
       if (isMove) CameraControl();
    }
    /// <summary>
    /// Lerp and Slerp clamp t to 1. With speedPosition 10 at 60 fps, t is about 0.167, so each
    /// frame closes about a sixth of the remaining gap; a frame longer than 0.1 s snaps straight to
    /// the anchor.
    /// </summary>
    void CameraControl()
    {
        // 如果 objToFollow 为空
        if (objToFollow == null)
        {
            // 停止
            return;
        }

        // 位置
        Camera.transform.position = Vector3.Lerp(Camera.transform.position, objToFollow.position, speedPosition * Time.deltaTime);

        // 旋转
        Camera.transform.rotation = Quaternion.Slerp(Camera.transform.rotation, objToFollow.rotation, speedRotation * Time.deltaTime);
    }

    /// <summary>
    /// These four methods switch the anchor and apply one easing step at once. Before the
    /// four-second mark, that single step is the only movement toward the new anchor.
    /// </summary>
    public void LeftPos()
    {
        objToFollow = CarLeftPos;

        Camera.transform.position = Vector3.Lerp(Camera.transform.position, objToFollow.position, speedPosition * Time.deltaTime);

        // 旋转
        Camera.transform.rotation = Quaternion.Slerp(Camera.transform.rotation, objToFollow.rotation, speedRotation * Time.deltaTime);
    }

    public void RightPos()
    {
        objToFollow = CarRightPos;
        Camera.transform.position = Vector3.Lerp(Camera.transform.position, objToFollow.position, speedPosition * Time.deltaTime);

        // 旋转
        Camera.transform.rotation = Quaternion.Slerp(Camera.transform.rotation, objToFollow.rotation, speedRotation * Time.deltaTime);
    }

    public void ChangePoint()
    {
        objToFollow = CarSpeedUpPoint;
        Camera.transform.position = Vector3.Lerp(Camera.transform.position, objToFollow.position, speedPosition * Time.deltaTime);

        // 旋转
        Camera.transform.rotation = Quaternion.Slerp(Camera.transform.rotation, objToFollow.rotation, speedRotation * Time.deltaTime);
    }

    public void ResetPoint()
    {
        objToFollow = CarNormalPoint;
        Camera.transform.position = Vector3.Lerp(Camera.transform.position, objToFollow.position, speedPosition * Time.deltaTime);

        // 旋转
        Camera.transform.rotation = Quaternion.Slerp(Camera.transform.rotation, objToFollow.rotation, speedRotation * Time.deltaTime);
    }



    /// <summary>
    /// 暂停游戏
    /// </summary>
    public void StopGame()
    {
        // timeScale 0 also stalls WaitForSeconds coroutines, so the game-over timing sequences
        // freeze until GoOnGame or GoMain restores 1.
        Time.timeScale = 0;
        Debug.LogError("时间暂停，暂停游戏。。。。。。。");
        _StopScene.SetActive(true);
        // Calls the Java method showInters on Unity's current Android activity through JNI, so
        // this needs an Android player.
        AndroidJavaObject obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        obj.Call("showInters");
    }

    /// <summary>
    /// 恢复游戏
    /// </summary>
    public void GoOnGame()
    {
        _IsPlay = true;
        Time.timeScale = 1;
        Debug.LogError("时间恢复，游戏恢复。。。。。。。");
        _StopScene.SetActive(false);
    }

    /// <summary>
    /// 回到主页
    /// </summary>
    public void GoMain()
    {
        _IsPlay = true;
        // timeScale is global and survives scene loads, so it is reset before the main scene
        // loads.
        Time.timeScale = 1;
        Debug.LogError("时间回复，返回主页。。。。。。。");
        AndroidJavaObject obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        obj.Call("showInters");
        SceneManager.LoadScene("Main");
    }

    /// <summary>
    /// 重新开始游戏
    /// </summary>
    public void Restart()
    {
        SceneManager.LoadScene("Game");
        CarManager.instance._isRestore = true;

        Debug.LogError("加载一次。。。。。。。。。。");

        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }

    public void Goback()
    {
        CarManager.instance._isRestore = true;
        SceneManager.LoadScene("Main");
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
    }

    /// <summary>
    /// 去车库
    /// </summary>
    public void CarPort()
    {
        CarManager.instance._isRestore = true;
        // Clearing isNewcar hides TishiUI on the next game-over, because both game-over paths read
        // this key.
        PlayerPrefs.SetInt("isNewcar", 0);
        SceneManager.LoadScene("Carport");
        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);
        AndroidJavaObject obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
        obj.Call("showInters");
        // Reports the numbered event only when CheckLastLogIn returns 0.
        if (DailyBonusManager.instance.CheckLastLogIn() == 0)
        {
            Debug.LogError("点击一次车库。。。");
            ShowAdTool._instance.CallbackEvent(31);
        }
    }

    /// <summary>
    /// 打开免费购买车的页面
    /// </summary>
    public void ShowFreeCarUI()
    {
        CarManager.instance._isRestore = true;
        OpenBoxUI.SetActive(false);
        JiangliUI.SetActive(false);
        FreeCarUI.SetActive(true);

        AudioManager.Instance.PlayAudioEffectB("button-yin-xiao", true);

        if (DailyBonusManager.instance.CheckLastLogIn() == 0)
        {
            ShowAdTool._instance.CallbackEvent(32);
            Debug.LogError("点击免费车辆一次。。。");
        }
    }

    public void ShowHechengUI()
    {
        HechengUI.SetActive(true);
        _Newcarbody.SetActive(true);
    }
    /// <summary>
    /// 展示游戏结束页面
    /// </summary>
    public void ShowGameOverUI()
    {
        // The integer Range excludes its upper bound and returns 0 or 1, so the activity call
        // happens on about half of game-overs.
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            AndroidJavaObject obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            obj.Call("showInters");
        }

        if (DailyBonusManager.instance.CheckLastLogIn() == 0)
        {
            ShowAdTool._instance.CallbackEvent(29);
            Debug.LogError("完成一次游戏。。。");
        }

        CarManager.instance.AddExpInPass();

        HechengUI.SetActive(false);
        _Newcarbody.SetActive(false);
        GameOverUI.SetActive(true);
       
        _score = CarManager.instance._score;
        // Unlike the death path, this path starts rolling the score at once with no wait for the
        // panel animation.
        AddNum(OverScoreText, 0, _score, 1f, false);
        // The box shows immediately, and LoadJiangliUI swaps it for the reward panel two seconds
        // later.
        if (CarManager.instance._isUp == true)
        {
            OpenBoxUI.SetActive(true);
            StartCoroutine(LoadJiangliUI());
        }

        // A nonzero isNewcar shows TishiUI; CarPort resets the key to 0.
        if (PlayerPrefs.GetInt("isNewcar", 0) == 0)
        {
            TishiUI.SetActive(false);
        }
        else
        {
            TishiUI.SetActive(true);
        }
    }

    /// <summary>
    /// 死亡时的游戏结束页面
    /// </summary>
    public void ShowGameoverInDead()
    {
        if (UnityEngine.Random.Range(0, 2) == 0)
        {
            AndroidJavaObject obj = new AndroidJavaClass("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject>("currentActivity");
            obj.Call("showInters");
        }

        if (DailyBonusManager.instance.CheckLastLogIn() == 0)
        {
            ShowAdTool._instance.CallbackEvent(29);
            Debug.LogError("完成一次游戏。。。");
        }

        CarManager.instance.AddExpInDead();

        HechengUI.SetActive(false);
        GameOverUI.SetActive(true);
        // The panel animation plays first, so AddNumber and Wait each hold off for 1.5 s.
        animaGameOverUI.SetTrigger("isOver");
        _score = CarManager.instance._score;

        StartCoroutine(AddNumber());
        StartCoroutine(Wait());

        if (PlayerPrefs.GetInt("isNewcar", 0) == 0)
        {
            TishiUI.SetActive(false);
        }
        else
        {
            TishiUI.SetActive(true);
        }
    }

    /// <summary>
    /// Counted from ShowGameoverInDead, the box appears at 2.5 s and the reward panel at 4.7 s (1.5
    /// + 1 + 2.2), with the sound just before it.
    /// </summary>
    IEnumerator Wait()
    {
        yield return new WaitForSeconds(1.5f);
        if (CarManager.instance._isUp == true)
        {
            StartCoroutine(LoadOpenBoxUI());
        }
    }

    IEnumerator LoadOpenBoxUI()
    {
        yield return new WaitForSeconds(1f);
        OpenBoxUI.SetActive(true);
        yield return new WaitForSeconds(2.2f);
        AudioManager.Instance.PlayAudioEffectA("kai-qi-bao-xiang-yin-xiao", true);
        ShowJiangliUI();
    }

    /// <summary>
    /// The reward panel appears at 2 s and its sound plays at 2.5 s.
    /// </summary>
    IEnumerator LoadJiangliUI()
    {
        yield return new WaitForSeconds(2f);
        ShowJiangliUI();
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlayAudioEffectA("kai-qi-bao-xiang-yin-xiao", true);
    }

    public void ShowJiangliUI()
    {
        OpenBoxUI.SetActive(false);
        JiangliUI.SetActive(true);
    }

    /// <summary>
    /// 宝箱领取钻石翻倍
    /// </summary>
    public void GetDoubleDiamond()
    {
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao", true);
        Debug.Log("视频" + transform.name + "GetDoubleDiamond");
        if (!isDoubleDiamond)
        {
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject obj = jc.GetStatic<AndroidJavaObject>("currentActivity");
            // The argument is this object's name with GetDoubleDiamond appended.
            obj.Call("showVideo", transform.name + "GetDoubleDiamond");
        }              
    }

    /// <summary>
    /// 关闭奖励页面
    /// </summary>
    public void CloseJiangliUI()
    {
        // _diamondOld is never updated, so a second call recomputes from the same base rather than
        // adding twice: 120 saved plus 30 earned stores 150 both times.
        _diamondNew = _diamondOld + CarManager.instance._Diamond;
        PlayerPrefs.SetInt("Diamond", _diamondNew);
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao", true);
        OpenBoxUI.SetActive(false);
        JiangliUI.SetActive(false);
        ZuanshiEffect.SetActive(true);
        StartCoroutine(AddDiamond());
    }

    IEnumerator AddNumber()
    {
        yield return new WaitForSeconds(1.5f);
        AddNum(OverScoreText, 0, _score, 1, false);
    }

    IEnumerator AddDiamond()
    {
        yield return new WaitForSeconds(1f);
        AddNum(DiamondText, _diamondOld, _diamondNew, 1f, true);
    }

    /// <summary>
    /// 文本加数字
    /// </summary>
    private void AddNum(Text t, int mOldScore, int newScore, float time, bool isDiamond)
    {
        // Plays the rolling sound for any diamond count, but for a score only when it reaches 50.
        if (isDiamond || newScore>=50)
        {
            AudioManager.Instance.PlayAudioEffectA("shu-zi-gun-dong-yin-xiao");
        }
        // A started sequence takes no more appends, so each call completes and kills the last
        // count and starts a new sequence; a diamond count that starts while the score still
        // counts first shows the final score.
        mScoreSequence.Kill(true);
        mScoreSequence = DOTween.Sequence();
        mScoreSequence.Append(DOTween.To(delegate (float value)
        {
            // The tween runs on floats, so Floor shows whole numbers: 37.8 displays as 37, and the
            // last value equals newScore.
            t.text = System.Math.Floor(value).ToString();
        }, mOldScore, newScore, time));
    }

    /// <summary>
    /// Doubles CarManager's diamond count (30 becomes 60) and relabels it. CloseJiangliUI reads
    /// that count, so the doubling is saved only if this runs before the panel is closed.
    /// </summary>
    public void videoCallBack()
    {
        Debug.Log("视频回调");
        CarManager.instance._Diamond *= 2;
        dianmondText.text = "钻石 x" + CarManager.instance._Diamond;
        isDoubleDiamond = true;
    }
}
