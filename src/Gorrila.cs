using UnityEngine;

/// <summary>
/// The player's control: moves the gorilla by the joystick's deflection, its x to x and its y to z.
/// </summary>
public class Gorrila : MonoBehaviour {

	public JoyStick joyStick;
	public float speed = 5f;

	void Update () 
	{
		Vector3 stick = joyStick.GetPosition();
		transform.position = transform.position + new Vector3(stick.x, 0, stick.y) * (speed * Time.deltaTime);
	}
}
