/*
 * Scrolls the about-us credits by itself: each enable resets the content to y = -1200 and turns
 * off manual vertical scrolling, then every fixed step moves it up 2 units, and once y passes 2000
 * it jumps back to -2000, so the credits loop without end.
 */
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// 设置界面中的“关于我们”
/// </summary>
public class AboutUsUI : MonoBehaviour
{

    /// <summary>
    /// 滚动视图
    /// </summary>
    [SerializeField] private RectTransform _content;

    /// <summary>
    /// 滚动视图脚本部件
    /// </summary>
    [SerializeField] private ScrollRect _scrollView;

    private void OnEnable()
    {
        _content.localPosition = new Vector3(0, -1200, 0);
        // 自己控制滑向
        _scrollView.vertical = false;
    }

    private void FixedUpdate()
    {
        if (_content.localPosition.y > 2000)
        {
            _content.localPosition = new Vector3(0, -2000, 0);
        }

        ScrollEffectOfAboutUs();
    }

    /// <summary>
    /// 关于我们界面的滚动画面的实现
    /// 在localPosition.y为0时是配音人员画面
    /// </summary>
    private void ScrollEffectOfAboutUs()
    {
        _content.localPosition += new Vector3(0, 2, 0);
    }
}
