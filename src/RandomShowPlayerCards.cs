/*
 * Awake collects every asset under Resources/PlayerPrefabs; the Z_ methods show a random card or
 * the card back until the opponent is shown.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class RandomShowPlayerCards : MonoBehaviour 
{
	public Image CardImg;
	public Sprite BackCardSprite;

	public List<GameObject> AllCardGO;
	bool StopBool;

	void Awake()
	{
		Object[] AllCards_Objects = Resources.LoadAll("PlayerPrefabs");
		for (int i = 0; i < AllCards_Objects.Length; i++) 
		{
			AllCardGO.Add(AllCards_Objects[i] as GameObject);
		}
	}
	public void Z_ShowYourOpponend(Sprite OpponendSprite)
	{
		// StopBool is never reset here, so afterwards the other methods leave the opponent sprite.
		this.StopBool = true;
		this.GetComponent<Animator>().Play("Stop");
		this.GetComponent<Animator>().enabled = false;
		this.CardImg.sprite = OpponendSprite;
	}

	public void Z_ShowPlayer()
	{
		if(!StopBool)
		{
			// Integer Random.Range excludes the max, so with 3 cards the index is 0, 1 or 2.
			int RandomInt = Random.Range(0,AllCardGO.Count);
			this.CardImg.sprite = AllCardGO[RandomInt].GetComponent<PlayerInfo>().CardSprite;
		}
	}

	public void Z_ShowCard()
	{
		if(!StopBool)
		{
			this.CardImg.sprite = BackCardSprite;
		}
	}
}
