/*
 * Keeps the daily-login records as a static-instance component and persists them as JSON through
 * GameData under their own key. On Start it loads the saved JSON. If nothing has been saved yet,
 * it copies the config entries and saves them. GetData returns an entry by index, and SetData
 * writes the whole list back after changes.
 */
using System.Collections.Generic;
using UnityEngine;
using LitJson;

public class LoginEveryLocalData : MonoBehaviour
{
    public static LoginEveryLocalData instance;

    [Header("配置表")]
    public LoginEveryDayInfoConfig loginEveryDayInfoConfig;

    [Header("本地数据列表")]
    public List<LoginEveryDayInfo> localLoginEveryDayInfoData = new List<LoginEveryDayInfo>();

    // Use this for initialization
    void Awake()
    {
        // The instance is set in Awake, but the list is only filled in Start, so it is empty
        // before then.
        instance = this;
    }

    void Start()
    {
        ChangeLocalData();
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The entire list is rewritten under the key each time this is called.
    /// </summary>
    public void SetData()
    {
        string SaveConfigData = LitJson.JsonMapper.ToJson(localLoginEveryDayInfoData);
        GameData.Instance.SetString("LoginEveryDayInfoConfigData", SaveConfigData);
    }

    /// <summary>
    /// Indexes outside 0 to Count-1 log an error and return null.
    /// </summary>
    public LoginEveryDayInfo GetData(int index)
    {
        if (index >= 0 && index < localLoginEveryDayInfoData.Count)
        {
            return localLoginEveryDayInfoData[index];
        }
        Debug.LogError("数据不存在");
        return null;
    }

    public void ChangeLocalData()
    {
        // An empty result means nothing has been saved yet, so the list is seeded from the config.
        string savedJson = GameData.Instance.GetString("LoginEveryDayInfoConfigData", string.Empty);

        if (savedJson == string.Empty)
        {
            localLoginEveryDayInfoData = new List<LoginEveryDayInfo>();

            for (int i = 0; i < loginEveryDayInfoConfig._LoginEveryDayInfo.Count; i++)
            {
                localLoginEveryDayInfoData.Add(loginEveryDayInfoConfig.GetInfo(i));
            }

            // Nothing is saved when the config has no entries, so seeding repeats on the next
            // start.
            if (localLoginEveryDayInfoData.Count != 0)
            {
                string SaveConfigData = LitJson.JsonMapper.ToJson(localLoginEveryDayInfoData);
                GameData.Instance.SetString("LoginEveryDayInfoConfigData", SaveConfigData);
            }
        }
        else
        {
            localLoginEveryDayInfoData = new List<LoginEveryDayInfo>();
            //解析Json格式数据
            JsonData _Info = JsonMapper.ToObject(savedJson);
            for (int i = 0; i < _Info.Count; i++)
            {
                LoginEveryDayInfo _localLoginEveryDayInfo = new LoginEveryDayInfo();
                _localLoginEveryDayInfo.Date = int.Parse(_Info[i]["Date"].ToString());

                _localLoginEveryDayInfo.Number = int.Parse(_Info[i]["Number"].ToString());

                _localLoginEveryDayInfo.Have = int.Parse(_Info[i]["Have"].ToString());

                // The saved order is kept, so indexes match what was saved.
                localLoginEveryDayInfoData.Add(_localLoginEveryDayInfo);
            }
        }
    }
}
