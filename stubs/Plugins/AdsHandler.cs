// Stand-in for the studio's ad manager: the request is logged; no ad is loaded.
public class AdsHandler
{
    public static readonly AdsHandler Instance = new AdsHandler();
    public void LoadAd() { UnityEngine.Debug.Log("AdsHandler: LoadAd (no ad)"); }
}
