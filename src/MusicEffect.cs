/*
 * Plays the background music from one persistent object, created on demand from the MusicEffect
 * resource prefab. Play starts the GameMusic coroutine, which loads one of four clips chosen by
 * the SongOn preference and plays it once without looping. When a clip ends and music is not
 * muted, Update advances SongOn and starts the next clip, so the four tracks cycle. The static
 * isMute flag, read from MusicOn, is checked before every call that starts playback.
 */
using UnityEngine;
using System.Collections;

public enum Music
{
	none,
	gamemusic
}

public class MusicEffect : MonoBehaviour 
{
	public static bool isMute = false;
	private static float timeOfSound;
	public AudioSource _audio;

	public Music _lastMusic;

	private static MusicEffect instance;

	public static MusicEffect Instance
	{
		get
		{
			// The object is looked up by name on each access, and the prefab is instantiated,
			// named and cached only when none is found; renaming the object would therefore make a
			// further copy on the next access.
			GameObject musicEffect = GameObject.Find("MusicEffect");
			if (musicEffect == null)
			{
				isMute = PlayerPrefs.GetInt("MusicOn", 0) == 1;
				musicEffect = (GameObject)Object.Instantiate(Resources.Load("MusicEffect"));
				musicEffect.name = "MusicEffect";
				musicEffect.transform.localPosition = new Vector3(0,0,0);
				
				instance = musicEffect.GetComponent<MusicEffect>();
				instance._audio = musicEffect.GetComponent<AudioSource>();
				
				// make it persistant between scenes
				DontDestroyOnLoad(instance.gameObject);
			}
			return instance;
		}
	}

    private void Awake()
    {
        isMute = PlayerPrefs.GetInt("MusicOn", 0) == 1;
    }

	void Update () 
	{
		if(instance != null && !isMute && _audio != null && !_audio.isPlaying)
		{
			int song = PlayerPrefs.GetInt("SongOn",0);
			song = song + 1;
			// Cycles 0 to 3: a stored 3 becomes 4 and wraps to 0.
			if(song > 3)
				song = 0;
			PlayerPrefs.SetInt("SongOn", song);
			StartCoroutine(GameMusic());
		}
	}
	
	public static float Play(Music musicName)
	{
		if(Instance != null)
		{
			// Asking for the track that is already playing returns at once instead of restarting
			// it.
			if(!isMute && Instance._audio.isPlaying && Instance._lastMusic == musicName)
			{
				return timeOfSound;
			}
			
			Instance._lastMusic = musicName;
			if(!isMute)
				Instance._audio.Stop();
			switch(musicName)
			{
			case Music.gamemusic:
				Instance.StartCoroutine(Instance.GameMusic());
				break;
			}
		}
		return timeOfSound;
	}
	
	public static void Stop()
	{
		if(MusicEffect.Instance._audio != null)
			MusicEffect.Instance._audio.Stop();
	}

    IEnumerator GameMusic()
    {
        if (!Instance._audio.isPlaying)
        {
            string strMusicFile = "Audio/gamemusic1";
            switch (PlayerPrefs.GetInt("SongOn", 0))
            {
                case 0:
                    strMusicFile = "Audio/gamemusic1";
                    break;

                case 1:
                    strMusicFile = "Audio/gamemusic2";
                    break;

                case 2:
                    strMusicFile = "Audio/gamemusic3";
                    break;

                case 3:
                    strMusicFile = "Audio/gamemusic4";
                    break;
            }
            _audio.clip = (AudioClip)Resources.Load(strMusicFile);
            // With looping off, the clip stops at its end, and Update then moves on to the next
            // track.
            _audio.loop = false;
            _audio.volume = .3f;
            _audio.bypassEffects = false;
            _audio.ignoreListenerVolume = true;
            _audio.dopplerLevel = 0;
            _audio.rolloffMode = AudioRolloffMode.Linear;
            _audio.velocityUpdateMode = AudioVelocityUpdateMode.Fixed;
            if (!isMute)
                _audio.Play();

            yield return new WaitForSeconds(timeOfSound);
        }
    }
}
