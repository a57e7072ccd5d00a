// Stand-in for the Google Analytics plug-in: the screen name is logged; nothing is sent.
public class GoogleAnalyticsV4
{
    public static readonly GoogleAnalyticsV4 instance = new GoogleAnalyticsV4();
    public void LogScreen(string title) { UnityEngine.Debug.Log("Analytics screen: " + title); }
}
