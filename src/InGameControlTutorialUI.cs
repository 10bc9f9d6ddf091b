/*
 * Runs a four-page control tutorial over the in-game view. OpenControlTutorial hides the bottom
 * panel, shows page one and locks page four's Next button, and each page's close event opens the
 * next page. Page four darkens the scene, raises the hexagons of the level's first word above the
 * others and fades in its panel. Its Next button unlocks only when the fade ends. Closing page
 * four restores the camera depth, mask, layers and bottom panel, then sets the game state to
 * Playing.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class InGameControlTutorialUI : ElementUI<InGame>
{
    [SerializeField]
    private SpriteRenderer _blackMask;

    [SerializeField]
    private CanvasGroup _controlPage4;
    [SerializeField]
    private TutorialControlPage _page01;
    [SerializeField]
    private TutorialControlPage _page02;
    [SerializeField]
    private TutorialControlPage _page03;
    [SerializeField]
    private TutorialControlPage _page04;

    /// <summary>
    /// Filled by SelectOneWordAndHighlight; RecoverSelectShows reads it, so page four must open
    /// before it closes.
    /// </summary>
    private List<SexangleShow> _selectShows;

    public void OpenControlTutorial()
    {
        Context.GetView<InGamePlayingUI>().SetBottomPanelActive(false);
        _page01.gameObject.SetActive(true);
        _page04.ButtonNext.interactable = false;
    }

    private void OnEnable()
    {
        _page01.OnPageClose += OpenPage02;
        _page02.OnPageClose += OpenPage03;
        _page03.OnPageClose += OpenPage04;
        // Removed again in OnDisable, keeping one subscription per enable.
        _page04.OnPageClose += ClosePage04;

    }

    private void OnDisable()
    {
        _page01.OnPageClose -= OpenPage02;
        _page02.OnPageClose -= OpenPage03;
        _page03.OnPageClose -= OpenPage04;
        _page04.OnPageClose -= ClosePage04;
    }

    private void ClosePage04()
    {
        Context.CameraController.RecoverDepth();
        _blackMask.gameObject.SetActive(false);
        RecoverSelectShows();
        Context.GetView<InGamePlayingUI>().SetBottomPanelActive(true);
        Context.StateModel.CurrentState = InGameState.Playing;
    }

    void OpenPage02()
    {
        _page02.gameObject.SetActive(true);
    }

    void OpenPage03()
    {
        _page03.gameObject.SetActive(true);
    }

    void OpenPage04()
    {
        _blackMask.gameObject.SetActive(true);
        SelectOneWordAndHighlight();
        _controlPage4.gameObject.SetActive(true);
        _controlPage4.alpha = 0;
        // Alpha is reset to 0 first so the 0.5 s fade starts from invisible.
        _controlPage4.DOFade(1,0.5f).OnComplete(()=> 
        {
            _page04.ButtonNext.interactable = true;
        });
    }

    void SelectOneWordAndHighlight()
    {
        // Uses the first entry of ContainWordList, so the level needs at least one word.
        string word = Context.Model.CurrentLevelData.ContainWordList[0];
        _selectShows = Context.SexangleContainer.GetShowsByWord(word);
        for (int i = 0; i < _selectShows.Count; i++)
        {
            _selectShows[i].SetLayerToBeforeSexangle();
        }
    }

    void RecoverSelectShows()
    {
        for (int i = 0; i < _selectShows.Count; i++)
        {
            _selectShows[i].RecoverLayerToSexangle();
        }
    }
}
