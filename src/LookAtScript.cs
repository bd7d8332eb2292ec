/*
 * Turns this object about the vertical axis to face or follow another object, taking the result of
 * a helper object's LookAt and copying only its yaw.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LookAtScript : MonoBehaviour
{

    public GameObject LookAtGO;

    public GameObject RotationGO;

    public bool LookBool;


    public bool LookAtDirectBool;

    public float OutrotationF;

    void Awake()
    {
        if (LookAtDirectBool)
        {
            // RotationGO does the full LookAt, and copying only its y angle plus OutrotationF
            // keeps this object upright; for example, a yaw of 30 with an offset of 90 gives 120.
            RotationGO.transform.LookAt(LookAtGO.transform.position);

            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y + OutrotationF, 0);
        }
    }



    public void LookAtTargetDefender()
    {

        if (LookAtDirectBool)
        {
            RotationGO.transform.LookAt(LookAtGO.transform.position);

            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y + OutrotationF, 0);
        }
    }


    public void LookAtFunction()
    {

        

        // Flattening the target to this object's own height limits the turn to yaw, and
        // subtracting 180 afterwards leaves its back toward the target.
        Vector3 flatTarget = new Vector3(LookAtGO.transform.position.x, transform.position.y, LookAtGO.transform.position.z);
  

        gameObject.transform.LookAt(flatTarget);

        transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y - 180, transform.eulerAngles.z);
    }

    // Update is called once per frame
    void Update()
    {

        if (LookBool)
        {
            RotationGO.transform.LookAt(LookAtGO.transform.position);

            gameObject.transform.eulerAngles = new Vector3(0, RotationGO.transform.eulerAngles.y, 0);
        }
    }
}
