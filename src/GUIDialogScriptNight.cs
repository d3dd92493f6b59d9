/*
 * Draws the night-time story dialog, using the same screen-height scaling and tag-plus-window
 * layout as the day dialog. It keeps its own static storyPart, which picks the tag text and window
 * in OnGUI and the verse in DoWindow. Part 2 calls changeToTalk on ntNavScript. Part 6 shows a
 * closing caption with no window, and values outside 1 to 6 draw nothing.
 */
using UnityEngine;

public class GUIDialogScriptNight : MonoBehaviour {
	
	public GUISkin guiSkin;
	private Rect instrWindowRect;

	/// <summary>
	/// Only story part 2 calls into this reference.
	/// </summary>
	public NighttimeNavigateScript ntNavScript;

	private const int DEFAULT_SCREEN_HEIGHT = 800;
	private const int DEFAULT_SCREEN_HEIGHT_IPAD3 = 1536;
	private float heightRatio;		
	private Vector2 mScrollPosition;
	private float scaleWidth = 60f;
	
	/// <summary>
	/// Separate from GUIDialogScript.storyPart; setting one does not change the other.
	/// </summary>
	public static int storyPart = 0;
	
	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	}
	
	void OnGUI()
	{
		// Work out the rough scale we need to scale our UI by to compensate
		// from the designed resolution to the users resolution. We need to do this
		// in OnGUI or the screen info wont be up to date.
		//--------------------------------------------------------------------------------
		GUI.skin = this.guiSkin;
	    // At height 800 this gives 80, so the Box font is 26 and the Label font in DoWindow is 25.
	    scaleWidth = Screen.height / 10f;
		
		GUIStyle guiBox = GUI.skin.GetStyle("Box");
		guiBox.fontSize = (int) (scaleWidth/3);
		Rect regionAreaOneLine = new Rect((Screen.width/2) - (scaleWidth*5.5f),
		                       Screen.height -  Screen.height / 3.1f  - scaleWidth,		
		                       scaleWidth*11f, Screen.height / 2.3f);
		Rect regionAreaTwoLines = new Rect((Screen.width/2) - (scaleWidth*5.5f),
		                       Screen.height -  Screen.height / 3.7f  - scaleWidth,		
		                       scaleWidth*11f, Screen.height / 2.6f);
		Rect regionAreaThreeLines = new Rect((Screen.width/2) - (scaleWidth*5.5f),
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth,		
		                       scaleWidth*11f, Screen.height / 3.4f);
		// The same minimum heights as the day dialog: at height 480 the OneLine window grows from
		// 208.7 to 260 and the TwoLines window from 184.6 to 200.
		if (regionAreaThreeLines.height < 140) {
			regionAreaThreeLines.height = 140;
		}
		if (regionAreaTwoLines.height < 200) {
			regionAreaTwoLines.height = 200;
		}
		if (regionAreaOneLine.height < 260) {
			regionAreaOneLine.height = 260;
		}
		
		Rect rectMonkOneLine = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                       Screen.height - Screen.height / 3.1f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMonkTwoLines = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                       Screen.height -  Screen.height / 3.7f - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMonkThreeLines = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMaidenOneLine = new Rect((Screen.width/2) + scaleWidth*2.1f,
		                       Screen.height -  Screen.height / 3.1f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMaidenTwoLines = new Rect((Screen.width/2) + scaleWidth*2.1f,
		                       Screen.height -  Screen.height / 3.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMaidenThreeLines = new Rect((Screen.width/2) + scaleWidth*2.1f,
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMonkOneLineTranslate = new Rect((Screen.width/2) - scaleWidth*5.1f,
		                       Screen.height -  Screen.height / 3.1f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		Rect rectMonkTwoLinesTranslate = new Rect((Screen.width/2) - scaleWidth*5.1f,
		                       Screen.height -  Screen.height / 3.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		Rect rectMonkThreeLinesTranslate = new Rect((Screen.width/2) - scaleWidth*5.1f,
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		
		// The two Screen.height terms cancel, so the caption's top is scaleWidth/4 from the top of
		// the screen: at 1280 by 800 it is 240 by 128 at x = 520, y = 20.
		Rect rectEndText = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                            Screen.height - (Screen.height - scaleWidth/4) ,
		                            scaleWidth*3f, scaleWidth * 1.6f);
		
		// Only one case runs per pass, so window ID 0 is reused; parts 3 to 5 all place their tag
		// at the left Translate position above the TwoLines window.
		switch (storyPart)
		{  
		case 1: 
			GUILayout.BeginArea(rectMaidenOneLine);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaOneLine, DoWindow, "");
			break;	
		
		case 2: 
			// Called on every OnGUI pass while storyPart is 2, not only when the part begins.
			ntNavScript.changeToTalk();
			GUILayout.BeginArea(rectMonkOneLine);
			GUILayout.Box("MAIDEN");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaOneLine, DoWindow, "");
			break;
		
		case 3: 
			GUILayout.BeginArea(rectMonkTwoLinesTranslate);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");
			break;
		
		// Parts 4 and 5 share the same tag text and layout; only the verse in DoWindow differs.
		case 4: 
		case 5: 
			GUILayout.BeginArea(rectMonkTwoLinesTranslate);
			GUILayout.Box("TRUE LOVE");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");
			break;

		// No window is opened here, so DoWindow is never called for part 6 and has no case for it.
		case 6: 
			GUILayout.BeginArea(rectEndText);
			GUILayout.Box("The End");
			GUILayout.EndArea();
			break;
		}		
	}
	
	/// <summary>
	/// Content callback for GUI.Window; windowID is unused, and the font size depends on scaleWidth
	/// having already been set in OnGUI.
	/// </summary>
	void DoWindow (int windowID) 
	{
		GUILayout.BeginVertical();	
		GUIStyle guiLabel = GUI.skin.GetStyle("Label");
		guiLabel.fontSize = (int) (scaleWidth/3.2f);
		switch (storyPart)
		{
		case 1:
			GUILayout.Label("Awake! -the heavens look bright, my dear!");
			GUILayout.Label("  'Tis never too late for delight, my dear!");
			GUILayout.Label("  And the best of all ways");
			GUILayout.Label("  To lengthen our days,");
			GUILayout.Label("  Is to steal a few hours from the night, my dear!");
			break;
		case 2:
			GUILayout.Label("How sweetly does the moon-beam smile");
			GUILayout.Label("  Tonight upon this leafy isle!");
			GUILayout.Label("  Oh! had we some bright little isle of our own,");
			GUILayout.Label("  In a blue summer ocean, far off and alone,");
			GUILayout.Label("  Where a leaf never dies in the still blooming bowers,");
			GUILayout.Label("  And the bee banquets through a whole year of flowers.");
			break;
		case 3:
			GUILayout.Label("Is this one of those rainbow dreams,");
			GUILayout.Label("  Half light, half shade, with fancy beams");
			GUILayout.Label("  Paint on the fleeting mists that roll,");
			GUILayout.Label("  In trance or slumber, round the soul?");
			break;
		case 4:	
			GUILayout.Label("There's a bliss beyond all that the minstrel has told,");
			GUILayout.Label("  When two, that are linked in one heavenly tie.");
			GUILayout.Label("  With heart never changing, and brow never cold.");
			GUILayout.Label("  Love on through all ills, and love on till they die!");
			break;
		case 5:
			GUILayout.Label("One hour of a passion so sacred is worth");
			GUILayout.Label("  Whole ages of heartless and wandering bliss;");
			GUILayout.Label("  And O, if there be an Elysium on earth,");
			GUILayout.Label("  It is this, it is this.");
			break;	
		}
		
		
		GUILayout.EndVertical();
	}
}
