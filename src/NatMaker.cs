/*
 * On Start, instantiates each prefab at this object's position only when the scene has no object
 * tagged "IOSNat" or "TwinGC" respectively; an object already tagged that way is left as is.
 */
using UnityEngine;

public class NatMaker : MonoBehaviour {

	public GameObject prefab;
	public GameObject nat;

    public GameObject tgcprefab;
    public GameObject tgc;

	// Use this for initialization
	void Start () {
		nat = GameObject.FindWithTag("IOSNat");
		if (!nat)
		{
			Instantiate(prefab, transform.position, Quaternion.identity);
		}

        tgc = GameObject.FindWithTag("TwinGC");
		if (!tgc)
		{
			Instantiate(tgcprefab, transform.position, Quaternion.identity);
		}
	}

    // Update is called once per frame
    void Update () {
		
	}
}
