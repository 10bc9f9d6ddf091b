/*
 * Returns from level selection to the start page. While this is enabled, a button click hides
 * LevelSelectUI and shows HomeStartUI through the shared context.
 */
using UnityEngine;
using UnityEngine.UI;

public class GoBackStartPage : ElementUI<Home>
{
    [SerializeField] private Button _goBackStartPage;

    private void OnEnable()
    {
        _goBackStartPage.onClick.AddListener(GoBackToStartPage);
    }

    private void OnDisable()
    {
        _goBackStartPage.onClick.RemoveListener(GoBackToStartPage);
    }

    private void GoBackToStartPage()
    {
        _context.GetView<LevelSelectUI>().Deactivate();
        _context.GetView<HomeStartUI>().Activate();
    }
}
