using UnityEngine;

public class NinjaArrow : MonoBehaviour {

	[Range(100,1000)]
	public float power;

	void OnCollisionEnter2D(Collision2D coll)			//If player collide with arrow 
	{
		if(coll.gameObject.tag == "Player")
		{
			if(!coll.gameObject.GetComponent<Player>().activateShield)		//check if player shield arctivate
			{
				coll.gameObject.GetComponent<Player>().ApplyDamage(power);
			}
			// The arrow is destroyed on any player hit, shielded or not, so a blocked arrow still
			// disappears.
			Destroy(gameObject);

		}
		if(coll.gameObject.tag == "Ninja" || coll.gameObject.tag == "Jugernaut")
		{
			Destroy(gameObject);
		}
	}
}
