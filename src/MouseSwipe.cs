/*
 * Turns mouse input into a shot and then into steering of the ball in flight. Start reads the
 * current player's Curve and Lob values into Prezision and LobFloat. Swipe runs every frame and
 * splits on ShootScript.startTimer. Before the shot, a press inside the aiming image and a long
 * enough release give an angle for projectileTargeter, and then Shoot is called. After the shot, a
 * held drag adds sideways and downward force scaled by those two values.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class MouseSwipe : MonoBehaviour
{

	Vector2 firstPressPos;
	Vector2 secondPressPos;
	Vector2 currentSwipe;
	
	public GameObject Ball;

	private float CurveFloat;
	public float Prezision;
	public float LobFloat;
	public bool TutorialBool;
	
	//Others
	public float DiffAngle;
	public float DiffAngle2;
	public float swipeAngle;
	public Vector3 StartVectorBall;
	
	public Vector2 DifVector2;
	public int smallestInt;
	public Vector2 v2;
	
	private float Timer;
	private bool PressedBool;

	public float dif2;

	public float SwipeHeight;
	public float SwipeSpeed2;

  void Start ()
	{
		GameObject CurPlayer= Resources.Load ("PlayerPrefabs/"+ObscuredPrefs.GetString ("CurrentPlayer")) as GameObject;

		CurveFloat = ES2.Load<float> (CurPlayer.name+".txt"+"?tag=Curve");
		Debug.Log ("Curve Saved: "+CurveFloat);
		if (TutorialBool == true) {
			CurveFloat = 80;
		}

		// Maps the stored curve stat linearly; the tutorial value 80 gives 0.2 + 0.028 * 80 =
		// 2.44.
		Prezision = 0.2f + ( 0.028f*CurveFloat);

		LobFloat = ES2.Load<float> (CurPlayer.name+".txt"+"?tag=Lob");
		Debug.Log ("LobSaved: "+LobFloat);
		// Same mapping for lob, so a stored 50 becomes 1.6; in the tutorial the result is then
		// replaced by a fixed 3.8 rather than derived from a stat.
		LobFloat = 0.2f + ( 0.028f*LobFloat);
		
		if (TutorialBool == true) {
			LobFloat = 3.8f;
		}


		StartVectorBall = Ball.transform.position;
		

  }

	// Update is called once per frame
	void Update ()
	{

		Swipe ();
	}




	public void Swipe ()
	{


		// startTimer false means no shot has been fired yet, so input aims; once Shoot runs it is
		// set true and input steers instead.
		if (GetComponent<ShootScript> ().startTimer == false) {
			if (Input.GetMouseButtonDown (0)) {
				Rect NewRect = new Rect();
				// Builds a screen rectangle centred on the aiming image's position with its
				// sizeDelta size, so only presses inside it start a swipe.
				NewRect.x = AimingRect.rectTransform.position.x - AimingRect.rectTransform.sizeDelta.x/2f;
				NewRect.y = AimingRect.rectTransform.position.y - AimingRect.rectTransform.sizeDelta.y/2f;
				NewRect.width = AimingRect.rectTransform.sizeDelta.x;
				NewRect.height = AimingRect.rectTransform.sizeDelta.y;

				if( NewRect.Contains(Input.mousePosition) )
				{
					No_SwipeBool = false;
					PressedBool = true;
					// The swipe origin is the aiming image's x at y = 0, not the touch point; the
					// touch point is kept in StartSwipeV2 for the length check.
					firstPressPos = new Vector2 (AimingRect.rectTransform.position.x, 0);
					StartSwipeV2 = new Vector2 (Input.mousePosition.x,Input.mousePosition.y);
				}
			}
			
			if (Input.GetMouseButtonUp (0)) {

				if( No_SwipeBool == false && PressedBool == true)
				{
					// store the second value in 2d vector class
					secondPressPos = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
					// Drag length as a fraction of screen height must exceed 0.2, e.g. over 216
					// pixels on a 1080-pixel-high screen; otherwise nothing is shot and
					// PressedBool stays true.
					SwipeHeight = (Vector2.Distance(StartSwipeV2,secondPressPos))/Screen.height;

					if( SwipeHeight > 0.2f )
					{
						// Blocks further releases from shooting until a new press inside the
						// rectangle clears it.
						No_SwipeBool = true;
						//Shoot
						GetStartPoint = false;


						PressedBool = false;
						Timer = 0;

						// Recomputed from the aiming origin rather than the touch point, after the
						// threshold check has passed.
						SwipeHeight = (Vector2.Distance(firstPressPos,secondPressPos))/Screen.height;
					//find the currentSwipe
						currentSwipe = new Vector2 (secondPressPos.x - firstPressPos.x, secondPressPos.y - firstPressPos.y);
						currentSwipe.Normalize ();

						v2 = secondPressPos - firstPressPos;
						// Atan2(x, y) measures from straight up: v2 = (100, 100) gives 45 degrees,
						// and releases to the left give negative angles.
						swipeAngle = Mathf.Atan2 (v2.x, v2.y) * 180 / Mathf.PI; // in normal

						Ball.GetComponent<projectileTargeter>().AngleYSwipe = swipeAngle;

						GetComponent<ShootScript>().Shoot ();
						GetComponent<ShootScript>().startTimer = true;
					}
				}
			}
		}

		else
		{
			// The first press after the shot sets the steering anchor; releasing clears it so the
			// next press re-anchors.
			if( Input.GetMouseButtonDown(0) && GetStartPoint == false )
			{
				StartPoint = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				GetStartPoint = true;
			}

			// Steering works only once ShootStartedBool is set and while the ball's HitCounterInt
			// is 1 or less.
			if( GetStartPoint == true && ShootStartedBool == true && Ball.GetComponent<HitScript>().HitCounterInt <= 1)
			{
				Vector2 SecondPoint = new Vector2 (Input.mousePosition.x, Input.mousePosition.y);
				// Points from the current mouse back to the anchor, so dragging right gives a
				// negative x and dragging down a positive y.
				Vector2 FinalsecondPoint = StartPoint - SecondPoint;
				FinalsecondPoint.Normalize();

				// Scales with forward speed and flips sign: velocity.z of 25 gives -1.
				float CurveAmount = Ball.GetComponent<Rigidbody>().velocity.z / 25f;
				CurveAmount *= -1;

				NotMore = FinalsecondPoint.x + FinalsecondPoint.y;

				// Only a downward drag (positive y here) adds vertical force, pushed down by
				// LobFloat; upward drags steer sideways only. Time.deltaTime * 120 equals 1 at 120
				// frames per second.
				if (FinalsecondPoint.y > 0) {
					Ball.GetComponent<Rigidbody>().AddForce(new Vector3 (FinalsecondPoint.x * Prezision * Time.deltaTime * 120f, FinalsecondPoint.y * -1 * LobFloat * Time.deltaTime * 120f, 0)* CurveAmount);
				} else {
					Ball.GetComponent<Rigidbody>().AddForce(new Vector3 (FinalsecondPoint.x * Prezision * Time.deltaTime * 120f, 0 * LobFloat * Time.deltaTime * 120f, 0)* CurveAmount);
				}

			}
			if( Input.GetMouseButtonUp(0) )
			{
				GetStartPoint = false;
			}
		}


}

	private bool GetStartPoint;
	private Vector2 StartPoint;
	private float NotMore;
	private bool EndBool;
	public bool ShootStartedBool;
	public bool No_SwipeBool;
	public Image AimingRect;

	private Vector2 StartSwipeV2;
}
