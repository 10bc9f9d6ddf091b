/*
 * Tests for the start flow: the splash scene, the home start page with its About Us, Start and
 * Music buttons, and the audio looper that cycles background clips through the AudioManager's BGM
 * source. Each fact reaches the home scene, drives buttons or time through EngineHost, and checks
 * what is shown, which sprites are set, and what the audio sources play.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StartTests : GameTest
{
    [Fact]
    public void StartEndsOnTheHomeStartPage()
    {
        // Reaching home takes more than four seconds of game time and ends with the start page
        // shown and the level select hidden.
        Home home = StartToHome();

        Assert.True(Shown(View<HomeStartUI>(home)));
        Assert.False(Shown(View<LevelSelectUI>(home)));
        Assert.True(Time.time > 4f);
    }

    [Fact]
    public void SplashFadesItsLogoInAndOutThenTheManagersOutliveIt()
    {
        // Unity's SceneManager is written out in full because global::SceneManager names the
        // game's own class, which holds the first scene's name.
        UnityEngine.SceneManagement.SceneManager.LoadScene(global::SceneManager.FirstStartSceneName, LoadSceneMode.Single);
        // At 2.7 s the logo is fully visible. It fades to 0 within two more seconds, Home loads
        // after that, and the same AudioManager instance is still present.
        EngineHost.StepSeconds(2.7f);
        CanvasGroup logo = HomeScene.Find(Find<SplashScreen>(), "CompanyLogo").GetComponent<CanvasGroup>();
        Assert.Equal(1f, logo.alpha, 3);
        AudioManager audio = Find<AudioManager>();
        Assert.True(EngineHost.StepUntil(() => logo.alpha == 0f, 2f));
        Assert.True(EngineHost.StepUntil(() => Find<Home>() != null, 2f));

        Assert.Same(audio, Find<AudioManager>());
    }

    [Fact]
    public void StartOpensTheLevelSelectAndGoBackReturns()
    {
        Home home = StartToHome();
        HomeStartUI start = View<HomeStartUI>(home);
        // About Us is opened before Start so the test can check that Start also closes it.
        Click(start, "AboutUsButton");
        Click(start, "StartButton");

        Assert.False(Shown(start));
        Assert.False(HomeScene.Find(start, "AboutUs").activeSelf);
        Assert.True(Shown(View<LevelSelectUI>(home)));
        Click(View<LevelSelectUI>(home), "GoBack");
        Assert.True(Shown(start));
        Assert.False(Shown(View<LevelSelectUI>(home)));
    }

    [Fact]
    public void AboutUsScrollsTheCreditsAndHidesThemWhenPressedAgain()
    {
        HomeStartUI start = View<HomeStartUI>(StartToHome());
        GameObject about = HomeScene.Find(start, "AboutUs"), name = HomeScene.Find(start, "GameName");
        Transform content = HomeScene.Find(about.transform, "Content").transform;
        Click(start, "AboutUsButton");

        Assert.True(about.activeSelf);
        Assert.False(name.activeSelf);
        // The credits start at y -1198, and one frame after being moved to 2001 they sit at -1998.
        Assert.Equal(-1198f, content.localPosition.y);
        content.localPosition = new Vector3(0, 2001, 0);
        EngineHost.Step();
        Assert.Equal(-1998f, content.localPosition.y);
        Click(start, "AboutUsButton");
        Assert.False(about.activeSelf);
        Assert.True(name.activeSelf);
    }

    [Fact]
    public void MusicButtonSwitchesTheSoundOffAndOn()
    {
        HomeStartUI start = View<HomeStartUI>(StartToHome());
        // A looper with one clip starts the BGM. Music off stops it, shows the close sprite and
        // keeps sound effects from playing. On again restarts BGM, and a null clip logs a message.
        Scenes.Add<SceneAudioLooper>(null, "Looper").Set("_clips", new List<AudioClip> { new AudioClip() });
        EngineHost.Step();
        AudioManager audio = Find<AudioManager>();
        AudioSource bgm = HomeScene.Find(audio, "BGM").GetComponent<AudioSource>(), sound = HomeScene.Find(audio, "Sound").GetComponent<AudioSource>();
        Image image = HomeScene.Find(start, "MusicImage").GetComponent<Image>();
        Assert.True(bgm.isPlaying);

        Click(start, "MusicButton");
        Assert.False(bgm.isPlaying);
        Assert.Equal("close", image.sprite.name);
        audio.PlaySoundEffect(new AudioClip());
        Assert.False(sound.isPlaying);
        Click(start, "MusicButton");
        Assert.True(bgm.isPlaying);
        Assert.Equal("open", image.sprite.name);
        audio.PlaySoundEffect(null);
        Assert.Contains("clip are null", EngineHost.Log);
    }

    [Fact]
    public void SceneAudioLooperPlaysItsClipsInTurn()
    {
        StartToHome();
        // With clips of 30 s and 5 s, the first plays until just past 30 s and then the second
        // plays. The first returns after another 5 s, so the looper wraps at the end of the list.
        var clips = new List<AudioClip> { new AudioClip { length = 30f }, new AudioClip { length = 5f } };
        Scenes.Add<SceneAudioLooper>(null, "Looper").Set("_clips", clips);
        AudioSource bgm = HomeScene.Find(Find<AudioManager>(), "BGM").GetComponent<AudioSource>();

        EngineHost.Step();
        Assert.Same(clips[0], bgm.clip);
        EngineHost.StepSeconds(29.9f);
        Assert.Same(clips[0], bgm.clip);
        EngineHost.StepSeconds(0.2f);
        Assert.Same(clips[1], bgm.clip);
        EngineHost.StepSeconds(5.1f);
        Assert.Same(clips[0], bgm.clip);
    }
}
