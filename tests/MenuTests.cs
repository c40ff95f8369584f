// The menus, driven through the example as a player does.
using Xunit;
using static GameRun;

public class MenuTests
{
    [Fact]
    public void LaunchShowsTheTapScreenThenTheMenuWithItsMusicAndAd()
    {
        // o[0] is the launch block, on the tap screen. o[1] answers TapBtn with the menu and its
        // placement 0 ad.
        string[] o = new GameRun().Play("click TapBtn", "look MainMenuSound", "look RestoreBtnBG", "look Ads");
        Assert.Equal("screens: mainMenuTap", Screens(o[0]));
        Assert.Equal("screens: mainMenu", Screens(o[1]));
        Assert.Contains("[ad] placement 0", o[1]);
        Assert.Contains("playing True", o[2]);
        Assert.Contains("RestoreBtnBG: inactive", o[3]);
        Assert.Contains("hide ads False, banner False", o[4]);
    }

    [Fact]
    public void BackKeyAsksBeforeQuitting()
    {
        // ExitYesBtn quits, so the sixth command, look BusPlayer, is never read. That is why there
        // are six blocks: the launch plus five answered commands.
        string[] o = new GameRun().Play("click TapBtn", "key Escape", "click ExitNoBtn", "key Escape", "click ExitYesBtn", "look BusPlayer");
        Assert.Equal("screens: mainMenu, exit", Screens(o[2]));
        Assert.Equal("screens: mainMenu", Screens(o[3]));
        Assert.Contains("[quit]", o[5]);
        Assert.Equal(6, o.Length);
    }

    [Fact]
    public void BackKeyAfterALevelShowsTheExitDialogAlone()
    {
        // o[^2] answers PauseMenuBtn and o[^1] answers the back key. After a level, the exit
        // dialog comes without the menu under it, unlike the case from launch.
        string[] o = new GameRun().Play(Then(StartLevel(1), "click PauseBtn", "click PauseMenuBtn", "key Escape"));
        Assert.Equal("screens: mainMenu", Screens(o[^2]));
        Assert.Equal("screens: exit", Screens(o[^1]));
    }

    [Fact]
    public void RateUsChoicesReturnToTheMenu()
    {
        // Each rate choice is read from its own block. o[3] answers RateYesBtn with the store link
        // and o[5] answers RateLaterBtn. o[7] answers RateNoBtn with a mail link whose subject
        // escapes its space as %20, so no '+' appears.
        string[] o = new GameRun().Play("click TapBtn", "click RateUsBtn", "click RateYesBtn", "click RateUsBtn", "click RateLaterBtn", "click RateUsBtn", "click RateNoBtn");
        Assert.Equal("screens: rateUs", Screens(o[2]));
        Assert.Contains("[url] market://details?id=com.example.bus", o[3]);
        Assert.Equal("screens: mainMenu", Screens(o[3]));
        Assert.Equal("screens: mainMenu", Screens(o[5]));
        Assert.Contains("[url] mailto:feedback@mail.example?subject=Feedback%3A%20", o[7]);
        Assert.DoesNotContain("+", o[7]);
        Assert.Equal("screens: mainMenu", Screens(o[7]));
    }

    [Fact]
    public void RateUsPromptShowsOnTheNinthShowingOfTheMenu()
    {
        // With a stored count of 8, the menu shown after TapBtn has no prompt, the menu reached
        // back from level selection shows it, and the count is stored as 1 afterward.
        GameRun run = new GameRun(initialPrefs: "rateUs=8");
        string[] o = run.Play("click TapBtn", "click PlayBtn", "click SelectionBackBtn");
        Assert.Equal("screens: mainMenu", Screens(o[1]));
        Assert.Equal("screens: rateUs", Screens(o[3]));
        Assert.Contains("rateUs=1", run.StoredPrefs());
    }

    [Fact]
    public void MoreFunOpensTheMoreGamesPage()
    {
        Assert.Contains("[url] market://search?q=pub:Example", new GameRun().Play("click TapBtn", "click MoreFunBtn")[2]);
    }

    [Fact]
    public void HelpOpensAndCloses()
    {
        string[] o = new GameRun().Play("click TapBtn", "click HelpBtn", "click HelpCloseBtn");
        Assert.Equal("screens: mainMenu, helpScreen", Screens(o[2]));
        Assert.Equal("screens: mainMenu", Screens(o[3]));
    }

    [Fact]
    public void RemoveAdsTakesEffectOnlyOnceTheStoreSaysPaid()
    {
        // Without payment, the store reports not paid, restoring reports no purchase, and no
        // remove-ads key is stored.
        GameRun unpaid = new GameRun();
        string[] o = unpaid.Play("click TapBtn", "click RemoveAdsBtn", "click RestoreBtn");
        Assert.Contains("not paid", o[2]);
        Assert.DoesNotContain("purchased", o[3]);
        Assert.DoesNotContain("jetfighter_remove_ads", unpaid.StoredPrefs());

        GameRun paid = new GameRun();
        // MarkPaid must be called on this GameRun before Play, because both use its load context.
        // A new run over the same prefs file is the next launch, and its menu shows no ad.
        paid.MarkPaid("remove_ads");
        paid.Play("click TapBtn", "click RemoveAdsBtn");
        Assert.Contains("jetfighter_remove_ads=1", paid.StoredPrefs());
        Assert.DoesNotContain("[ad]", new GameRun(paid.Prefs).Play("click TapBtn")[1]);
    }

    [Fact]
    public void LevelSelectionFollowsTheUnlockedLevels()
    {
        // With trackcounter=3, Level4Lock shows, and picking level 4 shows the Lock sprite and
        // hides SelectionPlayBtn. Picking level 3 shows Mission3 and brings the button back.
        string[] o = new GameRun(initialPrefs: "trackcounter=3").Play("click TapBtn", "click PlayBtn", "look Level3Lock", "look Level4Lock", "look SelectionSceneSound",
            "click Level4Btn", "look MissionDescription", "look SelectionPlayBtn", "click Level3Btn", "look MissionDescription", "look SelectionPlayBtn", "click SelectionBackBtn");
        Assert.Contains("[ad] placement 1", o[2]);
        Assert.Contains("Level3Lock: inactive", o[3]);
        Assert.Contains("Level4Lock: active", o[4]);
        Assert.Contains("playing True", o[5]);
        Assert.Contains("sprite Lock", o[7]);
        Assert.Contains("SelectionPlayBtn: inactive", o[8]);
        Assert.Contains("sprite Mission3", o[10]);
        Assert.Contains("SelectionPlayBtn: active", o[11]);
        Assert.Equal("screens: mainMenu", Screens(o[12]));
    }

    [Fact]
    public void LoadingShowsABarSpriteEachSecondThenLoadsTheLevel()
    {
        // Loading advances one sprite a second: Loading0, then Loading1, still Loading5 at 5 s.
        // The level with its info dialog is up after 6 s, a point StartLevel's wait 6.1 passes.
        string[] o = new GameRun().Play("click TapBtn", "click PlayBtn", "click Level1Btn", "click SelectionPlayBtn", "look LoadingBar", "wait 1", "look LoadingBar", "wait 4", "look LoadingBar", "wait 1");
        Assert.Contains("sprite Loading0", o[5]);
        Assert.Contains("sprite Loading1", o[7]);
        Assert.Contains("sprite Loading5", o[9]);
        Assert.Equal("screens: loadingScreen", Screens(o[9]));
        Assert.Equal("screens: gamePlayScreen, levelInfoDialog", Screens(o[10]));
    }
}
