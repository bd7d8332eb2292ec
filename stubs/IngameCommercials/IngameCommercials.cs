// Stand-in for the ad service's component (IngameCommercials): shows no ad, logs and counts requests.
using UnityEngine;

public class IngameCommercials : MonoBehaviour
{
	public int FullScreenRequests;

	public void RequestFullScreenCommercial()
	{
		FullScreenRequests++;
		Debug.Log("Ad stand-in: full-screen commercial requested");
	}
}
