/*
 * Tests for the Apple, Leaf and IceCream powerups, the in-game shop, and the control and powerup
 * tutorials. Helpers read a powerup's stored count straight from Storage, recover the word a
 * powerup picked from the log, and list tiles whose named mark is active. Most facts enter level
 * 4, use a powerup through its button and confirm panel, and then check four things. These are the
 * state it switches to, which tiles are marked, the stored count, and the return to Playing.
 */
using System.Collections.Generic;
using System.Linq;
using Garlalor.Utils;
using UnityEngine;
using Object = UnityEngine.Object;
using UnityEngine.UI;
using Xunit;

public class PowerupTests : GameTest
{
    static PowerupButton Button(InGame game, string name) => HomeScene.Find(View<InGamePlayingUI>(game), name).GetComponent<PowerupButton>();

    static GameObject Part(Component root, string name) => HomeScene.Find(root, name);

    /// <summary>
    /// Reads the count under PowerupItemCountKey_ plus the type name. The -1 default tells an unset
    /// key apart from a stored zero.
    /// </summary>
    static int Stored(PowerupType type) => Storage.Instance.GetInt("PowerupItemCountKey_" + type, -1);

    static string FloatingText() => Part(Find<FloatingWindow>(), "Message").GetComponent<Text>().text;

    /// <summary>
    /// Takes the last word of the newest log line containing "randome get word ", so it reflects
    /// the most recent pick.
    /// </summary>
    static string PickedWord() => EngineHost.Log.Last(l => l.Contains("randome get word ")).Split(' ').Last();

    /// <summary>
    /// A tile counts as marked when its child with that name is active.
    /// </summary>
    static List<SexangleShow> Marked(string mark) =>
        Object.FindObjectsOfType<SexangleShow>().Where(s => Part(s, mark).activeSelf).ToList();

    static void Use(InGame game, string powerup)
    {
        Click(Button(game, powerup).Button);
        Assert.True(Shown(View<UsePowerupPanel>(game)));
        Click(View<UsePowerupPanel>(game), "Use");
    }

    /// <summary>
    /// Starts the level again from its asset. It waits until the old InGame compares equal to null,
    /// which a destroyed Unity object does, and the new one is Playing.
    /// </summary>
    static InGame Reenter(InGame old, int id)
    {
        Game.EnterLevel(Resources.Load<LevelData>("LevelDatas/" + id));
        Assert.True(EngineHost.StepUntil(() => old == null && Find<InGame>().StateModel.CurrentState == InGameState.Playing, 5f));
        return Find<InGame>();
    }

    [Fact]
    public void AppleMarksTheTilesOfAnUnfinishedWordAndSpendsOne()
    {
        // Level 4 starts with 2 Apples. Using one enters Biscuit and marks exactly the picked
        // word's tiles. The count drops to 1 on both the button and storage, and the marks clear
        // once Playing returns.
        InGame game = EnterLevel(4);
        Click(Button(game, "Apple").Button);
        UsePowerupPanel panel = View<UsePowerupPanel>(game);
        Assert.Equal(PowerupStore.Instance.GetItemByType(PowerupType.Apple).Data.Description, Part(panel, "Description").GetComponent<Text>().text);
        Click(panel, "Use");

        Assert.False(Shown(panel));
        Assert.Equal(InGameState.Biscuit, game.StateModel.CurrentState);
        List<SexangleShow> word = game.SexangleContainer.GetShowsByWord(PickedWord());
        Assert.NotEmpty(word);
        Assert.True(word.ToHashSet().SetEquals(Marked("MarkApple")));
        Assert.Equal("x 1", Button(game, "Apple").NumberText.text);
        Assert.Equal(1, Stored(PowerupType.Apple));
        Assert.True(EngineHost.StepUntil(() => game.StateModel.CurrentState == InGameState.Playing, 5f));
        Assert.Empty(Marked("MarkApple"));
    }

    [Fact]
    public void LeafMarksThePlacesWhereTheWordsLettersBelong()
    {
        InGame game = EnterLevel(4);
        Use(game, "Leaf");

        Assert.Equal(InGameState.Candy, game.StateModel.CurrentState);
        // Leaf marks the tiles standing on the home positions of the picked word's items. Both
        // sides are sorted by x then y, so their order does not matter.
        var homes = SexangleHelper.FindCombineWordItems(game.Model.SexangleItems, PickedWord()).Select(i => i.Data.PlayStageOriginPosition);
        Assert.Equal(homes.OrderBy(p => p.x).ThenBy(p => p.y), Marked("MarkLeaf").Select(s => (Vector2)s.transform.position).OrderBy(p => p.x).ThenBy(p => p.y));
        Assert.Equal(1, Stored(PowerupType.Leaf));
        Assert.True(EngineHost.StepUntil(() => game.StateModel.CurrentState == InGameState.Playing, 5f));
    }

    [Fact]
    public void IceCreamMovesTheWordHomeAndSlidesIt()
    {
        // Level 4 has no IceCream, so one is seeded before entering. Using it brings the word's
        // tiles to their homes and enters Slide within two seconds with that word selected. The
        // stored count becomes 0.
        Storage.Instance.SetInt("PowerupItemCountKey_IceCream", 1);
        InGame game = EnterLevel(4);
        Assert.Equal("x 1", Button(game, "IceCream").NumberText.text);
        Use(game, "IceCream");
        string word = PickedWord();

        Assert.True(EngineHost.StepUntil(() => game.StateModel.CurrentState == InGameState.Slide, 2f));
        Assert.Equal(word, game.WordModel.CurrentSelectWord);
        Assert.All(game.SexangleContainer.GetShowsByWord(word), s => Assert.Equal(s.Item.Data.PlayStageOriginPosition, (Vector2)s.transform.position));
        Assert.Equal(0, Stored(PowerupType.IceCream));
    }

    [Fact]
    public void WithNoneLeftTheFloatingWindowSaysSoAndNoPanelOpens()
    {
        InGame game = EnterLevel(4);
        Assert.Equal(new[] { "x 2", "x 2", "x 0" }, new[] { "Apple", "Leaf", "IceCream" }.Select(n => Button(game, n).NumberText.text));

        // With 0 IceCream the button shows a floating message instead of the panel, and the state
        // stays Playing.
        Click(Button(game, "IceCream").Button);

        Assert.False(Shown(View<UsePowerupPanel>(game)));
        Assert.Equal("没有足够的道具。", FloatingText());
        Assert.Equal(InGameState.Playing, game.StateModel.CurrentState);
    }

    [Fact]
    public void ShopShowsPricesAndCoinsAndBuysWhileCoinsLast()
    {
        InGame game = EnterLevel(4);
        // With 25 coins, IceCream at 20 leaves 5, shown in the shop and stored. Biscuit at 10 then
        // fails with a floating message. Coins stay at 5 and the Apple count, which the biscuit
        // purchase feeds, stays at 2.
        Game.Model.OwnCoin = 25;
        Click(View<InGamePlayingUI>(game), "Shop");
        InGameShopUI shop = View<InGameShopUI>(game);
        Assert.True(Shown(shop));
        Assert.Equal(new[] { "25", "10", "10", "20" },
            new[] { "_textOweCoin", "_textBiscuitPrice", "_textCandyPrice", "_textIceCreamPrice" }.Select(n => Part(shop, n).GetComponent<Text>().text));

        Click(shop, "_buyIceCream");
        Assert.Equal("5", Part(shop, "_textOweCoin").GetComponent<Text>().text);
        Assert.Equal(5, PlayerDataStorage.GetOwnCoinCount());
        Assert.Equal(1, Stored(PowerupType.IceCream));
        Assert.Equal("x 1", Button(game, "IceCream").NumberText.text);

        Click(shop, "_buyBiscuit");
        Assert.Equal("没有足够的金币！", FloatingText());
        Assert.Equal(5, Game.Model.OwnCoin);
        Assert.Equal("x 2", Button(game, "Apple").NumberText.text);
    }

    [Fact]
    public void ControlTutorialRunsItsFourPagesOnLevelOneTheFirstTimeOnly()
    {
        // On a first entry to level 1 the tutorial hides the Bottom bar and moves through Page1 to
        // Page3 by their next buttons. Page4 shows the mask and moves the first word's letters to
        // the before-tile sorting layer. Its next button turns interactable only after 0.6 s, and
        // finishing restores the layer, the bar and Playing.
        InGame game = EnterLevel(1);
        InGameControlTutorialUI tutorial = View<InGameControlTutorialUI>(game);
        Assert.False(Part(View<InGamePlayingUI>(game), "Bottom").activeSelf);
        for (int page = 1; page <= 3; page++)
        {
            Assert.True(Shown(Part(tutorial, "Page" + page).transform));
            Click(Part(tutorial, "Page" + page).GetComponent<TutorialControlPage>().ButtonNext);
        }
        Assert.True(Shown(Part(tutorial, "Page4").transform));
        Assert.True(Part(tutorial, "Mask").activeSelf);
        List<SexangleShow> lit = game.SexangleContainer.GetShowsByWord(game.Model.CurrentLevelData.ContainWordList[0]);
        Assert.All(lit, s => Assert.Equal(SexangleShow.BeforeSexangleLayerName, Part(s, "Letter").GetComponent<SpriteRenderer>().sortingLayerName));
        Button next = Part(tutorial, "Page4").GetComponent<TutorialControlPage>().ButtonNext;
        Assert.False(next.interactable);
        EngineHost.StepSeconds(0.6f);
        Assert.True(next.interactable);
        Click(next);

        Assert.False(Part(tutorial, "Mask").activeSelf);
        Assert.True(Part(View<InGamePlayingUI>(game), "Bottom").activeSelf);
        Assert.All(lit, s => Assert.Equal(SexangleShow.SexangleLayerName, Part(s, "Letter").GetComponent<SpriteRenderer>().sortingLayerName));
        Assert.Equal(InGameState.Playing, game.StateModel.CurrentState);

        // Re-entering level 1 does not show the tutorial's first page again.
        game = Reenter(game, 1);
        Assert.False(Shown(Part(View<InGameControlTutorialUI>(game), "Page1").transform));
    }

    [Fact]
    public void PowerupTutorialsExplainThenTheirUseButtonUsesThePowerup()
    {
        // Level 2 runs the Apple tutorial and level 3 the Leaf one. Each tutorial's use button
        // spends one of that powerup and enters its state, and returning to level 2 does not show
        // the Apple explanation again.
        InGame game = EnterLevel(2);
        InGamePowerupTutorialUI tutorial = View<InGamePowerupTutorialUI>(game);
        Assert.True(Shown(Part(tutorial, "AppleExplain").transform));
        Click(Part(tutorial, "AppleExitExplain").GetComponent<Button>());
        Assert.True(Part(tutorial, "PowerupPanel").activeSelf);
        Click(Part(tutorial, "AppleUseButton").GetComponent<Button>());
        Assert.False(Part(tutorial, "PowerupPanel").activeSelf);
        Assert.Equal(InGameState.Biscuit, game.StateModel.CurrentState);
        Assert.Equal(1, Stored(PowerupType.Apple));

        game = Reenter(game, 3);
        tutorial = View<InGamePowerupTutorialUI>(game);
        Assert.True(Shown(Part(tutorial, "LeafExplain").transform));
        Click(Part(tutorial, "LeafExitExplain").GetComponent<Button>());
        Click(Part(tutorial, "LeafUseButton").GetComponent<Button>());
        Assert.Equal(InGameState.Candy, game.StateModel.CurrentState);
        Assert.Equal(1, Stored(PowerupType.Leaf));

        game = Reenter(game, 2);
        Assert.False(Part(View<InGamePowerupTutorialUI>(game), "AppleExplain").activeSelf);
    }

    [Fact]
    public void APowerupIsUsedOnlyInThePlayingState()
    {
        // Apple puts the game in Biscuit, so the Leaf use that follows is refused: the Leaf count
        // stays at 2 and no tile is marked.
        InGame game = EnterLevel(4);
        Use(game, "Apple");
        Use(game, "Leaf");

        Assert.Equal(InGameState.Biscuit, game.StateModel.CurrentState);
        Assert.Equal("x 2", Button(game, "Leaf").NumberText.text);
        Assert.Empty(Marked("MarkLeaf"));
    }

    [Fact]
    public void MarkAnimCallsBackOnceAfterTheLastFade()
    {
        InGame game = EnterLevel(4);
        InGameAnim anim = game.GetView<InGameAnim>();
        int calls = 0;
        // An empty list calls back at once. With three tiles the one callback lands between 3.9 s
        // and 4.2 s and is not repeated in the next 4 s.
        anim.PlayMarkAnim(new List<SexangleShow>(), () => calls++, PowerupType.Apple);
        Assert.Equal(1, calls);

        anim.PlayMarkAnim(Object.FindObjectsOfType<SexangleShow>().Take(3).ToList(), () => calls++, PowerupType.Leaf);
        EngineHost.StepSeconds(3.9f);
        Assert.Equal(1, calls);
        EngineHost.StepSeconds(0.3f);
        Assert.Equal(2, calls);
        EngineHost.StepSeconds(4f);
        Assert.Equal(2, calls);
    }
}
