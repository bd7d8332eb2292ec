/*
 * Moves this object to a random whole-number point over Area's footprint, then re-centres the
 * child player and ball and resets the ball's physics and trail.
 */
using UnityEngine;


public class RandomSpawnPosition : MonoBehaviour {

public GameObject Area;
public float PositionX;
public float PositionZ;


public GameObject PlayerGO;
public GameObject CamGO;
public GameObject BallGO;


private Vector3 StartPos;
private Vector3 StartPos_Kid;

public GameObject Player_Kid_GO;


public StartScript startscript;
public bool TutorialBool = false;

void Awake () {
StartPos = BallGO.transform.position;
StartPos_Kid = Player_Kid_GO.transform.localPosition;
}

public void CalcRandomSpawnPos()
{
	// Nothing moves once the game has ended.
	if(startscript.ENDOFGAME == false)
	{

	// Area's localScale is taken as its full width and depth; centre x 0 with scale 20 gives edges
	// -10 and 10.
	float leftedge_area = Area.transform.position.x - Area.transform.localScale.x/2;
	float backedge_area = Area.transform.position.z - Area.transform.localScale.z/2;
	float rightedge_area = Area.transform.position.x + Area.transform.localScale.x/2;
	float frontedge_area = Area.transform.position.z + Area.transform.localScale.z/2;





	// Edges truncate toward zero and the int Random.Range excludes its maximum, so -10 to 10
	// yields -10 through 9.
	PositionX = Random.Range((int)leftedge_area, (int)rightedge_area);
	PositionZ = Random.Range((int)backedge_area, (int)frontedge_area);

	gameObject.transform.position = new Vector3(PositionX,gameObject.transform.position.y,PositionZ);


	Player_Kid_GO.SetActive(false);
	Player_Kid_GO.transform.localPosition = Vector3.zero;
	PlayerGO.GetComponent<LookAtScript>().LookAtFunction();
	Player_Kid_GO.SetActive(true);


	BallGO.transform.localEulerAngles = Vector3.zero;
	BallGO.GetComponent<Rigidbody>().isKinematic = true;
	BallGO.GetComponent<Rigidbody>().velocity = Vector3.zero; //Need this for smocke bug.
	BallGO.GetComponent<TrailRenderer>().enabled = false;
	// Trail time 0 clears the old streak, so no line is drawn from the previous spot.
	BallGO.GetComponent<TrailRenderer>().time = 0;

	BallGO.GetComponent<Rigidbody>().isKinematic = false;

	BallGO.transform.localPosition = Vector3.zero;
	}
}








}
