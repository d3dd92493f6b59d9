using UnityEngine;

public class RemoveCameraEffects : MonoBehaviour {
	
	// Use this for initialization
	
    private void Awake()
    {
        // Only on Windows 7 Version
        if(GamePlay.otherversion==OtherVersion.Windows7)
        {
			Destroy(GetComponent("GlowEffect"));
			Destroy(GetComponent("AntialiasingAsPostEffect"));
			Destroy(GetComponent("DepthOfField34"));
		}
	}
	
	void Start ()
	{	
	}
	
	// Update is called once per frame
	void Update ()
	{	
	}
}
