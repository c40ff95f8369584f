// Level play: start, camera and controls, signals, clocks and time-out, pause.
using Xunit;
using static GameRun;

public class LevelTests
{
    [Fact]
    public void LevelStartsWithTheInfoDialogOverAFrozenClock()
    {
        // StartLevel(2, false) leaves the info dialog open. A trackcounter at least as high as the
        // level number, as LevelSelectionFollowsTheUnlockedLevels shows, is what lets StartLevel
        // pick level 2.
        string[] start = StartLevel(2, false);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=6").Play(Then(start, "look Level1", "look Level2", "look BusPlayer", "look MainCamera", "look MiniMap",
            "look LevelDescription", "wait 2", "look TimerText", "look RemainingTimeText", "look GamePlaySound", "look Ads", "click LevelInfoOkBtn", "look RCCCanvas", "look MiniMap", "wait 3", "look TimerText"));
        // o[k] answers the last start command, the wait 6.1 that ends loading, so it already shows
        // the dialog over the play screen.
        Assert.Equal("screens: gamePlayScreen, levelInfoDialog", Screens(o[k]));
        Assert.Contains("Level1: inactive", o[k + 1]);
        Assert.Contains("Level2: active", o[k + 2]);
        Assert.Contains("position (0, 0, -10)", o[k + 3]);
        Assert.Contains("following CameraPivot, distance 14.08, height 6", o[k + 4]);
        Assert.Contains("target BusPlayer", o[k + 5]);
        Assert.Contains("sprite LevelInfo2", o[k + 6]);
        // The clock still reads 07 : 10 : 00 after 2 s under the dialog, so it is frozen. Once the
        // dialog is closed, it reads 07 : 10 : 02 after a 3 s wait.
        Assert.Contains("\"07 : 10 : 00\"", o[k + 8]);
        Assert.Contains("\"03 : 00\"", o[k + 9]);
        Assert.Contains("playing True", o[k + 10]);
        Assert.Contains("banner False", o[k + 11]);
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 12]));
        Assert.Contains("RCCCanvas: active", o[k + 13]);
        Assert.Contains("MiniMap: active", o[k + 14]);
        Assert.Contains("\"07 : 10 : 02\"", o[k + 16]);
    }

    [Fact]
    public void CameraControlsAndOverviewFollowTheButtons()
    {
        string[] start = StartLevel(1);
        int k = start.Length;
        string[] o = new GameRun().Play(Then(start, "click CameraBtn", "look MainCamera", "click CameraBtn", "click CameraBtn", "click CameraBtn", "click CameraBtn", "click CameraBtn",
            "click CameraBtn", "click CameraBtn", "look CameraPivot", "click ChangeControlBtn", "look ChangeControlBtn", "look BusPlayer", "look ChangeControlsLabel", "look SteeringLabel",
            "look AcceleratorLabel", "click ChangeControlBtn", "look BusPlayer", "click LocationBtn", "click CameraBtn", "look MainCamera", "click LocationBtn", "look MainCamera",
            "click LevelInfoBtn", "look D_Arrow", "wait 1", "look D_Arrow"));
        // One CameraBtn press turns the camera 45 degrees around the pivot: at distance 14.08,
        // 14.08 × sin 45° ≈ 9.96 on both x and z, at height 6. Eight presses in all (one, then
        // seven more) make 360 degrees, so the pivot is back at rotation zero.
        Assert.Contains("position (-9.96, 6, -9.96), rotation (0, 45, 0)", o[k + 2]);
        Assert.Contains("rotation (0, 0, 0)", o[k + 10]);
        // The first ChangeControlBtn click swaps in the steering wheel and its labels; the second
        // click, read at o[k + 18], switches it off.
        Assert.Contains("sprite SteeringControls", o[k + 12]);
        Assert.Contains("steering wheel True", o[k + 13]);
        Assert.Contains("ChangeControlsLabel: inactive", o[k + 14]);
        Assert.Contains("SteeringLabel: active", o[k + 15]);
        Assert.Contains("AcceleratorLabel: active", o[k + 16]);
        Assert.Contains("steering wheel False", o[k + 18]);
        // LocationBtn gives the overview: far clip 500, distance 160, height 90. A CameraBtn press
        // while in the overview leaves the rotation at zero, and a second LocationBtn brings back
        // 200, 14.08 and 6.
        Assert.Contains("rotation (0, 0, 0)", o[k + 21]);
        Assert.Contains("far clip 500", o[k + 21]);
        Assert.Contains("distance 160, height 90", o[k + 21]);
        Assert.Contains("far clip 200", o[k + 23]);
        Assert.Contains("distance 14.08, height 6", o[k + 23]);
        // LevelInfoBtn reopens the dialog alone, with no play screen under it. The arrow's first
        // output line is unchanged 1 s later, so the arrow stands still meanwhile.
        Assert.Equal("screens: levelInfoDialog", Screens(o[k + 24]));
        Assert.Equal(o[k + 25].Split('\n')[0], o[k + 27].Split('\n')[0]);
    }

    [Fact]
    public void SignalsBlinkTheSideOfTheSteeringAndTheHazardBlinksBoth()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "steer 0.5", "press SignalBtn", "release SignalBtn", "look RightSignalLight", "look LeftSignalLight",
            "wait 0.5", "look RightSignalLight", "steer -0.5", "wait 0.5", "look LeftSignalLight", "steer 0", "press SignalBtn", "release SignalBtn", "wait 1.1", "look LeftSignalLight",
            "look RightSignalLight", "click HazardBtn", "look RightSignalLight", "look LeftSignalLight", "look HazardBtn", "wait 1", "look LeftSignalLight", "click HazardBtn", "wait 2",
            "look HazardBtn", "look RightSignalLight", "steer 0.5", "press SignalBtn", "release SignalBtn", "wait 1.3", "look RightSignalLight", "click HazardBtn", "wait 150.2",
            "look RightSignalLight", "wait 1", "look RightSignalLight"));
        // Steering picks the side. At 0.5, a signal press lights the right light and leaves the
        // left off; 0.5 s later the right is off.
        Assert.Contains("RightSignalLight: active", o[k + 4]);
        Assert.Contains("LeftSignalLight: inactive", o[k + 5]);
        Assert.Contains("RightSignalLight: inactive", o[k + 7]);
        // With steering at -0.5, the left light is on half a second later. After steering returns
        // to 0 and the signal is pressed again, both lights are off 1.1 s on.
        Assert.Contains("LeftSignalLight: active", o[k + 10]);
        Assert.Contains("LeftSignalLight: inactive", o[k + 15]);
        Assert.Contains("RightSignalLight: inactive", o[k + 16]);
        // The hazard lights both sides and shows HazardOn, and the left is off 1 s later. A second
        // click shows HazardOff, with the right still off 2 s on.
        Assert.Contains("RightSignalLight: active", o[k + 18]);
        Assert.Contains("LeftSignalLight: active", o[k + 19]);
        Assert.Contains("sprite HazardOn", o[k + 20]);
        Assert.Contains("LeftSignalLight: inactive", o[k + 22]);
        Assert.Contains("sprite HazardOff", o[k + 25]);
        Assert.Contains("RightSignalLight: inactive", o[k + 26]);
        // A right signal is off 1.3 s after its press. The hazard turned on next is lit at 150.2 s
        // and off again 1 s later.
        Assert.Contains("RightSignalLight: inactive", o[k + 31]);
        Assert.Contains("RightSignalLight: active", o[k + 34]);
        Assert.Contains("RightSignalLight: inactive", o[k + 36]);
    }

    [Fact]
    public void ClocksStartFromTheLevelsValuesAndStandStillOnLevelOne()
    {
        string[] start = StartLevel(4);
        int k = start.Length;
        // Level 4 starts its clocks from its own values: after 2.5 s they read 11 : 50 : 02 and 02
        // : 28.
        string[] o = new GameRun(initialPrefs: "trackcounter=4").Play(Then(start, "wait 2.5", "look TimerText", "look RemainingTimeText"));
        Assert.Contains("\"11 : 50 : 02\"", o[k + 2]);
        Assert.Contains("\"02 : 28\"", o[k + 3]);

        start = StartLevel(1);
        k = start.Length;
        // On level 1 both clocks are scaled to zero, and their texts still read 07 : 15 : 00 and
        // 03 : 00 after 3 s.
        o = new GameRun().Play(Then(start, "wait 3", "look TimerClock", "look TimerText", "look RemainingClock", "look RemainingTimeText"));
        Assert.Contains("scale (0, 0, 0)", o[k + 2]);
        Assert.Contains("\"07 : 15 : 00\"", o[k + 3]);
        Assert.Contains("scale (0, 0, 0)", o[k + 4]);
        Assert.Contains("\"03 : 00\"", o[k + 5]);
    }

    [Fact]
    public void TimeOutShowsTheFailDialogOnceAndFreezesTime()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        // The single 310 s wait ends in the fail dialog, and the regex count requires placement 4
        // to appear exactly once in that block. The timer then keeps the same first line over the
        // next 5 s and reads 07 : 15 : 00.
        string[] o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "wait 310", "look TimerText", "wait 5", "look TimerText"));
        Assert.Equal("screens: gameFailDialog", Screens(o[k + 1]));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(o[k + 1], "placement 4"));
        Assert.Equal(o[k + 2].Split('\n')[0], o[k + 4].Split('\n')[0]);
        Assert.Contains("\"07 : 15 : 00\"", o[k + 4]);
    }

    [Fact]
    public void PauseFreezesPlayAndOffersResumeReplayAndMenu()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "click PauseBtn", "look RCCCanvas", "look BusPlayer", "look GamePlaySound", "look TimerText", "wait 2",
            "look TimerText", "click ResumeBtn", "look RCCCanvas", "look GamePlaySound", "click PauseBtn", "click PauseReplayBtn", "wait 0.1", "look BusPlayer", "click LevelInfoOkBtn", "click PauseBtn", "click PauseMenuBtn"));
        Assert.Contains("[ad] placement 2", o[k + 1]);
        Assert.Equal("screens: gamePauseDialog", Screens(o[k + 1]));
        Assert.Contains("RCCCanvas: inactive", o[k + 2]);
        Assert.Contains("sounds False", o[k + 3]);
        Assert.Contains("listener paused True", o[k + 4]);
        // o[k + 5] and o[k + 7] are the two timer looks taken 2 s apart under pause, and their
        // second lines must match.
        Assert.Equal(o[k + 5].Split('\n')[1], o[k + 7].Split('\n')[1]);
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 8]));
        Assert.Contains("RCCCanvas: active", o[k + 9]);
        Assert.Contains("listener paused False", o[k + 10]);
        Assert.Equal("screens: gamePlayScreen, levelInfoDialog", Screens(o[k + 12]));
        // PauseReplayBtn restarts the level with its info dialog, and 0.1 s later the bus is back
        // at its start of (0, 0, -10).
        Assert.Contains("position (0, 0, -10)", o[k + 14]);
        Assert.Equal("screens: mainMenu", Screens(o[k + 17]));
    }
}
