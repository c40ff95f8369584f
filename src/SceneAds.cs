using UnityEngine;

/// <summary>
/// The screens' way to the ad service.
/// </summary>
public class SceneAds : MonoBehaviour
{
    public void SceneAdMethod(int placement)
    {
        if (!ConsoliAds.Instance.hideAds)
        {
            ConsoliAds.Instance.ShowAd2(placement);
        }
    }

    public void HideBannerMethod()
    {
        ConsoliAds.Instance.HideBanner();
    }

    /// <summary>
    /// The player asks for this video, so it shows even when ads are hidden; once watched, the
    /// clocks add time.
    /// </summary>
    public void RewardVideoMethod()
    {
        if (ConsoliAds.Instance.ShowAd2((int)AD_TYPE.REWARDED_VIDEO))
        {
            Singleton<GameManager>.Instance.rewardedVideoStatus = true;
        }
    }
}
