/*
 * Tracks the collection goals of the current level and ends the level when every goal is met.
 * Start reads the level number from PlayerPrefs, sets the required count for each object type and
 * places its icon on the objectives dialog. Types a level does not use stay at -1. Each gorilla
 * collision lowers the count that matches the tag of the hit object's parent. Update checks every
 * frame whether all counts are 0 or -1, and if so saves the score and loads the "Game Over" scene.
 * The play and help buttons switch between the objectives dialog and the in-game HUD.
 */
using UnityEngine;

public class Objectives : MonoBehaviour {

	/// <summary>
	/// Each count starts at -1, meaning "not required in this level"; the completion check treats
	/// -1 the same as 0, and an icon is only shown for counts of 0 or more.
	/// </summary>
	public int elephantCount = -1;
	/// <summary>
	/// These total fields hold the counts as they were at level start, so the help dialog can show
	/// progress as collected/total.
	/// </summary>
	int totalObjPointCount;
	int totalzebraCount;
	int totalelephantCount;
	int totaldeerCount;
	int totalhipoCount;
	int totaldogCount;
	int totalboxCount;
	int totalbarrelCount;
	int totalsheepCount;
	int totalLvl2Objects;
	int totalHunterCount;
	int totalFoxCount;


	public int zebraCount = -1;
	public int ObjPointCount = -1;
	public GameObject objectivesDialouge;
	public GameObject boxObjective;
	public GameObject zebraObjective;
	public GameObject sheepObjective;
	public GameObject elephantObjective;
	public GameObject dogObjective;
	public GameObject deerObjective;
	public GameObject hipoObjective;
	public GameObject barrelObjective;
	public GameObject playButton;
	public GameObject helpButton;
	public GameObject gameTimer;
	public GameObject scoreObject;


	public GameObject timeObject;
	public GameObject bar2;
	public GameObject pauseButton;
	public GameObject scorebarobj;
	
	GamePlay gamePlayScript;

	public int deerCount = -1;
	public int hipoCount = -1;
	public int dogCount = -1;
	public int boxCount = -1;
	public int barrelCount = -1;
	public int sheepCount = -1;
	public int lvl2objects = -1;
	
	public int HunterCount = -1;
	public int FoxCount = -1;

	/// <summary>
	/// These are fixed slots on the dialog; each level moves its objective icons into them in
	/// order.
	/// </summary>
	public GameObject place1, place2, place3, place4, place5, place6, place7, place8;
	public int Level;


	bool firstDisplay = true;

	/// <summary>
	/// The flag is 1 while the game is being played and 0 while the objectives dialog is open;
	/// being static, it is read through the class name rather than an instance.
	/// </summary>
	public static int objective_chek;

	//for the game pause panel
	public GameObject pause_Dialog;

	public GameObject BAr_Life;
	public GameObject BAr_Life1;
	public GameObject LifeImage;

	public GameObject MapCameras;

	public GameObject lifeBtn;


	void Start()
	{
		// Static fields keep their value across scene loads, so the flag is reset to 0 here, while
		// the dialog is showing.
		objective_chek = 0;
		gamePlayScript = gameObject.GetComponent<GamePlay> ();
		// The joystick stays locked until the play button is pressed.
		gamePlayScript.joyStick.GetComponent<JoyStick> ().joystickEnabled = false;
		// This subscribes to a static event, which is why OnDisable must unsubscribe; otherwise
		// the event keeps calling a destroyed object.
		GorrilaCollisionScript.GorrilaCollisionWithObjectType += gorrilaCollidedWithObjectType;
		
		playButton.GetComponent<DialogButton> ().TouchDown_Click_Event += playGameButtonAction;
		helpButton.GetComponent<DialogButton> ().TouchDown_Click_Event += helpGameButtonAction;
		
		// When no level has been saved, this defaults to 1.
		Level = PlayerPrefs.GetInt ("Level",1);

		// A Level of 0 or below skips the dialog and starts play at once, leaving every count at
		// -1.
		if (Level > 0) {
			initilizeValuesPerLevel();	
			setObjectiveIconsOnDialouge();
		}
		else
		{
			playGameButtonAction(null);
			helpButton.SetActive(false);
		}		
	}

	void Update()
	{
		if(checkLevelForComplete())
		{
			PlayerPrefs.SetInt ("Earning", gamePlayScript.scoreObject.GetComponent<ScoreScript> ().score);
			// Level is read again here. For Level 0 or below, the check passes every frame because
			// all counts are -1, yet no scene is loaded.
			Level = PlayerPrefs.GetInt("Level");
			if(Level > 0)
			{
				Application.LoadLevel("Game Over");
			}
		}
	}



	public void gorrilaCollidedWithObjectType(GameObject collisionObject)
	{
		// The count is chosen by the parent's tag, so the collider that reports the hit is
		// expected to be a child of the tagged object.
		decreaseCountAccordingtoTag(collisionObject.transform.parent.tag);
		
		//to avoid multiples tag decrement, remove tag to prevent collison taking into account - comes with added benefits....
		collisionObject.transform.tag = "Untagged";
	}

	/// <summary>
	/// Each case sets only the counts its level needs and leaves the others at -1. For example,
	/// level 4 sets elephant 1, dog 1 and box 5 and puts their icons at place1 to place3. A Level
	/// with no case, such as 11, leaves every count at -1, so the level counts as complete on the
	/// first frame.
	/// </summary>
	void initilizeValuesPerLevel()
	{
		switch (Level) {
				case 1:
						zebraCount = 1;
						boxCount = 3;
						zebraObjective.transform.position = place1.transform.position;
						boxObjective.transform.position = place2.transform.position;
						break;

		case 2:
			deerCount = 2;
			barrelCount = 3;


			deerObjective.transform.position = place1.transform.position;
			barrelObjective.transform.position = place2.transform.position;
			break;

				case 3:
					hipoCount = 1;
					sheepCount = 1;
					hipoObjective.transform.position = place1.transform.position;
					sheepObjective.transform.position = place2.transform.position;

						break;

		
		case 4:
			elephantCount = 1;
			dogCount = 1;
			boxCount = 5;
			
			elephantObjective.transform.position = place1.transform.position;
			dogObjective.transform.position = place2.transform.position;
			boxObjective.transform.position = place3.transform.position;
			break;
		

		case 5:
			zebraCount = 2;
			elephantCount = 1;
			zebraObjective.transform.position = place1.transform.position;
			elephantObjective.transform.position = place2.transform.position;
			
			break;


		case 6:
			deerCount = 2;
			boxCount = 4;
			sheepCount = 1;
			
			deerObjective.transform.position = place1.transform.position;
			boxObjective.transform.position = place2.transform.position;
			sheepObjective.transform.position = place3.transform.position;
			break;

		case 7:
			hipoCount = 2;
			elephantCount = 2;
			
			hipoObjective.transform.position = place1.transform.position;
			elephantObjective.transform.position = place2.transform.position;
			
			break;
		
		
		case 8:
			dogCount = 1;
			sheepCount = 1;
			zebraCount = 1;
			
			dogObjective.transform.position = place1.transform.position;
			sheepObjective.transform.position = place2.transform.position;
			zebraObjective.transform.position = place3.transform.position;
			break;

		case 9:
			elephantCount = 2;
			deerCount = 2;
			boxCount = 5;
			hipoCount = 1;
			
			elephantObjective.transform.position = place1.transform.position;
			deerObjective.transform.position = place2.transform.position;
			boxObjective.transform.position = place3.transform.position;
			hipoObjective.transform.position = place5.transform.position;
			
			break;
				
		
		case 10:
			sheepCount = 1;
			elephantCount = 1;
			deerCount = 1;
			zebraCount = 1;
			hipoCount = 1;
			dogCount = 1;
			
			sheepObjective.transform.position = place1.transform.position;
			elephantObjective.transform.position = place2.transform.position;
			deerObjective.transform.position = place3.transform.position;
			dogObjective.transform.position = place4.transform.position;
			zebraObjective.transform.position = place5.transform.position;
			hipoObjective.transform.position = place6.transform.position;
			break;
				
				}

		// This snapshot must run after the switch so that the totals match the starting counts for
		// the progress text.
		totalzebraCount = zebraCount;
		totalObjPointCount = ObjPointCount;
		totalelephantCount = elephantCount;
		totalsheepCount = sheepCount;
		totaldogCount = dogCount;
		totaldeerCount = deerCount;
		totalhipoCount = hipoCount;
		totalboxCount = boxCount;
		totalbarrelCount = barrelCount;
		totalLvl2Objects = lvl2objects;
		totalHunterCount = HunterCount;
		totalFoxCount = FoxCount;
		}




	/// <summary>
	/// Tags with no case are ignored. Counts stop at 0, so extra hits after a goal is met change
	/// nothing. The case strings must match the scene tags exactly as written, such as "elephent"
	/// and "hippo".
	/// </summary>
	void decreaseCountAccordingtoTag(string tag)
	{
		switch (tag) {
		case "zebra":
			if (zebraCount > 0) {
				zebraCount--;
			}
						
			break;
				
		case "elephent":
			if (elephantCount > 0) {
				elephantCount--;
			}
						break;
				
		    case "sheep":
			if(sheepCount > 0){
				sheepCount--;}
	
				break;

		    case "dog":
			if(dogCount > 0){
				dogCount--;
			}
				break;
				
		    case "hippo":
			if(hipoCount > 0){
				hipoCount--;
			
			}
				break;
				
		    case "deer":
			if(deerCount > 0){
				deerCount--;}
				break;
				
		    case "box":
			if(boxCount > 0){
				boxCount--;
				
			}
				break;
				
		    case "barrel":
			if(barrelCount > 0){
				barrelCount--;}
						break;
				
		}
	}


	/// <summary>
	/// Each count passes when it is 0 (collected) or -1 (not used), and the nested checks require
	/// every count to pass. For example, in level 1 after the zebra and two of the three boxes are
	/// collected, boxCount is 1, so the method returns false. On success, it saves "LevelComplete"
	/// under "GameOver" before returning true.
	/// </summary>
	bool checkLevelForComplete()
	{	
		if(zebraCount == 0 || zebraCount == -1)
		{
			if(ObjPointCount == 0 || ObjPointCount == -1)
			{
				if(elephantCount == 0 || elephantCount == -1)
				{
	
					if(sheepCount == 0 || sheepCount == -1)
					{
	
						if(dogCount == 0 || dogCount == -1)
						{
	
							if(deerCount == 0 || deerCount == -1)
							{
	
								if(hipoCount == 0 || hipoCount == -1)
								{
	
									if(boxCount == 0 || boxCount == -1)
									{
	
										if(barrelCount == 0 || barrelCount == -1)
										{
	
												if(HunterCount == 0 || HunterCount == -1)
												{
												
													if(FoxCount == 0 || FoxCount == -1)
													{
														PlayerPrefs.SetString("GameOver","LevelComplete");
				
														PlayerPrefs.Save();
				
														return true;
												}
													}
											}
										}
									}
								}
							}
						}
					}
				}
			}
		return false;
	}


	/// <summary>
	/// On the first display each icon shows how many are needed, for example "x3". After help has
	/// been opened it shows collected/total instead: with a box total of 3 and boxCount 1, the text
	/// reads "2/3".
	/// </summary>
	void setObjectiveIconsOnDialouge()
	{
		if(zebraCount >= 0)
		{
			zebraObjective.SetActive(true);
			if(firstDisplay)
			{
				zebraObjective.GetComponentInChildren<TextMesh>().text = "x" + zebraCount.ToString();
			}
						else
			{
				zebraObjective.GetComponentInChildren<TextMesh>().text = (totalzebraCount - zebraCount) + "/" + totalzebraCount.ToString ();
			}
		}
		
		
		if(sheepCount >= 0)
		{
			sheepObjective.SetActive(true);
			if(firstDisplay)
			{
				sheepObjective.GetComponentInChildren<TextMesh>().text = "x" + sheepCount.ToString();
			}
						else
			{
				sheepObjective.GetComponentInChildren<TextMesh>().text = (totalsheepCount - sheepCount) + "/" + totalsheepCount.ToString ();
			}
		}

		if(dogCount >= 0)
		{
			dogObjective.SetActive(true);
			if(firstDisplay)
			{
				dogObjective.GetComponentInChildren<TextMesh>().text = "x" + dogCount.ToString();
			}
						else
			{
				dogObjective.GetComponentInChildren<TextMesh>().text = (totaldogCount - dogCount) + "/" + totaldogCount.ToString ();
			}
		}

		if(boxCount >= 0)
		{
			boxObjective.SetActive(true);
			if(firstDisplay)
			{
				boxObjective.GetComponentInChildren<TextMesh>().text = "x" + boxCount.ToString();
			}
						else
			{
				boxObjective.GetComponentInChildren<TextMesh>().text = (totalboxCount - boxCount) + "/" + totalboxCount.ToString ();
			}
		}

		if(elephantCount >= 0)
		{
			elephantObjective.SetActive(true);
			if(firstDisplay)
			{
				elephantObjective.GetComponentInChildren<TextMesh>().text = "x" + elephantCount.ToString();
			}
						else
			{
				elephantObjective.GetComponentInChildren<TextMesh>().text = (totalelephantCount - elephantCount) + "/" + totalelephantCount.ToString ();
			}
		}

		if(deerCount >= 0)
		{
			deerObjective.SetActive(true);
			if(firstDisplay)
			{
				deerObjective.GetComponentInChildren<TextMesh>().text = "x" + deerCount.ToString();
			}
						else
			{
				deerObjective.GetComponentInChildren<TextMesh>().text = (totaldeerCount - deerCount) + "/" + totaldeerCount.ToString ();
			}
		}

		if(hipoCount >= 0)
		{
			hipoObjective.SetActive(true);
			if(firstDisplay)
			{
				hipoObjective.GetComponentInChildren<TextMesh>().text = "x" + hipoCount.ToString();
			}
						else
			{
				hipoObjective.GetComponentInChildren<TextMesh>().text = (totalhipoCount - hipoCount) + "/" + totalhipoCount.ToString ();
			}
		}

		if(barrelCount >= 0)
		{
			barrelObjective.SetActive(true);
			if(firstDisplay)
			{
				barrelObjective.GetComponentInChildren<TextMesh>().text = "x" + barrelCount.ToString();
			}
						else
			{
				barrelObjective.GetComponentInChildren<TextMesh>().text = (totalbarrelCount - barrelCount) + "/" + totalbarrelCount.ToString ();
			}
		}
	}

	/// <summary>
	/// The argument is never read, which is why Start can pass null. This hides the dialog, shows
	/// the HUD and timer, and unlocks the joystick.
	/// </summary>
	void playGameButtonAction(GameObject obj)
	{
				lifeBtn.SetActive (true);

				MapCameras.SetActive (true);


				timeObject.SetActive (true); 
				scoreObject.SetActive (true); 
				scorebarobj.SetActive (true); 
				bar2.SetActive (true); 
				pauseButton.SetActive (true); 
				helpButton.SetActive (true);


				// The flag is set to 1 because play is now active.
				objective_chek = 1;
				gameTimer.SetActive (true); 
				objectivesDialouge.SetActive (false);
				gamePlayScript.joyStick.GetComponent<JoyStick> ().joystickEnabled = true;

		}


	void helpGameButtonAction(GameObject obj)
	{
		// Help does nothing while the pause panel is open, so the two dialogs never show at the
		// same time.
		if(pause_Dialog.activeInHierarchy == false)
		{
			MapCameras.SetActive (false);

			
			objective_chek = 0;
			
			// From now on the icons show progress instead of the required amount.
			firstDisplay = false;
			objectivesDialouge.SetActive(true); 

			timeObject.SetActive(false); 

			scoreObject.SetActive(false); 
			bar2.SetActive(false); 
			pauseButton.SetActive(false); 
			scorebarobj.SetActive(false); 


			gamePlayScript.joyStick.GetComponent<JoyStick> ().joystickEnabled = false;
			
			// This refreshes the icon text with the counts at this moment.
			setObjectiveIconsOnDialouge();
		}
	}


	void OnDisable()
	{
		// This removes the handler added in Start, so the static event no longer refers to this
		// component.
		GorrilaCollisionScript.GorrilaCollisionWithObjectType -= gorrilaCollidedWithObjectType;
	}

}
