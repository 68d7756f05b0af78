using UnityEngine;

/// <summary>
/// DontDestroyOnLoad keeps this object alive when scenes change.
/// </summary>
public class Stuff : MonoBehaviour
{
    public bool stuff1;

    // Start is called before the first frame update
    void Start()
    {
        DontDestroyOnLoad(this.gameObject);
    }

    // Update is called once per frame
    void Update()
    {

    }
}
