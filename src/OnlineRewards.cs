/*
 * Runs a chain of timed online rewards. _index picks the step; it selects the wait in _timeList,
 * the payout in _diamondNum and the starting label in _textList. The step is kept in PlayerPrefs
 * under "OnlineIndex" and the remaining time under "OnlineTime". When a countdown reaches zero, a
 * prompt leads through a chest animation to the reward panel. Claiming adds the payout to the
 * stored "Diamond" total and moves to the next step.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

//在线奖励
public class OnlineRewards : MonoBehaviour
{
    //动画。
    public Animator _OnlineTimeAnimator;
    //在线时间
    public Text OnlineTime;
    //打开奖励提示。
    public GameObject OpenJiangli;
    //倒计时
    private float _time;

    private int _hour;
    private int _second;
    private int _minute;


    //打开宝箱。
    public GameObject _OpenboxUI;
    //奖励界面
    public GameObject _JiangliUI;
    //钻石数量。
    public Text _ZuanshiText;
    //在线奖励的数量

    public Text _OnlineDiamondNum;

    /// <summary>
    /// Payout for the current step; videoCallBack doubles it in place before GetRewards adds it.
    /// </summary>
    private int _DiamondNum;
    //已经获得的数量。
    private int _ZuanshiNum;
    //是否已经领取双倍奖励了。
    private bool _isDoubleRewards;

    //时间点的索引
    private int _index;
    //每一个时间先的持续时间集合
    public List<int> _timeList;
    public List<int> _diamondNum;
    //需要显示的时间
    private List<string> _textList;


    public OnlineRewards()
    {
        _timeList = new List<int>();
        _diamondNum = new List<int>();
        // Holds one label per step, 0 to 4.
        _textList = new List<string>()
	    {
		    "00:00",
		    "10:00",
		    "20:00",
		    "60:00",
		    "60:00"
	    };
    }
    // Use this for initialization
    void Start()
    {
        //如果在线时间在跨天了，那么就让index变成0，重新领取。
        if (DailyBonusManager.instance.CheckLastLogIn() == 1) {
           // A result of 1 from the last-login check restarts the chain at step 0 with step 0's
           // full wait.
           _index = 0;
           // Saved before the reads below so the cross-day reset is what gets loaded.
           PlayerPrefs.SetInt("OnlineIndex",_index);
           PlayerPrefs.SetFloat("OnlineTime", _timeList[_index]);
        }
        OpenJiangli.SetActive(false);
        _OpenboxUI.SetActive(false);
        _JiangliUI.SetActive(false);
        _index = PlayerPrefs.GetInt("OnlineIndex", 0);

        // Steps run 0 to 4, so a larger index means every reward was claimed.
        if (_index > 4)
        {
            //结束。
            OnlineTime.gameObject.SetActive(false);
            return;
        }
        // With no saved time this is 0, so Update shows the reward prompt on the first frame.
        _time = PlayerPrefs.GetFloat("OnlineTime", 0);
        _DiamondNum = _diamondNum[_index];
        _OnlineDiamondNum.text = "钻石 x" + _DiamondNum;
        OnlineTime.text = _textList[_index];
    }
	
    // Update is called once per frame
    void Update()
    {
        if (_index > 4)
            return;

        // Once the wait is over, the prompt stays up and the trigger fires each frame until
        // GetRewards sets a new wait.
        if (_time <= 0)
        {
            OnlineTime.gameObject.SetActive(false);
            OpenJiangli.SetActive(true);
            _OnlineTimeAnimator.SetTrigger("isOpen");
            return;
        }
        _time -= Time.deltaTime;
        // Example: _time 725.3 gives hour 0, minute 12 and second 5, shown as "12:05".
        _hour = (int)(_time / 3600);
        _minute =(int)((_time - _hour * 3600) / 60);
        _second = (int) (_time - _hour * 3600 - _minute * 60);
        OnlineTime.text = string.Format("{0:d2}:{1:d2}", _minute, _second);
    }

    void OnDisable()
    {
        // Saving the remainder lets Start resume the countdown where it stopped.
        PlayerPrefs.SetFloat("OnlineTime", _time);
        Debug.LogError("保存计时。。。。。。。。。。。。。");
        StopAllCoroutines();
    }
    //打开宝箱，获取奖励。
    public void OpenOnlineRewardsUI()
    {
        _DiamondNum = _diamondNum[_index];
        _OnlineDiamondNum.text = "钻石 x" + _DiamondNum;
        // Clearing the flag allows one doubling per opening of the box.
        _isDoubleRewards = false;
        StartCoroutine(LoadOnlineRewards());
    }

    IEnumerator LoadOnlineRewards()
    {
        // The chest shows for 1.5 seconds, then the reward panel appears, and the sound follows
        // half a second later.
        _OpenboxUI.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        _OpenboxUI.SetActive(false);
        _JiangliUI.SetActive(true);
        yield return new WaitForSeconds(.5f);
        AudioManager.Instance.PlayAudioEffectA("kai-qi-bao-xiang-yin-xiao", true);
    }
    //领取奖励
    public void GetRewards()
    {
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao",true);
        // Claims of steps 0 to 3 bring the countdown back; after step 4 it stays hidden.
        OnlineTime.gameObject.SetActive(_index < 4);
        _JiangliUI.SetActive(false);
        OpenJiangli.SetActive(false);
        _ZuanshiNum = PlayerPrefs.GetInt("Diamond", 0);
        var before = _ZuanshiNum;
        _ZuanshiNum += _DiamondNum;
        MainManager.instance.MoveDiamond(before, _ZuanshiNum);
        _index++;
        // _timeList needs an entry at every index reached here, including 5 after the last claim.
        // The new wait and step are saved at once, so a restart resumes from them.
        _time = _timeList[_index];
        PlayerPrefs.SetFloat("OnlineTime", _time);
        PlayerPrefs.SetInt("OnlineIndex", _index);
        PlayerPrefs.SetInt("Diamond", _ZuanshiNum);
    }
    //广告获取双倍奖励
    public void GetDoubleRewards()
    {
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao", true);
        Debug.Log("视频" + transform.name + "OnlineRewards");
        // The ad is requested only while the payout is not yet doubled.
        if(!_isDoubleRewards)
         { 
            AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
            AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
            jo.Call("showVideo",transform.name + "OnlineRewards");
         }
    }
    //视频回调
    public void videoCallBack()
    {
        Debug.Log("视频回调");
        // For example, 20 becomes 40, which GetRewards then adds.
        _DiamondNum *= 2;
        _OnlineDiamondNum.text = "钻石 x" + _DiamondNum;
        _isDoubleRewards = true;
    }
}
