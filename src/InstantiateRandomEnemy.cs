/*
 * Start scatters numberOfRandomEnemies random enemies at spaced x offsets, then turns enemy
 * generation off. After that, Update adds one background piece per frame, stepping x by
 * distanceBetweenBagrounds, until it passes distanceOfScene - 50, and then places a single end
 * piece. With enableRandomBaground, about half the pieces are prefab 0 and the rest are other
 * prefabs, each used at most once.
 */
using UnityEngine;

public class InstantiateRandomEnemy : MonoBehaviour 
{                                            //this script use in world for instantiate enemies and bagrounds
	[Header("Enemies Generator")]
	public bool enableEnemyGeneration;
	public Transform[] prefabsTypeOfEnemy;
	public int numberOfRandomEnemies;
	public float minDistance;
	public float distanceOfScene;

	[Header("Baground Generator")]
	public bool enableBagroundGenerator;
	public bool enableRandomBaground;
	public bool isFirstBagroundDifferent;
	public float positionOfBagroundY;
	public float distanceBetweenBagrounds;
	public Transform exampleOfInstantiateUnitGround;
	public Transform endBagroundPrefab;
	public Transform[] prefabOfUnitsGround;

	private float distance;
	private float finalPosition;
	[HideInInspector]
	public float[] distances;
	[HideInInspector]
	public int k;
	private bool stop;
	private GameObject player;
	private float initialPosition;
	private float diff;
	private float newPositionOfClone;
	private bool check4;
	private int randomBaground;
	private int[] prefabs;
	private int i;
	private bool checkEndScene;

	[HideInInspector]
	public bool detectSamePosition = false;
	[HideInInspector]
	public bool check;

	private bool detectSameBack = true;
	
	void Start () 
	{
		player = GameObject.FindWithTag("Player");
		initialPosition = 0;
		newPositionOfClone = exampleOfInstantiateUnitGround.position.x;

		distances = new float[numberOfRandomEnemies];
		// Remembers each non-zero background pick once, for up to 100 prefabs.
		prefabs = new int[100];

		if(enableEnemyGeneration == true)
		{
			while(k < numberOfRandomEnemies)
			{
				while(!stop)
				{  
					distance = Random.Range(0, distanceOfScene); 
					if(distance > minDistance)
					{
						// Slots fill in order, so the first zero ends the scan. A pick within
						// minDistance of any earlier one forces a redraw: with minDistance 3 and
						// an earlier 20, a pick of 22 fails because 17 < 20 < 25.
						for(int i = 0; i < distances.Length; i++)
						{
							if(distances[i] != 0)
							{
								if(distance - minDistance < distances[i] && distance + minDistance > distances[i])
								{
									detectSamePosition = true;
									break;
								}  
								else detectSamePosition = false;

							}
							else break;
						}
					}
					if(detectSamePosition == false && distance > minDistance)
					{
						stop = true;
					}
					else{ stop = false;}
				}
				distances[k] = distance;

				Instantiate(prefabsTypeOfEnemy[Random.Range(0, prefabsTypeOfEnemy.Length)],
				                                         new Vector3(transform.position.x + distance,
				            transform.position.y, 0), Quaternion.identity);


				detectSamePosition = false;
				stop = false;
				k++;
			}
		}
		// Update's background branch needs this flag false. It holds once the loop has finished,
		// or when generation was off from the start.
		if(k >= numberOfRandomEnemies)enableEnemyGeneration = false;
	}

	void Update()
	{
		if(enableBagroundGenerator == true && enableEnemyGeneration == false)
		{
		     diff = player.transform.position.x - initialPosition;
			// Runs once per frame while the last piece is short of the threshold, so the strip is
			// built over consecutive frames. For example, with a threshold of 150, a spacing of 40
			// and a start of 0, pieces go at 40, 80, 120 and 160, and the end piece then goes at
			// 200.
			if(newPositionOfClone < distanceOfScene - 50)
			{
				initialPosition = initialPosition + 46;
				if(check4 == false && isFirstBagroundDifferent == true)
				{
					newPositionOfClone = newPositionOfClone + 46.41f;
					check4 = true;
				}
				else newPositionOfClone = newPositionOfClone + distanceBetweenBagrounds;

				if(enableRandomBaground == true)
				{
					while(detectSameBack == true)
					{
						// Draws of 0 to 4 out of 0 to 9 give prefab 0, about half the time; the
						// rest draw from index 1 upward.
						randomBaground = Random.Range(0, 10);
						if(randomBaground < 5) 
						{
							randomBaground = 0;
						}
						else
						{
							randomBaground = Random.Range(1, prefabOfUnitsGround.Length);
						}


						// Prefab 0 never enters the history, so it always passes; a non-zero pick
						// already recorded sets detectSameBack and repeats the draw.
						for(int j = 0; j < prefabs.Length; j++)
						{
							if(prefabs[j] != 0 && prefabs[j] == randomBaground)
							{
								detectSameBack = true;
								break;
							}  
							detectSameBack = false;
						}

						// Only a new non-zero pick is recorded; prefab 0 and rejected repeats
						// leave the history as it is.
						if(detectSameBack == false && randomBaground != 0)
						{
							prefabs[i] = randomBaground;
							i++;
						}

					}

						
				}
				else randomBaground = Random.Range(0, prefabOfUnitsGround.Length);
				

			


				Instantiate(prefabOfUnitsGround[randomBaground],
				                                                           new Vector3(newPositionOfClone, 
				    positionOfBagroundY, 0), Quaternion.identity);

				// Re-arms the search loop for the next piece.
				detectSameBack = true;
			}
			

			// checkEndScene allows a single end piece, placed one spacing past the last piece.
			if(newPositionOfClone > (distanceOfScene - 50) && checkEndScene != true)
			{
				Instantiate(endBagroundPrefab,
				                                                  new Vector3(newPositionOfClone + distanceBetweenBagrounds, 
				    positionOfBagroundY, 0), Quaternion.identity);
				checkEndScene = true;
			}
		}
	   
	}
	
}
