/*
 * Full-clearance screen opened by LevelSelectUI; while it is enabled, its one button deactivates
 * it.
 */
using UnityEngine;
using UnityEngine.UI;

public class StageClearUI : ElementUI<Home>
{
    [SerializeField] private Button _button;
    private bool _isStageClear;

    private void OnEnable()
    {
        _button.onClick.AddListener(Close);
    }

    private void OnDisable()
    {
        _button.onClick.RemoveListener(Close);
    }

    private void Close()
    {
        Deactivate();
    }
}
