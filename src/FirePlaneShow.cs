/*
 * Shows one plane of a tile (a "PipangleItem") as a sprite, with an optional fire effect and a
 * crack animation. Init is called first; it binds the item and picks a fire animator controller by
 * sprite type. Refresh then reads the plane sprite from the FirePlaneStore for that sprite type
 * and the reverse of this plane's Direction. SpawnFire, Refresh and MakePlaneCrack act on the
 * bound item, and the sorting methods let the owning tile move this sprite between layers together
 * with its own renderers.
 */
using UnityEngine;
using Prime31;

public class FirePlaneShow : MonoBehaviour, IObjectInspectable {
    [SerializeField]
    public GameDirection Direction;
    [SerializeField]
    private Animator _fireAnimator;
    [SerializeField]
    private GameObject _fireObject;
    private DelayGetComponent<SpriteRenderer> _sprite = new DelayGetComponent<SpriteRenderer>();
    [SerializeField]
    private DelayGetComponent<Animator> _planeAniamtor = new DelayGetComponent<Animator>();
    private PipangleItem _item;

    public PipangleItem Item { get=> _item; }

    /// <summary>
    /// The fire object is hidden before the existence check, so a reused plane never keeps a fire
    /// from its previous item.
    /// </summary>
    public void Init(PipangleItem item) {
        if (_fireObject!=null) {
            _fireObject.SetActive(false);
        }

        // For a missing item the sprite is disabled and _item is left as it was, so Refresh and
        // SpawnFire act only on an item bound by an earlier Init.
        if (!item.IsExist) {
            _sprite.Get(gameObject).enabled = false;
            return;
        }
        _item = item;
        if (_fireObject!=null) {
            _fireAnimator.runtimeAnimatorController = ScriptableSingleton<FirePlaneStore>.Instance.GetFireController(_item.Data.SpriteType);
        }
        Refresh();
    }
    public void ChangeSortingOrder(int value) {
        var pipSprite =_sprite.Get(gameObject);
        // Adds to the current order rather than setting it, so equal positive and negative calls
        // cancel out.
        pipSprite.sortingOrder += value;
    }
    public void ChangeSortingLayer(string name) {
        _sprite.Get(gameObject).sortingLayerName = name;
    }
    [MakeButton]
    public void Refresh() {
        // Connected planes use the full icon and others the dim one, so calling this after
        // connection state changes updates the look.
        if (_item != null) {
            var data = ScriptableSingleton<FirePlaneStore>
                .Instance
                .GetData(_item.Data.SpriteType, PipangleHelper.GetReverse(Direction));

            _sprite.Get(gameObject).sprite = _item.IsConnect ? data.PlaneIcon : data.DimPlaneIcon;
        }
    }
    public void SpawnFire() {
        // Fire appears only on a bound, connected plane that has a fire object.
        if (_item != null && _item.IsConnect && _fireObject != null) {
            _fireObject.SetActive(true);
        }
    }
    /// <summary>
    /// Enables the plane's animator, which starts whatever crack animation it holds; nothing here
    /// turns it off again.
    /// </summary>
    public void MakePlaneCrack() {
        _planeAniamtor
            .Get(gameObject)
            .enabled = true;
    }
}
