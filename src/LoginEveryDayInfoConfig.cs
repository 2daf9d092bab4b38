/*
 * Holds daily sign-in entries that reset builds from table rows, one entry per row, and keeps them
 * as JSON in GameData. On enable, a first run saves the current list, and later runs load the
 * saved JSON over the list. A dictionary keyed by each entry's _index is rebuilt from the list and
 * serves GetInfo lookups, built lazily if needed.
 */
using LitJson;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 每日签到的配置
/// </summary>
public class LoginEveryDayInfoConfig : AbstractConfig {
    private Dictionary<int, LoginEveryDayInfo> _dict;

    [SerializeField]
    public List<LoginEveryDayInfo> _LoginEveryDayInfo;

    private string key = "LoginEveryDayInfoConfig";

    public LoginEveryDayInfoConfig() {

    }

    /// <summary>
    /// The existing list is reused and cleared, so new rows replace earlier entries instead of
    /// adding to them.
    /// </summary>
    public override void reset(List<List<string>> data) {
        if (_LoginEveryDayInfo == null)
            _LoginEveryDayInfo = new List<LoginEveryDayInfo>();
        else
            _LoginEveryDayInfo.Clear();

        foreach (List<string> row in data) {
            _LoginEveryDayInfo.Add(LoginEveryDayInfo.Parse(row));
        }
    }

    public override void OnEnable() {
        // The flag reads 1 when it was never stored, so that case saves instead of loading.
        int first = GameData.Instance.GetInt("first", 1);

        if (first != 1) {
            if (_LoginEveryDayInfo != null) {
                _LoginEveryDayInfo.Clear();
            }

            string loadData = GameData.Instance.GetString(key, string.Empty);

            // The saved JSON is read back over this asset, which replaces the list.
            JsonUtility.FromJsonOverwrite(loadData, this);
            initDict();
        } else {
            SaveData();
        }
    }

    /// <summary>
    /// 获取签到信息，索引1开始
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public LoginEveryDayInfo GetInfo(int index) {
        if (_dict == null) {
            initDict();
        }

        // Throws KeyNotFoundException when no entry has this _index.
        return _dict[index];
    }

    protected override void initDict() {
        if (_dict == null) {
            _dict = new Dictionary<int, LoginEveryDayInfo>();
        } else {
            _dict.Clear();
        }

        foreach (LoginEveryDayInfo info in _LoginEveryDayInfo) {
            // Assigning through the indexer lets a later duplicate _index overwrite an earlier one
            // instead of throwing.
            _dict[info._index] = info;
        }
    }

    public void SaveData() {
        // Only serialized fields such as the list are written, so the dictionary must be rebuilt
        // after loading.
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }

    protected override void generalList() {
    }
}
