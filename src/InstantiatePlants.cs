/*
 * Start places numberOfInstaniatePlants prefabs once, at random x offsets from this object,
 * redrawing any offset too close to an earlier one. In bat mode the height is random too, and it
 * decides which of the first two prefabs is used.
 */
using UnityEngine;

public class InstantiatePlants : MonoBehaviour {             // this script use in world for instantiate plants
	
	public Transform[] typeOfPlantsPrefabs;
	public float distanceOfGround;
	public float minDistance;
	public int numberOfInstaniatePlants;
	public bool isItBat;
	
	private int k;
	private float randomDistance;
	private float[] distances;
	private bool detectSamePosition;
	private bool stop;
	private int numberOfPlant;
	private float randomDistanceY;
	
	void Start () 
	{
		// Every slot starts at zero, and the spacing check skips zero entries as unfilled.
		distances = new float[numberOfInstaniatePlants];//we catch many random distance
		while(numberOfInstaniatePlants > k) // this loop make different positions to plants prefabs
		{

			while(!stop)   // this loop find in distances array
			{	  
				randomDistance = Random.Range(0, distanceOfGround);
				if(randomDistance > minDistance)
				{
					for(int i = 0; i < distances.Length; i++)
					{
						if(distances[i] != 0)
						{
							// A pick closer than minDistance to an earlier one is rejected: with
							// minDistance 2 and an earlier 10, a pick of 11 fails because 9 < 10 <
							// 13, while 12 passes because 10 < 10 is false.
							if(randomDistance - minDistance < distances[i] && randomDistance + minDistance > distances[i])
							{
								detectSamePosition = true;
								break;
							}  
							else detectSamePosition = false;
							
						}
					}
					
				}
				// A pick at or below minDistance also forces another draw, whatever
				// detectSamePosition holds.
				if(detectSamePosition == false && randomDistance > minDistance)
				{
					stop = true;
				}
				else{ stop = false;}
			}
			distances[k] = randomDistance;
			
			numberOfPlant = Random.Range(0, typeOfPlantsPrefabs.Length);
			
			if(isItBat == false)
			{
				Instantiate(typeOfPlantsPrefabs[numberOfPlant], new Vector3(transform.position.x+ randomDistance,
				            transform.position.y , 0), Quaternion.identity);
			}
			else
			{
				randomDistanceY = Random.Range(-1.7f, 5.5f);
				// Heights of 1.55 or more get prefab 0 and lower ones get prefab 1; this y is
				// absolute, not offset from this object.
				if(randomDistanceY >= 1.55f)
				{
					Instantiate(typeOfPlantsPrefabs[0], new Vector3(transform.position.x + randomDistance,
					                                                                             randomDistanceY, 0), Quaternion.identity);
				}
				else
				{
					Instantiate(typeOfPlantsPrefabs[1], new Vector3(transform.position.x + randomDistance,
					                                                                             randomDistanceY, 0), Quaternion.identity);
				}
			}

			// Both flags are cleared so the next plant runs the search loop again.
			detectSamePosition = false;
			stop = false;
			k++;
		}

	}

}
