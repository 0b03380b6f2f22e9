/*
 * Hides the lock overlay of each of five scenes, once at start, when that scene's PlayerPrefs
 * entry reads "open"; any other value leaves the overlay as it was.
 */
using UnityEngine;

public class SavedGames : MonoBehaviour
{
    public GameObject lookedScene1;
    public GameObject lookedScene2;
    public GameObject loockedScene3;
    public GameObject lookedScene4;
    public GameObject lookedScene5;
    // Start is called before the first frame update
    void Start()
    {
        // Each scene is checked on its own, so scenes can be unlocked in any combination, not only
        // in sequence.
        if (PlayerPrefs.GetString("scene1") == "open")
        {
            lookedScene1.SetActive(false);
        }
        if (PlayerPrefs.GetString("scene2") == "open")
        {
            lookedScene2.SetActive(false);
        }
        if (PlayerPrefs.GetString("scene3") == "open")
        {
            loockedScene3.SetActive(false);
        }
        if (PlayerPrefs.GetString("scene4") == "open")
        {
            lookedScene4.SetActive(false);
        }
        if (PlayerPrefs.GetString("scene5") == "open")
        {
            lookedScene5.SetActive(false);
        }
    }
}
