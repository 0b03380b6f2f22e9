/*
 * While StartBarrels is set, spawns up to numberOfBarrel copies of prefab at this object's
 * position, at most one per rateTime seconds, each pushed left by force.
 */
using UnityEngine;

public class InstantiateBarrels : MonoBehaviour 
{
		public Rigidbody2D prefab;
		public float rateTime;
		public int numberOfBarrel;
		public int force;
		public bool StartBarrels;

		private float time;
		private int k;

		void FixedUpdate()//instatinate barrels
		{
		if (StartBarrels && time < Time.time && k < numberOfBarrel) {
				
						Rigidbody2D unit = Instantiate (prefab, new Vector3 (transform.position.x, transform.position.y, 0), Quaternion.identity);
						unit.AddForce (new Vector2 (-force, 0), ForceMode2D.Force);
						time = Time.time + rateTime;
						k++;
				}

		}
}
