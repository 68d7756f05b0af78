/*
 * Moves one obstacle gate left and respawns it with a random height kept clear of othergate. Its
 * spawn window opens 1.4 seconds after Gate's in the shared Game.time1 cycle. It adds one to
 * Game.gates on the first Leader entry after each respawn. It also shows a star sprite while the
 * gate count approaches certain marks.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gate2 : MonoBehaviour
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

        // The star shows at 8 or 9 gates and at 28 or 29 gates, and is checked even while the
        // round is finished.
        if ((game.gates > 7 && game.gates < 10) || (game.gates > 27 && game.gates < 30)) {
            star.enabled = true;
        }
        else {
            star.enabled = false;
        }

		if (!game.finished) {
        transform.Translate(Vector3.left * Time.deltaTime * speed);

		// Respawns once between 1.4 and 1.9. If num1 differs from othergate's height by more than
		// numdif it is kept; otherwise it is shifted by numdif. Example: othergate at -0.3 and
		// num1 at -0.7 differ by 0.4, and -0.7 is not above -0.6, so num2 becomes 0.4.
		if (game.time1 > 1.4f && game.time1 < 1.9f && !done) {
		    float num1 = UnityEngine.Random.Range(-0.9f, 0.9f);
		    if (othergate.transform.position.y > num1) {
                if (othergate.transform.position.y - num1 > numdif) {
                    num2 = num1;
		        }
                else if (num1 > -numdif + 0.1f) {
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
                else if (othergate.transform.position.y > -numdif + 0.1f) {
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

		// Rearms between 3.0 and 3.5, after this cycle's spawn window has closed.
		if (game.time1 > 3.0f && game.time1 < 3.5f) {
		    done = false;
		}
		}

	}
}
