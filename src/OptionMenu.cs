/*
 * Drives the options screen. Start loads the music, shadows and effects flags and the volume from
 * ObscuredPrefs and shows the matching on or off object for each. Each click handler flips one
 * flag, updates its objects and saves it. Music, volume and effects changes then ask the
 * Sounds_OFF_ON script to recompute audio, while shadows are only saved.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

#pragma warning disable 0219
#pragma warning disable 0168
#pragma warning disable 0618
#pragma warning disable 0414

public class OptionMenu : MonoBehaviour {
	/// <summary>
	/// Each flag uses 0 to show its On object and 1 to show its Off object.
	/// </summary>
	public int MusicOnOff;
	public int GraphicsOnOff;
	public int ShadowsOnOff;
	public int SoundEffects;
	public GameObject MusicOnGO;
	public GameObject MusicOffGO;
	public GameObject ShadowsOnGO;
	public GameObject ShadowsOffGO;
	public GameObject SoundEffectsGO;
	public GameObject SoundEffectsOffGO;
	public GameObject MainCamGO;
	public Sounds_OFF_ON soundoffScript;
	public GameObject SliderGO;

	void Start () 
	{
		MusicOnOff = ObscuredPrefs.GetInt ("MusicSettings");
		GraphicsOnOff = ObscuredPrefs.GetInt ("GraphicsSettings");
		ShadowsOnOff = ObscuredPrefs.GetInt ("ShadowsSettings");
		SoundEffects = ObscuredPrefs.GetInt ("EffectsSettings");
		if (MusicOnOff == 0) {
			MusicOnGO.SetActive (true);
			MusicOffGO.SetActive (false);
		} else {
			MusicOnGO.SetActive (false);
			MusicOffGO.SetActive (true);
		}

		float VolumeFloat = ObscuredPrefs.GetFloat ("Volume");
		SliderGO.GetComponent<UnityEngine.UI.Slider>().value = VolumeFloat;

		if (ShadowsOnOff == 0) {
			ShadowsOnGO.SetActive (true);
			ShadowsOffGO.SetActive (false);
		} else {
			ShadowsOnGO.SetActive (false);
			ShadowsOffGO.SetActive (true);
		}

		if (SoundEffects == 0) {
			SoundEffectsGO.SetActive (true);
			SoundEffectsOffGO.SetActive (false);
		} else {
			SoundEffectsGO.SetActive (false);
			SoundEffectsOffGO.SetActive (true);
		}
	}

	public void ClickMusic () {
		// The increment and wrap turn 0 into 1 and 1 into 0. A stored value outside that range,
		// such as 3, becomes 0 on the first click.
		MusicOnOff++;
		if (MusicOnOff > 1) {
			MusicOnOff = 0;
		}
		if (MusicOnOff == 0) {
			MusicOnGO.SetActive (true);
			MusicOffGO.SetActive (false);
		} else {
			MusicOnGO.SetActive (false);
			MusicOffGO.SetActive (true);
		}
		ObscuredPrefs.SetInt ("MusicSettings", MusicOnOff);

		soundoffScript.ReCalcSound ();
	}

	public void VolumeSlider () {
		// Saves the slider's current value first and then triggers recomputation, the same order
		// the toggles use.
		ObscuredPrefs.SetFloat ("Volume", SliderGO.GetComponent<UnityEngine.UI.Slider>().value);
		soundoffScript.ReCalcSound ();
	}

	public void ClickShadows () {
		ShadowsOnOff++;
		if (ShadowsOnOff > 1) {
			ShadowsOnOff = 0;
		}
		if (ShadowsOnOff == 0) {
			ShadowsOnGO.SetActive (true);
			ShadowsOffGO.SetActive (false);
		} else {
			ShadowsOnGO.SetActive (false);
			ShadowsOffGO.SetActive (true);
		}
		ObscuredPrefs.SetInt ("ShadowsSettings", ShadowsOnOff);
	}

	public void ClickSoundEffects () {
		SoundEffects++;
		if (SoundEffects > 1) {
			SoundEffects = 0;
		}
		if (SoundEffects == 0) {
			SoundEffectsGO.SetActive (true);
			SoundEffectsOffGO.SetActive (false);
		} else {
			SoundEffectsGO.SetActive (false);
			SoundEffectsOffGO.SetActive (true);
		}
		ObscuredPrefs.SetInt ("EffectsSettings", SoundEffects);

		soundoffScript.ReCalcSound ();
	}
}
