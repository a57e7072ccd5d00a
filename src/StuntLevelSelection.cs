/*
 * Reads the saved unlock count and points from PlayerPrefs and enables one button for each
 * unlocked level across two pages under levels. Picking a level stores it as CurrentStuntLevel,
 * moves the highlight to the pressed button and enables playbtn. PlayFun then loads the game scene
 * and BackFun the mode menu, each showing Loading first. The two arrow methods swap which page and
 * which arrow are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;



public class StuntLevelSelection : MonoBehaviour
{

    public Transform levels;
    public GameObject LeftPanel, RightPanel;
    public GameObject LeftButton,RightButton;
    public Button playbtn;
    public GameObject Loading;
    public GameObject UnlockPanel;
    public GameObject unlockNextBtn;
    public Text mypoints;
    int unlockLevelNum;

    AudioSource audio;
    /// <summary>
    /// The last pressed level button, kept so its highlight child can be hidden when another level
    /// is chosen.
    /// </summary>
    Transform ClickedButton;
    // Use this for initialization
    void Start()
    {
        print("Unlocked Stunt Levels : "+ PlayerPrefs.GetInt("UnlockedStuntLevel"));
        mypoints.text = PlayerPrefs.GetInt("Points").ToString();
        audio = GetComponent<AudioSource>();
        audio.Play();
        // The bound is inclusive: a stored value of 2 unlocks buttons 0, 1 and 2, and the break
        // stops at the first page's last button.
        for (int i = 0; i <= PlayerPrefs.GetInt("UnlockedStuntLevel"); i++)
        {
            if (i >= levels.GetChild(0).childCount)
                break;
            levels.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
        }
        // Level indexes from 10 up map to the second page, so level 12 enables that page's child
        // 2.
        for (int i = 10; i <= PlayerPrefs.GetInt("UnlockedStuntLevel"); i++)
        {
            if (i - 10 >= levels.GetChild(1).childCount)
                break;
            levels.GetChild(1).GetChild(i-10).GetComponent<Button>().interactable = true;
        }
        GoogleAnalyticsV4.instance.LogScreen("Stunt Level Selection");
    }

    public void PlayLevel(int lvl)
    {
        PlayerPrefs.SetInt("CurrentStuntLevel", lvl);
        
        if(ClickedButton != null)
        {
            ClickedButton.GetChild(0).gameObject.SetActive(false);
        }
        // Reads the button from the event system rather than from lvl, so this must be called from
        // a button's click.
        ClickedButton = EventSystem.current.currentSelectedGameObject.transform;
        ClickedButton.GetChild(0).gameObject.SetActive(true);
        playbtn.interactable = true;
    }
    public void PlayFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("CatStuntGame");
    }
    public void BackFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Mode Selection");
    }

    public void LeftSelection()
    {
        RightPanel.SetActive(false);
        LeftPanel.SetActive(true);
        LeftButton.SetActive(false);
        RightButton.SetActive(true);
    }

    public void RightSlection()
    {
        RightPanel.SetActive(true);
        LeftPanel.SetActive(false);
        LeftButton.SetActive(true);
        RightButton.SetActive(false);
    }
}
