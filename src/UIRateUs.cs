/*
 * Rate-us prompt with three buttons wired in Awake. Yes opens the rating link from ConsoliAds,
 * Later just closes the prompt, and No opens a feedback mail draft. Each of them then shows the
 * main menu and hides this panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class UIRateUs : UIElement
{
    
    [SerializeField]
    private Button rateUsYesBtn;
    [SerializeField]
    private Button rateUsLaterBtn;
    [SerializeField]
    private Button rateUsNoBtn;
    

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
    private void ApplyButtonListeners()
    {
        rateUsYesBtn.onClick.AddListener(OnRateUsYesMethod);

        rateUsLaterBtn.onClick.AddListener(OnRateUsLaterMethod);
        rateUsNoBtn.onClick.AddListener(OnRateUsNoMethod);
    }
    private void RemoveButtonListeners()
    {
    }

    public void OnRateUsYesMethod()
    {
        ButtonClickSound();
        Application.OpenURL(ConsoliAds.Instance.RateUsURL());
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.rateUs);

    }
    public void OnRateUsLaterMethod()
    {
        ButtonClickSound();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.rateUs);

    }

    public void OnRateUsNoMethod()
    {
        // The mail draft opens before the panels switch, and here the click sound plays last.
        SendEmail();
        Singleton<UIManager>.Instance.ShowUIElement(UIElementName.mainMenu);
        Singleton<UIManager>.Instance.HideUIElement(UIElementName.rateUs);
        ButtonClickSound();

    }



    /// <summary>
    /// Send User Feedback via email
    /// </summary>

    public void SendEmail()
    {
        string email = "feedback@mail.example";
        string subject = MyEscapeURL("Feedback: Tourist Bus Simulator | Verision 1.0 | Google Play");
        string body = string.Empty;
        // The body is empty, so the draft opens with only the address and subject filled in.
        Application.OpenURL("mailto:" + email + "?subject=" + subject + "&body=" + body);
    }
    string MyEscapeURL(string url)
    {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }

    void ButtonClickSound()
    {
        Singleton<SoundManager>.Instance.Play(SoundName.Button);
    }
}
