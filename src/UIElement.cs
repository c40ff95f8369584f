using UnityEngine;

/// <summary>
/// A screen that UIManager shows and hides by its UIName.
/// </summary>
public class UIElement : MonoBehaviour
{
    public UIElementName UIName;

    public void Show()
    {
        gameObject.SetActive(true);
    }

    public void Hide()
    {
        gameObject.SetActive(false);
    }
}
