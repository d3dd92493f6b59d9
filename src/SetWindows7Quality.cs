/*
 * Switches to full screen at the widest supported resolution, then sets quality level 5.
 */
using UnityEngine;

public class SetWindows7Quality : MonoBehaviour {

	// Use this for initialization
	void Start () {	
		int W = 0, i;
        int H = 0;
        
        i = 0;
        while (i != Screen.resolutions.Length)
        {
            
            // The test is strictly greater, so among equal widths the first one listed keeps its
            // height.
            if(Screen.resolutions[i].width > W) 
            {
                W = Screen.resolutions[i].width;
                H = Screen.resolutions[i].height;
            }
            i++;
        }
        // An empty resolution list leaves W at 0 and skips the switch.
        if (W > 0 && Screen.width != W && Screen.height !=H)
        {
            Screen.SetResolution(W,H, true);
        }				
		QualitySettings.SetQualityLevel(5);
	}
	
	// Update is called once per frame
	void Update () {	
	}
}
