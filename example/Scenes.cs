/*
 * Builds each scene's objects in code and registers one builder per scene name with EngineHost.
 * Node and Add create a GameObject under an optional parent and attach a component to it. The
 * scene builders then chain Set calls, passing the components' serialized private field names, to
 * fill those fields.
 */
using UnityEngine;
using UnityEngine.UI;

// Plain builders for the scenes the start passes through, each holding the objects of that scene that
// the start touches (scenes are not written; these stand in for them).
public static class Scenes
{
    public static void Register()
    {
        EngineHost.RegisterScene(global::SceneManager.FirstStartSceneName, () => SplashScreen());
        EngineHost.RegisterScene(global::SceneManager.BasicSceneName, () => BasicComponent());
        EngineHost.RegisterScene(App.HomeSceneName, () => Home());
    }

    /// <summary>
    /// A null parent leaves the object at the root. SetParent with false keeps the local transform
    /// values rather than the world position, and the active flag is applied after parenting.
    /// </summary>
    public static GameObject Node(Component parent, string name, bool active = true)
    {
        var node = new GameObject(name);
        if (parent != null)
        {
            node.transform.SetParent(parent.transform, false);
        }
        node.SetActive(active);
        return node;
    }

    /// <summary>
    /// The component is added after the active state is set, so a component on an inactive node
    /// gets no Awake until that node is activated.
    /// </summary>
    public static T Add<T>(Component parent, string name, bool active = true) where T : Component
    {
        return Node(parent, name, active).AddComponent<T>();
    }

    public static global::SplashScreen SplashScreen()
    {
        Add<AppStarter>(null, "AppStarter");
        var splash = Add<global::SplashScreen>(null, "SplashScreen");
        var logo = Add<CanvasGroup>(splash, "CompanyLogo");
        logo.alpha = 0;
        return splash.Set("_companyLogo", logo);
    }

    public static global::BasicComponent BasicComponent()
    {
        var basic = Add<global::BasicComponent>(null, "BasicComponent");
        var audio = Add<AudioManager>(null, "AudioManager");
        // Set returns the component it was called on, which is what lets the three sources chain
        // onto one AudioManager.
        audio.Set("_bgmSource", Add<AudioSource>(audio, "BGM"))
            .Set("_soundSource", Add<AudioSource>(audio, "Sound"))
            .Set("_loopSoundSource", Add<AudioSource>(audio, "LoopSound"));
        Add<TianTiManager>(null, "TianTiManager");
        var transition = Add<TransitionManager>(null, "TransitionManager");
        var mask = Add<CanvasGroup>(transition, "Mask");
        mask.alpha = 0;
        transition.Set("_mask", mask);
        Add<PoolManager>(null, "PoolManager");
        var window = Add<FloatingWindow>(null, "FloatingWindow");
        // The message text starts inactive, and FloatingWindow.Show turns it on.
        window.Set("_text", Add<Text>(window, "Message", false));
        Add<AppStoreManager>(null, "AppStoreManager");
        Add<PlayerInputModule>(null, "PlayerInputModule");
        return basic;
    }

    public static Home Home()
    {
        var home = Add<Home>(null, "Home");
        // Every Home view except ExamViews is created inactive. ExamViews is active itself but
        // sits under the inactive ExamJudgmentUI, so no view is live at first.
        var start = Add<HomeStartUI>(home, "HomeStartUI", false);
        start.Set("_starButton", Add<Button>(start, "StartButton"))
            .Set("_aboutUs", Node(start, "AboutUs", false))
            .Set("_aboutUsButton", Add<Button>(start, "AboutUsButton"))
            .Set("_gameName", Node(start, "GameName"));
        Add<LevelSelectUI>(home, "LevelSelectUI", false);
        var exam = Add<ExamJudgmentUI>(home, "ExamJudgmentUI", false);
        Add<ExamViews>(exam, "ExamViews");
        Add<ExamEndUI>(exam, "ExamEndUI", false);
        Add<GoBackStartPage>(home, "GoBackStartPage", false);
        Add<StageClearUI>(home, "StageClearUI", false);
        Add<PriceDisplayPage>(home, "PriceDisplayPage", false);
        return home;
    }
}
