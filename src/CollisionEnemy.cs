/*
 * Lets an enemy pass through a trunk: on first touching a Trunk it disables that trunk's polygon
 * collider and starts a 0.75 s timer. Update turns the colliders back on once the timer has
 * passed, but only while the sibling Enemy component is not marked dead. check blocks a new timer
 * until that happens.
 */
using UnityEngine;

public class CollisionEnemy : MonoBehaviour
{
    private float time;
    
    private GameObject collObj;
    private bool deadEnemy;
    
    private bool checkColl;
    private GameObject initialTrunk;

    private bool check;

    // Update is called once per frame
    void Update()
    {
        deadEnemy = this.gameObject.GetComponent<Enemy>().deadEnemy;
        // If the enemy is dead, the trunk colliders are left disabled.
        if(time < Time.time && deadEnemy == false &&  checkColl == true)
        {
            collObj.GetComponent<PolygonCollider2D>().enabled = true;
            initialTrunk.gameObject.GetComponent<PolygonCollider2D>().enabled = true;
            check = false;
            checkColl = false;
        }

        
    }

    void OnCollisionEnter2D(Collision2D coll) 
    {
        if(coll.gameObject.tag == "Trunk" && check == false)
        {
            coll.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
            initialTrunk = coll.gameObject;
            // FindWithTag returns some Trunk-tagged object, not necessarily the one hit, so the
            // one hit is also kept in initialTrunk and both are re-enabled.
            collObj = GameObject.FindWithTag(coll.gameObject.tag);
            checkColl = true;
            
            if(check == false)
            {
                time = Time.time + 0.75f;
                check = true;
            }
            
        }
    }

    void OnCollisionExit2D(Collision2D coll) 
    {
        if(coll.gameObject.tag == "Trunk")
        {
            // Disabled again on exit, so the trunk stays passable until Update's timer restores
            // it.
            coll.gameObject.GetComponent<PolygonCollider2D>().enabled = false;
        }
    }

    

}
