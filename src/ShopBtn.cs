using UnityEngine;

/// <summary>
/// Remembers which shop slot (1 to 3) the shop button acts on.
/// </summary>
public class ShopBtn : MonoBehaviour
{
	public int ShopCardInt;
}
