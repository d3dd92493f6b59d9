/*
 * Loads the startGame scene on wake unless GameGUI.started is already set.
 */
using UnityEngine;

public class MainMenu : MonoBehaviour {
	
	public void Awake()
	{
		if(!GameGUI.started)
		{
			Application.LoadLevel("startGame");
		}		
	}
	
	public void Start()
	{
	}

	public void Update()
	{

	}
}
