/*
 * Pauses play while this dialog is active: enabling it pauses the RemainingTime counter and all
 * audio and sets the time scale to zero, and disabling it undoes all three. The close button
 * restores the time scale and switches the UI back to the game screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIBackParkAlertDialog : UIElement {

    [SerializeField]
    private Button hideInfoDialogButton;    
    
    void Awake () {
        ApplyButtonListeners();
    }
	
	void Start () {
        
    }
	
	void Update () {

    }
    
    void OnEnable()
    {
        RemainingTime.IsPaused = true;
        AudioListener.pause = true;
        Time.timeScale = 0f;
    }

    void OnDisable()
    {
        Time.timeScale = 1f;
        AudioListener.pause = false;
        RemainingTime.IsPaused = false;
    }

    void ApplyButtonListeners()
    {
        hideInfoDialogButton.onClick.AddListener(HideInfoDialog);
    }

    void HideInfoDialog()
    {
        Time.timeScale = 1f;
        Singleton<UIManager>.Instance.HideAllUIElement();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.gamePlayScreen);
    }
}
