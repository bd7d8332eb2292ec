/*
 * Empty component: its Awake does nothing, so attaching it has no effect.
 */
using UnityEngine;
using GooglePlayGames;

public class NoCom : MonoBehaviour {

	void Awake()
	{
	}
}
