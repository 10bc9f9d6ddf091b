/*
 * Instantiates one SexangleShow per model item at the item's local position under a new
 * "Sexangles" object, then hands the list to the container and the GameStage controller.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameLevelLoader : ElementBehavior<InGame>
{
	[SerializeField]
	private SexangleShow _sexangleShowPrefab;

	public void LoadLevel()
	{
		Transform parent = new GameObject("Sexangles").transform;
		var shows = new List<SexangleShow>();
		foreach (SexangleItem item in Context.Model.SexangleItems)
		{
			SexangleShow show = Object.Instantiate(_sexangleShowPrefab, parent);
			show.transform.localPosition = item.LocalPosition;
			show.Init(item);
			shows.Add(show);
		}

		Context.SexangleContainer.AddAllShow(shows);
		Context.GetController<GameStage>().AddShowsToStage(shows);
	}
}
