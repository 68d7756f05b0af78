using UnityEngine;
using UnityEngine.UI;
#if UNITY_IOS 
using EM_GC_RP;
using EasyMobile;
#endif

public class Options : MonoBehaviour {
	
	public bool block;

    public bool speed;

    public int level;

    public int score;

    public int creditTimes;

    public int credits;
    
    public int sprite1;

    public int sprite2;
    
    public bool gamedone;

	public bool sparkles;

	public int high1;
	public int high2;
	public int high3;
	public int high4;

    // Use this for initialization
    void Start () {
        level = 1;
		block = true;
		speed = false;
		sparkles = false;
		DontDestroyOnLoad(gameObject);
	}

    // Update is called once per frame
    void Update () {
		
    }
}
