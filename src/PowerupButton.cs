/*
 * Shows one powerup's owned count on a button and reports clicks with the powerup's type. Awake
 * finds the PowerupItem for Type, which OnEnable then relies on to subscribe to count changes and
 * fill the text.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PowerupButton : MonoBehaviour {
    [SerializeField]
    public PowerupType Type;
    [SerializeField]
    public Button Button;
    [SerializeField]
    public Text NumberText;

    /// <summary>
    /// Starts as an empty lambda so Invoke works even when nothing has subscribed.
    /// </summary>
    public Action<PowerupType> OnClickUsePowerup = (a) => { };
    
    private PowerupItem _item;

    private void Refresh() {        
        // Shows the count as "x 3" for three owned.
        NumberText.text = string.Format("x {0}", _item.OwnCount);        
    }

    private void OnEnable() {
        Button.onClick.AddListener(ClickButton);
        // _item has to be set already; Unity runs Awake before OnEnable.
        _item.OnItemCountChange += ItemCountChange;
        Refresh();
    }

    private void OnDisable() {
        Button.onClick.RemoveListener(ClickButton);
        _item.OnItemCountChange -= ItemCountChange;
    }

    private void ItemCountChange(int count) {
        Refresh();
    }

    private void ClickButton() {
        OnClickUsePowerup.Invoke(Type);
    }

    private void Awake() {
        _item = ScriptableConfigGroup<PowerupData, PowerupStore>.Instance.GetItemByType(Type);
    }
}
