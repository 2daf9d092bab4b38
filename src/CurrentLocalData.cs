/*
 * Holds the list of current-car records and keeps it in step with saved storage. Start loads the
 * list from the saved JSON string, or seeds it from currentCarInfoConfig when nothing is saved,
 * and SetData writes the whole list back. Other components read records by position through the
 * static instance.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;

public class CurrentLocalData : MonoBehaviour
{
    public static CurrentLocalData instance;
    [Header("配置表")]
    public CurrentCarInfoConfig currentCarInfoConfig;

    [Header("本地数据列表")]
    public List<CurrentCarInfo> localCurrentCarInfoData = new List<CurrentCarInfo>();

    void Awake()
    {
        // The list is filled only in Start, so GetData returns null if it is called before this
        // object's Start has run.
        instance = this;
    }
    void Start()
    {
        ChangeLocalData();
    }

    void Update()
    {

    }

    /// <summary>
    /// 本地数据修改更新
    /// </summary>
    public void SetData()
    {
        string strWrite = JsonMapper.ToJson(localCurrentCarInfoData);
        GameData.Instance.SetString("CurrentCarInfoConfigData", strWrite);
    }
    /// <summary>
    /// Returns the list's own object, so a caller that changes its fields changes what SetData
    /// saves; an out-of-range index logs an error and returns null.
    /// </summary>
    public CurrentCarInfo GetData(int index)
    {
        if (index >= 0 && index < localCurrentCarInfoData.Count)
        {
            return localCurrentCarInfoData[index];
        }
        else
        {
            Debug.LogError("数据不存在");
            return null;
        }
    }
    /// <summary>
    /// 更新本地数据
    /// </summary>
    public void ChangeLocalData()
    {
        string msg = GameData.Instance.GetString("CurrentCarInfoConfigData", string.Empty);
        // An empty read means nothing is saved yet: the list is built from the config and written
        // back only if it has at least one entry.
        if (msg == string.Empty)
        {
            localCurrentCarInfoData = new List<CurrentCarInfo>();
            for (int i = 0; i < currentCarInfoConfig._CurrentCarInfo.Count; i++)
            {
                localCurrentCarInfoData.Add(currentCarInfoConfig.GetInfo(i));

            }
            if (localCurrentCarInfoData.Count != 0)
            {
                string strWrite = JsonMapper.ToJson(localCurrentCarInfoData);
                GameData.Instance.SetString("CurrentCarInfoConfigData", strWrite);
            }
        }
        else
        {
            localCurrentCarInfoData = new List<CurrentCarInfo>();
            JsonData savedList = JsonMapper.ToObject(msg);
            // Each field is parsed from its text, so a saved entry that lacks one of the five keys
            // or holds a non-integer throws.
            foreach (JsonData item in savedList)
            {
                CurrentCarInfo info = new CurrentCarInfo();
                info.Index = int.Parse(item["Index"].ToString());
                info.Name = item["Name"].ToString();
                info.Color = int.Parse(item["Color"].ToString());
                info.Time = int.Parse(item["Time"].ToString());
                info.Beishu = int.Parse(item["Beishu"].ToString());
                localCurrentCarInfoData.Add(info);
            }
        }
    }

}
