/*
 * Once at start, activates only the listed UI elements whose bounds fall inside cameraToTest's
 * view frustum and deactivates the rest.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class RenderJustInView : MonoBehaviour 
{
	
	public Camera cameraToTest;
	
	public List<RectTransform> ElementsInview;

	public ScrollRect PlayerScrollRect;
	public float CurrentValueF;
	public float StepsValue;
	public int CurrentStep;

	int CounterInt;


	void Start()
	{
		Plane[] planes = GeometryUtility.CalculateFrustumPlanes(cameraToTest);
		var orthoHeightWorldSpace = cameraToTest.orthographicSize * 2.0f;
		// Screen pixels per world unit for an orthographic camera: size 5 gives 10 units tall, so
		// at 1080 pixels this is 108, and a 216 by 108 sizeDelta becomes 2 by 1 units.
		var unitsPerPixelInWorldSpace = Screen.height / orthoHeightWorldSpace;
		
		for(int i=0; i < ElementsInview.Count; i++)
		{
			var activator_rect = ElementsInview[i];
			Bounds bounds = new Bounds(new Vector3(activator_rect.position.x,activator_rect.position.y, activator_rect.position.z), 
			                           new Vector3(activator_rect.sizeDelta.x / unitsPerPixelInWorldSpace, 
			            activator_rect.sizeDelta.y / unitsPerPixelInWorldSpace, 1));
			if (GeometryUtility.TestPlanesAABB(planes, bounds))
				ElementsInview[i].gameObject.SetActive(true);
			else
				ElementsInview[i].gameObject.SetActive(false);
		}
	}



	public void CalcShownCards()
	{
	}
}
