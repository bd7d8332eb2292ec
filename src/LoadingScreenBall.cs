/*
 * At start, the saved ball index picks an entry from AllAvaibleBalls, and that ball's texture,
 * loaded from Resources by name, goes onto the shared ChangeBallMaterial.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class LoadingScreenBall : MonoBehaviour
{

    public int YourBallInt;

    public Material ChangeBallMaterial;

    public List<GameObject> AllAvaibleBalls = new List<GameObject>();

    void Start()
    {
        YourBallInt = ObscuredPrefs.GetInt("YourCurrentBall");
        ChangeBallMaterial.SetTexture("_MainTex", Resources.Load("Balls/" + AllAvaibleBalls[YourBallInt].GetComponent<SuperBall>().TextureName) as Texture);
    }
}
