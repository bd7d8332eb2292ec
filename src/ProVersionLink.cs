/*
 * Component with empty Start and Update callbacks and no fields.
 */
using UnityEngine;

public class ProVersionLink : MonoBehaviour 
{

	void Start () 
	{
	}
	

	void Update () 
	{
	
	}
}
