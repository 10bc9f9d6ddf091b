/*
 * Runs the start-up path once. It registers a builder for each scene name and loads the splash
 * scene. It then steps the engine until a HomeStartUI exists, prints each Home view as shown or
 * hidden, and returns 0 if the start page appeared or 1 if it did not.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;

// The start: does the engine's part (the first scene and the frame loop) and no more.
public static class Program
{
    public static int Main()
    {
        Scenes.Register();
        // global:: picks the game's own SceneManager class, whose name would otherwise clash with
        // Unity's SceneManager from the using above.
        UnityEngine.SceneManagement.SceneManager.LoadScene(global::SceneManager.FirstStartSceneName, LoadSceneMode.Single);
        bool started = EngineHost.StepUntil(() => UnityEngine.Object.FindObjectOfType<HomeStartUI>() != null, 10f);

        Console.WriteLine();
        Console.WriteLine("Home views:");
        foreach (var view in UnityEngine.Object.FindObjectOfType<Home>().Views)
        {
            Console.WriteLine("  {0}: {1}", view.GetType().Name, view.gameObject.activeInHierarchy ? "shown" : "hidden");
        }
        Console.WriteLine(started ? "The Home start page is up." : "The Home start page did not come up.");
        return started ? 0 : 1;
    }
}
