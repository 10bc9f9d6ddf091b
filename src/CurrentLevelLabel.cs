/*
 * Shows the marker only on the level whose ID equals the highest index whose passed flag is set in
 * PlayerDataStorage.
 */
using UnityEngine;

/// <summary>
/// 玩家点击的最新发开放关卡的绿绿小人的出现
/// 在层中-》Levels-》LevelNumber-》CurrentLabel
/// </summary>
public class CurrentLevelLabel : MonoBehaviour
{
    /// <summary>
    /// 一共81关
    /// </summary>
    private const int LevelAllOfNumber = 81;

    public void Init(LevelData levelData)
    {
        gameObject.SetActive(levelData.ID == GetNumberOfCurrentMaxLevel());
    }

    /// <summary>
    /// 获取玩家点击的大的开发关卡编号（最新开放的关卡）
    /// </summary>
    /// <returns></returns>
    private int GetNumberOfCurrentMaxLevel()
    {
        // Scans every index and keeps the last one found passed; with nothing passed the result is
        // 0.
        var number = 0;
        for (var i = 0; i <= LevelAllOfNumber; i++)
        {
            if (PlayerDataStorage.GetLevelIsPassKey(i))
            {
                number = i;
            }
        }

        return number;
    }
}
