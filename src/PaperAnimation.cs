/*
 * Enables the Animator on SecondGO when AcitvateSecondObject is called, so that object's animation
 * starts running.
 */
using UnityEngine;

public class PaperAnimation : MonoBehaviour {

	public GameObject SecondGO;


	public void AcitvateSecondObject()
	{
		SecondGO.GetComponent<Animator>().enabled = true;
	}

}
