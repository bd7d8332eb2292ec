/*
 * Holds lists of prices, fees, ability values, their Text labels, scroll objects and positions,
 * all set through Unity's inspector because public fields are serialized. GetCurrentScrollPos
 * copies the Scrollbar value of this GameObject into a private field; the stored value is not read
 * again in this class.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ScrollScript2 : MonoBehaviour
{
    public GameObject BtnClickGo;
    public bool ButtonClickedBool;
    public float StepLength;
    public bool DraggingBool;

    float lastvalue;
    float currentvalue;
    float StartCurrentValue;

    int Samecounter;
    public float dif;
    public float smalestDif;
    float TimerF;

    Vector2 EndVector2;
    Vector2 StartVector2;

    public float finalF;
    float minDistanceX;

   
    
    float speedF = 1;


    public int oldInt;
    public GameObject GlobalGoldScript;
    public GameObject BeepSoundGO;

    public List<int> Gold_Prices_Int = new List<int>();
    public List<int> EntyFee_Int = new List<int>();
    public List<int> Abillity_Int = new List<int>();

    public List<Text> EntyFee = new List<Text>();
    public List<Text> GoldPrice = new List<Text>();
    public List<Text> AbillityPoints = new List<Text>();
    public List<GameObject> ScrollrectObjects = new List<GameObject>();
    public List<float> ALL_Pos = new List<float>();

    void Awake()
    {
     
    }

    
    public void GetCurrentScrollPos()
    {
        // GetComponent looks only on this GameObject, so a Scrollbar must be attached here;
        // Scrollbar.value ranges from 0 to 1.
        currentvalue = GetComponent<Scrollbar>().value;
    }
  

    public void LoadLevelIfClicked()
    {
    }

    void Update()
    {
    
    }
}
