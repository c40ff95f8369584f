/*
 * Drives the level picker: Awake wires six level buttons to SelectLevel with track numbers 1 to 6,
 * plus the back and play buttons. Each time the panel is enabled, it hides play, sets the game
 * status and shows a lock over every level above the unlocked count stored under the PlayerPrefs
 * key "trackcounter" (default 1). It then hides the description board, switches the music and
 * requests the scene ad. Picking an unlocked level stores it in GameManager.currentGameLevel and
 * reveals play, and PlayButtonMethod then swaps to the loading screen. All panel changes go
 * through the UIManager singleton.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelSelection : UIElement
{


    [Header("Level Selection Buttons")]
    [SerializeField]
    private Button[] levelBtn;



    [Header("Level Lock Images")]
    [SerializeField]
    private Image[] levelLock;


    [Header("Back Button")]
    [SerializeField]
    private Button backBtn;

    [SerializeField]
    [Header("Play Button")]
    private Button playBtn;

    [Header("Mission Description GameObject")]
    public GameObject missionDescriptionObject;

    [Header("Mission Description Sprite")]
    public Sprite[] missionSpritesArray;

    [Header("Lock Sprite")]
    public Sprite lockSprite;


    public GameObject adsGameObject;

    // Use this for initialization
    void Awake()
    {
        Init();

    }

    void Start()
    {
        // OnEnable requests this scene ad at every showing, the first included.

    }

    // Update is called once per frame
    void Update()
    {

    }
    private void OnEnable()
    {
        playBtn.gameObject.SetActive(false);
        Singleton<GameManager>.Instance.gameStatus = GAME_STATUS.LEVEL_SELECTION;
        for (int i = 0; i < levelLock.Length; i++)
        {

            // The counter is the highest unlocked track. With a counter of 3, indices 0 to 2 stay
            // open and index 3 onward is locked. A missing key gives 1, which leaves only the
            // first track open.
            if (i > (PlayerPrefs.GetInt("trackcounter", 1) - 1))
            {
                levelLock[i].gameObject.SetActive(true);
            }
            else
            {
                levelLock[i].gameObject.SetActive(false);
            }

        }

        // The board stays hidden until a level button is pressed.
        missionDescriptionObject.gameObject.SetActive(false);

        // Default sprite for mission description board
        missionDescriptionObject.GetComponent<Image>().sprite = missionSpritesArray[0];

        SelectionBGSoundManageMethod();
        LevelSelectionADs();
    }
    void LevelSelectionADs()
    {
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod((int)SCENE_STATUS.LEVEL_SELECTION);
    }

    void SelectLevel(int trackNum)
    {
        ButtonClickSound();

        missionDescriptionObject.gameObject.SetActive(true);
        

        // This uses the same counter as OnEnable. Track 3 with a counter of 3 passes, and track 4
        // falls to the lock branch.
        if (trackNum <= PlayerPrefs.GetInt("trackcounter", 1))
        {
            playBtn.gameObject.SetActive(true);
            // Only an unlocked pick changes currentGameLevel; a locked pick leaves the earlier
            // value as it was.
            Singleton<GameManager>.Instance.currentGameLevel = trackNum;

            missionDescriptionObject.GetComponent<Image>().sprite = missionSpritesArray[trackNum - 1];

        }
        else
        {
            missionDescriptionObject.GetComponent<Image>().sprite = lockSprite;
            playBtn.gameObject.SetActive(false);
        }
    }

    public void PlayButtonMethod()
    {
        ButtonClickSound();
        // Levels are numbered from 1, so a value below 1 counts as no selection and the press only
        // plays the click.
        if (Singleton<GameManager>.Instance.currentGameLevel >= 1)
        {
            Singleton<UIManager>.Instance.HideAllUIElement();
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.loadingScreen);
        }
    }

    void OnBackButtonMethod()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);

    }
    public void Init()
    {
        // Each lambda captures a fixed track number, so the order of buttons in the inspector
        // decides which track each one opens.
        levelBtn[0].onClick.AddListener(() => { SelectLevel(1); });
        levelBtn[1].onClick.AddListener(() => { SelectLevel(2); });
        levelBtn[2].onClick.AddListener(() => { SelectLevel(3); });
        levelBtn[3].onClick.AddListener(() => { SelectLevel(4); });
        levelBtn[4].onClick.AddListener(() => { SelectLevel(5); });
        levelBtn[5].onClick.AddListener(() => { SelectLevel(6); });
        backBtn.onClick.AddListener(OnBackButtonMethod);
        playBtn.onClick.AddListener(PlayButtonMethod);
    }

    public void RemoveButtonListeners()
    {

    }

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
    void SelectionBGSoundManageMethod()
    {
        // Every sound except the click is stopped, so the click from the press that opened this
        // panel keeps playing while the selection music starts.
        Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
        Singleton<SoundManager>.Instance.Play(SoundName.SelectionScene);
    }
}
