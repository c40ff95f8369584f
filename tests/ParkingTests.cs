// From parking to the end of a level: parking, passengers, win, fail, respawn and the dialogs
// that no script opens (opened through UIManager, as a caller would).
using Xunit;
using static GameRun;

public class ParkingTests
{
    [Fact]
    public void ParkingFillsTheBarWhileInTheBayAndClearsTheBay()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        // z 50 is inside the bay and z 0 outside. After 1.5 s in the bay the bar is shown and has
        // grown; leaving hides it and resets its scale to (0, 1, 0).
        string[] o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "look mapIndication", "move BusPlayer 0 0 50", "wait 1.5", "look ProgressBarBG", "look ProgressBar",
            "move BusPlayer 0 0 0", "look ProgressBarBG", "look ProgressBar", "move BusPlayer 0 0 50", "wait 3.2", "look FL_Cube", "look BR_Cube", "look D_Arrow", "look ParkingIndication",
            "look mapIndication", "look BusPlayer"));
        Assert.Contains("mapIndication: active", o[k + 1]);
        Assert.Contains("ProgressBarBG: active", o[k + 4]);
        Assert.DoesNotContain("scale (0, 1, 0)", o[k + 5]);
        Assert.Contains("ProgressBarBG: inactive", o[k + 7]);
        Assert.Contains("scale (0, 1, 0)", o[k + 8]);
        // Back in the bay, 3.2 s is enough to park. The log line appears, the four markers are
        // scaled to zero, the map marker is hidden, and the bus turns kinematic.
        Assert.Contains("[log] Parked!", o[k + 10]);
        // Commands 11 to 14 are the looks at FL_Cube, BR_Cube, D_Arrow and ParkingIndication.
        for (int i = 11; i <= 14; i++)
        {
            Assert.Contains("scale (0, 0, 0)", o[k + i]);
        }
        Assert.Contains("mapIndication: inactive", o[k + 15]);
        Assert.Contains("kinematic True", o[k + 16]);
    }

    [Fact]
    public void ThePlaneParksOnLevelSixAfterTwoSecondsAndWinsOnce()
    {
        string[] start = StartLevel(6);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=6").Play(Then(start, "wait 15", "move AirPlanePlayer 0 0 50", "wait 1.5", "wait 2", "look NextBtnHolder", "click WinReplayBtn",
            "wait 0.1", "look LevelDescription"));
        // After a 15 s wait the plane is moved into the bay. At 1.5 s the play screen is still up,
        // and 2 s more brings the win dialog with a single placement 3 ad and no error.
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 3]));
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(o[k + 4], "placement 3"));
        Assert.DoesNotContain("[error]", o[k + 4]);
        Assert.Equal("screens: gameWinDialog", Screens(o[k + 4]));
        // Level 6's win dialog hides the next button, and replay reopens level 6's info.
        Assert.Contains("NextBtnHolder: inactive", o[k + 5]);
        Assert.Contains("sprite LevelInfo6", o[k + 8]);
    }

    [Fact]
    public void PassengersBoardAfterParkingOnLevelOneThenTheLevelIsWon()
    {
        string[] start = StartLevel(1);
        int k = start.Length;
        string[] o = new GameRun().Play(Then(start, "look PassengerCountText", "move BusPlayer 0 0 50", "wait 3.5", "look AnimationCamera", "look MainCamera", "look gamePlayScreen",
            "look BusPlayer", "wait 5", "look PassengerCountText", "look Passenger2", "wait 5", "look gamePlayScreen", "click NextBtn", "wait 0.1", "look LevelDescription"));
        // Level 1 starts with 2 passengers. After 3.5 s in the bay, an animation camera at (15, 8,
        // 10) replaces the main one, the play screen is scaled to zero, and the bus is held
        // kinematic.
        Assert.Contains("text \"2\"", o[k + 1]);
        Assert.Contains("AnimationCamera: active, position (15, 8, 10)", o[k + 4]);
        Assert.Contains("MainCamera: inactive", o[k + 5]);
        Assert.Contains("scale (0, 0, 0)", o[k + 6]);
        Assert.Contains("kinematic True", o[k + 7]);
        // 5 s later the count is 4 and Passenger2, playing its walk, is hidden. 5 s more brings
        // the win with the play screen back at full scale, and NextBtn leads into level 2.
        Assert.Contains("text \"4\"", o[k + 9]);
        Assert.Contains("Passenger2: inactive", o[k + 10]);
        Assert.Contains("playing walk", o[k + 10]);
        Assert.Equal("screens: gameWinDialog", Screens(o[k + 11]));
        Assert.Contains("scale (1, 1, 1)", o[k + 12]);
        Assert.Contains("sprite LevelInfo2", o[k + 15]);
    }

    [Fact]
    public void PassengersAlightOnLevelThreeWhileTheClockStands()
    {
        string[] start = StartLevel(3);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=3").Play(Then(start, "look PassengerCountText", "move BusPlayer 0 0 50", "wait 4.5", "look TimerText", "wait 3",
            "look TimerText", "look PassengerCountText", "wait 5"));
        // Level 3 starts with 10 passengers. After parking, the count drops to 8, while the
        // timer's second line stays the same across 3 s.
        Assert.Contains("text \"10\"", o[k + 1]);
        Assert.Equal(o[k + 4].Split('\n')[1], o[k + 6].Split('\n')[1]);
        Assert.Contains("text \"8\"", o[k + 7]);
        Assert.Equal("screens: gameWinDialog", Screens(o[k + 8]));
    }

    [Fact]
    public void PassengersBoardAtTheStartOfLevelFourThenThePlayerDrivesOn()
    {
        string[] start = StartLevel(4);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=4").Play(Then(start, "look PassengerCountText", "wait 3.5", "look AnimationCamera", "look BusPlayer", "wait 5.5",
            "look PassengerCountText", "wait 4.5", "look BusPlayer", "look MainCamera", "look AnimationCamera"));
        // On level 4, boarding starts with no parking. At 3.5 s the animation camera at (15, 8,
        // 40) is up and the bus is kinematic. The count goes from 6 to 8, and 4.5 s later the bus
        // drives again under the main camera.
        Assert.Contains("text \"6\"", o[k + 1]);
        Assert.Contains("AnimationCamera: active, position (15, 8, 40)", o[k + 3]);
        Assert.Contains("kinematic True", o[k + 4]);
        Assert.Contains("text \"8\"", o[k + 6]);
        Assert.Contains("kinematic False", o[k + 8]);
        Assert.Contains("MainCamera: active", o[k + 9]);
        Assert.Contains("AnimationCamera: inactive", o[k + 10]);
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 10]));
    }

    [Fact]
    public void WinningUnlocksTheNextLevelAndOffersReplayAndMenu()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        GameRun run = new GameRun(initialPrefs: "trackcounter=2");
        string[] o = run.Play(Then(start, "move BusPlayer 0 0 50", "wait 3.2", "look BusPlayer", "look LevelCompleteSound", "look GamePlaySound", "click WinReplayBtn", "wait 0.1",
            "look LevelDescription", "click LevelInfoOkBtn", "move BusPlayer 0 0 50", "wait 3.2", "click WinMenuBtn"));
        // Parking for 3.2 s wins with a placement 3 ad; the bus sounds are off, the completion
        // sound plays, and the play music stops. After replay the bus is moved into the bay again
        // for a second win, and WinMenuBtn then returns to the menu.
        Assert.Contains("[ad] placement 3", o[k + 2]);
        Assert.Equal("screens: gameWinDialog", Screens(o[k + 2]));
        Assert.Contains("sounds False", o[k + 3]);
        Assert.Contains("playing True", o[k + 4]);
        Assert.Contains("playing False", o[k + 5]);
        // The win stored trackcounter as 3, one past the level just won.
        Assert.Contains("trackcounter=3", run.StoredPrefs());
        Assert.Contains("sprite LevelInfo2", o[k + 8]);
        Assert.Equal("screens: gameWinDialog", Screens(o[k + 11]));
        Assert.Equal("screens: mainMenu", Screens(o[k + 12]));
    }

    [Fact]
    public void FailDialogPlaysItsSoundAloneAndOffersVideoReplayAndMenu()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        string[] o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "wait 310", "look LevelFailSound", "look GamePlaySound", "look BusPlayer", "click FailWatchVideoBtn",
            "look TimerText", "wait 2", "look TimerText", "click FailReplayBtn"));
        // At time-out the fail sound plays alone. FailWatchVideoBtn sets the clock running again,
        // so the timer's second line changes over 2 s while the fail dialog stays up.
        Assert.Contains("[ad] placement 4", o[k + 1]);
        Assert.Contains("playing True", o[k + 2]);
        Assert.Contains("playing False", o[k + 3]);
        Assert.Contains("sounds False", o[k + 4]);
        Assert.NotEqual(o[k + 6].Split('\n')[1], o[k + 8].Split('\n')[1]);
        Assert.Equal("screens: gameFailDialog", Screens(o[k + 8]));
        Assert.Equal("screens: gamePlayScreen, levelInfoDialog", Screens(o[k + 9]));
        // start is reused in a fresh run, since each GameRun loads the game anew; o[k + 2] answers
        // FailMenuBtn.
        o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "wait 310", "click FailMenuBtn"));
        Assert.Equal("screens: mainMenu", Screens(o[k + 2]));
    }

    [Fact]
    public void FiveSecondsInTheRespawnZoneOfferTheVideoThatPutsTheBusBack()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        // 3 s in the zone at x 40 followed by 3 s back at the origin leaves the play screen up.
        // 5.1 s in the zone opens the respawn dialog and pauses the button sound's listener.
        string[] o = new GameRun(initialPrefs: "trackcounter=2").Play(Then(start, "move BusPlayer 40 0 0", "wait 3", "move BusPlayer 0 0 0", "wait 3", "move BusPlayer 40 0 0",
            "wait 5.1", "look ButtonSound", "click RespawnWatchBtn", "wait 0.1", "look BusPlayer", "move BusPlayer 40 0 0", "wait 5.1", "click RespawnCrossBtn"));
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 4]));
        Assert.Equal("screens: watchVideoToRespwanDialog", Screens(o[k + 6]));
        Assert.Contains("listener paused True", o[k + 7]);
        // RespawnWatchBtn shows placement 5 and puts the bus at (0, 0, -5) with zero velocity. A
        // second stay in the zone opens the dialog again, and RespawnCrossBtn returns to the play
        // screen.
        Assert.Contains("[ad] placement 5", o[k + 8]);
        Assert.Contains("BusPlayer: active, position (0, 0, -5)", o[k + 10]);
        Assert.Contains("velocity (0, 0, 0)", o[k + 10]);
        Assert.Equal("screens: watchVideoToRespwanDialog", Screens(o[k + 12]));
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 13]));
    }

    [Fact]
    public void RewardedVideoAddsTimeAndItsOtherButtonsLeadToFailOrMenu()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        // Show actions run between commands and produce no block of their own, so the indexes skip
        // them: o[k + 3] is the first RemainingTimeText look after the dialog opens.
        GameRun run = new GameRun(initialPrefs: "trackcounter=2");
        string[] o = run.Play(Then(start, "wait 1", run.Show("rewardedVideoDialog"), "wait 1.1", "look RemainingTimeText", "wait 2", "look RemainingTimeText", "click VideoWatchBtn", "wait 0.1",
            "look TimerText", "look RCCCanvas", "wait 3", run.Show("rewardedVideoDialog"), "click VideoCrossBtn", "look TimerText", "wait 2", "look TimerText",
            run.Show("rewardedVideoDialog"), "click VideoMenuBtn"));
        // The remaining time holds still under the dialog. VideoWatchBtn shows placement 0 and
        // returns to play with the timer starting 07 : 01 : 0.
        Assert.Equal(o[k + 3].Split('\n')[1], o[k + 5].Split('\n')[1]);
        Assert.Contains("[ad] placement 0", o[k + 6]);
        Assert.Contains("\"07 : 01 : 0", o[k + 8]);
        Assert.Contains("RCCCanvas: active", o[k + 9]);
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 10]));
        // VideoCrossBtn leads to the fail dialog, where the timer stands still over 2 s, and
        // VideoMenuBtn leads to the menu.
        Assert.Equal("screens: gameFailDialog", Screens(o[k + 11]));
        Assert.Equal(o[k + 12].Split('\n')[1], o[k + 14].Split('\n')[1]);
        Assert.Equal("screens: mainMenu", Screens(o[k + 15]));
    }

    [Fact]
    public void BackParkAlertPausesUntilItsButton()
    {
        string[] start = StartLevel(2);
        int k = start.Length;
        GameRun run = new GameRun(initialPrefs: "trackcounter=2");
        string[] o = run.Play(Then(start, run.Show("backParkAlertDialog"), "look TimerText", "wait 2", "look TimerText", "look ButtonSound", "click BackParkOkBtn", "look ButtonSound",
            "wait 3", "look TimerText"));
        // The alert opened by the action shows in the first look's block. While it is up, the
        // timer stands still across 2 s and the button sound's listener is paused; after
        // BackParkOkBtn both run again.
        Assert.Equal("screens: gamePlayScreen, backParkAlertDialog", Screens(o[k + 1]));
        Assert.Equal(o[k + 1].Split('\n')[1], o[k + 3].Split('\n')[1]);
        Assert.Contains("listener paused True", o[k + 4]);
        Assert.Equal("screens: gamePlayScreen", Screens(o[k + 5]));
        Assert.Contains("listener paused False", o[k + 6]);
        Assert.NotEqual(o[k + 3].Split('\n')[1], o[k + 8].Split('\n')[1]);
    }
}
