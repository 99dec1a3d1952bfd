/*
 * Holds a single public integer score and has no behaviour.
 */
using UnityEngine;

public class ScoreScript : MonoBehaviour {

	public int score;
}
