/*
 * One tutorial page whose Next button hides the page and then raises OnPageClose.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class TutorialControlPage : MonoBehaviour
{
    [SerializeField]
    public Button ButtonNext;
    public Action OnPageClose = () => { };

    private void OnEnable()
    {
        ButtonNext.onClick.AddListener(ClickNext);
    }
    private void OnDisable()
    {
        ButtonNext.onClick.RemoveListener(ClickNext);
    }

    private void ClickNext()
    {
        // Hiding first means a close handler that shows the next page leaves only that page
        // visible.
        gameObject.SetActive(false);
        OnPageClose();
    }
}
