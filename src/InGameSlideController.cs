/*
 * Runs the slide phase, where the player traces each newly formed word across its hexagon shows
 * and then gathers coins. A SelectWord sub-state change takes the head of NeedDisplayWordList and
 * resets the attempt, and Update then polls the mouse each frame. A press on the word's first
 * show, followed by crossing its shows in order, succeeds: fire and cracks join the neighbours,
 * the description plays and pooled coins appear. A timeout, a wrong show or a release restarts
 * SelectWord. Once the coins end, the word is dropped and the next word starts, or play resumes.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameSlideController : ElementBehavior<InGame>
{
	private string _word;
	private List<SexangleShow> _shows;
	private float _selectStartTime;
	private bool _isTrying;
	private bool _isSucceeded;
	private int _nextIndex;
	private SexangleShow _lastTouched;
	private bool _isCoinPressed;
	private readonly List<CoinStone> _coins = new List<CoinStone>();

	protected override void OnInit()
	{
		Context.WordModel.OnSlideSubStateChange += OnSlideSubStateChange;
		Deactivate();
	}

	private void OnSlideSubStateChange(SlideSubState state)
	{
		// Ignored while the component is disabled, so a sub-state change only starts a word when
		// the slide is active.
		if (state == SlideSubState.SelectWord && enabled)
		{
			List<string> words = Context.WordModel.NeedDisplayWordList;
			_word = words[0];
			Context.WordModel.CurrentSelectWord = _word;
			_shows = Context.SexangleContainer.GetShowsByWord(_word);
			// Also reached from FailTry, whose SelectWord assignment raises the event again, so
			// every retry restarts the SlideLimitTime countdown and clears the attempt.
			_selectStartTime = Time.time;
			_isTrying = false;
			_isSucceeded = false;
			_lastTouched = null;
		}
	}

	private void Update()
	{
		if (Context.WordModel.SlideSubState == SlideSubState.SelectWord)
		{
			UpdateSelectWord();
		}
		else if (Context.WordModel.SlideSubState == SlideSubState.ShowCoin)
		{
			UpdateShowCoin();
		}
	}

	private void UpdateSelectWord()
	{
		if (_isSucceeded)
		{
			return;
		}
		if (Time.time - _selectStartTime >= ScriptableSingleton<GameConfig>.Instance.SlideLimitTime)
		{
			FailTry(false);
			return;
		}

		if (Input.GetMouseButtonDown(0))
		{
			if (GetShowUnderPointer() == _shows[0])
			{
				_isTrying = true;
				_nextIndex = 0;
				_lastTouched = null;
				TouchNext();
			}
			return;
		}
		if (!_isTrying)
		{
			return;
		}

		SexangleShow show = GetShowUnderPointer();
		// Frames over a gap (null) or over the same show change nothing; only entering a different
		// show advances or fails.
		if (show != null && show != _lastTouched)
		{
			// With shows A, B, C, touching A and then C fails here, because _nextIndex is 1 and B
			// is expected.
			if (show != _shows[_nextIndex])
			{
				FailTry(true);
				return;
			}
			TouchNext();
		}
		// Rechecked because TouchNext may have just succeeded; letting go mid-word fails without
		// the wrong-letter signal.
		if (_isTrying && !Input.GetMouseButton(0))
		{
			FailTry(false);
		}
	}

	private void TouchNext()
	{
		_lastTouched = _shows[_nextIndex];
		_lastTouched.DoTouch();
		_nextIndex++;
		Context.WordModel.OnSlideInLetter.Invoke(true);
		if (_nextIndex == _shows.Count)
		{
			SucceedTry();
		}
	}

	private void FailTry(bool isWrongLetter)
	{
		_isTrying = false;
		if (isWrongLetter)
		{
			Context.WordModel.OnSlideInLetter.Invoke(false);
		}
		Context.WordModel.OnSlideWordCompleted.Invoke(false);
		Context.WordModel.SlideSubState = SlideSubState.SelectWord;
	}

	private void SucceedTry()
	{
		_isTrying = false;
		_isSucceeded = true;
		Context.WordModel.OnSlideWordCompleted.Invoke(true);
		// n shows give n - 1 neighbour pairs, and each pair gets fire and a crack on both facing
		// sides.
		for (int i = 0; i < _shows.Count - 1; i++)
		{
			GameDirection direction = _shows[i].GetDirection(_shows[i + 1]);
			GameDirection reverse = PipangleHelper.GetReverse(direction);
			_shows[i].SpawnFire(direction);
			_shows[i].MakePlaneCrack(direction);
			_shows[i + 1].SpawnFire(reverse);
			_shows[i + 1].MakePlaneCrack(reverse);
		}

		InGameLatterView latterView = Context.GetView<InGameLatterView>();
		latterView.Activate();
		latterView.DisplayWordDescription(ShowCoin);
	}

	private void ShowCoin()
	{
		Context.GetView<InGameLatterView>().Deactivate();
		_coins.Clear();
		for (int i = 0; i < _shows.Count; i++)
		{
			CoinStone coin = MonoSingleton<PoolManager>.Instance.CreateObject(CoinStone.ID).GetComponent<CoinStone>();
			coin.transform.position = _shows[i].transform.position;
			coin.FadeIn();
			_coins.Add(coin);
		}
		_isCoinPressed = false;
		Context.WordModel.SlideSubState = SlideSubState.ShowCoin;
	}

	private void UpdateShowCoin()
	{
		if (Input.GetMouseButton(0))
		{
			_isCoinPressed = true;
			Vector2 pointer = GetPointerWorldPosition();
			// Runs backward so that RemoveAt does not skip the coin after a removed one.
			for (int i = _coins.Count - 1; i >= 0; i--)
			{
				if (Vector2.Distance(_coins[i].transform.position, pointer) < SexangleData.Radius / 2)
				{
					_coins[i].OnPointerEnter(Context.GetView<InGamePlayingUI>().GetCoinIconWordPosition());
					_coins.RemoveAt(i);
				}
			}
		}

		// _isCoinPressed stops the phase from ending before the player first presses.
		if (_coins.Count == 0 || (_isCoinPressed && !Input.GetMouseButton(0)))
		{
			EndWord();
		}
	}

	private void EndWord()
	{
		for (int i = 0; i < _coins.Count; i++)
		{
			_coins[i].gameObject.SetActive(false);
		}
		_coins.Clear();

		Context.WordModel.NeedDisplayWordList.Remove(_word);
		// End is raised first, then SelectWord is raised again for the next word.
		Context.WordModel.SlideSubState = SlideSubState.End;
		if (Context.WordModel.NeedDisplayWordList.Count > 0)
		{
			Context.WordModel.SlideSubState = SlideSubState.SelectWord;
		}
		else
		{
			BackToPlaying();
		}
	}

	private void BackToPlaying()
	{
		Deactivate();
		Context.StateModel.CurrentState = InGameState.Playing;
	}

	private SexangleShow GetShowUnderPointer()
	{
		return Context.SexangleContainer.GetShowByPosition(GetPointerWorldPosition());
	}

	private Vector2 GetPointerWorldPosition()
	{
		return Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
	}
}
