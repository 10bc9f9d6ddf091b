/*
 * Indexes the chapter configs held in All by chapter number whenever the asset is enabled, so
 * GetCurrentChapterData can fetch one directly; a number with no entry returns the default, null.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 第二大章节的关卡的配置组
/// </summary>
public class ChapterConfigGroup : ScriptableConfigGroup<ChapterData, ChapterConfigGroup>
{
    private List<ChapterData> _chapterDatas;

    private Dictionary<ChapterNumbers, ChapterData> _chapterDictionary;

    public ChapterData GetCurrentChapterData(ChapterNumbers chapterNumbers)
    {
        if (!_chapterDictionary.ContainsKey(chapterNumbers))
        {
            return default;
        }

        return _chapterDictionary[chapterNumbers];
    }

    private void OnEnable()
    {
        Init();
    }

    private void Init()
    {
        _chapterDictionary = new Dictionary<ChapterNumbers, ChapterData>();
        for (int i = 0; i < All.Count; i++)
        {
            // Dictionary.Add throws if two configs share a ChapterNumber, so each chapter needs
            // exactly one entry.
            _chapterDictionary.Add(All[i].ChapterNumber, All[i]);
        }
    }
}
