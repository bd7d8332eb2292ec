/*
 * Show activates the assigned ShowGO object; nothing here hides it.
 */
using UnityEngine;

public class ShowGameObject : MonoBehaviour
{
	public GameObject ShowGO;

	public void Show()
	{
		ShowGO.SetActive(true);
	}
}
