/*
 * Flying enemy that closes in once within attackDistance of the player, may throw one stone at a
 * range chosen from the player's Animator state, hurts the player on contact, and removes itself
 * when hit by a weapon tag or when it is 25 units behind the player.
 */
using UnityEngine;

public class BatEnemy : MonoBehaviour
{
    [Range(100, 1000)]
    public float power;
    public float speedBat;
    public float attackDistance;
    public float throwStoneDistance;
    public float forceThrow;
    public Transform stonePos;
    public Rigidbody2D stone;
    public float speed;
    public bool isItBatWithStone;
    public bool isItBird;

    private float distance;
    private GameObject player;
    private Animator anim;
    private bool check;


    void Start()
    {
        player = GameObject.FindWithTag("Player");
        anim = GetComponent<Animator>();
        
        
        if(isItBird)
        {
            this.transform.Rotate(0, 180, 0);
        }
    }

        

    // Update is called once per frame
    void Update()
    {
        speed = player.GetComponent<Player>().anim.GetFloat("speed");
        // Positive while the bat is right of the player and negative once it has passed, so the
        // bat keeps moving after it passes the player.
        distance = this.transform.position.x - player.transform.position.x;

        if (distance < attackDistance)
        {
            Move();
        }

        if (isItBatWithStone)
        {
            if(player.GetComponent<Player>().anim.GetBool("SecondIdle") || player.GetComponent<Player>().anim.GetFloat("speed") < 0.01f)
            {
                throwStoneDistance = 3;
            }

            if(player.GetComponent<Player>().anim.GetFloat("speed") > 0.1f && !player.GetComponent<Player>().anim.GetBool("Run"))
            {
                throwStoneDistance = 6;
            }

            // Checked last, so running wins: a running player is targeted from 8 units, a walking
            // one from 6 and a standing one from 3; with 8 the stone is thrown once the bat's x is
            // at most the player's x plus 8.
            if(player.GetComponent<Player>().anim.GetBool("Run"))
            {
                throwStoneDistance = 8;
            }
            

            if (this.transform.position.x <= player.transform.position.x + throwStoneDistance)
            {
                
                // check lets each bat throw at most one stone, but the animation flag below is
                // still set on every frame the player is in range.
                if(stone != null && check == false)
                {
                    Rigidbody2D newStone = Instantiate(stone, stonePos.position, Quaternion.identity);
                    newStone.AddForce(new Vector2(-forceThrow,0));
                    check = true;
                    
                }
                anim.SetBool("throwStone", true);
            }
        }
        

        if(distance < -25)
        {
            Destroy(this.gameObject);
        }
    }

    void Move()
    {
        if (!isItBird)
        {
            transform.Translate(-speedBat * Time.deltaTime, 0f, 0f);
        }
        else
        {
            // The 180 degree Y turn from Start flips local x, so this positive self-space step
            // moves the bird the same world direction as the bat.
            transform.Translate(speedBat * Time.deltaTime, 0f, 0f);
        }
        
    }

    void OnTriggerEnter2D(Collider2D other) {
        if(other.gameObject.tag == "upSwordAttack" || other.gameObject.tag == "stuffAttack" || other.gameObject.tag == "downSwordSttack" || other.gameObject.tag == "Arrow") {
            Destroy(this.gameObject);
        }
        //tag player
        if(other.gameObject.tag == "Player") {
            player.GetComponent<Player>().ApplyDamage(power);
        }
    }
}
