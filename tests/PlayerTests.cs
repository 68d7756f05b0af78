/*
 * Checks that a tap takes effect before the next command with no wait, and that show prints a
 * newly loaded scene's texts as first drawn.
 */
using UnityEngine;
using Xunit;

public class PlayerTests : GameTest
{
    [Fact]
    public void A_tap_runs_its_frame_and_show_prints_a_loaded_scene_as_first_drawn()
    {
        PlayerPrefs.SetInt("Cat", 5);
        Run("wait 2", "tap ChoosePlayerButton", "wait 0.5", "tap Choose1", "tap Cat");
        Assert.Equal(2, Find<Options>().sprite1);

        Run("tap BackToMenu", "show");
        Assert.Contains("text hardness: 1 Hoverboard + Normal Speed  = Normal Difficulty", Printed);
    }
}
