/*
 * Runs the explain-then-use tutorial for the Apple and Leaf powerups, each described by a
 * PowerupUIConfig. Opening a tutorial shows that powerup's explanation. Its exit button hides the
 * explanation, shows the powerup panel and makes the use object visible. Its use button hides the
 * panel and use object, then applies the powerup taken from the PowerupStore to the current
 * context.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class InGamePowerupTutorialUI : ElementUI<InGame>
{

    [FormerlySerializedAs("Apple"), SerializeField] private PowerupUIConfig _apple;
    [FormerlySerializedAs("Leaf"), SerializeField] private PowerupUIConfig _leaf;
    [SerializeField] private GameObject _powerupPanel;

    /// <summary>
    /// Set by the Open methods and read only by StartTutorial, so StartTutorial must follow one of
    /// them.
    /// </summary>
    private PowerupUIConfig _currentConfig;

    public void OpenAppleTutorial()
    {
        _currentConfig = _apple;
        StartTutorial();
    }
    public void OpenLeafTutorial()
    {
        _currentConfig = _leaf;
        StartTutorial();
    }

    void StartTutorial()
    {
        _currentConfig.ExplainObject.SetActive(true);
    }

    /// <summary>
    /// Listeners for both powerups are wired regardless of which tutorial is open.
    /// </summary>
    private void OnEnable()
    {
        _apple.BtnUse.onClick.AddListener(UseApple);
        _apple.BtnExitExplain.onClick.AddListener(NextToUseApple);
        _leaf.BtnUse.onClick.AddListener(UseLeaf);
        _leaf.BtnExitExplain.onClick.AddListener(NextToUseLeaf);
    }

    private void OnDisable()
    {
        _apple.BtnUse.onClick.RemoveListener(UseApple);
        _apple.BtnExitExplain.onClick.RemoveListener(NextToUseApple);
        _leaf.BtnUse.onClick.RemoveListener(UseLeaf);
        _leaf.BtnExitExplain.onClick.RemoveListener(NextToUseLeaf);
    }

    void NextToUseLeaf()
    {
        _powerupPanel.SetActive(true);
        _leaf.ExplainObject.SetActive(false);
        _leaf.UseObject.alpha = 1;
    }

    void NextToUseApple()
    {
        _powerupPanel.SetActive(true);
        _apple.ExplainObject.SetActive(false);
        _apple.UseObject.alpha = 1;
    }

    void UseLeaf()
    {
        _powerupPanel.SetActive(false);
        // Alpha 0 hides the use object without deactivating it.
        _leaf.UseObject.alpha = 0;
        ScriptableConfigGroup<PowerupData, PowerupStore>.Instance.GetItemByType(PowerupType.Leaf).UsePowerup(Context);
    }

    void UseApple()
    {
        _powerupPanel.SetActive(false);
        _apple.UseObject.alpha = 0;
        ScriptableConfigGroup<PowerupData, PowerupStore>.Instance.GetItemByType(PowerupType.Apple).UsePowerup(Context);
    }
}

/// <summary>
/// Groups one powerup's explanation object, its exit button, the use object faded through its
/// CanvasGroup alpha, and the use button.
/// </summary>
[System.Serializable]
public class PowerupUIConfig
{
    public GameObject ExplainObject;
    public Button BtnExitExplain;
    public CanvasGroup UseObject;
    public Button BtnUse;
}
