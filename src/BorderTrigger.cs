/*
 * Slows the player to runSpeed 6 while it stays in this trigger and sets runSpeed back to 10 when
 * it leaves.
 */
using UnityEngine;

public class BorderTrigger : MonoBehaviour
{
    //трогается
    void OnTriggerStay2D(Collider2D other) {
        if(other.gameObject.tag == "Player") {
            other.gameObject.GetComponent<Player>().runSpeed = 6;
        }
    }

    //выходит
    void OnTriggerExit2D(Collider2D other) {
        if(other.gameObject.tag == "Player") {
            other.gameObject.GetComponent<Player>().runSpeed = 10;
        }
    }
}
