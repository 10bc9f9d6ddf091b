/*
 * Writes the editor state back into a LevelData asset, replacing both its hexagon list and its
 * word list.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelEditorSaver
{
    public static int SexangleIDGenerator = -1;

    /// <summary>
    /// Hexagons are saved in the order of the editor list, each from its view's current widgets.
    /// </summary>
    public static void SaveDataToLevelFile(LevelData target, List<EditorSexangleShow> editorShowList)
    {
        target.SexangleDatas.Clear();
        target.ContainWordList.Clear();
        SexangleIDGenerator = 0;
        for (int i = 0; i < editorShowList.Count; i++)
        {
            target.SexangleDatas.Add(editorShowList[i].GetNewestData());
        }

        target.ContainWordList.AddRange(GetContainWordList(editorShowList));
    }

    /// <summary>
    /// Collects distinct words in order of first appearance; e.g. hexagons tagged [CAT] and [CAT,
    /// AT] give [CAT, AT].
    /// </summary>
    private static List<string> GetContainWordList(List<EditorSexangleShow> editorShowList)
    {
        List<string> containWordList = new List<string>();
        for (int i = 0; i < editorShowList.Count; i++)
        {
            var list = editorShowList[i].GetAllSexangleWordData();
            for (int j = 0; j < list.Count; j++)
            {
                if (!containWordList.Contains(list[j].Word))
                {
                    containWordList.Add(list[j].Word);
                }
            }
        }
        return containWordList;
    }
}
