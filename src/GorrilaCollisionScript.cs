using UnityEngine;

public class GorrilaCollisionScript : MonoBehaviour {

	public delegate void CollisionHandler(GameObject collisionObject);
	public static event CollisionHandler GorrilaCollisionWithObjectType;

	void OnCollisionEnter (Collision collision)
	{
		// Objectives untags a target once it is counted, so each target counts once.
		if (collision.collider.tag != "Untagged" && GorrilaCollisionWithObjectType != null)
		{
			GorrilaCollisionWithObjectType(collision.collider.gameObject);
		}
	}
}
