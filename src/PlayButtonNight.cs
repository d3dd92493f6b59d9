/*
 * Night-scene variant of the title button. The static skipTitle flag lets Start go straight to
 * night story part 1 and drop the title; otherwise the button pulses until clicked. A click
 * released over it starts night story part 1, while a hold longer than 5 s instead resets saved
 * progress and loads MainScene.
 */
using UnityEngine;

public class PlayButtonNight : MonoBehaviour 
{
	public GameObject titleObjects;
	public GameObject advanceStoryButton;
	
	/// <summary>
	/// Being static, it keeps its value across scene loads until other code changes it.
	/// </summary>
	public static bool skipTitle = false;
	
	private bool wasClicked;
	private int scaleCounter = 0;
	
	private float downTime;
	
	private bool growing = true;
	
	private float scaleFactor = .03f;
	
	// Use this for initialization
	
	public void Start()
	{
		if(skipTitle)
		{
			GUIDialogScriptNight.storyPart = 1;
			advanceStoryButton.SetActive(true);
			Destroy(titleObjects);
		}
		else
		{
			InvokeRepeating("ScaleMe",.035f,.035f);
		}
	}
	
	public void Update()
	{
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
			if(Time.time - downTime > 5)
			{
				PlayerPrefs.SetInt("NavPointOn",0);
				PlayerPrefs.SetInt("DayOrNight",0);
				PlayerPrefs.Save();
				// Returns here so the story is not started while the scene is being replaced.
				TransitionManager.Instance.LoadScene("MainScene", true);
				return;
			}
			wasClicked = false;
			SoundEffect.Play(Sound.boardSnap);
			GUIDialogScriptNight.storyPart = 1;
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
			this.gameObject.transform.localScale += new Vector3(scaleFactor,scaleFactor,scaleFactor);
			scaleCounter = scaleCounter + 1;
			// Same pulse as the day button: ten steps of 0.03 up, then ten down.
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
