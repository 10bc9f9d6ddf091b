/*
 * Keeps one level's play state: the level data, the SexangleItems that Reset rebuilds from it, and
 * the words already handed out. Reset has to run before the other methods, which read
 * SexangleItems. GetAllNeedDisplayWord hands out each newly connected word once and freezes its
 * items. IsAllWordCompleted compares the number of handed-out words with the level's word list.
 */
using System.Collections.Generic;
using UnityEngine;

public class InGameModel
{
	private readonly List<string> _returnedWords = new List<string>();

	public bool WhetherToPassTheCurrentLevel;

	public System.Action OnPickupSexangle = () => { };

	public System.Action OnDragSexangleComplete = () => { };

	public LevelData CurrentLevelData
	{
		get;
		private set;
	}

	public List<SexangleItem> SexangleItems
	{
		get;
		private set;
	}

	public bool IsAllWordCompleted
	{
		get { return _returnedWords.Count >= CurrentLevelData.ContainWordList.Count; }
	}

	public InGameModel(LevelData data)
	{
		CurrentLevelData = data;
	}

	public void Reset()
	{
		SexangleItems = new List<SexangleItem>();
		foreach (SexangleData data in CurrentLevelData.SexangleDatas)
		{
			SexangleItems.Add(new SexangleItem(data));
		}
		_returnedWords.Clear();
		WhetherToPassTheCurrentLevel = false;
	}

	public void RandomLocation()
	{
		var origins = new List<Vector2>();
		for (int i = 0; i < SexangleItems.Count; i++)
		{
			origins.Add(SexangleItems[i].Data.PlayStageOriginPosition);
		}

		// Fisher–Yates shuffle: the items trade places among the level's own start positions. The
		// bound is i + 1 because the int Random.Range excludes its upper bound.
		for (int i = origins.Count - 1; i > 0; i--)
		{
			int j = Random.Range(0, i + 1);
			Vector2 temp = origins[i];
			origins[i] = origins[j];
			origins[j] = temp;
		}

		for (int i = 0; i < SexangleItems.Count; i++)
		{
			SexangleItems[i].LocalPosition = origins[i];
		}
	}

	public List<string> GetAllNeedDisplayWord()
	{
		var words = new List<string>();
		foreach (string word in CurrentLevelData.ContainWordList)
		{
			if (_returnedWords.Contains(word) || !SexangleHelper.IsWordConnectSuccess(SexangleItems, word))
			{
				continue;
			}

			_returnedWords.Add(word);
			words.Add(word);
			foreach (SexangleItem item in SexangleHelper.FindCombineWordItems(SexangleItems, word))
			{
				item.IsFreeze = true;
			}
		}
		return words;
	}

	public string RandomGetNotCompletedWord()
	{
		var words = new List<string>();
		foreach (string word in CurrentLevelData.ContainWordList)
		{
			if (!_returnedWords.Contains(word))
			{
				words.Add(word);
			}
		}
		// Needs a word not yet handed out; with none left, the list is empty and indexing it
		// throws.
		return words[Random.Range(0, words.Count)];
	}
}
