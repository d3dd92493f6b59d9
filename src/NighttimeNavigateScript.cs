/*
 * Walks a character along the navTargets points with a NavMeshAgent and decides, at each point it
 * reaches, whether to walk on, open a puzzle through gameGUI, start a story part or turn the
 * character. Update polls the agent for arrival and calls OnArrived. OnArrived first saves the
 * position, rotation and point index to PlayerPrefs so startNavigation can resume there later. A
 * solved puzzle is signalled through the static GameGUI.showWin flag, which Update consumes; after
 * a vanish effect and two delays the character walks to the next point. Turns run as
 * InvokeRepeating timers that rotate 5 degrees per 0.035 s tick, counted down by rotateCounter.
 */
using UnityEngine;

public class NighttimeNavigateScript : MonoBehaviour 
{
	public GameObject[] navTargets;
	public GameObject character;
	public GameGUI gameGUI;
	
	// Animation
	
	public AnimationClip idleAnimation;
	public AnimationClip walkAnimation;
	public AnimationClip runAnimation;
	public AnimationClip talkAnimation;	
	public AnimationClip happyAnimation;
	
	public GameObject advanceStoryButton;
	public GameObject startWizard;
	public GameObject musicButton;
	public GameObject refreshButton;
	
	private NavMeshAgent navAgent;
	private Animation _animation;
	
	private bool agentMoving;
	
	/// <summary>
	/// Index into navTargets of the point being walked to or stood at; it is also the value saved
	/// as NavPointOn.
	/// </summary>
	private int navPointOn = 0;
	/// <summary>
	/// Number of 5-degree steps left in the running turn; each turn ends with it at 0.
	/// </summary>
	private int rotateCounter = 0;
	
	/// <summary>
	/// Makes OnArrived show the music button and remove startWizard only on the first arrival.
	/// </summary>
	private bool firstArrival = true;
	
	// Use this for initialization
	void Start () 
	{
		// Error checking
		
		 _animation = character.GetComponent<Animation>();
		
		if(!_animation)
			Debug.Log("The character you would like to control doesn't have animations. Moving her might look weird.");
		
		navAgent = this.GetComponent<NavMeshAgent>();
		
		agentMoving = false;		
		
		// If any one of the idle, walk or run clips is missing, _animation is cleared and all
		// animation is turned off, because every CrossFade call checks _animation; the talk and
		// happy clips are not checked.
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
		// Turns the character 150 degrees; rotateBack at point 0 undoes this with 30 steps of -5
		// degrees.
		character.gameObject.transform.Rotate(0f,150f,0f);
		
		changeToIdle();
	}
	
	void Update()
	{
		if(agentMoving)
		{
			float remainingDist = navAgent.remainingDistance;
			// Arrival needs a finite, complete path with exactly zero distance left; clearing
			// agentMoving first makes OnArrived run once per move.
			if(remainingDist != Mathf.Infinity && navAgent.pathStatus == NavMeshPathStatus.PathComplete && navAgent.remainingDistance == 0)
			{
				agentMoving = false;
				OnArrived();
			}
		}
		
		if(GameGUI.showWin)
		{
			// Resetting the static flag means each win is handled once; the next step is scheduled
			// 0.6 s later.
			GameGUI.showWin = false;
			refreshButton.SetActive(false);
			Invoke("OnPuzzleFinished",.6f);
		}
	}
	
	public void rotateForward()
	{
		switch(navPointOn)
		{
			case 40:
			{
				// Only point 40 sets up a turn: 25 steps of -5 degrees make 125 degrees, about
				// 0.875 s at 0.035 s per tick. At other points no count is set here.
				rotateCounter = 25;
				break;
			}
		}
		
		if(_animation) _animation.CrossFade(walkAnimation.name);
		InvokeRepeating("RotateForwardTimer",.035f,.035f);
	}
	
	void RotateForwardTimer()
	{
		if(rotateCounter > 0)
		{
			switch(navPointOn)
			{
				case 40:
				{
					character.gameObject.transform.Rotate(0f,-5f,0f);
					break;
				}
			}	
			
			rotateCounter--;
		}
		else
		{
			CancelInvoke("RotateForwardTimer");
			switch(navPointOn)
			{
				case 40:
				{
					// At the end of the point-40 turn the character plays the happy clip and story
					// part 4 begins.
					changeToHappy();	
					startStory(4);
					break;
				}
			}
		}		
	}
	
	public void rotateBack()
	{
		switch(navPointOn)
		{
			case 0:
			{
				// 30 steps of -5 degrees give -150 degrees, cancelling the turn made in Start.
				rotateCounter = 30;
				break;
			}
		}
		
		if(_animation) _animation.CrossFade(walkAnimation.name);
		InvokeRepeating("RotateBackTimer",.035f,.035f);
	}
		
	
	void RotateBackTimer()
	{
		if(rotateCounter > 0)
		{
			switch(navPointOn)
			{
				case 0:
				{
					character.gameObject.transform.Rotate(0f,-5f,0f);
					break;
				}
			}	
			
			rotateCounter--;
		}
		else
		{
			CancelInvoke("RotateBackTimer");
			// Point 0 hands over to startNavigation, which may resume a saved point; any other
			// point just walks on.
			if(navPointOn == 0)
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
		// The puzzle opens half a second after arrival.
		Invoke("startPuzzleTimed",.5f);	
	}
	
	public void destroyPuzzleWithoutPlaying()
	{
		gameGUI.destroyPuzzleWithoutPlaying();	
	}
	
	/// <summary>
	/// Point n maps to puzzle n + 37 up to 7, to n + 36 from 9 to 18 and to n + 35 from 20 to 39,
	/// skipping points 8 and 19; other points move straight on after one second.
	/// </summary>
	void startPuzzleTimed()
	{
		switch(navPointOn)
		{
			case 1:
				gameGUI.loadPuzzle(38);
				break;

			case 2:
				gameGUI.loadPuzzle(39);
				break;

			case 3:
				gameGUI.loadPuzzle(40);
				break;

			case 4:
				gameGUI.loadPuzzle(41);
				break;

			case 5:
				gameGUI.loadPuzzle(42);
				break;

			case 6:
				gameGUI.loadPuzzle(43);
				break;
			
			case 7:
				gameGUI.loadPuzzle(44);
				break;

			case 9:
				gameGUI.loadPuzzle(45);
				break;

			case 10:
				gameGUI.loadPuzzle(46);
				break;

			case 11:
				gameGUI.loadPuzzle(47);
				break;

			case 12:
				gameGUI.loadPuzzle(48);
				break;

			case 13:
				gameGUI.loadPuzzle(49);
				break;

			case 14:
				gameGUI.loadPuzzle(50);
				break;

			case 15:
				gameGUI.loadPuzzle(51);
				break;

			case 16:
				gameGUI.loadPuzzle(52);
				break;

			case 17:
				gameGUI.loadPuzzle(53);
				break;

			case 18:
				gameGUI.loadPuzzle(54);
				break;

			case 20:
				gameGUI.loadPuzzle(55);
				break;

			case 21:
				gameGUI.loadPuzzle(56);
				break;

			case 22:
				gameGUI.loadPuzzle(57);
				break;

			case 23:
				gameGUI.loadPuzzle(58);
				break;

			case 24:
				gameGUI.loadPuzzle(59);
				break;

			case 25:
				gameGUI.loadPuzzle(60);
				break;

			case 26:
				gameGUI.loadPuzzle(61);
				break;

			case 27:
				gameGUI.loadPuzzle(62);
				break;

			case 28:
				gameGUI.loadPuzzle(63);
				break;

			case 29:
				gameGUI.loadPuzzle(64);
				break;

			case 30:
				gameGUI.loadPuzzle(65);
				break;

			case 31:
				gameGUI.loadPuzzle(66);
				break;

			case 32:
				gameGUI.loadPuzzle(67);
				break;

			case 33:
				gameGUI.loadPuzzle(68);
				break;

			case 34:
				gameGUI.loadPuzzle(69);
				break;

			case 35:
				gameGUI.loadPuzzle(70);
				break;

			case 36:
				gameGUI.loadPuzzle(71);
				break;

			case 37:
				gameGUI.loadPuzzle(72);
				break;

			case 38:
				gameGUI.loadPuzzle(73);
				break;

			case 39:
				gameGUI.loadPuzzle(74);
				break;
			
			default:
				Invoke("moveToNextPoint",1f);
				break;
		}
		
		// The refresh button is shown even in the default case, where no puzzle is loaded and the
		// character moves on.
		refreshButton.SetActive(true);
	}
	
	public void startNavigation()
	{
		// Saved values 0 and 1 both restart at point 0. From 2 upward, for example 5, points 0 to
		// 4 are hidden, the saved transform is restored and the agent is warped to point 5.
		if(PlayerPrefs.GetInt("NavPointOn",0)>1)
		{
			navPointOn = PlayerPrefs.GetInt("NavPointOn",0);
			for(int i = 0;i < navPointOn;i++)
			{
				navTargets[i].SetActive(false);
			}
			this.gameObject.transform.position = new Vector3(PlayerPrefs.GetFloat("LastPositionX"),PlayerPrefs.GetFloat("LastPositionY"),PlayerPrefs.GetFloat("LastPositionZ"));
			this.gameObject.transform.rotation = Quaternion.Euler(PlayerPrefs.GetFloat("LastRotationX"),PlayerPrefs.GetFloat("LastRotationY"),PlayerPrefs.GetFloat("LastRotationZ"));
			navAgent.Warp(navTargets[navPointOn].transform.position);
			// Marked as moving so that Update's arrival test can run OnArrived for the resumed
			// point.
			agentMoving = true;
			if(_animation) _animation.CrossFade(walkAnimation.name);
		}
		else
		{
			navPointOn = 0;
			navAgent.SetDestination(navTargets[navPointOn].transform.position);
			agentMoving = true;
           	if(_animation) _animation.CrossFade(walkAnimation.name);
		}
	}
	
	public void changeToHappy()
	{
		if(_animation) _animation.CrossFade(happyAnimation.name);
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
		// The index rises before the destination is set, so it must stay below navTargets.Length.
		navPointOn++;
		navAgent = this.GetComponent<NavMeshAgent>();
		navAgent.SetDestination(navTargets[navPointOn].transform.position);
		if(_animation) _animation.CrossFade(walkAnimation.name);
		agentMoving = true;
	}
	
	public void startStory(int storyPart)
	{
		// Hands the story part to the night dialog through its static field.
		GUIDialogScriptNight.storyPart = storyPart;
		advanceStoryButton.SetActive(true);
	}
	
	void OnPuzzleFinished()
	{
		Instantiate(gameGUI.vanishEffect);
		Invoke("OnPuzzleFinished2",1.2f);	
		// Ad check after puzzles at points above 2 that are divisible by 4, such as 4, 12 and 16.
		if(navPointOn > 2 && navPointOn % 4 == 0)
		{
			showAd();
		}
	}
	
	void OnPuzzleFinished2()
	{
		// Every point falls to the default case and walks on.
		switch(navPointOn)
		{
			default:
				moveToNextPoint();
				break;
		}
	}
	
	void OnArrived()
	{
		if(firstArrival)
		{
			musicButton.SetActive(true);
			Destroy(startWizard);
			firstArrival = false;
		}
			// Progress is saved before acting on the point, so a restart resumes at this point,
			// with DayOrNight set to 1.
			PlayerPrefs.SetFloat("LastPositionX",this.gameObject.transform.position.x);
			PlayerPrefs.SetFloat("LastPositionY",this.gameObject.transform.position.y);
			PlayerPrefs.SetFloat("LastPositionZ",this.gameObject.transform.position.z);
			PlayerPrefs.SetFloat("LastRotationX",this.gameObject.transform.rotation.eulerAngles.x);
			PlayerPrefs.SetFloat("LastRotationY",this.gameObject.transform.rotation.eulerAngles.y);
			PlayerPrefs.SetFloat("LastRotationZ",this.gameObject.transform.rotation.eulerAngles.z);
			PlayerPrefs.SetInt("NavPointOn",navPointOn);
			PlayerPrefs.SetInt("DayOrNight",1);
			PlayerPrefs.Save();
			
			// Points 0, 8 and 19 are walked past, 20 starts story part 3, 40 starts the point-40
			// turn, and the rest from 1 to 39 open a puzzle; an index above 40 matches no case,
			// and the character stays put.
			switch(navPointOn)
			{
				case 0:
					moveToNextPoint();
					break;

				case 1:
					changeToIdle();
					startPuzzle();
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
					changeToIdle();
					startPuzzle();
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
					startStory(3);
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
					changeToIdle();
					startPuzzle();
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
	
	void showAd()
	{
	}
}
