/*
 * Copies the value of the Scrollbar on this same GameObject into a private field whenever
 * GetCurrentScrollPos is called.
 */
using UnityEngine;
using UnityEngine.UI;

public class ScrollScript : MonoBehaviour {

    float currentvalue;
   
    public ScrollScript()
    {
    }

    public void GetCurrentScrollPos()
    {
        currentvalue = GetComponent<Scrollbar>().value;
    }


}
