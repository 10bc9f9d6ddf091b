/*
 * Level asset holding its words and hexagon data; the 1-based ID splits into chapters of nine, so
 * ID 10 is chapter 2, level 1.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelData : ScriptableObject
{
    private const int LevelsPerChapter = 9;

    public int ID;
    public List<string> ContainWordList = new List<string>();
    public List<SexangleData> SexangleDatas = new List<SexangleData>();

    public int GetChapterNumber()
    {
        return (ID - 1) / LevelsPerChapter + 1;
    }

    public int GetLevelNumber()
    {
        return (ID - 1) % LevelsPerChapter + 1;
    }
}
