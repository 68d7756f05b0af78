using UnityEngine;

public class StuffMaker : MonoBehaviour
{
    public GameObject stuff;
    public GameObject prefab;

    // Start is called before the first frame update
    void Start()
    {
        // Looks up an object tagged "Stuff"; finding none does nothing.
        stuff = GameObject.FindWithTag("Stuff");
        if(!stuff)
        {
        }
    }

    // Update is called once per frame
    void Update()
    {

    }
}
