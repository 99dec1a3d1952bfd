/*
 * Drives a hunter that watches for objects on one physics layer and, if one stays close long
 * enough, kills the gorilla and ends the game. Update scans a sphere each frame and starts or
 * stops the Hunter_Attack loop by name. That loop fires after four seconds of closeness, switches
 * to the second camera and starts GameOver. A collision with the snake instead sets
 * Hunter_Collision_Chek to 1, which stops the scan and blocks the kill for good, and Came_Change
 * hands control back after three seconds.
 */
using UnityEngine;
using System.Collections;

public class HunterScript : MonoBehaviour {

	private int enemyHunter;
	public GameObject Gorrila_Object,Blood;
	public bool Hunter_Bool;
	public Camera Cam2,CamMain;
	public int Hunter_Collision_Chek,Animation_Playing;
	public AudioClip maleScream;
	public AudioClip fire;
	
// Use this for initialization
	void Start () 
	{
		Hunter_Bool = false;
		Hunter_Collision_Chek = 0;
		Animation_Playing = 0;
		Debug.Log ("HunterBool" + Hunter_Bool);
		// Bit mask for that one layer, so the overlap test sees only it; for example, layer index
		// 9 gives 1 << 9 = 512.
		enemyHunter = 1 << LayerMask.NameToLayer("ShipsLayer_Hunter");
	}
	
	IEnumerator Hunter_Attack()
	{
		while(true)
		{
			if(Hunter_Bool == true)
			{
				// The flag is checked again after the wait because Update may have cleared it
				// meanwhile. With GameOver's delay, the scene changes about 9 seconds after the
				// target first comes near.
				yield return new WaitForSeconds(4);
				if(Hunter_Bool == true && Hunter_Collision_Chek != 1) 
				{
					CamMain.enabled = false;
					Cam2.enabled = true;
					Gorrila_Object.GetComponentInParent<Gorrila>().enabled = false;
					// Animation_Playing is never reset, so the death, blood and run happen once
					// even though the loop keeps cycling every four seconds.
					if(Animation_Playing != 1)
					{
						    Gorrila_Object.animation.Play("death");
							Gorrila_Object.GetComponent<BoxCollider>().enabled = false;
							Animation_Playing = 1;
							audio.PlayOneShot(fire);
							GameObject bld = Instantiate(Blood, Gorrila_Object.transform.position, Gorrila_Object.transform.rotation) as GameObject;
							// The blood copy is removed after one second.
							Destroy(bld,1);
					    animation.Play("Run");
						GetComponent<Way_Points>().enabled = true;
						GetComponent<BoxCollider>().enabled = false;
						StartCoroutine (GameOver());
					}
					Debug.Log ("8Seconds");
				}
			}
			else
			yield return null;
		}
	}
	IEnumerator GameOver()
	{
		yield return new WaitForSeconds(5);
		PlayerPrefs.SetString("GameOver", "over");
					PlayerPrefs.Save();
					Application.LoadLevel("Game Over");
	}
	
// Update is called once per frame
	void Update () 
	{
	                   if(Hunter_Collision_Chek != 1)
	                   {  
               	           // Only colliders reaching into the 15-unit sphere come back. One beyond
               	           // it runs neither branch below, so Hunter_Bool keeps its last value.
               	           Collider[] hitColider_Hunter = Physics.OverlapSphere(gameObject.transform.position, 15f , enemyHunter); 
				           Debug.Log ("hitColider_Hunter" + hitColider_Hunter.Length);
				           if(hitColider_Hunter.Length > 0)
				           {
                               // Each collider overwrites the flag, so with several in range the
                               // last one checked decides this frame.
                               for(int i = 0; i < hitColider_Hunter.Length;++i)
				               {
					               float dis_hunter = Vector3.Distance(hitColider_Hunter[i].gameObject.transform.position, gameObject.transform.position);
					               Debug.Log ("dis_hunter" + dis_hunter);
					
					               if(dis_hunter < 11){
						              Debug.Log ("Near");
						              // One attack loop at a time, started by name so that the Far branch stops it.
						              if(Hunter_Bool == false)
							              StartCoroutine("Hunter_Attack");
						              Hunter_Bool = true;
						              transform.LookAt(Gorrila_Object.transform);
					                  }
					               else{
						              Debug.Log ("Far");
						              Hunter_Bool = false;
						              StopCoroutine("Hunter_Attack");
					                  }
				                   }
				            }
		            }
	}
	
	void OnCollisionEnter (Collision collidingOne)
	{
		Debug.Log ("ok");
		// The tag check limits this to objects tagged "hunt".
		if (collidingOne.collider.name.Equals ("snake_anim_fbx") && gameObject.tag == "hunt")
		{
			Gorrila_Object.GetComponentInParent<Gorrila>().enabled = false;
			CamMain.enabled = false;
			Cam2.enabled = true;
			Hunter_Collision_Chek = 1;
			StartCoroutine (Came_Change());
			Gorrila_Object.animation.PlayQueued("attack",QueueMode.PlayNow);
					    animation.PlayQueued("Daying_on_belt",QueueMode.PlayNow);
			// Slows the dying clip to a tenth of normal speed.
			animation ["Daying_on_belt"].speed = 0.1f;
			audio.PlayOneShot(maleScream);
		}
	}
	IEnumerator Came_Change()
	{
		// After three seconds the main camera and the gorilla's control come back, but
		// Hunter_Collision_Chek stays 1.
		yield return new WaitForSeconds(3);
		Cam2.enabled = false;
		CamMain.enabled = true;
		Gorrila_Object.GetComponentInParent<Gorrila>().enabled = true;
	}
}
