/*
 * Toggles music and sound muting when clicked, swapping its mesh between musicMeshes[0] for sound
 * on and musicMeshes[1] for muted, and saves both mute flags to PlayerPrefs. Start and Update keep
 * it near the left screen edge whenever the width changes. Start hides the object until other code
 * activates it. A press counts only if it is released without the pointer leaving the object,
 * because leaving clears wasClicked.
 */
using UnityEngine;

public class MusicButton : MonoBehaviour 
{
	public Mesh[] musicMeshes;
	public Camera gameCamera;
	private bool wasClicked;
	/// <summary>
	/// -1 matches no real width, so the first check in Start always repositions.
	/// </summary>
	private int lastScreenWidth = -1;

	void Start(){
		if(Screen.width != lastScreenWidth)
		{
			Vector3 point2d = gameCamera.WorldToScreenPoint(gameObject.transform.position);
			
			// Keeps the screen height, sets x to one twentieth of the width (96 px on a 1920-wide
			// screen) and places the button 20 units in front of the camera.
			Vector3 newPosition = gameCamera.ScreenToWorldPoint(new Vector3((Screen.width/20f),point2d.y,20f));
			
			lastScreenWidth = Screen.width;
			
			gameObject.transform.position = newPosition;
		}
		if(MusicEffect.isMute)
		{
			gameObject.GetComponent<MeshFilter>().mesh = musicMeshes[1];
		}
		gameObject.SetActive(false);
	}
	
	void Update () 
	{
		if(Screen.width != lastScreenWidth)
		{
			Vector3 point2d = gameCamera.WorldToScreenPoint(gameObject.transform.position);
			
			Vector3 newPosition = gameCamera.ScreenToWorldPoint(new Vector3((Screen.width/20f),point2d.y,20f));
			
			lastScreenWidth = Screen.width;
			
			gameObject.transform.position = newPosition;
		}
	}
	
	public void OnMouseDown()
	{
		wasClicked = true;
		Activate();
	}
	
	public void OnMouseUp()
	{
		if(wasClicked)
		{
			wasClicked = false;
			if(MusicEffect.isMute)
			{
				MusicEffect.isMute = !MusicEffect.isMute;
				SoundEffect.isMute = !SoundEffect.isMute;
				SoundEffect.Play(Sound.boardSnap);
				gameObject.GetComponent<MeshFilter>().mesh = musicMeshes[0];
				MusicEffect.Play(Music.gamemusic);
			}
			else
			{
				SoundEffect.Play(Sound.boardSnap);
				gameObject.GetComponent<MeshFilter>().mesh = musicMeshes[1];
				MusicEffect.isMute = !MusicEffect.isMute;
				SoundEffect.isMute = !SoundEffect.isMute;
				MusicEffect.Stop();
			}
			// Each key stores 1 when muted, the same reading MusicEffect gives MusicOn at load.
			PlayerPrefs.SetInt("MusicOn",MusicEffect.isMute?1:0);
			PlayerPrefs.Save();
			PlayerPrefs.SetInt("SoundOn",SoundEffect.isMute?1:0);
			PlayerPrefs.Save();
		}		
	}

	public void OnMouseEnter()
	{
		if(wasClicked)
		{
			Activate();
		}
	}
	
	public void OnMouseExit()
	{	
		wasClicked = false;
		Deactivate();
	}

    public void Activate()
    {
    }

    public void Deactivate()
    {
    }
}
