/*
 * A chest that plays its opening animation once open is set, then pays out when the GameManager
 * raises addGold while the player is inside its area. The payout hides this sprite and shows
 * emptyTrunk. It also adds 100 gold, decrements numberOfOpenTrunks and resets the player's
 * deadEnemy. check ensures the payout happens only once.
 */
using UnityEngine;

public class Trunk : MonoBehaviour
{
    public bool looked;
    public bool open;
    public int keyOfTrunk;
    public bool inAreaTrunk;
    public GameObject emptyTrunk;
    GameObject player;
    GameObject gameManager;
    bool check;
    public bool check2;

    void Start()
    {
        player = GameObject.FindWithTag("Player");
        gameManager = GameObject.FindWithTag("GameManager");
    }

    // Update is called once per frame
    void FixedUpdate()
    {
        // Until the chest has opened, standing in its area clears GameManager.addGold every tick,
        // so a request made before opening is dropped.
        if (!check2 && inAreaTrunk)
        {
            gameManager.GetComponent<GameManager>().addGold = false;
        }
        if (open)
        {
            this.gameObject.GetComponent<Animator>().enabled = true;
            this.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            check2 = true;
        }
        if (gameManager.GetComponent<GameManager>().addGold && open && inAreaTrunk && !(check) && check2)
        {
            this.gameObject.GetComponent<SpriteRenderer>().enabled = false;
            emptyTrunk.SetActive(true);
            gameManager.GetComponent<GameManager>().trunkOpen = true;
            gameManager.GetComponent<GameManager>().empty = true;
            gameManager.GetComponent<GameManager>().goldQuantity += 100;
            gameManager.GetComponent<GameManager>().collectGoldSound = true;
            gameManager.GetComponent<GameManager>().numberOfOpenTrunks--;
            player.GetComponent<Player>().deadEnemy = 0;
            check = true;
        }
    }
}
