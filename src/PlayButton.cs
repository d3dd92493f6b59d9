/*
 * Pulses its own scale while the title is shown. A click released over it plays a click sound,
 * starts day story part 1 and removes the title objects. Holding the press longer than 5 s before
 * release also resets saved progress.
 */
using UnityEngine;

public class PlayButton : MonoBehaviour 
{
	public GameObject titleObjects;
	public GameObject advanceStoryButton;
	private bool wasClicked;
	private int scaleCounter = 0;
	private float downTime;
	
	private bool growing = true;
	
	private float scaleFactor = .03f;
	
	// Use this for initialization
	
	public void Start()
	{
		InvokeRepeating("ScaleMe",.035f,.035f);
	}
	
	public void OnMouseDown()
	{
		wasClicked = true;
		Activate();
		downTime = Time.time;
	}
	
	public void OnMouseUp()
	{
		if(wasClicked)
		{
			// A hold of more than 5 s clears NavPointOn and DayOrNight, so the saved point index
			// starts over at 0.
			if(Time.time - downTime > 5)
			{
				PlayerPrefs.SetInt("NavPointOn",0);
				PlayerPrefs.SetInt("DayOrNight",0);
				PlayerPrefs.Save();
			}
			wasClicked = false;
			SoundEffect.Play(Sound.boardSnap);
			GUIDialogScript.storyPart = 1;
			advanceStoryButton.SetActive(true);
			CancelInvoke("ScaleMe");
			Destroy(titleObjects,.05f);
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
	
	void ScaleMe()
	{
		if(growing)
		{
			// Ten growth steps of 0.03 add 0.3 to each axis and ten shrink steps remove it again,
			// giving one full pulse every 20 ticks of 0.035 s, or 0.7 s.
			this.gameObject.transform.localScale += new Vector3(scaleFactor,scaleFactor,scaleFactor);
			scaleCounter = scaleCounter + 1;
			if(scaleCounter == 10)
			{
				growing = false;	
			}
		}
		else
		{
			this.gameObject.transform.localScale -= new Vector3(scaleFactor,scaleFactor,scaleFactor);
			scaleCounter = scaleCounter - 1;
			if(scaleCounter == 0)
			{
				growing = true;	
			}
		}
	}
}
