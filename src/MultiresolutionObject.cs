/*
 * Stretches a sprite's horizontal scale and position from an 800x480 design to the current
 * screen's aspect ratio. It does this at start, or for any object through MultiScaleX.
 */
using UnityEngine;

public class MultiresolutionObject : MonoBehaviour {

	public float x;
	public float y;
	SpriteRenderer render;


	// Use this for initialization
	void Start ()
	{
		// These overwrite any inspector values.
		x = 800;
		y = 480;
		Screen.orientation = ScreenOrientation.LandscapeLeft;
		render = (SpriteRenderer) gameObject.GetComponent<SpriteRenderer>().renderer;
		Vector3 size = Camera.main.WorldToScreenPoint(render.transform.localScale);
		float w = Screen.width;
		float h = Screen.height;
		float pendingScaleX = transform.localScale.x;
		float pendingScaleY = transform.localScale.y;
		// The factor is 480/800 times width over height: an 800x480 screen gives 0.6 * 1.667 = 1,
		// and a 1920x1080 screen about 1.067.
		float scaleXFX_HWVGA = (pendingScaleX) * (y/x) * (h/w);
		float scaleXFY_HWVGA = (pendingScaleX) * (y/x) * (w/h);
		float scaleXFX_WVGA = (pendingScaleX) * (x/y) * (w/h);
		float scaleXFY_WVGA = (pendingScaleX) * (x/y) * (h/w);
		
		float scaleYFX_HWVGA = (pendingScaleY) * (y/x) * (h/w);
		float scaleYFY_HWVGA = (pendingScaleY) * (y/x) * (w/h);
		float scaleYFX_WVGA = (pendingScaleY) * (x/y) * (w/h);
		float scaleYFY_WVGA = (pendingScaleY) * (x/y) * (h/w);
		
		transform.localScale = new Vector3(scaleXFY_HWVGA,transform.localScale.y,transform.localScale.z); 
		
		float locationX =  transform.localPosition.x * (y/x) * w/h;
		transform.localPosition = new Vector3(locationX ,transform.localPosition.y,transform.localPosition.z);
		
		
	}
	public static void MultiScaleX(GameObject obj)
	{
		// The float casts keep 480/800 from being integer division, which would give 0.
		float locationX =  obj.transform.localPosition.x * (float)480/800 * (float)Screen.width/(float)Screen.height;
		obj.transform.localPosition = new Vector3(locationX ,obj.transform.localPosition.y,obj.transform.localPosition.z);
	}
}
