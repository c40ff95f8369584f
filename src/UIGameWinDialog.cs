/*
 * The level-complete dialog. Enabled during LEVEL_PLAY or GAME_WIN, it mutes the vehicle, advances
 * currentGameLevel and may raise the saved trackcounter. In any status it then hides Next from
 * level 7 on, shows a scene ad and plays the level-complete sound. Each button reloads the current
 * scene with a new gameStatus: INIT for the main menu, LEVEL_PLAY for next and replay.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIGameWinDialog : UIElement
{
    [SerializeField] private Button mainMenuBtn;
    [SerializeField] private Button nextBtn;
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
	void Update () 
    {
	}

    void OnEnable()
    {
        if (GameManager.Instance.gameStatus == GAME_STATUS.LEVEL_PLAY || GameManager.Instance.gameStatus == GAME_STATUS.GAME_WIN)
        {
            GameManager.Instance.DisableRCCSound(GameManager.Instance.playerGameObject);
            // The level is advanced here, so Next only has to reload, and replay undoes it with a
            // decrement.
            GameManager.Instance.currentGameLevel++;
            // The saved trackcounter defaults to 1 and rises by one only when the new level
            // exceeds it while it is below 6, so it stays at or under 6. For example, finishing
            // level 3 with a trackcounter of 3 gives level 4 and stores 4.
            int trackcounter = PlayerPrefs.GetInt("trackcounter", 1);
            if(trackcounter <6 && GameManager.Instance.currentGameLevel >trackcounter)
            {
                trackcounter++;
                PlayerPrefs.SetInt("trackcounter", trackcounter);
            }
        }
        // This is checked after the increment, so finishing level 6, which makes the level 7,
        // hides the parent of the Next button.
        if (GameManager.Instance.currentGameLevel >= 7)
        {
            nextBtn.transform.parent.gameObject.SetActive(false);
        }
        
        GameWinADs();
        SoundManager.Instance.StopAll();
        SoundManager.Instance.Play(SoundName.LevelComplete);
    }

    void OnDisable()
    {
        GameManager.Instance.EnableRCCSound(GameManager.Instance.playerGameObject);
    }

    void ApplyButtonListeners()
    {
        mainMenuBtn.onClick.AddListener(OnMainMenuBtn);
        nextBtn.onClick.AddListener(OnNextBtn);
        replayBtn.onClick.AddListener(OnRePlayBtn);
    }

    void RemoveButtonListeners()
    {

    }

    void GameWinADs()
    {
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(3);
         
    }

    public void OnMainMenuBtn()
    {
        SoundManager.Instance.Stop(SoundName.LevelComplete);
        GameManager.Instance.gameStatus = GAME_STATUS.INIT;
        ButtonClickSound();
        Application.LoadLevel(Application.loadedLevel);
        print("MainMenu");
        UIManager.Instance.HideAllUIElement();
        GameManager.Instance.HideRCCCanvas();
        UIManager.Instance.HideUIElement(UIElementName.gamePlayScreen);
        UIManager.Instance.ShowUIElement(UIElementName.mainMenu);
    }

    public void OnNextBtn()
    {
        SoundManager.Instance.Stop(SoundName.LevelComplete);
        GameManager.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
        ButtonClickSound();
        UIManager.Instance.HideUIElement(UIElementName.gameWinDialog);
        UIManager.Instance.ShowUIElement(UIElementName.loadingScreen);
        Application.LoadLevel(Application.loadedLevel);

        
    }

    public void OnRePlayBtn()
    {
        SoundManager.Instance.Stop(SoundName.LevelComplete);
       
            GameManager.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
            ButtonClickSound();
            // Undoes the increment made in OnEnable, so the reload plays the same level again.
            GameManager.Instance.currentGameLevel--;
            Application.LoadLevel(Application.loadedLevel);
        
        UIManager.Instance.HideAllUIElement();
      
        
    
        
    }

    void ButtonClickSound()
    {
        SoundManager.Instance.Play(SoundName.Button);
    }
}
