/*
 * A clickable edge marker on a level-editor hexagon that shows one FirePlaneSpriteType as an
 * image. Each click moves the type to the next enum value and redraws the image. At the Length
 * marker the cycle wraps to ColorRed. The click then raises OnClick with the marker's Direction so
 * the owning hexagon can react. Assigning SpriteType redraws only when the value actually changes,
 * and Empty is drawn as a fully transparent image.
 */
using DG.Tweening;
using MiviRex;
using MiviRex.MonoSingletonTemplate;
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Serialization;

public class EditorPipleangle : MonoBehaviour
{
    /// <summary>
    /// Starts as a no-op so ChangeSpriteType can invoke it when nothing has subscribed.
    /// </summary>
    public Action<GameDirection> OnClick = (GameDirection a) => { };
    [FormerlySerializedAs("_direction"), SerializeField] 
    public GameDirection Direction = GameDirection.Bottom;
    [SerializeField]
    private FirePlaneSpriteType _spriteType = default;
    public FirePlaneSpriteType SpriteType
    {
        get
        {
            return _spriteType;
        }
        set
        {
            if (_spriteType != value)
            {
                _spriteType = value;
                Refresh();
            }
        }
    }
    private DelayGetComponent<Image> _image = new DelayGetComponent<Image>();
    private DelayGetComponent<Button> _button = new DelayGetComponent<Button>();


    /// <summary>
    /// Order matters: setting Empty first turns the colour clear through Refresh, then the image
    /// component itself is switched off.
    /// </summary>
    public void Disable()
    {
        SpriteType = FirePlaneSpriteType.Empty;
        _image.Get(gameObject).enabled = false;
    }

    /// <summary>
    /// Refresh runs first so the image matches a SpriteType set while disabled; the listener is
    /// removed in OnDisable, so enable/disable cycles do not stack listeners.
    /// </summary>
    void OnEnable()
    {
        Refresh();
        _button.Get(gameObject).onClick.AddListener(ChangeSpriteType);
    }

    void OnDisable()
    {
        _button.Get(gameObject).onClick.RemoveListener(ChangeSpriteType);
    }

    void Refresh()
    {
        _image.Get(gameObject).color = SpriteType == FirePlaneSpriteType.Empty ? Color.clear : Color.white;
        // For Empty the previous sprite stays assigned; the clear colour alone hides it.
        if (SpriteType != FirePlaneSpriteType.Empty)
        {
            _image.Get(gameObject).sprite = ScriptableConfigGroup<PipenangleSpriteData, PipleangleSpriteStore>.Instance.GetSpriteByPipleAngleSpriteType(SpriteType);
        }
    }

    void ChangeSpriteType()
    {
        // Example: if the next enum value equals Length, the cycle restarts at ColorRed instead of
        // stopping on the marker value.
        FirePlaneSpriteType nextType = (FirePlaneSpriteType)((int)SpriteType + 1);
        if (nextType == FirePlaneSpriteType.Length)
        {
            nextType = FirePlaneSpriteType.ColorRed;
        }
        SpriteType = nextType;
        OnClick(Direction);
    }
}
