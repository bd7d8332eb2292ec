/*
 * Runs a ball shop: Start loads every prefab under the "BallsPrefab" resource folder and keeps
 * those not marked as owned. The swipe methods step a shared index through that list and show the
 * ball's texture, price, stats and special labels. BuyBall checks the saved gold or money balance
 * against the shown ball's price, marks the ball owned and saves its position in the full list as
 * the current ball. It then drops the ball from the shop list and redraws the panel. When the shop
 * list is empty, the swipe methods hide the panel and show the all-balls message instead.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyBallScript : MonoBehaviour {
	/// <summary>
	/// Index into AvaibleBalls of the ball on show. The swipe methods keep it between 0 and Count -
	/// 1 by wrapping.
	/// </summary>
	public int YourBallInt;
	public Material ChangeBallMaterial;
	public Text Money_Price_Text;
	public Text Gold_Price_Text;
	public Text Ball_Name_Text;
	public Text Ball_Lob_Text;
	public Text Ball_Power_Text;
	public Text[] Special_Ball_Text;
	public Image SpecialImage_Headline;
	/// <summary>
	/// Next free slot in Special_Ball_Text while labels are written. Up to three labels are added,
	/// so the array needs at least three entries.
	/// </summary>
	private int SpecialCounterInt;
	public Text YOU_GOT_ALL_BALLS;

	public GameObject GeneralBallGO;
	public GameObject Gold_GO;
	public GameObject Global_Gold_GO;
	public GameObject Global_Money_GO;
	public GameObject NotEnoughGold_GO;
	/// <summary>
	/// Every loaded ball prefab, in load order. A position in this list is what "YourCurrentBall"
	/// stores.
	/// </summary>
	public List<GameObject> AllAvaibleBalls = new List<GameObject>();
	/// <summary>
	/// Balls still for sale, a subset of AllAvaibleBalls. A ball is removed from it when bought.
	/// </summary>
	public List<GameObject> AvaibleBalls = new List<GameObject>();
	// Use this for initialization
	void Start () {
		YourBallInt = 0;
		// Key "SuperBall0" is set to 1 before the filter below, so the ball at index 0 is always
		// left out of the shop list.
		ObscuredPrefs.SetInt ("SuperBall0", 1);
		Object[] allBall = Resources.LoadAll("BallsPrefab");
		for (int i = 0; i < allBall.Length; ++i) 
		{
			AllAvaibleBalls.Add(allBall[i] as GameObject);
		}

		for (int i = 0; i < AllAvaibleBalls.Count; i++) 
		{
			// Ownership is read here under "SuperBall" plus the ball's position, while BuyBall
			// writes it under the prefab's name. A bought ball stays out of the list after a
			// restart only where those two keys are the same.
			if (ObscuredPrefs.GetInt ("SuperBall" + i)  == 0) 
			{
				AvaibleBalls.Add(AllAvaibleBalls [i]);
			}
		}
		ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/Ball1") as Texture);
		// Right then left leaves the index where it started and fills every text. With three balls
		// the index goes from 0 to 1 and back to 0; with one ball it wraps to 0 both times. With
		// no balls the first call already hides the panel.
		SwipeRight ();
		SwipeLeft ();
	}

	public void SwipeLeft()
	{
		Ball_Power_Text.gameObject.SetActive (true);
		Ball_Lob_Text.gameObject.SetActive (true);
		SpecialCounterInt = 0;
		// All label slots are cleared first, so labels from the ball shown before don't remain.
		for (int i = 0; i < Special_Ball_Text.Length; i++) 
		{
			Special_Ball_Text[i].text = string.Empty;
			Special_Ball_Text[i].gameObject.SetActive(false);
		}


		if (AvaibleBalls.Count > 0) 
		{
			YourBallInt--;
			if (YourBallInt < 0) 
			{
				// Wraps from the first ball to the last; with four balls, index 0 becomes 3.
				YourBallInt = AvaibleBalls.Count - 1;
			}


			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().MultiplierBool) 
			{
				Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(true);
				Special_Ball_Text [SpecialCounterInt].text = "EXTRA MULTIPLIER";
				SpecialCounterInt++;
			} 
			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().BonusPointsBall) 
			{
				Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(true);
				// The slot was emptied above, so += writes just this label.
				Special_Ball_Text [SpecialCounterInt].text +="BONUS POINTS";
				SpecialCounterInt++;
			}
			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().TimeBallBool) 
			{
				Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(true);
				Special_Ball_Text [SpecialCounterInt].text +="EXTRA TIME";
				SpecialCounterInt++;
			}
			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/" + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().TextureName) as Texture);
			
			
			// MoneyBuyBool picks the price text: true shows the money price, false the gold price.
			// Only one of the two is visible at a time.
			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().MoneyBuyBool == true) 
			{
				Money_Price_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price.ToString ();
				Gold_Price_Text.gameObject.SetActive (false);
				Money_Price_Text.gameObject.SetActive (true);
			} 
			else 
			{
				Gold_Price_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price.ToString ();
				Gold_Price_Text.gameObject.SetActive (true);
				Money_Price_Text.gameObject.SetActive (false);
			}
			Ball_Name_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().BallName;
			Ball_Power_Text.text = "Power: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Speed.ToString () + " %";
			Ball_Lob_Text.text = "Lob: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Prezission.ToString () + " %";
		} 
		else 
		{
			// No balls are left, so the ball display, its stats and its prices are hidden and the
			// all-balls message is shown.
			GeneralBallGO.SetActive(false);
			YOU_GOT_ALL_BALLS.gameObject.SetActive(true);
			SpecialImage_Headline.gameObject.SetActive(false);
			Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(false);
			Ball_Lob_Text.gameObject.SetActive(false);
			Ball_Power_Text.gameObject.SetActive(false);
			Gold_GO.SetActive(false);
		}
	}

	public void SwipeRight()
	{
		Ball_Power_Text.gameObject.SetActive (true);
		Ball_Lob_Text.gameObject.SetActive (true);
		SpecialCounterInt = 0;
		for (int i = 0; i < Special_Ball_Text.Length; i++) 
		{
			Special_Ball_Text[i].text = string.Empty;
			Special_Ball_Text[i].gameObject.SetActive(false);
		}

	
		if (AvaibleBalls.Count > 0)
		{
			
			YourBallInt++;
			// Wraps past the last ball back to 0; with four balls, index 3 becomes 0.
			if (YourBallInt > AvaibleBalls.Count - 1) 
			{
				YourBallInt = 0;
			}

			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().MultiplierBool) 
			{
				Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(true);
				Special_Ball_Text [SpecialCounterInt].text = "EXTRA MULTIPLIER";
				SpecialCounterInt++;
			} 
			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().BonusPointsBall) 
			{
				Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(true);
				Special_Ball_Text [SpecialCounterInt].text +="BONUS POINTS";
				SpecialCounterInt++;
			}
			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().TimeBallBool) 
			{
				Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(true);
				Special_Ball_Text [SpecialCounterInt].text +="EXTRA TIME";
				SpecialCounterInt++;
			}



			ChangeBallMaterial.SetTexture ("_MainTex", Resources.Load ("Balls/" + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().TextureName) as Texture);

			if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().MoneyBuyBool == true) 
			{
				Money_Price_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price.ToString ();
				Gold_Price_Text.gameObject.SetActive (false);
				Money_Price_Text.gameObject.SetActive (true);
			} 
			else 
			{
				Gold_Price_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price.ToString ();
				Gold_Price_Text.gameObject.SetActive (true);
				Money_Price_Text.gameObject.SetActive (false);
			}
			Ball_Name_Text.text = AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().BallName;
			Ball_Power_Text.text = "Power: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Speed.ToString () + " %";
			Ball_Lob_Text.text = "Lob: + " + AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Prezission.ToString () + " %";
		} 
		else 
		{
			GeneralBallGO.SetActive(false);
			YOU_GOT_ALL_BALLS.gameObject.SetActive(true);
			Special_Ball_Text[SpecialCounterInt].gameObject.SetActive(false);
			Ball_Lob_Text.gameObject.SetActive(false);
			Ball_Power_Text.gameObject.SetActive(false);
			Gold_GO.SetActive(false);
			SpecialImage_Headline.gameObject.SetActive(false);
			
		}
	}

	public void BuyBall()
	{
		// Gold is the currency unless MoneyBuyBool is set. The saved "Gold" value is compared with
		// Price, so a balance equal to the price is enough.
		if (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().MoneyBuyBool == false) 
		{
			if (ObscuredPrefs.GetInt ("Gold") >= AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price) 
			{
				ObscuredPrefs.SetInt (AvaibleBalls [YourBallInt].name, 1);
				// The ownership flag is saved first, then the price is passed to the gold object's
				// CalcGold.
				Global_Gold_GO.GetComponent<GlobalGoldScript>().CalcGold (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price);

				// Finds the bought ball's position in the full list by reference and saves it as
				// "YourCurrentBall". This must run before RemoveAt below, which shifts the shop
				// list.
				for (int j = 0; j < AllAvaibleBalls.Count; j++) 
				{
					if (AllAvaibleBalls [j] == AvaibleBalls [YourBallInt]) 
					{
						ObscuredPrefs.SetInt("YourCurrentBall", j);
					}
				}
				
				// After the removal, the index points to the next ball or one past the end. Right
				// then left redraws the panel: buying the last of three at index 2 leaves two,
				// right wraps to 0 and left gives 1, the new last ball. If the list empties, the
				// panel is hidden.
				AvaibleBalls.RemoveAt (YourBallInt);
				SwipeRight ();
				SwipeLeft();
				// Needs a PlaySingleSound component on this same object.
				GetComponent<PlaySingleSound> ().PlaySound ();
			}
			else 
			{
				NotEnoughGold_GO.SetActive(true);
			}
		} 
		else 
		{
			// The money path mirrors the gold one: it reads "Money" and passes the price to
			// CalcMoney. A short balance shows the same NotEnoughGold_GO object.
			if (ObscuredPrefs.GetInt ("Money") >= AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price) 
			{
				ObscuredPrefs.SetInt (AvaibleBalls [YourBallInt].name, 1);
				Global_Money_GO.GetComponent<globalMoney>().CalcMoney (AvaibleBalls [YourBallInt].GetComponent<SuperBall> ().Price);

				for (int j = 0; j < AllAvaibleBalls.Count; j++) 
				{
					if (AllAvaibleBalls [j] == AvaibleBalls [YourBallInt]) 
					{
						ObscuredPrefs.SetInt("YourCurrentBall", j);
					}
				}

				AvaibleBalls.RemoveAt (YourBallInt);
				SwipeRight ();
				SwipeLeft();
				GetComponent<PlaySingleSound> ().PlaySound ();
			}  
			else 
			{
				NotEnoughGold_GO.SetActive(true);
			}


		}
	}



}
