/*
 * Plays the level's biscuit, candy and win sounds by passing the clips set in the inspector to the
 * shared AudioManager singleton.
 */
using UnityEngine;

public class InGameAudio : ElementBehavior<InGame>
{
	[SerializeField]
	private AudioClip _usingBiscuitClip;

	[SerializeField]
	private AudioClip _usingCandyClip;

	[SerializeField]
	private AudioClip _winLevelClip;

	public void PlayUsingBiscuit()
	{
		MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_usingBiscuitClip);
	}

	public void PlayUsingCandy()
	{
		MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_usingCandyClip);
	}

	public void PlayWinLevelAudio()
	{
		MonoSingleton<AudioManager>.Instance.PlaySoundEffect(_winLevelClip);
	}
}
