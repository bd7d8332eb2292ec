using UnityEngine;

/// <summary>
/// A shot: Shoot starts the shooter's kick, the kick's animation event calls RealShoot, which
/// launches the ball at the swipe angle. After ShotTimeF seconds the ball is placed anew and the
/// keeper's areas shown again for the next shot.
/// </summary>
public class ShootScript : MonoBehaviour
{
	public bool startTimer;
	public GameObject BallGO;
	public PlayerScript playerScript;
	public RandomSpawnPosition randomSpawnScript;
	public GameObject KeeperAreasGO;
	public float TrailTimeF;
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
	/// Launches the ball away from the player (towards negative z), turned by the swipe angle to the
	/// side swiped: screen right is world -x for the camera behind the shooter.
	/// </summary>
	public void RealShoot()
	{
		float AngleF = BallGO.GetComponent<projectileTargeter>().AngleYSwipe * Mathf.Deg2Rad;
		BallGO.GetComponent<Rigidbody>().isKinematic = false;
		BallGO.GetComponent<Rigidbody>().velocity = new Vector3(-Mathf.Sin(AngleF), 0, -Mathf.Cos(AngleF)) * ShootSpeedF;
		BallGO.GetComponent<TrailRenderer>().enabled = true;
		BallGO.GetComponent<TrailRenderer>().time = TrailTimeF;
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
		KeeperAreasGO.SetActive(true);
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
