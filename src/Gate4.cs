/*
 * Moves one obstacle gate left and respawns it with a random height kept clear of othergate. Its
 * spawn window is the last in the shared Game.time1 cycle, starting 4.2 seconds in. It adds one to
 * Game.gates on the first Leader entry after each respawn. It also shows a star sprite while the
 * gate count is at 18 or 19.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gate4 : MonoBehaviour
{
    public Game game;
	public bool done;
    public bool gatedone;
	public GameObject othergate;
    public SpriteRenderer star;
	public float num2;
	public float numdif;
	public float speed = 3.0f;
	public float pos = 6.0f;

    private void OnTriggerEnter2D(Collider2D coll)
    {
        if (coll.gameObject.CompareTag("Leader")) {
            if (!gatedone) {
                game.gates += 1;
                gatedone = true;
            }    
        }
    }

	private void Start () {
        done = false;
        gatedone = false;
		numdif = 0.7f;
        star.enabled = false;
		pos = 6.0f;
	}

	public void Restart1 () {
		done = false;
		gatedone = false;
		numdif = 0.7f;
        star.enabled = false;
		pos = 6.0f;
	}
	
	private void FixedUpdate () {

        // The star is checked every physics step, even after the round has finished.
        if (game.gates > 17 && game.gates < 20) {
            star.enabled = true;
        }
        else {
            star.enabled = false;
        }

		if (!game.finished) {
        transform.Translate(Vector3.left * Time.deltaTime * speed);

		// Spawns once between 4.2 and 4.7. A random height is kept only if it differs from
		// othergate's height by more than numdif, and is shifted by numdif otherwise.
		if (game.time1 > 4.2 && game.time1 < 4.7 && !done) {
		    float num1 = UnityEngine.Random.Range(-0.9f, 0.9f);
		    if (othergate.transform.position.y > num1) {
                if (othergate.transform.position.y - num1 > numdif) {
                    num2 = num1;
		        }
                else if (num1 > -numdif + 0.1) {
                    num2 = num1 - numdif;
		        }
                else {
                    num2 = othergate.transform.position.y + numdif;
                }
	        }
	        else {
                if (num1 - othergate.transform.position.y > numdif) {
                    num2 = num1;
                }
                else if (othergate.transform.position.y > -numdif + 0.1) {
                    num2 = othergate.transform.position.y - numdif ;
                }
                else {
                    num2 = num1 + numdif;
                }
			}
			this.transform.position = new Vector3(pos,num2,0.0f);
		    done = true;
            gatedone = false;
		}

		// Rearms between 1 and 1.5 in the next cycle, well before its own window opens again.
		if (game.time1 > 1f && game.time1 < 1.5) {
		    done = false;
		}
		}

	}
}
