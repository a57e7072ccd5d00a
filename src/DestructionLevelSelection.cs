/*
 * Level-select screen for the destruction mode. On start it shows the saved points, plays its
 * audio, and enables level buttons up to the saved UnlockedDestructionLevel across two pages.
 * Clicking a level saves its number and highlights that button; PlayFun then loads the gameplay
 * scene. LeftSelection and RightSlection switch which page and which arrow are visible.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.EventSystems;

public class DestructionLevelSelection : MonoBehaviour {

    public Transform levels;
    public GameObject LeftPanel, RightPanel, LeftButton, RightButton;
    public Button playbtn;
    public GameObject Loading, UnlockPanel, unlockNextBtn;
    public Text mypoints;
    int unlockLevelNum;
    AudioSource audio;
    void Start ()
    {
        mypoints.text = PlayerPrefs.GetInt ("Points").ToString();
      audio=  GetComponent<AudioSource> ();
        audio.Play ();
        // The first page's buttons are enabled by index: with UnlockedDestructionLevel 3, buttons
        // 0 to 3 become clickable. The childCount check stops the loop at the end of the page.
        for(int i = 0; i <= PlayerPrefs.GetInt("UnlockedDestructionLevel") && i < levels.GetChild(0).childCount; i++)
        {
            levels.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
        }
        // Levels from 15 up sit on the second page at index i - 15. With 17 unlocked, second-page
        // buttons 0, 1 and 2 are enabled.
        for (int i = 15; i <= PlayerPrefs.GetInt("UnlockedDestructionLevel") && i - 15 < levels.GetChild(1).childCount; i++)
        {
            levels.GetChild(1).GetChild(i - 15).GetComponent<Button>().interactable = true;
        }
        GoogleAnalyticsV4.instance.LogScreen ("Destruction Level Selection");
    }
    Transform ClickedButton;
    /// <summary>
    /// Saves the chosen level and moves the highlight, which is the first child of the button, from
    /// the last clicked button to this one. The clicked button is read from the EventSystem, so
    /// this expects to be called from a UI click.
    /// </summary>
    public void PlayLevel (int lvl)
    {
        PlayerPrefs.SetInt("CurentDestructionLevel", lvl);
        if (ClickedButton != null)
        {
            ClickedButton.GetChild(0).gameObject.SetActive(false);
        }
        ClickedButton = EventSystem.current.currentSelectedGameObject.transform;
        ClickedButton.GetChild(0).gameObject.SetActive(true);
        playbtn.interactable = true;
    }
    public void PlayFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("DestructionGamePlay");
    }
    public void BackFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Mode Selection");
    }


	public void LeftSelection()
	{
        RightPanel.SetActive (false);
        LeftPanel.SetActive (true);
        LeftButton.SetActive (false);
        RightButton.SetActive (true);
	}
	public void RightSlection()
	{
        RightPanel.SetActive (true);
        LeftPanel.SetActive (false);
        LeftButton.SetActive (true);
        RightButton.SetActive (false);
	}
}
