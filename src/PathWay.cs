/*
 * Gathers the transforms under this object as an ordered list of path nodes, refreshed in the
 * editor as well.
 */
using UnityEngine;

[ExecuteInEditMode]
public class PathWay : MonoBehaviour {



	public Transform[] nodes;
	public bool isCircular;
	
	void Start () 
	{
		Transform[] arrayNode = GetComponentsInChildren<Transform>();
		// The returned array includes this object's own transform first, so it holds one more
		// entry than there are nodes; with no children, nodes is empty.
		nodes = new Transform[arrayNode.Length-1];
		for(int i=0;i<nodes.Length;i++)
		{	nodes[i] = arrayNode[i+1]; //skip parent object
		}
	}
	
	void Update () 
	{
		
		for(int i=0;i<nodes.Length-1;i++)
		{		

				}

	}

}
