/*
 * A help overlay whose single button plays the click sound and asks UIManager to hide the help
 * screen. Awake wires that button. The overlay changes no time scale or game status.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIHelpScreen : UIElement
{
    [SerializeField] private Button hideHelpScreenBtn;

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

    void OnDisable()
    {
        RemoveButtonListeners();
    }

    void ApplyButtonListeners()
    {
        hideHelpScreenBtn.onClick.AddListener(OnHideHelpScreenBtnMethod);
    }

    void RemoveButtonListeners()
    {

    }

    public void OnHideHelpScreenBtnMethod()
    {
        ButtonClickSound();
        print("hide HelpScreen button");
        UIManager.Instance.HideUIElement(UIElementName.helpScreen);
    }

    void ButtonClickSound()
    {
        SoundManager.Instance.Play(SoundName.Button);
    }

}
