/*
 * Stays near the left screen edge at one twenty-first of the screen width, repositions whenever
 * the width changes, and starts hidden. A click released over it plays a click sound and asks
 * gameGUI to reshuffle the tiles.
 */
using UnityEngine;

public class RefreshButton : MonoBehaviour 
{	
	public Camera gameCamera;
	public GameGUI gameGUI;
	
	private bool wasClicked;
	private int lastScreenWidth = -1;
	
	void Start(){
		if(Screen.width != lastScreenWidth)
		{
			Vector3 point2d = gameCamera.WorldToScreenPoint(gameObject.transform.position);
			
			// On a 1280-wide screen x is about 61 px; the screen y is kept, and the depth is 20
			// units from the camera.
			Vector3 newPosition = gameCamera.ScreenToWorldPoint(new Vector3((Screen.width/21f),point2d.y,20f));
			
			lastScreenWidth = Screen.width;
			
			gameObject.transform.position = newPosition;
		}
		gameObject.SetActive(false);
	}
	
	void Update () 
	{
		if(Screen.width != lastScreenWidth)
		{
			Vector3 point2d = gameCamera.WorldToScreenPoint(gameObject.transform.position);
			
			Vector3 newPosition = gameCamera.ScreenToWorldPoint(new Vector3((Screen.width/21f),point2d.y,20f));
			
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
			SoundEffect.Play(Sound.boardSnap);
			gameGUI.reshuffleTilePositions();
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
