/*
 * Builds an InGame object with its set of components and a GameStage holding an empty show list.
 * It also makes a UI node at UiPosition; each view is created under that node and its private
 * fields are filled by name through Set. The tile prefab comes from Sexangle and is handed to
 * InGameLevelLoader. The coin prefab and an AudioSource prefab are registered as assets under
 * CoinStone.ID and "PointSource", so loads by those names find them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using static HomeScene;
using static Scenes;

// The GameStage scene as the tests need it: InGame with its controllers, its views (held inactive, far
// from the tiles so that they never cover them), and the tile, coin and sound prefabs it loads.
public static class GameStageScene
{
    /// <summary>
    /// The UI node is moved here and the views created under it move with it, so this one value
    /// sets where all of them sit.
    /// </summary>
    public static readonly Vector2 UiPosition = new Vector2(1000, 1000);

    public static InGame Build()
    {
        InGame game = Add<InGame>(null, "InGame");
        GameObject go = game.gameObject;
        go.AddComponent<InGameStateUpdater>();
        go.AddComponent<InGamePowerupController>();
        go.AddComponent<InGameWordPositionHandler>();
        // The loader receives the prefab's SexangleShow component rather than the GameObject that
        // Sexangle returns.
        go.AddComponent<InGameLevelLoader>().Set("_sexangleShowPrefab", EngineHost.Prefab(Sexangle).GetComponent<SexangleShow>());
        go.AddComponent<InGameSlideController>();
        go.AddComponent<InGameCameraController>();
        go.AddComponent<InGameAnim>();
        // The clips are empty AudioClips that differ only in their names.
        go.AddComponent<InGameAudio>().Set("_winLevelClip", new AudioClip { name = "win" })
            .Set("_usingBiscuitClip", new AudioClip { name = "biscuit" }).Set("_usingCandyClip", new AudioClip { name = "candy" });
        // The stage starts with an empty, non-null show list.
        game.GameStage = Add<GameStage>(game, "Stage").Set("_sexangleShows", new List<SexangleShow>());
        game.Set("_shopAnimator", go.AddComponent<Animator>());
        GameObject ui = Node(game, "UI");
        ui.transform.position = UiPosition;

        InGamePlayingUI playing = Add<InGamePlayingUI>(ui.transform, "InGamePlayingUI", false);
        UsePowerupPanel panel = Add<UsePowerupPanel>(playing, "UsePowerupPanel");
        panel.Set("_icon", Add<Image>(panel, "Icon")).Set("_description", Add<Text>(panel, "Description"))
            .Set("_useButton", Add<Button>(panel, "Use")).Set("_cancelButton", Add<Button>(panel, "Cancel"));
        var powerups = new List<PowerupButton>();
        // Three powerup buttons are made, one for each PowerupType value 0 to 2. Each is named
        // after its type's ToString and holds its own Button and count Text.
        for (int i = 0; i < 3; i++)
        {
            PowerupButton button = Add<PowerupButton>(playing, ((PowerupType)i).ToString());
            button.Type = (PowerupType)i;
            button.Button = button.gameObject.AddComponent<Button>();
            button.NumberText = Add<Text>(button, "Number");
            powerups.Add(button);
        }
        playing.Set("_textCoinCount", Add<Text>(playing, "Coins")).Set("_imageCoin", Add<Image>(playing, "CoinIcon"))
            .Set("_buttonReturn", Add<Button>(playing, "Return")).Set("_buttonReturnTrue", Add<Button>(playing, "ReturnYes"))
            .Set("_buttonReturnFalse", Add<Button>(playing, "ReturnNo")).Set("_returnTruePage", Node(playing, "ReturnPage", false))
            .Set("_levelTitle", Add<Text>(playing, "Title")).Set("_usePowerupPanel", panel)
            .Set("_powerupButtonList", powerups).Set("_shopButton", Add<Button>(playing, "Shop"))
            .Set("_bottomPanel", Node(playing, "Bottom"));

        InGameEndUI end = Add<InGameEndUI>(ui.transform, "InGameEndUI", false);
        end.Set("_btnOk", Add<Button>(end, "Ok"));
        InGameLatterView card = Add<InGameLatterView>(ui.transform, "InGameLatterView", false);
        card.Set("_wordText", Add<Text>(card, "Word")).Set("_mainPanel", Node(card, "Panel", false))
            .Set("_bgGroup", Add<CanvasGroup>(card, "Background")).Set("_wordImage", Add<Image>(card, "Picture"))
            .Set("_wordDescription", Add<Text>(card, "Description")).Set("_btnTransparent", Add<Button>(card, "Close"));

        InGameSlideUI slide = Add<InGameSlideUI>(ui.transform, "InGameSlideUI", false);
        TimeLimitPrograss progress = Add<TimeLimitPrograss>(slide, "Progress");
        progress.Set("_rope", Node(progress, "Rope").GetComponent<RectTransform>())
            .Set("_burnFire", Node(progress, "Fire").GetComponent<RectTransform>());
        SlideBarView bar = Add<SlideBarView>(slide, "SlideBar");
        bar.Set("_slideBarObject", Node(bar, "Bar")).Set("_rightBar", Node(bar, "Right")).Set("_wrongBar", Node(bar, "Wrong"));
        slide.Set("_limitPrograss", progress).Set("_slideView", bar).Set("_fireBurnClip", new AudioClip { name = "burn" });

        InGameControlTutorialUI control = Add<InGameControlTutorialUI>(ui.transform, "InGameControlTutorialUI");
        // Page 4 gets its own CanvasGroup, created with the false flag, while pages 1 to 3 sit
        // directly under the tutorial UI.
        CanvasGroup page4 = Add<CanvasGroup>(control, "Page4Group", false);
        control.Set("_blackMask", Add<SpriteRenderer>(control, "Mask", false)).Set("_controlPage4", page4);
        for (int i = 1; i <= 4; i++)
        {
            // Only page 4 passes true as the third argument and is parented to page4. Field names
            // are built as _page01 to _page04; for i = 3 the page goes under control and is stored
            // in _page03.
            TutorialControlPage page = Add<TutorialControlPage>(i == 4 ? page4 : control, "Page" + i, i == 4);
            page.ButtonNext = Add<Button>(page, "Next");
            control.Set("_page0" + i, page);
        }

        InGamePowerupTutorialUI tutorial = Add<InGamePowerupTutorialUI>(ui.transform, "InGamePowerupTutorialUI");
        // Each tutorial gets its own PowerupUIConfig with object names prefixed by Apple or Leaf,
        // so HomeScene.Find can tell the two apart.
        tutorial.Set("_apple", PowerupTutorial(tutorial, "Apple")).Set("_leaf", PowerupTutorial(tutorial, "Leaf"))
            .Set("_powerupPanel", Node(tutorial, "PowerupPanel", false));

        InGameShopUI shop = Add<InGameShopUI>(ui.transform, "InGameShopUI", false);
        // Each button's object name matches the field it fills, for example _buyCandy.
        foreach (string name in new[] { "_buyBiscuit", "_buyCandy", "_buyIceCream", "_return" })
        {
            shop.Set(name, Add<Button>(shop, name));
        }
        foreach (string name in new[] { "_textOweCoin", "_textBiscuitPrice", "_textCandyPrice", "_textIceCreamPrice" })
        {
            shop.Set(name, Add<Text>(shop, name));
        }

        // Both assets are registered again on every Build call.
        EngineHost.RegisterAsset(CoinStone.ID, EngineHost.Prefab(Coin));
        EngineHost.RegisterAsset("PointSource", EngineHost.Prefab(() => Node(null, "PointSource").AddComponent<AudioSource>().gameObject));
        return game;
    }

    /// <summary>
    /// Builds the four parts of one powerup tutorial under parent; only the explain object is
    /// created with the false flag.
    /// </summary>
    private static PowerupUIConfig PowerupTutorial(Component parent, string name)
    {
        return new PowerupUIConfig
        {
            ExplainObject = Node(parent, name + "Explain", false),
            BtnExitExplain = Add<Button>(parent, name + "ExitExplain"),
            UseObject = Add<CanvasGroup>(parent, name + "Use"),
            BtnUse = Add<Button>(parent, name + "UseButton")
        };
    }

    private static GameObject Sexangle()
    {
        SexangleShow show = Add<SexangleShow>(null, "Sexangle");
        // Layer 8 and a CircleCollider2D of radius 0.7 give each tile a 2D physics shape on that
        // layer.
        show.gameObject.layer = 8;
        show.gameObject.AddComponent<CircleCollider2D>().radius = 0.7f;
        var pipes = new List<FirePlaneShow>();
        // Six FirePlaneShow pipes are made, one for each GameDirection 0 to 5. Each pipe's own
        // Animator is disabled, and its Fire child gets a separate Animator that is stored in
        // _fireAnimator.
        for (int i = 0; i < 6; i++)
        {
            FirePlaneShow pipe = Add<FirePlaneShow>(show, "Pipe" + i);
            pipe.Direction = (GameDirection)i;
            pipe.gameObject.AddComponent<SpriteRenderer>();
            pipe.gameObject.AddComponent<Animator>().enabled = false;
            GameObject fire = Node(pipe, "Fire", false);
            pipes.Add(pipe.Set("_fireObject", fire).Set("_fireAnimator", fire.AddComponent<Animator>()));
        }
        SexangleShowAnim anim = Add<SexangleShowAnim>(show, "Anim");
        // The leaf and apple marks are created with the false flag; the letter and background are
        // not.
        show.Set("_markLeafSprite", Add<SpriteRenderer>(show, "MarkLeaf", false))
            .Set("_markAppleSprite", Add<SpriteRenderer>(show, "MarkApple", false))
            .Set("_latterSprite", Add<SpriteRenderer>(show, "Letter"))
            .Set("_backgroundRenderer", Add<SpriteRenderer>(show, "Background"))
            .Set("_pipleAngleShows", pipes)
            .Set("_anim", anim.Set("_letterAniamtor", anim.gameObject.AddComponent<Animator>()));
        return show.gameObject;
    }

    private static GameObject Coin()
    {
        CoinStone coin = Add<CoinStone>(null, "CoinStone");
        // The coin's Animator and SpriteRenderer sit on its own object, next to a clip named coin.
        return coin.Set("_animator", coin.gameObject.AddComponent<Animator>())
            .Set("_renderer", coin.gameObject.AddComponent<SpriteRenderer>())
            .Set("_touchClip", new AudioClip { name = "coin" }).gameObject;
    }
}
