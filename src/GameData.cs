/*
 * Holds the game's saved key-value data: integers and strings kept in two dictionaries and
 * persisted as one DES-encrypted PlayerPrefs string. The lazily created singleton decrypts and
 * parses that string once, in its constructor. Getters then read only memory, while every setter
 * updates a dictionary and immediately rewrites the whole encrypted string. Bools live in the
 * string dictionary, and the saved time sits in its own plain PlayerPrefs entry outside the
 * encrypted string.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 本地数据
/// </summary>
public class GameData
{
    private static GameData s_Instance;
    public static GameData Instance
    {
        get
        {
            // Created on first access, which is also when the stored data is loaded and decrypted.
            if (s_Instance == null)
            {
                s_Instance = new GameData();
            }
            return s_Instance;
        }
    }

    private Dictionary<string, int> _dictIntData;
    private Dictionary<string, string> _dictStrData;
    //加密密钥
    private string _encryptKey;
    //是否需要保存数据
    private bool _needSave;

    private const string _key = "GameData";
    private const string _bigDelimiter = "|*|";
    private const string _smallDelimiter = "|#|";
    string myTime = "myTime";
    private GameData()
    {
        // The key is the first eight characters of the device identifier, so saved data decrypts
        // only with that device's identifier; Substring throws if the identifier is shorter than
        // eight characters.
        _encryptKey = SystemInfo.deviceUniqueIdentifier.Substring(0, 8);
        string encryptValue = StringEncryption.DecryptDES(PlayerPrefs.GetString(_key,null), _encryptKey);
        _dictIntData = new Dictionary<string, int>();
        _dictStrData = new Dictionary<string, string>();
        if (!String.IsNullOrEmpty(encryptValue))
        {
            // Records are joined by "|*|" and fields by "|#|" in the order type, key, value.
            // Example: "1|#|coins|#|5|*|2|#|name|#|a" loads coins=5 as an int and name="a" as a
            // string.
            string[] strAry = encryptValue.Split(new string[] { _bigDelimiter }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string datas in strAry)
            {
                string[] strValue = datas.Split(new string[] { _smallDelimiter }, StringSplitOptions.None);
                // Records without exactly three parts are dropped, such as a key or value
                // containing a delimiter.
                if (strValue.Length != 3)
                {
                    continue;
                }
                // Type "1" is an int and "2" a string, and other types are skipped. Add throws on
                // a key repeated within one type, and int.Parse throws on a non-numeric int value.
                if (strValue[0] == "1")
                {
                    _dictIntData.Add(strValue[1], int.Parse(strValue[2]));
                }
                else if (strValue[0] == "2")
                {
                    _dictStrData.Add(strValue[1], strValue[2]);
                }
            }
        }

    }

    /// <summary>
    /// 保存数据
    /// </summary>
    public void Save()
    {
        // _needSave is never reset. Once any SetInt, SetString or SetBool has run, every later Save
        // rewrites the whole store.
        if (!_needSave)
        {
            return;
        }
        // Ints are written before strings, and the delimiter goes only between records, never
        // before the first.
        string saveStr = string.Empty;
        if (_dictIntData != null)
        {
            foreach (var item in _dictIntData)
            {
                if (!string.IsNullOrEmpty(saveStr))
                {
                    saveStr += _bigDelimiter;
                }
                saveStr += "1" + _smallDelimiter + item.Key + _smallDelimiter + item.Value;
            }
        }
        if (_dictStrData != null)
        {
            foreach (var item in _dictStrData)
            {
                if (!string.IsNullOrEmpty(saveStr))
                {
                    saveStr += _bigDelimiter;
                }
                saveStr += "2" + _smallDelimiter + item.Key + _smallDelimiter + item.Value;
            }
        }
        //把数据加密
        string encryptSaveStr = StringEncryption.EncryptDES(saveStr, _encryptKey);
        PlayerPrefs.SetString(_key, encryptSaveStr);
        PlayerPrefs.Save();

    }

    #region IntData
    public void SetInt(string key, int value)
    {
        if (_dictIntData.ContainsKey(key))
        {
            _dictIntData[key] = value;
        }
        else
        {
            _dictIntData.Add(key, value);
        }
        // Each set re-encrypts and flushes the whole store, so a burst of sets costs one full save
        // per call.
        _needSave = true;
        Save();
    }
    public int GetInt(string key, int defaultValue)
    {
        // A missing key yields defaultValue, which is not stored.
        int value = defaultValue;
        if (_dictIntData.ContainsKey(key))
        {
            value = _dictIntData[key];
        }
        return value;
    }
    #endregion

    #region StrData
    public void SetString(string key, string value)
    {
        if (_dictStrData.ContainsKey(key))
        {
            _dictStrData[key] = value;
        }
        else
        {
            _dictStrData.Add(key, value);
        }
        _needSave = true;
        Save();
    }
    public string GetString(string key, string defaultValue)
    {
        string value = defaultValue;
        if (_dictStrData.ContainsKey(key))
        {
            value = _dictStrData[key];
        }
        return value;
    }
    public void ClearData()
    {
        // Deletes every PlayerPrefs key, including the time entry, and empties the in-memory
        // dictionaries so a later set does not write the old values back.
        PlayerPrefs.DeleteAll();
        _dictIntData.Clear();
        _dictStrData.Clear();
    }
    #endregion

    #region 

    public void SetBool(string key, bool value)
    {
        // Bools are kept in the string dictionary as "True" or "False". bool.Parse throws if the
        // key holds another string.
        _dictStrData[key] = value.ToString();
        _needSave = true;
        Save();
    }

    public bool GetBool(string key, bool defaultValue = false)
    {
        return GetBool2(key, defaultValue);
    }

    public bool GetBool2(string key, bool defaultValue = false)
    {
        string value = null;
        if (_dictStrData.TryGetValue(key, out value))
        {
            return bool.Parse(value);
        }
        return defaultValue;
    }

    public void SaveTime(string _myTime)
    {
        // Writes straight to PlayerPrefs, unencrypted and without PlayerPrefs.Save, so it reaches
        // disk only when PlayerPrefs is next saved.
        PlayerPrefs.SetString(myTime, _myTime);
    }

    public  string GetTime
    {
        get
        {
            // Falls back to PlayerPrefs' own default when no time was saved.
            return PlayerPrefs.GetString(myTime);
        }
    }

    #endregion
}
