/*
 * Holds the four game-over buttons unclickable until the "GameOverUIAnimation" clip finishes:
 * Start disables them, plays the clip and starts a coroutine that polls it each frame, and the
 * coroutine's callback re-enables them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GameoverUIAnimationControl : MonoBehaviour
{
    //重新开始
    public Button _RestartBtn;
    //返回
    public Button _ReturnBtn;
    //进入车库
    public Button _CarportBtn;
    //免费得车
    public Button _FreecarBrn;
    
    private Animation _animation;
    // Start is called before the first frame update
    void Start()
    {
        // Only the Button components are disabled, so the buttons stay visible while they ignore
        // clicks.
        _RestartBtn.enabled = false;
        _ReturnBtn.enabled = false;
        _CarportBtn.enabled = false;
        _FreecarBrn.enabled = false;

        _animation = GetComponent<Animation>();
        _animation.Play("GameOverUIAnimation");
       
        StartCoroutine(AnimListener(_animation, "GameOverUIAnimation", () =>
        {
            Debug.LogError("结算动画播放完毕");
            _RestartBtn.enabled = true;
            _ReturnBtn.enabled = true;
            _CarportBtn.enabled = true;
            _FreecarBrn.enabled = true;
        }));        
    }
    /// <summary>
    /// If the clip isn't playing at the first check, the callback runs straight away inside Start,
    /// before any yield.
    /// </summary>
    IEnumerator AnimListener(Animation anim, string animName, Action act = null)
    {
        while (anim.IsPlaying(animName))
        {
            yield return null;
        }
        act?.Invoke();
    }
  

    // Update is called once per frame
    void Update()
    {
        
    }
}
