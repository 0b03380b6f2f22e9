using UnityEngine;
using UnityEngine.UI;

public class ObstaclesDamage : MonoBehaviour {
	
	[Range(100,1000)]
	public float powerOfObstacles;		//Power of Obstacle on players
	public float forceOfHit;			//userful if function of collision is true
	private GameObject player;			
	private Rigidbody2D rb;
	private float direction;			//direction is x value of localscale(used in collison enter)
	private bool collision;				//collision state
	[HideInInspector]
	public bool fight;					//collision with player fight 
	public float health = 100;
	[HideInInspector]
	public bool damageDetect;			//user when music beat detect
	public float velocityX;
	private float distance;
	public float powerOfDamage;
	private GameObject gameManager;		// out game manager
	bool hit = true;
	private bool check;
	// Use this for initialization
	void Start () {

		player = GameObject.FindWithTag("Player");
		rb = player.GetComponent<Rigidbody2D>();
		gameManager = GameObject.FindWithTag("GameManager");
	
	}
	
	// Update is called once per frame
	void Update () {

		//Calculate a distance from player
		distance = player.transform.position.x - transform.position.x;
		velocityX = Mathf.Abs(gameObject.GetComponent<Rigidbody2D>().velocity.x);

		//if collision occur means a Gameobject touch on player then calculate a direction and move player in that direction
		if(collision)
		{
			if(direction == 1)
			{
				rb.AddForce(new Vector2(forceOfHit,0));
			}
			else
			{
				rb.AddForce(new Vector2(-forceOfHit,0));
			}
		}
		// The check flag makes the break animation and sound fire once, though health keeps
		// dropping afterwards.
		if(health <= 0 && check == false)
		{
			GetComponent<Animator>().enabled = true;	
			GetComponent<CircleCollider2D>().enabled = false;
			gameManager.GetComponent<GameManager>().woodBreakingSound = true;
			check = true;
		}
		// Damage is taken every frame while damageDetect stays set, so the loss depends on frame
		// rate.
		if(damageDetect)
			health -= powerOfDamage;

		//if distance is greater than 18  Gameobject Auto destroy
		if(distance > 18)
		{
			Destroy (gameObject);
		}

	}


	//collision Method
	void OnCollisionEnter2D(Collision2D coll)
	{
		// With scale x of 1 the push is to the right; any other scale, including 2, pushes to the
		// left.
		direction = 1 * transform.localScale.x;
		if(coll.gameObject.tag == "Player" && hit)
		{
			if(Mathf.Abs(GetComponent<Rigidbody2D>().velocity.x) > 1)
			{
				player.GetComponent<Player>().ApplyDamage(powerOfObstacles);
				collision = true;
				// Cleared hit means only the first qualifying touch ever hurts the player; the
				// push still repeats each frame while collision holds.
				hit = false;
			}
			
		}


		if(coll.gameObject.tag == "Fight1")
		{
				health -= ApplyDamage(player.GetComponent<Player>().PowerFight1,powerOfObstacles);
				fight = true;

		}

	}

	//end collison method
	void OnCollisionExit2D(Collision2D coll)
	{
		if(coll.gameObject.tag == "Player")
		{
			collision = false;
			
		}
	}

	float ApplyDamage(float HitPower, float PowerObstacle)
	{
		// Example: hit power 50 against obstacle power 200 gives 50 / 2 * 3 = 75 damage.
		return (HitPower/(PowerObstacle/100.0f))*3;

	}
	

}
