/*
 * Serializable layout record for one hexagon: its letter, the words it belongs to, its solved
 * play-stage position and one pipe-angle entry per GameDirection. Each new instance takes the next
 * ID from LevelEditorSaver's shared counter.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class SexangleData
{
    public const float Radius = 1.446f;
    public const float ToEditorRadiusRate = 207.46889f;

    public int ID;
    public string Letter;

    public List<SexangleWordData> BelongWordList;

    public Vector2 PlayStageOriginPosition;
    /// <summary>
    /// ToEditorRadiusRate equals 300 / 1.446, so the stage radius 1.446 scales to the editor radius
    /// of 300, and the stage point (1, 0) becomes about (207.47, 0).
    /// </summary>
    public Vector2 EditorOriginPosition => PlayStageOriginPosition * ToEditorRadiusRate;
    public static float EditorRadius => 300f;

    public List<PipangleData> PipleAngles;

    public SexangleData()
    {
        ID = LevelEditorSaver.SexangleIDGenerator++;
        PipleAngles = new List<PipangleData>();
        // Casts indices 0 to count-1 to GameDirection, so it relies on that enum's values being
        // consecutive from zero. Every pipe starts out absent.
        for (int i = 0; i < Enum.GetNames(typeof(GameDirection)).Length; i++)
        {
            PipangleData data = new PipangleData();
            data.Direction = (GameDirection)i;
            data.IsExist = false;
            PipleAngles.Add(data);
        }
        BelongWordList = new List<SexangleWordData>();
    }

    public PipangleData GetPipangleDataByDirection(GameDirection direction)
    {
        foreach (PipangleData data in PipleAngles)
        {
            if (data.Direction == direction)
            {
                return data;
            }
        }
        // Logs an error and returns null when no entry has that direction.
        Debug.LogError("not found data direction:" + direction);
        return null;
    }

    /// <summary>
    /// Returns the first entry with that word, or null.
    /// </summary>
    public SexangleWordData GetWordData(string word)
    {
        foreach (SexangleWordData data in BelongWordList)
        {
            if (data.Word.Equals(word))
            {
                return data;
            }
        }
        return null;
    }
}
