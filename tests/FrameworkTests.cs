/*
 * Checks game-wide services: the state machines' table of allowed moves, the object pool and its
 * timed returns, and the screen mask around a home scene load. The state test sets CurrentState
 * directly and reads PreviousState and the log to see which moves are refused. The pool test takes
 * PointSource objects, frees them by going home and takes them again. The mask test hooks
 * SceneManager.sceneLoaded, aliased as Loaded, to sample the mask's alpha at the moment the new
 * scene loads.
 */
using UnityEngine;
using Xunit;
using Loaded = UnityEngine.SceneManagement.SceneManager;

public class FrameworkTests : GameTest
{
    [Fact]
    public void StatesChangeOnlyAlongRegisteredTransitions()
    {
        Home home = StartToHome();
        Assert.Equal(HomeState.Exit, home.StateModel.PreviousState);

        InGame game = EnterLevelFromHome(1);
        var states = game.StateModel;
        Assert.Equal(InGameState.Standby, states.PreviousState);
        // Playing has no registered move to Standby, so the request is refused: the state stays
        // Playing and a message is logged.
        states.CurrentState = InGameState.Standby;
        Assert.Equal(InGameState.Playing, states.CurrentState);
        Assert.Contains("InGame: no transition from Playing to Standby.", EngineHost.Log);
        // Setting Playing while already in Playing leaves PreviousState at Standby.
        states.CurrentState = InGameState.Playing;
        Assert.Equal(InGameState.Standby, states.PreviousState);

        // Back in Playing with a word waiting, Playing's begin goes on to Slide at once.
        game.WordModel.NeedDisplayWordList.Add("cat");
        states.CurrentState = InGameState.Slide;
        states.CurrentState = InGameState.Playing;
        Assert.Equal(InGameState.Slide, states.CurrentState);
        Assert.Equal(InGameState.Playing, states.PreviousState);
        Assert.True(Shown(View<InGameSlideUI>(game)));
    }

    [Fact]
    public void PoolReusesFreedObjectsAndALifetimeFreesOnlyItsOwnUse()
    {
        InGame game = EnterLevel(1);
        PoolManager pool = PoolManager.Instance;
        var clip = new AudioClip { name = "point" };
        // The sound takes a pooled object whose AudioSource receives the clip. It is found among
        // the pool's children, inactive ones included.
        AudioManager.Instance.PlayPointSound(clip, 1f);
        GameObject first = pool.GetComponentInChildren<AudioSource>(true).gameObject;
        Assert.Same(clip, first.GetComponent<AudioSource>().clip);
        // While the first object is still in use, a second request creates a different one.
        GameObject second = pool.CreateObject("PointSource");
        Assert.NotSame(first, second);

        game.ReturnHome();
        Assert.False(first.activeSelf || second.activeSelf);
        // After going home, later requests hand the freed objects back, the first one first.
        Assert.Same(first, pool.CreateObject("PointSource"));
        Assert.Same(second, pool.CreateObject("PointSource", 0.5f));
        // After 1.2 seconds only the object taken with a lifetime of 0.5 is freed. The one taken
        // without a lifetime stays active.
        EngineHost.StepSeconds(1.2f);
        Assert.True(first.activeSelf);
        Assert.False(second.activeSelf);
    }

    [Fact]
    public void EnterHomeCoversTheScreenBeforeTheSceneLoadsAndUncoversAfter()
    {
        Home old = StartToHome();
        CanvasGroup mask = View<CanvasGroup>(TransitionManager.Instance);
        float alphaAtLoad = -1;
        // Records the mask's alpha when the load event fires. The value -1 means it has not fired
        // yet.
        Loaded.sceneLoaded += (scene, mode) => alphaAtLoad = mask.alpha;
        Game.EnterHome();
        EngineHost.StepSeconds(0.4f);
        // Partway through the cover the mask is already showing and the old Home still exists, so
        // the load waits for the cover.
        Assert.True(mask.alpha > 0 && old != null);
        // The load must happen and the mask must clear again within the limit StepUntil is given.
        Assert.True(EngineHost.StepUntil(() => alphaAtLoad >= 0 && mask.alpha == 0, 2f));
        // The mask was fully opaque at the moment of loading.
        Assert.Equal(1f, alphaAtLoad);
        // The old Home now compares equal to null, and a new Home is found.
        Assert.True(old == null && Find<Home>() != null);
    }
}
