// Level-1 prompts, decorations, the dump-truck yard and the ads of each screen.
using Xunit;
using static GameRun;

public class ExtrasTests
{
    /// <summary>
    /// With the level-1 info dialog still open, the arrow climbs 0.5 in 0.2 s (3.3 to 3.8), half
    /// the 1.0 the decorations test sees once the dialog is closed. After a prompt's button is
    /// clicked, its label is still shown at 1.9 s and gone at 2.1 s. The next prompt then follows,
    /// in the order change control, hazard, signal, location, pause.
    /// </summary>
    [Fact]
    public void LevelOnePromptsRunAtHalfSpeedAndMoveOnTwoSecondsAfterTheirButton()
    {
        string[] start = StartLevel(1, false);
        int k = start.Length;
        // Block 0 is the launch, so o[k + j] answers the j-th command after the start commands:
        // o[k + 1] is the first look here and o[k + 27] the last.
        string[] o = new GameRun().Play(Then(start, "look ChangeControlBtnLabel", "look D_Arrow", "wait 0.2", "look D_Arrow", "click LevelInfoOkBtn", "click ChangeControlBtn",
            "wait 1.9", "look ChangeControlBtnLabel", "wait 0.2", "look ChangeControlBtnLabel", "look HazardBtnLabel", "click HazardBtn", "wait 2.1", "click SignalBtn", "wait 2.1",
            "click LocationBtn", "wait 2.1", "look PauseBtnLabel", "click PauseBtn", "click ResumeBtn", "look PauseBtnLabel", "look LocationBtnLabel", "click PauseBtn",
            "click PauseReplayBtn", "wait 0.1",
            "look ChangeControlBtnLabel", "look HazardBtnLabel"));
        Assert.Contains("ChangeControlBtnLabel: active", o[k + 1]);
        Assert.Contains("position (0, 3.3, 50)", o[k + 2]);
        Assert.Contains("position (0, 3.8, 50)", o[k + 4]);
        Assert.Contains("ChangeControlBtnLabel: active", o[k + 8]);
        Assert.Contains("ChangeControlBtnLabel: inactive", o[k + 10]);
        Assert.Contains("HazardBtnLabel: active", o[k + 11]);
        Assert.Contains("PauseBtnLabel: active", o[k + 18]);
        Assert.Contains("PauseBtnLabel: inactive", o[k + 21]);
        Assert.Contains("LocationBtnLabel: inactive", o[k + 22]);
        // Replaying the level brings the prompts back to the first one, so ChangeControlBtnLabel
        // shows again and HazardBtnLabel stays hidden.
        Assert.Contains("ChangeControlBtnLabel: active", o[k + 26]);
        Assert.Contains("HazardBtnLabel: inactive", o[k + 27]);

        // On level 2 the change-control prompt is not shown.
        start = StartLevel(2);
        o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "look ChangeControlBtnLabel"));
        Assert.Contains("ChangeControlBtnLabel: inactive", o[^1]);
    }

    [Fact]
    public void DecorationsMoveScaleAndFadeBackAndForth()
    {
        string[] start = StartLevel(1);
        int k = start.Length;
        string[] o = new GameRun().Play(Then(start, "look D_Arrow", "wait 0.2", "look D_Arrow", "wait 0.2", "look D_Arrow", "look IndicationRing", "wait 0.5", "look IndicationRing",
            "look FadingImage", "wait 0.5", "look FadingImage", "wait 0.5", "look FadingImage", "look PathMover", "wait 30", "look PathMover"));
        // Over two 0.2 s steps the arrow gains 1.0 and then only 0.2, the ring shrinks from 1.07
        // to 1.06, and the fading image reads 0.523, 0.761, then 0.016 over half-second steps.
        Assert.Contains("position (0, 3.4, 50)", o[k + 1]);
        Assert.Contains("position (0, 4.4, 50)", o[k + 3]);
        Assert.Contains("position (0, 4.6, 50)", o[k + 5]);
        Assert.Contains("scale (1.07, 1.07, 1)", o[k + 6]);
        Assert.Contains("scale (1.06, 1.06, 1)", o[k + 8]);
        Assert.Contains("alpha 0.523", o[k + 9]);
        Assert.Contains("alpha 0.761", o[k + 11]);
        Assert.Contains("alpha 0.016", o[k + 13]);
        // PathMover is read at the start and again after 30 s, when it is at (10, 0, 120).
        Assert.Contains("position (1.98, 0, 100)", o[k + 14]);
        Assert.Contains("position (10, 0, 120)", o[k + 16]);
    }

    [Fact]
    public void TheYardTipsTheDumpTruckAndUnloadsThePlayerTruck()
    {
        string[] o = new GameRun().Play("wait 5", "look DumpTruck", "look DumpTruckBed", "wait 10", "look DumpTruck", "move PlayerTruck 1000 0 0", "look PlayerTruck", "look UnloadTruck",
            "wait 2", "look Trash1", "wait 4", "look Trash2", "wait 2", "look Trash1", "wait 3", "look UnloadTruck");
        // This test runs from launch without opening a level, so o[n] answers the n-th command:
        // o[2] is the dump truck 5 s in, and o[5] is the same truck at 15 s, no longer kinematic
        // and with its Animator off.
        Assert.Contains("kinematic True", o[2]);
        Assert.Contains("dumbTruckFlag True", o[3]);
        Assert.Contains("kinematic False", o[5]);
        Assert.Contains("Animator: enabled False", o[5]);
        // Moving the player truck to x 1000 hides it and starts the unload truck's Take 001 at
        // speed 0.1. The trash pieces are read at 2, 6 and 8 s, and the unload truck is gone 11 s
        // after the move.
        Assert.Contains("PlayerTruck: inactive", o[7]);
        Assert.Contains("playing Take 001, speed 0.1", o[8]);
        Assert.Contains("UnloadTruck: active", o[8]);
        Assert.Contains("kinematic True", o[10]);
        Assert.Contains("kinematic False", o[12]);
        Assert.Contains("kinematic True", o[14]);
        Assert.Contains("UnloadTruck: inactive", o[16]);
    }

    [Fact]
    public void RemovedAdsLeaveOnlyTheVideosThePlayerAsksFor()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "jetfighter_remove_ads=1 trackcounter=2").Play(Then(start, "click PauseBtn", "click ResumeBtn", "look Ads", "move BusPlayer 40 0 0",
            "wait 5.1", "click RespawnWatchBtn"));
        // With ads removed, no block but the last carries an ad, not even the pause dialog's. Only
        // the respawn video the player asks for with RespawnWatchBtn, after 5.1 s at x 40, still
        // shows placement 5.
        Assert.DoesNotContain("[ad]", string.Concat(o[..^1]));
        Assert.Contains("banner False", o[k + 3]);
        Assert.Contains("[ad] placement 5", o[^1]);
    }
}
