/*
 * Switches the main camera between its starting spot in orthographic view and a fixed perspective
 * close-up with a border shown. A button or the 1 key triggers the switch.
 */
using UnityEngine;

public class CloseUp : MonoBehaviour {
	
	public Vector3 CamCloseUP;
	public GameObject BGBorder;
	public GameObject MainCamGO;
	public GameObject CloseUpBtns;

	
	public Vector3 StartPos;

	private int counter;
	
	// Use this for initialization
	void Start () {
		
		StartPos = MainCamGO.transform.position;

		CamCloseUP =  new Vector3 (-1.64f, 2.78f, -3.31f) ;
	
	}
	
	public void CloseUpFunc()
	{
		BGBorder.SetActive (true);
		MainCamGO.transform.position = CamCloseUP;
		MainCamGO.GetComponent<Camera> ().orthographic = false;
	}
	
	
	public void PressIt()
	{
		counter++;
		// Odd press counts give the close-up and even ones the normal view, so the first press
		// zooms in.
		if (counter % 2 != 0) 
		{
			CloseUpFunc();
		} 
		else 
		{
			NormalView();
		}
		
	}
	
	public void NormalView()
	{
		BGBorder.SetActive (false);
		MainCamGO.transform.position = StartPos;
		MainCamGO.GetComponent<Camera> ().orthographic = true;
	}
	
	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown ("1")) 
		{
			PressIt();
		}
	}
}
