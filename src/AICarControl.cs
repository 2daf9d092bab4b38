/*
 * Drives an AI opponent car along the road path and plays its visual effects. Awake picks which
 * body model to show from the player's saved car data, and the getters expose that body and a
 * colour index to other scripts. Start places the car and reads the path and duration from
 * RoadControl and CarManager, then Load starts a DOTween path tween two seconds later. Each frame
 * while the game runs, a downward raycast reads the tag under the car, which sets the body's tilt
 * and which effect objects are active.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class AICarControl : MonoBehaviour
{
    public static AICarControl instance;
    private int _carbodyIndex;

    private int _colorIndex;

    public List<GameObject> _AIcarbodyList = new List<GameObject>();
    public GameObject CarBody;

    public GameObject effectJiasu;

    public GameObject effectTuowei;
    public GameObject effectDown;
    public GameObject effectLeft;
    public GameObject effectRight;

    public float time = 60;
    private bool isFirst = true;
    private Tween t;

    private List<Vector3> tList = new List<Vector3>();
    private Vector3[] path;
    private GameObject tuoweiEffect;
    private float time2;
    private float boostTime;
    private Vector3[] path1;
    private List<Vector3> vList = new List<Vector3>();
    private float time1;
    private bool isChange;

    /// <summary>
    /// Only the body chosen by _CheckAIcarbody stays active. _colorIndex is not applied here and is
    /// only handed out through _GetcolorIndex.
    /// </summary>
    private void Awake()
    {
        instance = this;
        _CheckAIcarbody();
        for (int a = 0; a < _AIcarbodyList.Count; a++)
            if (a == _carbodyIndex)
                _AIcarbodyList[a].SetActive(true);
            else
                _AIcarbodyList[a].SetActive(false);
    }

    private void Start()
    {
        transform.position = RoadControl.instance.GetAICarFirstPos();
        HideEffect();
        effectJiasu.SetActive(false);
        effectDown.SetActive(false);
        path = RoadControl.instance.GetVectors();
        time = CarManager.instance.GetTime();
        // Adds a small amount that shrinks as the duration grows. For example, 60 becomes 60.025.
        time += 1.5f / time;
        Debug.LogError(time + "============================");
        tList = RoadControl.instance.GetAIcars();
        isChange = false;
        StartCoroutine(Load());
    }

    /// <summary>
    /// Until this delay ends, t is null, so PauseTween and PlayTween do nothing. If the object is
    /// disabled during the delay, OnDisable stops the coroutine and the tween is never created.
    /// </summary>
    private IEnumerator Load()
    {
        yield return new WaitForSeconds(2f);
        // Uses a CatmullRom spline through the road points with linear easing, so the car moves at
        // a constant rate over the whole duration. SetLookAt(0.001f) turns the car toward a point
        // just ahead on the path.
        t = transform.DOPath(path, time, PathType.CatmullRom).SetLookAt(0.001f).SetEase(Ease.Linear);
    }

    /// <summary>
    /// Scans the saved data of each body except index 3 for the first IsHave entry equal to 0. That
    /// entry's position picks the body and colour. If there is no such entry at positions 0 to 2,
    /// the last body with colour 2 is used. For example, if body 0 has no zeros and body 1 has
    /// IsHave [1,0,…], the result is body 1 with colour 0.
    /// </summary>
    private void _CheckAIcarbody()
    {
        for (var b = 0; b < _AIcarbodyList.Count; b++)
        {
            if (b == 3)
            {
                Debug.LogError("第四辆车无法生成AI车，必须签到获得。。。。。。");
                continue;
            }

            var carInfo = LocalData.instance.GetData(b);
            for (var i = 0; i < carInfo.IsHave.Count; i++)
                if (carInfo.IsHave[i] == 0)
                {
                    if (i == 0)
                    {
                        if (b == 0)
                            _carbodyIndex = 0;
                        else
                            _carbodyIndex = b - 1;
                        // The upper bound of the integer Random.Range is exclusive, so the result
                        // is 0, 1 or 2.
                        _colorIndex = Random.Range(0, 3);
                        return;
                    }

                    if (i == 1)
                    {
                        _carbodyIndex = b;
                        _colorIndex = i - 1;
                        return;
                    }

                    if (i == 2)
                    {
                        _carbodyIndex = b;
                        _colorIndex = Random.Range(0, 2);
                        return;
                    }
                }
        }

        _carbodyIndex = _AIcarbodyList.Count - 1;
        _colorIndex = 2;
    }

    public int _GetcolorIndex()
    {
        Debug.LogError(_colorIndex + "显示的AI车皮肤=================");
        return _colorIndex;
    }

    public int _GetcarbodyIndex()
    {
        Debug.LogError(_carbodyIndex + "显示的AI车编号================");
        return _carbodyIndex;
    }

    /// <summary>
    /// PauseTween and PlayTween both toggle, so they stay in step only if the calls alternate.
    /// </summary>
    public void PauseTween()
    {
        if (t != null) t.TogglePause();
    }

    public void PlayTween()
    {
        if (t != null) t.TogglePause();
    }

    private void Update()
    {
        if (!GameManager.instance.IsGame)
        {
            // Kill(false) stops the tween where it is instead of jumping it to the end of the
            // path.
            t.Kill(false);
            return;
        }

        time2 += Time.deltaTime;
        time1 = CarManager.instance.GetLastTime();
        CheckSpeedUpWay();
    }

    private void ShowEffect()
    {
        effectLeft.SetActive(true);
        effectRight.SetActive(true);
    }

    private void HideEffect()
    {
        effectLeft.SetActive(false);
        effectRight.SetActive(false);
    }

    private void OnDisable()
    {
        StopAllCoroutines();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    ///     检测玩家是否在加速道具上
    /// </summary>
    private void CheckSpeedUpWay()
    {
        // Casts from the car's origin along its local down axis with no length limit. The first
        // collider hit decides the effects for this frame.
        var ray = new Ray(transform.position, -transform.up);
        if (Physics.Raycast(ray, out var hit, float.PositiveInfinity))
        {
            Debug.DrawLine(ray.origin, hit.point, Color.red);
            // The tags are matched with case-sensitive substring tests, and the first matching
            // branch wins. The order of these checks therefore decides which branch handles a tag
            // that contains more than one of these words.
            if (hit.collider.tag.Contains("rotateLeft"))
            {
                // A Slerp factor of 10 * deltaTime closes about a sixth of the remaining angle per
                // frame at 60 fps. This gives an eased turn of the body to -45 degrees rather than
                // a snap.
                CarBody.transform.localRotation = Quaternion.Slerp(
                    CarBody.transform.localRotation, Quaternion.Euler(0, -45, 0), 10 * Time.deltaTime);
                ShowEffect();
                effectTuowei.SetActive(true);
                isFirst = false;
            }
            else if (hit.collider.tag.Contains("rotateRight"))
            {
                CarBody.transform.localRotation = Quaternion.Slerp(CarBody.transform.localRotation,
                    Quaternion.Euler(0, 45, 0), 10 * Time.deltaTime);
                ShowEffect();
                effectTuowei.SetActive(true);
                isFirst = false;
            }
            else if (hit.collider.tag.Contains("leftError"))
            {
                if (tuoweiEffect != null) tuoweiEffect.transform.SetParent(null);
                HideEffect();
                effectTuowei.SetActive(false);
                effectJiasu.SetActive(false);
                isFirst = true;
            }
            else if (hit.collider.tag.Contains("rightError"))
            {
                if (tuoweiEffect != null) tuoweiEffect.transform.SetParent(null);
                HideEffect();
                effectTuowei.SetActive(false);
                effectJiasu.SetActive(false);
                isFirst = true;
            }
            else if (hit.collider.tag.Contains("shortSpeedUp"))
            {
                if (tuoweiEffect != null) tuoweiEffect.transform.SetParent(null);
                effectLeft.SetActive(true);
                effectRight.SetActive(true);
                isFirst = true;
            }
            else if (hit.collider.tag.Contains("down"))
            {
                if (tuoweiEffect != null) tuoweiEffect.transform.SetParent(null);
                CarBody.transform.localRotation = Quaternion.Slerp(
                    CarBody.transform.localRotation, Quaternion.Euler(0, 45, 0), 20 * Time.deltaTime);
                effectDown.SetActive(true);
                isFirst = true;
            }
            else
            {
                if (tuoweiEffect != null) tuoweiEffect.transform.SetParent(null);
                // Eases the body back to the parent's world rotation, undoing any tilt left from
                // the rotate or down branches.
                CarBody.transform.rotation = Quaternion.Slerp(
                    CarBody.transform.rotation, transform.rotation, 10 * Time.deltaTime);
                isFirst = true;

                if (hit.collider.tag.Contains("map"))
                {
                    // Ground tagged "map" is the only place boostTime resets. Time spent on
                    // speed-up ground therefore keeps adding up across pads until the car reaches
                    // such ground.
                    boostTime = 0;
                    HideEffect();
                    effectTuowei.SetActive(false);
                    effectJiasu.SetActive(false);
                }

                if (hit.collider.tag.Contains("speedUp"))
                {
                    boostTime += Time.deltaTime;
                    // After two seconds in total on speed-up ground, the trail effect turns off,
                    // while the side and boost effects stay on.
                    if (boostTime >= 2) effectTuowei.SetActive(false);
                    else
                        effectTuowei.SetActive(true);
                    ShowEffect();
                    effectJiasu.SetActive(true);
                }
            }
        }
    }
}
