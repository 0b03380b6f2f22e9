/*
 * A key-binding toggle. The toggle whose letter matches the saved PlayerPrefs entry for typeFight
 * starts on. Turning a toggle on saves its letter and writes it into Menu.occupiedKeys at index.
 * While Menu.detectChangeKey is raised, each toggle rescans occupiedKeys and becomes
 * non-interactable if any slot already holds its letter. The flag is lowered 0.25 s after it was
 * first seen.
 */
using UnityEngine;
using UnityEngine.UI;

public class ToggleControl : MonoBehaviour
{
    public int index;
    public string typeFight;
    public string letter;
    [HideInInspector]
    public bool detectChangeKey;
    bool check;
    bool check2;
    bool detectSameKey;
    float time;
    GameObject menu;

    void Start()
    {
        menu = GameObject.FindWithTag("Menu");
        if (PlayerPrefs.GetString(typeFight) == letter)
        {
            this.GetComponent<Toggle>().isOn = true;
        }
        else
        {
            this.GetComponent<Toggle>().isOn = false;
        }
        for (int i = 0; i < menu.gameObject.GetComponent<Menu>().occupiedKeys.Length; i++)
        {
            if (menu.gameObject.GetComponent<Menu>().occupiedKeys[i] != letter)
            {
                detectSameKey = false;
            }
            else
            {
                detectSameKey = true;
                break;
            }
        }
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        if (detectSameKey)
        {
            this.GetComponent<Toggle>().interactable = false;
        }
        else
        {
            this.GetComponent<Toggle>().interactable = true;
        }
        // check makes the save run once per switch-on instead of every FixedUpdate; it resets when
        // the toggle turns off.
        if (this.GetComponent<Toggle>().isOn && !check)
        {
            PlayerPrefs.SetString(typeFight, letter);
            menu.gameObject.GetComponent<Menu>().occupiedKeys[index] = letter;
            check = true;
        }
        if (!(this.GetComponent<Toggle>().isOn))
        {
            check = false;
        }
        if (menu.gameObject.GetComponent<Menu>().detectChangeKey)
        {

            if (!check2)
            {
                check2 = true;
                // time is set once per raised flag, so the rescans continue for 0.25 s before the
                // flag is cleared below.
                time = Time.time + 0.25f;
            }
            for (int i = 0; i < menu.gameObject.GetComponent<Menu>().occupiedKeys.Length; i++)
            {
                if (menu.gameObject.GetComponent<Menu>().occupiedKeys[i] != letter)
                {
                    detectSameKey = false;
                }
                else
                {
                    detectSameKey = true;
                    break;
                }
            }

        }
        // Any toggle whose time has passed clears the shared flag for all toggles.
        if (time < Time.time)
        {
            menu.gameObject.GetComponent<Menu>().detectChangeKey = false;
            check2 = false;
        }

    }
}
