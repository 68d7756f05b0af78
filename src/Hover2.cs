/*
 * Moves the second character: it always falls and rises while any touch is on the right half of
 * the screen. It ends the round when it hits a gate, and its sprite is chosen from the sprite2
 * index on Options.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Hover2 : MonoBehaviour
{
    public Game game;
    public GameObject prefab;
    public int touchright;
    public bool touch;
	public Sprite[] sprites;
	public Options opt;
    public SpriteRenderer spriteRen;

    /// <summary>
    /// A gate hit spawns prefab at the character, offset 0.1 along negative z, and sets finished
    /// for Game to handle.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D coll)
    {
        if (coll.gameObject.CompareTag("Gate")) {
            Debug.Log("poo");
            Instantiate(prefab, 
                new Vector3(this.transform.position.x,
                            this.transform.position.y,
                            this.transform.position.z - 0.1f), Quaternion.identity);
            game.finished = true;
        }
    }

	private void Start () {
        touch = false;
		if (!opt) {
			opt = GameObject.FindWithTag("Options").GetComponent<Options>();
		}
		spriteRen.sprite = sprites[opt.sprite2];
	}
	
	/// <summary>
	/// The fall of 1.5 and the rise of 3 are both applied while touched, giving a net 1.5 units per
	/// second upward.
	/// </summary>
	private void FixedUpdate () {
		if (!game.finished) {
            if (transform.position.y > -1.8f) {
                transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
            }
            touch = false;
            for (int i = 0; i < Input.touchCount; i++) {
                if (Input.GetTouch(i).position.x > Screen.width/2) {
                    touch = true;
                }
            }

            if (touch) {
                if (transform.position.y < 1.6f) {
                    transform.Translate(Vector3.up * Time.deltaTime * 3f);
                }
            }
		}
    }
}
