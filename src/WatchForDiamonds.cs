/*
 * Grants a fixed diamond reward for watching a video. Watching asks the current Android activity
 * to show a video. videoCallBack adds _getDiamond to the "Diamond" total in PlayerPrefs and runs
 * LoadJiangliUI, which steps through the box and reward panels before calling MoveDiamond.
 * MoveDiamond waits one second and then counts _ZuanshiNum up from the old total to the new one.
 * mScoreSequence is shared by Start, AddNum and OnDestroy, and AddNum replaces it on each reward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class WatchForDiamonds : MonoBehaviour
{
    private Sequence mScoreSequence;
    public GameObject _OpenboxUI;
    public GameObject _JiangliUI;
    public GameObject _GetDiamond;
    public Text _ZuanshiNum;
    public Text _diamondText;
    int _diamond;
    /// <summary>
    /// Diamonds added per callback; Start also shows this amount in _diamondText.
    /// </summary>
    int _getDiamond = 100;


    // Start is called before the first frame update
    void Start()
    {
        mScoreSequence = DOTween.Sequence();
        // Without auto-kill the sequence survives until AddNum or OnDestroy kills it.
        mScoreSequence.SetAutoKill(false);
        _diamond = PlayerPrefs.GetInt("Diamond", 0);
        _OpenboxUI.SetActive(false);
        _JiangliUI.SetActive(false);
        _GetDiamond.SetActive(false);
        _diamondText.text = "钻石 x" + _getDiamond;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    private void OnDestroy()
    {
        mScoreSequence.Kill();
    }
    public void Watching()
    {
        AudioManager.Instance.PlayAudioEffectA("dian-ji-ling-qu-yin-xiao", true);
        Debug.Log("视频"+this.transform.name+ "WatchForDiamonds");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        // The argument is the object's name with "WatchForDiamonds" appended, so the same string
        // is logged and sent to the activity.
        jo.Call("showVideo", this.transform.name+ "WatchForDiamonds");
    }
    /// <summary>
    /// Timeline: box panel for 1.5s, then the reward panel, its sound after 0.5s, and 2s more, so
    /// the count starts about 4s after this begins.
    /// </summary>
    private IEnumerator LoadJiangliUI(int oldnum, int newnum)
    {
        _OpenboxUI.SetActive(true);
        yield return new WaitForSeconds(1.5f);
        _OpenboxUI.SetActive(false);
        _JiangliUI.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        AudioManager.Instance.PlayAudioEffectA("kai-qi-bao-xiang-yin-xiao", true);
        yield return new WaitForSeconds(2f);
        _JiangliUI.SetActive(false);
        MoveDiamond(oldnum, newnum);

    }
    private IEnumerator Wait(int oldScore, int newScore)
    {
        yield return new WaitForSeconds(1f);
        AddNum(_ZuanshiNum, oldScore, newScore, 1);

    }
    public void MoveDiamond(int oldScore,int newScore)
    {
        _GetDiamond.SetActive(true);
        StartCoroutine(Wait(oldScore, newScore));

    }
    private void AddNum(Text t, int mOldScore, int newScore, float time)
    {
        AudioManager.Instance.PlayAudioEffectA("shu-zi-gun-dong-yin-xiao");
        // A started sequence takes no more appends, so each reward completes and kills the last
        // count and starts a new sequence.
        mScoreSequence.Kill(true);
        mScoreSequence = DOTween.Sequence();
        mScoreSequence.Append(DOTween.To((value) =>
        {
            // Floor drops the fraction of the tweened float, so 150.7 shows as "150" and the label
            // only reads newScore at the tween's end.
            t.text = Mathf.Floor(value) + string.Empty;
        }, mOldScore, newScore, time));

    }
    public void videoCallBack()
    {
        Debug.Log("视频回调");
        // Reads the stored total rather than the cached field. With 250 stored, before is 250, 350
        // is saved and the label counts 250 to 350.
        _diamond = PlayerPrefs.GetInt("Diamond", 0);
        int before = _diamond;
        _diamond += _getDiamond;
        PlayerPrefs.SetInt("Diamond", _diamond);
        StartCoroutine(LoadJiangliUI(before, _diamond));
    }
}
