/*
 * Draws the day-time story dialog with Unity's immediate-mode GUI. On every OnGUI pass it sizes
 * all elements from the current screen height and picks one name tag and one text window from the
 * static storyPart. It then opens that window with DoWindow as the content callback. DoWindow
 * switches on the same storyPart to lay out the matching verse, so both must see the same value
 * within a pass. Parts 2, 5 and 15 also call changeToTalk or changeToIdle on dNavScript, and
 * values outside 1 to 16 draw nothing.
 */
using UnityEngine;

public class GUIDialogScript : MonoBehaviour {
	
	/// <summary>
	/// Assigned to GUI.skin at the start of every OnGUI pass; the Box and Label font sizes set
	/// later are written into this skin's styles, so they carry over between passes.
	/// </summary>
	public GUISkin guiSkin;
	private Rect instrWindowRect;
	/// <summary>
	/// Only story parts 2, 5 and 15 call into this reference, so it must be assigned before any of
	/// those parts is reached.
	/// </summary>
	public DaylightNavigateScript dNavScript;

	private const int DEFAULT_SCREEN_HEIGHT = 800;
	private const int DEFAULT_SCREEN_HEIGHT_IPAD3 = 1536;
	private float heightRatio;		
	private Vector2 mScrollPosition;
	/// <summary>
	/// Recomputed as one tenth of the screen height on every OnGUI pass, so the initial 60 only
	/// holds before the first pass; every rect and both font sizes are multiples of it.
	/// </summary>
	private float scaleWidth = 60f;
	
	/// <summary>
	/// Static, so it is shared by all instances and set from outside this class; it drives both the
	/// name tag chosen in OnGUI and the verse chosen in DoWindow.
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
	    // Example: an 800-pixel-high screen gives scaleWidth 80, so the Box font below becomes
	    // (int)(80/3) = 26.
	    scaleWidth = Screen.height / 10f;
		
		GUIStyle guiBox = GUI.skin.GetStyle("Box");
		guiBox.fontSize = (int) (scaleWidth/3);
		// The three window rects share a centred width of 11 scaleWidth (880 wide at x = 640 - 440
		// = 200 on a 1280 by 800 screen) and differ in top and height: OneLine starts at 800 -
		// 258.1 - 80 = 461.9 and is 347.8 tall, TwoLines starts at 504.2, ThreeLines at 549.8 and
		// is 235.3 tall.
		Rect regionAreaOneLine = new Rect((Screen.width/2) - (scaleWidth*5.5f),
		                       Screen.height -  Screen.height / 3.1f  - scaleWidth,		
		                       scaleWidth*11f, Screen.height / 2.3f);
		Rect regionAreaTwoLines = new Rect((Screen.width/2) - (scaleWidth*5.5f),
		                       Screen.height -  Screen.height / 3.7f  - scaleWidth,		
		                       scaleWidth*11f, Screen.height / 2.6f);
		Rect regionAreaThreeLines = new Rect((Screen.width/2) - (scaleWidth*5.5f),
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth,		
		                       scaleWidth*11f, Screen.height / 3.4f);
		// Minimum heights for short screens: at height 480 the OneLine height of 208.7 is raised
		// to 260, the TwoLines 184.6 becomes 200, and the ThreeLines 141.2 is kept; only the
		// height changes, not the top.
		if (regionAreaThreeLines.height < 140) {
			regionAreaThreeLines.height = 140;
		}
		if (regionAreaTwoLines.height < 200) {
			regionAreaTwoLines.height = 200;
		}
		if (regionAreaOneLine.height < 260) {
			regionAreaOneLine.height = 260;
		}
		
		// Each name-tag rect is 3 by 1.6 scaleWidth and starts 0.3 scaleWidth above the top of the
		// window with the same divisor, so it overlaps the window's upper edge; at 1280 by 800
		// this centred tag is 240 by 128 at x = 640 - 120 = 520, 24 pixels above the window.
		Rect rectMonkOneLine = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                       Screen.height - Screen.height / 3.1f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMonkTwoLines = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                       Screen.height -  Screen.height / 3.7f - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMonkThreeLines = new Rect((Screen.width/2) - scaleWidth*1.5f,
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		// These rects start 2.1 scaleWidth right of centre, x = 808 at 1280 by 800.
		Rect rectMaidenOneLine = new Rect((Screen.width/2) + scaleWidth*2.1f,
		                       Screen.height -  Screen.height / 3.1f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMaidenTwoLines = new Rect((Screen.width/2) + scaleWidth*2.1f,
		                       Screen.height -  Screen.height / 3.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		Rect rectMaidenThreeLines = new Rect((Screen.width/2) + scaleWidth*2.1f,
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		// The Translate rects start 5.1 scaleWidth left of centre, x = 232 at 1280 by 800, just
		// inside the window's left edge at 200.
		Rect rectMonkOneLineTranslate = new Rect((Screen.width/2) - scaleWidth*5.1f,
		                       Screen.height -  Screen.height / 3.1f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		Rect rectMonkTwoLinesTranslate = new Rect((Screen.width/2) - scaleWidth*5.1f,
		                       Screen.height -  Screen.height / 3.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		Rect rectMonkThreeLinesTranslate = new Rect((Screen.width/2) - scaleWidth*5.1f,
		                       Screen.height -  Screen.height / 4.7f  - scaleWidth * 1.3f,		
		                       scaleWidth*3f, scaleWidth * 1.6f);
		
		// Exactly one case runs per pass, so every case can reuse window ID 0; each draws its tag
		// in a GUILayout area first and then opens the window sized for that part.
		switch (storyPart)
		{  
		case 1: 
			GUILayout.BeginArea(rectMaidenOneLine);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaOneLine, DoWindow, "");
			break;	
		
		case 2: 
			// This runs on every OnGUI pass while storyPart is 2, not once when the part begins;
			// the same holds for the calls in parts 5 and 15.
			dNavScript.changeToTalk();
			GUILayout.BeginArea(rectMonkOneLine);
			GUILayout.Box("MAIDEN");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaOneLine, DoWindow, "");
			break;
		
		// Parts 3 and 4 share tag position and window size; only DoWindow's verse tells them
		// apart, as with 9 and 10 and with 11 to 14.
		case 3: 
		case 4: 
			GUILayout.BeginArea(rectMonkTwoLines);
			GUILayout.Box("MAIDEN");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");
			break;
		
		
		case 5: 
			dNavScript.changeToIdle();
			GUILayout.BeginArea(rectMaidenTwoLines);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");
			break;
		
		case 6: 
			GUILayout.BeginArea(rectMaidenThreeLines);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaThreeLines, DoWindow, "");
			break;
		// Part 7 is the only part that puts its tag at the left Translate position above the
		// ThreeLines window.
		case 7: 
			GUILayout.BeginArea(rectMonkThreeLinesTranslate);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaThreeLines, DoWindow, "");
			break;
		case 8: 
			GUILayout.BeginArea(rectMaidenThreeLines);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaThreeLines, DoWindow, "");
			break;
		
		
		case 9: 
		case 10: 
			GUILayout.BeginArea(rectMaidenTwoLines);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");
			break;
		
		case 11: 
		case 12: 
		case 13: 
		case 14: 
			GUILayout.BeginArea(rectMonkTwoLinesTranslate);
			GUILayout.Box("MONK");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");		
			break;
		
		case 15: 
			dNavScript.changeToTalk();
			GUILayout.BeginArea(rectMonkTwoLines);
			GUILayout.Box("MAIDEN");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaTwoLines, DoWindow, "");		
			break;
		case 16: 
			GUILayout.BeginArea(rectMonkOneLine);
			GUILayout.Box("MAIDEN");
			GUILayout.EndArea();
			instrWindowRect = GUI.Window(0, regionAreaOneLine, DoWindow, "");
			break;
		}
	
	}
	
	/// <summary>
	/// Content callback handed to GUI.Window; windowID is not read. It uses the scaleWidth that
	/// OnGUI has already set, giving a Label font of (int)(80/3.2) = 25 at height 800, and stacks
	/// the verse for the current storyPart in one vertical group.
	/// </summary>
	void DoWindow (int windowID) 
	{
		GUILayout.BeginVertical();	
		GUIStyle guiLabel = GUI.skin.GetStyle("Label");
		guiLabel.fontSize = (int) (scaleWidth/3.2f);
		switch (storyPart)
		{
		// Parts 1 and 2 have six lines each, and OnGUI gives them the tallest window rect.
		case 1:
			GUILayout.Label("The forbidden love planted his kiss,");
			GUILayout.Label("  And the young maiden was filled with bliss.");
			GUILayout.Label("  While mantling on the maiden's cheek,");
			GUILayout.Label("  Young roses kindled into thought.");
			GUILayout.Label("  And when once the young heart of a maiden is stolen,");
			GUILayout.Label("  The maiden herself will steal after it soon.");
			break;
		case 2:
			GUILayout.Label("Blest power of sunshine! -genial day,");
			GUILayout.Label("  What balm, what life is in thy ray!");
			GUILayout.Label("  To feel there is such real bliss,");
			GUILayout.Label("  That had the world no joy but this,");
			GUILayout.Label("  To walk in sunshine calm and sweet,");
			GUILayout.Label("  I must this day my true love meet.");
			break;
		case 3:
			GUILayout.Label("Whose humor, as cheerful as the firefly's light,");
			GUILayout.Label("  Played round every subject, and shone as it played;");
			GUILayout.Label("  Whose wit, in the combat, as gentle as bright,");
			GUILayout.Label("  Ne'er carried a heart-stain away on its blade;");
			break;
		case 4:
			GUILayout.Label("Whose eloquence -brightening whatever it tried,");
			GUILayout.Label("  Whether reason or fancy, the joyful or grave;");
			GUILayout.Label("  Was as rapid, as deep, and as brilliant a tide,");
			GUILayout.Label("  As ever bore freedom aloft on its wave!");
			break;
		case 5:
			GUILayout.Label("Many are the obstacles on your trail,");
			GUILayout.Label("  Defeat them all you must not fail.");
			GUILayout.Label("  Destiny is what historians will say,");
			GUILayout.Label("  But even for destiny you must pay.");
			break;
		case 6:
			GUILayout.Label("Find the tiles that are the same,");
			GUILayout.Label("  Match them up to win the game.");
			break;
		case 7:
			GUILayout.Label("If a tile is blocked on both left and right,");
			GUILayout.Label("  You cannot remove it no matter your might.");
			break;
		case 8:
			GUILayout.Label("If a tile is blocked at all from above,");
			GUILayout.Label("  You cannot remove it no matter your love.");
			break;
		case 9:
			GUILayout.Label("How blithe upon thy breezy cliffs");
			GUILayout.Label("  At sunny morn I've stood,");
			GUILayout.Label("  With heart as bounding as the skiffs");
			GUILayout.Label("  That danced along thy flood;");
			break;
		case 10:
			GUILayout.Label("Or, when the western wave grew bright");
			GUILayout.Label("  With daylight's parting wing,");
			GUILayout.Label("  Have sought that Eden in its light");
			GUILayout.Label("  Which dreaming poets sing.");
			break;
		case 11:
			GUILayout.Label("He, who adores thee, these words has spoken,");
			GUILayout.Label("  The dungeon's chains had bound me;");
			GUILayout.Label("  Those gloomy chains are now broken!");
			GUILayout.Label("  And by midnight I will be with thee.");
			break;
		case 12:
			GUILayout.Label("There is not in the wide world a valley so sweet");
			GUILayout.Label("  As the vale in whose bosom we shall meet;");
			GUILayout.Label("  Meet me at midnight and we shall depart,");
			GUILayout.Label("  In the bloom of that valley join my heart.");
			break;
		case 13:
			GUILayout.Label("I want to see those smiling eyes,");
			GUILayout.Label("  So full of hope, and joy, and light,");
			GUILayout.Label("  As if no cloud could ever rise,");
			GUILayout.Label("  To dim a heaven so purely bright.");
			break;
		case 14:
			GUILayout.Label("The day will sink in dim showers,");
			GUILayout.Label("  But midnight now, with love we meet,");
			GUILayout.Label("  Illumined all the pale flowers,");
			GUILayout.Label("  Like hope upon a maiden’s cheek.");
			break;
		case 15:
			GUILayout.Label("Let Fate do her worst, there are relics of joy,");
			GUILayout.Label("  Bright dreams of the past, which she cannot destroy;");
			GUILayout.Label("  Which come in the night-time of sorrow and care,");
			GUILayout.Label("  And bring back the features that joy used to wear.");
			break;
		case 16:
			GUILayout.Label("At the mid hour of night, when stars are weeping, I fly");
			GUILayout.Label("  To the lone vale we loved, when life shone warm in his eye;");
			GUILayout.Label("  And I think oft, if spirits can steal from the regions of air,");
			GUILayout.Label("  To revisit past scenes of delight, he will come to me there,");
			GUILayout.Label("  And tell me our love is remembered, even in the sky.");
		
			break;		
		}
		
		
		GUILayout.EndVertical();
	}
}
