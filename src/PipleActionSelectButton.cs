/*
 * A palette button showing one FirePlaneSpriteType. Each click moves to the next enum value,
 * wrapping to ColorRed at the Length marker, and swaps in the matching sprite.
 */
using UnityEngine;
using UnityEngine.UI;

public class PipleActionSelectButton : MonoBehaviour
{
    public FirePlaneSpriteType SpriteType => _type;

    [SerializeField] Image _btnImage = default;
    [SerializeField] FirePlaneSpriteType _type = default;
    [SerializeField] Button _btnClick = default;

    /// <summary>
    /// The sprite is set on enable so it shows the serialized type before any click.
    /// </summary>
    private void OnEnable()
    {
        _btnImage.sprite = ScriptableConfigGroup<PipenangleSpriteData, PipleangleSpriteStore>.Instance.GetSpriteByPipleAngleSpriteType(_type);
        _btnClick.onClick.AddListener(ChangeCurrentType);
    }

    private void OnDisable()
    {
        _btnClick.onClick.RemoveListener(ChangeCurrentType);
    }

    void ChangeCurrentType()
    {
        // Only this button's own type changes; no event is raised.
        FirePlaneSpriteType nextType = (FirePlaneSpriteType)((int)_type + 1);
        if (nextType == FirePlaneSpriteType.Length)
        {
            nextType = FirePlaneSpriteType.ColorRed;
        }
        _type = nextType;
        _btnImage.sprite = ScriptableConfigGroup<PipenangleSpriteData, PipleangleSpriteStore>.Instance.GetSpriteByPipleAngleSpriteType(_type);
    }
}
