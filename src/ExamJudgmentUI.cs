/*
 * Runs an exam round of word matching: on enable it fills HomeModel's word pool from the three
 * levels of the current exam, resets the counters and deals a question, a left word plus three
 * right choices with the matching word in a random slot. A click on a right choice finds the
 * correct slot, compares the choice with the left word, plays a fire animation and a sound, and
 * sets CurrentAnswerIsRight, which raises HomeModel.OnAnswerIsChange. The pool is cleared on
 * disable.
 */
using System.Collections.Generic;
using Garlalor;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// 考试单词模块
/// </summary>
public class ExamJudgmentUI : ElementUI<Home>
{
    /// <summary>
    /// 右边3个答案选项
    /// </summary>
    [SerializeField] private List<WordDataOnTheRight> _wordOnTheRight = new List<WordDataOnTheRight>();

    /// <summary>
    /// 考试火苗
    /// </summary>
    [SerializeField] private List<GameObject> _examFire = new List<GameObject>();

    /// <summary>
    /// 判断点击的是哪一个对应右边正确的单词
    /// 这里只用于题目单词不用于判定
    /// </summary>
    public int WhichCorrectAnswer;

    /// <summary>
    /// 右边的回答正确的音频
    /// </summary>
    [SerializeField] private AudioClip _trueAudioClip;

    /// <summary>
    /// 右边的回答错误的音频
    /// </summary>
    [SerializeField] private AudioClip _falseAudioClip;

    /// <summary>
    /// 左侧的单词
    /// </summary>
    [SerializeField] private WordDataOnTheLeft _leftWoreData;

    /// <summary>
    /// 数字3
    /// </summary>
    private const int NumberOfRightWord = 3;

    /// <summary>
    /// 玩家回答多少道题
    /// </summary>
    private int _currentNumberAnswer;


    private void OnEnable()
    {
        // Paired with OnSubEnd in OnDisable; that call is skipped while TianTiManager reports it
        // is quitting.
        MonoSingleton<TianTiManager>.Instance.OnSubStart("ExamPage");
        // 先把所有关卡的生词装到一个库里
        Context.HomeModel.GetWordDataThreeLevelsBeforeCurrentLevel();
        foreach (var t in _wordOnTheRight)
        {
            t.transform.GetComponent<Button>().onClick.AddListener(ClickChooseWord);
        }

        InitExamData();
        // 随机出题的三个单词，用到的单词从库中消除
        RefreshWordDataToExamAtRandom();
    }

    private void OnDisable()
    {
        if (!MonoSingleton<TianTiManager>.IsQuiting)
        {
            MonoSingleton<TianTiManager>.Instance.OnSubEnd("ExamPage");
        }

        foreach (var t in _wordOnTheRight)
        {
            t.transform.GetComponent<Button>().onClick.RemoveListener(ClickChooseWord);
        }

        // Filling the pool only appends, so clearing it here keeps the next exam from inheriting
        // leftover words.
        Context.HomeModel.ExamAllWordDatas.Clear();
    }

    /// <summary>
    /// 初始化考试数据
    /// </summary>
    private void InitExamData()
    {
        _currentNumberAnswer = 0;
        WhichCorrectAnswer = 0;
        Context.HomeModel.NumberOfCorrectAnswers = 0;
        for (var i = 0; i < NumberOfRightWord; i++)
        {
            // Fires start hidden and are lit one per answer in MatchTheWordsAndPictures.
            _examFire[i].SetActive(false);
        }
    }
    
    /// <summary>
    /// 右边的单词的按验证操作
    /// </summary>
    public void ClickChooseWord()
    {
        // The clicked button is the EventSystem's selected object at this moment, which is how the
        // handler tells the three choices apart.
        var curretWordData = EventSystem.current.currentSelectedGameObject.GetComponent<WordDataOnTheRight>();
        // Runs before the match so WhichCorrectAnswer refers to this question's slots.
        JudgeWhichIsTheCorrectAnswer(_leftWoreData);
        MatchTheWordsAndPictures(curretWordData, _leftWoreData);
    }

    /// <summary>
    /// 随机刷新题目里要考的单词
    /// </summary>
    public void RefreshWordDataToExamAtRandom()
    {
        // Random.Range with ints excludes the upper bound, so the correct slot is 0, 1 or 2.
        var randomWordDatasOnTheRightNumber =
            Random.Range(0, NumberOfRightWord);
        var randomWordOnTheLeft = Random.Range(0, Context.HomeModel.ExamAllWordDatas.Count);
        _leftWoreData.SetWordDataOnTheLeft(Context.HomeModel.ExamAllWordDatas[randomWordOnTheLeft]);
        _wordOnTheRight[randomWordDatasOnTheRightNumber]
            .SetWordDataOfRight(Context.HomeModel.ExamAllWordDatas[randomWordOnTheLeft]);
        // Removed so it cannot be dealt again as a wrong choice; each question consumes three
        // words, so the pool needs at least three left.
        Context.HomeModel.ExamAllWordDatas.Remove(Context.HomeModel.ExamAllWordDatas[randomWordOnTheLeft]);
        for (var i = 0; i < NumberOfRightWord; i++)
        {
            var randomWordDatasOnTheRight = Random.Range(0, Context.HomeModel.ExamAllWordDatas.Count);
            // Example: correct slot 1 leaves slots 0 and 2 for random wrong words, each removed
            // after use; the index drawn on the correct slot's pass is discarded.
            if (randomWordDatasOnTheRightNumber != i)
            {
                _wordOnTheRight[i].SetWordDataOfRight(Context.HomeModel.ExamAllWordDatas[randomWordDatasOnTheRight]);
                Context.HomeModel.ExamAllWordDatas.Remove(
                    Context.HomeModel.ExamAllWordDatas[randomWordDatasOnTheRight]);
            }
        }
    }
    
    /// <summary>
    /// 判定答对了没有
    /// </summary>
    /// <param name="currentClickWordData"></param>
    /// <param name="wordsOnTheLeft"></param>
    private void MatchTheWordsAndPictures(WordDataOnTheRight currentClickWordData,
        WordDataOnTheLeft wordsOnTheLeft)
    {
        // The clicked choice is looked up by its displayed text; text missing from the word table
        // returns the default and counts as wrong.
        if (wordsOnTheLeft.LeftWordData == Context.HomeModel.WordProfile.GetWordData(currentClickWordData.Text.text))
        {
            Context.HomeModel.CurrentAnswerIsRight = true;
            // _examFire needs an entry for each answer given, since the running answer count picks
            // the fire.
            _examFire[_currentNumberAnswer].SetActive(true);
            _examFire[_currentNumberAnswer].GetComponent<Animator>().Play("Fire");
            Context.HomeModel.NumberOfCorrectAnswers++;
            MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_trueAudioClip);
        }
        else
        {
            _examFire[_currentNumberAnswer].SetActive(true);
            _examFire[_currentNumberAnswer].GetComponent<Animator>().Play("FireDefeated");
            Context.HomeModel.CurrentAnswerIsRight = false;
            MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_falseAudioClip);
        }

        _currentNumberAnswer++;
    }

    /// <summary>
    /// 判断左侧单词对一个右侧那个单词（右侧哪个单词是左侧的单词的正确回答）
    /// </summary>
    private void JudgeWhichIsTheCorrectAnswer(WordDataOnTheLeft wordsOnTheLeft)
    {
        for (var i = 0; i < NumberOfRightWord; i++)
        {
            if (wordsOnTheLeft.LeftWordData ==
                Context.HomeModel.WordProfile.GetWordData(_wordOnTheRight[i].Text.text))
            {
                // If several slots match, the last one wins.
                WhichCorrectAnswer = i;
            }
        }
    }
}
