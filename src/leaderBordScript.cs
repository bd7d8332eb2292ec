/*
 * Finds the "GPlay_Login" object at start, registers this object as its leaderboard, asks it to
 * load the leaderboard, and forwards show requests to it.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class leaderBordScript : MonoBehaviour
{
	public List<GameObject> LeaderBoardListGOs;
	public GameObject LoginGO;

	// Use this for initialization
	void Start ()
	{
		LoginGO = GameObject.Find ("GPlay_Login");
		LoginGO.GetComponent <Ingame_Login>().LeaderboardGO = gameObject;
		LoginGO.GetComponent <Ingame_Login>().DoLoadLeaderboard ();
	}
	
	public void ShowLeaderBoard ()
	{
		// Depends on LoginGO having been assigned in Start.
		LoginGO.GetComponent <Ingame_Login>().ShowLeaderBoard ();
	}
}
