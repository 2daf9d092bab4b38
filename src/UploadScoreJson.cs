using UnityEngine;

/// <summary>
/// 上传分数json格式
/// </summary>
public class UploadScoreJson
{
    /// <summary>
    /// 成功
    /// </summary>
    public int rpc;
    /// <summary>
    /// 当前玩家设备ID
    /// </summary>
    public string deviceID;
    /// <summary>
    /// 玩家总分数
    /// </summary>
    public string score;
}

/// <summary>
/// 世界排名
/// </summary>
public class WorldRankings
{
    /// <summary>
    /// 成功
    /// </summary>
    public int rpc;
    /// <summary>
    /// 第几个排名
    /// </summary>
    public int rankIndex;
}
