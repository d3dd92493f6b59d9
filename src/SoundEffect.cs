using UnityEngine;

public enum Sound
{
	ButtonClick,
	Collection,
	boardSnap,
	button
}

/// <summary>
/// Persistent sound player made on first use and kept across scene loads; each sound plays the clip
/// Audio/&lt;name&gt; once.
/// </summary>
public class SoundEffect : MonoBehaviour 
{
	public static bool isMute = false;
	public AudioSource _audio;

	private static SoundEffect instance;

	public static SoundEffect Instance
	{
		get
		{
			if (instance == null)
			{
				isMute = PlayerPrefs.GetInt("SoundOn", 0) == 1;
				GameObject soundEffect = new GameObject("SoundEffect");
				instance = soundEffect.AddComponent<SoundEffect>();
				instance._audio = soundEffect.AddComponent<AudioSource>();
				DontDestroyOnLoad(soundEffect);
			}
			return instance;
		}
	}

	public static void Play(Sound soundName)
	{
		if(Instance != null && !isMute)
		{
			Instance._audio.clip = (AudioClip)Resources.Load("Audio/" + soundName);
			Instance._audio.Play();
		}
	}
}
