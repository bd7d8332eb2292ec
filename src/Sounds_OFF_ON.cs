using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Applies the saved sound options: the music (the LoopSound(Clone) object that MusicBetweenScenes
/// keeps) is switched on or off and the effect sources muted by their setting (1 means off), and
/// they take the saved volume.
/// </summary>
public class Sounds_OFF_ON : MonoBehaviour
{
	public List<AudioSource> EffectSources = new List<AudioSource>();

	public void ReCalcSound()
	{
		// A volume never saved plays at full volume.
		float VolumeF = ObscuredPrefs.GetFloat("Volume", 1f);
		bool MusicOffBool = ObscuredPrefs.GetInt("MusicSettings") == 1;
		GameObject MusicGO = GameObject.Find("LoopSound(Clone)");
		if (MusicGO)
		{
			MusicGO.GetComponent<AudioSource>().mute = MusicOffBool;
			MusicGO.GetComponent<AudioSource>().enabled = !MusicOffBool;
			MusicGO.GetComponent<AudioSource>().volume = VolumeF;
		}
		for (int i = 0; i < EffectSources.Count; i++)
		{
			EffectSources[i].mute = ObscuredPrefs.GetInt("EffectsSettings") == 1;
			EffectSources[i].volume = VolumeF;
		}
	}
}
