/*
 * Drives the level selection screen. Start enables level buttons up to the saved UnlockedLevel
 * index and shows the saved points. A level button records the chosen level and highlights itself,
 * and the arrow buttons page through three panels tracked by panelCount. The chosen level reaches
 * gameplay only through PlayerPrefs, because PlayFun just loads the scene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.EventSystems;
public class LevelSelection : MonoBehaviour
{
    public Transform levels;
    public GameObject[] LEVELS;
    public GameObject LeftPanel;
    public GameObject RightPanel;
    public GameObject Panel3;
    public GameObject LeftButton;
    public GameObject RightButton;
    public Button playbtn;
    public GameObject Loading;
    public Text mypoints;

    /// <summary>
    /// Zero-based index of the highest unlocked level. When the key was never saved it is 0, which
    /// still enables the first button.
    /// </summary>
    int unlockLevelNum;
    /// <summary>
    /// Current page: 0 is LeftPanel, 1 is RightPanel and 2 is Panel3. It starts at 0.
    /// </summary>
    int panelCount;
    AudioSource audio;
    Transform ClickedButton;
    // Use this for initialization
    void Start()
    {
        unlockLevelNum = PlayerPrefs.GetInt("UnlockedLevel");

        mypoints.text = PlayerPrefs.GetInt("Points").ToString();
        audio = this.GetComponent<AudioSource>();
        audio.Play();
        // The button groups are offset by 15: group 0 covers indices 0 to 14, group 1 covers 15 to
        // 29, and group 2 starts at 30. With unlockLevelNum 17, this loop enables all of group 0,
        // skipping indices past its child count, and the next loop enables buttons 0 to 2 of group
        // 1.
        for (int i = 0; i <= unlockLevelNum; i++)
        {
            if (i < levels.GetChild(0).childCount)
            {
                levels.GetChild(0).GetChild(i).GetComponent<Button>().interactable = true;
            }
            
        }
       
        for (int i = 15; i <= unlockLevelNum; i++)
        {
            if (i - 15 < levels.GetChild(1).childCount)
            {
                levels.GetChild(1).GetChild(i-15).GetComponent<Button>().interactable = true;

            }

        }

        for (int i = 30; i <= unlockLevelNum; i++)
        {
            if (i - 30 < levels.GetChild(2).childCount)
            {
                levels.GetChild(2).GetChild(i - 30).GetComponent<Button>().interactable = true;
            }
        }

        if (GoogleAnalyticsV4.instance != null)
        {
            GoogleAnalyticsV4.instance.LogScreen("Level Selection");
        }
        
    }


    public void PlayLevel(int lvl)
    {
        PlayerPrefs.SetInt("CurentLevel",lvl);

        if (ClickedButton != null)
        {
            ClickedButton.GetChild(0).gameObject.SetActive(false);
        }
        // The button that raised this click becomes the highlighted one. Its first child is the
        // highlight marker, and the previous button's marker is hidden first.
        ClickedButton = EventSystem.current.currentSelectedGameObject.transform;
        ClickedButton.GetChild(0).gameObject.SetActive(true);
        playbtn.interactable = true;
    }

    public void PlayFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Game Play");
    }

    public void BackFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Mode Selection");
    }

    public void LeftSelection()
    {
       
        if (panelCount == 2)
        {
            RightPanel.SetActive(true);
            LeftPanel.SetActive(false);
            Panel3.SetActive(false);
            RightButton.SetActive(true);
            panelCount = 1;
        }
        else if (panelCount == 1)
        {
            RightPanel.SetActive(false);
            LeftPanel.SetActive(true);
            Panel3.SetActive(false);
            LeftButton.SetActive(false);
            RightButton.SetActive(true);

            panelCount = 0;
        }

    }

    public void RightSlection()
    {
        if (panelCount == 0)
        {
            RightPanel.SetActive(true);
            LeftPanel.SetActive(false);
            Panel3.SetActive(false);

            panelCount = 1;
            LeftButton.SetActive(true);
        }
        else if (panelCount == 1)
        {
           
            RightPanel.SetActive(false);
            LeftPanel.SetActive(false);
            Panel3.SetActive(true);
            RightButton.SetActive(false);
            LeftButton.SetActive(true);
            panelCount = 2;
        }


    }
}
