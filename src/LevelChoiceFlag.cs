/*
 * Shows this level's flag only when the pass key for the next level ID is stored.
 */
using UnityEngine;

public class LevelChoiceFlag : ElementUI<Home>
{
    [SerializeField] private GameObject _levelChoiceFlag;
    public void Init(LevelData levelData)
    {
        _levelChoiceFlag.SetActive(PlayerDataStorage.GetLevelIsPassKey(levelData.ID + 1));
    }
}
