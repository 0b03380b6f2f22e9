/*
 * Holds an inspector array of UI Toggles and finds the Menu-tagged object in Start; Update has an
 * empty body.
 */
using UnityEngine;
using UnityEngine.UI;

public class ControlToggles : MonoBehaviour
{
    public Toggle[] toggles;
    private GameObject menu;

    void Start () 
    {
        menu = GameObject.FindWithTag("Menu");

       
    }


    void Update () {
        
    }
}
