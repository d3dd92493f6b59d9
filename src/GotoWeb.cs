/*
 * Plays the button sound and opens a web page in the system browser when a press starts and ends
 * on this object; leaving it before release cancels the click.
 */
using UnityEngine;

public class GotoWeb : MonoBehaviour {

	private bool wasClicked;
	public GameObject moreGamesRequestor;
	public void Start () {
	}
	
	public void Update () {}
	
	public void OnMouseDown()
	{
		wasClicked = true;
		Activate();
	}
	
	public void OnMouseUp()
	{
		if (wasClicked)
		{
			wasClicked = false;
			
			SoundEffect.Play(Sound.button);
			
			Application.OpenURL("http://www.gamestudio.example/index.php/products/win8apps");
		}
	}
	
	public void OnMouseEnter()
	{
		if (wasClicked)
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
