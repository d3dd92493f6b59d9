using UnityEngine;

/// <summary>
/// Opens the stage the player last saved: the night scene when DayOrNight is 1, else the main scene.
/// </summary>
public class StartGame : MonoBehaviour 
{
	void Start () 
	{
		if(PlayerPrefs.GetInt("DayOrNight",0) == 1)
		{
			TransitionManager.Instance.LoadScene("NightScene", true);
		}
		else
		{
			TransitionManager.Instance.LoadScene("MainScene", true);
		}
	}
}
