/*
 * Tests for entering a level from the level select and playing it. They cover locked and open
 * level buttons, the starting tile layout, swapping tiles by drag, sliding a word to show its card
 * and earn coins, finishing a level, failed slides, and the return confirmation. Facts drive
 * pointer input through EngineHost and read results from tile transforms, the word model, storage
 * and the log.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Tiles;

public class LevelTests : GameTest
{
    [Fact]
    public void OpenLevelButtonEntersTheLevelAndALockedOneDoesNothing()
    {
        LevelSelectUI select = View<LevelSelectUI>(OpenLevelSelect());

        // In fresh storage the Level1 button is locked: two seconds after a click there is still
        // no InGame. The Level0 button opens a level.
        Click(select, "Level1");
        EngineHost.StepSeconds(2f);
        Assert.Null(Find<InGame>());

        Click(select, "Level0");
        InGame game = WaitUntilPlaying();
        var shows = game.SexangleContainer._allShows;
        // The level has nine tiles and at least one starts away from its home. Every home is
        // covered by exactly one tile, so the start layout is a rearrangement of the homes.
        Assert.Equal(9, shows.Count);
        Assert.Contains(shows, s => !s.Item.IsPositionRight);
        Assert.All(shows, s => Assert.Single(shows, o => Home(s) == (Vector2)o.transform.position));
        Assert.Equal("1   1", HomeScene.Find(game, "Title").GetComponent<Text>().text);
        Assert.Equal("0", HomeScene.Find(game, "Coins").GetComponent<Text>().text);
    }

    [Fact]
    public void DraggedTileSwapsWithAFreeTileOrGoesBack()
    {
        InGame game = EnterLevel(1);
        SexangleShow a = Word(game, "cat")[1], t = Word(game, "cat")[2];
        Vector2 aAt = a.transform.position, tAt = t.transform.position;

        // Dropping a onto t swaps both the transforms and the items' LocalPosition. A drop at (5,
        // 5) leaves a in place, and so does a drag with the UI object moved over a's spot. The UI
        // is put back so later steps are not affected.
        Drag(a, tAt);
        Assert.Equal(tAt, (Vector2)a.transform.position);
        Assert.Equal(aAt, (Vector2)t.transform.position);
        Assert.Equal(tAt, a.Item.LocalPosition);
        Assert.Equal(aAt, t.Item.LocalPosition);

        Drag(a, new Vector2(5, 5));
        Assert.Equal(tAt, (Vector2)a.transform.position);

        Transform ui = HomeScene.Find(game, "UI").transform;
        ui.position = tAt;
        Drag(a, aAt);
        Assert.Equal(tAt, (Vector2)a.transform.position);
        ui.position = GameStageScene.UiPosition;

        // Once all of cat is home, the state becomes Slide with cat as the selected word.
        PutHome(game, "cat");
        Assert.Equal(InGameState.Slide, game.StateModel.CurrentState);
        Assert.Equal("cat", game.WordModel.CurrentSelectWord);
    }

    [Fact]
    public void SlidingEveryWordShowsItsCardPaysCoinsAndEndsTheLevel()
    {
        InGame game = EnterLevel(1);
        PutHome(game, "cat");
        SexangleShow[] cat = Word(game, "cat");
        // A full swipe over cat shows its card with word, image and description. It also logs a
        // dictvoice request for cat and lights the fire on c's bottom pipe.
        Swipe(cat);

        InGameLatterView card = View<InGameLatterView>(game);
        Assert.True(Shown(card));
        Assert.True(EngineHost.StepUntil(() => HomeScene.Find(card, "Word").GetComponent<Text>().text == "cat", 5f));
        Assert.Equal("cat", View<Image>(card).sprite.name);
        Assert.Equal("猫，会喵喵叫的小动物。", HomeScene.Find(card, "Description").GetComponent<Text>().text);
        Assert.Contains(EngineHost.Log, l => l.Contains("dictvoice?audio=cat"));
        Assert.True(HomeScene.Find(cat[0].GetPipShowByDirection(GameDirection.Bottom), "Fire").activeSelf);

        // Close becomes interactable only after a delay. Closing the card moves to the ShowCoin
        // substate, and a second swipe then pays 3 coins within a second.
        EngineHost.StepUntil(() => HomeScene.Find(card, "Close").GetComponent<Button>().interactable, 5f);
        Click(card, "Close");
        Assert.Equal(SlideSubState.ShowCoin, game.WordModel.SlideSubState);
        Swipe(cat);
        EngineHost.StepSeconds(1f);
        Assert.Equal(3, Game.Model.OwnCoin);
        Assert.Equal("3", HomeScene.Find(game, "Coins").GetComponent<Text>().text);

        // Finishing the level moves to End, shows the end page, opens level 2 and plays the win
        // sound. Ok returns to the level select with CurrentExamLevel set to -1.
        PlayLevel(game);
        Assert.Equal(InGameState.End, game.StateModel.CurrentState);
        Assert.True(Shown(View<InGameEndUI>(game)));
        Assert.True(PlayerDataStorage.GetLevelIsPassKey(2));
        Assert.Equal("win", HomeScene.Find(Find<AudioManager>(), "Sound").GetComponent<AudioSource>().clip.name);

        Click(View<InGameEndUI>(game), "Ok");
        Assert.True(EngineHost.StepUntil(() => Shown(Find<LevelSelectUI>()), 5f));
        Assert.Equal(-1, Game.Model.CurrentExamLevel);
    }

    [Fact]
    public void EndOfAThirdLevelOpensTheLevelSelectAndSetsItsExam()
    {
        // Level 3's end sets HomeEnterAction to TimeLimitLevelSelect and CurrentExamLevel to 0,
        // unlike level 1's -1.
        InGame game = EnterLevel(3);
        PlayLevel(game);
        Click(View<InGameEndUI>(game), "Ok");

        Assert.Equal(HomeEnterAction.TimeLimitLevelSelect, Game.Model.HomeEnterAction);
        Assert.True(EngineHost.StepUntil(() => Shown(Find<LevelSelectUI>()), 5f));
        Assert.Equal(0, Game.Model.CurrentExamLevel);
    }

    [Fact]
    public void FailedSlideStartsAgain()
    {
        InGame game = EnterLevel(1);
        PutHome(game, "cat");
        SexangleShow[] cat = Word(game, "cat");
        // tries records each OnSlideWordCompleted result. Four bad attempts come first: c to t, c
        // to a, a press moved to a and held ten seconds, and a to t. Between them they report
        // three false results and show no card. The full swipe then reports true and shows it.
        var tries = new System.Collections.Generic.List<bool>();
        game.WordModel.OnSlideWordCompleted += tries.Add;
        Vector2 c = cat[0].transform.position, a = cat[1].transform.position, t = cat[2].transform.position;

        Swipe(c, t);
        Swipe(c, a);
        EngineHost.PointerDown(c);
        EngineHost.Step();
        EngineHost.PointerMove(a);
        EngineHost.StepSeconds(10f);
        Swipe(a, t);
        Assert.Equal(new[] { false, false, false }, tries);
        Assert.False(Shown(View<InGameLatterView>(game)));

        Swipe(cat);
        Assert.Equal(new[] { false, false, false, true }, tries);
        Assert.True(Shown(View<InGameLatterView>(game)));
    }

    [Fact]
    public void ReturnButtonAsksBeforeGoingHome()
    {
        InGamePlayingUI playing = View<InGamePlayingUI>(EnterLevel(1));
        GameObject page = HomeScene.Find(playing, "ReturnPage");

        // Return opens the confirmation page and ReturnNo closes it. ReturnYes destroys the InGame
        // and shows the level select, and this also works from the Slide state.
        Click(playing, "Return");
        Assert.True(page.activeSelf);
        Click(playing, "ReturnNo");
        Assert.False(page.activeSelf);
        Click(playing, "Return");
        Click(playing, "ReturnYes");

        Assert.True(EngineHost.StepUntil(() => Shown(Find<LevelSelectUI>()), 5f));
        Assert.Null(Find<InGame>());

        InGame game = EnterLevelFromHome(1);
        PutHome(game, "cat");
        Assert.Equal(InGameState.Slide, game.StateModel.CurrentState);
        Click(View<InGamePlayingUI>(game), "Return");
        Click(View<InGamePlayingUI>(game), "ReturnYes");
        Assert.True(EngineHost.StepUntil(() => Find<InGame>() == null && Shown(Find<LevelSelectUI>()), 5f));
    }
}
