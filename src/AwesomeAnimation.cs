/*
 * Each frame, pressing the 2 key starts the named animator states on the ball and player objects
 * together.
 */
using UnityEngine;

public class AwesomeAnimation : MonoBehaviour 
{
	public GameObject PlayerGO;
	public GameObject BallGO;

	void Start () 
	{
	
	}
	

	void Update () 
	{
		if(Input.GetKeyDown("2"))
		{
			BallGO.GetComponent<Animator>().Play("Trick");
			PlayerGO.GetComponent<Animator>().Play("mixamo.com 0");
		}
	}
}
