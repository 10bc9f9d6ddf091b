/// <summary>
/// Steps of the slide phase, run by InGameSlideController.
/// </summary>
public enum SlideSubState
{
    SelectWord,
    ShowCoin,
    End
}
