/// <summary>
/// Kinds of tutorial step a TutorialStepData can hold.
/// </summary>
public enum TutorialStepType
{
    Null,
    Control,
    PowerupBiscuit,
    PowerupCandy
}
