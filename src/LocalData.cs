/*
 * Keeps the per-car data list as a static-instance component and persists it as JSON through
 * GameData under one key. On Start it loads the saved JSON. If nothing has been saved yet, it
 * copies every entry from the config, then saves them. Other code reads entries through GetData,
 * changes them, and calls SetData to write the whole list back.
 */
using System.Collections.Generic;
using UnityEngine;

public class LocalData : MonoBehaviour
{
    public static LocalData instance;

    [Header("配置表")]
    public CarInfoConfig carInfoConfig;

    [Header("本地数据列表")]
    public List<CarInfo> localCarInfoData = new List<CarInfo>();
    
    // Use this for initialization
	void Awake ()
    {
        // Awake assigns the instance before the list is filled in Start. The last object to run
        // Awake replaces any earlier instance.
        instance = this;
	}

    void Start()
    {
        ChangeLocalData();
    }

    // Update is called once per frame
    void Update ()
    {
		
	}

    /// <summary>
    /// The whole list is serialized again each time, so changes to entries are persisted only when
    /// this is called.
    /// </summary>
    public void SetData()
    {
        string SaveConfigData = LitJson.JsonMapper.ToJson(localCarInfoData);
        GameData.Instance.SetString("CarInfoConfigData", SaveConfigData);
    }

    /// <summary>
    /// An out-of-range index logs an error and returns null, so callers must check for null.
    /// </summary>
    public CarInfo GetData(int index)
    {
        if (index >= 0 && index < localCarInfoData.Count)
        {
            return localCarInfoData[index];
        }
        Debug.LogError("数据不存在");
        return null;
    }

    public void ChangeLocalData()
    {
        // An empty string is the default when no data has been saved, and marks the first run.
        string savedJson = GameData.Instance.GetString("CarInfoConfigData", string.Empty);

        if (savedJson == string.Empty)
        {
            localCarInfoData = new List<CarInfo>();

            for (int i = 0; i < carInfoConfig._CarInfo.Count; i++)
            {
                localCarInfoData.Add(carInfoConfig.GetInfo(i));
            }

            // An empty config saves nothing, so the next run seeds from the config again.
            if (localCarInfoData.Count != 0)
            {
                string SaveConfigData = LitJson.JsonMapper.ToJson(localCarInfoData);
                GameData.Instance.SetString("CarInfoConfigData", SaveConfigData);
            }
        }
        else
        {
            localCarInfoData = new List<CarInfo>();
            //解析Json格式数据
            LitJson.JsonData _Info = LitJson.JsonMapper.ToObject(savedJson);
            for (int i = 0; i < _Info.Count; i++)
            {
                // The Add calls below require the new CarInfo to already have non-null Color,
                // Time, Beishu, IsHave, Price and Choice lists.
                CarInfo _localCarInfo = new CarInfo();
                _localCarInfo.Index = int.Parse(_Info[i]["Index"].ToString());
                _localCarInfo.Name = _Info[i]["Name"].ToString();

                LitJson.JsonData _Color = _Info[i]["Color"];
                // Each array is copied in stored order; for example, a saved Price of [100,200]
                // becomes Price entries 100 and 200.
                for (int j = 0; j < _Color.Count; j++)
                {
                    _localCarInfo.Color.Add(int.Parse(_Color[j].ToString()));
                }

                LitJson.JsonData _Time = _Info[i]["Time"];
                for (int j = 0; j < _Time.Count; j++)
                {
                    _localCarInfo.Time.Add(int.Parse(_Time[j].ToString()));
                }

                LitJson.JsonData _Beishu = _Info[i]["Beishu"];
                for (int j = 0; j < _Beishu.Count; j++)
                {
                    _localCarInfo.Beishu.Add(int.Parse(_Beishu[j].ToString()));
                }

                LitJson.JsonData _IsHave = _Info[i]["IsHave"];
                for (int j = 0; j < _IsHave.Count; j++)
                {
                    _localCarInfo.IsHave.Add(int.Parse(_IsHave[j].ToString()));
                }

                LitJson.JsonData _Price = _Info[i]["Price"];
                for (int j = 0; j < _Price.Count; j++)
                {
                    _localCarInfo.Price.Add(int.Parse(_Price[j].ToString()));
                }

                LitJson.JsonData _Choice = _Info[i]["Choice"];
                for (int j = 0; j < _Choice.Count; j++)
                {
                    _localCarInfo.Choice.Add(int.Parse(_Choice[j].ToString()));
                }

                // Records keep the order of the saved array, so GetData(i) returns the i-th saved
                // record.
                localCarInfoData.Add(_localCarInfo);
            }
        }
    }
}
