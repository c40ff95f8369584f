/*
 * A level information dialog that freezes game time and the Timer while it is enabled and restores
 * both when it is disabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class UILevelInfoDialog : UIElement
{
    [SerializeField] private Button hideInfoDialogButton;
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
        Time.timeScale = 0;
        Timer.IsPaused = true;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
        Timer.IsPaused = false;
    }

    void ApplyButtonListeners()
    {
        hideInfoDialogButton.onClick.AddListener(HideInfoDialog);
    }

    /// <summary>
    /// The time scale is restored here before the gameplay screen returns, and again in OnDisable.
    /// The RCC canvas and minimap are shown along with the gameplay screen.
    /// </summary>
    void HideInfoDialog()
    {
        Time.timeScale = 1;
       
        GameManager.Instance.ShowRCCCanvas();
        GameManager.Instance.ShowMiniMap();
        UIManager.Instance.ShowUIElement(UIElementName.gamePlayScreen);
        UIManager.Instance.HideUIElement(UIElementName.levelInfoDialog);
    }
}
