using UnityEngine;

/// <summary>
/// Marks a hair style as a boy's style or a girl's style.
/// </summary>
public class HairScript : MonoBehaviour
{
	public bool BoyBool;
}
