/// <summary>
/// Home states; Exit is 0, the enum's default value.
/// </summary>
public enum HomeState
{
    Exit,
    HomeStart
}
