// Stand-in for the ConsoliAds ad service: no ad network is reached. An ad shown is a printed
// line with its placement, and every ad counts as watched; the banner is a flag. Its settings
// (the store page and more-games addresses) are set on the component by the scene.
using UnityEngine;

public class ConsoliAds : MonoBehaviour
{
    public static ConsoliAds Instance;

    /// <summary>Ads start hidden; the game turns them on.</summary>
    public bool hideAds = true;
    public bool bannerShown = true;
    public string rateUsURL;
    public string moreFunURL;

    void Awake()
    {
        if (Instance == null)
        {
            Instance = this;
        }
    }

    public void HideBanner()
    {
        bannerShown = false;
    }

    public bool ShowAd2(int sceneIndex)
    {
        System.Console.WriteLine("[ad] placement " + sceneIndex);
        return true;
    }

    public string RateUsURL()
    {
        return rateUsURL;
    }

    public string MoreFunURL()
    {
        return moreFunURL;
    }
}
