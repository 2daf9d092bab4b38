/*
 * Runs the player's car for one round of a drift race in Unity. Awake and Start read the saved car
 * slot, best score, diamonds and level, and Load then moves the car along the road points with a
 * DOTween path after a timed start sequence. Each frame, Update runs the countdown and, once five
 * seconds of play have passed, CheckSpeedUpWay casts a ray down to read the road's tag. The tag
 * decides steering, effects, tutorial pauses, scoring and death. Points build up in _currentScore
 * while the button is held on curve road, move into _score on release or on later road, and
 * CheckTishiyu grades each curve by changing the multiplier _currentBeishu. Touching the AI car
 * ends the round as a pass and awards a car, while a missed or mistimed press leads to the
 * one-time revive prompt or to Death.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class CarManager : MonoBehaviour
{
    /// <summary>
    /// Static handle, set in Awake to this component.
    /// </summary>
    public static CarManager instance;
    /// <summary>
    /// Set to true when _GetNewCar finds no unowned variant. After that, later passes skip
    /// _GetNewCar, and LoadOver shows the game-over UI instead of the synthesis UI.
    /// </summary>
    private bool _isGetAll = false;
    [HideInInspector]
    public bool _isButtonUp = false;
    /// <summary>
    /// Set by the "isPassTeach" trigger. At level 1 it makes AddExp grant one full level in place
    /// of score-based experience.
    /// </summary>
    private bool _isPassTeach = false;

    [Header("漂移车体转速")]
    public float RotateSpeed=10;

    /// <summary>
    /// Objects switched on together by ShowWeideng and off together by HideWeideng.
    /// </summary>
    public List<GameObject> Weideng = new List<GameObject>();
    /// <summary>
    /// Objects whose local z rotation is set to -20, 20 or 0 by the three helper methods below.
    /// </summary>
    public List<GameObject> Qianlun = new List<GameObject>();

    /// <summary>
    /// While true, held frames on curve road add to holdTime. A release on curve road clears it,
    /// and shortSpeedUp, down and plain road set it back to true.
    /// </summary>
    private bool isFirstPutDown = true;


    /// <summary>
    /// Round length in seconds, read from the current car slot. It is both the duration of the path
    /// tween and the base of the countdown.
    /// </summary>
    private float time=60;
    /// <summary>
    /// Lets effectWin switch on only at the first pass handled by this component.
    /// </summary>
    private bool isFirst = true;
    public UnityEngine.UI.Text Zuanshi_Num;
    public UnityEngine.UI.Text ZuanshiNum;
    /// <summary>
    /// Diamond total loaded from PlayerPrefs "Diamond" and increased by _Diamond at the end of
    /// AddExp.
    /// </summary>
    private int _Zuanshi = 0;


    private int _Level = 1;
    public UnityEngine.UI.Text ExpToLevelup;
    public UnityEngine.UI.Text DiamondText;
    [HideInInspector]
    public int _Diamond = 0;

    /// <summary>
    /// Experience needed for the current level, which is 3000 × 1.5^(level − 1). Example: level 3
    /// needs 3000 × 2.25 = 6750.
    /// </summary>
    private float _currentFullExp = 3000;

    public GameObject XinjiluUI;
    public GameObject LishijiluUI;

    /// <summary>
    /// True until PlayTween runs. While true, a death opens the revive prompt through CheckReLive;
    /// after that, deaths go straight to Death.
    /// </summary>
    private bool _isFirstRelive = true;

    public GameObject _FirstInRotateUI;//左转右转第一个黄色圆弧提示
    public GameObject _PutdownInRotateUI;//左转右转放手提示
    public GameObject _LastInRotateUI;//左转右转最后一个黄色圆弧提示

    /// <summary>
    /// Tutorial end markers. Coming within _distanceEnd (1.5 units) of any of them on level-1 curve
    /// road shows the last prompt and freezes time once per curve.
    /// </summary>
    public List<Transform> _mouseupPos = new List<Transform>();
    private float _distanceEnd = 1.5f;
    private bool _isFirstInRotateEnd = true;

    /// <summary>
    /// Tutorial start markers. Coming within _distanceStart (0.5 units) of any of them on level-1
    /// approach road shows the first prompt and freezes time once.
    /// </summary>
    public List<Transform> _putdownPos = new List<Transform>();
    private float _distanceStart = 0.5f;
    private bool _isFirstInRotateStart = true;
    private bool _isPutdownInRotate = false;

    public GameObject OverText;
    public UnityEngine.UI.Text lastGameTime;

    public GameObject Game;
    public UnityEngine.UI.Text TimeText;
    public UnityEngine.UI.Slider TimeSlider;
    public GameObject TishiyuUI;
    private Animator TishiyuUIAnimator;

    public UnityEngine.UI.Text BestScore;
    public UnityEngine.UI.Text OverBestScore;
    /// <summary>
    /// Read once in Awake. At a pass or death, _score is compared with it to choose between the
    /// new-record UI and the best-record UI.
    /// </summary>
    private int _bestScore;

    public UnityEngine.UI.Text OverScoreText;
    public UnityEngine.UI.Text ScoreText;
    public UnityEngine.UI.Text CurrentScoreText;
    public UnityEngine.UI.Text CurrentBeishu;
    private Animator _currentBeishuAnima;
    /// <summary>
    /// Base multiplier from the car slot. A lost combo resets _currentBeishu to this value.
    /// </summary>
    private int _carBeishu;
    /// <summary>
    /// Live multiplier. Each press on curve road adds 5 × this value, and every second held frame
    /// adds this value.
    /// </summary>
    private int _currentBeishu;
    [HideInInspector]
    public int _score = 0;
    /// <summary>
    /// Unbanked points from the current curve. They move into _score on release or on later road,
    /// and a Too_late or Too_soon death throws them away.
    /// </summary>
    private int _currentScore = 0;

    /// <summary>
    /// Counts held frames on curve road so that only even frames score. It is cleared on release.
    /// </summary>
    private float timer = 0;
    /// <summary>
    /// Seconds of play counted only while GameManager.IsGame is true and the tween is running. It
    /// gates the countdown at 2 s, CheckSpeedUpWay at 5 s, and AI contact at 2 s.
    /// </summary>
    private float playTime = 0;

    public GameObject DeadLine;
    public GameObject CarBianshen;
    public Transform TuoweiTransform;
    public GameObject CarBody;
    public GameObject effectPerfectLong;
    public GameObject effectPerfectShort;
    public GameObject effectJiasu;
    public GameObject effectTuowei;
    public GameObject effectWin;
    public GameObject effectDead;
    public GameObject effectDown;
    public GameObject effectLeft;
    public GameObject effectRight;

    public GameObject LeftBox;
    public GameObject RightBox;

    /// <summary>
    /// The car's path tween. It is null until Load creates it. PauseTween, PlayTween and Death all
    /// act on it.
    /// </summary>
    private Tween t;

    Vector3[] path;

    /// <summary>
    /// Set while the button is held on curve road or pressed on shortSpeedUp. If a curve is left
    /// with isRun set and isLive clear, the car dies with Missing.
    /// </summary>
    private bool isLive = false;
    /// <summary>
    /// Set when the car is on curve road or shortSpeedUp. It is cleared on down or plain road after
    /// the miss check.
    /// </summary>
    private bool isRun = false;
    /// <summary>
    /// True between a press and a release on curve road. On plain road it tells a held button from
    /// a late release (Too_late) or an early press (Too_soon).
    /// </summary>
    private bool isDown = false;

    /// <summary>
    /// Pooled trail. A press parents it to the car, and a release or plain road detaches it.
    /// </summary>
    private TrailingEffect tuoweiEffect;
    private SixstarsEffect effect;
    /// <summary>
    /// Seconds spent on curve road and seconds held during the first press there. CheckTishiyu
    /// divides one by the other, and both are zeroed after each grade.
    /// </summary>
    private float curveTime = 0;
    private float holdTime = 0;
    /// <summary>
    /// Seconds of countdown. It is reset when the tween is built and grows only once playTime
    /// passes 2.
    /// </summary>
    private float countdownTime = 0;

    /// <summary>
    /// Seconds left, which is time − countdownTime. It drives the slider, the timer text, the
    /// revive prompt and the fail ratio in _lessPercent.
    /// </summary>
    private float lastTime;

    private int _index;
    private CarInfo car;

    private float boostTime = 0;

    public UnityEngine.UI.Text Level;
    public UnityEngine.UI.Slider Exp;
    private float _currentExp = 0;

    [HideInInspector]
    public bool _isUp;
    [HideInInspector]
    public bool _isPass = false;
    /// <summary>
    /// Once set by the AI contact, Update only settles the body and sets the point each frame, and
    /// skips road checks.
    /// </summary>
    private bool _isCatch;
    private bool _isChange;

    [HideInInspector]
    public bool _isRestore = false;

    /// <summary>
    /// One model per car entry. _GetNewCar shows only the model at the index of the car it grants.
    /// </summary>
    public List<GameObject> _carBody;
    /// <summary>
    /// Revive panel, opened by CheckReLive.
    /// </summary>
    public GameObject _FuhuoUI;
    public UnityEngine.UI.Text _LastTimeTishi;

    private void Awake()
    {
        // Awake runs before any Start, so other components can use instance from their own Start.
        instance = this;
        // Slot 1 of CurrentLocalData holds the car in use, giving its index and round length. The
        // same slot supplies the multiplier in Start.
        _index = CurrentLocalData.instance.GetData(1).Index;
        time = CurrentLocalData.instance.GetData(1).Time;
        _bestScore = PlayerPrefs.GetInt("BestScore", 0);
        BestScore.text = _bestScore.ToString();
    }

    void Start()
    {
        _Zuanshi = PlayerPrefs.GetInt("Diamond", 0);
        Zuanshi_Num.text = _Zuanshi.ToString();
        ZuanshiNum.text = _Zuanshi.ToString();
        _Level = PlayerPrefs.GetInt("Lv", 1);
        // Experience progress defaults to 0 of 3000 on a first run.
        _currentFullExp = PlayerPrefs.GetFloat("FullExp", 3000);
        _currentExp = PlayerPrefs.GetFloat("CurrentExp", 0);
        Debug.LogError("当前经验值："+_currentExp + "__________________");
        Debug.LogError("当前满值："+_currentFullExp+ "_________________");
        Level.text = _Level.ToString();
        Exp.value = _currentExp / _currentFullExp;
        // Truncates the remaining fraction to a whole percent. Example: 750 of 3000 leaves 0.75,
        // so the text shows 75.
        ExpToLevelup.text = "还差" + ((int)((1 - (_currentExp / _currentFullExp)) * 100)).ToString() + "%打开宝箱";

        // The car starts at the first road position and is then held there until Load builds the
        // tween.
        gameObject.transform.position = RoadControl.instance.GetCarFirstPos();
        TimeText.text = time.ToString() + "s";
        lastTime = time;
        // lastTime equals time here, so the slider starts full.
        TimeSlider.value = lastTime / time;

        AudioManager.Instance.PlayBackground("Game-1-bgm", false);
        AudioManager.Instance.PlayAudioEffectA("qi-bu-yin-xiao");

        TishiyuUIAnimator = TishiyuUI.GetComponent<Animator>();
        _currentBeishuAnima = CurrentBeishu.GetComponent<Animator>();

        // _currentBeishu starts at the car's base multiplier, and a lost combo returns it there.
        _carBeishu = CurrentLocalData.instance.GetData(1).Beishu;
        _currentBeishu = _carBeishu;
        CurrentBeishu.text = _currentBeishu.ToString();

        ShowWeideng();
        HideEffect();
        XinjiluUI.SetActive(false);
        LishijiluUI.SetActive(false);
        _FuhuoUI.SetActive(false);
        Game.SetActive(false);
        OverText.SetActive(false);
        CurrentScoreText.gameObject.SetActive(false);
        effectPerfectLong.SetActive(false);
        effectPerfectShort.SetActive(false);
        CarBianshen.SetActive(false);
        effectWin.SetActive(false);
        effectJiasu.SetActive(false);
        effectDown.SetActive(false);
        effectTuowei.SetActive(false);

        // The tween is built only after Load's first two-second wait, so t stays null until then
        // and Update's tween check is skipped.
        StartCoroutine(Load());
    }
    /// <summary>
    /// Runs the start sequence as four scaled waits of 2, 1, 1 and 1 seconds. The waits hold while
    /// Time.timeScale is 0.
    /// </summary>
    IEnumerator Load()
    {
        yield return new WaitForSeconds(2f);
        path = RoadControl.instance.GetVector3s();
        // Follows the road points linearly over time seconds and turns the car to face along the
        // path. With Ease.InOutSine the car moves slowest at the start and end of the round.
        t = transform.DOPath(path, time, PathType.Linear, PathMode.Sidescroller2D, 10)
                     .SetLookAt(0.001f);  
        t.SetEase(Ease.InOutSine);
        // Restarts the countdown so that it is measured from when the tween exists.
        countdownTime = 0;

        yield return new WaitForSeconds(1f);
        AudioManager.Instance.PlayAudioEffectB("PD_Ready");

        yield return new WaitForSeconds(1f);
        AudioManager.Instance.PlayAudioEffectB("PD_Go");

        yield return new WaitForSeconds(1f);
        // Shows the in-game UI five scaled seconds after Start.
        Game.SetActive(true);
    }

    /// <summary>
    /// Steers the front wheels to −20° on z. The right-hand curve branches call this method.
    /// </summary>
    private void _RotateLeft()
    {
        for (int i = 0; i < Qianlun.Count; i++)
        {
            Qianlun[i].transform.localRotation = Quaternion.Euler(0, 0, -20);
        }
    }
    /// <summary>
    /// Steers the front wheels to +20° on z. The left-hand curve branches call this method.
    /// </summary>
    private void _RotateRight()
    {
        for (int i = 0; i < Qianlun.Count; i++)
        {
            Qianlun[i].transform.localRotation = Quaternion.Euler(0, 0, 20);
        }
    }
    /// <summary>
    /// Straightens the front wheels. The rest, pass and plain-road paths call it together with
    /// easing the body back.
    /// </summary>
    private void _ResetQianlun()
    {
        for (int i = 0; i < Qianlun.Count; i++)
        {
            Qianlun[i].transform.localRotation = Quaternion.Euler(0, 0, 0);
        }
    }

    private void Update()
    {
        if (gameObject == null)
        {
            return;
        }

        // Outside play, for example after a pass or death, the body keeps easing back to the path
        // heading and the wheels stay straight.
        if (!GameManager.instance.IsGame)
        {
            CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
            _ResetQianlun();

            return;
        }

        // Refreshes the multiplier text every frame, so changes from CheckTishiyu or shortSpeedUp
        // show on the next frame.
        CurrentBeishu.text = _currentBeishu.ToString();
        // Runs once the tween has finished or while CheckReLive has paused it. Every frame the
        // point is reset, the taillights are hidden, and the countdown and road checks are
        // skipped.
        if (t != null && !t.IsPlaying())
        {
            GameManager.instance.ResetPoint();
            HideWeideng();
            return;
        }

        // playTime counts in-game seconds, and the countdown runs only after two seconds of them.
        // Example: time 60 and countdownTime 15 give lastTime 45, a slider at 0.75 and "45s".
        playTime += Time.deltaTime;
        if (playTime > 2f)
        {
            countdownTime += Time.deltaTime;
            lastTime = time - countdownTime;
            TimeSlider.value = lastTime / time;
            lastGameTime.text = ((int)lastTime).ToString() + "s";
            if (lastTime <= 1)
            {
            }
        }
        // Road checks start only after five seconds of play.
        if (playTime > 5f)
        {
            if (_isCatch)
            {
                CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation, Quaternion.Euler(0, 45, 0), RotateSpeed * Time.deltaTime);
                _ResetQianlun();
                // True selects ResetPoint and false selects ChangePoint. This runs every frame
                // after the catch.
                if (_isChange)
                {
                    GameManager.instance.ResetPoint();
                }
                else
                {
                    GameManager.instance.ChangePoint();
                }
                Debug.LogError("追上AI。。。。。");

                return;
            }
            CheckSpeedUpWay();
        }
        // Both score texts update only on frames that reach this line. The catch and tween-stopped
        // returns skip them.
        CurrentScoreText.text = "+" + _currentScore.ToString();
        ScoreText.text = _score.ToString();
    }

    /// <summary>
    /// Seconds left in the round.
    /// </summary>
    public float GetLastTime()
    {
        return lastTime;
    }
    /// <summary>
    /// Full round length in seconds.
    /// </summary>
    public float GetTime()
    {
        return time;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("AICar"))
        {
            // An AI contact in the first two seconds of play is ignored.
            if (playTime < 2)
            {
                return;
            }
            CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
            _ResetQianlun();

            // Clearing IsGame sends Update into its idle branch and makes CheckTishiyu return
            // early.
            GameManager.instance.IsGame = false;
            _isPass = true;
            HideEffect();
            CarBianshen.SetActive(true);
            TishiyuUIAnimator.SetTrigger("New_car");
            Debug.LogError("=====车变身!!!=====");
            AudioManager.Instance.PlayAudioEffectA("che-bian-shen-yin-xiao");
            other.gameObject.SetActive(false);
            // A car is granted only while some unowned variant remains. Otherwise _isGetAll stays
            // set.
            if (!_isGetAll)
            {
                _GetNewCar();
            }
            AudioManager.Instance.PlayAudioEffectB("huan-hu-yin-xiao");
            Game.SetActive(false);
            TishiyuUIAnimator.SetTrigger("Stage_complete");
            TishiyuUIAnimator.SetTrigger("Completion_bonus");
            if (isFirst)
            {
                effectWin.SetActive(true);
                isFirst = false;
            }
            // Adds a 20% bonus, truncated. Example: 1234 gains 246, giving 1480.
            _score += (int)(_score * 20f/100f);
            CurrentScoreText.gameObject.SetActive(false);
            ScoreText.text = _score.ToString();
            // Only PlayerPrefs is updated here; _bestScore itself is not.
            if (_score > _bestScore)
            {
                PlayerPrefs.SetInt("BestScore", _score);
                OverBestScore.text = _score.ToString();
                Debug.LogError("刷新纪录=============");
                XinjiluUI.SetActive(true);
                LishijiluUI.SetActive(false);
            }
            else
            {
                XinjiluUI.SetActive(false);
                LishijiluUI.SetActive(true);
                OverBestScore.text = _bestScore.ToString();
            }

            // Starts the two-second delay before the result screen. It runs after _GetNewCar, so
            // _isGetAll already reflects this pass.
            StartCoroutine(LoadOver());

            _isCatch = true;

            // Each pass lowers "everyTime" by one, starting from 7 when unset, with a floor of 4.
            // Example: a stored 5 becomes 4, and a stored 4 stays 4.
            int everyTime = PlayerPrefs.GetInt("everyTime", (7));
            everyTime = everyTime - 1;
            if (everyTime >= 4)
            {
                PlayerPrefs.SetInt("everyTime", everyTime);
            }
            else
            {
                PlayerPrefs.SetInt("everyTime", 4);
            }
        }

        if (other.CompareTag("isPassTeach"))
        {
            _isPassTeach = true;
            Debug.LogError("通过教学...............");
            // Passes the number 28 to the ad tool's callback.
            ShowAdTool._instance.CallbackEvent(28);
        }

    }

    /// <summary>
    /// Walks the car entries up to _carBody.Count, skipping index 3, and each entry's IsHave list.
    /// It grants the first variant marked 0. Example: if entry 0 is fully owned and entry 1 has
    /// IsHave [1,0,0], variant 1 of car 1 is granted.
    /// </summary>
    private void _GetNewCar()
    {
        for (int i = 0; i < _carBody.Count; i++)
        {
            if (i == 3)
            {
                Debug.LogError("第四辆车只能签到获得。。。。。。");
            }
            else
            {
                CarInfo carInfo = LocalData.instance.GetData(i);
                for (int j = 0; j < carInfo.IsHave.Count; j++)
                {
                    if (carInfo.IsHave[j] == 0)
                    {
                        // Slot 0 takes a copy of the current car before slot 1 is overwritten, so
                        // the previous car is kept next to the new one.
                        CurrentCarInfo currentCarInfoLast = CurrentLocalData.instance.GetData(0);
                        CurrentCarInfo currentCarInfo = CurrentLocalData.instance.GetData(1);

                        currentCarInfoLast.Name = currentCarInfo.Name;
                        currentCarInfoLast.Index = currentCarInfo.Index;
                        currentCarInfoLast.Color = currentCarInfo.Color;
                        currentCarInfoLast.Time = currentCarInfo.Time;
                        currentCarInfoLast.Beishu = currentCarInfo.Beishu;

                        currentCarInfo.Name = carInfo.Name;
                        currentCarInfo.Index = carInfo.Index;
                        currentCarInfo.Color = carInfo.Color[j];
                        currentCarInfo.Time = carInfo.Time[j];
                        currentCarInfo.Beishu = carInfo.Beishu[j];

                        // Both stores are saved after their fields change: CurrentLocalData here,
                        // then LocalData once the variant is marked as owned.
                        CurrentLocalData.instance.SetData();

                        carInfo.IsHave[j] = 1;
                        LocalData.instance.SetData();
                        Debug.LogError("合成新车，数据更新。。。。。。。。。。。。。");

                        PlayerPrefs.SetInt("isNewcar", 1);

                        for (int x = 0; x < _carBody.Count; x++)
                        {
                            if (x == i)
                            {
                                _carBody[x].SetActive(true);
                            }
                            else
                            {
                                _carBody[x].SetActive(false);
                            }
                        }
                        // Returns after the first grant, so each pass grants at most one variant.
                        return;
                    }
                }
            }
        }
        // Reached only when no entry scanned has a zero in IsHave.
        _isGetAll = true;
        Debug.LogError("已拥有。。。。。。。。。");
    }

    /// <summary>
    /// Waits two scaled seconds, then opens the synthesis UI if a car was granted, or the game-over
    /// UI otherwise.
    /// </summary>
    IEnumerator LoadOver()
    {
        yield return new WaitForSeconds(2f);
        if (!_isGetAll)
        {
            GameManager.instance.ShowHechengUI();
            effectWin.SetActive(false);
        }
        else
        {
            GameManager.instance.ShowGameOverUI();
        }
    }
    /// <summary>
    /// Death path: waits 1.5 seconds, then runs the same experience animation as a pass.
    /// </summary>
    IEnumerator AddExp1()
    {
        yield return new WaitForSeconds(1.5f);
        StartCoroutine(AddExp());
    }

    public void AddExpInPass()
    {
        StartCoroutine(AddExp());
    }
    public void AddExpInDead()
    {
        StartCoroutine(AddExp1());
    }

    /// <summary>
    /// Adds experience over about 50 frames, one step of gain/50 per frame. Example: a score of
    /// 1000 gives steps of 20. If the score is 0, the step is 0, the loop condition 0 − 0 &lt; 0
    /// fails at once, and nothing is added.
    /// </summary>
    IEnumerator AddExp()
    {
        if (_Level == 1)
        {
            // After the tutorial, a level-1 player gains exactly one level: 50 steps of 60 fill
            // 3000. On the last step the player moves to level 2 with 0 of 4500 and a reward of
            // 100.
            if (_isPassTeach)
            {
                _isUp = true;
                _currentExp = 0;
                _currentFullExp = 3000;
                float addExp = _currentFullExp / 50;
                for (float i = 0; i - 3000 < 0; i += addExp)
                {
                    _currentExp += addExp;
                    // Hitting the total sets progress to 0 and throws away the step that crossed
                    // it. If the score is larger than the next total, one call can gain several
                    // levels.
                    if (_currentExp >= _currentFullExp)
                    {
                        _Level++;
                        _currentExp = 0;
                        _currentFullExp = Mathf.Pow(1.5f, _Level - 1) * 3000;
                        _Diamond = 100;
                        DiamondText.text = "钻石 x" + _Diamond.ToString();
                    }
                    Exp.value = _currentExp / _currentFullExp;
                    Level.text = _Level.ToString();
                    yield return null;
                }                
            }
            else
            {
                // The branch is chosen by whether the whole gain reaches the current total.
                // Example: at level 2, 4400 plus a score of 1000 reaches 4500. The fifth step of
                // 20 reaches 4500, and the last 45 steps bring progress to 900 of 6750 at level 3.
                if (_currentExp + _score >= _currentFullExp)
                {
                    _isUp = true;
                    float addExp = _score / 50f;
                    for (float i = 0; i - _score < 0; i += addExp)
                    {
                        _currentExp += addExp;
                        if (_currentExp >= _currentFullExp)
                        {
                            _Level++;
                            _currentFullExp = Mathf.Pow(1.5f, _Level - 1) * 3000;
                            _currentExp = 0;
                            _Diamond = UnityEngine.Random.Range(50, 151);
                            DiamondText.text = "钻石 x" + _Diamond.ToString();
                        }
                        Exp.value = _currentExp / _currentFullExp;
                        Level.text = _Level.ToString();
                        yield return null;
                    }
                }
                else
                {
                    // No level-up is possible here, so only the bar moves.
                    _isUp = false;
                    float addExp = _score / 50f;
                    for (float i = 0; i - _score < 0; i += addExp)
                    {
                        _currentExp += addExp;
                        Exp.value = _currentExp / _currentFullExp;
                        Level.text = _Level.ToString();
                        yield return null;
                    }
                }
            }
            
        }
        else
        {
            if (_currentExp + _score >= _currentFullExp)
            {
                _isUp = true;
                float addExp = _score / 50f;
                for (float i = 0; i - _score < 0; i += addExp)
                {
                    _currentExp += addExp;
                    if (_currentExp >= _currentFullExp)
                    {
                        _Level++;
                        _currentFullExp = Mathf.Pow(1.5f, _Level - 1) * 3000;
                        _currentExp = 0;
                        _Diamond = UnityEngine.Random.Range(50, 151);
                        DiamondText.text = "钻石 x" + _Diamond.ToString();
                    }
                    Exp.value = _currentExp / _currentFullExp;
                    Level.text = _Level.ToString();
                    yield return null;
                }
            }
            else
            {
                _isUp = false;
                float addExp = _score / 50f;
                for (float i = 0; i - _score < 0; i += addExp)
                {
                    _currentExp += addExp;
                    Exp.value = _currentExp / _currentFullExp;
                    Level.text = _Level.ToString();
                    yield return null;
                }
            }
        }
        
        // Adds the latest reward to the diamond total, then saves level, total and progress so
        // Start can restore them.
        _Zuanshi += _Diamond;
        PlayerPrefs.SetInt("Lv", _Level);
        PlayerPrefs.SetFloat("FullExp", _currentFullExp);
        PlayerPrefs.SetFloat("CurrentExp", _currentExp);
        Level.text = _Level.ToString();
        Exp.value = _currentExp / _currentFullExp;
        // Shows at least 1% remaining. Example: progress at 99.5% leaves 0.005, which is below
        // 0.01, so the text shows 1. Below that, the remainder is truncated to a whole percent.
        if ((1 - (_currentExp / _currentFullExp)) < 0.01f)
        {
            ExpToLevelup.text = "还差" + ((1).ToString()) + "%打开宝箱";
        }
        else
        {
            ExpToLevelup.text = "还差" + ((int)((1 - (_currentExp / _currentFullExp)) * 100)).ToString() + "%打开宝箱";
        }
    }

    private void OnDisable()
    {
        // Stops any pending start sequence, LoadOver or AddExp, so none of them touches the UI
        // after the car is disabled.
        StopAllCoroutines();

        // Clears the per-round flags and both scores. The revive flag, tutorial flags and timers
        // are not reset here.
        _isRestore = true;
        HideEffect();
        effectPerfectLong.SetActive(false);
        effectPerfectShort.SetActive(false);
        CarBianshen.SetActive(false);
        effectJiasu.SetActive(false);
        effectDown.SetActive(false);
        effectTuowei.SetActive(false);
        isLive = false;
        isRun = false;
        isDown = false;
        isFirstPutDown = true;

        _score = 0;
        _currentScore = 0;
        _isPass = false;
        _isUp = false;
    }

    /// <summary>
    /// Swaps the two box objects for the left and right drift effects.
    /// </summary>
    private void ShowEffect()
    {
        effectLeft.SetActive(true);
        effectRight.SetActive(true);
        LeftBox.SetActive(false);
        RightBox.SetActive(false);
    }
    /// <summary>
    /// Reverses ShowEffect: the drift effects go off and the two boxes return.
    /// </summary>
    private void HideEffect()
    {
        effectLeft.SetActive(false);
        effectRight.SetActive(false);
        LeftBox.SetActive(true);
        RightBox.SetActive(true);
    }

    /// <summary>
    /// Taillights are shown on straight road and hidden while drifting or once the tween stops.
    /// </summary>
    private void ShowWeideng()
    {
        foreach (var item in Weideng)
        {
            item.SetActive(true);
        }
    }
    private void HideWeideng()
    {
        foreach (var item in Weideng)
        {
            item.SetActive(false);
        }
    }

    /// <summary>
    /// Clearing isRun and isLive keeps the miss check from firing again while the revive prompt is
    /// open.
    /// </summary>
    private void CheckReLive()
    {
        isRun = false;
        isLive = false;

        PauseTween();
        AudioManager.Instance.PauseBackgroundAudio();
        _FuhuoUI.SetActive(true);
        // Shows the integer percentage of the round still left. Example: 15 s of 60 gives 25.
        _LastTimeTishi.text = "还差" + ((int)((lastTime / time) * 100)) + "%追上前车";

    }
    /// <summary>
    /// TogglePause flips the current state, so PauseTween and PlayTween must alternate. The AI
    /// car's tween is toggled in step with the player's.
    /// </summary>
    public void PauseTween()
    {
        if (t != null)
        {
            t.TogglePause();
            AICarControl.instance.PauseTween();
        }
    }
    public void PlayTween()
    {
        if (t != null)
        {
            CarBody.SetActive(true);
            t.TogglePause();
            AICarControl.instance.PlayTween();
            _isFirstRelive = false;
        }
    }

    /// <summary>
    /// Spawns the death effect for one second and hides the body, drift effects, boxes and trail.
    /// Unlike HideEffect, it hides the boxes too.
    /// </summary>
    private void TodoBeforeDeath()
    {
        AudioManager.Instance.PlayAudioEffectB("si-wang-yin-xiao");
        GameObject go = Instantiate(effectDead, transform.position, transform.rotation);
        Destroy(go, 1f);
        CarBody.SetActive(false);
        effectLeft.SetActive(false);
        effectRight.SetActive(false);
        LeftBox.SetActive(false);
        RightBox.SetActive(false);
        effectTuowei.SetActive(false);
    }
    /// <summary>
    /// Ends the round. It needs t to exist, because it kills the tween without a null check.
    /// </summary>
    public void Death()
    {
        Debug.LogError("======================================");
        _isPass = false;
        Game.SetActive(false);
        OverText.SetActive(true);
        AudioManager.Instance.StopAudioEffectA();
        GameManager.instance.IsGame = false;
        t.Kill();
        GameManager.instance.ShowGameoverInDead();
        if (_score > _bestScore)
        {
            PlayerPrefs.SetInt("BestScore", _score);
            OverBestScore.text = _score.ToString();
            Debug.LogError("刷新纪录=============");
            XinjiluUI.SetActive(true);
            LishijiluUI.SetActive(false);
        }
        else
        {
            XinjiluUI.SetActive(false);
            LishijiluUI.SetActive(true);
            OverBestScore.text = _bestScore.ToString();
        }

        // Records, for difficulty, how early in the round this death happened.
        _lessPercent();
    }

    /// <summary>
    /// failPercent is the part of the round completed. Example: time 60 and lastTime 48 give 0.2,
    /// which counts as a death within the first quarter. Any later death resets the streak to 0.
    /// </summary>
    private void _lessPercent()
    {
        float failPercent = 1 - (lastTime / time);
        Debug.LogError("死亡时间比例：" + failPercent + "==========");
        int Fail = PlayerPrefs.GetInt("less1/4", 0);
        Debug.LogError("少于1/4的次数：" + Fail + "==========");
        if (failPercent <= (1f / 4))
        {
            Fail += 1;
            // On the third death in a row within the first quarter, "everyTime" rises by one,
            // capped by level band: 10 below level 7, 9 up to 15, 7 up to 21, and 6 above. The
            // streak then restarts at 0.
            if (Fail >= 3)
            {
                Debug.LogError("三次没有完成1/4-------------------------");
                int everyTime = PlayerPrefs.GetInt("everyTime", (7));
                everyTime = everyTime + 1;
                if (_Level < 7)
                {
                    if (everyTime <= 10)
                    {
                        PlayerPrefs.SetInt("everyTime", everyTime);
                        Fail = 0;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("everyTime", 10);
                        Fail = 0;
                    }
                }
                else if (_Level <= 15)
                {                    
                    if (everyTime <= 9)
                    {
                        PlayerPrefs.SetInt("everyTime", everyTime);
                        Fail = 0;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("everyTime", 9);
                        Fail = 0;
                    }
                }
                else if (_Level <= 21)
                {
                    if (everyTime <= 7)
                    {
                        PlayerPrefs.SetInt("everyTime", everyTime);
                        Fail = 0;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("everyTime", 7);
                        Fail = 0;
                    }
                }
                else
                {
                    // The cap can also lower a stored value. Example: at level 22 a stored 7
                    // becomes 8, which is then saved as 6.
                    if (everyTime <= 6)
                    {
                        PlayerPrefs.SetInt("everyTime", everyTime);
                        Fail = 0;
                    }
                    else
                    {
                        PlayerPrefs.SetInt("everyTime", 6);
                        Fail = 0;
                    }
                }

                
            }

        }
        else
        {
            Fail = 0;
        }

        // The streak is saved after every death, so it carries across rounds.
        PlayerPrefs.SetInt("less1/4",Fail);
    }

    /// <summary>
    /// Callers zero curveTime and holdTime right after this, so on later plain-road frames the
    /// ratio is 0/0, a NaN that fails every comparison, and the grade fires once per curve. With
    /// curveTime at zero but holdTime above zero the ratio is infinity and counts as Epic.
    /// </summary>
    private void CheckTishiyu()
    {
        // Returns before grading once play has ended, though callers still zero the curve timers
        // afterwards.
        if (!GameManager.instance.IsGame)
        {
            return;
        }
        // holdTime is seconds held during the first press on curve road and curveTime is seconds
        // spent on curve road, so the ratio grades the hold. Example: curveTime = 2.0 and
        // holdTime = 1.7 give 0.85, which is Amazing and raises the multiplier by one. The bands
        // are half-open, so at most one fires.
        if (holdTime/curveTime>= 0.9f)
        {
            Debug.LogError("=====EPIC！=====");
            TishiyuUIAnimator.SetTrigger("Epic");
            // Only Epic also turns on effectPerfectLong. The three good grades each add 1 to the
            // multiplier.
            _currentBeishu = _currentBeishu + 1;
            _currentBeishuAnima.SetTrigger("Add");
            effectPerfectLong.SetActive(true);
            AudioManager.Instance.PlayAudioEffectB("wan-mei-shou-wei-yin-xiao",true);
        }
        if (holdTime / curveTime >= 0.8f && holdTime / curveTime < 0.9f)
        {
            Debug.LogError("=====AMAZING!=====");
            TishiyuUIAnimator.SetTrigger("Amazing");
            _currentBeishu = _currentBeishu + 1;
            _currentBeishuAnima.SetTrigger("Add");
            AudioManager.Instance.PlayAudioEffectB("perfect-yin-xiao",true);
        }
        if (holdTime / curveTime >= 0.7f && holdTime / curveTime < 0.8f)
        {
            Debug.LogError("=====PERFECT!=====");
            TishiyuUIAnimator.SetTrigger("Perfect");
            _currentBeishu = _currentBeishu + 1;
            _currentBeishuAnima.SetTrigger("Add");
            AudioManager.Instance.PlayAudioEffectB("perfect-yin-xiao",true);
        }
        // A weak hold returns the multiplier to the car's base. Example: base 2 and current 5 give
        // 2.
        if (holdTime / curveTime >= 0f && holdTime / curveTime < 0.7f)
        {
            Debug.LogError("=====COMBO LOST!=====");
            TishiyuUIAnimator.SetTrigger("Combo_lost");
            _currentBeishu = _carBeishu;
            _currentBeishuAnima.SetTrigger("Subtract");
        }
    }

    private void CheckSpeedUpWay()
    {
        // Casts a ray of unlimited length along the car's local down axis. If nothing is hit, this
        // frame makes no road decision.
        Ray ray = new Ray(transform.position, -transform.up);
        if (Physics.Raycast(ray, out RaycastHit hit, Mathf.Infinity))
        {
            // Tags are matched with Contains, in this order, so a tag holding several keywords
            // takes the first branch that matches. For example, "shortSpeedUp" is caught before
            // the plain-road speedUp check.
            if (hit.collider.tag.Contains("rotateLeft"))//左转
            {
                if (_Level == 1)
                {
                    // First level only: on curve road with _isFirstInRotateEnd set, the prompt to
                    // hold shows, and time freezes until a press. At timeScale 0, Time.deltaTime
                    // is 0, so the tween, countdown and curveTime all stop, while input is still
                    // read.
                    if (_isFirstInRotateEnd)
                    {
                        _FirstInRotateUI.SetActive(false);
                        _PutdownInRotateUI.SetActive(true);
                        _LastInRotateUI.SetActive(false);
                        if (!isDown)
                        {
                            Debug.LogError("黄色区域不按键暂停、、、、、、、、");
                            Time.timeScale = 0f;
                        }
                    }
                    // Shows the last prompt and freezes time once, when the car comes within 1.5
                    // units of any end marker. Road other than curve or approach resets the flag.
                    for (int i = 0; i < _mouseupPos.Count; i++)
                    {
                        float distanceEnd = Vector3.Distance(transform.position, _mouseupPos[i].position);
                        if (_isFirstInRotateEnd)
                        {
                            if (distanceEnd <= _distanceEnd)
                            {
                                Debug.LogError("离开黄色区域、、、、、、、、");
                                _FirstInRotateUI.SetActive(false);
                                _PutdownInRotateUI.SetActive(false);
                                _LastInRotateUI.SetActive(true);
                                _isFirstInRotateEnd = false;
                                Time.timeScale = 0f;
                            }
                        }
                    }
                }

                // curveTime grows on every curve frame whether or not the button is held, so
                // releasing early lowers the ratio.
                curveTime += Time.deltaTime;
                isRun = true;
                GameManager.instance.ResetPoint();
                if (GameManager.instance._IsPlay && Input.GetMouseButton(0))
                {
                    CurrentScoreText.gameObject.SetActive(true);
                    // Only the first press in a curve feeds holdTime. A release clears
                    // isFirstPutDown, and only the shortSpeedUp, down and plain-road branches set
                    // it back.
                    if (isFirstPutDown)
                    {
                        holdTime += Time.deltaTime;
                    }
                    timer += 1;
                    // Only every second held frame scores, and frozen frames never score. Example:
                    // a multiplier of 3 held for 60 frames gives 30 × 3 = 90, plus 15 for the
                    // press.
                    if (timer % 2 == 0)
                    {
                        if (Time.timeScale != 0)
                        {
                            _currentScore += _currentBeishu;
                        }
                    }
                    isLive = true;
                    Debug.Log("左转");
                    // Eases the body toward −45° yaw for a left drift.
                    CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation, Quaternion.Euler(0, -45, 0), RotateSpeed * Time.deltaTime);
                    _RotateRight();
                    GameManager.instance.LeftPos();
                    AudioManager.Instance.PlayAudioEffectA("piao-yi-yin-xiao");
                    Debug.Log("漂移");
                    ShowEffect();
                    HideWeideng();
                    effectTuowei.SetActive(true);

                }
                else
                {
                    AudioManager.Instance.PlayAudioEffectA("fa-dong-ji-yin-xiao");

                    CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
                    _ResetQianlun();

                    GameManager.instance.ResetPoint();
                    HideEffect();
                    ShowWeideng();
                    effectTuowei.SetActive(false);
                    if (tuoweiEffect!=null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                }

                // A press unfreezes the tutorial pause. The pooled trail is switched off, parented
                // to the car and switched on again, so it restarts in place.
                if (GameManager.instance._IsPlay && Input.GetMouseButtonDown(0))
                {
                    _isPutdownInRotate = true;
                    _isButtonUp = false;
                    Time.timeScale = 1f;
                    isDown = true;
                    tuoweiEffect = TrailingEffectPool.instance.GetEffect(TuoweiTransform);
                    if (tuoweiEffect!=null)
                    {
                        tuoweiEffect.gameObject.SetActive(false);
                        tuoweiEffect.transform.SetParent(gameObject.transform);
                        tuoweiEffect.gameObject.SetActive(true);
                    }
                    _currentScore += 5 * _currentBeishu;
                    CurrentScoreText.gameObject.SetActive(true);
                }
                // A release banks the curve's points and stops further holds in this curve from
                // adding to holdTime.
                if (GameManager.instance._IsPlay && Input.GetMouseButtonUp(0))
                {
                    _isButtonUp = true;
                    Debug.LogError("鼠标弹起====================");
                    Time.timeScale = 1f;
                    isDown = false;
                    isFirstPutDown = false;
                    _score += _currentScore;
                    _currentScore = 0;
                    CurrentScoreText.gameObject.SetActive(false);

                    AudioManager.Instance.PlayAudioEffectA("huang-se-lu-duan-jie-shu-yin-xiao");

                    Debug.Log("左转鼠标弹起");
                    // The pooled effect is placed at the car and parented to it, so it moves with
                    // the car.
                    effect = SixstarsPool.instance.GetEffect();
                    if (effect!=null)
                    {
                        effect.transform.position = transform.position;
                        effect.transform.rotation = transform.rotation;
                        effect.transform.SetParent(gameObject.transform);
                    }
                    
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                    timer = 0;
                    
                }
            }
            else if (hit.collider.tag.Contains("leftError"))
            {
                // The approach zone steers and shows drift effects like a curve but adds no curveTime,
                // score or isRun. A release here does not bank the unbanked points.
                if (_Level == 1)
                {
                    // First level only: shows the first prompt and freezes time once, when the car
                    // comes within 0.5 units of any start marker.
                    for (int i = 0; i < _putdownPos.Count; i++)
                    {
                        float distanceStart = Vector3.Distance(transform.position, _putdownPos[i].position);
                        if (_isFirstInRotateStart)
                        {
                            if (distanceStart <= _distanceStart)
                            {
                                Debug.LogError("进入黄色区域、、、、、、、、、");
                                _FirstInRotateUI.SetActive(true);
                                _PutdownInRotateUI.SetActive(false);
                                _LastInRotateUI.SetActive(false);
                                _isFirstInRotateStart = false;
                                Time.timeScale = 0f;
                            }
                        }
                    }
                }


                GameManager.instance.ResetPoint();
                if (GameManager.instance._IsPlay && Input.GetMouseButton(0))
                {
                    Debug.Log("左转");
                    CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation, Quaternion.Euler(0, -45, 0), RotateSpeed * Time.deltaTime);
                    _RotateRight();
                    GameManager.instance.LeftPos();
                    AudioManager.Instance.PlayAudioEffectA("piao-yi-yin-xiao");
                    Debug.Log("漂移");
                    ShowEffect();
                    HideWeideng();
                    effectTuowei.SetActive(true);
                }
                else
                {
                    AudioManager.Instance.PlayAudioEffectA("fa-dong-ji-yin-xiao");

                    CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
                    _ResetQianlun();

                    GameManager.instance.ResetPoint();
                    HideEffect();
                    ShowWeideng();
                    effectTuowei.SetActive(false);
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                }
                // A press here arms isDown and the trail just as on curve road, but adds no score.
                if (GameManager.instance._IsPlay && Input.GetMouseButtonDown(0))
                {
                    _isButtonUp = false;
                    Time.timeScale = 1f;
                    isDown = true;
                    tuoweiEffect = TrailingEffectPool.instance.GetEffect(TuoweiTransform);
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.gameObject.SetActive(false);
                        tuoweiEffect.transform.SetParent(gameObject.transform);
                        tuoweiEffect.gameObject.SetActive(true);
                    }
                }
                if (GameManager.instance._IsPlay && Input.GetMouseButtonUp(0))
                {
                    _isButtonUp = true;
                    Time.timeScale = 1f;
                    AudioManager.Instance.PlayAudioEffectA("huang-se-lu-duan-jie-shu-yin-xiao");

                    Debug.Log("左转鼠标弹起");
                    effect = SixstarsPool.instance.GetEffect();
                    if (effect != null)
                    {
                        effect.transform.position = transform.position;
                        effect.transform.rotation = transform.rotation;
                        effect.transform.SetParent(gameObject.transform);
                    }
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                }
            }
            else if (hit.collider.tag.Contains("rotateRight"))//右转
            {
                // Same as the left-hand curve branch, but drifting right: +45° yaw, wheels at
                // −20°, and GameManager.RightPos.
                if (_Level == 1)
                {
                    if (_isFirstInRotateEnd)
                    {
                        _FirstInRotateUI.SetActive(false);
                        _PutdownInRotateUI.SetActive(true);
                        _LastInRotateUI.SetActive(false);
                        if (!isDown)
                        {
                            Debug.LogError("黄色区域不按键暂停、、、、、、、、");
                            Time.timeScale = 0f;
                        }
                    }
                    for (int i = 0; i < _mouseupPos.Count; i++)
                    {
                        float distanceEnd = Vector3.Distance(transform.position, _mouseupPos[i].position);
                        if (_isFirstInRotateEnd)
                        {
                            if (distanceEnd <= _distanceEnd)
                            {
                                Debug.LogError("离开黄色区域、、、、、、、、");
                                _FirstInRotateUI.SetActive(false);
                                _PutdownInRotateUI.SetActive(false);
                                _LastInRotateUI.SetActive(true);
                                _isFirstInRotateEnd = false;
                                Time.timeScale = 0f;
                            }
                        }
                    }
                }

                // Curve time and the isRun mark add up here exactly as on the left-hand curve.
                curveTime += Time.deltaTime;
                isRun = true;
                GameManager.instance.ResetPoint();
                if (GameManager.instance._IsPlay && Input.GetMouseButton(0))
                {
                    CurrentScoreText.gameObject.SetActive(true);
                    if (isFirstPutDown)
                    {
                        holdTime += Time.deltaTime;
                    }
                    timer += 1;
                    if (timer % 2 == 0)
                    {
                        if (Time.timeScale != 0)
                        {
                            _currentScore += _currentBeishu;
                        }
                    }
                    isLive = true;
                    Debug.Log("右转");
                    // Eases the body toward +45° yaw for a right drift.
                    CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation, Quaternion.Euler(0, 45, 0), RotateSpeed * Time.deltaTime);
                    _RotateLeft();
                    GameManager.instance.RightPos();
                    AudioManager.Instance.PlayAudioEffectA("piao-yi-yin-xiao");
                    Debug.Log("漂移");
                    ShowEffect();
                    HideWeideng();
                    effectTuowei.SetActive(true);

                }
                else
                {
                    AudioManager.Instance.PlayAudioEffectA("fa-dong-ji-yin-xiao");

                    CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
                    _ResetQianlun();

                    GameManager.instance.ResetPoint();
                    HideEffect();
                    ShowWeideng();
                    effectTuowei.SetActive(false);
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                }

                // The press rules match the left-hand curve: unfreeze, arm the trail, and add 5 ×
                // the multiplier.
                if (GameManager.instance._IsPlay && Input.GetMouseButtonDown(0))
                {
                    _isPutdownInRotate = true;
                    _isButtonUp = false;
                    Time.timeScale = 1f;
                    isDown = true;
                    tuoweiEffect = TrailingEffectPool.instance.GetEffect(TuoweiTransform);
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.gameObject.SetActive(false);
                        tuoweiEffect.transform.SetParent(gameObject.transform);
                        tuoweiEffect.gameObject.SetActive(true);
                    }
                    _currentScore += 5 * _currentBeishu;
                    CurrentScoreText.gameObject.SetActive(true);
                }
                // The release rules match the left-hand curve: the unbanked points are banked and
                // the first-hold window closes.
                if (GameManager.instance._IsPlay && Input.GetMouseButtonUp(0))
                {
                    _isButtonUp = true;
                    Debug.LogError("鼠标弹起====================");
                    Time.timeScale = 1f;
                    isDown = false;
                    isFirstPutDown = false;
                    _score += _currentScore;
                    _currentScore = 0;
                    CurrentScoreText.gameObject.SetActive(false);

                    AudioManager.Instance.PlayAudioEffectA("huang-se-lu-duan-jie-shu-yin-xiao");

                    Debug.Log("右转鼠标弹起");
                    effect = SixstarsPool.instance.GetEffect();
                    if (effect != null)
                    {
                        effect.transform.position = transform.position;
                        effect.transform.rotation = transform.rotation;
                        effect.transform.SetParent(gameObject.transform);
                    }

                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                    timer = 0;
                }
            }
            else if (hit.collider.tag.Contains("rightError"))
            {
                // Mirrors the left approach zone: tutorial start prompt, steering and effects,
                // with no score.
                if (_Level == 1)
                {
                    for (int i = 0; i < _putdownPos.Count; i++)
                    {
                        float distanceStart = Vector3.Distance(transform.position, _putdownPos[i].position);
                        if (_isFirstInRotateStart)
                        {
                            if (distanceStart <= _distanceStart)
                            {
                                Debug.LogError("进入黄色区域、、、、、、、、、");
                                _FirstInRotateUI.SetActive(true);
                                _PutdownInRotateUI.SetActive(false);
                                _LastInRotateUI.SetActive(false);
                                _isFirstInRotateStart = false;
                                Time.timeScale = 0f;
                            }
                        }
                    }
                }
                GameManager.instance.ResetPoint();
                if (GameManager.instance._IsPlay && Input.GetMouseButton(0))
                {
                    Debug.Log("右转");
                    CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation, Quaternion.Euler(0, 45, 0), RotateSpeed * Time.deltaTime);
                    _RotateLeft();
                    GameManager.instance.RightPos();
                    AudioManager.Instance.PlayAudioEffectA("piao-yi-yin-xiao");
                    Debug.Log("漂移");
                    ShowEffect();
                    HideWeideng();
                    effectTuowei.SetActive(true);
                }
                else
                {
                    AudioManager.Instance.PlayAudioEffectA("fa-dong-ji-yin-xiao");

                    CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
                    _ResetQianlun();

                    GameManager.instance.ResetPoint();
                    HideEffect();
                    ShowWeideng();
                    effectTuowei.SetActive(false);
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                }

                if (GameManager.instance._IsPlay && Input.GetMouseButtonDown(0))
                {
                    _isButtonUp = false;
                    Time.timeScale = 1f;
                    isDown = true;
                    tuoweiEffect = TrailingEffectPool.instance.GetEffect(TuoweiTransform);
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.gameObject.SetActive(false);
                        tuoweiEffect.transform.SetParent(gameObject.transform);
                        tuoweiEffect.gameObject.SetActive(true);
                    }
                }
                if (GameManager.instance._IsPlay && Input.GetMouseButtonUp(0))
                {
                    _isButtonUp = true;
                    Time.timeScale = 1f;
                    AudioManager.Instance.PlayAudioEffectA("huang-se-lu-duan-jie-shu-yin-xiao");

                    Debug.Log("右转鼠标弹起");
                    effect = SixstarsPool.instance.GetEffect();
                    if (effect != null)
                    {
                        effect.transform.position = transform.position;
                        effect.transform.rotation = transform.rotation;
                        effect.transform.SetParent(gameObject.transform);
                    }
                    if (tuoweiEffect != null)
                    {
                        tuoweiEffect.transform.SetParent(null);
                    }
                }
            }
            else if (hit.collider.tag.Contains("shortSpeedUp"))
            {
                // A short boost strip resets the tutorial prompts and banks earlier points. Its
                // isRun mark means leaving it without a press is a miss.
                if (_Level == 1)
                {
                    _FirstInRotateUI.SetActive(false);
                    _PutdownInRotateUI.SetActive(false);
                    _LastInRotateUI.SetActive(false);
                    _isFirstInRotateStart = true;
                    _isFirstInRotateEnd = true;
                    _isPutdownInRotate = false;
                }
                CurrentScoreText.gameObject.SetActive(false);
                isFirstPutDown = true;
                _score += _currentScore;
                _currentScore = 0;
                isRun = true;
                Debug.Log("========短黄色===========");              
                // Only the frame the press begins counts. It adds one multiplier's worth of
                // points, shows Perfect, and raises the multiplier by one.
                if (GameManager.instance._IsPlay && Input.GetMouseButtonDown(0))
                {
                    Time.timeScale = 1f;
                    isLive = true;
                    effectLeft.SetActive(true);
                    effectRight.SetActive(true);
                    _currentScore += _currentBeishu;
                    Debug.LogError("=====PERFECT!=====");
                    TishiyuUIAnimator.SetTrigger("Perfect");
                    AudioManager.Instance.PlayAudioEffectB("wan-mei-shou-wei-yin-xiao",true);
                    _currentBeishu = _currentBeishu + 1;
                    _currentBeishuAnima.SetTrigger("Add");
                    effectPerfectShort.SetActive(true);
                }
            }
            else if (hit.collider.tag.Contains("down"))
            {
                // Landing road banks points, resets the tutorial state and turns the body toward
                // 90° yaw at three times the normal rate.
                if (_Level == 1)
                {
                    _FirstInRotateUI.SetActive(false);
                    _PutdownInRotateUI.SetActive(false);
                    _LastInRotateUI.SetActive(false);
                    _isFirstInRotateStart = true;
                    _isFirstInRotateEnd = true;
                    _isPutdownInRotate = false;
                }
                CurrentScoreText.gameObject.SetActive(false);
                isFirstPutDown = true;
                _score += _currentScore;
                _currentScore = 0;
                if (tuoweiEffect != null)
                {
                    tuoweiEffect.transform.SetParent(null);
                }
                Debug.Log("down");
                AudioManager.Instance.PlayAudioEffectB("qi-che-luo-di-yin-xiao", true);
                effectDown.SetActive(true);
                CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation, Quaternion.Euler(0, 90, 0), RotateSpeed * 3f * Time.deltaTime);
                // A curve or short strip that was entered without the button ever held ends in a
                // Missing death. It goes to the revive prompt if one is still unused.
                if (isRun && !isLive)
                {
                    Debug.Log("通过黄色区域没有按键---------死亡");
                    Debug.LogError("=====MISSING！=====");
                    TishiyuUIAnimator.SetTrigger("Missing");
                    TodoBeforeDeath();
                    // The first death waits at the revive prompt, and PlayTween then uses up that
                    // chance. Later deaths end the round.
                    if (_isFirstRelive) CheckReLive(); else Death();  //死亡
                    return;
                }
                // The curve marks are cleared before grading so the miss check cannot fire again
                // on the following frames.
                isRun = false;
                isLive = false;
                CheckTishiyu();
                curveTime = 0;
                holdTime = 0;
            }
            else if (hit.collider.tag.Contains("Zhongdian"))
            {
                // The finish stretch boosts and shows effects but neither banks points nor grades,
                // so points earned before it wait for later road.
                if (_Level == 1)
                {
                    _FirstInRotateUI.SetActive(false);
                    _PutdownInRotateUI.SetActive(false);
                    _LastInRotateUI.SetActive(false);
                    _isFirstInRotateStart = true;
                    _isFirstInRotateEnd = true;
                    _isPutdownInRotate = false;
                }
                boostTime += Time.deltaTime;
                AudioManager.Instance.PlayAudioEffectA("jia-su-yin-xiao");
                GameManager.instance.ChangePoint();
                ShowEffect();
                // Same two-second trail rule as the speedUp branch; boostTime is shared between both.
                if (boostTime >= 2)
                {
                    effectTuowei.SetActive(false);
                }
                else
                {
                    effectTuowei.SetActive(true);
                }
                effectJiasu.SetActive(true);
            }
            else 
            {
                // Any other tag counts as plain road. It runs the miss check first, then checks
                // for a held button, then banks and grades.
                if (_Level == 1)
                {
                    _FirstInRotateUI.SetActive(false);
                    _PutdownInRotateUI.SetActive(false);
                    _LastInRotateUI.SetActive(false);
                    _isFirstInRotateStart = true;
                    _isFirstInRotateEnd = true;
                    _isPutdownInRotate = false;
                }
                CurrentScoreText.gameObject.SetActive(false);
                isFirstPutDown = true;

                CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
                _ResetQianlun();

                if (tuoweiEffect != null)
                {
                    tuoweiEffect.transform.SetParent(null);
                }

                // The miss check comes before the held-button check, so a curve passed without a
                // press is graded Missing even if the button is now down.
                if (isRun && !isLive)
                {
                    Debug.Log("通过黄色区域没有按键---------死亡");
                    Debug.LogError("=====MISSING！=====");
                    TishiyuUIAnimator.SetTrigger("Missing");
                    TodoBeforeDeath();
                    if (_isFirstRelive) CheckReLive(); else Death();  //死亡
                    return;
                }
                isRun = false;
                isLive = false;
                // Holding on plain road is fatal. Too_late is shown if the hold started on curve
                // road and Too_soon if it did not, and the unbanked points are lost.
                if (GameManager.instance._IsPlay && Input.GetMouseButton(0))
                {

                    Debug.Log("死亡");
                    if (isDown)
                    {
                        Debug.Log("通过黄色区域还在持续按键---------死亡");
                        Debug.LogError("=====TOO_LATE=====");
                        TishiyuUIAnimator.SetTrigger("Too_late");
                    }
                    else
                    {
                        Debug.LogError("在非黄色路段按键--------死亡");
                        Debug.LogError("=====TOO SOON!=====");
                        TishiyuUIAnimator.SetTrigger("Too_soon");
                    }
                    _currentScore = 0;
                    TodoBeforeDeath();
                    if (_isFirstRelive) CheckReLive(); else Death();
                    return;
                }

                CarBody.transform.rotation = Quaternion.Slerp(CarBody.transform.rotation, transform.rotation, RotateSpeed * Time.deltaTime);
                _ResetQianlun();
                // "map" road clears boostTime and the boost visuals. A tag containing both "map"
                // and "speedUp" runs both blocks in that order.
                if (hit.collider.tag.Contains("map"))
                {                    
                    boostTime = 0;
                    AudioManager.Instance.PlayAudioEffectA("fa-dong-ji-yin-xiao");
                    GameManager.instance.ResetPoint();
                    HideEffect();
                    effectTuowei.SetActive(false);
                    effectJiasu.SetActive(false);
                }
                // boostTime adds up across boost frames and is cleared only on "map" road, so the
                // trail shows for the first two seconds of a boost stretch.
                if (hit.collider.tag.Contains("speedUp"))
                {
                    boostTime += Time.deltaTime;   
                    AudioManager.Instance.PlayAudioEffectA("jia-su-yin-xiao");
                    GameManager.instance.ChangePoint();
                    ShowEffect();
                    if (boostTime >= 2)
                    {
                        effectTuowei.SetActive(false);
                    }
                    else
                    {
                        effectTuowei.SetActive(true);
                    }
                    effectJiasu.SetActive(true);
                }

                // Banks the curve's points and then grades it. On straight frames after a grade
                // the timers are 0, so no further grade fires.
                _score += _currentScore;
                _currentScore = 0;
                CheckTishiyu();
                curveTime = 0;
                holdTime = 0;
            }           

        }

    }



}
