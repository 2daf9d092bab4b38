/*
 * Counts watched videos in the "WatchedTimes" PlayerPrefs key and unlocks five cars at 5, 10, 20,
 * 30 and 40 views. Start labels each counter and picks a display tier from the count. Each tier
 * sets three index-aligned panel lists per car: _ToGetInfo, _GotInfo and _JiesuoInfo. It then
 * forces cars that LocalData already owns (entries 1, 3, 5, 7, 9) to show as got. Watched asks the
 * Android activity for a video, and videoCallBack routes into _watchCallback. _watchCallback
 * increments and saves the count, relabels, marks LocalData at an exact threshold, and calls
 * LocalData.SetData. The three lists must line up by index and hold at least five entries, because
 * the LocalData checks and the threshold branches index up to 4 directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using LitJson;

public class WatchForNewcar : MonoBehaviour
{
    int _watchedTimes = 0;
    [Header("观看次数显示")]
    public List<Text> _WatchedNum = new List<Text>();
    [Header("还未获得信息")]
    public List<GameObject> _ToGetInfo = new List<GameObject>();
    [Header("已获得信息")]
    public List<GameObject> _GotInfo = new List<GameObject>();
    [Header("解锁条件")]
    public List<GameObject> _JiesuoInfo = new List<GameObject>();

    // Start is called before the first frame update
    void Start()
    {
        _watchedTimes = PlayerPrefs.GetInt("WatchedTimes", 0);
        // Index 0 shows the target 5 and index i shows 10*i, giving 10, 20, 30 and 40 for indexes
        // 1 to 4. These match the unlock thresholds checked in _watchCallback.
        for (int i = 0; i < _WatchedNum.Count; i++)
        {
            if (i == 0)
            {
                _WatchedNum[i].text = "(" + _watchedTimes + "/" + 5 + ")";
            }
            else
            {
                _WatchedNum[i].text = "(" + _watchedTimes + "/" + 10 * i + ")";
            }
        }
        // In each tier, cars already reached show got, and the next car shows to-get with its
        // unlock-condition panel hidden. Later cars show to-get with the condition visible. Below
        // 5 nothing is reached, so only index 0 hides its condition.
        if (_watchedTimes < 5)
        {
            for (int i = 0; i < _ToGetInfo.Count; i++)
            {
                _ToGetInfo[i].SetActive(true);
                _GotInfo[i].SetActive(false);
                if (i > 0)
                {
                    _JiesuoInfo[i].SetActive(true);
                }
                else
                {
                    _JiesuoInfo[i].SetActive(false);
                }
            }
        }
        else if(_watchedTimes < 10)
        {
            for (int i = 0; i < _ToGetInfo.Count; i++)
            {
                if (i > 0)
                {
                    _ToGetInfo[i].SetActive(true);
                    _GotInfo[i].SetActive(false);
                }
                else
                {
                    _ToGetInfo[i].SetActive(false);
                    _GotInfo[i].SetActive(true);
                }
                if (i > 1)
                {
                    _JiesuoInfo[i].SetActive(true);
                }
                else
                {
                    _JiesuoInfo[i].SetActive(false);
                }
            }
        }
        else if (_watchedTimes < 20)
        {
            for (int i = 0; i < _ToGetInfo.Count; i++)
            {
                if (i > 1)
                {
                    _ToGetInfo[i].SetActive(true);
                    _GotInfo[i].SetActive(false);
                }
                else
                {
                    _ToGetInfo[i].SetActive(false);
                    _GotInfo[i].SetActive(true);
                }
                if (i > 2)
                {
                    _JiesuoInfo[i].SetActive(true);
                }
                else
                {
                    _JiesuoInfo[i].SetActive(false);
                }
            }
        }
        else if (_watchedTimes < 30)
        {
            for (int i = 0; i < _ToGetInfo.Count; i++)
            {
                if (i > 2)
                {
                    _ToGetInfo[i].SetActive(true);
                    _GotInfo[i].SetActive(false);
                }
                else
                {
                    _ToGetInfo[i].SetActive(false);
                    _GotInfo[i].SetActive(true);
                }
                if (i > 3)
                {
                    _JiesuoInfo[i].SetActive(true);
                }
                else
                {
                    _JiesuoInfo[i].SetActive(false);
                }
            }
        }
        else if(_watchedTimes < 40)
        {
            for (int i = 0; i < _ToGetInfo.Count; i++)
            {
                if (i > 3)
                {
                    _ToGetInfo[i].SetActive(true);
                    _GotInfo[i].SetActive(false);
                }
                else
                {
                    _ToGetInfo[i].SetActive(false);
                    _GotInfo[i].SetActive(true);
                }
                _JiesuoInfo[i].SetActive(false);
            }
        }
        else
        {
            for (int i = 0; i < _ToGetInfo.Count; i++)
            {
                _ToGetInfo[i].SetActive(false);
                _GotInfo[i].SetActive(true);
                _JiesuoInfo[i].SetActive(false);
            }
        }

        // An owned flag overrides the count-based tier, so a car owned through LocalData shows as
        // got even with fewer views. List index j maps to data entry 2j+1.
        if(LocalData.instance.GetData(1).IsHave[1] == 1)
        {
            _ToGetInfo[0].SetActive(false);
            _GotInfo[0].SetActive(true);
            _JiesuoInfo[0].SetActive(false);
        }
        if (LocalData.instance.GetData(3).IsHave[1] == 1)
        {
            _ToGetInfo[1].SetActive(false);
            _GotInfo[1].SetActive(true);
            _JiesuoInfo[1].SetActive(false);
        }
        if (LocalData.instance.GetData(5).IsHave[1] == 1)
        {
            _ToGetInfo[2].SetActive(false);
            _GotInfo[2].SetActive(true);
            _JiesuoInfo[2].SetActive(false);
        }
        if (LocalData.instance.GetData(7).IsHave[1] == 1)
        {
            _ToGetInfo[3].SetActive(false);
            _GotInfo[3].SetActive(true);
            _JiesuoInfo[3].SetActive(false);
        }
        if (LocalData.instance.GetData(9).IsHave[1] == 1)
        {
            _ToGetInfo[4].SetActive(false);
            _GotInfo[4].SetActive(true);
            _JiesuoInfo[4].SetActive(false);
        }
    }
    public void Watched()
    {
        Debug.Log("视频" + this.transform.name + "WatchForNewcar");
        AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity");
        jo.Call("showVideo", this.transform.name + "WatchForNewcar");
    }

    void _watchCallback()
    {
        // The count rises on every callback with no upper limit and is saved at once.
        _watchedTimes += 1;
        PlayerPrefs.SetInt("WatchedTimes", _watchedTimes);
        for (int i = 0; i < _WatchedNum.Count; i++)
        {
            if (i == 0)
            {
                _WatchedNum[i].text = "(" + _watchedTimes + "/" + 5 + ")";
            }
            else
            {
                _WatchedNum[i].text = "(" + _watchedTimes + "/" + 10 * i + ")";
            }
        }
        // Only exact equality unlocks, so each threshold fires once as the count climbs, and views
        // past 40 change only the labels. Besides the car's own condition, the next car's
        // condition is hidden too, matching the tier layout in Start.
        if (_watchedTimes == 5)
        {
            LocalData.instance.GetData(1).IsHave[1] = 1;
            _ToGetInfo[0].SetActive(false);
            _GotInfo[0].SetActive(true);
            _JiesuoInfo[0].SetActive(false);
            _JiesuoInfo[1].SetActive(false);

        }
        else if(_watchedTimes == 10)
        {
            LocalData.instance.GetData(3).IsHave[1] = 1;
            _ToGetInfo[1].SetActive(false);
            _GotInfo[1].SetActive(true);
            _JiesuoInfo[1].SetActive(false);
            _JiesuoInfo[2].SetActive(false);
        }
        else if (_watchedTimes == 20)
        {
            LocalData.instance.GetData(5).IsHave[1] = 1;
            _ToGetInfo[2].SetActive(false);
            _GotInfo[2].SetActive(true);
            _JiesuoInfo[2].SetActive(false);
            _JiesuoInfo[3].SetActive(false);
        }
        else if (_watchedTimes == 30)
        {
            LocalData.instance.GetData(7).IsHave[1] = 1;
            _ToGetInfo[3].SetActive(false);
            _GotInfo[3].SetActive(true);
            _JiesuoInfo[3].SetActive(false);
            _JiesuoInfo[4].SetActive(false);
        }
        else if (_watchedTimes == 40)
        {
            LocalData.instance.GetData(9).IsHave[1] = 1;
            _ToGetInfo[4].SetActive(false);
            _GotInfo[4].SetActive(true);
            _JiesuoInfo[4].SetActive(false);
        }
        // Runs on every callback, whether or not a threshold was hit.
        LocalData.instance.SetData();
    }


    // Update is called once per frame
    void Update()
    {
        
    }
    /// <summary>
    /// Public entry for the video result; all counting and unlocking happens in _watchCallback.
    /// </summary>
    public void videoCallBack()
    {
        Debug.Log("视频回调");
        _watchCallback();
    }
}
