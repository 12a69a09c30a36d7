using UnityEngine;

public class SoundBackgroundManager : MonoBehaviour
{
	public static SoundBackgroundManager instance;

	public AudioClip[] clips;
	public AudioSource audioSource;

	void Awake()
	{
		instance = this;
	}

	/// <summary>
	/// Plays clips[index]: 1 when the level starts, 2 when the boss comes.
	/// </summary>
	public static void SetAudioClip(int index)
	{
		instance.audioSource.clip = instance.clips[index];
		instance.audioSource.Play();
	}
}
