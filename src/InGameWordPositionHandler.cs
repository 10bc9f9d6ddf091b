/// <summary>
/// An InGame element with no behaviour of its own.
/// </summary>
public class InGameWordPositionHandler : ElementBehavior<InGame>
{
}
