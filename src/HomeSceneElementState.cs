/// <summary>
/// Exposes HomeState.Exit under a second name.
/// </summary>
public static class HomeSceneElementState
{
    public const HomeState Exit = HomeState.Exit;
}
