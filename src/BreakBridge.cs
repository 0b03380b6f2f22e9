/*
 * Trigger for a breaking bridge whose behaviour depends on two flags: without bridgeDestroyEnemy,
 * a player touching it loses both colliders, is marked dead by the bridge and plays Jump; with it,
 * orcs are destroyed, and so are crystals and potions when isResourse is set. Trunks are moved 15
 * units right in either mode.
 */
using UnityEngine;

public class BreakBridge : MonoBehaviour
{
    public bool bridgeDestroyEnemy;
    public bool isResourse;

    //тригер
    void OnTriggerEnter2D(Collider2D other)
    {
if(!bridgeDestroyEnemy && other.gameObject.tag == "Player") {
            //колайдеры отключаются
            other.gameObject.GetComponent<BoxCollider2D>().enabled = false;
            other.gameObject.GetComponent<CircleCollider2D>().enabled = false;
            other.gameObject.GetComponent<Player>().bridgeDead = true;
            //скрипт на смэрть
            other.gameObject.GetComponent<Player>().dead = true;
            //анимация
            other.gameObject.GetComponent<Player>().anim.SetBool("Jump", true);
        }

        //трогает ресы
        if(bridgeDestroyEnemy)
        {
            if(other.gameObject.tag == "Orc" ||  other.gameObject.tag == "ShieldOrc") {
            Destroy(other.gameObject);
            }

            // && binds tighter than ||, so this reads as isResourse and Crystal, or isResourse and
            // Potion.
            if(isResourse && other.gameObject.tag == "Crystal" || isResourse && other.gameObject.tag == "Potion")
            {
                Destroy(other.gameObject);
            }
        }
        
        //трогает стволы
        if(other.gameObject.tag == "Trunk") {
            Vector3 temp = other.gameObject.transform.position;
            temp.x = other.gameObject.transform.position.x + 15;
            other.gameObject.transform.position = temp;
            Debug.Log("Trunk");
        }
    }
}
