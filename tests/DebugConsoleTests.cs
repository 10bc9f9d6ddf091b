/*
 * Drives the debug console through its GUI buttons, found by label, and checks the saved player
 * data it changes. Each test builds the console with EngineHost.Build, with or without a
 * DebugConsoleControl in front of it. Then each Gui call queues clicks, plus any typed texts
 * queued just before, and runs one EngineHost.Step. The first test covers opening the console, the
 * GoldenKey page's data reset and coin grant, and closing. The others cover the Level page:
 * unlocking levels and chapters, setting pass counts and entering a typed level.
 */
using UnityEngine;
using Xunit;
using static Scenes;

public class DebugConsoleTests : GameTest
{
    /// <summary>
    /// With withControl the console starts disabled, and a DebugConsoleControl is added ahead of it
    /// to open it. Without it the console is enabled from the start.
    /// </summary>
    private static DebugConsole Console(bool withControl)
    {
        return EngineHost.Build(() =>
        {
            if (withControl)
            {
                Add<DebugConsoleControl>(null, "DebugConsoleControl");
            }
            DebugConsole console = Add<DebugConsole>(null, "DebugConsole");
            console.enabled = !withControl;
            return console;
        });
    }

    /// <summary>
    /// Every label is queued in the given order before a single Step, so the clicks of one call are
    /// handled within that one step.
    /// </summary>
    private static void Gui(params string[] labels)
    {
        foreach (string label in labels)
        {
            EngineHost.QueueGuiClick(label);
        }
        EngineHost.Step();
    }

    [Fact]
    public void ItsButtonShowsItAndGoldenKeyResetsDataAddsCoinsAndCloses()
    {
        DebugConsole console = Console(true);
        PlayerDataStorage.SetLevelIsPassKey(5, true);
        // The control's Debug Console button is what turns the console on.
        Gui("Debug Console");
        Assert.True(console.enabled);

        Gui("GoldenKey", "Delete all Local data", "Add coin 100");
        // The pass set before the clicks is gone after the reset, and the model and the saved coin
        // count both read 100.
        Assert.False(PlayerDataStorage.GetLevelIsPassKey(5));
        Assert.Equal(100, Game.Model.OwnCoin);
        Assert.Equal(100, PlayerDataStorage.GetOwnCoinCount());

        // Closing from the AD page leaves the console on. Closing from GoldenKey turns off both
        // the console and its control.
        Gui("AD", "Close Debug Console");
        Assert.True(console.enabled);
        Gui("GoldenKey", "Close Debug Console");
        Assert.False(console.enabled);
        Assert.False(Find<DebugConsoleControl>().enabled);
    }

    [Fact]
    public void LevelPageOpensLevelsAndChaptersAndSetsPasses()
    {
        Console(false);
        // Passing level 2 while level 3 stays unpassed shows that OpenNext Level opened only one
        // more level.
        Gui("Level", "OpenNextChapter", "OpenNext Level", "PassTest");
        Assert.Equal(1, PlayerDataStorage.GetDisplayChapterNumber());
        Assert.True(PlayerDataStorage.GetLevelIsPassKey(2));
        Assert.False(PlayerDataStorage.GetLevelIsPassKey(3));
        Assert.Contains("Open 2", EngineHost.Log);
        Assert.Equal(1, PlayerDataStorage.GetDisplayFireNumber());

        // OpenAllLevel reaches as far as level 81, and CloseAllLevel clears even level 1.
        Gui("OpenAllLevel");
        Assert.True(PlayerDataStorage.GetLevelIsPassKey(81));
        Gui("CloseAllLevel");
        Assert.False(PlayerDataStorage.GetLevelIsPassKey(1));
        Assert.False(PlayerDataStorage.GetLevelIsPassKey(40));

        PlayerDataStorage.SetExamIsPassKey(10, true);
        EngineHost.QueueGuiText("");   // the level to enter
        EngineHost.QueueGuiText("2");  // the number of passes
        // With an empty level and 2 passes, the fire count becomes 2. Exam 1 counts as passed,
        // while exams 2 and 10 do not, though exam 10 was passed beforehand.
        Gui("SetNumberOfPasses");
        Assert.Equal(2, PlayerDataStorage.GetDisplayFireNumber());
        Assert.True(PlayerDataStorage.GetExamIsPassKey(1));
        Assert.False(PlayerDataStorage.GetExamIsPassKey(2));
        Assert.False(PlayerDataStorage.GetExamIsPassKey(10));
    }

    [Fact]
    public void LevelPageEntersTheTypedLevel()
    {
        StartToHome();
        Console(false);
        // EnterSelectLevel reads this queued text as the level number. Once play starts, the
        // current level's ID is 4.
        EngineHost.QueueGuiText("4");
        Gui("Level", "EnterSelectLevel");

        WaitUntilPlaying();
        Assert.Equal(4, Game.Model.CurrentLevelData.ID);
    }
}
