/*
 * Sets up one chapter page of the level map: Init takes the chapter index, slices that chapter's
 * nine levels out of HomeModel.LevelDatas and its three exam numbers, and hands them in order to
 * the level buttons, flags, current-level labels and exam buttons. Chapters after the first also
 * initialize their clouds and hook the purchase button to the price page.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 用在Home上
/// </summary>
public class ChapterLevelView : ElementUI<Home>
{
    /// <summary>
    /// 关卡选择按钮
    /// </summary>
    [SerializeField] private List<LevelChoiceFlag> _levelChoiceFlag;
    
    /// <summary>
    /// 关卡选择按钮
    /// </summary>
    [SerializeField] private List<LevelChoiceButton> _levelChoiceButtons;

    /// <summary>
    /// 考试选择按钮
    /// </summary>
    [SerializeField] private List<ExamChoiceButton> _examButtons;

    /// <summary>
    /// 当前关卡的绿绿小人
    /// </summary>
    [SerializeField] private List<CurrentLevelLabel> _currentLevelLabel;

    /// <summary>
    /// 关卡上的云朵
    /// </summary>
    [SerializeField] private LevelChoiceCloud _levelChoiceClouds;

    /// <summary>
    /// 购买云朵的按钮
    /// </summary>
    [SerializeField] private Button _purchaseUnlockButton;
    
    /// <summary>
    /// Anim
    /// </summary>
    [SerializeField] private Animator _cloudClear;

    private const int ChapterLevelCount = 9;

    private const int ChapterExamCount = 3;

    private Home _home;
    
    
    
    public void PlayCloudAnimation()
    {
        // Sets the Animator's CloudClear flag; nothing here sets it back to false.
        _cloudClear.SetBool("CloudClear", true);
    }

    public void Init(int index, Home home)
    {
        // _home must be set before GetChapterLevels runs, because that method reads HomeModel
        // through it.
        _home = home;
        // 按顺序初始化9个关卡的数据
        var levelData = GetChapterLevels(index);
        var examNumbers = GetNumberOfExam(index);

        if (_levelChoiceButtons is null || levelData.Count == 0)
        {
            return;
        }

        // The button, flag and label lists must each hold at least nine entries, matched by
        // position to the chapter's levels.
        for (var i = 0; i < ChapterLevelCount; i++)
        {
            _levelChoiceButtons[i].Init(levelData[i]);
            _levelChoiceFlag[i].Init(levelData[i]);
            _currentLevelLabel[i].Init(levelData[i]);
        }

        // 按顺序绑定3个考试的索引
        for (var i = 0; i < ChapterExamCount; i++)
        {
            _examButtons[i].Init(home, examNumbers[i]);
        }

        // The first chapter gets no cloud or purchase setup.
        if (index == 0)
        {
            return;
        }

        _levelChoiceClouds.Init(index);

        if (_purchaseUnlockButton == null)
        {
            return;
        }

        _purchaseUnlockButton.onClick.AddListener(_home.GetView<PriceDisplayPage>().OpenPriceDisplayPage);
    }

    /// <summary>
    /// 根据章节序号返回关卡数组
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private List<LevelData> GetChapterLevels(int index)
    {
        var chapterLevels = new List<LevelData>();
        // Levels are numbered nine per chapter: index 2 gives entries 18 to 26, and with 81 loaded
        // levels the index must be 0 to 8.
        var firstLevel = index * ChapterLevelCount;
        for (var i = firstLevel; i < firstLevel + ChapterLevelCount; i++)
        {
            var level = _home.HomeModel.LevelDatas[i];
            chapterLevels.Add(level);
        }

        return chapterLevels;
    }

    /// <summary>
    /// 根据章节序号返回考试编号
    /// </summary>
    /// <param name="index"></param>
    /// <returns></returns>
    private List<int> GetNumberOfExam(int index)
    {
        var examNumber = new List<int>();
        // Exams are three per chapter: index 2 yields 6, 7 and 8.
        var number = index * ChapterExamCount;
        for (var i = number; i < number + ChapterExamCount; i++)
        {
            examNumber.Add(i);
        }

        return examNumber;
    }
}
