using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Shows the equipped totals: power and lob of the equipped ball and accuracy of the equipped cloth
/// (the female cloth when FemaleBool is set).
/// </summary>
public class TotalStatsWindow : MonoBehaviour
{
	public bool FemaleBool;
	public Text PowerText;
	public Text LobText;
	public Text AccuracyText;

	public void CalcIt()
	{
		Object[] AllBalls = Resources.LoadAll("BallsPrefab");
		SuperBall Ball = (AllBalls[ObscuredPrefs.GetInt("YourCurrentBall")] as GameObject).GetComponent<SuperBall>();
		PowerText.text = "Power: + " + Ball.Speed.ToString() + " %";
		LobText.text = "Lob: + " + Ball.Prezission.ToString() + " %";

		// No prefab stands for cloth 0, the cloth worn before any is bought, so it adds nothing.
		string ClothKey = FemaleBool ? "ClothFemale" : "Cloth";
		GameObject Cloth = Resources.Load("ClothPrefabs/Cloth" + ObscuredPrefs.GetInt(ClothKey).ToString()) as GameObject;
		int Accuracy = Cloth ? Cloth.GetComponent<ClothScript>().Accuracy : 0;
		AccuracyText.text = "Accuracy: + " + Accuracy.ToString() + " %";
	}
}
