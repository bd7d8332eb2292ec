/*
 * Per-character data component set in the Inspector on prefabs under Resources/PlayerPrefabs;
 * PlayerMeshes reads SkinTexture and BallTexture from it, and RandomShowPlayerCards reads
 * CardSprite. It holds only fields, with no methods or validation.
 */
using UnityEngine;

public class PlayerInfo : MonoBehaviour
{
	
	public bool AvaibleOnStart;
	public Texture SkinTexture;
	public Texture BallTexture;

	/// <summary>
	/// CardSprite is the image RandomShowPlayerCards shows when it picks a random card;
	/// CardSprite_UI is a separate sprite kept alongside it.
	/// </summary>
	public Sprite CardSprite;
	public Sprite CardSprite_UI;

	public string Name;
	/// <summary>
	/// No range is enforced on these four stat floats; any value set in the Inspector is kept as
	/// is.
	/// </summary>
	public float PowerF;
	public float LobF;
	public float CurveF;
	public float DefenseF;

	/// <summary>
	/// The four rarity flags are independent bools, so nothing in this type stops several or none
	/// being set at once.
	/// </summary>
	public bool CommonBool;
	public bool RareBool;
	public bool EpicBool;
	public bool LegendaryBool;

	public Color UI_Color;

	/// <summary>
	/// Plain ints with no bounds checks; negative or zero values are stored unchanged.
	/// </summary>
	public int CardsInt;
	public int UpgradeInt;

	/// <summary>
	/// Header groups the following fields under a Skill heading in the Unity Inspector and has no
	/// runtime effect.
	/// </summary>
	[Header("Skill")]
	public Color BallTrailColor1;

	/// <summary>
	/// Each skill below uses the same triple: a bool flag, a string, and an int unlock level, all
	/// filled per prefab.
	/// </summary>
	public bool Fireball_Bool;
	public string FireBall_string;
	public int Fireball_UnlockedLevel;

	public bool Super_Fireball_Bool;
	public string Super_FireBall_string;
	public int Super_Fireball_UnlockedLevel;

	public bool Multiplier_IncreasedBool;
	public string Multiplier_Increased_String;
	public int Multiplier_Increased_UnlockedLevel;

	public bool Multiplier_Decreased_Bool;
	public string MultiplierDecreased_String;
	public int Multiplier_Decreased_UnlockedLevel;

	public bool Freeze_Defender_Bool;
	public string Freeze_Defender_String;
	public int Freeze_Defender_UnlockedLevel;

	public bool Freeze_GoalKeeper_Bool;
	public string Freeze_GoalKeeper_String;
	public int Freeze_GoalKeeper_UnlockedLevel;

	public bool Remove_Obsticles_Bool;
	public string Remove_Obsticles_String;
	public int Remove_Obsticles_UnlockedLevel;

	public bool Rage_Bool;
	public string Rage_String;
	public int Rage_UnlockedLevel;

	public bool Multiplier_SingleShot_Bool;
	public string Multiplier_Singleshot_String;
	public int Multiplier_SingleShot_UnlockedLevel;

	public bool Upgrade_GoalKeeper_Opponend_Bool;
	public string Upgrade_Goalkeeper_String;
	public int Upgrade_GoalKeeper_Opponend_UnlockedLevel;

	public bool Downgrade_GoalKeeper_Bool;
	public string Downgrade_Goalkeeper_String;
	public int Downgrade_GoalKeeper_UnlockedLevel;

	public bool RandomBall_Bool;
	public string RandomBall_String;
	public int RandomBall_UnlockedLevel;

	public bool Slow_Down_Bool;
	public string Slow_Down_String;
	public int Slow_Down_UnlockedLevel;

	public bool DefenderFreezeBool;
	public string DefenderFreezeString;
	public int DefenderFreeze_UnlockedLevel;

	public bool SlowDownDefenderBool;
	public string SlowDownDefenderString;
	public int SlowDownDefender_UnlockedLevel;

	public bool RageDefenderBool;
	public string RageDefenderString;
	public int RageDefender_UnlockedLevel;

	public bool NotDisapearingBool;
	public string NotDisapearingString;
	public int NotDisapearing_UnlockLevel;

	public bool NotFreezableBool;
	public string NotFreezableString;
	public int NotFreezable_UnlockedLevel;

	public bool ReducingMultiplier_Defender_Bool;
	public string ReducingMultiplier_DefenderString;
	public int ReducingMultiplier_Defender_UnlockedLevel;

	public bool StrongerOverTime_Defender_Bool;
	public string StrongerOverTime_DefenderString;
	public int StrongerOverTime_Defender_UnlockedLevel;

	public bool Defender_Minus_MultiplierBool;
	public string Defender_Minus_MultiplierString;
	public int Defender_Minus_Multiplier_UnlockLevel;
}
