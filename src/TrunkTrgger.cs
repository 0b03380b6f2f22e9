/*
 * Reports whether the player is inside this trigger to both the linked Trunk and the GameManager.
 * OnTriggerStay2D sets inAreaTrunk on every physics step while the player overlaps, and
 * OnTriggerExit2D clears it.
 */
using UnityEngine;

public class TrunkTrgger : MonoBehaviour
{

    public GameObject trunk;
    GameObject gameManager;
    // Start is called before the first frame update
    void Start()
    {
        gameManager = GameObject.FindWithTag("GameManager");
    }
    void OnTriggerStay2D(Collider2D other)
    {

        if (other.gameObject.tag == "Player")
        {
            trunk.GetComponent<Trunk>().inAreaTrunk = true;
            gameManager.GetComponent<GameManager>().inAreaTrunk = true;
        }
    }
    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player")
        {
            trunk.GetComponent<Trunk>().inAreaTrunk = false;
            gameManager.GetComponent<GameManager>().inAreaTrunk = false;
        }

    }


}
