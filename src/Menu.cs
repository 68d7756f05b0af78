using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
#if UNITY_IOS 
using EasyMobile;
using EM_GC_RP;
#endif
public class Menu : MonoBehaviour {

    public GUIStyle style;
    public GUIStyle style2;
    public Options options;
    public GameObject opt;
    public GameObject prefab;
    public GameObject stuffObj;
    public Text sparklesbutt;
    public Text CredTimes;
    public Text CredAmount;
    private int creds;
    public int credbonusmulttimes;
    public GameObject sparklesbutton1;
    public Stuff stuff;
    public Texture2D pic;
    public string speed;
    public string hover;
    public string dif;
    public Text hardness;
    public bool done1;
    GameObject twingcobj;
	TwinUMGameMan twingc;

    public GameObject leaderboardsbutton;
    public GameObject achievementsbutton;

    // Use this for initialization
    void Start () {
        stuffObj = GameObject.FindWithTag("Stuff");
        if (stuffObj)
        {
            stuff = stuffObj.GetComponent<Stuff>();
        }
        else
		{
			Debug.Log(" no stuffObj");
		}
        
		twingcobj = GameObject.FindWithTag("TwinGC");

        if (twingcobj)
        {
            twingc = twingcobj.GetComponent<TwinUMGameMan>();
        }
        
        opt = GameObject.FindWithTag("Options");
        if (opt)
        {
            options = opt.GetComponent<Options>();
        }

        else
        {
            GameObject newOptions = Instantiate(prefab, Vector3.zero, Quaternion.identity);
            options = newOptions.GetComponent<Options>();
        }

        if (!PlayerPrefs.HasKey("Sparkles"))
        {
            sparklesbutton1.SetActive(false);
            Debug.Log("No Sparkles");
        }
        else
        {
            sparklesbutton1.SetActive(true);
            Debug.Log("Yes Sparkles");
            if (PlayerPrefs.GetString("Sparkles") == "On")
            {
                sparklesbutt.text = "Hoverboard Sparkles = On";
            }
            else
            {
                if (PlayerPrefs.GetString("Sparkles") == "Off")
                {
                    sparklesbutt.text = "Hoverboard Sparkles = Off";
                }
            }
        }



        if (!PlayerPrefs.HasKey("CredMulti"))
        {
            PlayerPrefs.SetInt("CredMulti", 1);
        }
        if (!PlayerPrefs.HasKey("CredBonusMultiTimes"))
        {
           PlayerPrefs.SetInt("CredBonusMultiTimes", 0);
        }
        if (PlayerPrefs.HasKey("CreditNumVar"))
        {
            creds = PlayerPrefs.GetInt("CreditNumVar");
        }
        else
        {
            CredAmount.text = "Credits: " + 0;
        }
        if (PlayerPrefs.HasKey("CredBonusMultiTimes"))
        {
            credbonusmulttimes = PlayerPrefs.GetInt("CredBonusMultiTimes");
        }
        else
        {
            credbonusmulttimes = 0;
        }

        done1 = false;

        if (!PlayerPrefs.HasKey("Rated"))
        {
            if (!PlayerPrefs.HasKey("NoRate"))
            {
                if (PlayerPrefs.HasKey("TimesPlayed"))
                {
                    int att = PlayerPrefs.GetInt("TimesPlayed");
                    if (att >= 30)
                    {
                        if (StoreReview.CanRequestRating())
                        {
                            StoreReview.RequestRating();
                        }
                    }
                }
                else
                {
                    PlayerPrefs.SetInt("TimesPlayed", 0);
                }
            }
        }
        
        if (twingc && twingc.authed1)
        {
            int leaderboardhigh = twingc.GetHigh1();
            int savedhigh = PlayerPrefs.GetInt("highScore1");
            if (leaderboardhigh > savedhigh)
            {
                options.high1 = leaderboardhigh;
            }
            else
            {
                options.high1 = savedhigh;
            }
        }
        else
        {
            options.high1 = PlayerPrefs.GetInt("highScore1");
        }
        if (twingc && twingc.authed1)
        {
            int leaderboardhigh = twingc.GetHigh2();
            int savedhigh = PlayerPrefs.GetInt("highScore2");
            if (leaderboardhigh > savedhigh)
            {
                options.high2 = leaderboardhigh;
            }
            else
            {
                options.high2 = savedhigh;
            }
        }
        else
        {
            options.high2 = PlayerPrefs.GetInt("highScore2");
        }

        if (twingc && twingc.authed1)
        {
            int leaderboardhigh = twingc.GetHigh3();
            int savedhigh = PlayerPrefs.GetInt("highScore3");
            if (leaderboardhigh > savedhigh)
            {
                options.high3 = leaderboardhigh;
            }
            else
            {
                options.high3 = savedhigh;
            }
        }
        else
        {
            options.high3 = PlayerPrefs.GetInt("highScore3");
        }

        if (twingc && twingc.authed1)
        {
            int leaderboardhigh = twingc.GetHigh4();
            int savedhigh = PlayerPrefs.GetInt("highScore4");
            if (leaderboardhigh > savedhigh)
            {
                options.high4 = leaderboardhigh;
            }
            else
            {
                options.high4 = savedhigh;
            }
        }
        else
        {
            options.high4 = PlayerPrefs.GetInt("highScore4");
        }
    }

    // Update is called once per frame
    void Update () {
        CredAmount.text = "Credits: " + creds;
        if (options.speed == false)
        {
            if (options.level == 1)
            {
                dif = "Normal";
                if (credbonusmulttimes > 0)
                {
                    CredTimes.text = "(1 * Difficulty Bonus) * (3 * Ad Bonus) = 3 * Credits";
                }
                else
                {
                    CredTimes.text = "1 * Credits";
                }
                if (done1 == false)
                {
                    PlayerPrefs.SetInt("CredMulti", 1);
                    done1 = true;
                }
            }

            if (options.level == 2)
            {
                dif = "Harder";
                if (credbonusmulttimes > 0)
                {
                    CredTimes.text = "(4 * Difficulty Bonus) * (3 * Ad Bonus) = 12 * Credits";
                }
                else
                {
                    CredTimes.text = "4 * Credits";
                }
                if (done1 == false)
                {
                    PlayerPrefs.SetInt("CredMulti", 4);
                    done1 = true;
                }
            }
        }

        if (options.speed == true)
        {
            if (options.level == 1)
            {
                dif = "Hard";
                if (credbonusmulttimes > 0)
                {
                    CredTimes.text = "(2 * Difficulty Bonus) * (3 * Ad Bonus) = 6 * Credits";
                }
                else
                {
                    CredTimes.text = "2 * Credits";
                }
                if (done1 == false)
                {
                    PlayerPrefs.SetInt("CredMulti", 2);
                    done1 = true;
                }
            }

            if (options.level == 2)
            {
                dif = "INSANE";
                if (credbonusmulttimes > 0)
                {
                    CredTimes.text = "(6 * Difficulty Bonus) * (3 * Ad Bonus) = 18 * Credits";
                }
                else
                {
                    CredTimes.text = "6 * Credits";
                }
                if (done1 == false)
                {
                    PlayerPrefs.SetInt("CredMulti", 6);
                    done1 = true;
                }
            }
        }
        
        if (options.speed == false)
        {
            speed = "Normal";
        }
        else
        {
            speed = "Fast";
        }
        if (options.level == 2)
        {
            hover = "2 Hoverboards";
        }
        else
        {
            hover = "1 Hoverboard";
        }
        hardness.text =  hover + " + " + speed + " Speed  = " + dif + " Difficulty";
    }

    public void Hover1()
    {
        Debug.Log("1 Hoverboard");
        options.level = 1;
        done1 = false;
    }

    public void Hover2()
    {
        Debug.Log("2 Hoverboards");
        options.level = 2;
        done1 = false;
    }
    public void FastS()
    {
        Debug.Log("Fast Speed");
        options.speed = true;
        done1 = false;
    }
    public void NormalS()
    {
        Debug.Log("Normal Speed");
        options.speed = false;
        done1 = false;
    }

    public void PlayLev()
    {
        Debug.Log("Play");
        SceneManager.LoadScene(options.level);
    }
    public void Instructions()
    {
        Debug.Log("Instructions");
        SceneManager.LoadScene(3);
    }
    
    public void LeaderboardsClick()
    {
        Debug.Log("Leaderboards");

        if (twingc && twingc.authed1 == true)
        {
            twingc.GetLeaderboard1();
        }
        
    }

    public void AchievementsClick()
    {
        Debug.Log("Achievements");

         if (twingc && twingc.authed1 == true)
        {
            twingc.GetAchievements1();
        }
    }

    public void ChoosePlayerButton()
    {
        Debug.Log("ChoosePlayerButton");
        SceneManager.LoadScene(5);
    }

    public void Sparkles()
    {
        if (PlayerPrefs.HasKey("Sparkles"))
        {
            if (PlayerPrefs.GetString("Sparkles") == "On")
            {
                PlayerPrefs.SetString("Sparkles", "Off");
                sparklesbutt.text = "Hoverboard Sparkles = Off";
                options.sparkles = false;
            }
            else
            {
                if (PlayerPrefs.GetString("Sparkles") == "Off")
                {
                    PlayerPrefs.SetString("Sparkles", "On");
                    sparklesbutt.text = "Hoverboard Sparkles = On";
                    options.sparkles = true;
                }
            }
        }
    }
}
