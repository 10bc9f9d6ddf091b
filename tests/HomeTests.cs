/*
 * Tests for the home scene's level select, the storage it reads and a few config lookups. Each
 * fact writes progress into PlayerDataStorage, opens the view, and then reads sprites, colours,
 * active flags and positions off the scene tree. Small helpers walk named child paths, open levels
 * by writing pass keys, and leave and re-enter the level select. Progress is written before the
 * view opens because the asserts check what the view built from that state. A value written later
 * is checked only after Reopen.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Purchasing;
using UnityEngine.UI;
using Xunit;

public class HomeTests : GameTest
{
    /// <summary>
    /// Follows the path one name at a time, with each step searching under the previous node
    /// through HomeScene.Find. For example, At(x, "Level2", "Pole") is the Pole under Level2 under
    /// x. With no names it returns the root's own GameObject.
    /// </summary>
    private static GameObject At(Component root, params string[] path)
    {
        return path.Aggregate(root.gameObject, (node, name) => HomeScene.Find(node.transform, name));
    }

    /// <summary>
    /// Chapters are the children of the level select's Content object in child order, so index 1 is
    /// the second chapter.
    /// </summary>
    private static Transform Chapter(Home home, int index)
    {
        return At(View<LevelSelectUI>(home), "Content").transform.GetChild(index);
    }

    private static void OpenLevels(int last)
    {
        // Starts at 2 because fresh storage already has level 1 open, as
        // StorageOpensLevelOneOnlyAndKeepsSetValues asserts. OpenLevels(12) therefore writes
        // eleven keys, for levels 2 through 12.
        for (int id = 2; id <= last; id++)
        {
            PlayerDataStorage.SetLevelIsPassKey(id, true);
        }
    }

    private static void Reopen(Home home)
    {
        // Going back and pressing Start again opens the level select anew, so it picks up values
        // written to storage since it was last shown.
        Click(View<LevelSelectUI>(home), "GoBack");
        Click(View<HomeStartUI>(home), "StartButton");
    }

    [Fact]
    public void LevelSelectShowsStoredProgress()
    {
        // With levels up to 12 open, the asserts below find the second chapter's Level2 open and
        // current, and its Level3 locked.
        OpenLevels(12);
        for (int exam = 0; exam < 3; exam++)
        {
            PlayerDataStorage.SetExamIsPassKey(exam, true);
        }
        PlayerDataStorage.SetDisplayFireNumber(3);
        PlayerDataStorage.SetDisplayChapterNumber(1);
        PlayerDataStorage.SetOwnCoinCount(57);
        Home home = OpenLevelSelect();
        Transform first = Chapter(home, 0), second = Chapter(home, 1);

        Image open = At(second, "Level2").GetComponent<Image>(), locked = At(second, "Level3").GetComponent<Image>();
        Assert.Equal("level", open.sprite.name);
        Assert.Equal(Color.white, open.color);
        Assert.Equal("lock", locked.sprite.name);
        // Locked levels use the lock sprite with a grey tint of 0.75, while open ones are white.
        Assert.Equal(new Color(0.75f, 0.75f, 0.75f, 1), locked.color);
        // Pole marks a level behind the current one: Level1 has it, and the current Level2 does
        // not.
        Assert.True(At(second, "Level1", "Pole").activeSelf);
        Assert.False(At(second, "Level2", "Pole").activeSelf);
        Assert.True(At(second, "Level2", "Current").activeSelf);
        Assert.False(At(second, "Level1", "Current").activeSelf);
        // The first chapter's Exam2 is the last of exams 0 to 2 passed here, so it is clickable
        // and shows Fire. The second chapter's Exam0 is neither.
        Assert.True(At(first, "Exam2").GetComponent<Button>().enabled);
        Assert.True(At(first, "Exam2", "Fire").activeSelf);
        Assert.False(At(second, "Exam0").GetComponent<Button>().enabled);
        Assert.False(At(second, "Exam0", "Fire").activeSelf);
        // Cloud covers chapters not yet reached: chapter two (index 1) is clear and chapter three
        // is covered.
        Assert.False(At(second, "Cloud").activeSelf);
        Assert.True(At(Chapter(home, 2), "Cloud").activeSelf);

        LevelSelectUI select = View<LevelSelectUI>(home);
        // The scroll width and the starting Content offset of -2450 are what the view derives for
        // this progress. The title tracks the scroll offset, so moving Content to x -5000 and
        // stepping one frame switches it from ChapterName2 to ChapterName3.
        Assert.Equal(new Vector2(17240, 1536), At(select, "Scroll").GetComponent<RectTransform>().sizeDelta);
        Transform content = At(select, "Content").transform;
        Assert.Equal(-2450f, content.localPosition.x);
        Image title = At(select, "ChapterName").GetComponent<Image>();
        Assert.Equal("ChapterName2", title.sprite.name);
        content.localPosition = new Vector3(-5000, 0, 0);
        EngineHost.Step();
        Assert.Equal("ChapterName3", title.sprite.name);
        Assert.Equal("57", At(select, "Gold").GetComponent<Text>().text);
    }

    [Fact]
    public void PassingTheChaptersThirdExamOpensTheNextChapterOnReturn()
    {
        OpenLevels(10);
        PlayerDataStorage.SetExamIsPassKey(0, true);
        PlayerDataStorage.SetExamIsPassKey(1, true);
        PlayerDataStorage.SetDisplayFireNumber(2);
        Home home = OpenLevelSelect();
        // Exams 0 and 1 are passed, so this is the chapter's third exam. Each round clicks the
        // right-hand word whose text equals the current left-hand word. It then steps 1.1 s before
        // the next round reads the left word again.
        Click(At(Chapter(home, 0), "Exam2").GetComponent<Button>());
        for (int round = 0; round < 3; round++)
        {
            string word = View<WordDataOnTheLeft>(home).LeftWordData.Word;
            Click(home.GetComponentsInChildren<WordDataOnTheRight>().First(w => w.Text.text == word).GetComponent<Button>());
            EngineHost.StepSeconds(1.1f);
        }
        Click(View<ExamEndUI>(home), "Over");

        // After the exam end page closes, the second chapter's cloud animator gets CloudClear and
        // the stored display chapter becomes 1. Two seconds later Content sits at the same -2450
        // offset as in the first fact, with horizontal scrolling on.
        Assert.True(At(Chapter(home, 1), "CloudAnimator").GetComponent<Animator>().GetBool("CloudClear"));
        Assert.Equal(1, PlayerDataStorage.GetDisplayChapterNumber());
        Assert.Equal(17240f, At(home, "Scroll").GetComponent<RectTransform>().sizeDelta.x);
        EngineHost.StepSeconds(2f);
        Assert.Equal(-2450f, At(View<LevelSelectUI>(home), "Content").transform.localPosition.x, 1);
        Assert.True(View<ScrollRect>(home).horizontal);
    }

    [Fact]
    public void GameClearPageOpensOnceAllExamsArePassed()
    {
        // Exams 0 to 25 passed is not enough for the clear page. Passing exam 26 too and reopening
        // shows it, and after Close a further reopen does not show it again.
        for (int exam = 0; exam < 26; exam++)
        {
            PlayerDataStorage.SetExamIsPassKey(exam, true);
        }
        Home home = OpenLevelSelect();
        StageClearUI clear = View<StageClearUI>(home);
        Assert.False(Shown(clear));

        PlayerDataStorage.SetExamIsPassKey(26, true);
        Reopen(home);
        Assert.True(Shown(clear));
        Click(clear, "Close");
        Reopen(home);
        Assert.False(Shown(clear));
    }

    [Fact]
    public void AnalyticsEventsReachTheStandIn()
    {
        // Runs a level round trip: it buys in the shop, uses Apple, leaves the level and makes a
        // store purchase. It then checks that each expected Tianti-prefixed analytics line reached
        // the log.
        InGame game = EnterLevel(1);
        // 1000 coins keeps the biscuit purchase from failing for lack of coins.
        Game.Model.OwnCoin = 1000;
        InGamePlayingUI playing = View<InGamePlayingUI>(game);
        Click(playing, "Shop");
        Click(View<InGameShopUI>(game), "_buyBiscuit");
        Click(playing, "Apple");
        Click(playing, "Use");
        // Using Apple leaves the Playing state, so the test waits up to five seconds for Playing
        // before pressing Return.
        Assert.True(EngineHost.StepUntil(() => game.StateModel.CurrentState == InGameState.Playing, 5f));
        Click(playing, "Return");
        Click(playing, "ReturnYes");
        var paid = new Product(new ProductDefinition("CrackCollect001", ProductType.NonConsumable), true);
        Find<AppStoreManager>().ProcessPurchase(new PurchaseEventArgs(paid));

        foreach (string line in new[] { "onSubStart 1", "onExchange Apple 1 InGameShopUI", "onUse Apple 1 1",
            "onPassFail False", "onSubEnd 1", "onBuy AppStore 后续关卡的解锁 1 6 第三章" })
        {
            Assert.Contains("Tianti " + line, EngineHost.Log);
        }
    }

    [Fact]
    public void HintVoiceShowsItsOfflineHint()
    {
        // The text starts disabled and the HintVoice object inactive. _text is set first, then the
        // object is activated, and the assert shows activation turns the text on.
        Text text = Scenes.Add<Text>(null, "Hint", false);
        text.enabled = false;
        text.gameObject.AddComponent<HintVoice>().Set("_text", text).gameObject.SetActive(true);

        Assert.True(text.enabled);
    }

    [Fact]
    public void StorageOpensLevelOneOnlyAndKeepsSetValues()
    {
        // Fresh storage has only level 1 open and no coins. After new values are written and the
        // App singleton is destroyed, reads still return them, so they outlive that instance.
        Assert.True(PlayerDataStorage.GetLevelIsPassKey(1));
        Assert.False(PlayerDataStorage.GetLevelIsPassKey(2));
        Assert.Equal(0, Game.Model.OwnCoin);

        Game.Model.OwnCoin = 30;
        PlayerDataStorage.SetLevelIsPassKey(1, false);
        PlayerDataStorage.SetLevelIsPassKey(2, true);
        Garlalor.Utils.Singleton<App>.DestroyInstance();
        Assert.Equal(30, Game.Model.OwnCoin);
        Assert.False(PlayerDataStorage.GetLevelIsPassKey(1));
        Assert.True(PlayerDataStorage.GetLevelIsPassKey(2));
    }

    [Fact]
    public void ConfigLookupsFindPresentIdsAndMissAbsentOnes()
    {
        // Present ids resolve: letter q maps to LatterQ and chapter 9 has ChapterNumber Nine. A
        // missing id gives false with a null out value from TryGetConfigByID, and null from
        // GetConfigByID(10).
        LatterSpriteStore letters = LatterSpriteStore.Instance;
        Assert.Equal("LatterQ", letters.GetSpriteByLatterData("q").name);
        Assert.Equal("LatterBlank", letters.GetSpriteByLatterData("").name);
        Assert.True(ChapterConfigGroup.Instance.TryGetConfigByID(9, out ChapterData nine));
        Assert.Equal(ChapterNumbers.Nine, nine.ChapterNumber);

        Assert.False(letters.TryGetConfigByID('1', out LatterSpriteData none));
        Assert.Null(none);
        Assert.Null(ChapterConfigGroup.Instance.GetConfigByID(10));
    }
}
