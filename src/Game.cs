/*
 * Runs one round of the gate game and its end-of-round screen. Start reads settings from the
 * object tagged Options and from saved PlayerPrefs values. Update keeps a 5.6-second cycle clock
 * that the four gate scripts read to decide when to respawn. Once a character collision sets
 * finished, Update works out the credits, counts toward an ad and then shows the end buttons. The
 * button handlers either save and restart in place through RestartGame, save and load scene 4, or
 * continue the same round after an ad bonus through Replayed followed by ReplayedPressed.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class Game : MonoBehaviour
{
    public GUIStyle style;
    public GUIStyle style2;
    public bool finished;
    /// <summary>
    /// Cycle clock in scaled seconds that wraps to 0 at 5.6; each gate script respawns in its own
    /// half-second window of it, and the windows start 1.4 apart.
    /// </summary>
    public float time1;
    /// <summary>
    /// Gates passed this round; each gate script adds one when a Leader-tagged collider enters it.
    /// </summary>
    public int gates;
    public GameObject options;
    public Options script;
    public GameObject[] panel1s;
    public GameObject[] panel2s;
    /// <summary>
    /// done1 and done2 mark the narrowing at 10 and 20 gates, done3 the one-time finish work and
    /// done4 the showing of the end buttons; RestartGame clears all four.
    /// </summary>
    public bool done1;
    public bool done2;
    public bool done3;
    public bool done4;
    public Texture line;
    public GameObject retryButton;
    public GameObject backButton;
    public GameObject doAdButton1;
    public GameObject ReplayedButton1;
    public GameObject shareButton;
    public Text gatesNum;
    public ParticleSystem[] parts;
    public TwinUMGameMan twingc;
    public Text credstring;
    public Text goesText;
    public Text highscorebit;
    public Text totalcred;
    private int credvar;
    private bool enabled1;
    /// <summary>
    /// Credit multiplier read from the CredMulti key; PlayerPrefs.GetInt gives 0 for a missing key,
    /// which makes every payout 0.
    /// </summary>
    private int credtimes;
    private int highscorevar;
    private int highscorevar1;
    private int highscorevar2;
    private string bonusstring;
    /// <summary>
    /// Remaining rounds that pay triple; Replayed sets it to 10, and Retry and Back store it less
    /// one.
    /// </summary>
    private int credbonusmulttimes;
    private int totalcrednum;
    private int timesplayed;
    private bool replayed;
    public Ad5 ad51;
    public GameObject[] gateobs;
    /// <summary>
    /// Delay before the end buttons appear; it is set to 5 when an ad is shown.
    /// </summary>
    private float waittime1;
    public Gate gateobj1;
    public Gate2 gateobj2;
    public Gate3 gateobj3;
    public Gate4 gateobj4;
    public GameObject hover1;
    public GameObject hover2;
    public Hover hover12;
    public Hover2 hover22;
    public StandaloneInputModule inputmod;
    /// <summary>
    /// Best gate count seen by RetryButton and BackButton in this instance, which is what DoCredits
    /// receives.
    /// </summary>
    int thistimehighscore;
    /// <summary>
    /// A number from 1 to 4 for the speed and level combination, passed to DoCredits; it stays 0
    /// when level is neither 1 nor 2.
    /// </summary>
    int levelnum;
    public Share share;
    public string highscorestring = string.Empty;

    private void Start()
    {
        twingc = GameObject.FindWithTag("TwinGC").GetComponent<TwinUMGameMan>();
        // UI input stays off during play and is switched on only when the round finishes.
        inputmod.enabled = false;
		finished = false;
		done1 = false;
		done2 = false;
		done3 = false;
		done4 = false;
		gates = 0;
		time1 = 0;
		options = GameObject.FindWithTag("Options");
		script = options.GetComponent<Options>();


        credstring.text = string.Empty;
        credvar = 0;
        waittime1 = 0f;

        // Fast mode speeds up everything driven by Time.deltaTime, including the end-screen delay,
        // by a factor of 1.8.
        if (!script.speed) {
            Time.timeScale = 1.0f;
        } else {
            Time.timeScale = 1.8f;
        }

        if (script.sparkles) {
            enabled1 = true;
        } else {
            enabled1 = false;
        }

        // Picks the saved high-score slot: level 1 or 2 crossed with normal or fast speed gives
        // high1 to high4, and levelnum takes the same index. For example, fast speed on level 2
        // reads high4 and sets levelnum to 4.
        if (!script.speed && script.level == 1) {
            highscorevar = script.high1;
            levelnum = 1;
            share.chars = "1 Character";
            share.speed = "Normal Speed";
        }
        else if (script.speed && script.level == 1) {
            highscorevar = script.high2;
            levelnum = 2;
            share.chars = "1 Character";
            share.speed = "Fast Speed";
        }
        else if (!script.speed && script.level == 2) {
            highscorevar = script.high3;
            levelnum = 3;
            share.chars = "2 Characters";
            share.speed = "Normal Speed";
        }
        else if (script.speed && script.level == 2) {
            highscorevar = script.high4;
            levelnum = 4;
            share.chars = "2 Characters";
            share.speed = "Fast Speed";
        }

        // Missing keys read as 0, so a first run starts with no multiplier, no bonus goes and no
        // credits.
        credtimes = PlayerPrefs.GetInt("CredMulti");
        credbonusmulttimes = PlayerPrefs.GetInt("CredBonusMultiTimes");
        bonusstring = string.Empty;
        replayed = false;
        totalcrednum = PlayerPrefs.GetInt("CreditNumVar");
        goesText.text = "Ad Bonus: " + credbonusmulttimes + " more goes";
        highscorestring = string.Empty;
        highscorebit.text = highscorestring;
        totalcred.text = "Credits: " + totalcrednum;
        timesplayed = PlayerPrefs.GetInt("TimesPlayed");

        // The emission module is a handle onto the particle system, so setting enabled on the
        // local copy still changes the system.
        foreach (ParticleSystem part in parts) {
            var emission = part.emission;
            emission.enabled = enabled1;
        }

    }

    private void Update()
    {
        gatesNum.text = gates.ToString();

        script.gamedone = finished;
        script.score = gates;

        if (!finished) {
            // The clock advances only while the round is running, so after a finish it stays
            // frozen where it stopped.
            time1 += Time.deltaTime;

            // Narrowing happens only in the scene at build index 1. RestartGame places the panels
            // at local y 4.7 and -4.7; at 10 gates each set moves 0.1 toward the middle, and again
            // at 20, so the opening shrinks by 0.2 each time.
            if (SceneManager.GetActiveScene() == SceneManager.GetSceneByBuildIndex(1)) {
                if (gates == 10 && !done1) {
                    foreach (GameObject p1 in panel1s) {
                        p1.transform.position = new Vector3 (p1.transform.position.x, p1.transform.position.y - 0.1f, p1.transform.position.z);
                    }
                    foreach (GameObject p2 in panel2s) {
                        p2.transform.position = new Vector3 (p2.transform.position.x, p2.transform.position.y + 0.1f, p2.transform.position.z);
                    }
                    done1 = true;
                }

                if (gates == 20 && !done2) {
                    foreach (GameObject p1 in panel1s) {
                        p1.transform.position = new Vector3 (p1.transform.position.x, p1.transform.position.y - 0.1f, p1.transform.position.z);
                    }
                    foreach (GameObject p2 in panel2s) {
                        p2.transform.position = new Vector3 (p2.transform.position.x, p2.transform.position.y + 0.1f, p2.transform.position.z);
                    }
                    done2 = true;
                }
            }
        }

        if (time1 >= 5.6f) {
            time1 = 0;
        }

        if (finished) {
            // Guarded by done3 so it runs once per finish: it enables UI input, stops the
            // particles, fixes the payout and advances the ad counter.
            if (!done3) {
                inputmod.enabled = true;
                done3 = true;

                enabled1 = false;
                foreach (ParticleSystem part in parts) {
                    var emission = part.emission;
                    emission.enabled = enabled1;
                }

                if (credbonusmulttimes > 0) {
                    // Example: 12 gates with a multiplier of 2 pay 24 credits, or 72 while bonus
                    // goes remain.
                    credvar = gates * credtimes * 3;
                } else {
                    credvar = gates * credtimes;
                }

                // AdTimes counts finishes. The first finish stores 1, and finishes two to nine
                // raise it to 9. The tenth finish sees 9, shows the ad, sets a 5-second wait and
                // stores 0, so every tenth finish after that shows an ad too.
                if (PlayerPrefs.HasKey ("AdTimes")) {
                    int temp1 = PlayerPrefs.GetInt("AdTimes");
                    if (temp1 >= 9) {
                        waittime1 = 5.0f;
                        ad51.Show5Ad();
                        PlayerPrefs.SetInt("AdTimes",0);
                    } else {
                        PlayerPrefs.SetInt("AdTimes",temp1 + 1);
                    }
                } else {
                    PlayerPrefs.SetInt("AdTimes",1);
                }

            }

            // These texts are rebuilt on every finished frame, so they follow any change to gates
            // or credbonusmulttimes.
            if (credbonusmulttimes > 0) {
                bonusstring = " * ( 3 * Ad Multiplier)";
            } else {
                bonusstring = string.Empty;
            }

            // highscorevar is the running best for the active slot; only RetryButton writes it
            // back to Options.
            if (gates > highscorevar) {
                highscorevar = gates;
            }

            highscorestring = "High Score: " + highscorevar;
            highscorebit.text = highscorestring;
            credstring.text = "(" + gates + " Gates passed) * (" + credtimes + 
                              " * Credit Multiplier)" + bonusstring + 
                              " = " + credvar + " Credits";
            // The buttons appear once waittime1 has run down. The ad offer stays hidden after a
            // replay, so a round gets at most one bonus.
            if (waittime1 > 0.0f) {
                waittime1 -= Time.deltaTime;
            }
            else if (!done4) {
                if (!replayed) {
                    doAdButton1.SetActive(true);
                }
                retryButton.SetActive(true);
                backButton.SetActive(true);
                shareButton.SetActive(true);
                done4 = true;
            }
        }
    }

    /// <summary>
    /// Adds credvar to the stored CreditNumVar, saves one bonus go fewer, and raises the Options
    /// high score for the active slot. It then resets the scene through RestartGame. These
    /// PlayerPrefs writes must come first, because RestartGame reloads credits and bonus goes from
    /// PlayerPrefs for display.
    /// </summary>
    public void RetryButton() {
        if (gates > thistimehighscore) {
            thistimehighscore = gates;
        }
        totalcrednum += credvar;
        if (PlayerPrefs.HasKey ("CreditNumVar")) {
            int temp1 = PlayerPrefs.GetInt("CreditNumVar");
            PlayerPrefs.SetInt ("CreditNumVar",temp1 + credvar);
        } else {
            PlayerPrefs.SetInt ("CreditNumVar",credvar);
        }

        if (credbonusmulttimes > 0) {
            PlayerPrefs.SetInt ("CredBonusMultiTimes",credbonusmulttimes - 1);
        }

        // The play count is capped at 50.
        if (timesplayed < 50) {
            timesplayed += 1;
        }

        if (!script.speed && script.level == 1) {
            if (highscorevar > script.high1) {
                script.high1 = highscorevar;
            }
        }
        else if (script.speed && script.level == 1) {
            if (highscorevar > script.high2) {
                script.high2 = highscorevar;
            }
        }
        else if (!script.speed && script.level == 2) {
            if (highscorevar > script.high3) {
                script.high3 = highscorevar;
            }
        }
        else if (script.speed && script.level == 2) {
            if (highscorevar > script.high4) {
                script.high4 = highscorevar;
            }
        }
        gates = 0;
        script.score = 0;
        Debug.Log("Retry");
        RestartGame();
    }

    /// <summary>
    /// Saves before loading scene 4. The credit total read at Start plus credvar is stored as
    /// CreditNumVar, bonus goes are stored less one, and the capped play count is stored. DoCredits
    /// receives the best gate count and the 1-to-4 slot number.
    /// </summary>
    public void BackButton() {
        if (gates > thistimehighscore) {
            thistimehighscore = gates;
        }

        twingc.DoCredits(thistimehighscore, levelnum);
        totalcrednum += credvar;
        PlayerPrefs.SetInt ("CreditNumVar",totalcrednum);
        if (credbonusmulttimes > 0) {
            PlayerPrefs.SetInt ("CredBonusMultiTimes",credbonusmulttimes - 1);
        }
        if (timesplayed < 50) {
            timesplayed += 1;
        }

        PlayerPrefs.SetInt ("TimesPlayed",timesplayed);
        gates = 0;
        script.score = 0;
        Debug.Log("Back to Menu");
        SceneManager.LoadScene(4);
    }

    /// <summary>
    /// Grants 10 triple-payout goes and prepares to continue the same round. gates keeps its value,
    /// all four gates are parked at x 30 and rearmed, and ReplayedButton1 is shown so that pressing
    /// it calls ReplayedPressed.
    /// </summary>
    public void Replayed() {
        credbonusmulttimes = 10;
        goesText.text = "Ad Bonus: " + credbonusmulttimes + " more goes";
        replayed = true;
        retryButton.SetActive(false);
        backButton.SetActive(false);
        doAdButton1.SetActive(false);
        shareButton.SetActive(false);
        ReplayedButton1.SetActive(true);

        highscorestring = string.Empty;

        gateobj1.gameObject.transform.position = new Vector3(30f,gateobj1.gameObject.transform.position.y,0f);
        gateobj2.gameObject.transform.position = new Vector3(30f,gateobj2.gameObject.transform.position.y,0f);
        gateobj3.gameObject.transform.position = new Vector3(30f,gateobj3.gameObject.transform.position.y,0f);
        gateobj4.gameObject.transform.position = new Vector3(30f,gateobj4.gameObject.transform.position.y,0f);
        gateobj1.done = false;
        gateobj2.done = false;
        gateobj3.done = false;
        gateobj4.done = false;
        // Sets the clock so the gate next in the cycle spawns first. For example, 6 gates leave a
        // remainder of 2, so time1 becomes 2.8 and Gate3's window, which opens above 2.8, starts
        // on the next tick.
        int div1 = Mathf.FloorToInt(gates / 4);
        int rem1 = gates - (div1 * 4);

        if (rem1 == 0) {
            time1 = 0f;
        }
        else if (rem1 == 1) {
            time1 = 1.4f;
        }
        else if (rem1 == 2) {
            time1 = 2.8f;
        }
        else if (rem1 == 3) {
            time1 = 4.2f;
        }

        if (hover1) {
            hover1.gameObject.transform.rotation = Quaternion.identity;
        }
        if (hover2) {
            hover2.gameObject.transform.rotation = Quaternion.identity;
        }
    }

    /// <summary>
    /// Resumes play. Clearing finished restarts the clock and gate movement. Clearing done3 and
    /// done4 lets the next finish recompute credvar, now tripled, and show the buttons again.
    /// </summary>
    public void ReplayedPressed() {
        ReplayedButton1.SetActive(false);

        if (script.sparkles) {
            enabled1 = true;
        } else {
            enabled1 = false;
        }

        foreach (ParticleSystem part in parts) {
            var emission = part.emission;
            emission.enabled = enabled1;
        }

        inputmod.enabled = false;

        finished = false;
        done4 = false;
        done3 = false;
        Debug.Log("Replayed");
    }

    /// <summary>
    /// Resets a round in place without reloading the scene: clock, payout, time scale, particles,
    /// panel heights, gate positions, character poses, touch flags, end buttons and all flags.
    /// Bonus goes and credits are reread from PlayerPrefs, so callers must save them first.
    /// </summary>
    public void RestartGame () {
        gates = 0;
        time1 = 0;
        inputmod.enabled = false;

        credstring.text = string.Empty;
        credvar = 0;
        waittime1 = 0f;

        if (!script.speed) {
            Time.timeScale = 1.0f;
        } else {
            Time.timeScale = 1.8f;
        }

        if (script.sparkles) {
            enabled1 = true;
        } else {
            enabled1 = false;
        }

        credbonusmulttimes = PlayerPrefs.GetInt("CredBonusMultiTimes");
        bonusstring = string.Empty;
        replayed = false;
        totalcrednum = PlayerPrefs.GetInt("CreditNumVar");
        goesText.text = "Ad Bonus: " + credbonusmulttimes + " more goes";
        totalcred.text = "Credits: " + totalcrednum;
        highscorestring = string.Empty;
        highscorebit.text = highscorestring;

        if (script.sparkles) {
            enabled1 = true;
        } else {
            enabled1 = false;
        }

        foreach (ParticleSystem part in parts) {
            var emission = part.emission;
            emission.enabled = enabled1;
        }

        foreach (GameObject p1 in panel1s) {
            p1.transform.localPosition = new Vector3 (p1.transform.localPosition.x, 4.7f, p1.transform.localPosition.z);
        }

        foreach (GameObject p2 in panel2s) {
            p2.transform.localPosition = new Vector3 (p2.transform.localPosition.x, -4.7f, p2.transform.localPosition.z);
        }

        gateobj1.gameObject.transform.position = new Vector3(30f,gateobj1.gameObject.transform.position.y,0f);
        gateobj2.gameObject.transform.position = new Vector3(30f,gateobj2.gameObject.transform.position.y,0f);
        gateobj3.gameObject.transform.position = new Vector3(30f,gateobj3.gameObject.transform.position.y,0f);
        gateobj4.gameObject.transform.position = new Vector3(30f,gateobj4.gameObject.transform.position.y,0f);
        gateobj1.done = false;
        gateobj2.done = false;
        gateobj3.done = false;
        gateobj4.done = false;

        // Each character is reset only when its reference is assigned.
        if (hover1) {
            hover1.gameObject.transform.rotation = Quaternion.identity;
            hover1.gameObject.transform.position = new Vector3(-1.98963f,0f,0f);
            if (hover12) {
                hover12.touch = false;
            }
        }
        if (hover2) {
            hover2.gameObject.transform.rotation = Quaternion.identity;
            hover2.gameObject.transform.position = new Vector3(-0.94543f,0f,0f);
            if (hover22) {
                hover22.touch = false;
            }
        }

        retryButton.SetActive(false);
        backButton.SetActive(false);
        doAdButton1.SetActive(false);
        shareButton.SetActive(false);


        finished = false;
		done1 = false;
		done2 = false;
		done3 = false;
		done4 = false;
    }
}
