/*
 * Gameplay rule tests on level 1, whose words include cat, dog and sun. They cover three rules: a
 * finished word's tiles freeze, facing pipes connect only when their colours match, and the
 * in-game state machine refuses unregistered transitions. Each fact enters the level, moves tiles
 * with the drag helpers, and reads state back from tile items, the word model and the log.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Tiles;

public class LevelRuleTests : GameTest
{
    [Fact]
    public void FinishedWordFreezesAndIsNeitherMovedNorDrawnAgain()
    {
        InGame game = EnterLevel(1);
        // Putting cat home and playing the word finishes it while the state stays Playing. Its
        // tiles then refuse drags both ways. After dog is dragged onto its own tile the display
        // list is empty, and 20 random picks of an unfinished word never return cat.
        PutHome(game, "cat");
        PlayWord(game);
        Assert.Equal(InGameState.Playing, game.StateModel.CurrentState);
        SexangleShow[] cat = Word(game, "cat"), dog = Word(game, "dog");
        Assert.All(cat, s => Assert.True(s.Item.IsFreeze));
        Assert.DoesNotContain(dog.Concat(Word(game, "sun")), s => s.Item.IsFreeze);

        Vector2 c = cat[0].transform.position, d = dog[0].transform.position;
        Drag(cat[0], d);
        Drag(dog[0], c);
        Assert.Equal(c, (Vector2)cat[0].transform.position);
        Assert.Equal(d, (Vector2)dog[0].transform.position);

        Drag(dog[0], dog[1].transform.position);
        Assert.Empty(game.WordModel.NeedDisplayWordList);
        Assert.DoesNotContain("cat", Enumerable.Range(0, 20).Select(_ => game.Model.RandomGetNotCompletedWord()));
    }

    [Fact]
    public void FacingPipesConnectOnlyWhenTheirColoursMatch()
    {
        InGame game = EnterLevel(1);
        SexangleShow c = Word(game, "cat")[0], a = Word(game, "cat")[1], o = Word(game, "dog")[1];
        FirePlaneShow cBottom = c.GetPipShowByDirection(GameDirection.Bottom), aTop = a.GetPipShowByDirection(GameDirection.Top);

        // Dragging c home swaps it with o, which lands on a's home. c's bottom pipe connects only
        // once a is home too, at which point a's top pipe connects but its bottom one does not.
        // Moving a away breaks the link again.
        Drag(c, Home(c));
        Assert.Equal(Home(a), (Vector2)o.transform.position);
        Assert.False(cBottom.Item.IsConnect);

        Drag(a, Home(a));
        Assert.True(cBottom.Item.IsConnect);
        Assert.True(aTop.Item.IsConnect);
        Assert.False(a.GetPipShowByDirection(GameDirection.Bottom).Item.IsConnect);

        Drag(a, o.transform.position);
        Assert.False(cBottom.Item.IsConnect);
    }

    [Fact]
    public void InGameOnlyTakesRegisteredTransitions()
    {
        InGame game = EnterLevel(1);

        // Playing to Biscuit is allowed. Biscuit to End is refused: the state stays Biscuit, a log
        // line names the pair, and the end page is not shown.
        game.StateModel.CurrentState = InGameState.Biscuit;
        Assert.Equal(InGameState.Biscuit, game.StateModel.CurrentState);
        game.StateModel.CurrentState = InGameState.End;
        Assert.Equal(InGameState.Biscuit, game.StateModel.CurrentState);
        Assert.Contains("InGame: no transition from Biscuit to End.", EngineHost.Log);
        Assert.False(Shown(View<InGameEndUI>(game)));
    }
}
