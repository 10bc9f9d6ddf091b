/*
 * Runs two animations on in-game shows and calls a single completion callback once every started
 * tween finishes. PlayMarkAnim loops a fade mark on each show. PlayMoveToOriginAnim swaps shows
 * back to their origins in data at once, then animates the transforms from their old places.
 */
using System.Collections.Generic;
using DG.Tweening;
using UnityEngine;

public class InGameAnim : ElementBehavior<InGame>
{
	private const int MarkLoopTime = 2;
	private const float MoveDuration = 0.5f;

	public void PlayMarkAnim(List<SexangleShow> shows, System.Action onCompleted, PowerupType type)
	{
		if (shows.Count == 0)
		{
			onCompleted.Invoke();
			return;
		}

		// All the closures share this counter, so with three shows only the third completion
		// reaches 0 and calls onCompleted.
		int left = shows.Count;
		for (int i = 0; i < shows.Count; i++)
		{
			shows[i].DoFadeLoop(MarkLoopTime, type, () =>
			{
				if (--left == 0)
				{
					onCompleted.Invoke();
				}
			});
		}
	}

	public void PlayMoveToOriginAnim(List<SexangleShow> shows, System.Action onCompleted)
	{
		var starts = new Dictionary<SexangleShow, Vector3>();
		for (int i = 0; i < shows.Count; i++)
		{
			SexangleShow show = shows[i];
			Vector2 origin = show.Item.Data.PlayStageOriginPosition;
			if (show.Item.LocalPosition == origin)
			{
				continue;
			}

			// The show sitting on this show's origin trades places with it, both in item data and
			// in transform position.
			SexangleShow other = Context.SexangleContainer.GetShowByPosition(origin);

			// Only the first recorded position is kept, so a show swapped twice still animates
			// from where it began.
			if (!starts.ContainsKey(show))
			{
				starts.Add(show, show.transform.localPosition);
			}
			if (!starts.ContainsKey(other))
			{
				starts.Add(other, other.transform.localPosition);
			}

			Vector2 position = show.Item.LocalPosition;
			show.Item.LocalPosition = other.Item.LocalPosition;
			other.Item.LocalPosition = position;
			Vector3 localPosition = show.transform.localPosition;
			show.transform.localPosition = other.transform.localPosition;
			other.transform.localPosition = localPosition;
		}

		if (starts.Count == 0)
		{
			onCompleted.Invoke();
			return;
		}

		int left = starts.Count;
		foreach (KeyValuePair<SexangleShow, Vector3> pair in starts)
		{
			// The swaps already left each transform at its final place. That place becomes the
			// tween target, and the transform jumps back to its recorded start. For example, A
			// away from its origin swaps with B sitting there; A then slides to B's old spot and B
			// to A's, and onCompleted runs after both.
			Vector3 target = pair.Key.transform.localPosition;
			pair.Key.transform.localPosition = pair.Value;
			pair.Key.transform.DOLocalMove(target, MoveDuration).OnComplete(() =>
			{
				if (--left == 0)
				{
					onCompleted.Invoke();
				}
			});
		}
	}
}
