/*
 * Holds home-scene data: at construction it loads the 81 level assets from Resources and takes the
 * word table singleton. It also keeps exam state, including the correct-answer count and
 * CurrentAnswerIsRight, whose setter raises OnAnswerIsChange, plus the exam word pool that
 * GetWordDataThreeLevelsBeforeCurrentLevel fills.
 */
using System;
using System.Collections.Generic;
using Garlalor;
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// HomePage的数据实体类
/// </summary>
public class HomeModel
{
    /// <summary>
    /// 单词数据表
    /// </summary>
    public readonly WordProfileConfig WordProfile;

    /// <summary>
    /// 回答正确的次数
    /// </summary>
    public int NumberOfCorrectAnswers;

    /// <summary>
    /// 是否是本次考试第一次通过
    /// </summary>
    public bool IsFirstPassCurrentExam;

    /// <summary>
    /// 全部关卡的数量
    /// </summary>
    private const int TotalNumberOfLevels = 81;

    /// <summary>
    /// 关卡数据列表
    /// </summary>
    public List<LevelData> LevelDatas { get; private set; }

    /// <summary>
    /// 小朋友选择正确的图片的反馈
    /// </summary>
    private bool _currentAnswerIsRight;
    
    /// <summary>
    /// 章节页面关卡上需要替代的大礼包列表
    /// </summary>
    public List<Image> ChapterPlatformFire { get; private set; }

    /// <summary>
    /// 所有关卡的单词列表
    /// </summary>
    public List<WordData> ExamAllWordDatas { get; private set; }

    public HomeModel()
    {
        LevelDatas = new List<LevelData>();
        ExamAllWordDatas = new List<WordData>();
        ChapterPlatformFire = new List<Image>();
        // Asset names run from 1 to 81 while the list is zero-based, so LevelDatas[0] is asset
        // LevelDatas/1; a missing asset is stored as null.
        for (var i = 1; i <= TotalNumberOfLevels; i++)
        {
            LevelDatas.Add(Resources.Load<LevelData>($"LevelDatas/{i}"));
        }

        WordProfile = ScriptableSingleton<WordProfileConfig>.Instance;
    }

    /// <summary>
    /// Starts as an empty lambda so the setter can invoke it without a null check.
    /// </summary>
    public Action<bool> OnAnswerIsChange = a => {};

    /// <summary>
    /// 检验点击的单词是否正确 
    /// </summary>
    public bool CurrentAnswerIsRight
    {
        get => _currentAnswerIsRight;
        set
        {
            // Raises the callback on every set, even when the value is unchanged.
            _currentAnswerIsRight = value;
            OnAnswerIsChange(_currentAnswerIsRight);
        }
    }

    /// <summary>
    /// 把玩家点击关卡上面的关卡的前3关的所有生词放到一个数组里
    /// </summary>
    public void GetWordDataThreeLevelsBeforeCurrentLevel()
    {
        // Exam n covers levels 3n to 3n+2: exam 2 gathers the words of entries 6, 7 and 8. Words
        // are appended, so the caller clears the pool between exams.
        for (int i = Singleton<App>.Instance.Model.CurrentExamLevel * 3;
             i <= Singleton<App>.Instance.Model.CurrentExamLevel * 3 + 2;
             i++)
        {
            foreach (var word in LevelDatas[i].ContainWordList)
            {
                ExamAllWordDatas.Add(WordProfile.GetWordData(word));
            }
        }
    }
}
