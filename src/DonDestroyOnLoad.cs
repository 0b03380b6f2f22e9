using UnityEngine;

public class DonDestroyOnLoad : MonoBehaviour
{
    // Update is called once per frame
    void Update()
    {
        // Runs each frame; the first call already keeps the object across scene loads.
        DontDestroyOnLoad(this.gameObject);
    }
}
