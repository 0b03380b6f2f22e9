/*
 * Destroys its object 2 s after Start; when arrowOrNot is set, it is destroyed earlier if it gets
 * more than 18.18 units from the player horizontally.
 */
using UnityEngine;

public class DestroyOnTime : MonoBehaviour
{
    public bool arrowOrNot;

    
    private GameObject player;
    private float distance;

    private void Start() {
        player = GameObject.FindWithTag("Player");
        Destroy(gameObject, 2f);
    }
    private void Update() 
    {
        if(arrowOrNot)
        {
            distance = this.transform.position.x - player.GetComponent<Transform>().position.x;

        if (Mathf.Abs(distance) > 18.18f)
        {
            Destroy(this.gameObject);
        }
        }

        
    }
}
