/*
 * Persistent game manager that keeps four local best gate counts in PlayerPrefs, reports them to
 * leaderboards and unlocks achievements through EasyMobile GameServices. Awake keeps it across
 * scene loads, and both login outcomes load build index 4, the menu scene. Each time that scene is
 * active, Update runs a one-shot pass guarded by done1. The pass finds the Options and Menu
 * objects, shows the online buttons only if GameServices is initialized, reloads scores, reports
 * those beating high1 to high4 and calls DoAchs. OnLevelWasLoaded requests leaderboard scores
 * whose callback fills high1 to high4, while DoCredits records each finished run.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using EasyMobile;
public class TwinUMGameMan : MonoBehaviour {

    // achievement flags
    bool achy1;
    /// <summary>
    /// Each group of three marks the 10, 20 and 30 gate tiers: 1 to 3 for level 1, 4 to 6 for level
    /// 2, 7 to 9 for levels 3 and 4 without opt.speed, 10 to 12 with it; DoAchs overwrites all
    /// twelve from high1 to high4.
    /// </summary>
    bool achy2;
    bool achy3;

    bool achy4;
    bool achy5;
    bool achy6;

    bool achy7;
    bool achy8;
    bool achy9;

    bool achy10;
    bool achy11;
    bool achy12;

    public Options opt;
    /// <summary>
    /// Best gate counts kept under PlayerPrefs keys highScore1 to highScore4, one per levelnum 1 to
    /// 4; DoCredits raises them and the menu pass reloads them.
    /// </summary>
    int highScore1;
    int highScore2;
    int highScore3;
    int highScore4;

    /// <summary>
    /// Player's scores on leaderboards LB1N, LB1F, LB2N and LB2F in that order, filled by
    /// OnLocalUserScoreLoaded; they stay zero until the first callback arrives.
    /// </summary>
    int high1;
    int high2;
    int high3;
    int high4;

    Menu menuscript;

    /// <summary>
    /// done1 is set once the menu pass has run for the current visit to scene 4 and cleared in any
    /// other scene, so the pass repeats on each return; authed1 gates score reporting and
    /// achievement unlocks.
    /// </summary>
    public bool done1=false;
    public bool authed1=false;

    void Awake()
    {
        // Keeps the manager alive across scene loads so scores and flags persist; the runtime is
        // initialized only when it is not already.
        DontDestroyOnLoad(transform);
        if(!RuntimeManager.IsInitialized())
        {
            RuntimeManager.Init();
        }
    }
    void OnEnable()
    {
        // Subscribed here and removed in OnDisable, so a disabled or destroyed manager receives no
        // login events.
        GameServices.UserLoginSucceeded += OnUserLoginSucceeded;
        GameServices.UserLoginFailed += OnUserLoginFailed;
    }
    void OnDisable()
    {
        GameServices.UserLoginSucceeded -= OnUserLoginSucceeded;
        GameServices.UserLoginFailed -= OnUserLoginFailed;
    }
    void OnUserLoginSucceeded()
    {
        authed1 = true;
        // Either login outcome moves on to the menu scene, so a failed login still lets the game
        // start, only without online features.
        SceneManager.LoadScene (4);
    }
    void OnUserLoginFailed()
    {
        authed1 = false;
        SceneManager.LoadScene (4);
    }
	// Update is called once per frame
	void Update () 
    {
        DontDestroyOnLoad(gameObject);
        if(SceneManager.GetActiveScene() == SceneManager.GetSceneByBuildIndex(4)) // menu scene
        {
            // Options and Menu belong to the menu scene, so the references are looked up again
            // after each return; the lookups expect objects tagged Options and Menu to exist.
            if(!opt)
            {
                opt = GameObject.FindWithTag ("Options").GetComponent<Options>();
            }
            if(!menuscript)
            {
                menuscript = GameObject.FindWithTag ("Menu").GetComponent<Menu>();
            }
            if(!done1)
            {

                // Buttons for leaderboards and achievements show only when GameServices reports it
                // is initialized, and authed1 follows the same check, replacing whatever the login
                // events left.
                if(menuscript)
                {
                    if(GameServices.IsInitialized ())
                    {
                        menuscript.leaderboardsbutton.SetActive (true);
                        menuscript.achievementsbutton.SetActive (true);
                        authed1 = true;
                    }
                    else
                    {
                        menuscript.leaderboardsbutton.SetActive (false);
                        menuscript.achievementsbutton.SetActive (false);
                        authed1 = false;
                    }
                }
                // Keys missing from PlayerPrefs leave the in-memory values unchanged, so a fresh
                // install keeps zero.
                if (PlayerPrefs.HasKey ("highScore1"))
                {
                    highScore1 = PlayerPrefs.GetInt ("highScore1");
                }
                if (PlayerPrefs.HasKey ("highScore2"))
                {
                    highScore2 = PlayerPrefs.GetInt ("highScore2");
                }
                if (PlayerPrefs.HasKey ("highScore3"))
                {
                    highScore3 = PlayerPrefs.GetInt ("highScore3");
                }
                if (PlayerPrefs.HasKey ("highScore4"))
                {
                    highScore4 = PlayerPrefs.GetInt ("highScore4");
                }
                if(authed1 == true)
                {
                    // Reports only scores that beat the leaderboard value: highScore1 25 with
                    // high1 20 is sent to LB1N, 20 against 20 is not. If the leaderboard load has
                    // not finished, high1 to high4 are still zero and every positive score is
                    // sent.
                    if(highScore1>high1)
                    {
                        GameServices.ReportScore(highScore1,"LB1N",null);
                    }
                    if(highScore2>high2)
                    {
                        GameServices.ReportScore(highScore2,"LB1F",null);
                    }
                    if(highScore3>high3)
                    {
                        GameServices.ReportScore(highScore3,"LB2N",null);
                    }
                    if(highScore4>high4)
                    {
                        GameServices.ReportScore(highScore4,"LB2F",null);
                    }
                    DoAchs ();
                }
                // Set even when menuscript was not found, so the button toggle is not retried
                // until the scene changes and comes back.
                done1 = true;
            }
        }
        else
        {
            done1 = false;
        }
    }

    public void GetLeaderboard1()
    {
        // When GameServices is not ready, a press only starts initialization; the UI appears on a
        // later press once it is initialized.
        if(GameServices.IsInitialized())
        {
            GameServices.ShowLeaderboardUI();
        }
        else
        {
            GameServices.Init ();
        }
    }
    public void GetAchievements1()
    {
        if(GameServices.IsInitialized())
        {
            GameServices.ShowAchievementsUI();
        }
        else
        {
            GameServices.Init ();
        }
    }

    /// <summary>
    /// Unlocks directly, then stores the Ach14 key so DoAchs unlocks it again on later menu visits
    /// and counts it toward UltimateLegend.
    /// </summary>
    public void DoAch14()
    {
        GameServices.UnlockAchievement("FinancialSupporter");
        PlayerPrefs.SetInt ("Ach14", 1);
        DoAchs ();
    }
    public void DoAch15()
    {
        GameServices.UnlockAchievement("Unlocker");
        PlayerPrefs.SetInt ("Ach15", 1);
        DoAchs ();
    }
    public void DoAch16()
    {
        GameServices.UnlockAchievement("AllCharacters");
        PlayerPrefs.SetInt ("Ach16", 1);
        DoAchs ();
    }

    /// <summary>
    /// Records a finished run: gates is the count reached and levelnum 1 to 4 picks the stored best
    /// and leaderboard (1 LB1N, 2 LB1F, 3 LB2N, 4 LB2F). The stored best is reported even when
    /// gates did not beat it. Tier achievements depend on this run's gates alone, and any other
    /// levelnum changes nothing before DoAchs runs.
    /// </summary>
    public void DoCredits(int gates, int levelnum)
    {
        if(levelnum == 1 || levelnum == 2)
        {
            if(levelnum == 1)
            {
                if(gates > highScore1)
                {
                    highScore1 = gates;
                    PlayerPrefs.SetInt ("highScore1",highScore1);
                }
                if(authed1 == true)
                {
                    GameServices.ReportScore(highScore1,"LB1N",null);
                }
            }
            else
            {
                if(gates > highScore2)
                {
                    highScore2 = gates;
                    PlayerPrefs.SetInt ("highScore2",highScore2);
                }
                if(authed1 == true)
                {
                    GameServices.ReportScore(highScore2,"LB1F",null);
                }
            }
            if(authed1 == true)
            {
                if(levelnum == 1)
                {
                    // Tiers are cumulative: a 25-gate run on level 1 unlocks Normal10 and Normal20
                    // but not Normal30.
                    if(gates >= 10)
                    {
                        GameServices.UnlockAchievement ("Normal10");
                        achy1 = true;
                    }
                    if(gates >= 20)
                    {
                        GameServices.UnlockAchievement ("Normal20");
                        achy2 = true;
                    }
                    if(gates >= 30)
                    {
                        GameServices.UnlockAchievement ("Normal30");
                        achy3 = true;
                    }
                }
                else
                {
                    if(gates >= 10)
                    {
                        GameServices.UnlockAchievement ("Hard10");
                        achy4 = true;
                    }
                    if(gates >= 20)
                    {
                        GameServices.UnlockAchievement ("Hard20");
                        achy5 = true;
                    }
                    if(gates >= 30)
                    {
                        GameServices.UnlockAchievement ("Hard30");
                        achy6 = true;
                    }
                }
            }
        }
        else if(levelnum == 3 || levelnum == 4)
        {
            if(levelnum == 3)
            {
                if(gates > highScore3)
                {
                    highScore3 = gates;
                    PlayerPrefs.SetInt ("highScore3",highScore3);
                }
                if(authed1 == true)
                {
                    GameServices.ReportScore(highScore3,"LB2N",null);
                }
            }
            else
            {
                if(gates > highScore4)
                {
                    highScore4 = gates;
                    PlayerPrefs.SetInt ("highScore4",highScore4);
                }
                if(authed1 == true)
                {
                    GameServices.ReportScore(highScore4,"LB2F",null);
                }
            }
            if (authed1 == true)
            {
                // Levels 3 and 4 share one achievement set, chosen by opt.speed rather than by
                // levelnum.
                if(opt.speed == false)
                {
                    if(gates >= 10)
                    {
                        GameServices.UnlockAchievement ("Harder10");
                        achy7 = true;
                    }
                    if(gates >= 20)
                    {
                        GameServices.UnlockAchievement ("Harder20");
                        achy8 = true;
                    }
                    if(gates >= 30)
                    {
                        GameServices.UnlockAchievement ("Harder30");
                        achy9 = true;
                    }
                }
                else
                {
                    if(gates >= 10)
                    {
                        GameServices.UnlockAchievement ("INSANE10");
                        achy10 = true;
                    }
                    if(gates >= 20)
                    {
                        GameServices.UnlockAchievement ("INSANE20");
                        achy11 = true;
                    }
                    if(gates >= 30)
                    {
                        GameServices.UnlockAchievement ("INSANE30");
                        achy12 = true;
                    }
                }
            }
        }
        DoAchs ();
    }
    /// <summary>
    /// Recomputes all twelve tier flags from the leaderboard values high1 to high4, replacing flags
    /// DoCredits just set. It then unlocks Legendary when all twelve hold and re-sends the
    /// achievements recorded by DoAch14 to DoAch16.
    /// </summary>
    public void DoAchs()
    {
        Debug.Log ("DoAchs called");
        // With high1 at 20, achy1 and achy2 become true and achy3 false; every leaderboard uses
        // the same 10, 20 and 30 thresholds.
        if(high1>=10)
        {
            achy1 = true;
        }
        else
        {
            achy1 = false;
        }
        if(high1>=20)
        {
            achy2 = true;
        }
        else
        {
            achy2 = false;
        }
        if(high1>=30)
        {
            achy3 = true;
        }
        else
        {
            achy3 = false;
        }
        if(high2>=10)
        {
            achy4 = true;
        }
        else
        {
            achy4 = false;
        }
        if(high2>=20)
        {
            achy5 = true;
        }
        else
        {
            achy5 = false;
        }
        if(high2>=30)
        {
            achy6 = true;
        }
        else
        {
            achy6 = false;
        }
        if(high3>=10)
        {
            achy7 = true;
        }
        else
        {
            achy7 = false;
        }
        if(high3>=20)
        {
            achy8 = true;
        }
        else
        {
            achy8 = false;
        }
        if(high3>=30)
        {
            achy9 = true;
        }
        else
        {
            achy9 = false;
        }
        if(high4>=10)
        {
            achy10 = true;
        }
        else
        {
            achy10 = false;
        }
        if(high4>=20)
        {
            achy11 = true;
        }
        else
        {
            achy11 = false;
        }
        if(high4>=30)
        {
            achy12 = true;
        }
        else
        {
            achy12 = false;
        }

        // Legendary in effect needs the 30 tier on all four leaderboards, since each 30 flag
        // implies its 10 and 20 flags.
        if(achy1 == true && achy2 == true && achy3 == true && achy4 == true && achy5 == true && achy6 == true && achy7 == true && achy8 == true && achy9 == true && achy10 == true && achy11 == true && achy12 == true)
        {
            GameServices.UnlockAchievement ("Legendary");
        }
        if(PlayerPrefs.HasKey ("Ach14"))
        {
            GameServices.UnlockAchievement ("FinancialSupporter");
        }
        if(PlayerPrefs.HasKey ("Ach15"))
        {
            GameServices.UnlockAchievement ("Unlocker");
        }
        if(PlayerPrefs.HasKey ("Ach16"))
        {
            GameServices.UnlockAchievement ("AllCharacters");
        }
        // UltimateLegend needs all twelve tier flags and also PlayerPrefs keys Ach13 to Ach16 to
        // exist.
        if(achy1 == true && achy2 == true && achy3 == true && achy4 == true && achy5 == true && achy6 == true && achy7 == true && achy8 == true && achy9 == true && achy10 == true && achy11 == true && achy12 == true && PlayerPrefs.HasKey ("Ach13") && PlayerPrefs.HasKey ("Ach14") && PlayerPrefs.HasKey ("Ach15") && PlayerPrefs.HasKey ("Ach16"))
        {
            GameServices.UnlockAchievement ("UltimateLegend");
        }
    }
    /// <summary>
    /// Getters return the leaderboard values, not the local highScore fields.
    /// </summary>
    public int GetHigh1()
    {
        return high1;
    }
    public int GetHigh2()
    {
        return high2;
    }
    public int GetHigh3()
    {
        return high3;
    }
    public int GetHigh4()
    {
        return high4;
    }
    /// <summary>
    /// Runs after each scene load; the four requests complete asynchronously through one shared
    /// callback, so high1 to high4 may still hold older values when the menu pass compares them.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        if(GameServices.IsInitialized())
        {
            GameServices.LoadLocalUserScore("LB1N", OnLocalUserScoreLoaded);
            GameServices.LoadLocalUserScore("LB1F", OnLocalUserScoreLoaded);
            GameServices.LoadLocalUserScore("LB2N", OnLocalUserScoreLoaded);
            GameServices.LoadLocalUserScore("LB2F", OnLocalUserScoreLoaded);
        }
    }
    /// <summary>
    /// Routes each result to its field by leaderboard name; unknown names are ignored and the long
    /// score value is cast to int.
    /// </summary>
    void OnLocalUserScoreLoaded(string leaderboardName, UnityEngine.SocialPlatforms.IScore score)
    {
        if(leaderboardName == "LB1N")
        {
            high1 = (int)score.value;
        }
        if(leaderboardName == "LB1F")
        {
            high2 = (int)score.value;
        }
        if(leaderboardName == "LB2N")
        {
            high3 = (int)score.value;
        }
        if(leaderboardName == "LB2F")
        {
            high4 = (int)score.value;
        }
    }
}
