/*
 * Builds the level editor from a LevelData. For each hexagon record it creates an editor view
 * under the UI parent and a bare creator object at the play-stage position, keeping both lists in
 * the same order. The creators only supply geometry for finding neighbours. Clicking an edge
 * marker copies its new type to the facing edge of the neighbour in that direction, or clears the
 * clicked edge if there is no neighbour. Save writes the views back into the LevelData.
 */
using DG.Tweening;
using Garlalor;
using MiviRex;
using Prime31;
using System.Collections.Generic;
using UnityEngine;

public class LevelEditStage : MonoBehaviour, IObjectInspectable
{
    [SerializeField] private LevelData _levelData = default;
    [SerializeField] private EditorSexangleShow _showPrefab = default;
    [SerializeField] private RectTransform _showParent = default;
    [SerializeField] private LevelEditWordController _wordController = default;

    private readonly List<EditorSexangleShow> _shows = new List<EditorSexangleShow>();
    private readonly List<EditorSexangleCreator> _creators = new List<EditorSexangleCreator>();

    private void Start()
    {
        for (int i = 0; i < _levelData.SexangleDatas.Count; i++)
        {
            SexangleData data = _levelData.SexangleDatas[i];
            EditorSexangleShow show = Instantiate(_showPrefab, _showParent);
            show.SetData(data);
            show.OnClickPipleangle += MirrorPipleangle;
            _shows.Add(show);

            // Creator i pairs with show i; MirrorPipleangle relies on this index match.
            EditorSexangleCreator creator = new GameObject("Creator" + data.ID).AddComponent<EditorSexangleCreator>();
            creator.SexangleID = data.ID;
            creator.transform.SetParent(transform, false);
            creator.transform.localPosition = data.PlayStageOriginPosition;
            _creators.Add(creator);
        }
        _wordController.Init(_shows, _levelData);
    }

    private void MirrorPipleangle(EditorSexangleShow show, GameDirection direction)
    {
        // Example: a click on the Top edge finds the creator whose offset maps to Top, then sets
        // that neighbour's reverse edge to the same type.
        EditorSexangleCreator neighbour = _creators.Get(direction, _creators[_shows.IndexOf(show)]);
        if (neighbour == null)
        {
            show.ClearPipleangle(direction);
            return;
        }
        // Reads the type from the clicked marker itself, which ChangeSpriteType has already
        // advanced before raising OnClick.
        FirePlaneSpriteType type = System.Array.Find(show.GetComponentsInChildren<EditorPipleangle>(), p => p.Direction == direction).SpriteType;
        _shows[_creators.IndexOf(neighbour)].SetEditorPipleangleSpriteType(type, PipangleHelper.GetReverse(direction));
    }

    [MakeButton]
    public void Save()
    {
        LevelEditorSaver.SaveDataToLevelFile(_levelData, _shows);
    }
}
