/*
 * Runs a clothing shop with three groups: Start loads every prefab under "ClothPrefabs" and sorts
 * them by load position into three for-sale lists. It skips any item whose name plus "Store" is
 * saved as 1, then shows each group's first item. Each group has its own index in Cloth_Int and
 * its own material, price texts and display object, all picked by CurrenINT. The public SwipeL,
 * SwipeR and BuyClothScript set CurrenINT from the group number before calling the private list
 * methods, which read it. Buying marks the item owned, charges through the gold or money object,
 * saves the item's number as "Cloth" and redraws that group.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Text.RegularExpressions;
public class BuyCloth : MonoBehaviour {

	/// <summary>
	/// One display index per group (0, 1, 2). This array and the material, text and object arrays
	/// each need at least three entries.
	/// </summary>
	public int[] Cloth_Int;
	public Material[] ChangeClothMaterial;

	public Text[] Gold_Price_Text;
	public Text[] Money_Price_Text;

	public GameObject[] CLothGO;
	
	/// <summary>
	/// Group number in use, 0 to 2. Every private method indexes the arrays with it instead of
	/// taking it as a parameter.
	/// </summary>
	private int CurrenINT;

	public GameObject Global_Gold_GO;
	public GameObject Global_Money_GO;

	public List<GameObject> AllAvaibleCloth = new List<GameObject>();
	public List<GameObject> AvaibleCloth_US = new List<GameObject>();
	public List<GameObject> AvaibleCloth_EURO = new List<GameObject>();
	public List<GameObject> AvaibleCloth_NATIONAL = new List<GameObject>();


	/// <summary>
	/// Scratch lists used only inside a money purchase and cleared after it.
	/// </summary>
	public List<string> YourClothes = new List<string>();
	public List<string> EarnedClothes = new List<string>();


	// Use this for initialization
	void Start ()
	{
		Cloth_Int[0] = 0;
		Cloth_Int[1] = 0;
		Cloth_Int[2] = 0;

		Object[] allCloth = Resources.LoadAll("ClothPrefabs");
		for (int i = 0; i < allCloth.Length; ++i) 
		{
			AllAvaibleCloth.Add(allCloth[i] as GameObject);
		}

		// Groups follow position in the loaded list: 0 to 24 go to the first group (25 items), 25
		// to 48 to the second (24), and 49 and up to the third.
		for (int i = 0; i < AllAvaibleCloth.Count; i++) 
		{
			if (i <= 24) 
			{
				// A saved value of 0, which includes a key never set, means the item is still for
				// sale.
				if (ObscuredPrefs.GetInt (AllAvaibleCloth [i].GetComponent<ClothScript>().ClothName + "Store") == 0 ) 
				{
					AvaibleCloth_US.Add(AllAvaibleCloth [i]);
				}
			}
			if (i > 24 && i <= 48) 
			{
				if (ObscuredPrefs.GetInt (AllAvaibleCloth [i].GetComponent<ClothScript>().ClothName + "Store") == 0 ) 
				{
					AvaibleCloth_EURO.Add(AllAvaibleCloth [i]);
				}
			}
			if (i > 48) 
			{
				if (ObscuredPrefs.GetInt (AllAvaibleCloth [i].GetComponent<ClothScript>().ClothName + "Store") == 0 ) 
				{
					AvaibleCloth_NATIONAL.Add(AllAvaibleCloth [i]);
				}
			}
		}
		// US Datas
		if (AvaibleCloth_US.Count > 0)
		{
			ChangeClothMaterial[0].SetTexture ("_MainTex", Resources.Load ("Cloth/" + AvaibleCloth_US [Cloth_Int[0]].GetComponent<ClothScript> ().ClothName ) as Texture);
			// Set before the price block because that block indexes the arrays and Cloth_Int by
			// it. Each group's block sets it again.
			CurrenINT = 0;
			// RealMoney true shows the money price, false the gold price.
			if (AvaibleCloth_US [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().RealMoney == true) 
			{
				Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
				Money_Price_Text [CurrenINT].gameObject.SetActive (true);
				Money_Price_Text [CurrenINT].text = AvaibleCloth_US [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			} 
			else 
			{
				Money_Price_Text [CurrenINT].gameObject.SetActive (false);
				Gold_Price_Text [CurrenINT].gameObject.SetActive (true);
				Gold_Price_Text [CurrenINT].text = AvaibleCloth_US [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			}
		} 

		// EURO Datas
		if (AvaibleCloth_EURO.Count > 0)
		{
			ChangeClothMaterial[1].SetTexture ("_MainTex", Resources.Load ("Cloth/" + AvaibleCloth_EURO [Cloth_Int[1]].GetComponent<ClothScript> ().ClothName ) as Texture);
			CurrenINT = 1;
			if (AvaibleCloth_EURO [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().RealMoney == true) 
			{
				Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
				Money_Price_Text [CurrenINT].gameObject.SetActive (true);
				Money_Price_Text [CurrenINT].text = AvaibleCloth_EURO [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			} 
			else 
			{
				Money_Price_Text [CurrenINT].gameObject.SetActive (false);
				Gold_Price_Text [CurrenINT].gameObject.SetActive (true);
				Gold_Price_Text [CurrenINT].text = AvaibleCloth_EURO [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			}
		} 
		
		// NATIONAL Datas
		if (AvaibleCloth_NATIONAL.Count > 0)
		{
			ChangeClothMaterial[2].SetTexture ("_MainTex", Resources.Load ("Cloth/" + AvaibleCloth_NATIONAL [Cloth_Int[2]].GetComponent<ClothScript> ().ClothName ) as Texture);
			CurrenINT = 2;
			if (AvaibleCloth_NATIONAL [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().RealMoney == true) 
			{
				Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
				Money_Price_Text [CurrenINT].gameObject.SetActive (true);
				Money_Price_Text [CurrenINT].text = AvaibleCloth_NATIONAL [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			} 
			else 
			{
				Money_Price_Text [CurrenINT].gameObject.SetActive (false);
				Gold_Price_Text [CurrenINT].gameObject.SetActive (true);
				Gold_Price_Text [CurrenINT].text = AvaibleCloth_NATIONAL [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			}
		} 

		// A bought-out group is hidden, as a swipe on an empty group hides it.
		if (AvaibleCloth_US.Count == 0) { SwipeL (0); }
		if (AvaibleCloth_EURO.Count == 0) { SwipeL (1); }
		if (AvaibleCloth_NATIONAL.Count == 0) { SwipeL (2); }
	}

	public void SwipeL(int ListInt)
	{
		CurrenINT = ListInt;
		// A number other than 0, 1 or 2 matches no branch, so nothing moves, though CurrenINT is
		// still changed.
		if (ListInt == 0) 
		{
			SwipeLeft (AvaibleCloth_US);
		}
		if (ListInt == 1) 
		{
			SwipeLeft (AvaibleCloth_EURO);
		}
		if (ListInt == 2) 
		{
			SwipeLeft (AvaibleCloth_NATIONAL);
		}
	}

	public void SwipeR(int ListInt) 
	{
		CurrenINT = ListInt;
		if (ListInt == 0) 
		{
			SwipeRight(AvaibleCloth_US);
		}
		if (ListInt == 1) 
		{
			SwipeRight(AvaibleCloth_EURO);
		}
		if (ListInt == 2) 
		{
			SwipeRight(AvaibleCloth_NATIONAL);
		}
	}



	private void SwipeLeft(List<GameObject> SwipeList)
	{
		if (SwipeList.Count > 0) 
		{
			Cloth_Int[CurrenINT]--;
			if (Cloth_Int[CurrenINT] < 0) 
			{
				// Wraps from the first item to the last; in a group of five, index 0 becomes 4.
				Cloth_Int[CurrenINT] = SwipeList.Count - 1;
			}
			ChangeClothMaterial [CurrenINT].SetTexture ("_MainTex", Resources.Load ("Cloth/" + SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().ClothName ) as Texture);
			
			if (SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().RealMoney == true) 
			{
				Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
				Money_Price_Text [CurrenINT].gameObject.SetActive (true);
				Money_Price_Text [CurrenINT].text = SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			} 
			else 
			{
				Money_Price_Text [CurrenINT].gameObject.SetActive (false);
				Gold_Price_Text [CurrenINT].gameObject.SetActive (true);
				Gold_Price_Text [CurrenINT].text = SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			}
		} 
		else 
		{
			// For an empty group, the gold price text and the group's display object are hidden
			// and the index is left as it is.
			Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
			CLothGO[CurrenINT].SetActive(false);
		}
	}
	
	private void SwipeRight(List<GameObject> SwipeList)
	{
		if (SwipeList.Count > 0) 
		{
			Cloth_Int[CurrenINT]++;
			if (Cloth_Int[CurrenINT] > SwipeList.Count - 1) 
			{
				// Wraps past the end back to 0.
				Cloth_Int[CurrenINT] = 0;
			}
			ChangeClothMaterial [CurrenINT].SetTexture ("_MainTex", Resources.Load ("Cloth/" + SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().ClothName ) as Texture);
			
			if (SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().RealMoney == true) 
			{
				Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
				Money_Price_Text [CurrenINT].gameObject.SetActive (true);
				Money_Price_Text [CurrenINT].text = SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			} 
			else 
			{
				Money_Price_Text [CurrenINT].gameObject.SetActive (false);
				Gold_Price_Text [CurrenINT].gameObject.SetActive (true);
				Gold_Price_Text [CurrenINT].text = SwipeList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price.ToString ();
			}
		} 
		else 
		{
			Gold_Price_Text [CurrenINT].gameObject.SetActive (false);
			CLothGO[CurrenINT].SetActive(false);
		}
	}

	public void BuyClothScript(int ListInt)
	{
		CurrenINT = ListInt;
		if (ListInt == 0) 
		{
			BuyClothFunc (AvaibleCloth_US);
		}
		if (ListInt == 1) 
		{
			BuyClothFunc (AvaibleCloth_EURO);
		}
		if (ListInt == 2) 
		{
			BuyClothFunc (AvaibleCloth_NATIONAL);
		}
	}

	private void BuyClothFunc(List<GameObject> BuyList)
	{

		// Gold is the currency unless RealMoney is set, and a balance equal to Price is enough. A
		// short balance changes nothing and shows no message.
		if (BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().RealMoney == false) 
		{
			if (ObscuredPrefs.GetInt ("Gold") >= BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price) 
			{
				ObscuredPrefs.SetInt (BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().ClothName + "Store", 1);
				Global_Gold_GO.GetComponent<GlobalGoldScript> ().CalcGold (BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price);
				
				// Removes every non-digit from the name, so "Cloth12" gives "12" and 12 is saved
				// as "Cloth". A name with no digits makes int.Parse throw.
				string myStr = Regex.Replace (BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().ClothName, "[^0-9]", "");

				int MyEquippedClothInt = int.Parse (myStr);

				Debug.Log("TEST BUY : " + MyEquippedClothInt);

				ObscuredPrefs.SetInt ("Cloth", MyEquippedClothInt);
				// Both scratch lists are emptied here as well, so a later money purchase starts
				// from empty lists.
				YourClothes.Clear ();
				EarnedClothes.Clear ();


				// After the removal, the index points to the next item or one past the end. Right
				// then left redraws the group: at index 2 of a group that shrinks to two, right
				// wraps to 0 and left gives 1. A group left empty is hidden.
				BuyList.RemoveAt (Cloth_Int[CurrenINT]);
				SwipeRight (BuyList);
				SwipeLeft (BuyList);
				GetComponent<PlaySingleSound> ().PlaySound ();
			}
		} 
		else 
		{
			if (ObscuredPrefs.GetInt ("Money") >= BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price) 
			{
				ObscuredPrefs.SetInt (BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().ClothName + "Store", 1);
				
				Global_Money_GO.GetComponent<globalMoney>().CalcMoney (BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().Price);
								
				// Builds names "Cloth0" up to "Cloth" plus the number of cloths and keeps those saved
				// as owned; "Cloth" is then set to the number in the bought item's name, as the gold
				// path does.
				for (int i = 0; i <= AllAvaibleCloth.Count; i++)
				{
					YourClothes.Add ("Cloth" + i);
					// YourClothes[i] is the entry added just above only because the list starts
					// empty. The clears after each purchase keep that true.
					if (ObscuredPrefs.GetInt (YourClothes [i] + "Store") == 1) 
					{
						EarnedClothes.Add (YourClothes [i]);
					}
				}
				
				// Looks for the bought item's name among the owned names. It is found because its
				// "Store" flag was saved as 1 just before, provided the name has the "Cloth" plus
				// number form.
				for (int j = 0; j < EarnedClothes.Count; j++)
				{
					if (EarnedClothes [j] + "Store" == BuyList [Cloth_Int[CurrenINT]].GetComponent<ClothScript> ().ClothName + "Store") 
					{
						ObscuredPrefs.SetInt ("Cloth", int.Parse (Regex.Replace (EarnedClothes [j], "[^0-9]", "")));
					}
				}
								
				YourClothes.Clear ();
				EarnedClothes.Clear ();
				BuyList.RemoveAt (Cloth_Int[CurrenINT]);
				SwipeRight (BuyList);
				SwipeLeft (BuyList);
				GetComponent<PlaySingleSound> ().PlaySound ();
			}
		}
	}

}
