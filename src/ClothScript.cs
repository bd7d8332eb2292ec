/*
 * Holds one clothing item's shop data, which BuyCloth reads.
 */
using UnityEngine;

public class ClothScript : MonoBehaviour {
	public bool RealMoney;
	public int Price;
	public int Accuracy;
	public string ClothName;

}
