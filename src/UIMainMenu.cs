/*
 * Main menu panel. Awake wires six buttons, and each showing runs OnEnable: it hides the restore
 * button outside iPhone, resets timeScale, switches the music, advances the rate-us counter and
 * refreshes the ads. Buttons move between panels through UIManager, open links supplied by
 * ConsoliAds, or start a Soomla purchase or restore. Escape, held in any frame, brings up the exit
 * panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Soomla;
using Soomla.Store;
public class UIMainMenu : UIElement
{
    [SerializeField]
    private Button playBtn;
    [SerializeField]
    private Button rateUsBtn;
    [SerializeField]
    private Button moreFunBtn;
    [SerializeField]
    private Button helpBtn;
    [SerializeField]
    private Button removeAdsBtn;
    [SerializeField]
    private Button restoreBtn;

    public GameObject adsGameObject;
    public GameObject restoreBtnBG;


    private bool isFirstTime = true;

    // Use this for initialization
    void Awake()
    {
        ApplyButtonListeners();
    }

    void Start()
    {
        Time.timeScale = 1f;
        // At startup, every other registered panel is hidden, so the menu is the only one left
        // showing.
        Singleton<UIManager>.Instance.HideAllUIElementExcept(UIElementName.mainMenu);
        if (Singleton<GameManager>.Instance.gameStatus == GAME_STATUS.MAIN_MENU)
        {
        }

    }

    // Update is called once per frame
    void Update()
    {
        // GetKey is true in every frame the key is held down, so the exit panel is requested again
        // on each of those frames.
        if (Input.GetKey(KeyCode.Escape))
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.exit);
        }
    }

    void OnEnable()
    {
        // The restore-purchases background is kept only on iPhone and hidden on every other
        // platform.
        if (Application.platform != RuntimePlatform.IPhonePlayer)
        {
            restoreBtnBG.SetActive(false);
        }

        Time.timeScale = 1f;

        MainMenuBGSoundManageMethod();

        // The check runs before the increment. When it hits 9, the counter is reset to 0 and then
        // raised to 1, so the next prompt comes on the ninth showing after this one.
        if (Singleton<GameManager>.Instance.rateUsCounter == 9)
        {
            Singleton<UIManager>.Instance.ShowUIElement(UIElementName.rateUs);
            Singleton<UIManager>.Instance.HideUIElement(UIElementName.mainMenu);
            
            Singleton<GameManager>.Instance.rateUsCounter = 0;
        }

        Singleton<GameManager>.Instance.rateUsCounter = Singleton<GameManager>.Instance.rateUsCounter + 1;


        MainMenuADs();
    }

    void OnDisable()
    {
    }

    void MainMenuADs()
    {
        // The banner is hidden first, then the main-menu scene ad is requested.
        adsGameObject.GetComponent<SceneAds>().HideBannerMethod();
        adsGameObject.GetComponent<SceneAds>().SceneAdMethod((int)SCENE_STATUS.MAIN_MENU);
    }

    private void ApplyButtonListeners()
    {
        playBtn.onClick.AddListener(OnPlayBtn);
        rateUsBtn.onClick.AddListener(OnRateUsBtn);
        moreFunBtn.onClick.AddListener(OnMoreFunBtn);
        helpBtn.onClick.AddListener(OnHelpBtn);
        removeAdsBtn.onClick.AddListener(OnRemoveAdsBtn);
        restoreBtn.onClick.AddListener(OnRestoreBtn);
    }

    private void RemoveButtonListeners()
    {
    }

    public void OnPlayBtn()
    {
        ButtonClickSound();

        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.levelSelection);
    }

    public void OnRateUsBtn()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.rateUs);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.mainMenu);
    }
    public void OnHelpBtn()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.helpScreen);
    }
    public void OnMoreFunBtn()
    {
        ButtonClickSound();
        Application.OpenURL(ConsoliAds.Instance.MoreFunURL());
    }
    public void OnRemoveAdsBtn()
    {
        ButtonClickSound();
        // Buys, through StoreInventory, the item whose ID sits at index 0 of SoomlaTest.goods.
        StoreInventory.BuyItem(SoomlaTest.goods[0].ItemId);

    }
    public void OnRestoreBtn()
    {
        ButtonClickSound();
        // Asks Soomla to restore earlier purchases.
        SoomlaStore.RestoreTransactions();
    }

    public void remove_ads()
    {
        // The flag ends up true whether or not it was already set, so calling this more than once
        // changes nothing.
        if (!PlayerPrefsX.GetBool("jetfighter_remove_ads"))
        {
            PlayerPrefsX.SetBool("jetfighter_remove_ads", true);
        }
    }

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }

    void MainMenuBGSoundManageMethod()
    {
        // The click sound is spared so the press that opened the menu is still heard while the
        // menu music starts.
        Singleton<SoundManager>.Instance.StopExcept(SoundName.Button);
        Singleton<SoundManager>.Instance.Play(SoundName.MainMenu);
    }

    /// <summary>
    /// Waits five seconds of scaled time, then asks ConsoliAds for a rewarded video.
    /// </summary>
    IEnumerator rewardedAd()
    {
        print("rewarded Video Working----------");
        yield return new WaitForSeconds(5);
        ConsoliAds.Instance.ShowAd2((int)AD_TYPE.REWARDED_VIDEO);

    }
}
