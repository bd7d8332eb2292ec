/*
 * Holds a GameObject reference and a Points value; the public AddPoints2 method performs no work.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
public class AddPoints_Player2 : MonoBehaviour 
{
	public GameObject GameLogicGO;
	public int Points;
	public void AddPoints2()
	{
	}
}
