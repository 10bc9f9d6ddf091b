/*
 * Shared slide-phase state: the queue of words to trace, the word being traced, and the sub-state.
 * The sub-state setter raises OnSlideSubStateChange on every assignment, even when the value is
 * unchanged.
 */
using System.Collections.Generic;

public class InGameWordControlModel
{
	private SlideSubState _slideSubState;

	public List<string> NeedDisplayWordList = new List<string>();

	public System.Action<SlideSubState> OnSlideSubStateChange = (a) => { };

	public System.Action<bool> OnSlideInLetter = (a) => { };

	public System.Action<bool> OnSlideWordCompleted = (a) => { };

	public string CurrentSelectWord
	{
		get;
		set;
	}

	public SlideSubState SlideSubState
	{
		get { return _slideSubState; }
		set
		{
			_slideSubState = value;
			OnSlideSubStateChange.Invoke(value);
		}
	}
}
