/// <summary>
/// MAIN_MENU is the status at launch; INIT is set on the way back to the menu.
/// </summary>
public enum GAME_STATUS
{
    MAIN_MENU,
    INIT,
    LEVEL_SELECTION,
    LEVEL_PLAY,
    GAME_WIN
}

public enum UIElementName
{
    mainMenuTap,
    mainMenu,
    levelSelection,
    loadingScreen,
    gamePlayScreen,
    levelInfoDialog,
    gamePauseDialog,
    gameWinDialog,
    gameFailDialog,
    exit,
    helpScreen,
    rateUs,
    rewardedVideoDialog,
    watchVideoToRespwanDialog,
    backParkAlertDialog
}

public enum SoundName
{
    Button,
    MainMenu,
    SelectionScene,
    GamePlay,
    LevelComplete,
    LevelFail
}

public enum LabelName
{
    ChangeControlsLabel,
    SteeringLabel,
    AcceleratorLabel,
    IndicatorLabel
}

/// <summary>
/// Ad placements of the menu screens.
/// </summary>
public enum SCENE_STATUS
{
    MAIN_MENU,
    LEVEL_SELECTION
}

public enum SCENARIO_SELECT
{
    GAMEPLAY_SCENE
}

public enum AD_TYPE
{
    REWARDED_VIDEO
}
