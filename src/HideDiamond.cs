/*
 * Plays the "AddDiamondAnim" clip while the four buttons' components are disabled; once a
 * per-frame coroutine sees the clip stop, it hides this object and re-enables the buttons.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HideDiamond : MonoBehaviour
{
    public Button _RestartBtn;
    public Button _ReturnBtn;
    public Button _CarportBtn;
    public Button _FreecarBrn;
    
    private Animation anima;
    // Start is called before the first frame update
    void Start()
    {
        // The buttons stay visible but ignore clicks until the diamond animation ends.
        _RestartBtn.enabled = false;
        _ReturnBtn.enabled = false;
        _CarportBtn.enabled = false;
        _FreecarBrn.enabled = false;
        
        anima = GetComponent<Animation>();
        anima.Play("AddDiamondAnim");
        StartCoroutine(AnimListener(anima, "AddDiamondAnim", () =>
        {
            Debug.LogError("钻石移动完毕");
            // Deactivating this object stops its coroutines, but the rest of this callback still
            // runs in the same call, so the buttons are still re-enabled.
            this.gameObject.SetActive(false);
            _RestartBtn.enabled = true;
            _ReturnBtn.enabled = true;
            _CarportBtn.enabled = true;
            _FreecarBrn.enabled = true;
        }));
        
    }
    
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
