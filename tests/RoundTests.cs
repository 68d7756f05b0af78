/*
 * Drives rounds in the game scenes, build index 1 for one hoverboard and 2 for two: gate spawning
 * and counting, steering, the panels closing in, stars, fast speed, and what the end of a round
 * offers and saves. Rounds are kept alive with GameTest.Steer and ended either by WaitForCrash
 * with no touch or by EndWithTenGates, which sets the gate count straight on Game.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

public class RoundTests : GameTest
{
    private static float Y(string name) => Named(name).transform.position.y;

    /// <summary>In build index 1 the panels close in at 10 gates, and a sinking board then touches the bottom one.</summary>
    private static Game EndWithTenGates()
    {
        Game game = Find<Game>();
        // Ten gates moves the panels from 4.7 to 4.6, and with no touch the board sinks onto the
        // bottom one within 3 seconds, which the assert confirms.
        game.gates = 10;
        Run("touch none");
        WaitForCrash(3);
        Assert.True(game.finished);
        return game;
    }

    [Fact]
    public void One_hoverboard_round_spawns_and_counts_gates_rises_and_sinks_and_ends_on_a_crash()
    {
        Run("wait 2", "tap PlayLev", "wait 0.02");
        Game game = Find<Game>();
        // Each gate's x from the last frame; a jump of more than 1 unit means the gate was sent
        // back to spawn.
        float[] lastX = game.gateobs.Select(g => g.transform.position.x).ToArray();
        int spawns = 0;
        Steer(10, () => {
            Assert.False(game.finished);
            for (int i = 0; i < 4; i++) {
                Vector3 p = game.gateobs[i].transform.position;
                if (Math.Abs(p.x - lastX[i]) > 1f) {
                    spawns++;
                    // A respawned gate appears at x 6, at least 0.7 above or below the gate before
                    // it in the cycle, index (i+3)%4, and only while time1 is in its window: gate
                    // 2, for example, between 2.8 and 3.35.
                    Assert.Equal(6f, p.x, 3);
                    Assert.True(Math.Abs(p.y - game.gateobs[(i + 3) % 4].transform.position.y) >= 0.699f);
                    Assert.InRange(game.time1, i * 1.4f, i * 1.4f + 0.55f);
                } else {
                    Assert.True(p.x < lastX[i]);
                }
                lastX[i] = p.x;
            }
        });
        // Ten seconds of steering respawn each of the 4 gates twice.
        Assert.Equal(8, spawns);
        Assert.True(game.gates >= 3);
        Assert.Equal(game.gates.ToString(), TextOf("gatesNum"));

        WaitForCrash();
        Assert.True(game.finished);
        Assert.True(Find<Options>().gamedone);
        Assert.NotNull(Named("crash effect"));
        float x = game.gateobs[0].transform.position.x;
        Run("wait 1");
        // After the crash the gates no longer move.
        Assert.Equal(x, game.gateobs[0].transform.position.x);

        Run("tap RetryButton", "wait 1.3");
        // With no touch for 1.3 seconds after retry the board sinks to about -1.82; a held touch
        // for 1.2 seconds lifts it to about 1.62.
        Assert.InRange(Y("hover1"), -1.84f, -1.8f);
        EndWithTenGates();
        Run("tap RetryButton", "touch left", "wait 1.2");
        Assert.InRange(Y("hover1"), 1.6f, 1.64f);
    }

    [Fact]
    public void Two_hoverboard_round_steers_each_board_from_its_half_and_ends_when_either_crashes()
    {
        // Touching the right half for 0.5 seconds lifts only hover2, to about 0.75, while hover1
        // sinks to about -0.75; the left half then brings both back near 0, so each board answers
        // only its own half.
        Run("wait 2", "tap Hover2", "tap PlayLev", "wait 0.02", "touch right", "wait 0.5");
        Assert.Equal(2, Engine.Scene);
        Assert.InRange(Y("hover1"), -0.8f, -0.7f);
        Assert.InRange(Y("hover2"), 0.7f, 0.8f);
        Run("touch left", "wait 0.5");
        Assert.InRange(Y("hover1"), -0.05f, 0.05f);
        Assert.InRange(Y("hover2"), -0.05f, 0.05f);

        Game game = Find<Game>();
        Steer(6);
        Assert.False(game.finished);
        Assert.True(game.gates >= 2);
        // Holding left keeps hover1 up while hover2 sinks, so the round ends on one board's crash.
        Run("touch left");
        WaitForCrash();
        Assert.True(game.finished);
    }

    [Fact]
    public void Harder_as_it_goes_panels_close_in_stars_show_and_fast_speed_scales_time()
    {
        Run("wait 2", "tap PlayLev", "wait 0.02");
        Game game = Find<Game>();
        foreach ((int gates, float top, bool star2, bool star4) in new[] {
            (7, 4.7f, false, false), (8, 4.7f, true, false), (10, 4.6f, false, false), (18, 4.6f, false, true),
            (20, 4.5f, false, false), (29, 4.5f, true, false), (30, 4.5f, false, false) }) {
            // Each row sets the gate count and runs one frame; the panels sit at 4.7 and -4.7
            // below 10 gates, 4.6 from 10 and 4.5 from 20, and each star shows only at the listed
            // counts.
            game.gates = gates;
            Run("wait 0.02");
            Assert.Equal(top, game.panel1s[0].transform.position.y, 3);
            Assert.Equal(-top, game.panel2s[0].transform.position.y, 3);
            Assert.Equal(star2, game.gateobj2.star.enabled);
            Assert.Equal(star4, game.gateobj4.star.enabled);
        }
        Assert.Equal(1f, Time.timeScale);

        Run("touch none");
        WaitForCrash(3);
        Assert.True(game.finished);
        Run("tap BackButton", "wait 0.02", "tap Hover2", "tap FastS", "tap PlayLev", "wait 0.02");
        // Fast speed scales time by 1.8, and in the two-board scene 10 gates leave the panels at
        // 4.7.
        Assert.Equal(1.8f, Time.timeScale);
        Find<Game>().gates = 10;
        Run("wait 0.02");
        Assert.Equal(4.7f, Find<Game>().panel1s[0].transform.position.y, 3);
    }

    [Fact]
    public void End_of_round_works_out_credits_and_high_score_and_every_tenth_round_shows_an_ad()
    {
        // Nine saved ad rounds make this the tenth, so an ad shows and the count resets; sparkles
        // are turned on from Off, so the particles emit until the round ends.
        PlayerPrefs.SetInt("CredBonusMultiTimes", 2);
        PlayerPrefs.SetInt("AdTimes", 9);
        PlayerPrefs.SetString("Sparkles", "Off");
        Run("wait 2", "tap Sparkles", "tap FastS", "tap PlayLev", "wait 0.02");
        Game game = Find<Game>();
        Assert.True(game.parts[0].emission.enabled);

        EndWithTenGates();
        // Worked credits: 10 gates times 2 for one board at fast speed times 3 with two bonus goes
        // saved gives 60.
        Assert.Equal("(10 Gates passed) * (2 * Credit Multiplier) * ( 3 * Ad Multiplier) = 60 Credits", TextOf("credstring"));
        Assert.Equal("High Score: 10", TextOf("highscorebit"));
        Assert.False(game.parts[0].emission.enabled);
        Assert.Contains("a full-screen ad is shown", Printed);
        Assert.Equal(0, PlayerPrefs.GetInt("AdTimes"));
        // The end buttons appear between 2.7 and 2.8 seconds after the round ends.
        Run("wait 2.7");
        Assert.Null(Named("RetryButton"));
        Run("wait 0.1");
        foreach (string button in new[] { "RetryButton", "BackButton", "Replayed", "ShareSocialMedia" }) {
            Assert.NotNull(Named(button));
        }
    }

    [Fact]
    public void Retry_adds_the_credits_spends_a_bonus_go_and_restarts_the_round_in_place()
    {
        PlayerPrefs.SetInt("CreditNumVar", 5);
        PlayerPrefs.SetInt("CredBonusMultiTimes", 2);
        Run("wait 2", "tap PlayLev", "wait 0.02");
        Game game = EndWithTenGates();
        Run("tap RetryButton", "wait 0.02");

        // Retry adds 10 gates times 1 times 3 to the 5 saved credits, giving 35, and spends one of
        // the two bonus goes.
        Assert.Equal(35, PlayerPrefs.GetInt("CreditNumVar"));
        Assert.Equal(1, PlayerPrefs.GetInt("CredBonusMultiTimes"));
        Assert.Equal(1, Engine.Scene);
        Assert.False(game.finished);
        Assert.Equal("0", TextOf("gatesNum"));
        Assert.Equal("Ad Bonus: 1 more goes", TextOf("goesText"));
        Assert.Equal("Credits: 35", TextOf("totalcred"));
        Assert.Equal(string.Empty, TextOf("credstring"));
        // The round restarts in scene 1: board near 0, panels back at 4.7, every gate but the
        // first far to the right.
        Assert.InRange(Y("hover1"), -0.1f, 0f);
        Assert.Equal(4.7f, game.panel1s[0].transform.position.y, 3);
        Assert.All(game.gateobs.Skip(1), g => Assert.True(g.transform.position.x > 20f));
        Assert.Null(Named("RetryButton"));
    }

    [Fact]
    public void Back_reports_the_visits_best_saves_credits_and_rounds_and_shows_them_in_the_menu()
    {
        PlayerPrefs.SetInt("CreditNumVar", 5);
        PlayerPrefs.SetInt("TimesPlayed", 3);
        Run("wait 2", "tap PlayLev", "wait 0.02");
        EndWithTenGates();
        // With no bonus goes the credit text has no ad term: 10 times 1 is 10.
        Assert.Equal("(10 Gates passed) * (1 * Credit Multiplier) = 10 Credits", TextOf("credstring"));
        Run("tap RetryButton");
        int gates = WaitForCrash().gates;
        Run("tap BackButton", "wait 0.02");

        Assert.Equal(4, Engine.Scene);
        Assert.Equal(10, PlayerPrefs.GetInt("highScore1"));
        Assert.Contains("Leaderboard LB1N: 10 reported", Printed);
        Assert.Contains("Achievement unlocked: Normal10", Printed);
        // The first round's 10 credits were added on retry and the second round's on Back, so 5
        // becomes 15 plus its gates; two rounds raise TimesPlayed from 3 to 5.
        Assert.Equal(15 + gates, PlayerPrefs.GetInt("CreditNumVar"));
        Assert.Equal(5, PlayerPrefs.GetInt("TimesPlayed"));
        Assert.Equal("Credits: " + (15 + gates), TextOf("CredAmount"));
    }

    [Fact]
    public void Continue_after_an_ad_grants_bonus_goes_and_resumes_once_with_the_score_kept()
    {
        Run("wait 2", "tap PlayLev", "wait 0.02");
        Game game = EndWithTenGates();
        Run("tap Replayed");
        Assert.Equal("Ad Bonus: 10 more goes", TextOf("goesText"));
        Assert.Null(Named("RetryButton"));
        Assert.Null(Named("Replayed"));
        // Continuing parks every gate at x 30 and sets time1 to 2.8, with ten bonus goes granted.
        Assert.All(game.gateobs, g => Assert.Equal(30f, g.transform.position.x));
        Assert.Equal(2.8f, game.time1, 3);

        Run("tap ReplayedPressed", "wait 0.02");
        Assert.False(game.finished);
        Assert.Equal(10, game.gates);
        Assert.Null(Named("ReplayedPressed"));
        WaitForCrash();
        Run("wait 0.02");
        // After the resumed round crashes, Retry is offered again but Replayed is not, so a round
        // resumes only once.
        Assert.NotNull(Named("RetryButton"));
        Assert.Null(Named("Replayed"));
    }

    [Fact]
    public void Share_captures_the_screen_at_the_end_of_the_frame_and_shows_the_share_sheet()
    {
        Run("wait 2", "tap PlayLev", "wait 0.02");
        EndWithTenGates();
        Run("tap ShareSocialMedia");
        Assert.Contains("Share sheet: My latest score in '", Printed);
        Assert.Contains("' with 1 Character and Normal Speed! #", Printed);
        Assert.Contains(" | https://", Printed);
        // The image size is the stub's fixed 1280 by 720 screen.
        Assert.Contains(" | image 1280x720", Printed);
    }

    [Fact]
    public void Hoverboards_wear_the_avatars_that_options_hold()
    {
        Run("wait 2", "tap Hover2");
        Options options = Find<Options>();
        options.sprite1 = 3;
        options.sprite2 = 5;
        Run("tap PlayLev", "wait 0.02");
        // The sprite numbers held in Options pick sprites named after them.
        Assert.Equal("avatar 3", Named("hover1").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("avatar 5", Named("hover2").GetComponent<SpriteRenderer>().sprite.name);
    }
}
