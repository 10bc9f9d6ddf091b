/*
 * Drives the fixed header over the chapter map: on enable it shows the player's coin count, and
 * every frame it maps the scroll content's x position to a chapter and, when that chapter changes,
 * swaps the chapter name image for the sprite stored in ChapterConfigGroup. The position bands
 * match those in ChapterEnumProvider but are computed separately here.
 */
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// fixed父组件 绑定到层级面板的Fixed父组件下
/// </summary>
public class ChapterFixedFieldUI : MonoBehaviour
{
    /// <summary>
    /// 关卡名称（新的）
    /// </summary>
    [SerializeField] private Image _levelNameImage;
    
    /// <summary>
    /// 滚动视图（内容容器）
    /// </summary>
    [SerializeField] private RectTransform _content;

    /// <summary>
    /// 关卡金币数
    /// </summary>
    [SerializeField] private Text _goldNumber;

    /// <summary>
    /// Last chapter whose name was applied; comparing against it keeps the sprite from being reset
    /// every frame.
    /// </summary>
    private ChapterNumbers _chapterNumbers;

    /// <summary>
    /// 一张关卡地图的宽度
    /// </summary>
    private const float WidthChapterUi = 2040;

    void OnEnable()
    {
        // The coin count is read only when the object is enabled, so it does not follow coin
        // changes while the header stays visible.
        _goldNumber.text = Singleton<App>.Instance.Model.OwnCoin.ToString();
    }

    void Update()
    {
        DetermineChapterName(_content.localPosition.x);
    }

    /// <summary>
    /// 更新滚轴视图位置改变章节名数字信息
    /// </summary>
    private void DetermineChapterName(float contentX)
    {
        // Bands are 2040 wide, offset by half a page: x above -1020 is One, -3060 to -1020 is Two,
        // down to -17340 to -15300 for Nine; x = -2500, for example, selects Two. Exact boundaries
        // and x below -17340 fall through every branch, leaving the image unchanged.
        if (contentX > -WidthChapterUi / 2)
        {
            // Returning early when the band is unchanged skips the config lookup and resize; each
            // later branch repeats this guard.
            if (_chapterNumbers == ChapterNumbers.One)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.One;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi && contentX < -WidthChapterUi / 2)
        {
            if (_chapterNumbers == ChapterNumbers.Two)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Two;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 2 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi)
        {
            if (_chapterNumbers == ChapterNumbers.Three)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Three;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 3 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 2)
        {
            if (_chapterNumbers == ChapterNumbers.Four)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Four;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 4 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 3)
        {
            if (_chapterNumbers == ChapterNumbers.Five)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Five;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 5 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 4)
        {
            if (_chapterNumbers == ChapterNumbers.Six)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Six;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 6 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 5)
        {
            if (_chapterNumbers == ChapterNumbers.Seven)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Seven;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 7 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 6)
        {
            if (_chapterNumbers == ChapterNumbers.Eight)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Eight;
            ChangeChapterName(_chapterNumbers);
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 8 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 7)
        {
            if (_chapterNumbers == ChapterNumbers.Nine)
            {
                return;
            }

            _chapterNumbers = ChapterNumbers.Nine;
            ChangeChapterName(_chapterNumbers);
        }
    }

    private void ChangeChapterName(ChapterNumbers chapterNumbers)
    {
        // The config group must hold an entry for every chapter reached, since a missing one comes
        // back as null and reading ChapterName from it would throw.
        _levelNameImage.sprite =
            ScriptableConfigGroup<ChapterData, ChapterConfigGroup>.Instance.GetCurrentChapterData(chapterNumbers)
                .ChapterName;
        // Resizes the image to the new sprite's own dimensions so name graphics of different
        // widths are not stretched to the previous size.
        _levelNameImage.SetNativeSize();
    }
}
