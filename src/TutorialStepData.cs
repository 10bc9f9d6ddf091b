/*
 * Serialized tutorial step: a step type paired with a level number.
 */
using System;

[Serializable]
public class TutorialStepData
{
    public int IntoLevel;
    public TutorialStepType StepType;
}
