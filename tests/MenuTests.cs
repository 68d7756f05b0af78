/*
 * Drives start-up and the main menu, scene 4: the sign-in and the objects kept across scenes, the
 * mode choice and its credit multiplier, the saved credits and sparkles setting, the leaderboard
 * and achievement services, and the rating prompts. Going to Instructions and back, with
 * 0.1-second waits, opens the menu again, which the tests use to make it show PlayerPrefs changed
 * after it first opened.
 */
using System;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void Start_up_signs_in_and_opens_the_menu_keeping_one_of_each_kept_object()
    {
        Run("wait 0.02");
        // One frame in, exactly one object carries each of these tags.
        Assert.Equal(1, Count("IOSNat"));
        Assert.Equal(1, Count("TwinGC"));
        // 0.02 and 1.98 make the two seconds of start-up after which the menu is active; other
        // tests use wait 2 for the same.
        Run("wait 1.98");
        Assert.Equal(4, Engine.Scene);
        Assert.Contains("the local player is signed in", Printed);
        Assert.NotNull(Named("LeaderboardsClick"));
        Assert.NotNull(Named("AchievementsClick"));

        Run("tap Instructions", "wait 0.1", "tap BackToMenu", "wait 0.1");
        Assert.Equal(4, Engine.Scene);
        // The counts stay at one after the menu opens again, so reopening it does not duplicate
        // the kept objects.
        Assert.Equal(1, Count("TwinGC"));
        Assert.Equal(1, Count("Options"));
        Assert.Equal(1, Count("Stuff"));
    }

    [Fact]
    public void Rating_prompt_shows_the_delegates_message_at_start()
    {
        Run("wait 0.1");
        Assert.Contains("Rate my app: My own localised message", Printed);
    }

    [Fact]
    public void Mode_choice_sets_level_speed_texts_and_the_credit_multiplier()
    {
        Run("wait 2");
        Options options = Find<Options>();
        // Each row taps a board count and a speed in one frame; level follows the board count, and
        // the multiplier goes 1, 2, 4, 6 from easiest to hardest and is saved as CredMulti.
        foreach ((string hover, string speed, int level, string text, int multi) in new[] {
            ("Hover1", "NormalS", 1, "1 Hoverboard + Normal Speed  = Normal Difficulty", 1),
            ("Hover1", "FastS", 1, "1 Hoverboard + Fast Speed  = Hard Difficulty", 2),
            ("Hover2", "NormalS", 2, "2 Hoverboards + Normal Speed  = Harder Difficulty", 4),
            ("Hover2", "FastS", 2, "2 Hoverboards + Fast Speed  = INSANE Difficulty", 6) }) {
            Run("tap " + hover, "tap " + speed, "wait 0.02");
            Assert.Equal(level, options.level);
            Assert.Equal(speed == "FastS", options.speed);
            Assert.Equal(text, TextOf("hardness"));
            Assert.Equal(multi + " * Credits", TextOf("CredTimes"));
            Assert.Equal(multi, PlayerPrefs.GetInt("CredMulti"));
        }

        PlayerPrefs.SetInt("CredBonusMultiTimes", 3);
        Run("tap Instructions", "wait 0.1", "tap BackToMenu", "wait 0.1");
        // The last row's choice, two boards and fast, holds after reopening, so 6 times 3 saved
        // bonus goes gives 18.
        Assert.Equal("(6 * Difficulty Bonus) * (3 * Ad Bonus) = 18 * Credits", TextOf("CredTimes"));
    }

    [Fact]
    public void Credits_show_the_saved_number_or_zero()
    {
        Run("wait 2");
        // With no saved CreditNumVar, GetInt gives 0.
        Assert.Equal("Credits: 0", TextOf("CredAmount"));
        PlayerPrefs.SetInt("CreditNumVar", 250);
        Run("tap Instructions", "wait 0.1", "tap BackToMenu", "wait 0.1");
        Assert.Equal("Credits: 250", TextOf("CredAmount"));
    }

    [Fact]
    public void Instructions_open_and_go_back_to_the_menu()
    {
        Run("wait 2", "tap Instructions", "wait 0.02");
        Assert.Equal(3, Engine.Scene);
        Run("tap BackToMenu", "wait 0.02");
        Assert.Equal(4, Engine.Scene);
    }

    [Fact]
    public void Leaderboards_and_achievements_show_what_the_services_hold_and_a_higher_saved_best_is_reported()
    {
        PlayerPrefs.SetInt("highScore1", 15);
        PlayerPrefs.SetString("Ach15", "true");
        Run("wait 2");
        // The saved best of 15 is reported to LB1N at start-up and becomes high1.
        Assert.Contains("Leaderboard LB1N: 15 reported", Printed);
        Assert.Equal(15, Find<Options>().high1);

        Run("tap LeaderboardsClick", "tap AchievementsClick");
        Assert.Contains("Leaderboards: LB1N 15", Printed);
        Assert.Contains("Achievements: Unlocker", Printed);

        // The leaderboard's best is now above the saved one: it is not reported again, and wins.
        PlayerPrefs.SetInt("highScore1", 3);
        Run("tap Instructions", "wait 0.1", "tap BackToMenu", "wait 0.1");
        Assert.Equal(15, Find<Options>().high1);
        Assert.DoesNotContain("LB1N: 3 reported", Printed);
    }

    [Fact]
    public void Menu_started_with_no_TwinGC_object_uses_the_saved_bests_and_its_service_buttons_do_nothing()
    {
        PlayerPrefs.SetInt("highScore1", 9);
        // Opening scene 4 directly skips start-up, so no TwinGC object exists; the service taps
        // must not throw, and high1 comes from the saved 9.
        Engine.Start(4);
        Run("tap LeaderboardsClick", "tap AchievementsClick");
        Assert.Equal(9, Find<Options>().high1);
        Assert.DoesNotContain("Exception", Printed);
    }

    [Fact]
    public void Sparkles_button_shows_only_after_a_purchase_and_flips_the_setting()
    {
        Run("wait 2", "tap Sparkles");
        // With no saved Sparkles setting the button is absent, so the player reports there is no
        // such button.
        Assert.Contains("No button Sparkles", Printed);

        Commands.Start(null);
        PlayerPrefs.SetString("Sparkles", "Off");
        Run("wait 2");
        Assert.Equal("Hoverboard Sparkles = Off", TextOf("sparklesbutt"));
        // Each tap flips the label, the saved string and Options.sparkles together.
        Run("tap Sparkles");
        Assert.Equal("Hoverboard Sparkles = On", TextOf("sparklesbutt"));
        Assert.Equal("On", PlayerPrefs.GetString("Sparkles"));
        Assert.True(Find<Options>().sparkles);
        Run("tap Sparkles");
        Assert.Equal("Off", PlayerPrefs.GetString("Sparkles"));
        Assert.False(Find<Options>().sparkles);
    }

    [Fact]
    public void Rating_is_requested_from_thirty_rounds_unless_rated_or_refused()
    {
        PlayerPrefs.SetInt("TimesPlayed", 29);
        Run("wait 2");
        Assert.DoesNotContain("a rating is requested", Printed);

        Commands.Start(null);
        PlayerPrefs.SetInt("TimesPlayed", 30);
        Run("wait 2");
        Assert.Contains("Store review: a rating is requested", Printed);

        Commands.Start(null);
        PlayerPrefs.SetInt("TimesPlayed", 30);
        PlayerPrefs.SetInt("NoRate", 1);
        // Only the output after this third start is searched, since the second start in this test
        // has already printed the request.
        Console.Out.Flush();
        int before = Printed.Length;
        Run("wait 2");
        Assert.DoesNotContain("a rating is requested", Printed.Substring(before));
    }
}
