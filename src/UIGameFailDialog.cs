/*
 * Runs the level-failed screen. Enabling it silences the player vehicle's sound, calls the scene
 * ad handler with 4, hides the level info dialog and replaces every sound with the fail sound;
 * disabling it restores the vehicle sound. Its buttons return to the main menu or replay, both by
 * reloading the current scene, or restore the time scale and mark time as over for a rewarded
 * video.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

public class UIGameFailDialog : UIElement 
{

    [SerializeField]
    Button mainMenuBtn;

    [SerializeField]
    Button replayBtn;

    [SerializeField]
    Button watchVideoBtn;
    public GameObject adsGameObject;

    void Awake () 
    {
        // Listeners are added in Awake so each button gets them once, however often the dialog is
        // shown.
        ApplyButtonListeners();        
        
    }
	
	void Start () 
    {
        
    }
	
	void Update () {
	
	}
    
    void OnEnable()
    {
        Singleton<GameManager>.Instance.DisableRCCSound(Singleton<GameManager>.Instance.playerGameObject);
        GameFailADs();     
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.levelInfoDialog);
        // StopAll comes before Play so the fail sound is the only one left playing.
        Singleton<SoundManager>.Instance.StopAll();
        Singleton<SoundManager>.Instance.Play(SoundName.LevelFail);                    
    }

    void OnDisable()
    {
        Singleton<GameManager>.Instance.EnableRCCSound(Singleton<GameManager>.Instance.playerGameObject);
    }

    void ApplyButtonListeners()
    {
        mainMenuBtn.onClick.AddListener(OnMainMenuBtn);
        replayBtn.onClick.AddListener(OnRePlayBtn);
        watchVideoBtn.onClick.AddListener(OnRewardedVideoBtn);        
    }

    void RemoveButtonListeners()
    {
    }
    
    

    private void GameFailADs()
    {
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod(4);
    }

    public void OnMainMenuBtn()
    {
        Singleton<SoundManager>.Instance.Stop(SoundName.LevelFail);
        // Set before the reload because MainMenu.Start reads gameStatus in the new scene: INIT
        // makes it show the main menu and reset the time scale.
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.INIT;
        ButtonClickSound();
        Application.LoadLevel(Application.loadedLevel);
        Singleton<GameManager>.Instance.HideRCCCanvas();
        print("MainMenu");
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.gamePlayScreen);
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
    }

    public void OnRePlayBtn()
    {        
        Singleton<SoundManager>.Instance.Stop(SoundName.LevelFail);
        // LEVEL_PLAY makes MainMenu.Start keep the current time scale and skip the main menu after
        // the reload.
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_PLAY;
        ButtonClickSound();        
        Application.LoadLevel(Application.loadedLevel);        
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<GameManager>.Instance.ShowRCCCanvas();        
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePlayScreen);
        
    }

    void OnRewardedVideoBtn()
    {
        ButtonClickSound();
        Time.timeScale = 1f;
        Singleton<GameManager>.Instance.timeOver = true;
    }

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
    
    
}
