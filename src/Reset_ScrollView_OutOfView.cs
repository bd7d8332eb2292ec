using UnityEngine;
using UnityEngine.UI;

public class Reset_ScrollView_OutOfView : MonoBehaviour {

	public Camera cameraToTest;  //the camera that will check the object
	public RectTransform buttonRect;  //the rectTransform of the object were looking at
	public ScrollRect scrollrectReset;
	public float ResetValueF;
void Update () {
    Plane [] planes = GeometryUtility.CalculateFrustumPlanes(cameraToTest);  //get planes from the camera

    // Pixels per world unit for an orthographic camera; e.g. 1080 px height and size 5 give 108.
    float unitsPerPixel = Screen.height / (cameraToTest.orthographicSize * 2);  //get units to pixel ratio
    Bounds buttonBounds = new Bounds( new Vector3(buttonRect.position.x, buttonRect.position.y, buttonRect.position.z), new Vector3( (buttonRect.sizeDelta.x / unitsPerPixel), (buttonRect.sizeDelta.y / unitsPerPixel), 1));  //create the bounds in pixel space between the button and the camera so we can check it      
// While the button is inside the frustum nothing happens; once it leaves, the scrollbar is set to
// ResetValueF on every frame.
if (GeometryUtility.TestPlanesAABB(planes, buttonBounds)) //and finally check the bounds //
            {
           }
            else
            {

      scrollrectReset.verticalScrollbar.value = ResetValueF;
            }
}

}
