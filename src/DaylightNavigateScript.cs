/*
 * Walks a character through an ordered chain of NavMesh waypoints and, at each waypoint index,
 * starts a puzzle, starts a story part, turns the character in place, or walks on. Update polls
 * the NavMeshAgent until a leg is finished, then OnArrived saves the transform and index to
 * PlayerPrefs and branches on navPointOn. A win is signalled through the static GameGUI.showWin
 * flag, which leads through two delayed callbacks to a turn back or the next waypoint. Turns are
 * made in 5-degree steps on a repeating timer, and every branch reads the shared navPointOn index.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System;

public class DaylightNavigateScript : MonoBehaviour {

	//Target Points
    public GameObject[] navTargets;

	//Character
	public GameObject character;

	//GameGUI instance
	public GameGUI gameGUI;

	//Animations
	public AnimationClip idleAnimation;

	public AnimationClip walkAnimation;

   	public AnimationClip runAnimation;

	public AnimationClip talkAnimation;

	public AnimationClip greetingAnimation;

	/// <summary>
	/// Fetched from this object in Start and fetched again in moveToNextPoint.
	/// </summary>
	private NavMeshAgent navAgent;

	/// <summary>
	/// Set to null when the character has no Animation or when the idle, walk or run clip is
	/// unassigned; every CrossFade call checks it first, so animation is then skipped.
	/// </summary>
	private Animation _animation;

	/// <summary>
	/// Set true whenever a destination is given and cleared by Update on arrival, so OnArrived runs
	/// once per leg.
	/// </summary>
	private bool agentMoving;

	/// <summary>
	/// Index into navTargets of the current waypoint; it is the key of every switch here and is
	/// saved as "NavPointOn".
	/// </summary>
	private int navPointOn;

	/// <summary>
	/// Remaining 5-degree steps of the current turn; 25 steps make 125 degrees.
	/// </summary>
	private int rotateCounter;

	private bool firstArrival = true;

	public GameObject advanceStoryButton;

	public GameObject startWizard;

	public GameObject musicButton;

	public GameObject refreshButton;
	
	//Initialisation
	
	void Start () 
	{
		_animation = character.GetComponent<Animation>();
	
		if(!_animation)
			Debug.Log("The character you would like to control doesn't have animations. Moving her might look weird.");

		navAgent = GetComponent<NavMeshAgent>();
		
		agentMoving = false;
		
		if(!idleAnimation)
		{
			_animation = null;
			Debug.Log("No idle animation found. Turning off animations.");
		} 
		
		if(!walkAnimation) 
		{
			_animation = null;
			Debug.Log("No walk animation found. Turning off animations.");
		}
			
		if(!runAnimation)
		{
			_animation = null;
			Debug.Log("No run animation found. Turning off animations.");
		}
		// Turns the character model, not this agent's object; rotateBack at waypoint 0 undoes it
		// with 30 steps of -5 degrees.
		character.gameObject.transform.Rotate(0f, 150f, 0f);
		changeToIdle();
	}
	
	//Our Own Update Function
	void Update() 
	{		
		if(agentMoving)
		{
			float remainingDist = navAgent.remainingDistance;
			// Arrival needs a finite distance, a complete path and exactly zero distance left.
			if(remainingDist != System.Single.PositiveInfinity && navAgent.pathStatus == NavMeshPathStatus.PathComplete && navAgent.remainingDistance == 0)
			{
				agentMoving = false;
				OnArrived();
			}
		}
		// The flag is static on GameGUI and is reset here so one win triggers the finish sequence
		// only once.
		if (GameGUI.showWin)
		{
			GameGUI.showWin = false;
			refreshButton.SetActive(false);
			Invoke ("OnPuzzleFinished", 0.6f);  
		}
	}
	
	/// <summary>
	/// Only waypoints 1, 5, 29 and 40 set a step count; any other index keeps the previous
	/// rotateCounter. At 1, 25 ticks of 0.035 s turn 125 degrees in about 0.875 s while the walk
	/// clip plays.
	/// </summary>
	public void rotateForward() 
	{
		switch(navPointOn)
		{
		case 1:
			rotateCounter = 25;
			break;
		case 5:
			rotateCounter = 25;
			break;
		case 29:
			rotateCounter = 20;
			break;
		case 40:
			rotateCounter = 15;
			break;
		}
		if(_animation) _animation.CrossFade(walkAnimation.name);
		InvokeRepeating("RotateForwardTimer", 0.035f, 0.035f);
	}
	/// <summary>
	/// Each tick turns 5 degrees in the direction chosen for the waypoint; at zero the timer
	/// cancels itself and starts story part 6, 7, 9 or 11, with the greeting clip at waypoint 40.
	/// </summary>
	private void RotateForwardTimer()
	{
		if(rotateCounter>0)
		{
			switch(navPointOn)
			{
			case 1:
				character.gameObject.transform.Rotate(0f, 5f, 0f);
				break;
			case 5:
				character.gameObject.transform.Rotate(0f, -5f, 0f);
				break;
			case 29:
				character.gameObject.transform.Rotate(0f, 5f, 0f);
				break;
			case 40:
				character.gameObject.transform.Rotate(0f, -5f, 0f);
				break;
			}
			rotateCounter--;
		}
		else
		{
			CancelInvoke("RotateForwardTimer");
			switch(navPointOn)
			{
			case 1:
				changeToIdle();
				startStory(6);
				break;
			case 5:
				changeToIdle();
				startStory(7);
				break;
			case 29:
				changeToIdle();
				startStory(9);
				break;
			case 40:
				changeToGreeting();
				startStory(11);
				break;
			}
		}
	}

	/// <summary>
	/// Step counts match rotateForward for 1, 5 and 29, so the later back turn restores the heading
	/// held before the forward turn.
	/// </summary>
	public void rotateBack() 
	{
		switch(navPointOn)
		{
		case 0:
			rotateCounter = 30;
			break;
		case 1:
			rotateCounter = 25;
			break;
		case 5:
			rotateCounter = 25;
			break;
		case 29:
			rotateCounter = 20;
			break;
		}
		if(_animation) _animation.CrossFade(walkAnimation.name);
		InvokeRepeating("RotateBackTimer", 0.035f, 0.035f);
	}

	/// <summary>
	/// Directions are the reverse of RotateForwardTimer: waypoint 5 turns -125 forward and +125
	/// back. Waypoint 0 hands over to startNavigation; the others walk on.
	/// </summary>
	private void RotateBackTimer()
	{
		if(rotateCounter>0)
		{
			switch(navPointOn)
			{
			case 0:
				character.gameObject.transform.Rotate(0f, -5f, 0f);
				break;
			case 1:
				character.gameObject.transform.Rotate(0f, -5f, 0f);
				break;
			case 5:
				character.gameObject.transform.Rotate(0f, 5f, 0f);
				break;
			case 29:
				character.gameObject.transform.Rotate(0f, -5f, 0f);
				break;
			}
			rotateCounter--;
		}
		else
		{
			CancelInvoke("RotateBackTimer");
			if(navPointOn==0)
			{
				startNavigation();
			}
			else
			{
				moveToNextPoint();
			}
		}
	}

	public void startPuzzle()
	{
		// Delays the puzzle by 0.3 s after the idle crossfade starts.
		Invoke("startPuzzleTimed", 0.3f);
	}

	public void destroyPuzzleWithoutPlaying()
	{
		gameGUI.destroyPuzzleWithoutPlaying();
	}

	/// <summary>
	/// Maps waypoint to puzzle number: 1 to 7 map to themselves, 9 to 18 shift down by one (9 gives
	/// 8) and 20 to 39 shift down by two (39 gives 37).
	/// </summary>
	private void startPuzzleTimed()
	{
		switch(navPointOn)
		{
		case 1:
			gameGUI.loadPuzzle(1);
			break;
		case 2:
			gameGUI.loadPuzzle(2);
			break;
		case 3:
			gameGUI.loadPuzzle(3);
			break;
		case 4:
			gameGUI.loadPuzzle(4);
			break;
		case 5:
			gameGUI.loadPuzzle(5);
			break;
		case 6:
			gameGUI.loadPuzzle(6);
			break;
		case 7:
			gameGUI.loadPuzzle(7);
			break;
		case 9:
			gameGUI.loadPuzzle(8);
			break;
		case 10:
			gameGUI.loadPuzzle(9);
			break;
		case 11:
			gameGUI.loadPuzzle(10);
			break;
		case 12:
			gameGUI.loadPuzzle(11);
			break;
		case 13:
			gameGUI.loadPuzzle(12);
			break;
		case 14:
			gameGUI.loadPuzzle(13);
			break;
		case 15:
			gameGUI.loadPuzzle(14);
			break;
		case 16:
			gameGUI.loadPuzzle(15);
			break;
		case 17:
			gameGUI.loadPuzzle(16);
			break;
		case 18:
			gameGUI.loadPuzzle(17);
			break;
		case 20:
			gameGUI.loadPuzzle(18);
			break;
		case 21:
			gameGUI.loadPuzzle(19);
			break;
		case 22:
			gameGUI.loadPuzzle(20);
			break;
		case 23:
			gameGUI.loadPuzzle(21);
			break;
		case 24:
			gameGUI.loadPuzzle(22);
			break;
		case 25:
			gameGUI.loadPuzzle(23);
			break;
		case 26:
			gameGUI.loadPuzzle(24);
			break;
		case 27:
			gameGUI.loadPuzzle(25);
			break;
		case 28:
			gameGUI.loadPuzzle(26);
			break;
		case 29:
			gameGUI.loadPuzzle(27);
			break;
		case 30:
			gameGUI.loadPuzzle(28);
			break;
		case 31:
			gameGUI.loadPuzzle(29);
			break;
		case 32:
			gameGUI.loadPuzzle(30);
			break;
		case 33:
			gameGUI.loadPuzzle(31);
			break;
		case 34:
			gameGUI.loadPuzzle(32);
			break;
		case 35:
			gameGUI.loadPuzzle(33);
			break;
		case 36:
			gameGUI.loadPuzzle(34);
			break;
		case 37:
			gameGUI.loadPuzzle(35);
			break;
		case 38:
			gameGUI.loadPuzzle(36);
			break;
		case 39:
			gameGUI.loadPuzzle(37);
			break;
		// Waypoints with no puzzle, such as 8 and 19, walk on after 1 s.
		default:
			Invoke("moveToNextPoint", 1f);
			break;
		}
		// Runs in every case, the default included.
		refreshButton.SetActive(true);
	}
	
	public void startNavigation()
	{
		// A saved index above 1 resumes; 0 or 1 starts again from waypoint 0.
		if(PlayerPrefs.GetInt("NavPointOn", 0) > 1){
			navPointOn = PlayerPrefs.GetInt ("NavPointOn", 0);
			// Hides every target before the saved one.
			for(int i =0;i<navPointOn;i++)
			{
				navTargets[i].SetActive(false);
			}
			gameObject.transform.position = new Vector3 (PlayerPrefs.GetFloat("LastPositionX"), PlayerPrefs.GetFloat("LastPositionY"), PlayerPrefs.GetFloat("LastPositionZ"));
			gameObject.transform.rotation = Quaternion.Euler(new Vector3(PlayerPrefs.GetFloat("LastRotationX"), PlayerPrefs.GetFloat("LastRotationY"), PlayerPrefs.GetFloat("LastRotationZ")));
			// Warp moves the agent onto the saved waypoint after the stored position is applied,
			// and agentMoving lets Update's arrival check run OnArrived there.
			navAgent.Warp(navTargets[navPointOn].transform.position);
			agentMoving = true;
			if(_animation) _animation.CrossFade(walkAnimation.name);
		}
		else{
			navPointOn = 0;
			navAgent.SetDestination(navTargets[navPointOn].transform.position);
			agentMoving = true;
			if(_animation) _animation.CrossFade(walkAnimation.name);
		}
	}
	
	public void changeToGreeting()
	{
		if(_animation) _animation.CrossFade(greetingAnimation.name);
	}

	public void changeToTalk()
	{
		if(_animation) _animation.CrossFade(talkAnimation.name);
	}

	public void changeToIdle()
	{
		if(_animation) _animation.CrossFade(idleAnimation.name);
	}

	public void moveToNextPoint()
	{
		// Increments before indexing, so a call from waypoint 0 heads for navTargets[1].
		navPointOn = navPointOn + 1;
		navAgent = GetComponent<NavMeshAgent>();
		navAgent.SetDestination(navTargets[navPointOn].transform.position);
		if(_animation) _animation.CrossFade(walkAnimation.name);
		agentMoving = true;
	}

	public void startStory(int storyPart)
	{
		// The story part goes through a static field on GUIDialogScript; the button shown here
		// lets the player move the story on.
		GUIDialogScript.storyPart=storyPart;
		advanceStoryButton.SetActive(true);
	}

	private void OnPuzzleFinished()
	{
		// Spawns the vanish effect, then continues after 1.2 s.
		Instantiate (gameGUI.vanishEffect);
		Invoke("OnPuzzleFinished2", 1.2f);   
		// True for 11, 16, 21, 26, 31 and 36: above 8 and one more than a multiple of 5.
		if(navPointOn > 8 && (navPointOn-1)%5==0)
		{
			showAd();
		}
	}
	private void OnPuzzleFinished2()
	{
		// Waypoints that turned in place first turn back; RotateBackTimer then walks on.
		switch(navPointOn)
		{
		case 1:
			rotateBack();
			break;
		case 5:
			rotateBack();
			break;
		case 29:
			rotateBack();
			break;
		default:
			moveToNextPoint();
			break;
		}
	}

	private void OnArrived()
	{
		// Only the first arrival of this component shows the music button and removes the start
		// wizard.
		if (firstArrival == true) {
			musicButton.SetActive(true); 
			Destroy(startWizard);
			firstArrival = false;
		}

		// Position, rotation and index are saved on every arrival; startNavigation reads them
		// back.
		PlayerPrefs.SetFloat ("LastPositionX", gameObject.transform.position.x);
		PlayerPrefs.SetFloat ("LastPositionY", gameObject.transform.position.y);
		PlayerPrefs.SetFloat ("LastPositionZ", gameObject.transform.position.z);
		PlayerPrefs.SetFloat ("LastRotationX", gameObject.transform.rotation.eulerAngles.x);
		PlayerPrefs.SetFloat ("LastRotationY", gameObject.transform.rotation.eulerAngles.y);
		PlayerPrefs.SetFloat ("LastRotationZ", gameObject.transform.rotation.eulerAngles.z);
		PlayerPrefs.SetInt ("NavPointOn", navPointOn);
		PlayerPrefs.SetInt ("DayOrNight", 0);
		PlayerPrefs.Save();

		// 0, 8 and 19 walk on; 1, 5, 29 and 40 turn; 20 starts story part 8; the rest go idle and
		// start a puzzle. Any other index does nothing.
		switch(navPointOn)
		{
		case 0:
			moveToNextPoint();
			break;
		case 1:
			rotateForward();
			break;
		case 2:
			changeToIdle();
			startPuzzle();
			break;
		case 3:
			changeToIdle();
			startPuzzle();
			break;
		case 4:
			changeToIdle();
			startPuzzle();
			break;
		case 5:
			rotateForward();
			break;
		case 6:
			changeToIdle();
			startPuzzle();
			break;
		case 7:
			changeToIdle();
			startPuzzle();
			break;
		case 8:
			moveToNextPoint();
			break;
		case 9:
			changeToIdle();
			startPuzzle();
			break;
		case 10:
			changeToIdle();
			startPuzzle();
			break;
		case 11:
			changeToIdle();
			startPuzzle();
			break;
		case 12:
			changeToIdle();
			startPuzzle();
			break;
		case 13:
			changeToIdle();
			startPuzzle();
			break;
		case 14:
			changeToIdle();
			startPuzzle();
			break;
		case 15:
			changeToIdle();
			startPuzzle();
			break;
		case 16:
			changeToIdle();
			startPuzzle();
			break;
		case 17:
			changeToIdle();
			startPuzzle();
			break;
		case 18:
			changeToIdle();
			startPuzzle();
			break;
		case 19:
			moveToNextPoint();
			break;
		case 20:
			changeToIdle();
			startStory(8);
			break;
		case 21:
			changeToIdle();
			startPuzzle();
			break;
		case 22:
			changeToIdle();
			startPuzzle();
			break;
		case 23:
			changeToIdle();
			startPuzzle();
			break;
		case 24:
			changeToIdle();
			startPuzzle();
			break;
		case 25:
			changeToIdle();
			startPuzzle();
			break;
		case 26:
			changeToIdle();
			startPuzzle();
			break;
		case 27:
			changeToIdle();
			startPuzzle();
			break;
		case 28:
			changeToIdle();
			startPuzzle();
			break;
		case 29:
			rotateForward();
			break;
		case 30:
			changeToIdle();
			startPuzzle();
			break;
		case 31:
			changeToIdle();
			startPuzzle();
			break;
		case 32:
			changeToIdle();
			startPuzzle();
			break;
		case 33:
			changeToIdle();
			startPuzzle();
			break;
		case 34:
			changeToIdle();
			startPuzzle();
			break;
		case 35:
			changeToIdle();
			startPuzzle();
			break;
		case 36:
			changeToIdle();
			startPuzzle();
			break;
		case 37:
			changeToIdle();
			startPuzzle();
			break;
		case 38:
			changeToIdle();
			startPuzzle();
			break;
		case 39:
			changeToIdle();
			startPuzzle();
			break;
		case 40:
			rotateForward();
			break;
		}
	}

	private void showAd()
	{

	}
}
