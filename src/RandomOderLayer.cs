using UnityEngine;

public class RandomOderLayer : MonoBehaviour
{
    public SpriteRenderer ground;
    int randomNumber;

    // Start is called before the first frame update
    void Start()
    {



        randomNumber = Random.Range(0, 10000);
        this.gameObject.GetComponent<SpriteRenderer>().sortingOrder = -randomNumber;
        // Ground sits one step above this sprite, so it always draws just in front of it whatever
        // the random order.
        ground.sortingOrder = -randomNumber + 1;
    }
}
