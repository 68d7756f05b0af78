/*
 * Moves the first character vertically from touch input and ends the round when it hits a gate. In
 * the scene at build index 1, any touch lifts it and no touch lowers it. In the scene at build
 * index 2, only touches on the left half of the screen lift it. Its sprite is chosen from the
 * sprite1 index on Options.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Hover : MonoBehaviour
{
    public Game game;
    public GameObject prefab;
    public int touchleft;
    public bool touch;
	public Sprite[] sprites;
	public Options opt;
    public SpriteRenderer spriteRen;

    /// <summary>
    /// A gate hit spawns prefab at the character, offset 0.1 along negative z, and sets finished,
    /// which Game.Update picks up.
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
		// Falls back to the object tagged Options when no reference is assigned.
		if (!opt) {
			opt = GameObject.FindWithTag("Options").GetComponent<Options>();
		}
		spriteRen.sprite = sprites[opt.sprite1];
	}
	
	private void FixedUpdate () {
		if (!game.finished) {
            if (SceneManager.GetActiveScene() == SceneManager.GetSceneByBuildIndex(1)) {
                if (Input.touchCount > 0) {
                    // The bounds are checked before each move, so the height can pass 1.6 or -1.8
                    // by at most one step.
                    if (transform.position.y < 1.6f) {
                        transform.Translate(Vector3.up * Time.deltaTime * 1.5f);
                    }
                }
                else {
                    if (transform.position.y > -1.8f) {
                        transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
                    }
                }
            }

            // Here the fall is always applied and the rise is added on top, so a left-half touch
            // gives a net 1.5 units per second upward and no touch gives 1.5 down.
            if (SceneManager.GetActiveScene() == SceneManager.GetSceneByBuildIndex(2)) {
                if (transform.position.y > -1.8f) {
                   transform.Translate(Vector3.down * Time.deltaTime * 1.5f);
                }
                touch = false;
                for (int i = 0; i < Input.touchCount; i++) {
                    if (Input.GetTouch(i).position.x < Screen.width/2) {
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


}
