/*
 * Singleton registry of the UI panels set in UIElementList. ShowUIElement and HideUIElement act on
 * the first entry whose UIName matches, while HideAllUIElement and HideAllUIElementExcept walk the
 * whole list. Panels switch screens by hiding all of them and then showing one.
 */
using System.Collections.Generic;
using UnityEngine;

public class UIManager : Singleton<UIManager>
{
    public List<UIElement> UIElementList;




    // Use this for initialization
    public override void Awake()
    {
        base.Awake();
       
    }


    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {

    }
    public void ShowUIElement(UIElementName UIElement)
    {

        // List.Find returns null when nothing matches, so a name missing from the list throws
        // here. With duplicate names, only the first match is affected.
        UIElementList.Find(id => id.UIName == UIElement).Show();
    }
    public void HideUIElement(UIElementName UIElement)
    {

        UIElementList.Find(id => id.UIName == UIElement).Hide();
    }

    public void HideAllUIElement()
    {
        foreach (var item in UIElementList)
        {
            item.Hide();
        }

    }

    public void HideAllUIElementExcept(UIElementName UIElement)
    {
        foreach (var item in UIElementList)
        {
            if (item.UIName == UIElement)
            {
                continue;
            }

            item.Hide();
        }
    }
}
