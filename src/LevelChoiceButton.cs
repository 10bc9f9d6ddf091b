/*
 * Level button on the home map. Init stores the level data and styles the button as open or locked
 * from the stored level pass key. Open buttons get the normal sprite, a white tint and a
 * color-tint transition; locked ones get the lock sprite, a gray tint and no transition. A click
 * enters the level only while the image is still white, so the tint doubles as the open flag.
 */
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class LevelChoiceButton : ElementUI<Home>
{
    [SerializeField] private Sprite _normalSprite;
    [SerializeField] private Sprite _lockSprite;

    private readonly DelayGetComponent<Image> _image = new DelayGetComponent<Image>();

    private readonly Color _lockColor = new Color(0.75f, 0.75f, 0.75f, 1);

    private readonly Color _normalColor = Color.white;

    private LevelData _levelData;

    public void Init(LevelData levelData)
    {
        // With null data the button keeps its prefab look and _levelData stays unset.
        if (levelData == null)
        {
            return;
        }

        _levelData = levelData;

        SetOpenState(PlayerDataStorage.GetLevelIsPassKey(_levelData.ID));
    }

    private void OnEnable()
    {
        GetComponent<Button>().onClick.AddListener(LoadConfigurationFile);
    }

    private void OnDisable()
    {
        GetComponent<Button>().onClick.RemoveListener(LoadConfigurationFile);
    }

    private void SetOpenState(bool isOpen)
    {
        GetComponent<Button>().transition =
            isOpen ? Selectable.Transition.ColorTint : Selectable.Transition.None;
        _image.Get(gameObject).color = isOpen ? _normalColor : _lockColor;
        _image.Get(gameObject).sprite = isOpen ? _normalSprite : _lockSprite;
    }

    private void LoadConfigurationFile()
    {
        // Compares with _normalColor because SetOpenState writes that color only for open levels.
        // The sub-end is reported whether or not the level is entered.
        if (gameObject.transform.GetComponent<Image>().color == _normalColor)
        {
            Singleton<App>.Instance.EnterLevel(_levelData);
        }
        
        TianTiManager.Instance.OnSubEnd("ChapterCheckPointChoice");
    }
}
