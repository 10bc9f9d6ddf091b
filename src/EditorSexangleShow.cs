/*
 * Editor view of one hexagon: a letter input, a background, a selection highlight, a set of edge
 * markers and the words the hexagon belongs to. SetData loads a SexangleData into these widgets
 * and GetNewestData writes the widgets back into it, so editing happens in the UI between those
 * two calls. Clicks on any edge marker are forwarded through OnClickPipleangle with this view and
 * the direction. The stage can then mirror the change onto a neighbour, which the helper extension
 * finds by distance and heading.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class EditorSexangleShowHelper
{
    /// <summary>
    /// Returns the first element other than source that lies close enough and whose normalized
    /// offset from source maps to the requested direction, or null if none does; only x and y are
    /// compared, since positions are turned into Vector2.
    /// </summary>
    public static EditorSexangleCreator Get(this List<EditorSexangleCreator> origin, GameDirection direction,EditorSexangleCreator source)
    {
        Vector2 sourcePos = source.transform.localPosition;
        for (int i = 0; i < origin.Count; i++)
        {
            if (origin[i] != source)
            {
                Vector2 pos = origin[i].transform.localPosition;
                if (Vector2.Distance(pos, sourcePos) < 1.946f)
                {
                    if (PipangleHelper.GetDirectionByVector((pos - sourcePos).normalized) == direction)
                    {
                        return origin[i];
                    }
                }
            }
        }
        return null;
    }  
}

/// <summary>
/// SelectionBase makes scene-view clicks on child objects select this object instead.
/// </summary>
[SelectionBase]
public class EditorSexangleShow : MonoBehaviour
{
    public bool IsSelected = false;
    /// <summary>
    /// -1 means not selected; otherwise this hexagon's position in the current selection order.
    /// </summary>
    public int SelectIndex = -1;

    public Action<EditorSexangleShow, GameDirection> OnClickPipleangle = (EditorSexangleShow a, GameDirection b) => { };

    public int SexangleID;

    [SerializeField] private List<EditorPipleangle> _pipleangleList = default;
    [SerializeField] private Image _background = default;
    [SerializeField] private InputField _inputField = default;
    [SerializeField] private Image _selectBg = default;
    [SerializeField] public List<SexangleWordData> _wordDataList = default;
    private SexangleData _sexangleData = default;

    public char InputChar => _inputField.text[0];

    public void Select(int index)
    {
        IsSelected = true;
        SelectIndex = index;
        _selectBg.gameObject.SetActive(true);
    }

    public void UnSelect()
    {
        IsSelected = false;
        SelectIndex = -1;
        _selectBg.gameObject.SetActive(false);
    }

    
    public void AddSexangleWordData(SexangleWordData data)
    {
        _wordDataList.Add(data);
    }

    public void ClearAllWordData()
    {
        _wordDataList.Clear();
    }

    /// <summary>
    /// Returns the live list, so changes made by a caller show up here.
    /// </summary>
    public List<SexangleWordData> GetAllSexangleWordData()
    {
        return _wordDataList;
    }


    /// <summary>
    /// Every marker whose Direction matches is updated, not only the first.
    /// </summary>
    public void SetEditorPipleangleSpriteType(FirePlaneSpriteType type,GameDirection direction)
    {
        for (int i = 0; i < _pipleangleList.Count; i++)
        {
            if (direction == _pipleangleList[i].Direction)
                _pipleangleList[i].SpriteType = type;
        }
    }

    public void ClearPipleangle(GameDirection direction)
    {
        for (int i = 0; i < _pipleangleList.Count; i++)
        {
            if (direction == _pipleangleList[i].Direction)
            _pipleangleList[i].Disable();
        }
    }


    /// <summary>
    /// Letter is stored lower-case. Each marker's type is written to the entry for its direction,
    /// with IsExist true for any type except Empty, and the word list is replaced by the current
    /// editor list.
    /// </summary>
    public SexangleData GetNewestData()
    {
        SexangleData data = _sexangleData;
        data.Letter = _inputField.text.ToLower();
        for (int i = 0; i < _pipleangleList.Count; i++)
        {
            var angle = data.GetPipangleDataByDirection(_pipleangleList[i].Direction);
            angle.SpriteType = _pipleangleList[i].SpriteType;
            angle.IsExist = angle.SpriteType != FirePlaneSpriteType.Empty;
        }

        data.BelongWordList.Clear();
        data.BelongWordList.AddRange(_wordDataList);
        return data;
    }

    /// <summary>
    /// Assigning each marker's SpriteType also redraws it; the word list is copied into the editor
    /// list, not shared.
    /// </summary>
    public void SetData(SexangleData sexangleData)
    {
        _sexangleData = sexangleData;
        SexangleID = sexangleData.ID;
        _inputField.text = sexangleData.Letter;
        GetComponent<RectTransform>().anchoredPosition = sexangleData.EditorOriginPosition;

        for (int i = 0; i < _pipleangleList.Count; i++)
        {
            _pipleangleList[i].SpriteType = sexangleData.GetPipangleDataByDirection(_pipleangleList[i].Direction).SpriteType;
        }

        _wordDataList.Clear();
        _wordDataList.AddRange(sexangleData.BelongWordList);
    }

    private void Awake()
    {
        // Pixels with alpha below 0.1 ignore raycasts, so transparent parts of the background
        // image don't catch clicks.
        _background.alphaHitTestMinimumThreshold = 0.1f;
        // Replaces any serialized list, so word data comes only from SetData or
        // AddSexangleWordData.
        _wordDataList = new List<SexangleWordData>();
    }

    /// <summary>
    /// Subscribed here and removed in OnDisable, so forwarding stops while disabled and handlers
    /// are not doubled.
    /// </summary>
    private void OnEnable()
    {
        for (int i = 0; i < _pipleangleList.Count; i++)
        {
            _pipleangleList[i].OnClick += OnPipleenagleSpriteTypeChange;
        }
    }

    private void OnDisable()
    {
        for (int i = 0; i < _pipleangleList.Count; i++)
        {
            _pipleangleList[i].OnClick -= OnPipleenagleSpriteTypeChange;
        }
    }

    void OnPipleenagleSpriteTypeChange(GameDirection direction)
    {
        OnClickPipleangle(this, direction);
    }
}
