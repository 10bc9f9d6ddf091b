/// <summary>
/// Which Home screen to open on entry; AppModel starts at StartUI.
/// </summary>
public enum HomeEnterAction
{
    StartUI,
    LevelSelect,
    Exam,
    TimeLimitLevelSelect
}
