/*
 * Switches the music the first time the player enters this trigger: battle audio starts, butterfly
 * audio stops, GameManager's battleSound flag is set, and the box collider is disabled so it
 * cannot fire again.
 */
using UnityEngine;

public class BattleSound : MonoBehaviour
{
    public AudioSource battleSound;
    public AudioSource butterflySound;
    private GameObject gameManager;

    // Start is called before the first frame update
    void Start()
    {
        battleSound = battleSound.GetComponent<AudioSource>();
        butterflySound = butterflySound.GetComponent<AudioSource>();
        gameManager = GameObject.FindWithTag("GameManager");
    }

    void OnTriggerEnter2D(Collider2D other) 
    {
        if(other.gameObject.tag == "Player")
        {
            battleSound.Play();
            butterflySound.Stop();
            gameManager.GetComponent<GameManager>().battleSound = true;
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }
}
