/*
 * On start, both saved ints are overwritten with 0 and 1, so StartFirstAnimation on
 * StartMultiPlayerGame runs every time.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class PracticeStart : MonoBehaviour 
{

	void Start () 
	{
		int Home = ObscuredPrefs.GetInt("Home");
		int CommonHandled = ObscuredPrefs.GetInt("CH_T_Play");

		CommonHandled = 0;
		Home = 1;
		if(CommonHandled == 0 && Home == 1)
		{
		  GetComponent<StartMultiPlayerGame>().StartFirstAnimation();
		}
	}
	

	void Update () 
	{
	}
}
