/*
 * On start, assigns sorting layer ID 20 to the SkinnedMeshRenderer on this GameObject.
 */
using UnityEngine;

public class AddSortingLayerMesh : MonoBehaviour 
{

	
	void Start () 
	{
		GetComponent<SkinnedMeshRenderer>().sortingLayerID = 20;
	}

}
