/*
 * Runs one 2D foe: Update measures distance and direction to the object tagged Player, and
 * FixedUpdate uses them to chase, turn, pick random attacks and die. The foe is kept within
 * protectDistance of its spawn x; crossing a bound outside a fight starts a walk back that lasts
 * until it passes the spawn. ApplyDamage turns the public applyDamage and detectFightType fields
 * into hurt or defend reactions each physics step. Timers are absolute Time.time deadlines checked
 * on later steps.
 */
using UnityEngine;

public class Enemy : MonoBehaviour {

	public string typeOfEnemy;
	[HideInInspector]
	public GameObject Player;

	[HideInInspector]
	public bool fight;
	public float direction;
	[HideInInspector]
	public Animator anim;
	private BoxCollider2D enemyCollider;
	public float healthEnemy;
	[Range(100, 1000)]
	public float enemyPower;
	[HideInInspector]
	public bool detectHit;

	[HideInInspector]
	public bool deadEnemy;
	[HideInInspector]
	public bool fight1;
	private bool fight2, fight3;

	private float time;
	private float timeDirLeft;
	private float timeDirRight;
	public bool flip;

	private Rigidbody2D rb;

	[HideInInspector]
	public float rateAnim;
	[HideInInspector]
	public bool stopAnim;
	[HideInInspector]
	public bool attackPlayer, grounded, cantAttack, oneJump, applyDamage;

	public string detectFightType;

	/// <summary>
	/// Patrol bounds are fixed in Start from the spawn x: a spawn at 10 with protectDistance 4
	/// gives bounds of 6 and 14.
	/// </summary>
	private float initial_position , left_position, right_position;
	/// <summary>
	/// Set while walking back to the spawn after passing a bound; the flipPos pair makes the sprite
	/// mirror only once per return.
	/// </summary>
	private bool initialPosLeft, initialPosRight;
	private bool flipPosLeft, flipPosRight;
	[HideInInspector]
	public float initialSpeed;

	private float timeDead;
	public Transform centrePoint;
	public LayerMask whatIsGround;
	private float radiusCircle = 0.2f;
	public float distance;
	public float fowardRollDistance;
	public float speedFowardRoll;
	public float enemyDistanceAttack;

	public float enemySpeed;
	public float walkSpeed;
	public float fightDistance;
	public float repealForce;
	public float protectDistance;

	private float timeh;
	public float timeHurt;
	private bool hurt, hurt2;

	private float rateAttack;
	public float attackTime;
	private float animFightTime;

	public float changeFaceTime;

	private bool countEnemy;
	[HideInInspector]
	public bool collObstacle;
	private bool cantMove;

	[HideInInspector]
	public bool defending;
	private bool defending2;
	private float timeDefending;
	[HideInInspector]
	public bool stopMove, stopMoveForHurt;

	public float armTimeImpact;
	private float timeAttack;

	public float delayTimeAttack;

	public int randomNumber;

	private bool cantMoveEnemy, checkMoveEnemy;

	private GameObject gameManager;

	[HideInInspector]
	public bool checkFlip;
	private bool checkFlip2;

	public bool preventOverLap, detectFriends; 
	
	private bool hurtStopMove;
	private float timeHurtStopMove;

	private bool check;

	[Header("Ninja")]
	public bool isItNinja;
	public int throwArrowForce;
	public float swordAttackDistance;

	public float rateBowAttack;
	public float rateShurikenAttack;
	public Transform shurikhenPosition;
	public Rigidbody2D shurikhenPrefab;

	private float timeBowAttack;
	private float timeArrowThrow;
	private float timeAnimBow;
	private bool checkBow;
	public bool shurikenThrow;
	public int random;

	public Rigidbody2D prefabRightArrow, prefabLeftArrow;
	public Transform arrowPosition;


	private float fowardRoll;
	/// <summary>
	/// In order: the roll target is fixed, the arm hitbox is held off for a roll, Update keeps
	/// calling FowardRoll, and the roll-end block has already run.
	/// </summary>
	private bool checkFowardRoll, checkFowardRoll2, checkFowardRoll3, checkFowardRoll4;

	private CircleCollider2D[] colliders;
	[HideInInspector]
	public float initialWalkSpeed;
	public GameObject armOfEnemy;
	
	private float timeArmImpact;
	
	private bool attack;

	public Animator stuffEffect;

    public GameObject fireArrowExplosion;
    private float timeExplosion;


    // Use this for initialization
    void Start () {


		enemyCollider = GetComponent<BoxCollider2D>();

		anim = GetComponent<Animator> ();

		// Needs stuffEffect assigned in the Inspector; the field becomes the Animator on that same
		// object, which is enabled on magic hits.
		stuffEffect = stuffEffect.GetComponent<Animator> ();
		
		Player = GameObject.FindWithTag ("Player");

		gameManager = GameObject.FindWithTag ("GameManager");

		rb = GetComponent<Rigidbody2D> ();

		initial_position = transform.position.x;

		left_position = initial_position - protectDistance;
		right_position = initial_position + protectDistance;

		// enemySpeed is swapped for walkSpeed while returning and restored from initialSpeed
		// whenever no return is under way.
		initialSpeed = enemySpeed;

		initialWalkSpeed = walkSpeed;

		if (isItNinja) {
		
			// Both calls use the integer overload with an exclusive maximum, so random is 0 to 9
			// and walkSpeed is 5 or 6; below 5 means shuriken, about half the ninjas.
			random = Random.Range(0, 10);

			walkSpeed = Random.Range(5, 7);

			if(random < 5){
			
				shurikenThrow = true;
			

			}else{

				shurikenThrow = false;
			}

			


		}

	
	}
	
	void FixedUpdate () {

		grounded = Physics2D.OverlapCircle (centrePoint.position, radiusCircle, whatIsGround);


		// countEnemy makes the death effects, kill count and delayed Destroy happen once, though
		// health stays at or below zero afterwards.
		if (healthEnemy <= 0 && !countEnemy) {
			
			if(detectFightType == "stuffAttack"){
			
				stuffEffect.enabled = true;
				
				gameManager.GetComponent<GameManager> ().magicBlastSound = true;
				

			}

			if(detectFightType == "fireArrow" || detectFightType == "fireRock"){
				
				fireArrowExplosion.SetActive(true);
				timeExplosion = Time.time + 0.423f;
				gameManager.GetComponent<GameManager> ().checkFireExplosion = true;

            }

            anim.SetBool ("Hurt", false);

			Dead ();

			Player.GetComponent<Player> ().deadEnemy++;

			countEnemy = true;

            Destroy (gameObject, 8);
			


		}

		if (Player.GetComponent<Player> ().dead) {

			anim.SetBool("Attack", false);

			anim.SetBool("WinPlayer", true);

			anim.SetBool("Hurt", false);
		}
	

		if (!deadEnemy && !Player.GetComponent<Player>().dead) {

			// Non-ninja foes chase only inside enemyDistanceAttack, on the ground, inside the band
			// and with no obstacle, defence, hurt, overlap or fight holding them.
			if (distance < enemyDistanceAttack && !isItNinja && grounded && !initialPosLeft && !initialPosRight && !collObstacle && !stopMove && !stopMoveForHurt && !cantMoveEnemy && !preventOverLap && !fight) {
			
				anim.SetBool("AttackKick", false);

				moveEnemy ();
			
			} else {
			
				anim.SetBool("Move", false);
			}


			// Ninjas close in only within swordAttackDistance; farther out, Update has them throw
			// instead.
			if(isItNinja && swordAttackDistance > distance && grounded && !initialPosLeft && !initialPosRight && !collObstacle && !stopMove && !stopMoveForHurt && !cantMoveEnemy && !preventOverLap && !fight && !Player.GetComponent<Player>().dead){
			
				moveEnemy();
			
			}

			

			if (!initialPosRight && !initialPosLeft)
				enemySpeed = initialSpeed;


			// A bound only starts a return outside a fight, so fighting can carry the foe past its
			// band.
			if (transform.position.x < left_position && !fight) {
			

				initialPosLeft = true;
			}

			if (transform.position.x > right_position && !fight) {
			
				initialPosRight = true;

			}

			

			// Crossing the spawn x ends the return and clears the mirror latches for the next one.
			if (transform.position.x > initial_position) {
				initialPosLeft = false;

				flipPosLeft = false;

				checkFlip = false;

				anim.SetBool("Walk", false);


			}

			if (transform.position.x < initial_position) {
				initialPosRight = false;

				checkFlip = false;

				flipPosRight = false;

				anim.SetBool("Walk", false);

			}



			// Translate follows rotation, not scale, so the mirrored foe still moves right here;
			// hurtStopMove pauses the walk after a ranged or magic hit.
			if (initialPosLeft && !fight) {

			
				enemySpeed = walkSpeed;
				if (!hurtStopMove)				
				transform.Translate (enemySpeed * Time.deltaTime, 0, 0);

				anim.SetBool("Move", false);

				anim.SetBool("Walk", true);

				checkFlip = true;

				if (!flipPosLeft) {
				
					Vector3 enemyScale = transform.localScale;


					enemyScale.x = enemyScale.x * -1;


					transform.localScale = enemyScale;


					flipPosLeft = true;

					flip = false;

				}


			}


			if (initialPosRight && !fight) {
			
				if (!hurtStopMove)				
					transform.Translate (-enemySpeed * Time.deltaTime, 0, 0);

				anim.SetBool("Move", false);
				
				anim.SetBool("Walk", true);

				enemySpeed = walkSpeed;

				checkFlip = true;

				if (!flipPosRight) {
				
					Vector3 enemyScale = transform.localScale;
					
					
					enemyScale.x = enemyScale.x * -1;
					
					
					transform.localScale = enemyScale;
					
					
					flipPosRight = true;
					
					flip = true;
					
				}


		
			}


			if (transform.position.x > right_position) {

				while (transform.position.x < right_position - 5) {
				
					transform.Translate (-enemySpeed * Time.deltaTime, 0, 0);

				
				}
			
			
			}



			if (attackPlayer) {
				Player.GetComponent<Player> ().WhatTypeOfEnemy = typeOfEnemy;
			}



			ApplyDamage ();

			// hurt2 latches so the timers start once per hit: the foe stands still for timeHurt
			// seconds and Hurt clears after 0.3 s.
			if (hurt && !hurt2) {
			
				timeh = Time.time + timeHurt;



				time = Time.time + 0.3f;
				stopMoveForHurt = true;
					
				hurt2 = true;
				
			}


			if (timeh < Time.time) {
			
				stopMoveForHurt = false;
	
				hurt = false;

				hurt2 = false;

			}

			if (time < Time.time) {
			
				anim.SetBool("Hurt", false);
			
			}



			// Same latch for a blocked hit: Defending clears after 0.25 s and attacking and moving
			// stay off for 1.25 s; Hurt and Defending share the time deadline.
			if (defending && !defending2) {
			
				time = Time.time + 0.25f;

				timeDefending = Time.time + 1.25f;

				cantAttack = true;
				
				stopMove = true;

				defending2 = true;
			}


			if (time < Time.time) {
					
				anim.SetBool ("Defending", false);
			

				
			}



			if (timeDefending < Time.time) {
			
				stopMove = false;
				
				cantAttack = false;
			
			}


			if (distance < 0)
				collObstacle = false;




			// Engaging is refused while returning from the left bound; once engaged any return is
			// cancelled and chasing stays blocked until delayTimeAttack after the fight ends.
			if (distance < fightDistance && !Player.GetComponent<Player>().dead && !initialPosLeft) {
			
				fight = true; 

				cantMoveEnemy = true;

				initialPosRight = false;

				initialPosLeft = false;


				// checkFlip means the sprite was mirrored for the walk back, so it is mirrored
				// once more; flip is false when the player is to the right.
				if (checkFlip) {
				
					Flip();

					checkFlip = false;


			
					if(direction < 0){
				
						flip = false;

					}else{
					
						flip = true;
					
					}

					flipPosRight = false;

					flipPosLeft = false;
				
				}




				// When both scales share a sign and direction matches it (positive with the player
				// to the left, negative to the right), the foe mirrors itself.
				if (transform.localScale.x > 0) {


					if (Player.transform.localScale.x > 0 && direction > 0) {

					
						Flip ();
						flip = true;
						
					}

				}

				if (transform.localScale.x < 0) {


					if (Player.transform.localScale.x < 0 && direction < 0) {


						Flip ();
						
						flip = false;

					}
					
				}





				anim.SetBool("Move", false);

				

				// A new attack is rolled every attackTime seconds unless hurt; randomNumber is 0
				// to 9.
				if (rateAttack < Time.time && !hurt) {

					randomNumber = Random.Range(0, 10);

					if(typeOfEnemy == "Orc"){

						

						// 0 to 2 (30%) plays Attack, 3 to 9 plays Attack2.
						if(randomNumber < 3){
							
							anim.SetBool("Attack2", false);

							anim.SetBool("Attack", true);

						}else{
							
							anim.SetBool("Attack", false);
							
							anim.SetBool("Attack2", true);
							
						}
						
					}



					if(typeOfEnemy == "ShieldOrc"){
						
					
						// 0 to 2 plays Attack, 3 to 5 Attack2, 6 to 9 Attack1.
						if(randomNumber < 3){

							anim.SetBool("Attack2", false);

							anim.SetBool("Attack1", false);

							anim.SetBool("Attack", true);
						
						}

						if(randomNumber < 6 && randomNumber > 2){
							
							anim.SetBool("Attack", false);
							
							anim.SetBool("Attack1", false);
							
							anim.SetBool("Attack2", true);
							
							}

						if(randomNumber > 5 && randomNumber < 10){
							
							anim.SetBool("Attack", false);
							
							anim.SetBool("Attack2", false);
							
							anim.SetBool("Attack1", true);
							
							}
						
					}

					if(typeOfEnemy == "Ninja"){


						// 0 to 6 is melee: within 2.9 units, 0 to 4 slash and 5 or 6 kick, farther
						// out always Attack; 7 to 9 starts a forward roll that Update drives.
						if(randomNumber < 7){

							if(distance < 2.9f){

								if(randomNumber < 5){

									anim.SetBool("Attack", true);
									
									anim.SetBool("AttackKick", false);

								}else{

									anim.SetBool("Attack", false);
									
									anim.SetBool("AttackKick", true);
									
									
								}

							}else{
						
						
							
							anim.SetBool("Attack", true);

							}

						}else{
					
							
							anim.SetBool("FowardRoll", true);

							checkFowardRoll2 = true;

							checkFowardRoll3 = true;
						}

						

					}


					if(typeOfEnemy == "Jugernaut"){

						// Same split as the ninja, with 3.7 units as the kick range.
						if(randomNumber < 7){

							if(distance < 3.7f){
								
								if(randomNumber < 5){
									
									anim.SetBool("Attack", true);
									
									anim.SetBool("AttackKick", false);

									
								}else{
									
									anim.SetBool("Attack", false);
									
									anim.SetBool("AttackKick", true);

									
								}

								
							}else{
								

							
							anim.SetBool("Attack", true);

							}
							

						}else{
							
							
							anim.SetBool("FowardRoll", true);

							checkFowardRoll2 = true;

							checkFowardRoll3 = true;
						}

						
						
					}



	

					
					if(typeOfEnemy == "Barbarian"){
						
							anim.SetBool("Attack", true);
							
					}

					
					if(typeOfEnemy == "Shaman"){
						
							anim.SetBool("Attack", true);
						
					}


					
					if(typeOfEnemy == "Dungeon"){
						
							anim.SetBool("Attack", true);
						
					}

					
					if(typeOfEnemy == "Executor"){
						
							anim.SetBool("Attack", true);
						
					}
						

						// Schedules the next roll, the arm hitbox after armTimeImpact and the
						// reset of attack flags 0.2 s from now.
						cantAttack = false;


						rateAttack = Time.time + attackTime;

						timeArmImpact = Time.time + armTimeImpact;

						attack = true;

						animFightTime = Time.time + 0.2f;


				}
				


				if(animFightTime < Time.time){
				
					anim.SetBool("Attack", false);

					anim.SetBool("Attack1", false);
					
					anim.SetBool("Attack2", false);

					anim.SetBool("AttackKick", false);

					checkFowardRoll2 = false;
					
				}

				// Refreshed on every fighting step, so cantMoveEnemy clears only delayTimeAttack
				// seconds after the fight ends.
				timeAttack = Time.time + delayTimeAttack;

							
				
			}

			

			// Turns the arm hitbox on once per attack, unless the player's shield is up or a roll
			// was chosen, for 0.1 s: armTimeImpact 0.4 and an attack at t = 5 give a hitbox from
			// 5.4 to about 5.5.
			if (!Player.GetComponent<Player>().activateShield && !checkFowardRoll2 && fight && timeArmImpact < Time.time && attack) {

				armOfEnemy.SetActive(true);

				attack = false;

				timeArmImpact = Time.time + 0.1f;
			
			}


			if(timeArmImpact < Time.time && !attack){

				armOfEnemy.SetActive(false);
			
			}



			// Leaving fightDistance ends the fight at once and clears attack animations and the
			// hitbox.
			if (distance > fightDistance) {
				
				fight = false;
				
				cantAttack = true;
				
				
				anim.SetBool("Attack", false);

				anim.SetBool("Attack1", false);				
				
				anim.SetBool("Attack2", false);

				anim.SetBool("AttackKick", false);
				
				
				
				
				armOfEnemy.SetActive(false);
				

				
				
			}
			
		




			if(timeAttack < Time.time){
			
				cantMoveEnemy = false;
			
			}
			




		}

	
	}

	void Update(){

		// direction is positive when the foe is right of the player: foe at x 8 and player at x 5
		// give 3.
		Vector2 playerPosition = new Vector2(Player.GetComponent<Transform> ().position.x, Player.GetComponent<Transform> ().position.y);
		
		Vector2 enemyPosition = new Vector2(transform.position.x , transform.position.y);
		
		distance = Vector2.Distance (playerPosition, enemyPosition);

		direction = transform.position.x - Player.GetComponent<Transform> ().position.x;


		// timeExplosion starts at 0, so the explosion stays hidden until a fire hit sets a
		// deadline 0.423 s ahead.
		if(timeExplosion < Time.time){
			fireArrowExplosion.SetActive(false);
		}



		// Grounded Ninja and Jugernaut foes become static bodies, so from then on only
		// Transform.Translate moves them.
		if ((grounded && typeOfEnemy == "Jugernaut") || (typeOfEnemy == "Ninja" && grounded)) {
		
			GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Static;

		}




		// FowardRoll runs every frame while a roll is active; clearing checkFowardRoll4 lets the
		// end check below fire.
		if (checkFowardRoll3) {
		
			FowardRoll ();

			checkFowardRoll4 = false;
		}
		
		
		
		// The roll ends once x passes the target; the foe's scale sign is then set to match the
		// player's, the colliders come back and the roll flags clear.
		if (transform.localScale.x > 0) {
			
			if (transform.position.x > fowardRoll && !checkFowardRoll4 && !initialPosLeft) {
				
				
				
				if(Player.transform.localScale.x > 0){
					
					if(transform.localScale.x < 0){
						Flip();
						
						flip = false;
						
					}
					
					
					
				}
				
				if(Player.transform.localScale.x < 0){
					
					if(transform.localScale.x > 0){
						Flip();
						
						
						flip = true;
						
					}
					
					
				}
				
				anim.SetBool("FowardRoll", false);
				
				
				
				
				colliders = GetComponents<CircleCollider2D>();

				foreach(var coll in colliders){
				
					coll.enabled = true;
				
				}
				
				GetComponent<BoxCollider2D>().enabled = true;
				
				
				checkFowardRoll3 = false;
				
				checkFowardRoll = false;
				
				checkFowardRoll4 = true;
				
			}


		
		
	}




		// Mirror of the block above for a negative scale, where the target lies to the left.
		if (transform.localScale.x < 0) {
			
			if (transform.position.x < fowardRoll && !checkFowardRoll4 && !initialPosLeft) {
				
				
				
				if(Player.transform.localScale.x > 0){
					
					if(transform.localScale.x < 0){
						Flip();
						
						flip = false;
						
					}
					
					
					
				}
				
				if(Player.transform.localScale.x < 0){
					
					if(transform.localScale.x > 0){
						Flip();
						
						
						flip = true;
						
					}
					
					
				}
				
				anim.SetBool("FowardRoll", false);
				
				
				colliders = GetComponents<CircleCollider2D>();
				
				foreach(var coll in colliders){
					
					coll.enabled = true;
					
				}
				
				GetComponent<BoxCollider2D>().enabled = true;
				
				
				checkFowardRoll3 = false;
				
				checkFowardRoll = false;
				
				checkFowardRoll4 = true;
				
			}
			
		}





			
			// hurtStopMove lasts 0.6 s, counted from the frame it is first seen.
			if(hurtStopMove && !check){
			
				timeHurtStopMove = Time.time + 0.6f;

				check = true;
			
			}

			if(timeHurtStopMove < Time.time){
			
				hurtStopMove = false;

				check = false;
			
			}



		
		
		// Ninja throws happen only between swordAttackDistance and enemyDistanceAttack, off
		// cooldown and with no throw pending; bow or shuriken was fixed in Start.
		if (isItNinja && Mathf.Abs(distance) < enemyDistanceAttack && !Player.GetComponent<Player> ().dead && !initialPosLeft && !initialPosRight && !deadEnemy && !detectFriends) {
			

				if(!checkBow && timeBowAttack < Time.time && swordAttackDistance < distance){

						if(!shurikenThrow){

								anim.SetBool("AttackBow", true);
							
							// The projectile spawns 1.1875 s into a bow animation or 0.25 s into a
							// shuriken one; the trigger bool is held only 0.1 s.
							timeArrowThrow = Time.time + 1.1875f;
							
							timeBowAttack = Time.time + rateBowAttack;

						}else{

								anim.SetBool("AttackShuriken", true);
							
							timeArrowThrow = Time.time + 0.25f;
							
							timeBowAttack = Time.time + rateShurikenAttack;
						
						
						}
						
						timeAnimBow = Time.time + 0.1f;
					
					
					checkBow = true;
					
				}
				
				
				if(timeAnimBow < Time.time){
					
						if(!shurikenThrow){
							anim.SetBool("AttackBow", false);
						}else{
							anim.SetBool("AttackShuriken", false);
						}

				}
				
				
				

				// Moving, slashing or walking cancels a pending throw.
				if(anim.GetBool("Move") || anim.GetBool("Attack") || anim.GetBool("Walk")){

					checkBow = false;
					
				}
				
				
					if(timeArrowThrow < Time.time && checkBow){

						ThrowArrow();

						checkBow = false;

					}
		
				// Turns the ninja toward the player whichever way the player faces, leaving a
				// positive scale when the player is to the right, which ThrowArrow uses as the
				// throw direction.
				if(transform.localScale.x > 0){
					
					
					if((Player.transform.localScale.x > 0 && direction > 0) || (Player.transform.localScale.x < 0 && direction > 0)){
						
						Flip();
						
						flip = true;
						
					}
					
					
				}
				

				
				if(transform.localScale.x < 0){
					
											
					if((Player.transform.localScale.x < 0 && direction < 0) || (Player.transform.localScale.x > 0 && direction < 0)){
						
						
						Flip();
						
						flip = false;

					}
					
				}
				

			
		}



		
		// Clears movement, kick and bow flags; FixedUpdate separately sets WinPlayer.
		if (Player.GetComponent<Player>().dead ) {

			anim.SetBool("Walk", false);
			
			anim.SetBool("Run", false);
			
			anim.SetBool("Idle2", false);
			
			anim.SetBool("AttackKick", false);

			anim.SetBool("AttackBow", false);

		}



	}



	/// <summary>
	/// Chases with a turn delay: a move one way sets a deadline changeFaceTime ahead before the
	/// opposite move is allowed, and Idle2 plays while that wait blocks it. With changeFaceTime 0.5
	/// and a last left step at t = 2.9, a player who crosses to the right waits until 3.4. flip
	/// records the mirrored facing so the scale is negated only on a change of direction.
	/// </summary>
	void moveEnemy(){
		
		float direction;

		direction = transform.position.x - Player.GetComponent<Transform>().position.x;
		
		
		if(direction > 0 && timeDirRight < Time.time){

			anim.SetBool("Move", true);
			anim.SetBool("Idle2", false);

			if(!fight)
			transform.Translate(-enemySpeed * Time.deltaTime,0 , 0);

			timeDirLeft = Time.time + changeFaceTime;

			if(!flip){
			
			Vector3 enemyScale = transform.localScale;
			
			
			enemyScale.x = enemyScale.x * -1;
			

			transform.localScale = enemyScale;


			flip = true;

			}
			
			
		}else if(direction < 0 && timeDirLeft < Time.time){
			
			anim.SetBool("Move", true);
			anim.SetBool("Idle2", false);
			
			if(!fight)
				transform.Translate(enemySpeed * Time.deltaTime,0 , 0);

				timeDirRight = Time.time + changeFaceTime;

			if(flip){
				
				Vector3 enemyScale = transform.localScale;
				
				
				enemyScale.x = enemyScale.x * -1;
				
				
				transform.localScale = enemyScale;
				
				
				flip = false;
				
			}
			
			
		}else{
			
			anim.SetBool("Move", false);
			

		}

		
		if(timeDirLeft > Time.time && direction < 0){
			
			anim.SetBool("Idle2", true);
			
		}else if(timeDirRight > Time.time && direction > 0){

			anim.SetBool("Idle2", true);
			
		}else{
		
			anim.SetBool("Idle2", false);
		}


		
		
	}



	void Flip(){
	
					Vector3 enemyScale = transform.localScale;
				
		
					enemyScale.x = enemyScale.x * -1;
		
		
					transform.localScale = enemyScale;
	
	}



	/// <summary>
	/// Maps the hit type to reactions: hurt starts FixedUpdate's hurt timers, and undefended hits
	/// other than sword hits also set hurtStopMove.
	/// </summary>
	void ApplyDamage(){
		
		
		// && binds tighter than ||, so this matches applyDamage with either sword type.
		if (applyDamage && detectFightType == "simpleFightSword" || applyDamage && detectFightType == "downSwordFight") {
	

			
			
			if (!defending) {
			
				Hurt();
		
				hurt = true;

				detectFightType = " ";
			}else{

				Defending();		
				
				defending2 = false;
				
				
				// Pushes the player against its own facing: player scale 1 and repealForce 300
				// give a force of -300 on x.
				Player.GetComponent<Rigidbody2D>().AddForce(new Vector2(-repealForce * Player.transform.localScale.x, 0), ForceMode2D.Force);
				
			}
			
			
		}
		
		
		if (applyDamage && detectFightType == "throwStone") {
			
			if (!defending) {
				
				Hurt();
				
				hurt = true;
				
				hurtStopMove = true;
				
				detectFightType = string.Empty;
			}else{
				
				Defending();		
				
				defending2 = false;
				
				detectFightType = string.Empty;

				
			}
			
						
			
		}


		if (applyDamage && detectFightType == "throwArrow") {

			// Only Dungeon and Executor foes can block arrows; the others are hurt.
			if(typeOfEnemy == "Dungeon" || typeOfEnemy == "Executor"){
				
				if (!defending) {
					
					Hurt();
					
					hurt = true;
					
					hurtStopMove = true;
					
					detectFightType = string.Empty;
				}else{
					
					Defending();		
					
					defending2 = false;
					
					detectFightType = string.Empty;
					
					
				}

			}else{
				
				Hurt();
				
				hurt = true;
				
				hurtStopMove = true;
				
				detectFightType = string.Empty;
			}


			
			
		}




		// Magic hits cannot be blocked; they play stuffEffect and ask the GameManager for the
		// blast sound.
		if (applyDamage && detectFightType == "stuffAttack") {
				
				Hurt();
				
				hurt = true;
				
				hurtStopMove = true;

				stuffEffect.enabled = true;

				gameManager.GetComponent<GameManager>().magicBlastSound = true;

				detectFightType = string.Empty;
			
		}



        if (applyDamage && detectFightType == "fireArrow")
        {
            
                Hurt();

                hurt = true;

                hurtStopMove = true;

                fireArrowExplosion.SetActive(true);

                timeExplosion = Time.time + 0.423f;
				
				gameManager.GetComponent<GameManager>().checkFireExplosion = true;

				detectFightType = string.Empty;
        }
        
		

		
		if (applyDamage && detectFightType == "fireRock") {
			
			Hurt();
			
			hurt = true;
			
			hurtStopMove = true;
			
			fireArrowExplosion.SetActive(true);
			
			timeExplosion = Time.time + 0.423f;
						
			gameManager.GetComponent<GameManager>().checkFireExplosion = true;

			detectFightType = string.Empty;
		}
		
	
	}




	/// <summary>
	/// Divides the hit by power over 100: 50 against power 250 gives 50 / 2.5 = 20; across the
	/// Inspector range the result lies between the full hit and a tenth of it.
	/// </summary>
	public float DamageEnemy(float HitPower, float PowerEnemy){
		
		return HitPower/(PowerEnemy/100);
		
		
	}

	
	/// <summary>
	/// Raises Die, sets deadEnemy so FixedUpdate stops its combat logic, turns off the arm hitbox
	/// and every collider, and makes an Executor's body kinematic.
	/// </summary>
	void Dead(){

		anim.SetBool("Die", true);
		
		
		timeDead = Time.time + 0.2f;
	
		
		
		deadEnemy = true;
		
		
		armOfEnemy.SetActive(false);


		if(typeOfEnemy == "Executor"){
		
			GetComponent<Rigidbody2D>().bodyType = RigidbodyType2D.Kinematic;
		
		}




		gameObject.GetComponent<BoxCollider2D> ().enabled = false;

		CircleCollider2D[] circleCollider = gameObject.GetComponents<CircleCollider2D> ();

		foreach (var circleCol in circleCollider) {
		
			circleCol.enabled = false;
		}

		if (timeDead < Time.time) {
		
			anim.SetBool("Die", false);
		
		}

		
	
	}
	
	void Hurt(){
	
		anim.SetBool("Hurt", true);
	
	}
	

	
	void Defending(){
		
		anim.SetBool("Defending", true);
	
	}





	/// <summary>
	/// Force is throwArrowForce along the facing plus a fifteenth of it upward: 600 gives (600, 40)
	/// facing right or (-600, 40) facing left.
	/// </summary>
	void ThrowArrow(){
		
		if (transform.localScale.x > 0) {

			if(!shurikenThrow){
			
				Rigidbody2D arrowClone = Instantiate (prefabRightArrow, arrowPosition.position, Quaternion.identity);
				
				arrowClone.AddForce (new Vector2 (throwArrowForce, throwArrowForce / 15f), ForceMode2D.Force);

			}else{

				Rigidbody2D arrowClone = Instantiate (shurikhenPrefab, shurikhenPosition.position, Quaternion.identity);
				
				arrowClone.AddForce (new Vector2 (throwArrowForce, throwArrowForce / 15f), ForceMode2D.Force);
			}
			
		} else {

			if(!shurikenThrow){
			
				Rigidbody2D arrowClone = Instantiate (prefabLeftArrow, arrowPosition.position, Quaternion.identity);
				
				arrowClone.AddForce (new Vector2 (-throwArrowForce, throwArrowForce / 15f), ForceMode2D.Force);

			}else{
				Rigidbody2D arrowClone = Instantiate (shurikhenPrefab, shurikhenPosition.position, Quaternion.identity);
				
				arrowClone.AddForce (new Vector2 (-throwArrowForce, throwArrowForce / 15f), ForceMode2D.Force);
			
			}
		}
		
	}






	/// <summary>
	/// Runs one frame of a roll with colliders off; the target is fixed once per roll at
	/// fowardRollDistance along the scale sign and approached at speedFowardRoll units per second.
	/// </summary>
	void FowardRoll(){
		
		colliders = GetComponents<CircleCollider2D>();

		foreach(var coll in colliders){
		
			coll.enabled = false;
		
		}

		GetComponent<BoxCollider2D>().enabled = false;
		
		if (transform.localScale.x > 0 && !checkFowardRoll) {
			
			fowardRoll = transform.position.x + fowardRollDistance;
			checkFowardRoll = true;
		}
		
		if (transform.localScale.x < 0 && !checkFowardRoll) {
			fowardRoll = transform.position.x - fowardRollDistance;
			
			
			checkFowardRoll = true;

			
			
		}


		
		
		
		if (transform.localScale.x > 0) {
			
			if (transform.position.x < fowardRoll) {
				
				
				
				transform.Translate (speedFowardRoll * Time.deltaTime, 0, 0);
			}}





		
		if (transform.localScale.x < 0) {
			

			
			if (transform.position.x > fowardRoll ) {
				
				
				
				transform.Translate (-speedFowardRoll * Time.deltaTime, 0, 0);
			}



			

	}


	}

}
