/*
 * Keeps a few values and can move its object to x 30 and z 0 without changing its height.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class InvisScript : MonoBehaviour
{
    private bool done1;
    public GameObject[] children1;
    public BoxCollider2D coll1;
    public float time1;

    private void Start()
    {
        done1 = false;
        time1 = 0.0f;
    }

	private void Update()
	{
	}

    public void DoThing () {
        // x 30 is the same parking position Game uses for the gates when a round restarts.
        this.transform.position = new Vector3(30f,this.transform.position.y,0f);
    }
}
