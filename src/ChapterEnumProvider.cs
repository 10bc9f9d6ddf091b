/*
 * Tracks which chapter map page the horizontal scroll content shows and announces changes: every
 * frame the content's x position is mapped to a chapter band, and the CurrentChapter setter calls
 * OnChapterChange only when the chapter differs from the stored one. OnChapterChange starts as an
 * empty lambda so it can be invoked without a null check.
 */
using System;
using UnityEngine;

/// <summary>
/// 监听滚动的位置判断当前是哪一张大的关卡地图
/// </summary>
public class ChapterEnumProvider : ElementSubUI<Home>
{
    private ChapterNumbers _number;

    /// <summary>
    /// 当前属于哪一张图关卡的地图
    /// </summary>
    public ChapterNumbers CurrentChapter
    {
        get => _number;
        set
        {
            // Guarding on inequality keeps subscribers from being called every frame while the
            // page stays within one band.
            if (_number != value)
            {
                _number = value;
                OnChapterChange(value);
            }
        }
    }

    /// <summary>
    /// 滚动视图（据此给关卡地图页面编号）
    /// </summary>
    [SerializeField] private RectTransform _content;

    /// <summary>
    /// 一张关卡地图的宽度
    /// </summary>
    private const float WidthChapterUi = 2040;

    private void Update()
    {
        UpdateChapterNumber(_content.localPosition.x);
    }

    /// <summary>
    /// 根据滚动位置给关卡地图页签号
    /// </summary>
    private void UpdateChapterNumber(float contentX)
    {
        // Each page is 2040 wide and the bands are shifted by half a page: x above -1020 is One,
        // between -3060 and -1020 is Two, and so on down to Nine between -17340 and -15300; for
        // example x = -4000 lands in Three. An x exactly on a boundary or below -17340 matches no
        // branch, so the current chapter is kept.
        if (contentX > -WidthChapterUi / 2)
        {
            CurrentChapter = ChapterNumbers.One;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi && contentX < -WidthChapterUi / 2)
        {
            CurrentChapter = ChapterNumbers.Two;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 2 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi)
        {
            CurrentChapter = ChapterNumbers.Three;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 3 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 2)
        {
            CurrentChapter = ChapterNumbers.Four;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 4 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 3)
        {
            CurrentChapter = ChapterNumbers.Five;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 5 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 4)
        {
            CurrentChapter = ChapterNumbers.Six;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 6 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 5)
        {
            CurrentChapter = ChapterNumbers.Seven;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 7 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 6)
        {
            CurrentChapter = ChapterNumbers.Eight;
        }
        else if (contentX > -WidthChapterUi / 2 - WidthChapterUi * 8 &&
                 contentX < -WidthChapterUi / 2 - WidthChapterUi * 7)
        {
            CurrentChapter = ChapterNumbers.Nine;
        }
    }

    /// <summary>
    /// 当前章节改变时调用的事件
    /// </summary>
    public Action<ChapterNumbers> OnChapterChange = a => {};
}
