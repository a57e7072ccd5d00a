// Stand-in for Unity Ads and its helper script: the placement is logged; no ad is shown.
namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        public static void Show(string placementId) { Debug.Log("Unity Ads: " + placementId + " (no ad)"); }
    }
}

public static class UnityAdsHelper
{
    public static void ShowAd(string zone) { UnityEngine.Advertisements.Advertisement.Show(zone); }
}
