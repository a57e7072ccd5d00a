/*
 * Runs the selection screen, keeping the shown entry in CarIndex and the game state in
 * PlayerPrefs. "Points" is the balance, "CarPrice"+index is each entry's price (0 means owned),
 * and "Cars" stores the chosen index. Left and right navigation calls ChangeCars, which hides
 * every entry, refreshes the stat bars, points text and lock state, and caches the price. The
 * caller then shows the current entry, and ThisGoatUnlock updates the purchase buttons. Selecting
 * an owned entry, or buying one with enough points, loads a scene picked by the mode flags. A
 * shortfall opens HatSelection's coin panel.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class CarSelection : MonoBehaviour {
	public static CarSelection Instance;
	public GameObject[] Cars;
	public GameObject[] InAppButtons;
	public Transform[] CamPositions;
	public Image[] Specs;
	public float[] speed;
	public float[] acceleration;
	public float[] handling;
	public float[] grip;
	public float SpecsSpeed=5;
	/// <summary>
	/// Starts at 0, so Start shows the first entry. Its range is kept only by hiding the left
	/// button at 0 and the right button at 11.
	/// </summary>
	int CarIndex;
	
	
	public GameObject Camera;
	public GameObject Leftbtn;
	public GameObject Rightbtn;
	public GameObject LockImg;
	public GameObject NotEnoughPoints;
	public GameObject buypanel;
	public GameObject Loading;
	public GameObject blackPanel;
	public GameObject HatPanel,MainPanel;
	public GameObject HatCamera;
	bool check=false;
	public Text CarpriceTxt;
	public int[] carprice;
	/// <summary>
	/// Cached by ChangeCars, so SelectBtnFun and BuyYes rely on ChangeCars having run for the
	/// current CarIndex.
	/// </summary>
	int Currentcarprice;
	int points;
	public Text mypoints;
	AudioSource audio;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Instance=this;
		mypoints.text = PlayerPrefs.GetInt ("Points").ToString ();
		audio = GetComponent<AudioSource>();
		audio.Play ();
		// A first run starts with 5 points.
		if(!PlayerPrefs.HasKey("Points"))
		{
			PlayerPrefs.SetInt ("Points",5);
		}
		if(!PlayerPrefs.HasKey("CarPrice1"))
		{
			// Seeds prices once from the inspector array. For example, carprice {0, 500} stores
			// CarPrice0=0 (already owned) and CarPrice1=500.
			for(int i=0;i<carprice.Length;i++)
			{
				PlayerPrefs.SetInt("CarPrice"+i,carprice[i]);
			}
		}
		// ChangeCars deactivates every entry, so the current one must be activated after it.
		ChangeCars ();
		Cars [CarIndex].SetActive (true);
		ThisGoatUnlock ();
		// A one-shot flag reopens the hat panel. Clearing it keeps later visits on the main panel.
		if (PlayerPrefs.GetInt ("HatPanelAtRewarded") == 1) {
			HatPanel.SetActive (true);
			MainPanel.SetActive (false);
			HatCamera.SetActive (true);
			PlayerPrefs.SetInt ("HatPanelAtRewarded", 0);

		}
        GoogleAnalyticsV4.instance.LogScreen("Cat Selection");
    }


	public void RightBtn()
	{
		CarIndex++;
		if(CarIndex==11)
		{
			Rightbtn.SetActive (false);
		}
		ChangeCars ();
		Cars [CarIndex].SetActive (true);
		Leftbtn.SetActive (true);
		ThisGoatUnlock ();
	}
	void ChangeCars()
	{
		for(int i=0;i<Cars.Length;i++)
		{
			Cars [i].SetActive (false);
		}
		// Image.fillAmount is clamped to 0..1, so stat values are fractions. Specs 0 is speed, 1
		// is handling, 2 is acceleration and 3 is grip.
		Specs [0].fillAmount = speed [CarIndex];
		Specs [2].fillAmount = acceleration [CarIndex];
		Specs [1].fillAmount = handling [CarIndex];
		Specs [3].fillAmount = grip [CarIndex];
		mypoints.text = PlayerPrefs.GetInt ("Points").ToString ();
		print (PlayerPrefs.GetInt ("Points"));

		Currentcarprice=PlayerPrefs.GetInt ("CarPrice"+CarIndex);
		if (Currentcarprice != 0) {
			LockImg.SetActive (true);
			CarpriceTxt.text = Currentcarprice.ToString ();
		} else {
			LockImg.SetActive (false);
			CarpriceTxt.text = "Owned";
		}
	}
	public void LeftBtn()
	{
		CarIndex--;
		if(CarIndex==0)
		{
			Leftbtn.SetActive (false);
		}
		ChangeCars ();
		Cars [CarIndex].SetActive (true);
		Rightbtn.SetActive (true);
		ThisGoatUnlock ();
	}

	public void OkBtn()
	{
		NotEnoughPoints.SetActive (false);
	}
	public void SelectBtnFun()
	{

		// LockImg is active exactly when ChangeCars found a nonzero price.
		if(LockImg.activeInHierarchy)
		{
			// With price 500 and 700 points, the price becomes 0 (owned), 200 points remain, and
			// the choice is saved before loading.
			if(Currentcarprice<=PlayerPrefs.GetInt("Points"))
			{
				PlayerPrefs.SetInt("CarPrice"+CarIndex,0);
				PlayerPrefs.SetInt ("Points",PlayerPrefs.GetInt ("Points")-Currentcarprice);
				ChangeCars ();
				Cars [CarIndex].SetActive (true);
				PlayerPrefs.SetInt ("Cars",CarIndex);
				Loading.SetActive (true);
				// Flags are checked in order: destruction, stunt, then Mode. Unity loads the scene
				// at the end of the frame, so clearing the flag after LoadScene still takes
				// effect.
				if(PlayerPrefs.GetInt("DestrutinMode")==1)
				{
				SceneManager.LoadScene ("Destruction Level Selection");
					PlayerPrefs.SetInt("DestrutinMode",0);
				}
				else if(PlayerPrefs.GetInt("StuntMode")==1)
				{
					SceneManager.LoadScene ("Stunt Level Selection");
					PlayerPrefs.SetInt("StuntMode",0);
				}
				else if(PlayerPrefs.GetInt("Mode")==0){
					SceneManager.LoadScene ("Level Selection");
				}
				else{
					SceneManager.LoadScene ("Game Play");
				}
			}
			else
			{
				HatSelection.instance.CoinBuyPanel.SetActive (true);
			}
		}
		else
		{
			PlayerPrefs.SetInt ("Cars",CarIndex);
			Loading.SetActive (true);
			if(PlayerPrefs.GetInt("DestrutinMode")==1)
			{
				SceneManager.LoadScene ("Destruction Level Selection");
				PlayerPrefs.SetInt("DestrutinMode",0);
			}
			else if(PlayerPrefs.GetInt("StuntMode")==1)
			{
				SceneManager.LoadScene ("Stunt Level Selection");
				PlayerPrefs.SetInt("StuntMode",0);
			}
			else if(PlayerPrefs.GetInt("Mode")==0){
				SceneManager.LoadScene ("Level Selection");
			}
			else{
				SceneManager.LoadScene ("Game Play");
			}
		}
	}
	/// <summary>
	/// Buys the current entry without leaving the screen. The buy panel closes whether or not the
	/// purchase succeeds.
	/// </summary>
	public void BuyYes()
	{
		if (Currentcarprice <= PlayerPrefs.GetInt ("Points")) {
			PlayerPrefs.SetInt ("CarPrice" + CarIndex, 0);
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") - Currentcarprice);
			ChangeCars ();
			Cars [CarIndex].SetActive (true);
		
		} else {
			HatSelection.instance.CoinBuyPanel.SetActive (true);

		}
		buypanel.SetActive (false);

	}
	public void BuyNo()
	{
		buypanel.SetActive (false);
	}
	public void BackFun()
	{
		Loading.SetActive (true);
		SceneManager.LoadScene ("Mode Selection");
	}
	public void FreeStars()
	{
		// Runs only with network reachability. It adds 200 points and refreshes the points text
		// here and on both HatSelection labels.
		if (Application.internetReachability != NetworkReachability.NotReachable) {
			UnityAdsHelper.ShowAd ("rewardedVideo");
			PlayerPrefs.SetInt ("Points", PlayerPrefs.GetInt ("Points") + 200);
			mypoints.text = PlayerPrefs.GetInt ("Points").ToString ();
			HatSelection.instance.mypoints.text = PlayerPrefs.GetInt ("Points").ToString ();
			HatSelection.instance.myPointsCoin.text = PlayerPrefs.GetInt ("Points").ToString ();
		}
	}
	void BlackPanel()
	{
		blackPanel.SetActive (true);
	}

	/// <summary>
	/// InAppButtons shares indices with Cars. Only the current entry's button can show, and only
	/// while its price is nonzero.
	/// </summary>
	public void ThisGoatUnlock(){
		for (int i = 0; i < InAppButtons.Length; i++) {
			if (i == CarIndex) {
				if (PlayerPrefs.GetInt ("CarPrice" + i) == 0) {
					InAppButtons [i].SetActive (false);
				} else {
					InAppButtons [i].SetActive (true);
				}
			} 
			else {
				InAppButtons [i].SetActive (false);
			}
		}
	}

	public void HatSelectionFun(){
		HatPanel.SetActive (true);
		MainPanel.SetActive (false);
		HatCamera.SetActive (true);
	}

    public void OnPropSelectFun()
    {
        SceneManager.LoadScene ("PropsSelect");
    }

	public void ShopCatBtn(){
		HatSelection.instance.CoinBuyPanel.SetActive (true);
	}
}
