using UnityEngine;

/// <summary>
/// Data of one ball prefab under Resources "BallsPrefab": texture, name, bonuses, price and stats
/// in percent.
/// </summary>
public class SuperBall : MonoBehaviour
{
	public string TextureName;
	public string BallName;
	public bool MultiplierBool;
	public bool BonusPointsBall;
	public bool TimeBallBool;
	public bool MoneyBuyBool;
	public int Price;
	public int Speed;
	public int Prezission;
}
