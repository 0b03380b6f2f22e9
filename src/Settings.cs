/*
 * Applies saved volumes at scene start: "Music Volume" goes to the AudioSource of every object
 * tagged Music, and "Sounds Volume" goes to the GameManager's AudioSource.
 */
using UnityEngine;

public class Settings : MonoBehaviour
{

    GameObject[] musics;
    GameObject gameManager;
    // Start is called before the first frame update
    void Start()
    {
        musics = GameObject.FindGameObjectsWithTag("Music");
        gameManager = GameObject.FindWithTag("GameManager");
        foreach (GameObject music in musics)
        {
            music.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Music Volume");
        }
        gameManager.gameObject.GetComponent<AudioSource>().volume = PlayerPrefs.GetFloat("Sounds Volume");
    }


}
