/*
 * Keeps the end-of-game buttons disabled until the right UI animation has played through. Start
 * disables them; each frame, Update uses CarManager's two flags to pick an animator and a state
 * name, and LoadAnimator enables every listed button once that state has finished.
 */
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public class AnimatorControl : MonoBehaviour
{
    public GameObject _GameoverUI;
    public Button _RestartBtn;
    private Animator _gameoverUIAnimator;

    public GameObject _Zuanshi;
    private Animator _zuanshiMoveAnimator;

    public System.Collections.Generic.List<Button> _ButtonList = new System.Collections.Generic.List<Button>();
    // Use this for initialization
    void Start ()
    {
        // Both objects must carry an Animator; the lookups are cached here for use on every frame.
        _gameoverUIAnimator = _GameoverUI.GetComponent<Animator>();
        _zuanshiMoveAnimator = _Zuanshi.GetComponent<Animator>();

        foreach (var item in _ButtonList)
        {
            item.enabled = false;
        }
    }
	

	void Update ()
    {
        // When _isUp is set, the diamond animation is watched whatever _isPass is; otherwise
        // _isPass chooses between the idle and the full game-over state.
        if (CarManager.instance._isPass && CarManager.instance._isUp)
        {
            LoadAnimator(_zuanshiMoveAnimator, "AddDiamondAnim", _ButtonList);
        }
        else if (CarManager.instance._isPass && !CarManager.instance._isUp)
        {
            LoadAnimator(_gameoverUIAnimator, "GameoverIdleAnimation", _ButtonList);
        }
        else if (!CarManager.instance._isPass && CarManager.instance._isUp)
        {
            LoadAnimator(_zuanshiMoveAnimator, "AddDiamondAnim", _ButtonList);
        }
        else if (!CarManager.instance._isPass && !CarManager.instance._isUp)
        {
            LoadAnimator(_gameoverUIAnimator, "GameOverUIAnimation", _ButtonList);

        }
    }

    private void LoadAnimator(Animator animator, string animatorName,System.Collections.Generic.List<Button> btns)
    {
        // Only layer 0 is read. normalizedTime counts plays of the state, so 1.2 enables the
        // buttons and 0.9 does not; nothing here disables them again.
        var animatorInfo = animator.GetCurrentAnimatorStateInfo(0);
        if (animatorInfo.IsName(animatorName) && animatorInfo.normalizedTime > 1.0f)
        {
            foreach (var item in btns)
            {
                item.enabled = true;
            }
        }
    }
}
