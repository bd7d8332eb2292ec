/*
 * Keeps only the character meshes whose GameObject name matches a chosen player and skins them
 * from that player's prefab in Resources/PlayerPrefabs. Start handles player one from the
 * CurrentPlayer preference; the player-two method does the same for a name passed in, covering the
 * parallel defender list too.
 */
using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class PlayerMeshes : MonoBehaviour {

	public List<GameObject> MeshesPlayer1;
	public List<GameObject> MeshesPlayer2;
	public List<GameObject> MeshesPlayer2_Defender;
	public Texture Player1Tex;
	public Texture Player2Tex;
	public GameObject Player1_BallGO;
	public GameObject Player2_BalLGO;



	void Start () 
	{
		
		// Player1Tex must be set before the call below, since that method applies it to the kept
		// mesh.
		GameObject ObjectOpen = Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("CurrentPlayer")) as GameObject;
		Player1Tex = ObjectOpen.GetComponent<PlayerInfo>().SkinTexture;
		DestroyAllMeshes_Player1_Except2(ObscuredPrefs.GetString("CurrentPlayer"));
	}

	public void DestroyAllMeshes_Player1_Except2(string Player1MeshString)
	{
		for (int i = 0; i < MeshesPlayer1.Count; i++) 
		{
			// The match is an exact, case-sensitive name comparison: names A, B, C with B saved
			// destroy A and C and activate B, and if nothing matches every mesh is destroyed.
			if((MeshesPlayer1[i].name != Player1MeshString))
			{
				Destroy(MeshesPlayer1[i]);
			}
			else
			{
				MeshesPlayer1[i].SetActive(true);
				MeshesPlayer1[i].GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Player1Tex;
				Player1_BallGO.GetComponent<MeshRenderer>().material.mainTexture =( Resources.Load("PlayerPrefabs/" + ObscuredPrefs.GetString("CurrentPlayer"))as GameObject).GetComponent<PlayerInfo>().BallTexture;
			}
		}
	}


	public void DestroyAllMeshes_Player2_Except2(string Player2MeshString)
	{
		for (int i = 0; i < MeshesPlayer2.Count; i++) 
		{
			if((MeshesPlayer2[i].name != Player2MeshString))
			{
				Destroy(MeshesPlayer2[i]);
				// MeshesPlayer2_Defender is indexed with the same i, so it must be at least as
				// long as MeshesPlayer2 and ordered to match it.
				Destroy(MeshesPlayer2_Defender[i]);
			}
			else
			{
				Player2Tex = (Resources.Load("PlayerPrefabs/" + Player2MeshString)as GameObject).GetComponent<PlayerInfo>().SkinTexture;
				Player2_BalLGO.GetComponent<MeshRenderer>().material.mainTexture =( Resources.Load("PlayerPrefabs/" + Player2MeshString)as GameObject).GetComponent<PlayerInfo>().BallTexture;
				MeshesPlayer2_Defender[i].SetActive(true);
				MeshesPlayer2_Defender[i].GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Player2Tex;
				MeshesPlayer2[i].SetActive(true);
				MeshesPlayer2[i].GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Player2Tex;
			}
		}
	}
	


}
