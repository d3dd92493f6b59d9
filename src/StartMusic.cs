/*
 * On load, marks GameGUI started, stores the free-version flag and starts the music.
 */
using UnityEngine;

public class StartMusic : MonoBehaviour 
{
	// Use this for initialization
	void Awake () 
	{
		GameGUI.started = true;
		GameGUI.isFree = GamePlay.version == Version.Free;
		MusicEffect.Play(Music.gamemusic);
	}
}
