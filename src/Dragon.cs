/*
 * Drives a boss enemy every frame. Whenever newState is set it rolls a number from 0 to 9 and
 * keeps running the matching behaviour until that behaviour sets newState again: 0–3 run
 * MoveAttack, 4–6 run ChangePlace and 7–9 run Attack. The behaviours share the time fields and
 * check flags, so an interrupted strike must have its flags cleared. Damage arrives through the
 * public checkExplosion flags, which this class never sets itself; each costs 80 health.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Dragon : MonoBehaviour {

	public float health;
	public float diff;
	public float diffX;
	public float attackDistance;

	public float speedDragonUp;
	public float speedFoward;
	public GameObject fireArm;
	public GameObject explosion;
	public GameObject newExplosion;
	public GameObject border;
	public GameObject door;

	public int count;

	private GameObject player;
	private Animator anim;
	private float time;
	private float time2;


	public bool check;
	public bool check2;
	public bool checkExplosion;
	public bool checkExplosion2;
	private bool check3;
	private bool check4;
	private bool check5;
	private bool stop;
	private bool dragonRight;

	private bool newState;
	public int randomNumber;

	private bool dragonPositionRight;
	private float timer;
	private bool check7;
	private bool check8;



	// Use this for initialization
	void Start () {
		player = GameObject.FindWithTag("Player");
		anim = GetComponent<Animator>();
		newState = true;

	}
	
	// Update is called once per frame
	void Update () {
		// Two explosion hits force a new random action, interrupting whatever the boss was doing,
		// a strike with its axe collider included.
		if (count >= 2) {
			newState = true;
			count = 0;
			anim.SetBool ("Attack", false);
			check = check2 = check3 = check4 = false;
		}

		// This runs every frame once health is at or below zero. The boss only rises: its strike
		// ends and the random actions below no longer run.
		if (health <= 0) {
			transform.Translate(0, speedDragonUp * Time.deltaTime, 0);
			anim.SetBool ("Attack", false);
			border.SetActive (false);
			door.SetActive (false);
		}

		// A hit sets timer 0.306 s ahead. Once it passes, both explosion effects are hidden and
		// check7 is cleared so the next hit can count.
		if (timer < Time.time) {
			explosion.SetActive (false);
			newExplosion.SetActive (false);
			check7 = false;
		}


		diff = Mathf.Abs (transform.position.x - player.transform.position.x);
		// This keeps the axe collider from staying enabled when a strike is cut off between its
		// phases.
		if (!anim.GetBool ("Attack")) {
			fireArm.GetComponent<CircleCollider2D> ().enabled = false;
		}

		if (newState) {
			randomNumber = Random.Range (0, 10);
		}
		if (health > 0 && randomNumber < 4 && !dragonPositionRight) {
			newState = false;
			MoveAttack ();
		}
		// Rolling 0–3 on the right side does nothing, so newState stays true and a new number is
		// rolled next frame.
		if (health > 0 && randomNumber < 4 && dragonPositionRight) {
			newState = true;
		}
		if (health > 0 && randomNumber > 3 && randomNumber < 7) {
			newState = false;
			ChangePlace ();
		}
		if (health > 0 && randomNumber > 6) {
			newState = false;
			Attack ();
		}

		// check7 lets only one explosion land per 0.306 s window. For example, two hits take
		// health from 160 to 0, and count reaching 2 resets the behaviour on the next frame.
		if(checkExplosion && !check7){
			explosion.SetActive (true);
			health -= 80;
			timer = Time.time + 0.306f;
			check7 = true;
			checkExplosion = false;
			count++;
		}
			
		if(checkExplosion2 && !check7){			
			newExplosion.SetActive (true);

			health -= 80;
			timer = Time.time + 0.306f;
			check7 = true;
			checkExplosion2 = false;
			count++;
		}
			


	}


	//Атака ударом топора
	void Attack(){
		// A strike starts only if the horizontal gap is between 7.27 and diffX, y is between 0.22
		// and 2.61, and the player is alive. check3 stops a running strike from restarting.
		if (Mathf.Abs(transform.position.x - player.transform.position.x) <= diffX && Mathf.Abs(transform.position.x - player.transform.position.x) >= 7.27f && transform.position.y >= 0.22f && transform.position.y <= 2.61f && !player.GetComponent<Player>().dead) {
			
			if (!check3) {
				anim.SetBool ("Attack", true);
				time = Time.time + 0.43f;// задержка между анимациями основными с радиусом атаки
				check = true;
				check3 = true;
			}
		}
		else {
			anim.SetBool ("Attack", false);// остановка анимации
		}

		   

		// The strike runs in three phases: 0.43 s wind-up, 0.38 s with the axe collider on, then
		// 0.243 s recovery. That is about 1.05 s in all.
		if (time < Time.time && check) {
			fireArm.GetComponent<CircleCollider2D> ().enabled = true;// включение коллайдера топора
			time = Time.time + 0.38f;
			check = false;
			check2 = true;
		}

		if (time < Time.time && check2) {
			fireArm.GetComponent<CircleCollider2D> ().enabled = false;// остановка коллайдера топора
			check2 = false;
			check4 = true;
			time = Time.time + 0.243f;
		}

		// Clearing check3 here lets the next Attack call begin a fresh strike.
		if (time < Time.time && check4) {

			check3 = false;
			check4 = false;
			newState = true;
		}

	}

	//Полеты
	void ChangePlace(){
		if (Mathf.Abs(transform.position.x - player.transform.position.x) <= diffX && !player.GetComponent<Player>().dead) {


			// The boss climbs diagonally until y passes 14. It then jumps to the other side,
			// alternating between x = -0.4 and x = 32, and turns 180° to face back.
			if (transform.position.y <= 14) {
				transform.Translate (speedDragonUp * 1.5f * Time.deltaTime, speedDragonUp * Time.deltaTime, 0);
			} else {
				
				Vector3 pos = transform.position;

				if (!dragonRight) {
					pos.x = -0.4f;
					pos.y = 2.61f;

					dragonRight = true;
					dragonPositionRight = true;
				} else {
					pos.x = 32f;
					pos.y = 2.1f;

					dragonRight = false;
					dragonPositionRight = false;
				}


				transform.position = pos;

				transform.Rotate (0, 180, 0);	

				newState = true;
			}
		}
	}

	//Движение и последующая атака
	void MoveAttack(){
		if (!dragonPositionRight) {

			// Translate moves along the boss's facing after its rotations. The boss only advances
			// while the player is within 16 units, and stops to strike inside attackDistance.
			if (transform.position.x > 3.54f) {
				if (diff < 16) {
					if (diff > attackDistance) {
						transform.Translate (speedFoward * Time.deltaTime, 0, 0);
						check5 = false;
					} else {
						Attack ();
					}
				}
			} else {
				
				// check5 latches a one-second pause when the edge is reached. Walking again resets
				// it.
				if (!check5) {

					time2 = Time.time + 1;

					check5 = true;
				}

				anim.SetBool ("Attack", false);

				if(time2 < Time.time){
					
					if (transform.position.y <= 16) {
						transform.Translate (0, speedDragonUp * Time.deltaTime, 0);
					} else {
						// After rising above 16, the boss is placed at x = 32, y = 2.1. It is not
						// rotated, and dragonPositionRight is left unchanged.
						Vector3 pos = transform.position;

						pos.x = 32f;
						pos.y = 2.1f;

						transform.position = pos;

						newState = true;
					}
				
				}
			}
		} else {
			if (transform.position.x < 32) {
				if (diff < 16) {
					if (diff > attackDistance) {
						transform.Translate (speedFoward * Time.deltaTime, 0, 0);
						check5 = false;
					} else {
						Attack ();
					}
				}
			} else {



				if (!check5) {

					time2 = Time.time + 1;

					check5 = true;
				}

				anim.SetBool ("Attack", false);

				if(time2 < Time.time){

					if (transform.position.y <= 16) {
						transform.Translate (0, speedDragonUp * Time.deltaTime, 0);
					} else {
						Vector3 pos = transform.position;

						pos.x = 32f;
						pos.y = 2.1f;

						transform.position = pos;

						newState = true;
					}


				}
			}
		}
	
	}



	private void OnCollisionEnter2D (Collision2D coll) {
		if (coll.gameObject.tag == "Player") {
			// Any contact with the player deals 3000 damage.
			player.GetComponent<Player>().ApplyDamage (3000f);
		}
	}


}
