/// <summary>
/// After each finished drag, while enabled, switches to Slide if words are waiting to be traced;
/// otherwise, once all words are returned, marks the level passed and switches to End.
/// </summary>
public class InGameStateUpdater : ElementBehavior<InGame>
{
	protected override void OnInit()
	{
		Context.Model.OnDragSexangleComplete += OnDragSexangleComplete;
	}

	private void OnDragSexangleComplete()
	{
		if (enabled)
		{
			CheckGameWin();
		}
	}

	public void CheckGameWin()
	{
		if (Context.WordModel.NeedDisplayWordList.Count > 0)
		{
			Context.StateModel.CurrentState = InGameState.Slide;
		}
		else if (Context.Model.IsAllWordCompleted)
		{
			Context.Model.WhetherToPassTheCurrentLevel = true;
			Context.StateModel.CurrentState = InGameState.End;
		}
	}
}
