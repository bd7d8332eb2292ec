using UnityEngine;

/// <summary>
/// A shot: Shoot starts the shooter's kick, the kick's animation event calls RealShoot, which
/// launches the ball at the swipe angle. After ShotTimeF seconds the ball is placed anew for the
/// next shot.
/// </summary>
public class ShootScript : MonoBehaviour
{
	public bool startTimer;
	public GameObject BallGO;
	public PlayerScript playerScript;
	public RandomSpawnPosition randomSpawnScript;
	public float ShootSpeedF;
	public float ShotTimeF;

	bool BallFlyingBool;
	float ShotTimerF;

	public void Shoot()
	{
		GetComponent<StartScript>().TotalShootsStarted++;
		if (playerScript.StaysRight)
		{
			playerScript.StartShootAnimationRight();
		}
		else
		{
			playerScript.StartShootAnimation();
		}
	}

	/// <summary>
	/// Launches the ball away from the player (towards negative z), turned by the swipe angle.
	/// </summary>
	public void RealShoot()
	{
		float AngleF = BallGO.GetComponent<projectileTargeter>().AngleYSwipe * Mathf.Deg2Rad;
		BallGO.GetComponent<Rigidbody>().isKinematic = false;
		BallGO.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Sin(AngleF), 0, -Mathf.Cos(AngleF)) * ShootSpeedF;
		BallGO.GetComponent<TrailRenderer>().enabled = true;
		GetComponent<MouseSwipe>().ShootStartedBool = true;
		BallFlyingBool = true;
		ShotTimerF = 0;
	}

	public void PlayMissAnimation()
	{
		playerScript.PlayerAnim.Play("Miss");
	}

	public void RematchFunc()
	{
		EndShot();
	}

	void EndShot()
	{
		BallFlyingBool = false;
		randomSpawnScript.CalcRandomSpawnPos();
		GetComponent<MouseSwipe>().ShootStartedBool = false;
		startTimer = false;
		BallGO.GetComponent<HitScript>().HitCounterInt = 0;
		BallGO.GetComponent<HitScript>().GoalHitBool = false;
	}

	void Update()
	{
		if (BallFlyingBool)
		{
			ShotTimerF += Time.deltaTime;
			if (ShotTimerF >= ShotTimeF)
			{
				EndShot();
			}
		}
	}
}
