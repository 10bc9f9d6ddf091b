/*
 * Start page of the home screen. While enabled it reports the GameStartUI sub-start, wires the
 * start and about buttons, and shows the game name. Start swaps to level selection and hides the
 * about panel. The about button toggles between the game name and the about panel, reporting
 * AboutUs start and end.
 */
using UnityEngine;
using UnityEngine.UI;

public class HomeStartUI : ElementUI<Home>
{
    [SerializeField] private Button _starButton;
    [SerializeField] private GameObject _aboutUs;
    [SerializeField] private Button _aboutUsButton;
    [SerializeField] private GameObject _gameName;
    private bool _isOpenAboutUs;

    private void OnEnable()
    {
        TianTiManager.Instance.OnSubStart("GameStartUI");
        _starButton.onClick.AddListener(GameStart);
        _aboutUsButton.onClick.AddListener(OpenOrCloseAboutUs);
        _gameName.SetActive(true);

        // Reset on each enable to match the game name being shown above.
        _isOpenAboutUs = false;
    }

    private void OnDisable()
    {
        _starButton.onClick.RemoveListener(GameStart);
        _aboutUsButton.onClick.RemoveListener(OpenOrCloseAboutUs);
        if(!TianTiManager.IsQuiting)TianTiManager.Instance.OnSubEnd("GameStartUI");
    }
    private void GameStart()
    {
        _context.GetView<HomeStartUI>().Deactivate();
        _context.GetView<LevelSelectUI>().Activate();
        _aboutUs.SetActive(false);

    }

    private void OpenOrCloseAboutUs()
    {
        // The name takes the flag before it flips, so the name and the about panel always end up
        // opposite each other; e.g. from false, the name is hidden and the panel opens.
        _gameName.SetActive(_isOpenAboutUs);
        _isOpenAboutUs = !_isOpenAboutUs;
        _aboutUs.SetActive(_isOpenAboutUs);
        if (_isOpenAboutUs) TianTiManager.Instance.OnSubStart("AboutUs");
        else TianTiManager.Instance.OnSubEnd("AboutUs");
    }
}
