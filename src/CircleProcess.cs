/*
 * Runs a revive countdown ring: currentAmount starts at 600, Update drains it each frame into the
 * Image fill, and a coroutine plays a tick sound every two seconds. At targetProcess the car dies,
 * background audio resumes and _FuhuoUI is hidden. GuankanFuhuo freezes the countdown by zeroing
 * timeScale and asks the Android activity for a video; Tiaoguo ends it as expiry does.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
public class CircleProcess : MonoBehaviour
{
    [SerializeField]Transform processTrans;
    float targetProcess;
    public GameObject _FuhuoUI;
    public GameObject _TiaoguoBtn;
    [SerializeField] float speed = 1;
    /// <summary>
    /// Drains per frame, not per second: with speed 1 and timeScale 1, the skip button shows after
    /// 100 frames (600 to 500) and the ring empties after 600.
    /// </summary>
    float currentAmount = 600;

    private void Start()
    {
        _TiaoguoBtn.SetActive(false);
        StartCoroutine(PlaySound());
    }
    IEnumerator PlaySound()
    {
        while (currentAmount > targetProcess)
        {
            yield return new WaitForSeconds(2);
            AudioManager.Instance.PlayAudioEffectA("fu-huo-dao-ji-shi-yin-xiao", true);
        }
    }
    private void Update()
    {
        if (currentAmount <= 500)
        {
            _TiaoguoBtn.SetActive(true);
        }
        if (currentAmount > targetProcess)
        {
            currentAmount -= speed * Time.timeScale;
            // Clamping keeps the fill from dropping below targetProcess/600.
            if (currentAmount < targetProcess)
            {
                currentAmount = targetProcess;
            }
            // Divides by the 600 start value, so 300 left gives a half-filled ring.
            processTrans.GetComponent<Image>().fillAmount =currentAmount/600;
        }
        else
        {
            Debug.LogError("死亡。。。。。。。。。。。。" + GameManager.instance.IsGame);
            CarManager.instance.Death();
            AudioManager.Instance.PlayBackgroundAudio();
            _FuhuoUI.SetActive(false);
        }
    }
    void videoCallBack()
    {

        CarManager.instance.PlayTween();
        AudioManager.Instance.PlayBackgroundAudio();
        _FuhuoUI.SetActive(false);
        Debug.LogError("观看视频复活====================================");
    }

    /// <summary>
    /// Pauses via timeScale 0, so the tick coroutine's scaled WaitForSeconds stalls and Update's
    /// drain, scaled by timeScale, stops until the video's callback.
    /// </summary>
    public void GuankanFuhuo()
    {
        Time.timeScale = 0;

        print("复活视频=" + transform.name + "CircleProcess");
        AndroidJavaClass UnityPlayerClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = UnityPlayerClass.GetStatic<AndroidJavaObject>("currentActivity");
        // Passes the object name plus "CircleProcess" to the activity's showVideo.
        currentActivity.Call("showVideo", transform.name+ "CircleProcess");

    }
    public void Tiaoguo()
    {
        Debug.LogError("死亡。。。。。。。。。。。。" + GameManager.instance.IsGame);
        CarManager.instance.Death();
        AudioManager.Instance.PlayBackgroundAudio();
        _FuhuoUI.SetActive(false);
    }

}
