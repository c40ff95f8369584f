/*
 * A dialog offering a rewarded video. While it is enabled, game time runs but RemainingTime is
 * paused. Its buttons go to the main menu, start the rewarded video through SceneAds, or close to
 * the fail dialog.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRewardedVideoDialog : UIElement
{
    [SerializeField] private Button mainMenuBtn;
    [SerializeField] private Button watchVideoBtn;
    [SerializeField] private Button crossBtn;
    public GameObject sceneADsGameObject;

    void Awake()
    {
        ApplyButtonListeners();
    }

	// Use this for initialization
	void Start () 
    {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnEnable()
    {
        Time.timeScale = 1;
        // Only RemainingTime is held here, and OnDisable releases it.
        RemainingTime.IsPaused = true;
    }

    void OnDisable()
    {
        RemainingTime.IsPaused = false;
    }

    void ApplyButtonListeners()
    {
        mainMenuBtn.onClick.AddListener(OnMainMenuBtn);
        watchVideoBtn.onClick.AddListener(OnRewardedVideoBtn);
        crossBtn.onClick.AddListener(OnCrossBtn);
    }

    void OnMainMenuBtn()
    {
        Time.timeScale = 1;
        UIManager.Instance.HideAllUIElement();
        UIManager.Instance.ShowUIElement(UIElementName.mainMenu);
    }

    void OnRewardedVideoBtn()
    {
        Time.timeScale = 1;
        sceneADsGameObject.GetComponent<SceneAds>().RewardVideoMethod();
    }

    void OnCrossBtn()
    {
        UIManager.Instance.HideAllUIElement();
        UIManager.Instance.ShowUIElement(UIElementName.gameFailDialog);
        // Closing to the fail dialog freezes time again, after OnEnable had set it to 1.
        Time.timeScale = 0;
    }
}
