/*
 * When a Barbarian-tagged object leaves this trigger, sets looked on the Trunk component of the
 * trunks object.
 */
using UnityEngine;

public class CheckIfEnemyAlive : MonoBehaviour
{
    public GameObject trunks;
    private void OnTriggerExit2D(Collider2D other) {
        if(other.gameObject.tag == "Barbarian")
        {
            trunks.GetComponent<Trunk>().looked = true;
        }
        
    }
}
