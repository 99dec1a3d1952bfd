using UnityEngine;

public class GamePlay : MonoBehaviour {

	/// <summary>
	/// While it is 1, LevelTime's countdown is paused.
	/// </summary>
	public static int time_chek;
	public GameObject joyStick;
	public GameObject scoreObject;
}
