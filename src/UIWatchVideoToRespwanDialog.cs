/*
 * A respawn offer dialog. While enabled, it freezes game time and pauses audio and the Timer, and
 * OnDisable undoes all three. Both buttons clear all UI and return to the gameplay screen.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIWatchVideoToRespwanDialog : UIElement
{
    [SerializeField] private Button watchVideoBtn;
    [SerializeField] private Button crossBtn;

    // Use this for initialization
    void Awake()
    {
        ApplyButtonListeners();
    }
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    void OnEnable()
    {
        Timer.IsPaused = true;
        AudioListener.pause = true;
        Time.timeScale = 0;
    }

    void OnDisable()
    {
        Time.timeScale = 1;
        AudioListener.pause = false;
        Timer.IsPaused = false;
    }

    void ApplyButtonListeners()
    {
        watchVideoBtn.onClick.AddListener(OnWatchVideoToRespwan);
        crossBtn.onClick.AddListener(OnCrossBtn);
    }

    void OnWatchVideoToRespwan()
    {
        Time.timeScale = 1;
        // The respawn flag takes the ad call's return value; the cross button returns to play
        // without touching it.
        RespawnPlayer.canRespwan = ConsoliAds.Instance.ShowAd2(5);
        UIManager.Instance.HideAllUIElement();
        UIManager.Instance.ShowUIElement(UIElementName.gamePlayScreen);
    }

    void OnCrossBtn()
    {
        Time.timeScale = 1;
        UIManager.Instance.HideAllUIElement();
        UIManager.Instance.ShowUIElement(UIElementName.gamePlayScreen);
    }
}
