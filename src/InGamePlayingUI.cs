/*
 * Runs the in-game HUD: coin count, level title, return-home confirmation, shop button and powerup
 * buttons. OnEnable subscribes to the coin change event and to each PowerupButton's click event,
 * wires the buttons, stores the current chapter number and refreshes the texts. OnDisable removes
 * the same handlers. A powerup click opens the use panel only when the player owns at least one.
 */
using DG.Tweening;
using Garlalor.Utils;
using System.Collections.Generic;
using Prime31;
using UnityEngine;
using UnityEngine.UI;

public class InGamePlayingUI : ElementUI<InGame>, IObjectInspectable {
    [SerializeField]
    private Text _textCoinCount;
    [SerializeField]
    private Image _imageCoin;
    [SerializeField]
    private Button _buttonReturn;
    [SerializeField]
    private Button _buttonReturnTrue;
    [SerializeField]
    private Button _buttonReturnFalse;
    [SerializeField]
    private GameObject _returnTruePage;
    [SerializeField]
    private Text _levelTitle;
    [SerializeField]
    private UsePowerupPanel _usePowerupPanel;
    [SerializeField]
    private List<PowerupButton> _powerupButtonList;
    [SerializeField]
    private Button _shopButton;
    [SerializeField]
    private GameObject _bottomPanel;

    /// <summary>
    /// The running coin pulse tween, kept so a new coin change can stop it before starting another.
    /// </summary>
    private Sequence _sequence;

    [MakeButton]
    public Vector2 GetCoinIconWordPosition() {
        // Returns the coin icon's world position, so other code can use it as a target point.
        return _imageCoin.transform.position;
    }

    public void SetBottomPanelActive(bool isActive) {
        _bottomPanel.SetActive(isActive);
    }

    private void OnEnable() {
        for (int i = 0; i < _powerupButtonList.Count; i++) {
            _powerupButtonList[i].OnClickUsePowerup += OnClickUsePowerup;
        }
        Util.Model.OnCoinCountChange += OnCoinCountChange;

        _buttonReturn.onClick.AddListener(OpenReturnHomePage);
        _buttonReturnTrue.onClick.AddListener(ReturnHome);
        _buttonReturnFalse.onClick.AddListener(CloseReturnHomePage);
        _shopButton.onClick.AddListener(OpenShopUI);

        // The powerup panel always starts hidden when the HUD is enabled.
        _usePowerupPanel.gameObject.SetActive(false);
        // Copies the chapter number from the context's level data into the shared model each time
        // the HUD is enabled.
        Util.Model.CurrentChapterNumber = Context.Model.CurrentLevelData.GetChapterNumber();
        Refresh();
    }
    private void OnDisable() {
        for (int i = 0; i < _powerupButtonList.Count; i++) {
            _powerupButtonList[i].OnClickUsePowerup -= OnClickUsePowerup;
        }
        Util.Model.OnCoinCountChange -= OnCoinCountChange;
        _buttonReturn.onClick.RemoveListener(OpenReturnHomePage);
        _buttonReturnTrue.onClick.RemoveListener(ReturnHome);
        _buttonReturnFalse.onClick.RemoveListener(CloseReturnHomePage);
        _shopButton.onClick.RemoveListener(OpenShopUI);
    }

    /// <summary>
    /// The new value is written at once, and the icon pulses to 1.5 scale and back to 1 over 0.4 s.
    /// </summary>
    private void OnCoinCountChange(int value) {
        _textCoinCount.text = value.ToString();
        if (_sequence != null) {
            // Killing without completing leaves the icon at its current scale, and the new
            // sequence scales from there.
            _sequence.Kill(false);
        }

        _sequence = DOTween.Sequence();
        _sequence.Append(_imageCoin.transform.DOScale(1.5f, 0.2f)).Append(_imageCoin.transform.DOScale(1, 0.2f));
    }

    private void OpenReturnHomePage() {
        _returnTruePage.SetActive(true);
    }

    private void CloseReturnHomePage() {
        _returnTruePage.SetActive(false);
    }

    private void OpenShopUI() {
        Context.GetView<InGameShopUI>().Activate();
    }

    private void ReturnHome() {
        // Leaving by the return button always goes to the normal level select.
        Util.Model.HomeEnterAction = HomeEnterAction.LevelSelect;
        Context.ReturnHome();
    }

    private void OnClickUsePowerup(PowerupType powerupType) {
        Debug.Log("Use powerup " + powerupType);
        PowerupItem powerupItem = ScriptableConfigGroup<PowerupData, PowerupStore>.Instance.GetItemByType(powerupType);
        // With zero owned the panel is not opened and a floating message is shown instead.
        if (powerupItem.OwnCount>0) {
            _usePowerupPanel.Show(powerupItem);
        }else {
            MonoSingleton<FloatingWindow>.Instance.Show("没有足够的道具。");
        }        
    }
    private void Refresh() {
        _textCoinCount.text = Util.Model.OwnCoin.ToString();
        // Chapter and level numbers are joined by three spaces.
        _levelTitle.text = string.Format("{0}   {1}", Context.Model.CurrentLevelData.GetChapterNumber(),Context.Model.CurrentLevelData.GetLevelNumber());
    }
}
