using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Loads scenes, darkening the screen first when asked to fade; made on first use and kept across
/// scene loads.
/// </summary>
public class TransitionManager : MonoBehaviour 
{
	private const float fadeTime = 0.5f;

	private static TransitionManager instance;

	private string sceneToLoad;
	private float fadeStart;

	public static TransitionManager Instance
	{
		get
		{
			if (instance == null)
			{
				GameObject transitionManager = new GameObject("TransitionManager");
				instance = transitionManager.AddComponent<TransitionManager>();
				DontDestroyOnLoad(transitionManager);
			}
			return instance;
		}
	}

	public void LoadScene(string sceneName, bool fade)
	{
		if(fade)
		{
			sceneToLoad = sceneName;
			fadeStart = Time.time;
		}
		else
		{
			SceneManager.LoadScene(sceneName);
		}
	}

	void Update () 
	{
		// The scene loads once the screen is fully dark.
		if(sceneToLoad != null && Time.time - fadeStart >= fadeTime)
		{
			SceneManager.LoadScene(sceneToLoad);
			sceneToLoad = null;
		}
	}

	void OnGUI()
	{
		if(sceneToLoad != null)
		{
			GUI.depth = -100;
			GUI.color = new Color(0f, 0f, 0f, (Time.time - fadeStart) / fadeTime);
			GUI.Box(new Rect(0, 0, Screen.width, Screen.height), string.Empty);
		}
	}
}
