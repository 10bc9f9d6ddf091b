/*
 * State with empty begin and end hooks; entering or leaving it changes nothing.
 */
using Prime31.StateKit;


/// <summary>
/// 弃用
/// </summary>
public class HomeExamState : SKState<Home>
{
    public override void begin()
    {
    }

    public override void end()
    {
    }
}
