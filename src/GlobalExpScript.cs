using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalExpScript : MonoBehaviour {

	private string GoldString;

	private int StringINt;


	private string showGold;
	// Use this for initialization
	void Start () {
	
		// A missing key yields zero.
		int theldExp = ObscuredPrefs.GetInt("Experience");
		GoldString = theldExp.ToString();
		showGold = GoldString;
		StringINt = GoldString.Length;
		// Needs a Text component on this GameObject.
		GetComponent<Text> ().text = showGold;
	}
}
