/*
 * Plays the exam screen of the level-select map and checks what passing, failing and retaking an
 * exam do to saved data and to the shown views. Answer reads the word on the left, clicks a
 * right-hand choice that matches it or one that does not, and returns every choice's text. Each
 * round lights a fire mark and shows a true mark on the right choice, which turns back to normal
 * after about a second. A second click during that time is ignored. The first test passes exam 0
 * for the first time, and the second retakes an already passed exam, once failing and once
 * passing.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ExamTests : GameTest
{
    /// <summary>
    /// An exam button is the child named Exam plus its index under the LevelSelectUI view.
    /// </summary>
    private static Button ExamButton(Home home, int index)
    {
        return HomeScene.Find(View<LevelSelectUI>(home), "Exam" + index).GetComponent<Button>();
    }

    // Clicks the word that names the picture, or another one.
    private static List<string> Answer(Home home, bool right)
    {
        string word = View<WordDataOnTheLeft>(home).LeftWordData.Word;
        WordDataOnTheRight[] words = View<ExamJudgmentUI>(home).GetComponentsInChildren<WordDataOnTheRight>();
        // Clicks the first choice whose match with the left word equals right. With right false,
        // that is the first non-matching choice.
        Click(words.First(w => (w.Text.text == word) == right).GetComponent<Button>());
        return words.Select(w => w.Text.text).ToList();
    }

    [Fact]
    public void ThreeRightAnswersPassTheExamAndExitReturnsToTheMap()
    {
        // With level 4 passed, exam 1's button leaves the exam hidden, while exam 0's button opens
        // it in place of the map.
        PlayerDataStorage.SetLevelIsPassKey(4, true);
        Home home = OpenLevelSelect();
        ExamJudgmentUI exam = View<ExamJudgmentUI>(home);
        Click(ExamButton(home, 1));
        Assert.False(Shown(exam));

        Click(ExamButton(home, 0));
        Assert.True(Shown(exam));
        Assert.False(Shown(View<LevelSelectUI>(home)));
        var seen = new List<string>();
        for (int round = 0; round < 3; round++)
        {
            seen.AddRange(Answer(home, true));
            Answer(home, false); // ignored while the marks show
            // After round r, fire mark r is on, and before the last round mark r+1 is still off,
            // so one fire lights per right answer.
            Assert.True(HomeScene.Find(exam, "Fire" + round).activeSelf);
            Assert.False(round < 2 && HomeScene.Find(exam, "Fire" + (round + 1)).activeSelf);
            Image mark = HomeScene.Find(exam, "Mark" + exam.WhichCorrectAnswer).GetComponentInChildren<Image>();
            Assert.Equal("true", mark.sprite.name);
            // After 1.1 seconds the true mark has turned back to normal, and the next round can be
            // answered.
            EngineHost.StepSeconds(1.1f);
            Assert.Equal("normal", mark.sprite.name);
        }
        // Compared as sorted lists, the words offered over the three rounds equal the words of the
        // first three levels, repeats included.
        IEnumerable<string> nine = home.HomeModel.LevelDatas.Take(3).SelectMany(l => l.ContainWordList);
        Assert.Equal(nine.OrderBy(w => w), seen.OrderBy(w => w));

        ExamEndUI end = View<ExamEndUI>(home);
        Assert.True(Shown(end.FeedbackAfterPassingExam));
        // A first pass raises the displayed fire count to 1, saves exam 0 as passed and marks the
        // exam as a first pass.
        Assert.Equal(1, PlayerDataStorage.GetDisplayFireNumber());
        Assert.True(PlayerDataStorage.GetExamIsPassKey(0));
        Assert.True(home.HomeModel.IsFirstPassCurrentExam);
        // Over closes the exam and returns to the map, where exam 0's button now shows its Fire
        // child.
        Click(end, "Over");
        Assert.False(Shown(exam));
        Assert.True(Shown(View<LevelSelectUI>(home)));
        Assert.True(HomeScene.Find(ExamButton(home, 0), "Fire").activeSelf);
    }

    [Fact]
    public void APassedExamFailsOnAWrongAnswerAndSaysAlreadyPassedOnARetake()
    {
        PlayerDataStorage.SetLevelIsPassKey(4, true);
        PlayerDataStorage.SetExamIsPassKey(0, true);
        Home home = OpenLevelSelect();
        ExamEndUI end = View<ExamEndUI>(home);
        foreach (bool firstRight in new[] { false, true })
        {
            Click(ExamButton(home, 0));
            for (int round = 0; round < 3; round++)
            {
                // Only a run's first answer can be wrong: the first run misses it, and the second
                // gets all three right.
                Answer(home, round > 0 || firstRight);
                EngineHost.StepSeconds(1.1f);
            }
            // A wrong first answer shows the defeat object, and an all-right retake shows the
            // already-passed feedback. Neither run counts as a first pass.
            Assert.Equal(!firstRight, end._examDefeatedObject.activeInHierarchy);
            Assert.Equal(firstRight, Shown(end.FeedbackAfterPassingAlreadyExam));
            Assert.False(Shown(end.FeedbackAfterPassingExam));
            Assert.False(home.HomeModel.IsFirstPassCurrentExam);
            Click(end, "Over");
        }
        // Neither the failed run nor the retake changes the displayed fire count, and the failure
        // does not clear exam 0's saved pass.
        Assert.Equal(0, PlayerDataStorage.GetDisplayFireNumber());
        Assert.True(PlayerDataStorage.GetExamIsPassKey(0));
    }
}
