using UnityEngine;

/// <summary>
/// A touch button: a press whose ray from buttonCamera hits this object's collider raises
/// TouchDown_Click_Event. Disabled, it raises nothing.
/// </summary>
public class DialogButton : MonoBehaviour {

	public delegate void ClickHandler(GameObject sender);
	public event ClickHandler TouchDown_Click_Event;
	public Camera buttonCamera;

	void Update () 
	{
		if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
		{
			for (int fi = 0; fi < Input.touchCount; fi++)
			{
				if (Input.GetTouch(fi).phase == TouchPhase.Began)
				{
					Press(Input.GetTouch(fi).position);
				}
			}
		}
		else if (Input.GetMouseButtonDown(0))
		{
			Press(Input.mousePosition);
		}
	}

	void Press(Vector3 point)
	{
		RaycastHit hit;
		if (Physics.Raycast(buttonCamera.ScreenPointToRay(point), out hit) && hit.collider.transform == transform && TouchDown_Click_Event != null)
		{
			TouchDown_Click_Event(gameObject);
		}
	}
}
