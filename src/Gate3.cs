/*
 * Moves one obstacle gate left and respawns it with a random height kept clear of othergate. Its
 * spawn window is the third in the shared Game.time1 cycle, starting 2.8 seconds in. It adds one
 * to Game.gates on the first Leader entry after each respawn.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gate3 : MonoBehaviour
{
    public Game game;
	public bool done;
    public bool gatedone;
	public GameObject othergate;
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
		pos = 6.0f;
	}

	public void Restart1 () {
		done = false;
		gatedone = false;
		numdif = 0.7f;
		pos = 6.0f;
	}
	
	private void FixedUpdate () {
		if (!game.finished) {
        transform.Translate(Vector3.left * Time.deltaTime * speed);

		// Spawns once between 2.8 and 3.3. Example: othergate at 0.5 and num1 at -0.8 differ by
		// 1.3, which is more than numdif, so num1 is used as it is.
		if (game.time1 > 2.8 && game.time1 < 3.3 && !done) {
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

		// Rearms when the clock wraps to between 0 and 0.5, so the next spawn comes in the
		// following cycle.
		if (game.time1 > 0.0f && game.time1 < 0.5) {
		    done = false;
		}
		}

	}
}
