/*
 * Shows the saved experience count, read once at start from obscured prefs, on this object's Text
 * component.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalExpScript : MonoBehaviour {

	private string ExpString;

	private int StringLengthInt;


	private string showExp;
	// Use this for initialization
	void Start () {
	
		int heldExp = ObscuredPrefs.GetInt("Experience");
		ExpString = heldExp.ToString();
		showExp = ExpString;
		StringLengthInt = ExpString.Length;
		// Requires a Text component on this object, or GetComponent returns null and this line
		// throws.
		GetComponent<Text> ().text = showExp;
	}
}
