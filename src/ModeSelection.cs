/*
 * Prepares the mode-selection screen. It restarts time, writes every mode flag to 1 in
 * PlayerPrefs, and then reads those flags back to decide, for each mode, whether the button is
 * enabled, the lock image is shown and the unlock animation plays. The XP and Kill modes are
 * handled by two mirrored blocks, and the screen view is logged to Google Analytics at the end.
 */
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.UI;
public class ModeSelection : MonoBehaviour
{
    /// <summary>
    /// Objects numbered 1 belong to the XP mode and objects numbered 2 belong to the Kill mode, as
    /// the animator and branch pairings below show.
    /// </summary>
    public GameObject lockImg1;
    public GameObject lockImg2;
    public GameObject TextPanel1;
    public GameObject TextPanel2;
    public Button KillBtn;
    public Button XPBtn;

    private Animator KillBtnAnim;
    private Animator XpBtnAnim;


    // Use this for initialization
    void Start()
    {
        
        // Invoke below counts scaled time, so a timeScale left at 0 by an earlier paused scene
        // would stop the delayed calls from firing.
        Time.timeScale = 1;
        XpBtnAnim = lockImg1.gameObject.GetComponent<Animator>();
        KillBtnAnim = lockImg2.gameObject.GetComponent<Animator>();

        PlayerPrefs.SetInt("XpModeOn", 1);
        PlayerPrefs.SetInt("KillModeOn", 1);
        PlayerPrefs.SetInt("IsKillModeOn", 1);
        PlayerPrefs.SetInt("IsXpModeOn", 1);
        PlayerPrefs.SetInt("AnimImg2True", 1);
        PlayerPrefs.SetInt("AnimImg1True", 1);

        TextPanel2.SetActive(false);
        KillBtn.interactable = true;
        lockImg2.SetActive(false);

        TextPanel1.SetActive(false);
        XPBtn.interactable = true;
        lockImg1.SetActive(false);

        if (PlayerPrefs.GetInt("IsKillModeOn") == 1)
        {

            KillBtn.interactable = true;
            TextPanel2.SetActive(false);

            if (PlayerPrefs.GetInt("AnimImg2True") == 0)
            {
                KillBtnAnim.SetBool("IsAnim", true);
                PlayerPrefs.SetInt("AnimImg2True", 1);
            }
            else
            {
                lockImg2.SetActive(false);
            }

            // Calls LockImg2Off by name on this component after 4 seconds, so renaming that method
            // means changing this string too.
            Invoke("LockImg2Off", 4);

        }
        else
        {
            TextPanel2.SetActive(true);
            KillBtn.interactable = false;
            lockImg2.SetActive(true);
        }

        if (PlayerPrefs.GetInt("IsXpModeOn") == 1)
        {

            XPBtn.interactable = true;
            TextPanel1.SetActive(false);

            if (PlayerPrefs.GetInt("AnimImg1True") == 0)
            {
                XpBtnAnim.SetBool("IsAnim", true);
                PlayerPrefs.SetInt("AnimImg1True", 1);
            }
            else
            {
                lockImg1.SetActive(false);
            }

            Invoke("LockImg1Off", 4);

        }
        else
        {
            TextPanel1.SetActive(true);
            XPBtn.interactable = false;
            lockImg1.SetActive(true);
        }


     
        #region GA
        GoogleAnalyticsV4.instance.LogScreen("Mode Selection");
        #endregion
    }

    void LockImg1Off()
    {
        lockImg1.SetActive(false);
    }

    void LockImg2Off()
    {
        lockImg2.SetActive(false);
    }

 

}
