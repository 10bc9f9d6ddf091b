/*
 * In-game shop panel that lists three powerup prices and the player's coin count. While enabled it
 * follows the app model's coin change event, so the balance label tracks purchases. On enable it
 * fills every label once from the model and the powerup config store. Each buy button passes its
 * powerup type to the InGame context and reports one exchange to TianTiManager; the return button
 * reports a sub-end and hides the panel.
 */
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class InGameShopUI : ElementUI<InGame>
{
    [SerializeField] private Button _buyBiscuit;
    [SerializeField] private Button _buyCandy;
    [SerializeField] private Button _buyIceCream;
    [SerializeField] private Button _return;
    [SerializeField] private Text _textOweCoin;


    [SerializeField] private Text _textBiscuitPrice;
    [SerializeField] private Text _textCandyPrice;
    [SerializeField] private Text _textIceCreamPrice;


    private void OnEnable()
    {
        _buyBiscuit.onClick.AddListener(BuyBiscuit);
        _buyCandy.onClick.AddListener(BuyCandy);
        _buyIceCream.onClick.AddListener(BuyIceCream);
        _return.onClick.AddListener(Return);

        Singleton<App>.Instance.Model.OnCoinCountChange += OnCoinCountChange;

        // Fills the labels now rather than waiting for the next coin event.
        Refresh();
    }

    private void OnDisable()
    {
        _buyBiscuit.onClick.RemoveListener(BuyBiscuit);
        _buyCandy.onClick.RemoveListener(BuyCandy);
        _buyIceCream.onClick.RemoveListener(BuyIceCream);
        _return.onClick.RemoveListener(Return);
        Singleton<App>.Instance.Model.OnCoinCountChange -= OnCoinCountChange;
    }

    private void Refresh()
    {
        OnCoinCountChange(Singleton<App>.Instance.Model.OwnCoin);

        // The biscuit, candy and ice cream labels map to the Apple, Leaf and IceCream powerup
        // types, the same mapping the buy handlers use.
        PowerupData biscuitData = ScriptableConfigGroup<PowerupData, PowerupStore>.Instance
            .GetItemByType(PowerupType.Apple)
            .Data;
        _textBiscuitPrice.text = biscuitData.Price.ToString();

        PowerupData candyData = ScriptableConfigGroup<PowerupData, PowerupStore>.Instance
            .GetItemByType(PowerupType.Leaf)
            .Data;
        _textCandyPrice.text = candyData.Price.ToString();

        PowerupData iceCreamData = ScriptableConfigGroup<PowerupData, PowerupStore>.Instance
            .GetItemByType(PowerupType.IceCream)
            .Data;
        _textIceCreamPrice.text = iceCreamData.Price.ToString();
    }

    private void OnCoinCountChange(int count)
    {
        _textOweCoin.text = count.ToString();
    }

    /// <summary>
    /// Hides only this panel; the sub-end name matches the source name used in the exchange
    /// reports.
    /// </summary>
    private void Return()
    {
        
        TianTiManager.Instance.OnSubEnd("InGameShopUI");
        gameObject.SetActive(false);
    }

    /// <summary>
    /// Each buy handler reports the exchange right after calling BuyPowerup without reading any
    /// result from it, so a report is sent on every click.
    /// </summary>
    private void BuyIceCream()
    {
        Context.BuyPowerup(PowerupType.IceCream);
        
        TianTiManager.Instance.OnExchange("IceCream", 1, "InGameShopUI");
    }

    private void BuyCandy()
    {
        Context.BuyPowerup(PowerupType.Leaf);
        
        TianTiManager.Instance.OnExchange("Leaf", 1, "InGameShopUI");
    }

    private void BuyBiscuit()
    {
        Context.BuyPowerup(PowerupType.Apple);
        
        TianTiManager.Instance.OnExchange("Apple", 1, "InGameShopUI");
    }
}
