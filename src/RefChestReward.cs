/*
 * EndAnimation runs the chest card-opening sequence, then starts the gold animation only when
 * goldintervalscript is assigned.
 */
using UnityEngine;

public class RefChestReward : MonoBehaviour {
	public ChrestRewards chrestrewardScript;
	public GetGoldInterval goldintervalscript;
public void EndAnimation()
		{
			chrestrewardScript.CardOpeningSeq();
			
			if(goldintervalscript)
			{
				goldintervalscript.StartGoldAnimation ();
			}
		}
}
