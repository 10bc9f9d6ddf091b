/*
 * Inspector button that loads LevelDatas/<EnterLevelNumber> from Resources, e.g. LevelDatas/1, and
 * enters that level.
 */
using Garlalor.Utils;
using Prime31;
using UnityEngine;

public class TestEnterGame : MonoBehaviour , IObjectInspectable
{
    [SerializeField] private int EnterLevelNumber = 1;


    [MakeButton]
    public void EnterGame()
    {
        var levelData = Resources.Load<LevelData>("LevelDatas/" + EnterLevelNumber);
        App.Instance.EnterLevel(levelData);
    }
}
