/*
 * Holds inspector-set pack data: a sprite, an amount and a claim delay in seconds, with no
 * behaviour.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using System.Xml.Serialization;

#pragma warning disable 0168
#pragma warning disable 0219
#pragma warning disable 0618

public class Packs : MonoBehaviour {
	public Sprite PackSprite;
	public int PackAmount;
	public int SecondsToClaim;
}
