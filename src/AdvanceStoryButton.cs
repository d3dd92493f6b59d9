/*
 * Drives a pulsing button, pinned near the right screen edge, that steps the daytime dialogue on.
 * Start places it, starts the ScaleMe pulse and hides it, and Update re-places it when the screen
 * width changes. On release it reads the static GUIDialogScript.storyPart: parts 5, 6, 7, 8 and 10
 * hide the button, reset the part to 0 and hand control to the navigation script, part 16 moves to
 * the night scene, and any other part is incremented.
 */
using UnityEngine;

public class AdvanceStoryButton : MonoBehaviour
{
	public Camera gameCamera;

	public DaylightNavigateScript dNavScript;

	/// <summary>
	/// Set on press and cleared on exit and after a handled release, so a release counts only if
	/// the pointer has not left since the press.
	/// </summary>
	private bool wasClicked;

	private int scaleCounter;

	private bool growing = true;

	private float scaleFactor = 0.007f;

	/// <summary>
	/// -1 can never match a real width, so the first check always places the button.
	/// </summary>
	private int lastScreenWidth = -1;

	public void Start()
	{
		base.InvokeRepeating("ScaleMe", 0.035f, 0.035f);
		if (Screen.width != this.lastScreenWidth)
		{
			Vector3 point2d = this.gameCamera.WorldToScreenPoint(base.gameObject.transform.position);
			// Keeps the current screen y and puts x one fifteenth of the width in from the right
			// edge, 20 units from the camera; at width 1920, x becomes 1920 - 128 = 1792.
			Vector3 newPosition = this.gameCamera.ScreenToWorldPoint(new Vector3(Screen.width - Screen.width / 15f, point2d.y, 20f));
			this.lastScreenWidth = Screen.width;
			base.gameObject.transform.position = newPosition;
		}
		base.gameObject.SetActive(false);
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
			if (GUIDialogScript.storyPart == 5)
			{
				base.gameObject.SetActive(false);
				GUIDialogScript.storyPart = 0;
				this.dNavScript.rotateBack();
			}
			else if (GUIDialogScript.storyPart == 6)
			{
				base.gameObject.SetActive(false);
				GUIDialogScript.storyPart = 0;
				this.dNavScript.startPuzzle();
			}
			else if (GUIDialogScript.storyPart == 7)
			{
				base.gameObject.SetActive(false);
				GUIDialogScript.storyPart = 0;
				this.dNavScript.startPuzzle();
			}
			else if (GUIDialogScript.storyPart == 8)
			{
				base.gameObject.SetActive(false);
				GUIDialogScript.storyPart = 0;
				this.dNavScript.startPuzzle();
			}
			else if (GUIDialogScript.storyPart == 10)
			{
				base.gameObject.SetActive(false);
				GUIDialogScript.storyPart = 0;
				this.dNavScript.startPuzzle();
			}
			else if (GUIDialogScript.storyPart == 16)
			{
				// Before loading NightScene it stores the nav-point and day/night flags and sets
				// skipTitle, which AdvanceStoryButtonNight.Start reads to decide whether to stay
				// visible.
				this.dNavScript.changeToIdle();
				GUIDialogScript.storyPart = 0;
				base.gameObject.SetActive(false);
				PlayerPrefs.SetInt("NavPointOn", 0);
				PlayerPrefs.SetInt("DayOrNight", 1);
				PlayButtonNight.skipTitle = true;
				TransitionManager.Instance.LoadScene("NightScene", true);
			}
			else
			{
				GUIDialogScript.storyPart++;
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
	/// Runs every 0.035 s: each axis grows by 0.007 for ten ticks, then shrinks for ten, a 0.7 s
	/// cycle back to the starting scale.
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
