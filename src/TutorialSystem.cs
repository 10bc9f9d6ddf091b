/// <summary>
/// Decides when a level shows its tutorial and remembers played tutorials in Storage under a
/// per-level key, e.g. level 3 uses "TutorialStoreKey3". A tutorial is needed only when tutorials
/// are on, the store has a step for the level and that level's tutorial hasn't been played.
/// EnterTutorial records the step type and marks the level played at once, so a later entry won't
/// trigger it again. ExitTutorial resets the type to Null.
/// </summary>
public class TutorialSystem
{
    public TutorialStepType CurrentTutorialType { get; private set; }
    const string TutorialStoreKey = "TutorialStoreKey";

    public bool NeedEnterLevelTutorial(int levelNumber)
    {
        if (ScriptableSingleton<TutorialStore>.Instance.IsTutorialOpen &&
            ScriptableSingleton<TutorialStore>.Instance.NeedIntoTutorial(levelNumber, out var tutorialType) &&
            !GetIsPlayedTutorial(levelNumber))
        {
            return true;
        }

        return false;
    }

    public void EnterTutorial(int levelNumber)
    {
        // The bool result is not used; a level without a step sets the type to Null.
        ScriptableSingleton<TutorialStore>.Instance.NeedIntoTutorial(levelNumber, out var tutorialType);
        CurrentTutorialType = tutorialType;
        SetTutorialPlayed(levelNumber);
    }

    public void ExitTutorial()
    {
        CurrentTutorialType = TutorialStepType.Null;
    }
    
    public bool GetIsPlayedTutorial(int levelNumber)
    {
        return Storage.Instance.GetBool($"{TutorialStoreKey}{levelNumber}", false);
    }

    public void SetTutorialPlayed(int levelNumber)
    {
        Storage.Instance.SetBool($"{TutorialStoreKey}{levelNumber}", true);
    }
}
