/*
 * Confirmation popup in which both buttons hide the popup, and the unlock button then invokes
 * OnClickUnlockButton.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PreUnlockUI : MonoBehaviour
{
    [SerializeField] private Button _btnUnlockButton;
    [SerializeField] private Button _btnCancel;
    /// <summary>
    /// Starts as an empty delegate so Invoke has a target when no handler was added.
    /// </summary>
    public Action OnClickUnlockButton = () => { };

    void OnEnable()
    {
        _btnUnlockButton.onClick.AddListener(UnlockButtonClick);
        _btnCancel.onClick.AddListener(CancelClick);
    }

    private void OnDisable()
    {
        _btnUnlockButton.onClick.RemoveListener(UnlockButtonClick);
        _btnCancel.onClick.RemoveListener(CancelClick);
    }

    void CancelClick()
    {
        gameObject.SetActive(false);
    }

    void UnlockButtonClick()
    {
        gameObject.SetActive(false);
        OnClickUnlockButton.Invoke();
    }
}
