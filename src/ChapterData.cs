using System;
using UnityEngine;

/// <summary>
/// 第一大章节的关卡的配置数据类
/// </summary>
[Serializable]
public class ChapterData : IConfig
{
    /// <summary>
    /// 全部（9）级关卡中已点击的关卡
    /// </summary>
    public ChapterNumbers ChapterNumber;

    /// <summary>
    /// 章节名
    /// </summary>
    public Sprite ChapterName;

    /// <summary>
    /// ID is the enum's underlying integer, so it follows the values declared in ChapterNumbers.
    /// </summary>
    public int ID => (int) ChapterNumber;
}
