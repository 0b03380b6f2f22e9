/*
 * A projectile that damages what it hits, with its strength taken once in Start from the Player's
 * power for its fightType. On contact with a tagged enemy, OnCollisionEnter2D subtracts
 * Enemy.DamageEnemy(power, enemyPower) from the enemy's health and records fightType on it. It
 * then raises applyDamage and destroys the projectile 0.2 s later. OnCollisionExit2D lowers
 * applyDamage for Barbarian and Dungeon targets. Fire shots that hit the Dragon set explosion
 * flags on the Dragon and the GameManager instead of dealing damage.
 */
using UnityEngine;

public class ThrowStone : MonoBehaviour
{

    /// <summary>
    /// Overwritten in Start from the Player, so a value set in the Inspector is not kept.
    /// </summary>
    public float powerStone;
    /// <summary>
    /// Selects the power in Start and is copied onto the struck Enemy; "fireArrow" and "fireRock"
    /// also drive the Dragon branches, and "throwStone" the collider switch-off on exit.
    /// </summary>
    public string fightType;
    [HideInInspector]
    public GameObject player;
    /// <summary>
    /// Set only in the Dungeon branch: 2 when the facings match, 8 otherwise.
    /// </summary>
    int randomNumber;
    /// <summary>
    /// Replaced in Start by the object tagged Dragon.
    /// </summary>
    public GameObject dragon;
    GameObject gameManager;
    // Start is called before the first frame update
    void Start()
    {

        player = GameObject.FindWithTag("Player");
        dragon = GameObject.FindWithTag("Dragon");
        gameManager = GameObject.FindWithTag("GameManager");
        if (fightType == "fireArrow")
        {
            powerStone = player.GetComponent<Player>().PowerFireArrow;
        }
        if (fightType == "fireRock")
        {
            powerStone = player.GetComponent<Player>().PowerFireRock;
        }
        // Any fightType other than the two fire types falls back to the bow power.
        if ((fightType != "fireArrow") && (fightType != "fireRock"))
        {
            powerStone = player.GetComponent<Player>().PowerFightBow;
        }


    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// The seven enemy tags get identical handling. Damage also depends on the target's own
    /// enemyPower, so one shot can take a different amount of health from each kind.
    /// </summary>
    void OnCollisionEnter2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "Barbarian")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        if (coll.gameObject.tag == "Orc")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        if (coll.gameObject.tag == "ShieldOrc")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        if (coll.gameObject.tag == "Ninja")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        if (coll.gameObject.tag == "Jugernaut")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        if (coll.gameObject.tag == "Shaman")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        if (coll.gameObject.tag == "Executor")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
        // A fire arrow on the Dragon only raises the flags and is not destroyed in this branch.
        if (coll.gameObject.tag == "Dragon" && fightType == "fireArrow")
        {
            dragon.gameObject.GetComponent<Dragon>().checkExplosion = true;
            gameManager.GetComponent<GameManager>().checkFireExplosion = true;
        }
        // A fire rock raises the second explosion flag and is destroyed at once, without the 0.2 s
        // delay.
        if (coll.gameObject.tag == "Dragon" && fightType == "fireRock")
        {
            dragon.gameObject.GetComponent<Dragon>().checkExplosion2 = true;
            gameManager.GetComponent<GameManager>().checkFireExplosion = true;
            Destroy(this.gameObject);
        }

        // A Dungeon blocks a shot from the side it faces; a fire arrow it cannot block.
        if ((coll.gameObject.tag == "Dungeon") && fightType != "fireArrow")
        {
            // applyDamage and fightType are set even when the hit ends up blocked.
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            // Example: player scale x -1 and Dungeon -1 gives 2, which is below 6, so damage lands
            // and defending clears. Player 1 and Dungeon -1 gives 8, so no damage is dealt and
            // defending is set. A zero x scale on either side satisfies neither clause and counts
            // as blocked.
            if (player.GetComponent<Transform>().localScale.x < 0 && coll.gameObject.GetComponent<Transform>().localScale.x < 0 ||
            player.GetComponent<Transform>().localScale.x > 0 && coll.gameObject.GetComponent<Transform>().localScale.x > 0)
            {
                randomNumber = 2;
            }
            else
            {
                randomNumber = 8;

            }
            if (randomNumber < 6)
            {
                coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
                coll.gameObject.GetComponent<Enemy>().defending = false;
            }
            else
            {
                coll.gameObject.GetComponent<Enemy>().defending = true;
            }
            Destroy(this.gameObject, 0.2f);
        }
        else if (coll.gameObject.tag == "Dungeon")
        {
            coll.gameObject.GetComponent<Enemy>().healthEnemy -= coll.gameObject.GetComponent<Enemy>().DamageEnemy(powerStone,
            coll.gameObject.GetComponent<Enemy>().enemyPower);
            coll.gameObject.GetComponent<Enemy>().detectFightType = fightType;
            coll.gameObject.GetComponent<Enemy>().applyDamage = true;
            Destroy(this.gameObject, 0.2f);
        }
    }

    /// <summary>
    /// Only Barbarian and Dungeon have applyDamage reset here; other kinds keep it raised.
    /// </summary>
    void OnCollisionExit2D(Collision2D coll)
    {

        if (coll.gameObject.tag == "Barbarian")
        {
            coll.gameObject.GetComponent<Enemy>().applyDamage = false;
            if (fightType == "throwStone")
            {
                // A thrown stone stops colliding after it leaves a Barbarian, for the remainder of
                // its destroy delay.
                this.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            }
        }
        if (coll.gameObject.tag == "Dungeon")
        {
            coll.gameObject.GetComponent<Enemy>().applyDamage = false;
        }
    }



}
