/*
 * Sets StartBarrels on the InstantiateBarrels component of an object, found once by tag at start,
 * whenever a collider tagged nameOfTrigger enters this trigger.
 */
using UnityEngine;

public class OnTriggerEnter : MonoBehaviour {

	public string nameOfTrigger;
	public string nameOfSendInfoObject;
	GameObject obj;
	
	// Use this for initialization
	void Start () 
	{
		obj = GameObject.FindWithTag(nameOfSendInfoObject);
	
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == nameOfTrigger)
		{
			obj.GetComponent<InstantiateBarrels>().StartBarrels = true;
		}
	}
}
