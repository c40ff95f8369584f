/*
 * A confirmation dialog for quitting the game. Awake wires both buttons. Yes plays the click sound
 * and calls Application.Quit. No asks UIManager to show the main menu and hide this dialog.
 */
using UnityEngine;
using UnityEngine.UI;


public class UIExitGame : UIElement
{
    [SerializeField] private Button exitYesBtn;
    [SerializeField] private Button exitNoBtn;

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

    void OnDisable()
    {
        RemoveButtonListeners();
    }

    void ApplyButtonListeners()
    {
        exitYesBtn.onClick.AddListener(OnExitYesMethod);
        exitNoBtn.onClick.AddListener(OnExitNoMethod);
    }

    void RemoveButtonListeners()
    {

    }

    /// <summary>
    /// Application.Quit does nothing inside the Unity editor, so the print is the only visible sign
    /// of this path there.
    /// </summary>
    public void OnExitYesMethod()
    {
        ButtonClickSound();
        Application.Quit();
        print("Exit yes button");
    }

    public void OnExitNoMethod()
    {
        UIManager.Instance.ShowUIElement(UIElementName.mainMenu);
        UIManager.Instance.HideUIElement(UIElementName.exit);
        ButtonClickSound();
        print("Exit No button");
    }

    void ButtonClickSound()
    {
        SoundManager.Instance.Play(SoundName.Button);
    }

}
