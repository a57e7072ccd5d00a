/*
 * Handles the menu buttons. Each one shows the Loading object and then loads a scene, some at once
 * and some after a short coroutine delay. The mode buttons write Mode, DestrutinMode and StuntMode
 * to PlayerPrefs before going to car selection, so later scenes read the chosen mode from there.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MainMenu : MonoBehaviour
{
    public GameObject Loading;
    public GameObject playBtn;
    public Button carselectBtn;

    AudioSource audio;
    AudioSource PlayBtnAudio;

    void Start()
    {
        // Resets the time scale so the coroutine waits and the physics run at normal speed even if
        // an earlier scene changed it.
        Time.timeScale = 1;
        PlayBtnAudio = playBtn.GetComponent<AudioSource>();
        audio = GetComponent<AudioSource>();
        audio.Play();

        GoogleAnalyticsV4.instance.LogScreen("Main Menu");
    }

    public void PlayFun()
    {
        PlayBtnAudio.Play();
        Loading.SetActive(true);
        StartCoroutine(LoadAds("Mode Selection"));
      
    }

    public void CarSelectFun()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Car Selection");
    }

    public void MoreGames()
    {
        Application.OpenURL("https://play.google.com/store/apps/developer?id=ExampleStudio");
    }

    public void RateUs()
    {
        Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.petworldcatsimulator");
        // Records that the rating page was opened.
        PlayerPrefs.SetInt("RateUs", 1);

    }
    /// <summary>
    /// Waits two seconds, then asks AdsHandler to load an ad only when ads are not switched off and
    /// the special offer flag is 1. After half a second more it loads the named scene. Any
    /// exception from the ad call is caught and printed, so the scene still loads.
    /// </summary>
    IEnumerator LoadAds(string Name)
    {
        yield return new WaitForSeconds(2f);
        if (PlayerPrefs.GetInt("isAdsoff") == 0)
        {
            try
            {
                if (PlayerPrefs.GetInt("SpecialAdsOffer") == 1)
                {

                    AdsHandler.Instance.LoadAd();
                }           
            }
            catch
            {
                print("ad");
            }
        }

        yield return new WaitForSeconds(0.5f);
        SceneManager.LoadScene(Name);
        StopCoroutine(LoadAds(Name));
    }


    public void CareerMod()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mode", 0);
        PlayerPrefs.SetInt("DestrutinMode", 0);
        PlayerPrefs.SetInt("StuntMode", 0);

        StartCoroutine(load());
    }
    public void KillMod()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mode", 1);
        PlayerPrefs.SetInt("DestrutinMode", 0);
        PlayerPrefs.SetInt("StuntMode", 0);

        StartCoroutine(load());
    }
    public void XPMod()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("Mode", 2);
        PlayerPrefs.SetInt("DestrutinMode", 0);
        PlayerPrefs.SetInt("StuntMode", 0);

        StartCoroutine(load());
    }
    public void DestructionMode()
    {
        Loading.SetActive(true);
        // Unlike the three Mod methods, this leaves the saved Mode value unchanged.
        PlayerPrefs.SetInt("DestrutinMode", 1);
        PlayerPrefs.SetInt("StuntMode", 0);
        StartCoroutine(load());
    }
    public void StuntMode()
    {
        Loading.SetActive(true);
        PlayerPrefs.SetInt("StuntMode", 1);
        PlayerPrefs.SetInt("DestrutinMode", 0);
        StartCoroutine(load());
    }

    public void PoolMiniGame()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Collection");
    }

    public void BackFunc()
    {
        Loading.SetActive(true);
        SceneManager.LoadScene("Main Menu");
    }

    /// <summary>
    /// Keeps the Loading object on screen for one second before car selection loads.
    /// </summary>
    IEnumerator load()
    {
        yield return new WaitForSeconds(1);
        SceneManager.LoadScene("Car Selection");
    }
}
