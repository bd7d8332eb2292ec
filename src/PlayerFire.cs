/*
 * Holds two settable values: a fire strength of 500 and a color that defaults to red.
 */
using UnityEngine;

public class PlayerFire : MonoBehaviour {
	public float fireStrength = 500f;
	public Color nextColor = Color.red;

}
