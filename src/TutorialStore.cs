/*
 * Tutorial settings asset: a global on/off flag and tutorial steps keyed by the level they start
 * in.
 */
using System.Collections.Generic;
using UnityEngine;

public class TutorialStore : ScriptableSingleton<TutorialStore>
{
    public bool IsTutorialOpen = true;
    public List<TutorialStepData> StepDatas;

    /// <summary>
    /// Returns the first step whose IntoLevel matches; with no match, stepType is Null and the
    /// result is false.
    /// </summary>
    public bool NeedIntoTutorial(int levelNumber, out TutorialStepType stepType)
    {
        for (int i = 0; i < StepDatas.Count; i++)
        {
            if (StepDatas[i].IntoLevel == levelNumber)
            {
                stepType = StepDatas[i].StepType;
                return true;
            }
        }

        stepType = TutorialStepType.Null;
        return false;
    }
}
