/*
 * Makes the object blink at random: after a delay from 0 to maxRandomTime the OpenEyes flag is
 * raised for 0.25 s, and a new delay is drawn on the following step.
 */
using UnityEngine;

public class Eyes : MonoBehaviour {

	public float maxRandomTime, randomTime;
	public float time, timeGame;
	float animTime;
	public bool check;

	Animator anim;


	// Use this for initialization
	void Awake () {

		anim = gameObject.GetComponent<Animator> ();
		timeGame = 0;
		time = 0;
		
	}
	
	void FixedUpdate ()
    {

		timeGame = Time.time;

		if (!check) {
		
			randomTime = Random.Range (0, maxRandomTime);
		
			time = Time.time + randomTime;

			check = true;
		}
		
		if(time < Time.time && check){
			
			anim.SetBool("OpenEyes", true);

			check = false;

			animTime = Time.time + 0.25f;
		
		}
		
		if(animTime < Time.time){
		
			anim.SetBool("OpenEyes", false);
		}



	}



}
