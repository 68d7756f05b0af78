/*
 * Drives the avatar screen, scene 5, opened from the menu by tapping ChoosePlayerButton once the
 * two-second start-up has passed. The tests check what it shows for the saved credits and unlocked
 * avatars, how each rider's avatar is picked, how a random unlock is timed, priced and rewarded,
 * and how the not-enough-credits panel holds back other buttons until closed. PlayerPrefs are set
 * before the commands run, so the screen opens with those values.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class AvatarTests : GameTest
{
    /// <summary>
    /// Named gives null when no object has the name, so this throws rather than returning null for
    /// a missing button.
    /// </summary>
    private static Button ButtonOf(string name) => Named(name).GetComponent<Button>();

    private static string Label(string avatar) => TextOf(avatar + " label");

    [Fact]
    public void Avatar_screen_shows_credits_price_and_locked_avatars_and_goes_back()
    {
        PlayerPrefs.SetInt("CreditNumVar", 120);
        PlayerPrefs.SetInt("Cat", 5);
        Run("wait 2", "tap ChoosePlayerButton", "wait 0.02");
        Assert.Equal(5, Engine.Scene);
        Assert.Equal("Credits: 120", TextOf("CredAmount"));
        Assert.Equal("Unlock Avatar - 100 Credits", TextOf("unlockbutttext"));
        Assert.Equal(Color.white, ButtonOf("Original").image.color);
        Assert.Equal(Color.white, ButtonOf("Cat").image.color);
        Assert.Equal(Color.grey, ButtonOf("Dog").image.color);
        Assert.Equal("LOCKED", Label("Dog"));
        Assert.Equal(38, Engine.Objects.Count(o => o.GetComponent<Text>()?.text == "LOCKED"));

        Run("tap BackToMenu", "wait 0.02");
        Assert.Equal(4, Engine.Scene);
    }

    [Fact]
    public void Choosing_sets_each_riders_avatar_from_the_unlocked_ones_only()
    {
        PlayerPrefs.SetInt("Cat", 5);
        // Tapping an avatar before a rider is chosen does nothing, and the player prints that the
        // button takes no tap.
        Run("wait 2", "tap ChoosePlayerButton", "wait 0.02", "tap Cat");
        Assert.Contains("Cat takes no tap", Printed);
        // Dog has no saved key, so even with rider 1 chosen it stays locked and takes no tap.
        Run("tap Choose1", "wait 0.02", "tap Dog");
        Assert.Contains("Dog takes no tap", Printed);

        Run("tap Cat", "wait 0.02");
        Options options = Find<Options>();
        Assert.Equal(2, options.sprite1);
        Assert.Equal("AVATAR 1", Label("Cat"));
        // Rider 2 still wears Original, so the labels mark Cat for rider 1 and Original for rider
        // 2; once both ride Cat, its label names both and Original's is empty.
        Assert.Equal("AVATAR 2", Label("Original"));

        Run("tap Choose2", "wait 0.02", "tap Cat", "wait 0.02");
        Assert.Equal(2, options.sprite2);
        Assert.Equal("AVATAR 1\n&\nAVATAR 2", Label("Cat"));
        Assert.Equal(string.Empty, Label("Original"));
    }

    [Fact]
    public void Unlocking_rolls_then_charges_the_tier_price_unlocks_one_avatar_and_the_achievements()
    {
        PlayerPrefs.SetInt("CreditNumVar", 1000);
        PlayerPrefs.SetInt("UnlockedCharNum", 4);
        // At 3.8 seconds the roll is still running: Back is ignored, nothing is charged and the
        // result panel has not appeared; 0.3 seconds later it has.
        Run("wait 2", "tap ChoosePlayerButton", "wait 0.02", "tap UnlockRandom", "wait 3.8", "tap BackToMenu");
        Assert.Contains("BackToMenu takes no tap", Printed);
        Assert.Equal(1000, PlayerPrefs.GetInt("CreditNumVar"));
        Assert.Null(Named("CloseIsEnoughCreds"));

        Run("wait 0.3");
        string[] names = Find<PlayerChoose>().charnames;
        Assert.Equal(900, PlayerPrefs.GetInt("CreditNumVar"));
        Assert.Equal(5, PlayerPrefs.GetInt("UnlockedCharNum"));
        // Exactly one avatar name now has a saved key, and it is the one the result panel names.
        Assert.Equal(new[] { TextOf("unlocktext") }, names.Where(PlayerPrefs.HasKey));
        Assert.True(PlayerPrefs.HasKey("Ach15"));
        Assert.Contains("Achievement unlocked: Unlocker", Printed);
        Assert.Equal("Unlock Avatar - 200 Credits", TextOf("unlockbutttext"));
        Run("tap CloseIsEnoughCreds", "wait 0.02");
        Assert.Null(Named("isenoughcreds"));
        Assert.True(ButtonOf("BackToMenu").enabled && ButtonOf("UnlockRandom").enabled);

        // Price tiers traced: at 4 unlocked the roll cost 100 and the label then showed 200; from
        // 9 it costs 200, taking 900 to 700, and the label shows 400.
        PlayerPrefs.SetInt("UnlockedCharNum", 9);
        Run("tap UnlockRandom", "wait 4.1", "tap CloseIsEnoughCreds");
        Assert.Equal(700, PlayerPrefs.GetInt("CreditNumVar"));
        Assert.Equal("Unlock Avatar - 400 Credits", TextOf("unlockbutttext"));

        // Saving every avatar after the first except one leaves a single locked avatar, so the
        // roll must land on it, cost 400 and award the all-characters achievement.
        string last = names.Skip(1).First(n => !PlayerPrefs.HasKey(n));
        foreach (string name in names.Skip(1).Where(n => n != last)) {
            PlayerPrefs.SetInt(name, 5);
        }
        Run("tap BackToMenu", "wait 0.02", "tap ChoosePlayerButton", "wait 0.02", "tap UnlockRandom", "wait 4.1");
        Assert.Equal(last, TextOf("unlocktext"));
        Assert.Equal(300, PlayerPrefs.GetInt("CreditNumVar"));
        Assert.True(PlayerPrefs.HasKey("Ach16"));
        Assert.Contains("Achievement unlocked: AllCharacters", Printed);
    }

    [Fact]
    public void Without_enough_credits_the_panel_holds_back_and_choose_until_closed()
    {
        Run("wait 2", "tap ChoosePlayerButton", "wait 0.02", "tap UnlockRandom");
        Assert.NotNull(Named("notenoughcreds"));

        // Restarts from a fresh engine with empty PlayerPrefs, as the test constructor does, so
        // this half starts with 50 credits, below the 100 price.
        Commands.Start(null);
        PlayerPrefs.SetInt("CreditNumVar", 50);
        Run("wait 2", "tap ChoosePlayerButton", "wait 0.02", "tap UnlockRandom", "tap BackToMenu", "tap Choose1", "tap Choose2");
        Assert.NotNull(Named("notenoughcreds"));
        Assert.Contains("BackToMenu takes no tap", Printed);
        Assert.Contains("Choose1 takes no tap", Printed);
        Assert.Contains("Choose2 takes no tap", Printed);

        Run("tap CloseNotEnoughCreds");
        Assert.Null(Named("notenoughcreds"));
        Run("tap BackToMenu", "wait 0.02");
        Assert.Equal(4, Engine.Scene);
        Assert.Equal(50, PlayerPrefs.GetInt("CreditNumVar"));
    }
}
