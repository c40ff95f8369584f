/*
 * Tap-to-start panel whose only working control is its play button. Awake registers OnPlayBtn,
 * which plays the click, hides every registered panel and shows the main menu. Start sets
 * timeScale to 1 so that scaled-time code runs even if the game arrives here paused.
 */
using UnityEngine;
using UnityEngine.UI;
using Soomla.Store;
public class UIMainMenuTap : UIElement
{
   

    [SerializeField]
    private Button playBtn;


    private bool isFirstTime = true;
    

    // Use this for initialization
    void Awake()
    {
        ApplyButtonListeners();
    }

    void Start()
    {        

        Time.timeScale = 1f;
        
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.MAIN_MENU)
        {
        }

    }

    // Update is called once per frame
    void Update()
    {
      
    }

    void OnEnable()
    {
    }

    void OnDisable()
    {
    }

    void MainMenuADs()
    {
    }

    private void ApplyButtonListeners()
    {
        playBtn.onClick.AddListener(OnPlayBtn);
    }

    private void RemoveButtonListeners()
    {
    }

    public void OnPlayBtn()
    {
        ButtonClickSound();

        // Everything is hidden first, so the main menu ends up the only visible panel.
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
    }

   

   

    
    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }

    void MainMenuBGSoundManageMethod()
    {
        Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
        Singleton<SoundManager>.Instance.Play(SoundName.MainMenu);
    }

    
}
