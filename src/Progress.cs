using UnityEngine;

/// <summary>
/// Has no behaviour yet.
/// </summary>
public class Progress : MonoBehaviour {

	// Use this for initialization
	void Start () {
		

	}
	
}
