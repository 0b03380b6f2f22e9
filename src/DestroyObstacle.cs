/*
 * Breakable obstacle: while damageDetect is set, health drops by damagePerHit on every frame. Once
 * it reaches zero or less, the break animation and sound start once, and the box collider is
 * disabled 0.6 s later.
 */
using UnityEngine;

public class DestroyObstacle : MonoBehaviour
{
  
   public float damagePerHit;
   public float health;
   public bool damageDetect;
   
   private float time;
   private bool damage;

   private GameObject gameManager;
   private bool check;
   void Start()
   {
       gameManager = GameObject.FindWithTag("GameManager");
   }


    void Update()
    {
        if (damageDetect)
        {
            // Damage is applied per frame, so with health 10 and damagePerHit 1 the obstacle
            // breaks after 10 frames.
            health -= damagePerHit;
        }

        if(health <= 0 && damage == false && check == false)
        {
            GetComponent<Animator>().enabled = true;
            gameManager.GetComponent<GameManager>().woodBreakingSound = true;
            time = Time.time + 0.6f;
            damage = true;
            check = true;
        }


        if(time < Time.time && damage)
        {
            GetComponent<BoxCollider2D>().enabled = false;
        }
    }

}
