/*
 * The pause dialog shown over gameplay. Enabling it pauses the AudioListener, mutes the player
 * vehicle's RCC sound while a level is playing, and triggers a scene ad; disabling it undoes the
 * audio changes. UIGamePlayScreen.OnPauseBtn sets Time.timeScale to 0 before opening this dialog,
 * so every button here sets it back to 1. Resume returns to the gameplay screen, replay reloads
 * the current scene into a level, and main menu reloads it into INIT.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGamePauseDialog : UIElement
{
    [SerializeField] private Button mainMenuBtn;
    [SerializeField] private Button resumeBtn;
    [SerializeField] private Button replayBtn;
    public GameObject adsGameObject;

	// Use this for initialization
    void Awake()
    {
        ApplyButtonListeners();
        
    }
    void Start()
    {

 
    }
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        AudioListener.pause = true;
        // The RCC sound is toggled only in LEVEL_PLAY, and OnDisable checks the same condition, so
        // each mute has a matching unmute.
        if(GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            GameManager.Instance.DisableRCCSound(GameManager.Instance.playerGameObject);
        }
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(2);
    }

    void OnDisable()
    {
        AudioListener.pause = false;
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY)
        {
            GameManager.Instance.EnableRCCSound(GameManager.Instance.playerGameObject);
        }
    }

   void ApplyButtonListeners()
    {
        mainMenuBtn.onClick.AddListener(OnMainMenuBtn);
        resumeBtn.onClick.AddListener(OnResumeBtn);
        replayBtn.onClick.AddListener(OnRePlayBtn);
    }

    void RemoveButtonListeners()
    {

    }

    public void OnMainMenuBtn()
    {
        ButtonClickSound();
        // Time.timeScale is global and survives a scene load, so it is reset before the reload to
        // keep the new scene from starting frozen.
        Time.timeScale = 1;
        GameManager.Instance.gameStatus = GAME_STATUS.INIT;
        Application.LoadLevel(Application.loadedLevel);
        print("Enter in pause Main Menu Btn Click");
        UIManager.Instance.HideUIElement(UIElementName.gamePauseDialog);
        UIManager.Instance.ShowUIElement(UIElementName.mainMenu);

    }

    public void OnResumeBtn()
    {
        ButtonClickSound();
        Time.timeScale = 1;
        UIManager.Instance.HideUIElement(UIElementName.gamePauseDialog);
        UIManager.Instance.ShowUIElement(UIElementName.gamePlayScreen);
        GameManager.Instance.ShowRCCCanvas();
    }

    public void OnRePlayBtn()
    {
        // The status is set before the reload so that the reloaded gameplay screen's Awake and
        // OnEnable, which check for LEVEL_PLAY, run their level setup.
        GameManager.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
        ButtonClickSound();
        Time.timeScale = 1;
        Application.LoadLevel(Application.loadedLevel);
        UIManager.Instance.HideAllUIElement();
        GameManager.Instance.ShowRCCCanvas();
        UIManager.Instance.ShowUIElement(UIElementName.gamePlayScreen);
    }

    void ButtonClickSound()
    {
        SoundManager.Instance.Play(SoundName.Button);
    }
}
