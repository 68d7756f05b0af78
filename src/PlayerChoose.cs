/*
 * Runs the avatar screen, where two avatar slots are chosen from 40 characters and locked
 * characters are unlocked at random for credits. Unlocks, credits and the unlock count live in
 * PlayerPrefs, keyed by each charnames entry, "CreditNumVar" and "UnlockedCharNum". Awake copies
 * these into unlockedchars, creds and the price unlockvar. Choose1 or Choose2 arms a slot, a
 * character handler writes its index into opt.sprite1 or opt.sprite2, and clearing done1 makes
 * Update redraw the button grid once. UnlockRandom checks the balance and starts
 * GetRandomCharacter, which runs on timers that Update advances, then charges the price and
 * records the winner.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

public class PlayerChoose : MonoBehaviour
{
    /// <summary>
    /// Which slot the next character handler writes. Choose1 and Choose2 each set one and clear the
    /// other, and a handler clears the flag after writing an unlocked index. While either flag is
    /// true, the Update redraw enables the unlocked buttons.
    /// </summary>
    public bool choose1;
    public bool choose2;
    /// <summary>
    /// Indexed by character number, and Update reads all 40 entries, so it needs at least 40. The
    /// code reads charnames and sprites only at indices 1 to 39.
    /// </summary>
    public Button[] buttons;
    public Button backbutton;
    public Button choosebutton1;
    public Button choosebutton2;
    public Button unlockrandombutton;
    public Button charclosebutton;

    public GameObject restorebutton;

    public Image unlockimage;
    public Text unlocktext;
    public Image buyimage;
    public Text buytext;
    private string prodprice1 = string.Empty;

    private int m_SelectedItemIndex = -1;
    private string[] prodtitles;

    public Options opt;

    private bool m_IsGooglePlayStoreSelected;
    private bool m_IsSamsungAppsStoreSelected;
    private bool m_IsCloudMoolahStoreSelected;
    private string m_LastTransationID;
    private string m_LastReceipt;

    private string m_CloudMoolahUserName;
    private bool m_IsLoggedIn;

    private bool inited;
    private bool m_PurchaseInProgress;

    private Selectable m_InteractableSelectable;

    /// <summary>
    /// False means the grid is out of date. Update sets it true and redraws once, and Choose1,
    /// Choose2 and every character handler set it false again.
    /// </summary>
    public bool done1;

    public GameObject notenoughcreds;
    public GameObject isenoughcreds;
    public GameObject buycharwindow;
    /// <summary>
    /// Cache of unlock state by character number. Index 0 is always unlocked, and the rest mirror
    /// whether PlayerPrefs has the matching charnames key. The coroutine sets a winner to true as
    /// it stores that key.
    /// </summary>
    private bool[] unlockedchars;

    /// <summary>
    /// Roll animation timers: time1 is the seconds since the last sprite swap and time2 is the
    /// total roll time. Update advances both only while time1go is true.
    /// </summary>
    private bool time1go;
    private float time1;
    private float time2;
    /// <summary>
    /// Character numbers still locked when the current roll began, rebuilt by each
    /// GetRandomCharacter run.
    /// </summary>
    private int[] lockednums;

    private int buycharvar;
    /// <summary>
    /// Price of one random unlock in credits. Awake, UnlockRandom and the coroutine each recompute
    /// it from the unlock count, so Awake replaces this initial 400 before Update shows it.
    /// </summary>
    private int unlockvar = 400;

    public Sprite[] sprites;
    public string[] charnames;

    public TwinUMGameMan twingc;
    public Text CredAmount;
    /// <summary>
    /// Credit balance shown by Update. It is read from PlayerPrefs in Awake and again after each
    /// unlock, and stays 0 when no balance is stored.
    /// </summary>
    private int creds;

    public Text unlockbutttext;
    private string unlockbuttstring = string.Empty;

    public void Awake()
    {
        prodtitles = new string[39];
        prodtitles[0] = "th.unicorn2";
        prodtitles[1] = "th.cat3";
        prodtitles[2] = "th.dog4";
        prodtitles[3] = "th.santa5";
        prodtitles[4] = "th.rudolf6";
        prodtitles[5] = "th.alien7";
        prodtitles[6] = "th.velociraptor8";
        prodtitles[7] = "th.ghost9";
        prodtitles[8] = "th.bunny10";
        prodtitles[9] = "th.penguin11";
        prodtitles[10] = "th.knight12";
        prodtitles[11] = "th.meerkat13";
        prodtitles[12] = "th.robot14";
        prodtitles[13] = "th.snowman15";
        prodtitles[14] = "th.frog16";
        prodtitles[15] = "th.chimpanzee17";
        prodtitles[16] = "th.sheep18";
        prodtitles[17] = "th.cow19";
        prodtitles[18] = "th.pig20";
        prodtitles[19] = "th.giraffe21";
        prodtitles[20] = "th.elephant22";
        prodtitles[21] = "th.rhinoceros23";
        prodtitles[22] = "th.hippopotamus24";
        prodtitles[23] = "th.lion25";
        prodtitles[24] = "th.teddybear26";
        prodtitles[25] = "th.angel27";
        prodtitles[26] = "th.badger28";
        prodtitles[27] = "th.hedgehog29";
        prodtitles[28] = "th.mouse30";
        prodtitles[29] = "th.squirrel31";
        prodtitles[30] = "th.camel32";
        prodtitles[31] = "th.chameleon33";
        prodtitles[32] = "th.koala34";
        prodtitles[33] = "th.kangaroo35";
        prodtitles[34] = "th.panda36";
        prodtitles[35] = "th.dragon37";
        prodtitles[36] = "th.zombie38";
        prodtitles[37] = "th.vampire39";
        prodtitles[38] = "th.werewolf40";

        // Falls back to the object tagged "Options" when no reference is assigned. If no such
        // object exists, GetComponent on the null result throws.
        if(!opt)
        {
            opt = GameObject.FindWithTag("Options").GetComponent<Options>();
        }

        done1 = false;

        time1go = false;
        // time1 starts at 0.2, above the 0.15 swap threshold, so a roll shows its first sprite on
        // its first frame.
        time1 = 0.2f;
        time2 = 0f;

        // Only the presence of a key counts as unlocked, and the stored value is never read. Index
        // 0 skips the check and is always available.
        unlockedchars = new bool[40];
        unlockedchars[0] = true;

        for(int i = 1;i < 40;i++)
        {
            unlockedchars[i] = PlayerPrefs.HasKey(charnames[i]);
        }

        // Price tiers by unlock count: 0 to 4 unlocks cost 100, 5 to 9 cost 200, and 10 or more
        // cost 400. For example, a stored count of 7 gives 200.
        int tempnum = 0;
        if(!PlayerPrefs.HasKey("UnlockedCharNum"))
        {
            tempnum = 0;
        }
        else
        {
            tempnum = PlayerPrefs.GetInt("UnlockedCharNum");
        }
        if(tempnum < 5)
        {
            unlockvar = 100;
        }
        else if(tempnum < 10)
        {
            unlockvar = 200;
        }
        else
        {
            unlockvar = 400;
        }

        // Same tag lookup as for opt, and it throws the same way when no object is tagged
        // "TwinGC".
        twingc = GameObject.FindWithTag("TwinGC").GetComponent<TwinUMGameMan>();
        // With no stored balance, creds keeps its default of 0, and Update rewrites this label
        // every frame from creds anyway.
        if(!PlayerPrefs.HasKey("CreditNumVar"))
        {
            CredAmount.text = "Credits: 0";
        }
        else
        {
            creds = PlayerPrefs.GetInt("CreditNumVar");
        }


        if((Application.platform == RuntimePlatform.IPhonePlayer) || (Application.platform == RuntimePlatform.OSXPlayer))
        {
            restorebutton.SetActive(false);
        }
        else
        {
            restorebutton.SetActive(false);
        }

        // Tints every button label yellow, and the color stays when the "LOCKED" and avatar texts
        // are written later.
        foreach(Button b in buttons)
        {
            b.gameObject.GetComponentInChildren<Text>().color = Color.yellow;
        }
    }

    /// <summary>
    /// Only logs, and the success flag is not read.
    /// </summary>
    private void OnTransactionsRestored (bool success)
	{
        Debug.Log ("Transactions restored.");
    }

    // Update is called once per frame
    public void Update()
    {
        // Rebuilt every frame so a price tier change made by the coroutine shows at once.
        unlockbuttstring = "Unlock Avatar - " + unlockvar + " Credits";
        unlockbutttext.text = unlockbuttstring;

        CredAmount.text = "Credits: " + creds;

        // The unlock coroutine polls these timers, so its roll only advances while this component
        // keeps updating.
        if(time1go)
        {
            time1 += Time.deltaTime;
            time2 += Time.deltaTime;
        }

        // Redraws the grid once per reset of done1 rather than every frame.
        if(!done1)
        {
            done1 = true;

            // With a slot armed, unlocked buttons are enabled and white, while locked ones are
            // grey, disabled and labelled "LOCKED". Otherwise every button is disabled, so clicks
            // do nothing until Choose1 or Choose2 runs.
            if(choose1 || choose2)
            {
                for(int i = 0;i < 40;i++)
                {
                    if(unlockedchars[i])
                    {
                        buttons[i].enabled = true;
                        buttons[i].image.color = Color.white;
                    }
                    else
                    {
                        buttons[i].image.color = Color.grey;
                        buttons[i].gameObject.GetComponentInChildren<Text>().text = "LOCKED";
                        buttons[i].enabled = false;

                    }
                }
            }
            else
            {
                for(int i = 0;i < 40;i++)
                {
                    if(unlockedchars[i])
                    {
                        buttons[i].enabled = false;
                        buttons[i].image.color = Color.white;
                    }
                    else
                    {
                        buttons[i].enabled = false;
                        buttons[i].image.color = Color.grey;
                        buttons[i].gameObject.GetComponentInChildren<Text>().text = "LOCKED";
                    }
                }
            }

            // Unlocked buttons are cleared and locked ones keep "LOCKED", then the selected
            // buttons are marked, so opt.sprite1 and opt.sprite2 must lie in 0 to 39. When both
            // slots hold the same index, that one button shows both avatar names.
            if(opt.sprite1 == opt.sprite2)
            {
                for(int i = 0;i < 40;i++)
                {
                    if(unlockedchars[i])
                    {
                        buttons[i].gameObject.GetComponentInChildren<Text>().text = string.Empty;
                    }
                }
                buttons[opt.sprite1].gameObject.GetComponentInChildren<Text>().text = "AVATAR 1\n&\nAVATAR 2";
            }
            else
            {
                // When the indices differ, the two selected buttons get separate labels.
                for(int i = 0;i < 40;i++)
                {
                    if(unlockedchars[i])
                    {
                        buttons[i].gameObject.GetComponentInChildren<Text>().text = string.Empty;
                    }
                }
                buttons[opt.sprite1].gameObject.GetComponentInChildren<Text>().text = "AVATAR 1\n&\nAVATAR 2";

                buttons[opt.sprite1].gameObject.GetComponentInChildren<Text>().text = "AVATAR 1";
                buttons[opt.sprite2].gameObject.GetComponentInChildren<Text>().text = "AVATAR 2";
            }
        }
    }

    public void BackToMenu()
    {
        // Loads the scene at build index 4.
        SceneManager.LoadScene(4);
    }

    public void Choose1()
    {
        // Arms slot 1 and disarms slot 2 so a handler writes only one slot. Clearing done1 enables
        // the unlocked buttons on the next frame.
        choose1 = true;
        choose2 = false;

        done1 = false;
    }

    public void Choose2()
    {
        // Mirror of Choose1 for slot 2.
        choose2 = true;
        choose1 = false;

        done1 = false;
    }

    public void UnlockRandom()
    {
        // Resets the reveal panel, and the image stays fully transparent until the roll assigns
        // its first sprite.
        unlocktext.text = "You have unlocked...";
        unlockimage.color = new Color(1f,1f,1f,0f);

        // Counts locked characters from the PlayerPrefs keys for indices 1 to 39. With none left,
        // the method shows no dialog and charges nothing.
        int anum = 0;
        for(int i = 1;i < 40;i++)
        {
            if(!PlayerPrefs.HasKey(charnames[i]))
            {
                anum++;
            }
        }
        int tempnum = 0;
        if(!PlayerPrefs.HasKey("UnlockedCharNum"))
        {
            tempnum = 0;
        }
        else
        {
            tempnum = PlayerPrefs.GetInt("UnlockedCharNum");
        }
        // Same tiers as in Awake, refreshed so the credit check below uses the current count.
        if(tempnum < 5)
        {
            unlockvar = 100;
        }
        else if(tempnum < 10)
        {
            unlockvar = 200;
        }
        else
        {
            unlockvar = 400;
        }

        if(anum > 0)
        {
            // Enough credits shows the roll panel and disables navigation and the unlock button,
            // so no second roll can start while the coroutine runs. CloseIsEnoughCreds enables
            // them again.
            if(PlayerPrefs.HasKey("CreditNumVar"))
            {
                if(PlayerPrefs.GetInt("CreditNumVar") >= unlockvar)
                {
                    isenoughcreds.gameObject.SetActive(true);
                    backbutton.enabled = false;
                    choosebutton1.enabled = false;
                    choosebutton2.enabled = false;
                    unlockrandombutton.enabled = false;

                    StartCoroutine(GetRandomCharacter());
                }
                else
                {
                    // Too few credits shows the notice and leaves the unlock button enabled, and
                    // CloseNotEnoughCreds restores the other three buttons.
                    notenoughcreds.gameObject.SetActive(true);
                    backbutton.enabled = false;
                    choosebutton1.enabled = false;
                    choosebutton2.enabled = false;
                }
            }
            else
            {
                // A missing balance key counts as no credits.
                notenoughcreds.gameObject.SetActive(true);
                backbutton.enabled = false;
                choosebutton1.enabled = false;
                choosebutton2.enabled = false;
            }
        }
    }

    /// <summary>
    /// Undoes the not-enough branch of UnlockRandom.
    /// </summary>
    public void CloseNotEnoughCreds()
    {
        notenoughcreds.gameObject.SetActive(false);
        backbutton.enabled = true;
        choosebutton1.enabled = true;
        choosebutton2.enabled = true;
    }

    /// <summary>
    /// Builds the locked list from the cached unlockedchars, flashes random locked sprites for 4
    /// seconds, then charges the price and unlocks a character picked by a fresh roll. Example:
    /// with only characters 3 and 17 locked, lockednums becomes {3, 17} and the winner is one of
    /// the two.
    /// </summary>
    IEnumerator GetRandomCharacter()
    {
        Debug.Log("GRC1");
        int arraynum = 0;
        for(int i = 0;i < 40;i++)
        {
            if(!unlockedchars[i])
            {
                arraynum++;
            }
        }
        // Two passes over the cache: the first sizes the array and the second fills it in
        // ascending order.
        lockednums = new int[arraynum];
        int arraynum2 = 0;
        for(int i = 0;i < 40;i++)
        {
            if(!unlockedchars[i])
            {
                lockednums[arraynum2] = i;
                arraynum2++;
                Debug.Log("lockednums: " + i);
            }
        }
        Debug.Log("GRC2");
        // Starts the timers that Update advances.
        time1go = true;

        // Yields once per frame. Whenever 0.15 seconds have passed since the last swap, a random
        // locked sprite is shown and time1 restarts, giving about 27 swaps over the 4 seconds.
        while(time2 < 4f)
        {
            if(time1 >= 0.15f && time2 < 4f)
            {
                // The int overload of Random.Range excludes the upper bound, so rollnum always
                // indexes lockednums.
                int rollnum = Random.Range(0,lockednums.Length);
                unlockimage.sprite = sprites[lockednums[rollnum]];
                unlockimage.color = Color.white;
                time1 = 0f;
            }
            yield return null;
        }

        // The loop exits only once time2 reaches 4, so this block runs at the end of every roll.
        if(time2 >= 4f)
        {
            Debug.Log("GRC3");

            // Charges the price checked in UnlockRandom; for example, 250 credits at a price of
            // 200 leaves 50.
            int tcreds = PlayerPrefs.GetInt("CreditNumVar");
            PlayerPrefs.SetInt("CreditNumVar",tcreds - unlockvar);

            // Stores the count plus one and moves to the tier of the new count, so a count going
            // from 4 to 5 raises the price from 100 to 200. On the first unlock the count is
            // created as 1, and the price stays at the tier value of 100.
            if(PlayerPrefs.HasKey("UnlockedCharNum"))
            {
                int tnum = PlayerPrefs.GetInt("UnlockedCharNum");
                PlayerPrefs.SetInt("UnlockedCharNum",tnum + 1);
                if((tnum+1) < 5)
                {
                    unlockvar = 100;
                }
                else if((tnum+1) < 10)
                {
                    unlockvar = 200;
                }
                else
                {
                    unlockvar = 400;
                }
            }
            else
            {
                PlayerPrefs.SetInt("UnlockedCharNum",1);
            }

            // The winner comes from a separate roll, not from the last sprite flashed, and the
            // reveal image and text are then set to it.
            int winnernum = Random.Range(0,lockednums.Length);

            unlockimage.sprite = sprites[lockednums[winnernum]];
            unlocktext.text = charnames[lockednums[winnernum]];

            // Marks the cache and writes the key. Only the key's presence is read later, by Awake,
            // UnlockRandom and DoSeeChars.
            unlockedchars[lockednums[winnernum]] = true;
            PlayerPrefs.SetInt(charnames[lockednums[winnernum]],5);
            // The button is drawn as unlocked but stays disabled until a grid redraw happens after
            // a slot is armed.
            buttons[lockednums[winnernum]].enabled = false;
            buttons[lockednums[winnernum]].image.color = Color.white;
            buttons[lockednums[winnernum]].gameObject.GetComponentInChildren<Text>().text = string.Empty;

            // Reloads the balance just written so the label shows the new amount.
            creds = PlayerPrefs.GetInt("CreditNumVar");

            // The achievement flag is stored once, while twingc.DoAch15 runs on each unlock
            // whenever twingc.authed1 is true.
            if(!PlayerPrefs.HasKey("Ach15"))
            {
                Debug.Log("Prefs15");
                PlayerPrefs.SetString("Ach15","true");
            }

            if(twingc.authed1)
            {
                twingc.DoAch15();
            }

            DoSeeChars();

            // The close button appears only once the winner is shown, and CloseIsEnoughCreds hides
            // it again.
            ActiveCharCloseButton();
        }

        // Resets the timers to their Awake values so the next roll starts the same way.
        time1go = false;
        time1 = 0.2f;
        time2 = 0f;
    }

    public void ActiveCharCloseButton()
    {
        charclosebutton.gameObject.SetActive(true);
    }

    public void CloseIsEnoughCreds()
    {
        // Closes the roll panel and re-enables the four buttons that UnlockRandom disabled.
        charclosebutton.gameObject.SetActive(false);
        isenoughcreds.gameObject.SetActive(false);
        backbutton.enabled = true;
        choosebutton1.enabled = true;
        choosebutton2.enabled = true;
        unlockrandombutton.enabled = true;
    }

    /// <summary>
    /// Counts characters 1 to 39 that have no PlayerPrefs key. A count of zero means every
    /// character is unlocked, so the Ach16 flag is stored once and twingc.DoAch16 runs when
    /// twingc.authed1 is true.
    /// </summary>
    public void DoSeeChars()
    {
        int anum = 0;
        for(int i = 1;i < 40;i++)
        {
            if(!PlayerPrefs.HasKey(charnames[i]))
            {
                anum++;
            }
        }

        if(anum == 0)
        {
            if(!PlayerPrefs.HasKey("Ach16"))
            {
                Debug.Log("Prefs16");
                PlayerPrefs.SetString("Ach16","true");
            }

            if(twingc.authed1)
            {
                twingc.DoAch16();
            }
        }
    }

    #region ORIGINAL_CHAR
    /// <summary>
    /// Character 0 needs no unlock check because it is always unlocked. Any armed slot is set to 0
    /// and disarmed, and clearing done1 makes Update disable the buttons again.
    /// </summary>
    public void Original()
    {
        if(choose1)
        {
            opt.sprite1 = 0;
            choose1 = false;
        }
        if(choose2)
        {
            opt.sprite2 = 0;
            choose2 = false;
        }

        done1 = false;
    }
    #endregion

    #region UNICORN
    /// <summary>
    /// Pattern shared by the character handlers: usenum is the character number, and if it is
    /// unlocked it is written into each armed slot, which is then disarmed. A locked character
    /// changes nothing except clearing done1, which still forces a redraw.
    /// </summary>
    public void Unicorn()
    {
        int usenum = 1;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region CAT
    /// <summary>
    /// Same pattern as Unicorn, for character 2.
    /// </summary>
    public void Cat()
    {
        int usenum = 2;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region DOG
    /// <summary>
    /// Same pattern, for character 3.
    /// </summary>
    public void Dog()
    {
        int usenum = 3;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region SANTA
    /// <summary>
    /// Same pattern for character 4, so with slot 2 armed opt.sprite2 becomes 4.
    /// </summary>
    public void Santa()
    {
        int usenum = 4;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region RUDOLF
    /// <summary>
    /// Same pattern, for character 5.
    /// </summary>
    public void Rudolf()
    {
        int usenum = 5;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region ALIEN
    /// <summary>
    /// Same pattern, for character 6.
    /// </summary>
    public void Alien()
    {
        int usenum = 6;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region VELOCIRAPTOR
    /// <summary>
    /// Same pattern, for character 7.
    /// </summary>
    public void Velociraptor()
    {
        int usenum = 7;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region GHOST
    /// <summary>
    /// Same pattern, for character 8.
    /// </summary>
    public void Ghost()
    {
        int usenum = 8;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region BUNNY
    /// <summary>
    /// Same pattern, for character 9.
    /// </summary>
    public void Bunny()
    {
        int usenum = 9;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region PENGUIN
    /// <summary>
    /// Same pattern, for character 10.
    /// </summary>
    public void Penguin()
    {
        int usenum = 10;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region KNIGHT
    /// <summary>
    /// Same pattern, for character 11.
    /// </summary>
    public void Knight()
    {
        int usenum = 11;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region MEERKAT
    /// <summary>
    /// Same pattern, for character 12.
    /// </summary>
    public void Meerkat()
    {
        int usenum = 12;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region ROBOT
    /// <summary>
    /// Same pattern, for character 13.
    /// </summary>
    public void Robot()
    {
        int usenum = 13;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region SNOWMAN
    /// <summary>
    /// Same pattern, for character 14.
    /// </summary>
    public void Snowman()
    {
        int usenum = 14;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region FROG
    /// <summary>
    /// Same pattern, for character 15.
    /// </summary>
    public void Frog()
    {
        int usenum = 15;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region CHIMPANZEE
    /// <summary>
    /// Same pattern, for character 16.
    /// </summary>
    public void Chimpanzee()
    {
        int usenum = 16;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region SHEEP
    /// <summary>
    /// Same pattern, for character 17.
    /// </summary>
    public void Sheep()
    {
        int usenum = 17;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region COW
    /// <summary>
    /// Same pattern, for character 18.
    /// </summary>
    public void Cow()
    {
        int usenum = 18;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region PIG
    /// <summary>
    /// Same pattern, for character 19.
    /// </summary>
    public void Pig()
    {
        int usenum = 19;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region GIRAFFE
    /// <summary>
    /// Same pattern for character 20, so with slot 1 armed opt.sprite1 becomes 20.
    /// </summary>
    public void Giraffe()
    {
        int usenum = 20;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region ELEPHANT
    /// <summary>
    /// Same pattern, for character 21.
    /// </summary>
    public void Elephant()
    {
        int usenum = 21;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region RHINOCEROS
    /// <summary>
    /// Same pattern, for character 22.
    /// </summary>
    public void Rhinoceros()
    {
        int usenum = 22;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region HIPPOPOTAMUS
    /// <summary>
    /// Same pattern, for character 23.
    /// </summary>
    public void Hippopotamus()
    {
        int usenum = 23;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region LION
    /// <summary>
    /// Same pattern, for character 24.
    /// </summary>
    public void Lion()
    {
        int usenum = 24;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region TEDDYBEAR
    /// <summary>
    /// Same pattern, for character 25.
    /// </summary>
    public void TeddyBear()
    {
        int usenum = 25;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region ANGEL
    /// <summary>
    /// Same pattern, for character 26.
    /// </summary>
    public void Angel()
    {
        int usenum = 26;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region BADGER
    /// <summary>
    /// Same pattern, for character 27.
    /// </summary>
    public void Badger()
    {
        int usenum = 27;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region HEDGEHOG
    /// <summary>
    /// Same pattern, for character 28.
    /// </summary>
    public void Hedgehog()
    {
        int usenum = 28;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region MOUSE
    /// <summary>
    /// Same pattern, for character 29.
    /// </summary>
    public void Mouse()
    {
        int usenum = 29;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region SQUIRREL
    /// <summary>
    /// Same pattern, for character 30.
    /// </summary>
    public void Squirrel()
    {
        int usenum = 30;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region CAMEL
    /// <summary>
    /// Same pattern, for character 31.
    /// </summary>
    public void Camel()
    {
        int usenum = 31;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region CHAMELEON
    /// <summary>
    /// Same pattern, for character 32.
    /// </summary>
    public void Chameleon()
    {
        int usenum = 32;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region KOALA
    /// <summary>
    /// Same pattern, for character 33.
    /// </summary>
    public void Koala()
    {
        int usenum = 33;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region KANGAROO
    /// <summary>
    /// Same pattern, for character 34.
    /// </summary>
    public void Kangaroo()
    {
        int usenum = 34;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region PANDA
    /// <summary>
    /// Same pattern, for character 35.
    /// </summary>
    public void Panda()
    {
        int usenum = 35;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region DRAGON
    /// <summary>
    /// Same pattern, for character 36.
    /// </summary>
    public void Dragon()
    {
        int usenum = 36;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region ZOMBIE
    /// <summary>
    /// Same pattern, for character 37.
    /// </summary>
    public void Zombie()
    {
        int usenum = 37;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region VAMPIRE
    /// <summary>
    /// Same pattern, for character 38.
    /// </summary>
    public void Vampire()
    {
        int usenum = 38;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion

    #region WEREWOLF
    /// <summary>
    /// Same pattern for character 39, the last index unlockedchars holds.
    /// </summary>
    public void Werewolf()
    {
        int usenum = 39;
        if(unlockedchars[usenum])
        {
            if(choose1)
            {
                opt.sprite1 = usenum;
                choose1 = false;
            }
            if(choose2)
            {
                opt.sprite2 = usenum;
                choose2 = false;
            }
        }
        else
        {
        }

        done1 = false;
    }
    #endregion
}
