/*
 * Handles word assignment in the level editor. Each mouse press raycasts the UI: the first
 * unselected hexagon under the pointer is selected with the next selection index, and a press that
 * hits nothing clears the selection. Saving a word joins the selected hexagons' letters in
 * selection order and tags each hexagon with the word and its index. The word is then added to the
 * word panel and the selection is cleared. Init must run before clicks are handled, since it
 * supplies the hexagon list and creates the selection list.
 */
using DG.Tweening;
using Prime31;
using System.Collections.Generic;
using System.Text;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class LevelEditWordController : MonoBehaviour, IObjectInspectable
{
    [SerializeField] private RectTransform _wordParent = default;
    [SerializeField] private GameObject _wordTextPrefab = default;
    [SerializeField] Button _btnSaveWord = default;
    [SerializeField] Button _btnClearWord = default;

    /// <summary>
    /// Assigned by Init from the stage's list of views, not a copy of it.
    /// </summary>
    List<EditorSexangleShow> _sexangleShowList = default;
    List<EditorSexangleShow> _selectedShows;

    [MakeButton]
    public void ClearAllWordElement()
    {
        for (int i = 0; i < _sexangleShowList.Count; i++)
        {
            _sexangleShowList[i].ClearAllWordData();
        }
        ClearWordText();
    }

    [MakeButton]
    public void AddWordToElement()
    {
        // Example: selecting C, A, T in that order gives "CAT", tagged with indices 0, 1, 2.
        string word = GetSelectWord();
        for (int i = 0; i < _selectedShows.Count; i++)
        {
            SexangleWordData data = new SexangleWordData();
            data.Word = word;
            data.SortingIndex = _selectedShows[i].SelectIndex;
            _selectedShows[i].AddSexangleWordData(data);
        }
        AddWordTextPrefab(word);
        UnselectAllEditorElement();
    }

    public void Init(List<EditorSexangleShow> list,LevelData data)
    {
        _sexangleShowList = list;
        _selectedShows = new List<EditorSexangleShow>();

        for (int i = 0; i < data.ContainWordList.Count; i++)
        {
            AddWordTextPrefab(data.ContainWordList[i]);
        }
    }

    private void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            ClickScreen();
        }
    }

    private void ClickScreen()
    {
        if (!SelectEditorElement())
        {
            UnselectAllEditorElement();
        }
    }

    void UnselectAllEditorElement()
    {
        for (int i = 0; i < _sexangleShowList.Count; i++)
        {
            _sexangleShowList[i].UnSelect();
        }
        _selectedShows.Clear();
    }

    bool SelectEditorElement()
    {
        PointerEventData d = new PointerEventData(UnityEngine.EventSystems.EventSystem.current);
        d.position = Input.mousePosition;
        List<RaycastResult> results = new List<RaycastResult>();
        UnityEngine.EventSystems.EventSystem.current.RaycastAll(
            d,
            results);
        for (int i = 0; i < results.Count; i++)
        {
            // Hits are matched through their parent, so a view's direct child must be the raycast
            // target.
            EditorSexangleShow current = results[i].gameObject.transform.parent.GetComponent<EditorSexangleShow>();
            // Already selected hexagons are skipped, so one hexagon can't enter the selection
            // twice.
            if (null != current && !current.IsSelected)
            {
                current.Select(GetCurrentSelectIndex());
                _selectedShows.Add(current);
                return true;
            }
        }
        // A hit on any other UI element, such as the save button, still counts as handled and
        // keeps the selection.
        if (results.Count != 0)
            return true;
        return false;
    }

    int GetCurrentSelectIndex()
    {
        // Counts hexagons already selected before the new one is marked, so indices run 0, 1, 2 in
        // click order.
        int index = 0;
        for (int i = 0; i < _sexangleShowList.Count; i++)
        {
            if (_sexangleShowList[i].IsSelected)
                index++;
        }
        return index;
    }

    string GetSelectWord()
    {
        StringBuilder result = new StringBuilder();
        for (int i = 0; i < _selectedShows.Count; i++)
        {
            result.Append(_selectedShows[i].InputChar);
        }
        Debug.Log(result.ToString());
        return result.ToString();
    }

    private void AddWordTextPrefab(string word)
    {
        Text t = Instantiate(_wordTextPrefab).GetComponent<Text>();
        t.transform.SetParent(_wordParent);
        t.transform.ResetLocal();
        t.text = word;
    }

    private void ClearWordText()
    {
        for (int i = _wordParent.childCount - 1; i >= 0; i--)
        {
            Destroy(_wordParent.GetChild(i).gameObject);
        }
    }

    /// <summary>
    /// Removed in OnDisable, keeping one listener per button.
    /// </summary>
    private void OnEnable()
    {
        _btnSaveWord.onClick.AddListener(AddWordToElement);
        _btnClearWord.onClick.AddListener(ClearAllWordElement);
    }

    private void OnDisable()
    {
        _btnSaveWord.onClick.RemoveListener(AddWordToElement);
        _btnClearWord.onClick.RemoveListener(ClearAllWordElement);
    }
}
