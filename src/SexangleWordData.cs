/*
 * Serializable link from a hexagon to one word it belongs to, with a SortingIndex, plus list
 * extensions that test for or fetch an entry by exact word.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SexangleWordData
{
    //单词
    public string Word;
    public int SortingIndex;
}

/// <summary>
/// 用于查找
/// </summary>
public static  class SexangleWordDataExtension
{
    /// <summary>
    /// 蜂群包含word
    /// </summary>
    /// <param name="group"></param>
    /// <param name="word"></param>
    /// <returns></returns>
    public static bool Contain(this List<SexangleWordData> group, string word)
    {
        // The scan uses string.Equals, which is ordinal and case-sensitive, so "Cat" and "cat"
        // differ; an empty list returns false.
        for (int i = 0; i < group.Count; i++)
        {
            if (group[i].Word.Equals(word))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// 获得SexangleWordData
    /// </summary>
    /// <param name="group"></param>
    /// <param name="word"></param>
    /// <returns></returns>
    public static SexangleWordData Get(this List<SexangleWordData> group, string word)
    {
        // Uses the same comparison as Contain and returns the first matching entry, or null when
        // none matches.
        for (int i = 0; i < group.Count; i++)
        {
            if (group[i].Word.Equals(word))
            {
                return group[i];
            }
        }
        return null;
    }
}
