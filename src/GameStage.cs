/*
 * Lets the player drag an unfrozen piece and drop it on another to swap their places. A tap picks
 * the piece under the pointer and records its start position and grab offset. Each hold event
 * moves the piece and picks a swap target, and release either swaps the two pieces or snaps the
 * held one back. The held and target fields link these handlers and are cleared after each
 * release.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using System.Collections.Generic;
using Garlalor;
using Velletec;

public class GameStage : ElementBehavior<InGame>
{
	#region Fields

	[SerializeField]
	private List<SexangleShow> _sexangleShows;

	private SexangleShow _holdSexangle;

	private SexangleShow _willReplacedSexangle;

	private Vector3 _originSexanglePosition;

	private Vector3 _clickPointOffset;

	#endregion

	#region Methods

	public void AddShowsToStage(List<SexangleShow> shows)
	{
		_sexangleShows.AddRange(shows);
	}

	void OnEnable()
	{
		PlayerInputModule.Instance.OnTap += ClickScreen;
		PlayerInputModule.Instance.OnHold += HoldScreen;
		PlayerInputModule.Instance.OnUp += ReleaseScreen;
	}

	void OnDisable()
	{
		// Unsubscribing is skipped while the input module reports quitting, but the held and
		// target references are cleared either way.
		if (!PlayerInputModule.IsQuiting)
		{
			PlayerInputModule.Instance.OnTap -= ClickScreen;
			PlayerInputModule.Instance.OnHold -= HoldScreen;
			PlayerInputModule.Instance.OnUp -= ReleaseScreen;
		}

		ClearObejct();
	}

	private void HoldScreen()
	{
		if (_holdSexangle != null)
		{
			UpdateSexangleMove();
			UpdateSexangleState();
		}
	}

	private void ReleaseScreen()
	{
		ReleaseTouch();
		ClearObejct();
	}

	private void ClearObejct()
	{
		_holdSexangle = null;
		_willReplacedSexangle = null;
	}

	private void UpdateSexangleState()
	{
		// Reset first so a target from an earlier hold event is dropped once the piece moves away.
		// If several pieces are closer than 0.7, the last one in the list wins; e.g. a distance of
		// 0.5 marks that piece and makes it the target, while 0.9 clears its mark.
		_willReplacedSexangle = null;

		for (int i = 0; i < _sexangleShows.Count; i++)
		{
			if (_sexangleShows[i] != _holdSexangle && !_sexangleShows[i].Item.IsFreeze)
			{
				var dis = Vector2.Distance(_sexangleShows[i].transform.localPosition, _holdSexangle.transform.localPosition);
				var writeArea = dis < 0.7;
				_sexangleShows[i].SetReplacedState(writeArea);

				if (dis < 0.7)
				{
					_willReplacedSexangle = _sexangleShows[i];
				}
			}
		}
	}

	private void UpdateSexangleMove()
	{
		// Depth 10 sets how far in front of the camera the pointer is projected. Adding the offset
		// keeps the grab point under the finger, e.g. a piece at (1,1) grabbed at (0.8,1.2) gives
		// an offset of (0.2,-0.2).
		var holdPosition = Camera.main.ScreenToWorldPoint(new Vector3(Input.mousePosition.x, Input.mousePosition.y, 10));
		_holdSexangle.transform.position = holdPosition + _clickPointOffset;
	}

	private void ClickScreen()
	{
		if (IsTouchUI())
		{
			return;
		}

		Ray ray = Camera.main.ScreenPointToRay(Input.mousePosition);
		Collider2D col = Physics2D.OverlapPoint(ray.origin, TopFinding.Layers.onlyIncluding(8));
		if (col != null)
		{
			if (col.transform.GetComponent<SexangleShow>().Item.IsFreeze)
			{
				return;
			}
			_holdSexangle = col.transform.GetComponent<SexangleShow>();
			// Raised by 5 while held; ReleaseTouch lowers it by the same 5 on either branch.
			_holdSexangle.AddLayerHigh(5);
			_clickPointOffset = col.transform.position - ray.origin;
			_originSexanglePosition = col.transform.localPosition;
			Context.Model.OnPickupSexangle();
		}

		_willReplacedSexangle = null;
	}

	private bool IsTouchUI()
	{
		var results = new List<RaycastResult>();
		var pointData = new PointerEventData(EventSystem.current);
		pointData.position = Input.mousePosition;
		EventSystem.current.RaycastAll(pointData, results);

		return results.Count > 0;
	}

	private void ReleaseTouch()
	{
		// A swap moves both the transforms and the Item positions, so the view and the data stay
		// in step before connections and words are recomputed.
		if (_willReplacedSexangle != null && _holdSexangle != null && _willReplacedSexangle.Item.IsFreeze == false)
		{
			_holdSexangle.transform.localPosition = _willReplacedSexangle.transform.localPosition;
			_holdSexangle.Item.LocalPosition = _willReplacedSexangle.transform.localPosition;
			_willReplacedSexangle.transform.localPosition = _originSexanglePosition;
			_willReplacedSexangle.Item.LocalPosition = _originSexanglePosition;
			Context.SexangleContainer.RefreshPipAngleIsConnectState();
			Context.WordModel.NeedDisplayWordList.AddRange(Context.Model.GetAllNeedDisplayWord());
			_willReplacedSexangle.SetReplacedState(false);
			_holdSexangle.CutLayerLow(5);
			Context.Model.OnDragSexangleComplete();
		}
		else
		{
			if (_holdSexangle != null)
			{
				_holdSexangle.transform.localPosition = _originSexanglePosition;
				_holdSexangle.CutLayerLow(5);
			}
		}
	}

	#endregion
}
