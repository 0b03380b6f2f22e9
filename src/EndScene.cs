using UnityEngine;
using UnityEngine.SceneManagement;

public class EndScene : MonoBehaviour {

	public float time;

	private float timer;

	// Use this for initialization
	void Start () {
		timer = Time.time + time;
	}
	
	// Update is called once per frame
	void Update () {
		// This checks every frame and loads Menu once the delay has passed.
		if (timer < Time.time) {
			Application.LoadLevel("Menu");
		}
	}
}
