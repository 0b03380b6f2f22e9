using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// On the health, energy and shield bars, each with a Slider. The health bar shows the player's
/// health; a potion flag fills its bar and is cleared.
/// </summary>
public class HealthBar : MonoBehaviour
{
    [HideInInspector]
    public bool potion;
    [HideInInspector]
    public bool energyPotion;
    [HideInInspector]
    public bool shieldPotion;

    private Slider slider;
    private GameObject player;

    void Start()
    {
        slider = GetComponent<Slider>();
        player = GameObject.FindWithTag("Player");
    }

    void Update()
    {
        // The health potion fills the player's health, which the health bar then shows.
        if (potion)
        {
            player.GetComponent<Player>().health = slider.maxValue;
            potion = false;
        }

        if (energyPotion || shieldPotion)
        {
            slider.value = slider.maxValue;
            energyPotion = false;
            shieldPotion = false;
        }

        if (gameObject.tag == "HealthBar")
        {
            slider.value = player.GetComponent<Player>().health;
        }
    }
}
