/*
 * Drives a player character's Animator and sounds. The start methods set the left or right shoot
 * flag, and EndOfAnimation clears both together. ShootBallAnimation hands the actual shot to the
 * ShootScript component on ShootScript, and SendAnimationWinBoard starts the win board through
 * StartScript on that same object. Cheering and losing sounds are skipped when
 * Player2_Multiplayer_Bool is set.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerScript : MonoBehaviour {
	
	public Animator PlayerAnim;
	public GameObject ShootScript;
	public bool StaysLeft;
	public bool StaysRight;
	public bool Player2Bool;
	public AudioClip LoosingSound;
	public AudioClip CheeringSound;

	public bool Player2_Multiplayer_Bool;

	public void PlayLoosingSound()
	{
        // Remove for Multiplayer
        if (!Player2_Multiplayer_Bool)
        {
            GetComponent<AudioSource>().PlayOneShot(LoosingSound, 1f);
        }
	}

	public void PlayWinningSound()
	{
        // Remove for Multiplayer
        if (!Player2_Multiplayer_Bool)
        {
            GetComponent<AudioSource>().PlayOneShot(CheeringSound, 1f);
        }
	}
	
	
	
	public void MoveBack()
	{
	
	}


	public void SlowDown()
	{
	
	}


	public void Start()
	{
		PlayerAnim.Play ("StartIdle");

		// The second Play call replaces the first, so a Player2Bool character starts in
		// StartIdlePlayer2.
		if (Player2Bool)
			PlayerAnim.Play ("StartIdlePlayer2");

	}

	public void StartShootAnimation()
	{
		PlayerAnim.SetBool("ShootBool",true);
	}



	public void StartShootAnimationRight()
	{
		
		PlayerAnim.SetBool("ShootBoolRight",true);
	}

	public void ShootBallAnimation()
	{
		this.ShootScript.GetComponent<ShootScript>().RealShoot();
	}
	
	public void EndOfAnimation()
	{

		// Both flags are reset, whichever of the two start methods set one.
		PlayerAnim.SetBool("ShootBoolRight",false);
		PlayerAnim.SetBool("ShootBool",false);
	}
	
	public void SendAnimationWinBoard()
	{
		this.ShootScript.GetComponent<StartScript>().StartWinboard();
	}
	
	public void ChangeBoneScale()
	{
	}
}
