/*
 * Keeps tables of car, current-car and level data as ScriptableObject assets that mirror
 * themselves into the encrypted GameData store. reset fills an asset's list from string rows, and
 * initDict indexes that list into a dictionary that GetInfo reads. On enable each concrete config
 * checks the "first" int: while it is 1 or absent, the asset's current contents are written to
 * GameData as JSON; otherwise the saved JSON overwrites the asset and the lookup is rebuilt.
 * ConfigList is a scene component exposing three config assets through a static Instance.
 */
using System;
using System.Collections.Generic;
using System.Text;
using UnityEngine;

#region 配置基类
/// <summary>
/// 配置基类
/// </summary>
public abstract class AbstractConfig : ScriptableObject, IConfig
{
    /// <summary>
    /// Receives the table body as rows of string cells, from which subclasses rebuild their list.
    /// </summary>
    public abstract void reset(List<List<string>> data);
    /// <summary>
    /// Builds the lookup only once resetData has finished; isCreate is true from construction until
    /// resetData ends, and the method returns early while it is. CarInfoConfig,
    /// CurrentCarInfoConfig and LevelConfig override this without calling base, so the guard does
    /// not apply to them.
    /// </summary>
    public virtual void OnEnable()
    {
        if (isCreate)
        {
            return;
        }
        //OnEnalbe调用的时候，配置数据已经初始化完成
        initDict();
    }

    private bool isCreate = true;

    protected abstract void generalList();

    /// <summary>
    /// 子类可以重写这个方法，当配置数据加载完成之后，要做的操作，把生成list数据的逻辑放在这个方法里面
    /// </summary>
    protected abstract void initDict();
    /// <summary>
    /// Sets isCreate around reset, so the base OnEnable skips initDict while the reset runs and
    /// builds the lookup on any later enable.
    /// </summary>
    public void resetData(List<List<string>> data)
    {
        isCreate = true;
        reset(data);
        isCreate = false;
    }
}
#endregion
#region 车子信息
public class CarInfoConfig : AbstractConfig
{
    private Dictionary<int, CarInfo> _dict;
    [SerializeField]
    public List<CarInfo> _CarInfo;
    private string key = "CarInfoConfig";
    /// <summary>
    /// Empties an existing list in place rather than replacing it; each row then becomes one
    /// CarInfo through CarInfo.Parse.
    /// </summary>
    public override void reset(List<List<string>> data)
    {
        if (this._CarInfo == null)
            this._CarInfo = new List<CarInfo>();
        else
            this._CarInfo.Clear();
        foreach (List<string> list in data)
        {
            this._CarInfo.Add(CarInfo.Parse(list));
        }

    }
    public override void OnEnable()
    {
        // GetInt returns the default 1 when "first" was never stored, so a fresh store takes the
        // save branch.
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (!isFirst)
        {
            //平时启动  需要重新读取配置文件  在代码中引用的是同一条数据
            if (_CarInfo != null)
            {
                _CarInfo.Clear();
            }
            string result = GameData.Instance.GetString(key, string.Empty);
            // The saved JSON is read back over this asset. The list is replaced, not refilled, so
            // the Clear above affects only the old list object.
            JsonUtility.FromJsonOverwrite(result, this);
            initDict();
        }
        else
        {
            // Saves the asset as it stands when enabled, which becomes the JSON that later
            // launches restore.
            SaveData();
        }
    }
    /// <summary>
    /// 根据下标返回车辆信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CarInfo GetInfo(int index)
    {
        // Builds the lookup on first use; an index with no matching _index throws
        // KeyNotFoundException from the dictionary.
        if (_dict == null)
        {
            initDict();
        }
        return _dict[index];
    }
    /// <summary>
    /// Keys by _index, not Index, and rows with an equal _index collapse to the last one in list
    /// order.
    /// </summary>
    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, CarInfo>();
        }
        else
        {
            _dict.Clear();
        }
        foreach (CarInfo info in _CarInfo)
        {
            _dict[info._index] = info;
        }
    }
    /// <summary>
    /// 保存数据的接口
    /// </summary>
    public void SaveData()
    {
        // JsonUtility writes only public and [SerializeField] fields, so the list is saved but
        // _dict and key are not.
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }
    protected override void generalList()
    {

    }
}
#endregion
#region 车子颜色
public class CurrentCarInfoConfig : AbstractConfig
{
    private Dictionary<int, CurrentCarInfo> _dict;
    [SerializeField]
    public List<CurrentCarInfo> _CurrentCarInfo;
    private string key = "CurrentCarInfoConfig";
    public override void reset(List<List<string>> data)
    {
        if (this._CurrentCarInfo == null)
            this._CurrentCarInfo = new List<CurrentCarInfo>();
        else
            this._CurrentCarInfo.Clear();
        foreach (List<string> list in data)
        {
            this._CurrentCarInfo.Add(CurrentCarInfo.Parse(list));
        }

    }
    /// <summary>
    /// Follows the same save-or-restore rule as CarInfoConfig, under the key
    /// "CurrentCarInfoConfig".
    /// </summary>
    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (!isFirst)
        {
            //平时启动  需要重新读取配置文件  在代码中引用的是同一条数据
            if (_CurrentCarInfo != null)
            {
                _CurrentCarInfo.Clear();
            }
            string result = GameData.Instance.GetString(key, string.Empty);
            JsonUtility.FromJsonOverwrite(result, this);
            initDict();
        }
        else
        {
            SaveData();
        }
    }
    /// <summary>
    /// 根据下标返回车辆信息
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    public CurrentCarInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        return _dict[index];
    }
    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, CurrentCarInfo>();
        }
        else
        {
            _dict.Clear();
        }
        foreach (CurrentCarInfo info in _CurrentCarInfo)
        {
            // Keyed by _index; a later row with the same _index replaces an earlier one.
            _dict[info._index] = info;
        }
    }
    public void SaveData()
    {
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }
    protected override void generalList()
    {

    }
}
#endregion
#region 关卡数据

/// <summary>
/// LevelConfig 数值配置
/// </summary>
public class LevelConfig : AbstractConfig
{
    private Dictionary<int, LevelInfo> _dict;
    [SerializeField]
    public List<LevelInfo> _LevelInfo;
    private string key = "LevelConfig";
    public override void reset(List<List<string>> data)
    {
        if (this._LevelInfo == null)
            this._LevelInfo = new List<LevelInfo>();
        else
            this._LevelInfo.Clear();
        foreach (List<string> list in data)
        {
            this._LevelInfo.Add(LevelInfo.Parse(list));
        }

    }
    public override void OnEnable()
    {
        bool isFirst = GameData.Instance.GetInt("first", 1) == 1;
        if (!isFirst)
        {
            //平时启动  需要重新读取配置文件  在代码中引用的是同一条数据
            if (_LevelInfo != null)
            {
                _LevelInfo.Clear();
            }
            string result = GameData.Instance.GetString(key, string.Empty);
            JsonUtility.FromJsonOverwrite(result, this);
            initDict();
        }
        else
        {
            SaveData();
        }
    }
    public LevelInfo GetInfo(int index)
    {
        if (_dict == null)
        {
            initDict();
        }
        return _dict[index];
    }
    protected override void initDict()
    {
        if (_dict == null)
        {
            _dict = new Dictionary<int, LevelInfo>();
        }
        else
        {
            _dict.Clear();
        }
        foreach (LevelInfo info in _LevelInfo)
        {
            // Unlike the two car configs, levels are keyed by Index, the first cell of each row.
            _dict[info.Index] = info;
        }
    }
    public void SaveData()
    {
        GameData.Instance.SetString(key, JsonUtility.ToJson(this));
        GameData.Instance.Save();
    }
    protected override void generalList()
    {
    }
}
#endregion
#region 总配置
public class ConfigList : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so it stays null until this component wakes, and a later ConfigList replaces
    /// it.
    /// </summary>
    public static ConfigList Instance;
    public CarInfoConfig CarInfoConfig;       //车辆配置
    public CurrentCarInfoConfig CurrentCarInfoConfig;       //当前使用的车辆配置
    public LoginEveryDayInfoConfig LoginEveryDayInfoConfig;       //每日签到数据配置

    void Awake()
    {
        Instance = this;
    }
    void OnDisable()
    {
    }
}
#endregion
