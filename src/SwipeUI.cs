using UnityEngine;

/// <summary>
/// Marks the swipe UI of a match; it has no behaviour of its own.
/// </summary>
public class SwipeUI : MonoBehaviour
{
}
