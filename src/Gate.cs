/*
 * Moves one obstacle gate left at a constant speed and respawns it once per cycle of Game.time1.
 * It reappears at x pos with a random height kept clear of othergate. After each respawn it adds
 * one to Game.gates the first time a Leader-tagged collider enters it. All movement stops while
 * Game.finished is true.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Gate : MonoBehaviour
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

		// Example: with othergate at 0.5 and num1 at 0.2, the gap of 0.3 is not above numdif, and
		// 0.2 is above -0.6, so num2 becomes -0.5.
		if (game.time1 > 0.0f && game.time1 < 0.5f && !done) {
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

		// Rearms the spawn between 2.0 and 2.5, clear of its 0 to 0.5 window, so the gate respawns
		// once per 5.6-second cycle.
		if (game.time1 > 2.0f && game.time1 < 2.5f) {
		    done = false;
		}
		}

	}
}
