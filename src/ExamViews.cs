/*
 * Drives a three-question exam screen. Each answer change reported by the home model locks the
 * word buttons and shows the correct slot as right and the others as wrong for one second, then
 * unlocks the buttons and resets the icons. After the first two answers it asks the judgment UI
 * for a new random word set. After the third it opens the end screen and picks pass, already
 * passed or defeat from the correct-answer count and the stored pass flag for the current exam
 * level.
 */
using System.Collections;
using System.Collections.Generic;
using DG.Tweening;
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;

public class ExamViews : ElementUI<Home>
{
    #region UI

    [SerializeField] private List<RightAndWrongIcon> _rightAndWrongIcons = new List<RightAndWrongIcon>();
    [SerializeField] private List<Button> _rightWordButtons = new List<Button>();
    [SerializeField] private Sprite _imageFalse;
    [SerializeField] private Sprite _imageTrue;
    [SerializeField] private Sprite _imageNormal;
    [SerializeField] private ExamEndUI _examEndUi;
    [SerializeField] private ExamJudgmentUI _examJudgmentUi;
    

    #endregion
    
    /// <summary>
    /// Counts the answers handled since the last enable; it is compared with HowManyTotalQuestions
    /// after each reveal.
    /// </summary>
    private int _currentNumberAnswer;
    
    private const int HowManyTotalQuestions = 3;


    private void OnEnable()
    {
        Context.HomeModel.OnAnswerIsChange += PlayAnimationAccordingToAnswers;
        // Cleared on every enable, so the flag only reports a first pass made during this run of
        // the exam; DetermineNumberCorrectAnswers sets it.
        Context.HomeModel.IsFirstPassCurrentExam = false;
        _currentNumberAnswer = 0;
        
    }

    private void OnDisable()
    {
        Context.HomeModel.OnAnswerIsChange -= PlayAnimationAccordingToAnswers;
    }
    
    private void Start()
    {
        _examEndUi.Deactivate();
    }

    private void PlayAnimationAccordingToAnswers(bool answer)
    {
        StartCoroutine(PlayExamAnimation());
    }

    private IEnumerator PlayExamAnimation()
    {
        BannedClickRightWordButton();
        
        CoupleBackColorOfRightAndWrongMarks();
        yield return new WaitForSeconds(1.0f);
        RecoverClickRightWordButton();
        RestoreColorOfRightAndWrongMarks();
        
        // Only the first two answers load new words: the counter is still 0 or 1 here, while the
        // third answer (counter 2) ends the exam right after.
        if (_currentNumberAnswer < 2)
            _examJudgmentUi.RefreshWordDataToExamAtRandom();
        _currentNumberAnswer++;
        // Runs after the increment, so the end check sees 3 exactly once, on the third answer.
        DetermineNumberCorrectAnswers();
    }

    private void DetermineNumberCorrectAnswers()
    {
        if (_currentNumberAnswer != HowManyTotalQuestions) return;
        
        _examEndUi.Activate();
        
        // A new pass needs all three answers correct and no stored pass key for this level. The
        // fire count goes up by one and the key is saved, so replaying the level lands in the
        // AlreadyPass branch.
        if (Context.HomeModel.NumberOfCorrectAnswers == HowManyTotalQuestions && !PlayerDataStorage.GetExamIsPassKey(Singleton<App>.Instance.Model.CurrentExamLevel))
        {
            _examEndUi.FeedbackExamResults(ExamEndUI.ExamResults.Pass);
            Context.HomeModel.IsFirstPassCurrentExam = true;
            PlayerDataStorage.SetDisplayFireNumber(PlayerDataStorage.GetDisplayFireNumber() + 1);
            PlayerDataStorage.SetExamIsPassKey(Singleton<App>.Instance.Model.CurrentExamLevel, true);
            TianTiManager.Instance.OnPassFail(true);
            return;
        }

        if (Context.HomeModel.NumberOfCorrectAnswers == HowManyTotalQuestions && PlayerDataStorage.GetExamIsPassKey(Singleton<App>.Instance.Model.CurrentExamLevel))
        {
            _examEndUi.FeedbackExamResults(ExamEndUI.ExamResults.AlreadyPass);
            return;
        }

        // Any count other than three is a defeat; only this branch and the first-pass branch
        // report a result to TianTiManager.
        if (Context.HomeModel.NumberOfCorrectAnswers != HowManyTotalQuestions)
        {
            _examEndUi.FeedbackExamResults(ExamEndUI.ExamResults.Defeat);
            TianTiManager.Instance.OnPassFail(false);
        }
    }

    private void RestoreColorOfRightAndWrongMarks()
    {
        foreach (var rightAndWrongIcon in _rightAndWrongIcons)
        {
            rightAndWrongIcon.RestoreColorOfRightAndWrongMarks(_imageNormal);
        }
    }

    private void CoupleBackColorOfRightAndWrongMarks()
    {
        for (int i = 0 ; i < HowManyTotalQuestions ; i++)
        {
            // Every slot except the correct one gets the false sprite, then the correct index gets
            // the true sprite. WhichCorrectAnswer must be below the icon list count or the
            // indexing throws.
            if (i != _examJudgmentUi.WhichCorrectAnswer)
            {
                _rightAndWrongIcons[i].Image.sprite = _imageFalse;
            }
        }

        _rightAndWrongIcons[_examJudgmentUi.WhichCorrectAnswer].Image.sprite = _imageTrue;
    }

    private void BannedClickRightWordButton()
    {
        foreach (var rightWordButton in _rightWordButtons)
        {
            rightWordButton.enabled = false;
        }
    }

    private void RecoverClickRightWordButton()
    {
        foreach (var rightWordButton in _rightWordButtons)
        {
            rightWordButton.enabled = true;
        }
    }
}
