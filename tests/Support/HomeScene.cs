/*
 * Takes the Home built by Scenes.Home and fills in the views the tests open: the about-us credits,
 * level select with its scroll and fixed chapter fields, the music button, go-back, stage clear,
 * the price page and the exam views. Components are found with GetComponentInChildren(true), which
 * also returns inactive ones, and their private fields are set by name through Set. Find is also
 * the lookup by name that the other helpers and the tests use.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static Scenes;

// The Home scene as the tests need it: the example's Home, with the views the jobs open wired, and the
// nine chapter prefabs registered under Resources/ChapterPrefabs.
public static class HomeScene
{
    /// <summary>
    /// Searches root's descendants depth-first and returns the first match or null; root itself is
    /// never compared. Each child's name is checked before its own subtree is searched, so with
    /// children A (which contains X) and then X, the X under A is found first.
    /// </summary>
    public static GameObject Find(Component root, string name)
    {
        for (int i = 0; i < root.transform.childCount; i++)
        {
            Transform child = root.transform.GetChild(i);
            GameObject found = child.name == name ? child.gameObject : Find(child, name);
            if (found != null)
            {
                return found;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns a bare Sprite that is identified only by its name.
    /// </summary>
    public static Sprite Blank(string name)
    {
        return new Sprite { name = name };
    }

    public static Home Build()
    {
        Home home = Scenes.Home();
        HomeStartUI start = home.GetComponentInChildren<HomeStartUI>(true);
        // AboutUsUI is added to the existing AboutUs object under the start view rather than to a
        // new one. Find returns null if that child is missing.
        AboutUsUI about = Find(start, "AboutUs").AddComponent<AboutUsUI>();
        ScrollRect credits = Add<ScrollRect>(about, "Credits");
        about.Set("_scrollView", credits).Set("_content", Node(credits, "Content").GetComponent<RectTransform>());

        LevelSelectUI levelSelect = home.GetComponentInChildren<LevelSelectUI>(true);
        ScrollRect scroll = Add<ScrollRect>(levelSelect, "Scroll");
        RectTransform content = Node(scroll, "Content").GetComponent<RectTransform>();
        levelSelect.Set("_scroll", scroll).Set("_content", content);
        // The fixed chapter fields share the same content RectTransform as the scroll.
        Add<ChapterFixedFieldUI>(levelSelect, "Fixed")
            .Set("_levelNameImage", Add<Image>(levelSelect, "ChapterName"))
            .Set("_content", content)
            .Set("_goldNumber", Add<Text>(levelSelect, "Gold"));
        Add<OnMusicButton>(start, "Music")
            .Set("_musicButton", Add<Image>(start, "MusicImage"))
            .Set("_switchOnOrOffButton", Add<Button>(start, "MusicButton"))
            .Set("_open", Blank("open"))
            .Set("_close", Blank("close"));

        // The GoBackStartPage object is switched on after its button is set.
        home.GetComponentInChildren<GoBackStartPage>(true).Set("_goBackStartPage", Add<Button>(levelSelect, "GoBack"))
            .gameObject.SetActive(true);
        StageClearUI clear = home.GetComponentInChildren<StageClearUI>(true);
        clear.Set("_button", Add<Button>(clear, "Close"));
        PriceDisplayPage price = home.GetComponentInChildren<PriceDisplayPage>(true);
        price.Set("_leaveButton", Add<Button>(price, "Leave"))
            .Set("_payFor", Add<Button>(price, "Pay"))
            .Set("_returnToBuy", Add<Button>(price, "Restore"))
            .Set("_payPullUpWaitingScreen", Node(price, "Waiting", false));

        BuildExam(home);
        // Chapters 1 to 9 each get their own registration of the same Chapter builder.
        for (int chapter = 1; chapter <= 9; chapter++)
        {
            EngineHost.RegisterAsset("ChapterPrefabs/Chapter" + chapter, EngineHost.Prefab(Chapter));
        }
        return home;
    }

    private static void BuildExam(Home home)
    {
        ExamJudgmentUI judgment = home.GetComponentInChildren<ExamJudgmentUI>(true);
        ExamViews views = judgment.GetComponentInChildren<ExamViews>(true);
        ExamEndUI end = judgment.GetComponentInChildren<ExamEndUI>(true);
        var words = new List<WordDataOnTheRight>();
        var buttons = new List<Button>();
        var fires = new List<GameObject>();
        var icons = new List<RightAndWrongIcon>();
        // Three right-hand words are made, each with a Button, a fire object with an Animator, and
        // a mark icon. All lists are filled in the same loop, so index i in each one refers to the
        // same slot.
        for (int i = 0; i < 3; i++)
        {
            WordDataOnTheRight word = Add<WordDataOnTheRight>(judgment, "Word" + i);
            word.Set("Text", Add<Text>(word, "Text"));
            buttons.Add(word.gameObject.AddComponent<Button>());
            words.Add(word);
            GameObject fire = Node(judgment, "Fire" + i);
            fire.AddComponent<Animator>();
            fires.Add(fire);
            RightAndWrongIcon icon = Add<RightAndWrongIcon>(judgment, "Mark" + i);
            icons.Add(icon.Set("Image", Add<Image>(icon, "Image")));
        }
        WordDataOnTheLeft left = Add<WordDataOnTheLeft>(judgment, "Picture");
        // The judgment and the exam views receive the lists built above, and views also links to
        // judgment and end.
        judgment.Set("_wordOnTheRight", words).Set("_examFire", fires)
            .Set("_leftWoreData", left.Set("Image", Add<Image>(left, "Image")));
        views.Set("_rightAndWrongIcons", icons).Set("_rightWordButtons", buttons)
            .Set("_imageFalse", Blank("false")).Set("_imageTrue", Blank("true")).Set("_imageNormal", Blank("normal"))
            .Set("_examEndUi", end).Set("_examJudgmentUi", judgment);
        // Set takes member names exactly as written, with or without a leading underscore.
        end.Set("FeedbackAfterPassingExam", Add<Text>(end, "Pass"))
            .Set("FeedbackAfterPassingAlreadyExam", Add<Text>(end, "AlreadyPass"))
            .Set("_examDefeatedObject", Node(end, "Defeat"))
            .Set("_buttonWatchVideo", Add<Button>(end, "WatchVideo"))
            .Set("_examOverButton", Add<Button>(end, "Over"));
    }

    private static GameObject Chapter()
    {
        ChapterLevelView view = Add<ChapterLevelView>(null, "Chapter");
        var flags = new List<LevelChoiceFlag>();
        var levels = new List<LevelChoiceButton>();
        var labels = new List<CurrentLevelLabel>();
        var exams = new List<ExamChoiceButton>();
        // Each of the nine levels carries a Button, an Image, two named sprites, a flag with a
        // pole, and a current-level label. The flag, button and label lists therefore line up by
        // index.
        for (int i = 0; i < 9; i++)
        {
            LevelChoiceButton level = Add<LevelChoiceButton>(view, "Level" + i);
            level.gameObject.AddComponent<Button>();
            level.gameObject.AddComponent<Image>();
            levels.Add(level.Set("_normalSprite", Blank("level")).Set("_lockSprite", Blank("lock")));
            LevelChoiceFlag flag = Add<LevelChoiceFlag>(level, "Flag");
            flags.Add(flag.Set("_levelChoiceFlag", Node(flag, "Pole")));
            labels.Add(Add<CurrentLevelLabel>(level, "Current"));
        }
        // Three exam buttons are made, each with a Fire child.
        for (int i = 0; i < 3; i++)
        {
            ExamChoiceButton exam = Add<ExamChoiceButton>(view, "Exam" + i);
            exam.gameObject.AddComponent<Button>();
            exams.Add(exam.Set("_examFire", Node(exam, "Fire")));
        }
        view.Set("_levelChoiceFlag", flags).Set("_levelChoiceButtons", levels)
            .Set("_currentLevelLabel", labels).Set("_examButtons", exams)
            .Set("_levelChoiceClouds", Add<LevelChoiceCloud>(view, "Cloud"))
            .Set("_purchaseUnlockButton", Add<Button>(view, "Unlock"))
            .Set("_cloudClear", Add<Animator>(view, "CloudAnimator"));
        return view.gameObject;
    }
}
