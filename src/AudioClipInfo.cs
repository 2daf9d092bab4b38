using System;
using UnityEngine;

/// <summary>
/// 音频信息
/// </summary>
[Serializable]
public class AudioClipInfo
{
    /// <summary>
    /// 枚举id
    /// </summary>
    public AudioId id;
    /// <summary>
    /// 对应音频信息
    /// </summary>
    public AudioClip clip;
}
