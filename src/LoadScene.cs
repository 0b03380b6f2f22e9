/*
 * After 0.75 seconds in the scene, hides the transition object and loads scene nextSceneNumber
 * once.
 */
using UnityEngine;

public class LoadScene : MonoBehaviour {

	public int nextSceneNumber;
	public GameObject transition;

	private float time;
	private bool check;
	
	void Start () 
	{
		time = Time.time + .75f;
	}
	
	void Update () 
	{
		if(time < Time.time && check == false)
		{
			transition.SetActive(false);
			Application.LoadLevel(nextSceneNumber);
			check = true;
		}
	}
}
