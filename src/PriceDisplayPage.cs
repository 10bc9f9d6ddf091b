/*
 * Purchase page. The pay button shows a waiting overlay and starts a purchase through
 * AppStoreManager, the restore button forwards a restore request, and the leave button deactivates
 * the page. While enabled, the page listens to AppStoreManager's OnPayPullUpWaitingScreen event,
 * which hides the overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class PriceDisplayPage : ElementUI<Home>
{
    [SerializeField] private Button _leaveButton;
    [SerializeField] private Button _payFor;
    [SerializeField] private Button _returnToBuy;
    [SerializeField] private GameObject _payPullUpWaitingScreen;

    public void OpenPriceDisplayPage()
    {
        Activate();
    }

    public void PurchaseClicked()
    {
        // The overlay is shown before the purchase call and stays up until AppStoreManager raises
        // OnPayPullUpWaitingScreen while this page is enabled.
        _payPullUpWaitingScreen.SetActive(true);
        AppStoreManager.Instance.PurchaseClicked();
    }

    public void RestoreButtonClick()
    {
        AppStoreManager.Instance.RestoreButtonClick();
    }

    public void ClosePayPullUpWaitingScreen(bool isPayPullUpWaitingScreen)
    {
        _payPullUpWaitingScreen.SetActive(false);
    }


    void OnEnable()
    {
        _leaveButton.onClick.AddListener(ClosePriceDisplayPage);
        _payFor.onClick.AddListener(PurchaseClicked);
        _returnToBuy.onClick.AddListener(RestoreButtonClick);
        AppStoreManager.Instance.OnPayPullUpWaitingScreen += ClosePayPullUpWaitingScreen;
    }

    private void OnDisable()
    {
        _leaveButton.onClick.RemoveListener(ClosePriceDisplayPage);
        _payFor.onClick.RemoveListener(PurchaseClicked);
        _returnToBuy.onClick.RemoveListener(RestoreButtonClick);
        AppStoreManager.Instance.OnPayPullUpWaitingScreen -= ClosePayPullUpWaitingScreen;
    }

    private void ClosePriceDisplayPage()
    {
        Deactivate();
    }
}
