/*
 * Builds and switches the player character from choices saved in ObscuredPrefs. Start puts the
 * saved textures, glasses and hair on the female model through CreateFemale, shows the character
 * at the saved YourPlayer index and refreshes the stats window. Unlocked hairs are sorted into boy
 * and girl lists, which the saved hair styles index. ColorSwitchFunc turns a saved color number
 * into HairColorSetup, so it must run before that color is applied. SwipeLeft and SwipeRight pick
 * character 0 or 1, save the choice and refresh the stats.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class PlayerSelection : MonoBehaviour {

	public int NewPlayer_Int;
	
	public bool InGameBool;
    public bool MainMenuBool;
	public Vector3 StartScale;
	public GameObject PlayerMesh;
	public GameObject PlayerMeshFemale;
	public GameObject GlasseMesh_Female;
	public GameObject PlayerGO;

	public GameObject[] HairsList;
	public GameObject UnlockGO;
	public int HairCounter; 
	
	public GameObject GlasseMesh;
	public GameObject GlassesGO;
	
	public GameObject GeneralPlayerGO;
	
	public List<GameObject> AllAvaibleChars = new List<GameObject>();
	public List<GameObject> SpecialPlayersL = new List<GameObject>();
	public List<GameObject> GirlHairList = new List<GameObject>();
	public List<GameObject> BoyHairList = new List<GameObject>();
	
	public bool MultiPlayerBool;
	public GameObject MatchMakerGO;
	public int ColorSwitchInt;
	private Color HairColorSetup;

		// Global Gold

	public GameObject Global_Gold_GO;
	public GameObject NotEnoughGold_GO;

	public GameObject TotalStatsGO;
		// Special Texts
	public Text NameText;
	public Text SpecialPriceText;
	public Text SpecialPlayerAccuracyText;
	public Text PowerText;
	
	void Start () 
	{
        // In the main menu NewPlayer_Int keeps its serialized value; elsewhere it starts from the
        // saved choice.
        if (!MainMenuBool)
        {
            NewPlayer_Int = ObscuredPrefs.GetInt("YourPlayer");
        }

        CreateFemale();
		CreateMale();
		
        // Either way, the shown character follows the saved YourPlayer, not NewPlayer_Int.
        AllAvaibleChars[ObscuredPrefs.GetInt("YourPlayer")].SetActive(true);
		
	
		if (TotalStatsGO)
		{
			// The stats follow the character shown, the saved choice.
			if (ObscuredPrefs.GetInt("YourPlayer")  ==0)
				TotalStatsGO.GetComponent<TotalStatsWindow>().FemaleBool = false;
				else 
				TotalStatsGO.GetComponent<TotalStatsWindow>().FemaleBool = true;
			
			TotalStatsGO.GetComponent<TotalStatsWindow>().CalcIt();
		}
	}
	
	public void CreateFemale()
	{
		// Each texture is loaded by a path built from its saved index; for example, BootFemale 3
		// loads Boots/Boots3. The result goes to a fixed material slot, and tattoo and skin share
		// slot 0 through different texture properties.
		var BootsTex =  Resources.Load("Boots/Boots"+ObscuredPrefs.GetInt("BootFemale").ToString()) as Texture;
		PlayerMeshFemale.GetComponent<Renderer> ().materials [2].SetTexture ("_MainTex", BootsTex);
		
		
		var ShortsTex =  Resources.Load("Shorts/Short"+ObscuredPrefs.GetInt("ShortFemale").ToString()) as Texture;
		PlayerMeshFemale.GetComponent<Renderer> ().materials [1].SetTexture ("_MainTex", ShortsTex);
		// Tattoo
		var TattooTex =  Resources.Load("Tattoos/Tattoo "+ObscuredPrefs.GetInt("TattoosFemale").ToString()) as Texture;
		PlayerMeshFemale.GetComponent<Renderer> ().materials [0].SetTexture ("_Overlay2", TattooTex);
		
		// Cloth
		var ClothTex =  Resources.Load("Cloth/Cloth"+ObscuredPrefs.GetInt("ClothFemale").ToString()) as Texture;
		PlayerMeshFemale.GetComponent<Renderer> ().materials [3].SetTexture ("_MainTex", ClothTex);
		
		
		// Skins
		var SkinTex =  Resources.Load("Skins/SkinFemale"+ObscuredPrefs.GetInt("SkinsFemale").ToString()) as Texture;
		PlayerMeshFemale.GetComponent<Renderer> ().materials [0].SetTexture ("_DiffuseBase", SkinTex);
		
		//Glasses
		int GlassesCounterF = ObscuredPrefs.GetInt("GlassFemale");
		// Glasses index 0 means none, so the mesh is hidden and no texture is loaded.
		if (GlassesCounterF ==0)
		{
			GlasseMesh_Female.SetActive(false);
		}else{
			GlasseMesh_Female.SetActive(true);
			var GlassesTex =  Resources.Load("Glasses/Glasses "+GlassesCounterF.ToString()) as Texture;
			GlasseMesh_Female.GetComponent<Renderer> ().materials [0].SetTexture ("_MainTex", GlassesTex);
		}
		
		// Index 0 of HairsList is skipped. Each other hair whose Hair<i> pref is 1 goes into the
		// boy or girl list by its HairScript flag. The lists are only ever appended to, so each
		// call adds the unlocked hairs again.
		for (int i=0; i<HairsList.Length;i++)
		{
			
			if ((i!=0) && (ObscuredPrefs.GetInt("Hair"+i.ToString())==1))
			{
				if (HairsList[i].GetComponent<HairScript>().BoyBool)
				{ BoyHairList.Add(HairsList[i]);}
				if (!HairsList[i].GetComponent<HairScript>().BoyBool)
				{GirlHairList.Add(HairsList[i]);}
			}
			
		}
		
		
		// HairStyle indexes the compacted BoyHairList, not HairsList, and 0 shows no hair. If only
		// hairs 2 and 5 are unlocked boy hairs, the list holds them in that order and HairStyle 1
		// shows HairsList[5].
		HairCounter = ObscuredPrefs.GetInt ("HairStyle");
		if (HairCounter!=0)
		{BoyHairList[HairCounter].SetActive(true);}
		
		ColorSwitchInt = ObscuredPrefs.GetInt ("HairColor");
		// This must run before the SetColor below, which reads the HairColorSetup it sets.
		ColorSwitchFunc ();
		
		if (HairCounter!=0)
		{
			BoyHairList[ObscuredPrefs.GetInt("HairStyle")].GetComponent<Renderer>().materials[0].SetColor ("_Color", HairColorSetup);
		}
		
		// Girl Hair: none is shown until the saved style is among the unlocked ones.
		if (ObscuredPrefs.GetInt("HairStyleFemale") < GirlHairList.Count)
		{
			// Unlike the boy list, index 0 here is a real hair and is shown.
			GirlHairList[ObscuredPrefs.GetInt("HairStyleFemale")].SetActive(true);
			// ColorSwitchInt is overwritten with the female color, so after this block it no
			// longer holds the boy hair value.
			ColorSwitchInt =ObscuredPrefs.GetInt("HairColorFemale");
			ColorSwitchFunc ();
			GirlHairList[ObscuredPrefs.GetInt("HairStyleFemale")].GetComponent<Renderer>().materials[0].SetColor ("_Color", HairColorSetup);
		}
	}
	
	public void CreateMale()
	{

	}


	public void ColorSwitchFunc()
	{
        // Values 0 to 14 each set a fixed color, and 0 and 1 give the same one. Any other value
        // only prints a message and leaves HairColorSetup as it was, so the previous color, or the
        // default, gets applied.
        switch (ColorSwitchInt) {
		case 14:
			HairColorSetup = new Color (0.27058825f, 0.6901961f, 0.27058825f, 1f);
			break;
		case 13:
			HairColorSetup =  new Color (0.13725491f, 0.13725491f, 0.77254903f, 1f);
				break;
			case 12:
				HairColorSetup = new Color (0.6313726f, 0.14901961f, 0.69803923f, 1f);
				break;
			case 11:
				HairColorSetup = new Color (0.7176471f, 0.6509804f, 0.61960787f, 1f);
				break;
		case 10:
			HairColorSetup = new Color (0.64705884f, 0.41960785f, 0.27450982f, 1f);
			break;
		case 9:
			HairColorSetup = new Color (0.5882353f, 0.09803922f, 0.09803922f, 1f);
			break;
		case 8:
			HairColorSetup = new Color (0.5529412f, 0.2901961f, 0.2627451f, 1f);
			break;
		case 7:
			HairColorSetup = new Color (0.70980394f, 0.32156864f, 0.22352941f, 1f);
			break;
		case 6:
			// These cases use the three-argument Color constructor, whose alpha is 1, matching the
			// others.
			HairColorSetup = new Color (0.050980393f, 0.050980393f, 0.050980393f);
			break;
		case 5:
			HairColorSetup = new Color (0.16078432f, 0.10980392f, 0.07058824f);
			break;
		case 4:
			HairColorSetup = new Color (0.5058824f, 0.39607844f, 0.30980393f);
			break;
		case 3:
			HairColorSetup = new Color (0.654902f, 0.52156866f, 0.41568628f);
			break;
		case 2:
			HairColorSetup = new Color (0.69803923f, 0.6745098f, 0.41568628f);
			break;
		case 1:
			HairColorSetup = new Color (1f, 0.9137255f, 0.6627451f);
			break;
		case 0:
			HairColorSetup = new Color (1f, 0.9137255f, 0.6627451f);
			break;
		default:
			print ("Incorrect RandomHit Int!");
			break;

		}
	}
	
	public void SwipeLeft()
	{
		// Character 0 is the left choice; SwipeRight runs the same steps with 1.
		NewPlayer_Int = 0;
		
		for (int i=0; i<AllAvaibleChars.Count; i++)
		{AllAvaibleChars[i].SetActive(false);}
		
		AllAvaibleChars[NewPlayer_Int].SetActive(true);
		
		if (NewPlayer_Int>1) {AllAvaibleChars[0].SetActive(true);}
		// The choice is saved at once, so Start in later scenes shows this character.
		ObscuredPrefs.SetInt("YourPlayer", NewPlayer_Int);
		if (NewPlayer_Int ==0)
		{CreateMale();}
		// Global Stats
		if (TotalStatsGO)
		{
			if (NewPlayer_Int  ==0)
				TotalStatsGO.GetComponent<TotalStatsWindow>().FemaleBool = false;
			else 
				TotalStatsGO.GetComponent<TotalStatsWindow>().FemaleBool = true;
			
			TotalStatsGO.GetComponent<TotalStatsWindow>().CalcIt();
		}
	}
	
	public void SwipeRight()
	{
		NewPlayer_Int = 1;
		
		for (int i=0; i<AllAvaibleChars.Count; i++)
		{AllAvaibleChars[i].SetActive(false);}
		
		AllAvaibleChars[NewPlayer_Int].SetActive(true);
		
		if (NewPlayer_Int>1) {AllAvaibleChars[0].SetActive(true);}

		ObscuredPrefs.SetInt("YourPlayer", NewPlayer_Int);
		if (NewPlayer_Int ==0)
		{CreateMale();}
		// Global Stats
		if (TotalStatsGO)
		{
			if (NewPlayer_Int  ==0)
				TotalStatsGO.GetComponent<TotalStatsWindow>().FemaleBool = false;
			else 
				TotalStatsGO.GetComponent<TotalStatsWindow>().FemaleBool = true;
			
			TotalStatsGO.GetComponent<TotalStatsWindow>().CalcIt();
		}
	}
}
