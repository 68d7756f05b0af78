/*
 * Drives TwinUMGameMan.DoCredits with different scores and modes, checking the stored best score,
 * the printed leaderboard report and which achievements get unlocked.
 */
using UnityEngine;
using Xunit;

public class ServicesTests : GameTest
{
    [Fact]
    public void DoCredits_saves_the_best_reports_it_and_unlocks_by_mode_once_signed_in()
    {
        Run("wait 2");
        TwinUMGameMan gc = Find<TwinUMGameMan>();
        Assert.True(gc.authed1);

        gc.DoCredits(12, 1);
        Assert.Equal(12, PlayerPrefs.GetInt("highScore1"));
        Assert.Contains("Leaderboard LB1N: 12 reported", Printed);
        Assert.Contains("Achievement unlocked: Normal10", Printed);
        Assert.DoesNotContain("Normal20", Printed);

        // A lower score of 5 must leave the stored best at 12.
        gc.DoCredits(5, 1);
        Assert.Equal(12, PlayerPrefs.GetInt("highScore1"));

        gc.DoCredits(10, 3);
        Assert.Contains("Achievement unlocked: Harder10", Printed);
        // With speed set, the same mode 3 call is expected to unlock INSANE10.
        Find<Options>().speed = true;
        gc.DoCredits(10, 3);
        Assert.Contains("Achievement unlocked: INSANE10", Printed);
    }
}
