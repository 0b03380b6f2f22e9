/*
 * When the GameManager reports no open trunks left and the player is inside this trigger, shows
 * the saving image, stores saveScene as open, and loads scene nextSceneNumber 0.45 seconds later.
 */
using UnityEngine;

public class NextScene : MonoBehaviour 
{
	
	public int nextSceneNumber;
	public string saveScene;                          // the level that this exit leads to, "scene1".."scene5", saved as "open"
	public GameObject savingImage;

	private float time;
	private bool checkTrigger;
	private GameObject gameManager;
	private bool check;
	
	void Start () 
	{
		gameManager = GameObject.FindWithTag("GameManager");
	}
	
	void Update () 
	{
		if(gameManager.GetComponent<GameManager>().numberOfOpenTrunks <= 0)           //load new scene when all trunks will get
		{
			if(checkTrigger == true && check == false)
			{
				savingImage.SetActive(true);
				PlayerPrefs.SetString(saveScene, "open");
				PlayerPrefs.Save();
				time = Time.time + .45f;
				check = true;
			}
			// check limits saving to a single pass, and once it is set the load no longer depends
			// on the player staying inside the trigger.
			if(time < Time.time && check == true)
			{
				Application.LoadLevel(nextSceneNumber);
			}
		}
	}

	void OnTriggerEnter2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")checkTrigger = true;
	}
	void OnTriggerExit2D(Collider2D other)
	{
		if(other.gameObject.tag == "Player")checkTrigger = false;
	}
}
