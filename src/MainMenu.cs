using UnityEngine;

public class MainMenu : MonoBehaviour {

    
    void Start()
    {
        // Resets the time scale, since dialogs that pause gameplay set it to zero. A level's load
        // keeps the scale its info dialog and prompts have just set.
        if (Singleton<GameManager>.Instance.gameStatus != GAME_STATUS.LEVEL_PLAY)
        {
            Time.timeScale = 1f;
        }
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.INIT)
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        }
        // Ads stay enabled unless the stored remove-ads flag is true.
        if (!PlayerPrefsX.GetBool("jetfighter_remove_ads"))
        {
            ConsoliAds.Instance.hideAds = false;
        }

    }
    
    
    void Update()
    {
        // Escape (the Android back key) opens the exit dialog only while on the main menu.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.INIT)
            {
                Singleton<UIManager>.Instance.HideAllUIElement();
                Singleton<UIManager>.Instance.ShowUIElement(UIElementName.exit);
            }
        }

    }
}
