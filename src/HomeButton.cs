/*
 * Pulsing button: a press released on it plays the button sound, sets the NavPointOn and
 * DayOrNight preferences to 0, hides itself and loads MainScene through TransitionManager.
 */
using UnityEngine;

public class HomeButton : MonoBehaviour {

	private bool wasClicked;
		
	private int scaleCounter;
	private bool growing = true;
	private float scaleFactor=.01f;
	
	public void Start()
	{
		// Every 0.035 s ScaleMe adds 0.01 for ten ticks, then removes it for ten, so each pulse
		// lasts 20 ticks (0.7 s) and peaks 0.1 above the starting scale.
		InvokeRepeating("ScaleMe", .035f, .035f);
		gameObject.SetActive(false);
	}
	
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
			PlayerPrefs.SetInt("NavPointOn",0);
			PlayerPrefs.SetInt("DayOrNight",0);
			gameObject.SetActive(false);
			TransitionManager.Instance.LoadScene("MainScene", true);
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
	
	void ScaleMe()
	{
		if(growing){
			gameObject.transform.localScale += new Vector3(scaleFactor,scaleFactor,scaleFactor);
			scaleCounter ++;
			if(scaleCounter == 10)	growing = false;
		}
		else{
			gameObject.transform.localScale -= new Vector3(scaleFactor,scaleFactor,scaleFactor);
			scaleCounter --;
			if(scaleCounter == 0)	growing = true;
		}
		
	}
}
