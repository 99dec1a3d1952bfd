/*
 * Turns a drag on a stick object into a bounded offset from its start position, which other code
 * reads through GetPosition. Update routes touches or the left mouse button to the down, drag and
 * up handlers. The down handler fixes a camera-facing plane and grab offset that every drag then
 * reuses, and release snaps the stick home.
 */
using UnityEngine;

public class JoyStick : MonoBehaviour
{
    public float radius = 3f;
    /// <summary>
    /// Holds the finger that grabbed the stick, or -1 when none does; only that finger's moves and
    /// ends are used.
    /// </summary>
    float fingerId = -1;

    public bool joystickEnabled = true;
    Vector3 oldPosition;
    public GameObject cameraObject;
    Camera _camera;

    float dist;
    Vector3 v3Offset;
    Plane plane;
    float distanceOffset;

    Ray ray;
    RaycastHit hit;	
    void Start()
    {
        oldPosition = transform.position;
        _camera = cameraObject.GetComponent<Camera>();
    }
    void Update()
    {
		if(joystickEnabled)
		{
	        // For Touches
	        if (Application.platform == RuntimePlatform.IPhonePlayer || Application.platform == RuntimePlatform.Android)
	        {
				for (int fi = 0; fi < Input.touchCount; fi++)
				{
					ray =  _camera.ScreenPointToRay(Input.GetTouch(fi).position);
		            if (Input.GetTouch(fi).phase == TouchPhase.Began)
		            {	
						// A touch counts only if it starts on this object's own collider.
						if (Physics.Raycast (ray, out hit) && hit.collider != null && hit.collider.transform == transform)
						{
							fingerId = Input.GetTouch(fi).fingerId;
							OnMouseDownEvent(Input.GetTouch(fi).position);
						}
					}
					
		            if (Input.GetTouch(fi).phase == TouchPhase.Moved)
					{
						if(Input.GetTouch(fi).fingerId == fingerId)
						{
		                	OnMouseDragEvent(Input.GetTouch(fi).position);
						}
					}					
		            if (Input.GetTouch(fi).phase == TouchPhase.Ended)
					{
						if(Input.GetTouch(fi).fingerId == fingerId)
						{
		                	OnMouseUpEvent(Input.GetTouch(fi).position);
							fingerId = -1;
						}
					}
					
				}
	        // For Editor
	        }
	        else
	        {
				ray =  _camera.ScreenPointToRay (Input.mousePosition);
                // The mouse path has no hit test, so a press anywhere starts a drag. On the press
                // frame both the down and drag handlers run.
                if (Input.GetMouseButtonDown(0))
                {
					OnMouseDownEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                if (Input.GetMouseButton(0))
                {
					OnMouseDragEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
                if (Input.GetMouseButtonUp(0))
                {
					OnMouseUpEvent(new Vector2(Input.mousePosition.x, Input.mousePosition.y));
                }
	        }
		}
    }

    public Vector3 GetPosition()
    {
        // Magnitude runs from 0 to 1.5: with radius 3, a stick pulled 2 units right gives x = 2 /
        // 3 * 1.5 = 1.
        return (transform.position - oldPosition) / radius * 1.5f;
    }

    private void OnMouseDownEvent(Vector2 touch)
    {
        plane.SetNormalAndPosition(_camera.transform.forward, transform.position);
        var Ray = _camera.ScreenPointToRay(touch);
        var Distance = 0f;
        plane.Raycast(Ray, out Distance);
        // Keeps the gap between the stick and the grab point so the stick doesn't jump to the
        // finger.
        v3Offset = transform.position - Ray.GetPoint(Distance);
    }
    private void OnMouseDragEvent(Vector2 touch)
    {
        var Ray = _camera.ScreenPointToRay(touch);
        var Distance = 0f;
        plane.Raycast(Ray, out Distance);
        var v3Pos = Ray.GetPoint(Distance);

        v3Pos.x += v3Offset.x;
        v3Pos.y += v3Offset.y;
        v3Pos.z += v3Offset.z;

        var v3Vector = v3Pos - oldPosition;
        // Clamps the stick to a circle of radius around the home position.
        transform.position = oldPosition + Vector3.ClampMagnitude(v3Vector, radius);
    }

    private void OnMouseUpEvent(Vector2 touch)
    {
        transform.position = oldPosition;
        
    }
}
