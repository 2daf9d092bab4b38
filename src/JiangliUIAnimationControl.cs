/*
 * Plays the reward intro animation once when the object starts, keeping the close button disabled
 * meanwhile. A coroutine checks every frame whether that clip is still playing, and when it stops
 * it runs a callback that enables the button and switches to the looping idle clip.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class JiangliUIAnimationControl : MonoBehaviour
{
    public Button _CloseBtn;

    private Animation _animation;

	// Use this for initialization
	void Start ()
    {
        // The button stays disabled until the intro clip ends, so the reward cannot be closed or
        // collected halfway through.
        _CloseBtn.enabled = false;
        _animation = GetComponent<Animation>();

        _animation.Play("ZuanshiJiangliAnimation");

        StartCoroutine(
        //动画播放完毕后的回调
        AnimListener(_animation, "ZuanshiJiangliAnimation",
            () =>
            {
                Debug.LogError("钻石奖励动画播放完毕。。。播放Idle动画。。。。点击领取按钮生效");

                _CloseBtn.enabled = true;
                _animation.Play("ZuanshiJiangliIdleAnimation");
                _animation.wrapMode = WrapMode.Loop;
            }));
    }

    /// <summary>
    /// The first IsPlaying check runs immediately when StartCoroutine is called; if the named clip
    /// is not playing by then, the callback runs at once without waiting a frame.
    /// </summary>
    IEnumerator AnimListener(Animation anim,string animName,System.Action act = null)
    {
        while (anim.IsPlaying(animName))
        {
            yield return null;
        }
        if (act != null)
        {
            act();
        }
    }
	
	// Update is called once per frame
	void Update ()
    {
		
	}
}
