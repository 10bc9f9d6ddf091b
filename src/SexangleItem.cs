/*
 * Runtime state of one hexagon: its data, one PipangleItem per pipe-angle entry, its current local
 * position and a freeze flag. It counts as correctly placed only when its local position equals
 * the data's solved stage position.
 */
using System.Collections.Generic;
using UnityEngine;

public class SexangleItem
{
    public SexangleData Data { get; set; }
    public List<PipangleItem> PipangleItemList { get; set; }

    public Vector2 LocalPosition { get; set; }

    public bool IsFreeze { get; set; }
    /// <summary>
    /// Unity's Vector2 equality is approximate, so tiny float drift still counts as in place.
    /// </summary>
    public bool IsPositionRight => LocalPosition == Data.PlayStageOriginPosition;

    public SexangleItem(SexangleData data)
    {
        Data = data;

        PipangleItemList = new List<PipangleItem>();
        for (int i = 0; i < Data.PipleAngles.Count; i++)
        {
            PipangleItem item = new PipangleItem(Data.PipleAngles[i]);
            PipangleItemList.Add(item);
        }

        IsFreeze = false;
    }

    /// <summary>
    /// Called before connections are recomputed, so flags from an earlier layout do not carry over.
    /// </summary>
    public void ResetIsConnect()
    {
        for (int i = 0; i < PipangleItemList.Count; i++)
        {
            PipangleItemList[i].IsConnect = false;
        }
    }

    public PipangleItem this[GameDirection direction]
    {
        get
        {
            // Returns the first pipe whose data direction matches, or null when none does.
            for (int i = 0; i < PipangleItemList.Count; i++)
            {
                if (PipangleItemList[i].Data.Direction == direction)
                {
                    return PipangleItemList[i];
                }
            }
            return null;
        }
    }
}
