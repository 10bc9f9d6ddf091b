/*
 * Confirmation panel for a powerup: Show fills in the icon and description, remembers the item and
 * activates the panel. Button listeners are added on enable and removed on disable, so showing the
 * panel again does not stack them; Use passes the item to the parent InGame and closes.
 */
using UnityEngine;
using UnityEngine.UI;

public class UsePowerupPanel : MonoBehaviour
{
	[SerializeField]
	private Image _icon;

	[SerializeField]
	private Text _description;

	[SerializeField]
	private Button _useButton;

	[SerializeField]
	private Button _cancelButton;

	private PowerupItem _item;

	public void Show(PowerupItem item)
	{
		_item = item;
		_icon.sprite = item.Data.Icon;
		_description.text = item.Data.Description;
		gameObject.SetActive(true);
	}

	private void OnEnable()
	{
		_useButton.onClick.AddListener(Use);
		_cancelButton.onClick.AddListener(Close);
	}

	private void OnDisable()
	{
		_useButton.onClick.RemoveListener(Use);
		_cancelButton.onClick.RemoveListener(Close);
	}

	private void Use()
	{
		GetComponentInParent<InGame>().UsePowerup(_item);
		Close();
	}

	private void Close()
	{
		gameObject.SetActive(false);
	}
}
