/*
 * Gives each xUnit test a clean start. The constructor resets EngineHost, destroys the App and
 * SceneElementManager singletons and registers the Home and GameStage scene builders; Dispose
 * resets EngineHost again. The helpers then drive the game from the first scene to the home start
 * view, on to level select, or into a level until its state is Playing.
 */
using System;
using Garlalor;
using Garlalor.Utils;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The base of every test: a fresh engine and game, the scenes registered, and the steps the jobs start from.
public abstract class GameTest : IDisposable
{
    protected GameTest()
    {
        EngineHost.Reset();
        // Destroying both singletons keeps the previous test's App or SceneElementManager from
        // carrying over.
        Singleton<App>.DestroyInstance();
        Singleton<SceneElementManager>.DestroyInstance();
        Scenes.Register();
        EngineHost.RegisterScene(App.HomeSceneName, () => HomeScene.Build());
        EngineHost.RegisterScene(App.GameStageSceneName, () => GameStageScene.Build());
    }

    public void Dispose()
    {
        EngineHost.Reset();
    }

    protected static App Game => Singleton<App>.Instance;

    protected static T Find<T>() where T : Component
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static T View<T>(Component element) where T : Component
    {
        return element.GetComponentInChildren<T>(true);
    }

    protected static bool Shown(Component component)
    {
        return component != null && component.gameObject.activeInHierarchy;
    }

    protected static void Click(Button button)
    {
        EngineHost.Click(button);
        // One step after the click lets the game react before the test checks anything.
        EngineHost.Step();
    }

    protected static void Click(Component view, string buttonName)
    {
        Click(HomeScene.Find(view, buttonName).GetComponent<Button>());
    }

    protected static Home StartToHome()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(global::SceneManager.FirstStartSceneName, UnityEngine.SceneManagement.LoadSceneMode.Single);
        // Fails the test if HomeStartUI is not shown within 10 seconds of stepping.
        Assert.True(EngineHost.StepUntil(() => Shown(Find<HomeStartUI>()), 10f));
        return Find<Home>();
    }

    protected static Home OpenLevelSelect()
    {
        Home home = StartToHome();
        Click(View<HomeStartUI>(home), "StartButton");
        return home;
    }

    protected static InGame EnterLevel(int id)
    {
        StartToHome();
        return EnterLevelFromHome(id);
    }

    protected static InGame EnterLevelFromHome(int id)
    {
        // Level data is loaded from Resources by id; for example, id 3 gives LevelDatas/3.
        Game.EnterLevel(Resources.Load<LevelData>("LevelDatas/" + id));
        return WaitUntilPlaying();
    }

    protected static InGame WaitUntilPlaying()
    {
        Assert.True(EngineHost.StepUntil(() => Find<InGame>() != null && Find<InGame>().StateModel.CurrentState == InGameState.Playing, 5f));
        return Find<InGame>();
    }
}
