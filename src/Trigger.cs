/*
 * Logs a message when a 2D collider tagged "a" or Player enters this trigger.
 */
using UnityEngine;

public class Trigger : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {

        if (other.gameObject.tag == "a" || other.gameObject.tag == "Player")
        {
            Debug.Log("Ihuuuuu!");

        }

    }
}
