/*
 * Counts down a per-level time limit taken from the saved "Level" value and shows it on this
 * object's TextMesh. When it runs out, it loads the Game Over scene with reason "TimeUp".
 */
using UnityEngine;

public class LevelTime : MonoBehaviour {
	private float levelTime;
float minutes;
	float seconds;
	float hours;

    TextMesh textMesh;

	// Use this for initialization
	void Start () {
		
		textMesh = gameObject.GetComponent<TextMesh>();
		setLevelTime();
	}
	
	// Update is called once per frame
	void Update () {
		// While GamePlay.time_chek is 1 the clock and its text stay frozen.
		if (GamePlay.time_chek != 1) {
			
			levelTime-=Time.deltaTime;	
			if(levelTime <= 0)
				{
				PlayerPrefs.SetString("GameOver", "TimeUp");
					PlayerPrefs.Save();
					Application.LoadLevel("Game Over");
				}
			calculateTimeValeus();
			
			string textValue = string.Empty;
			
			if(hours > 1) 
			{
				textValue = textValue + (int)hours + ":";
			}
			if(minutes > 1)
			{
				textValue = textValue + (int)minutes + ":";
			}

			textValue += (int)seconds;
			
			textMesh.text = textValue;		
			
		}
		
	}
	
	private void calculateTimeValeus() {
		
		
		// Minutes and hours are totals, not remainders: 125.4 seconds gives minutes 2.09 and
		// seconds 5.4, shown as "2:5".
		minutes = levelTime/60f;
		hours = minutes/60f;
		seconds = levelTime % 60f;
	}	
	
	private void setLevelTime (){
		
			// A missing key reads as 0. A level above 15 leaves levelTime at 0, so time is up on
			// the first frame.
			int level =	PlayerPrefs.GetInt("Level") ;
		
			switch(level)
			{
			case 0 :      // first level
					levelTime = 2000f;
					break;
			case 1 :
					levelTime = 100f;
					break;
			case 2 :
					levelTime = 110f;
					break;
			case 3 :
					levelTime = 112f;
					break;
			case 4 :
					levelTime =118f;
					break;
			case 5 :
					levelTime = 125f;
					break;
			case 6 :
					levelTime = 140f;
					break;
			case 7 :
					levelTime = 250f;
					break;
			case 8 :
					levelTime = 250f;
					break;
			case 9 :
					levelTime = 250f;
					break;
			case 10 :
					levelTime = 265f;
					break;
			case 11 :
					levelTime = 170f;
					break;
			case 12: 
					levelTime = 600f;
					break;
			case 13: 
					levelTime = 600f;
					break;
			case 14: 
					levelTime = 600f;
					break;
			case 15: 
					levelTime = 600f;
					break;
			}
			// Stores the starting time, truncated to whole seconds.
			PlayerPrefs.SetInt("Time",(int)levelTime);
			
	}
}
