/*
 * Turns the assigned main ScrollRect back on so it scrolls again.
 */
using UnityEngine;
using UnityEngine.UI;

public class DeactivateMainSwiping : MonoBehaviour
{
	public ScrollRect MainScrollRect;

	public void ActivateScrolling()
	{
		MainScrollRect.enabled = true;
	}
}
