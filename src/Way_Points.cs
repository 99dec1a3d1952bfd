using UnityEngine;

/// <summary>
/// Moves this object to the PathWay's nodes in turn, facing the one it heads for. It stops at the
/// last node, or starts over when the path is circular.
/// </summary>
public class Way_Points : MonoBehaviour {

	public PathWay pathWay;
	public float speed = 3f;
	int current;

	void Update () 
	{
		if (current >= pathWay.nodes.Length)
			return;
		Transform node = pathWay.nodes[current];
		transform.LookAt(node);
		transform.position = transform.position + Vector3.ClampMagnitude(node.position - transform.position, speed * Time.deltaTime);
		if (Vector3.Distance(transform.position, node.position) < 0.01f)
		{
			current++;
			if (pathWay.isCircular && current == pathWay.nodes.Length)
				current = 0;
		}
	}
}
