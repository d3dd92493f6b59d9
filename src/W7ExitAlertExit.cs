/*
 * Escape toggles a full-screen exit prompt, drawn only in the Windows 7 variant, with a back
 * button and a quit button.
 */
using UnityEngine;

public class W7ExitAlertExit : MonoBehaviour {
	
	public Texture backgroundPrompt;
	public GUISkin guiskin;
	
	public Texture exitButtonTexture;
	public static bool showingExit = false;

	// Use this for initialization
	void Start () {
		showingExit = false;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.Escape))
		{
			showingExit = !showingExit;
		}
	}
	
	void OnGUI()
	{
		// Button rectangles are laid out for 1920×1080 and then scaled; on 1280×720 the back
		// button sits at about (462, 359) and is 79 px square.
		float xScale = Screen.width / 1920f;
		float yScale = Screen.height / 1080f;
		if(GamePlay.otherversion == OtherVersion.Windows7)
		{
			GUI.depth = -50;
			GUI.skin = guiskin;
			if(showingExit)
			{
				GUI.DrawTexture(new Rect(0,0,Screen.width, Screen.height), backgroundPrompt,ScaleMode.StretchToFill);
				if(GUI.Button(new Rect(693f * xScale,538f * yScale,118f * xScale,118f * yScale),string.Empty,"back_button"))
				{
					showingExit = false;
				}
				if(GUI.Button(new Rect(1115f * xScale,538f * yScale,118f * xScale, 118f * yScale),string.Empty,"confirm_button"))
				{
					Application.Quit();
				}
				// Drawn after the two buttons, this full-screen button takes clicks that land
				// anywhere else and does nothing with them.
				if(GUI.Button(new Rect(0,0,Screen.width, Screen.height),string.Empty, "trans_button"))
				{
				}
			}
		}
	}
}
