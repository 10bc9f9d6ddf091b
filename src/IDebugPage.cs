/// <summary>
/// A debug console tab: its button title and its GUI drawing.
/// </summary>
public interface IDebugPage
{
    string Title { get; }

    void Draw();
}
