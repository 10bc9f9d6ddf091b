/*
 * Runs coroutines for code without its own MonoBehaviour: the first call creates a JobRunner
 * object kept across scene loads, and each routine runs there, then calls the optional callback.
 */
using System;
using System.Collections;
using UnityEngine;

public class Job : MonoBehaviour
{
    private static Job _runner;

    public static void Make(IEnumerator routine, Action onCompleted)
    {
        if (_runner == null)
        {
            GameObject runnerObject = new GameObject("JobRunner");
            DontDestroyOnLoad(runnerObject);
            _runner = runnerObject.AddComponent<Job>();
        }
        _runner.StartCoroutine(Run(routine, onCompleted));
    }

    private static IEnumerator Run(IEnumerator routine, Action onCompleted)
    {
        yield return routine;
        if (onCompleted != null)
        {
            onCompleted.Invoke();
        }
    }
}
