/*
 * Button for one exam on the chapter map: Init stores the exam number, shows the fire when that
 * exam is passed and opens the button only below a limit derived from passed levels; a click
 * records the exam in the app model and swaps the home views to the exam page.
 */
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 考试按钮
/// </summary>
public class ExamChoiceButton : ElementUI<Home>
{
    public int NumberOfCurrentExam;
    
    /// <summary>
    /// 关卡上的火（大礼包）
    /// </summary>
    [SerializeField] private GameObject _examFire;

    private Home _home;

    /// <summary>
    /// 81个关卡的数量
    /// </summary>
    private const int NumberOfAllLevel = 82;

    /// <summary>
    /// 每个章节的考试关卡数量
    /// </summary>
    private const int NumberOfEveryChapterExam = 3;

    private void OnEnable()
    {
        GetComponent<Button>().onClick.AddListener(EnterExamPage);
    }

    private void OnDisable()
    {
        GetComponent<Button>().onClick.RemoveListener(EnterExamPage);
    }

    public void Init(Home home, int index)
    {
        if (_home == null)
        {
            _home = home;
        }

        NumberOfCurrentExam = index;
        _examFire.SetActive(PlayerDataStorage.GetExamIsPassKey(index));
        SetOpenState(index < GetNumberOfMaxLevel());
    }

    public void SetOpenState(bool isOpen)
    {
        GetComponent<Button>().transition = isOpen ? Selectable.Transition.ColorTint : Selectable.Transition.None;
        GetComponent<Button>().enabled = isOpen;
    }

    private void EnterExamPage()
    {
        // Set before the exam page is activated, because ExamJudgmentUI builds its word pool from
        // CurrentExamLevel when it is enabled.
        Singleton<App>.Instance.Model.CurrentExamLevel = NumberOfCurrentExam;
        _home.GetView<HomeStartUI>().Deactivate();
        _home.GetView<LevelSelectUI>().Deactivate();
        _home.GetView<ExamJudgmentUI>().Activate();
    }
    
    /// <summary>
    /// 获取玩家点击的大的开发关卡编号（最新开放的关卡）
    /// </summary>
    /// <returns></returns>
    private int GetNumberOfMaxLevel()
    {
        // Takes the highest passed level index minus one and divides it by three with integer
        // division: highest passed 7 gives 6 / 3 = 2, opening exams 0 and 1; with nothing passed
        // the limit is 0 and no exam opens.
        var number = 0;
        for (var i = 0; i <= NumberOfAllLevel; i++)
        {
            if (PlayerDataStorage.GetLevelIsPassKey(i))
            {
                number = i - 1;
            }
        }

        return number / NumberOfEveryChapterExam;
    }
}
