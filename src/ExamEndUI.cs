/*
 * Result screen after an exam: FeedbackExamResults shows the single feedback object that matches
 * the result, and Exit closes the exam and result pages and returns to level select. Button
 * listeners are added on enable and removed on disable, so each stays registered once while the
 * screen is active.
 */
using Garlalor;
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 考试判定结束界面
/// </summary>
public class ExamEndUI : ElementUI<Home>
{
    public enum ExamResults
    {
        Null,
        Pass,
        AlreadyPass,
        Defeat
    }

    /// <summary>
    /// 通过考试的反馈
    /// </summary>
    [SerializeField] public Text FeedbackAfterPassingExam;

    /// <summary>
    /// 通过已通过的考试的反馈
    /// </summary>
    [SerializeField] public Text FeedbackAfterPassingAlreadyExam;

    /// <summary>
    /// 没通过考试的反馈
    /// </summary>
    [SerializeField] public GameObject _examDefeatedObject;

    /// <summary>
    /// 没通过后通过看视频按钮GoldReceive_Button
    /// </summary>
    [SerializeField] public Button _buttonWatchVideo;

    /// <summary>
    /// 结束使用UI按钮
    /// </summary>
    [SerializeField] private Button _examOverButton;

    public void FeedbackExamResults(ExamResults examResults)
    {
        // Everything is hidden first so at most one feedback is visible; Null matches no case and
        // leaves all of them hidden.
        FeedbackAfterPassingExam.gameObject.SetActive(false);
        FeedbackAfterPassingAlreadyExam.gameObject.SetActive(false);
        _examDefeatedObject.SetActive(false);
        switch (examResults)
        {
            case ExamResults.Pass:
                FeedbackAfterPassingExam.gameObject.SetActive(true);
                break;
            case ExamResults.Defeat:
                _examDefeatedObject.SetActive(true);
                break;
            case ExamResults.AlreadyPass:
                FeedbackAfterPassingAlreadyExam.gameObject.SetActive(true);
                break;
        }
    }

    private void OnEnable()
    {
        _buttonWatchVideo.onClick.AddListener(WatchVideo);
        _examOverButton.onClick.AddListener(Exit);
    }

    private void OnDisable()
    {
        _buttonWatchVideo.onClick.RemoveListener(WatchVideo);
        _examOverButton.onClick.RemoveListener(Exit);
    }

    private void Exit()
    {
        // Runs from the over button and at the end of PassByVideo.
        _context.GetView<ExamJudgmentUI>().Deactivate();
        _context.GetView<LevelSelectUI>().Activate();
        _context.GetView<ExamEndUI>().Deactivate();
    }

    private void PassByVideo()
    {
        // Marks the current exam as passed in storage and reports a pass to TianTiManager before
        // leaving the screen.
        PlayerDataStorage.SetExamIsPassKey(Singleton<App>.Instance.Model.CurrentExamLevel, true);
        MonoSingleton<TianTiManager>.Instance.OnPassFail(true);
        Exit();
    }

    private void WatchVideo()
    {
    }
}
