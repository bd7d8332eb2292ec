/*
 * Reads the saved skin numbers and the chosen body from ObscuredPrefs, turns on the matching body
 * object and puts each body's skin texture on its mesh. The two swap methods step the chosen
 * body's skin number through 0 to 3 with wrap-around. They save the number under the same key
 * Start reads and reload the texture, so the choice is kept across restarts.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class BodySkinCustom : MonoBehaviour {
	public GameObject PlayerMesh;
	public GameObject PlayerMeshFemale;
	public GameObject PlayerGO;
	public GameObject FemalePlayerGO;
	/// <summary>
	/// Saved "YourPlayer" value: 0 picks the first body and any other value the female one. It is
	/// read again on every swap, so a change made elsewhere is followed.
	/// </summary>
	private int FemaleInt;
	public int SkinsCounter;
	public int SkinsCounterFemale;


	// Use this for initialization
	void Start () {
		SkinsCounter = ObscuredPrefs.GetInt ("Skins");
		SkinsCounterFemale = ObscuredPrefs.GetInt ("SkinsFemale");
		FemaleInt = ObscuredPrefs.GetInt ("YourPlayer");

		// Only one body is switched on here and neither is switched off, so the other keeps
		// whatever active state the scene gave it.
		if (FemaleInt == 0) 
		{
			PlayerGO.SetActive (true);
		} else 
		{
			FemalePlayerGO.SetActive(true);
		}
		// Both meshes get a texture whichever body is chosen. For example, a saved "Skins" of 2
		// loads "Skins/Skin 2", with a space, while the female path has no space.
		var tempTex =  Resources.Load("Skins/Skin " + SkinsCounter) as Texture;
		PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_DiffuseBase", tempTex);

		var tempTex_female = Resources.Load("Skins/SkinFemale" + SkinsCounterFemale) as Texture;
		PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_DiffuseBase", tempTex_female);
	}
	

	public void SkinSwapLeft()
	{
		FemaleInt = ObscuredPrefs.GetInt ("YourPlayer");
		if (FemaleInt == 0) 
		{
			SkinsCounter--;
			// Going below 0 wraps to 3, so four skins, numbered 0 to 3, are assumed for each body.
			if (SkinsCounter < 0) 
			{
				SkinsCounter = 3;
			}
			ObscuredPrefs.SetInt ("Skins", SkinsCounter);
			
			var tempTex =  Resources.Load("Skins/Skin " + SkinsCounter) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_DiffuseBase", tempTex);
		} 
		else{
			
			SkinsCounterFemale--;
			if (SkinsCounterFemale < 0) 
			{
				SkinsCounterFemale = 3;
			}
			ObscuredPrefs.SetInt ("SkinsFemale", SkinsCounterFemale);
			
			var tempTex =  Resources.Load("Skins/SkinFemale" + SkinsCounterFemale) as Texture;
			PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_DiffuseBase", tempTex);

		}
	}

	public void SkinSwapRight()
	{
		FemaleInt = ObscuredPrefs.GetInt ("YourPlayer");
		if (FemaleInt == 0) 
		{
			SkinsCounter++;
			if (SkinsCounter > 3) 
			{
				SkinsCounter = 0;
			}
			ObscuredPrefs.SetInt ("Skins", SkinsCounter);
			
			var tempTex =  Resources.Load("Skins/Skin " + SkinsCounter) as Texture;
			PlayerMesh.GetComponent<Renderer>().materials[2].SetTexture("_DiffuseBase", tempTex);
		} 
		else
		{
			
			SkinsCounterFemale++;
			if (SkinsCounterFemale > 3) 
			{
				SkinsCounterFemale = 0;
			}
			ObscuredPrefs.SetInt ("SkinsFemale", SkinsCounterFemale);
			
			var tempTex =  Resources.Load("Skins/SkinFemale" + SkinsCounterFemale) as Texture;
			PlayerMeshFemale.GetComponent<Renderer>().materials[0].SetTexture("_DiffuseBase", tempTex);
		}
	}



}
