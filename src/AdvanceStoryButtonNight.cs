/*
 * Night-scene counterpart of the daytime advance button, with the same right-edge placement, width
 * tracking and ScaleMe pulse, but stepping GUIDialogScriptNight.storyPart instead. Start hides it
 * unless PlayButtonNight.skipTitle is set. On release, part 2 hides it, resets to 0 and rotates
 * the navigation back, part 3 does the same but starts the puzzle, part 5 swaps the music button
 * for the home button, and other parts increment.
 */
using UnityEngine;

public class AdvanceStoryButtonNight : MonoBehaviour
{
	public Camera gameCamera;

	public NighttimeNavigateScript ntNavScript;

	public GameObject musicButton;

	public GameObject homeButton;

	private bool wasClicked;

	private int scaleCounter;

	private bool growing = true;

	private float scaleFactor = 0.007f;

	private int lastScreenWidth = -1;

	public void Start()
	{
		base.InvokeRepeating("ScaleMe", 0.035f, 0.035f);
		if (Screen.width != this.lastScreenWidth)
		{
			Vector3 point2d = this.gameCamera.WorldToScreenPoint(base.gameObject.transform.position);
			// x sits one fifteenth of the width in from the right edge, 20 units from the camera,
			// with the current screen y kept.
			Vector3 newPosition = this.gameCamera.ScreenToWorldPoint(new Vector3(Screen.width - Screen.width / 15f, point2d.y, 20f));
			this.lastScreenWidth = Screen.width;
			base.gameObject.transform.position = newPosition;
		}
		if (!PlayButtonNight.skipTitle)
		{
			base.gameObject.SetActive(false);
		}
	}

	public void Update()
	{
		if (Screen.width != this.lastScreenWidth)
		{
			Vector3 point2d = this.gameCamera.WorldToScreenPoint(base.gameObject.transform.position);
			Vector3 newPosition = this.gameCamera.ScreenToWorldPoint(new Vector3(Screen.width - Screen.width / 15f, point2d.y, 20f));
			this.lastScreenWidth = Screen.width;
			base.gameObject.transform.position = newPosition;
		}
	}

	public void OnMouseDown()
	{
		this.wasClicked = true;
		this.Activate();
	}

	public void OnMouseUp()
	{
		if (this.wasClicked)
		{
			if (GUIDialogScriptNight.storyPart == 2)
			{
				base.gameObject.SetActive(false);
				GUIDialogScriptNight.storyPart = 0;
				this.ntNavScript.rotateBack();
			}
			else if (GUIDialogScriptNight.storyPart == 3)
			{
				base.gameObject.SetActive(false);
				GUIDialogScriptNight.storyPart = 0;
				this.ntNavScript.startPuzzle();
			}
			else if (GUIDialogScriptNight.storyPart == 5)
			{
				// Unlike parts 2 and 3, the part is set to 6 rather than reset to 0, and no
				// navigation call is made.
				GUIDialogScriptNight.storyPart = 6;
				base.gameObject.SetActive(false);
				this.musicButton.SetActive(false);
				this.homeButton.SetActive(true);
			}
			else
			{
				GUIDialogScriptNight.storyPart++;
			}
			this.wasClicked = false;
			SoundEffect.Play(Sound.ButtonClick);
		}
	}

	public void OnMouseEnter()
	{
		if (this.wasClicked)
		{
			this.Activate();
		}
	}

	public void OnMouseExit()
	{
		this.wasClicked = false;
		this.Deactivate();
	}

	public void Activate()
	{
	}

	public void Deactivate()
	{
	}

	/// <summary>
	/// Pulse every 0.035 s: ten steps of +0.007 per axis, then ten of -0.007.
	/// </summary>
	private void ScaleMe()
	{
		if (this.growing)
		{
			base.gameObject.transform.localScale += new Vector3(this.scaleFactor, this.scaleFactor, this.scaleFactor);
			this.scaleCounter++;
			if (this.scaleCounter == 10)
			{
				this.growing = false;
			}
		}
		else
		{
			base.gameObject.transform.localScale -= new Vector3(this.scaleFactor, this.scaleFactor, this.scaleFactor);
			this.scaleCounter--;
			if (this.scaleCounter == 0)
			{
				this.growing = true;
			}
		}
	}
}
