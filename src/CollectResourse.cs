/*
 * Pickup whose resource type is chosen by the bool flags; on player contact it updates GameManager
 * counts or sound flags and tells the matching bar to apply a potion. Crystals and potions hide
 * their sprite and disable their collider while the stars animation plays, leaving the object in
 * the scene, whereas gold destroys the object. GameManager and the three bars are found by tag in
 * Start, so those tagged objects must exist by then.
 */
using UnityEngine;

public class CollectResourse : MonoBehaviour
{
    [Header ("Stars Animations")]
    public Animator starsAnim;

    [Header("Type of Potion")]
    public bool heatlthPotion;
    public bool energyPotion;
    public bool shieldPotion;
    public bool gold;
    public bool crystals;

    private GameObject gameManager;
    private GameObject healthBar;
    private GameObject shieldBar;
    private GameObject energyBar;

    void Start()
    {
        gameManager = GameObject.FindWithTag("GameManager");
        healthBar = GameObject.FindWithTag("HealthBar");
        shieldBar = GameObject.FindWithTag("ShieldBar");
        energyBar = GameObject.FindWithTag("EnergyBar");

        
        // starsAnim must be assigned in the inspector; it is replaced by the Animator on its own
        // object.
        starsAnim = starsAnim.GetComponent<Animator>();

    }
    private void OnTriggerEnter2D(Collider2D other) {

        // если кристал
        if(other.gameObject.tag == "Player" && crystals)
        {
            gameManager.GetComponent<GameManager>().crystalsQuantity ++;
            // Turning on the stars Animator plays the pickup effect that stays visible after the
            // sprite is hidden.
            starsAnim.enabled = true;
            gameManager.GetComponent<GameManager>().crystalSound = true;
            GetComponent<SpriteRenderer>().enabled = false;
            // Disabling the collider stops a second pickup while the object remains.
            GetComponent<BoxCollider2D>().enabled = false;
        }

        // если монетка
        if(other.gameObject.tag == "Player" && gold)
        {
            // A coin adds to the gold and removes the object at once.
            gameManager.GetComponent<GameManager>().goldQuantity ++;
            // Destroy takes effect at the end of the frame, so if other flags are also set their
            // blocks below still run.
            Destroy(this.gameObject);
        }



        if(other.gameObject.tag == "Player" && heatlthPotion) {
            // The health, shield and energy bars share the HealthBar component; each one reacts to
            // its own potion flag.
            healthBar.GetComponent<HealthBar>().potion = true;
            starsAnim.enabled = true;
            gameManager.GetComponent<GameManager>().healthPotion = true;
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
        }

        if(other.gameObject.tag == "Player" && energyPotion) {
            starsAnim.enabled = true;
            gameManager.GetComponent<GameManager>().energyPotionSound = true;
            // The energy bar is found by its own tag but set through HealthBar's energyPotion
            // flag.
            energyBar.GetComponent<HealthBar>().energyPotion = true;
            gameObject.GetComponent<SpriteRenderer>().enabled = false;
            gameObject.GetComponent<BoxCollider2D>().enabled = false;
        }

        if(other.gameObject.tag == "Player" && shieldPotion)
        {
            starsAnim.enabled = true;
            gameManager.GetComponent<GameManager>().shieldPotionSound = true;
            shieldBar.GetComponent<HealthBar>().shieldPotion = true;
            GetComponent<SpriteRenderer>().enabled = false;
            GetComponent<BoxCollider2D>().enabled = false;
        }
}
}
