/*
 * During level play, Awake activates only the level object for currentGameLevel and registers this
 * object with GameManager so other scripts can call GameWin. Update watches the Timer and opens
 * the fail dialog once time runs out. GameWin and GameLoss hide all UI and the vehicle canvas
 * before showing their dialog.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
    [Header("Levels Array")]
    public GameObject[] levelsArray;


    protected int levelCounter;



    private void Awake() {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {
            for (int i = 0; i < levelsArray.Length; i++) {
                // Level n maps to index n-1; for example, level 3 enables levelsArray[2] and
                // disables every other entry.
                if (i == Singleton<GameManager>.Instance.currentGameLevel - 1) {
                    levelsArray[i].SetActive(true);
                } else {
                    levelsArray[i].SetActive(false);
                }
            }
        }

        // Registered even outside level play, which is how LevelLogic reaches GameWin through
        // levelManagerObj.
        Singleton<GameManager>.Instance.levelManagerObj = gameObject;
    }

    private void Start() {

    }

    private void Update() {
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY) {        
        // timeOver makes the fail dialog open only once. Time scale 0 freezes play until
        // RemainingTime.AddTime clears the flag and restores the scale.
        if (Timer.TimeInSeconds >= Timer.endTime && !Singleton<GameManager>.Instance.timeOver) {
            Singleton<GameManager>.Instance.timeOver = true;
            Singleton<GameManager>.Instance.HideRCCCanvas();
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameFailDialog);
            Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
            Time.timeScale = 0;
        }
    }
    }

   public void GameWin(){
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<GameManager>.Instance.HideRCCCanvas();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameWinDialog);
    }

    public void GameLoss() {
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<GameManager>.Instance.HideRCCCanvas();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gameFailDialog);
    }




    /// <summary>
    /// Uses the same level-minus-one indexing as Awake, so currentGameLevel must be between 1 and
    /// levelsArray.Length.
    /// </summary>
    public GameObject getCurrentLevelGameObject() {
        return levelsArray[Singleton<GameManager>.Instance.currentGameLevel - 1];
    }

    

}
