/*
 * While the player is inside the stair trigger it is flagged as on stairs and the stair ground's
 * edge collider is turned off. On exit the flag is cleared, a small upward push is applied, and
 * 0.1 s later Update turns the edge collider back on.
 */
using UnityEngine;

public class CheckStairs : MonoBehaviour
{
    public GameObject groundOfStair;
    private float timer;
private bool check;
    private bool check2;

    void Update()
    {
        // check is raised only on exit, so the collider comes back only after the player has left
        // and the 0.1 s delay has passed.
        if(timer < Time.time && check == true)
        {
            groundOfStair.GetComponent<EdgeCollider2D>().enabled = true;
            check = false;
            check2 = false;
        }
    }

    private void OnTriggerStay2D(Collider2D other) {
        
        if(other.gameObject.tag == "Player") {
            other.gameObject.GetComponent<Player>().stairs = true;
            groundOfStair.GetComponent<EdgeCollider2D>().enabled = false;
        }
    }

        private void OnTriggerExit2D(Collider2D other) {
        
        if(other.gameObject.tag == "Player") {

            other.gameObject.GetComponent<Player>().stairs = false;
           
           
            if(check2 == false)
            {
                timer = Time.time + 0.1f;
                // The force is scaled by deltaTime, so its size varies with frame time.
                other.gameObject.GetComponent<Rigidbody2D>().AddForce(new Vector2(0f, 50f * Time.deltaTime));
            }
            
            check = true;
            
            
            
        }
    }
}
