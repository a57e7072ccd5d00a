/*
 * Runs the hat shop screen, keeping state in PlayerPrefs: each hat's price is stored under
 * "HatPrice" plus its index (a price of 0 means owned), points under "Points", and the worn hat
 * under "Hats". Start seeds the prices once. Every navigation or purchase then goes through
 * ChangeHats, which reads the stored price for HatIndex into CurrentHatprice and toggles the lock
 * image and price label. The buy methods rely on that cached price and the lock image's
 * visibility, so ChangeHats must run after each HatIndex change.
 */
using UnityEngine;
using UnityEngine.UI;

public class HatSelection : MonoBehaviour {
    public static HatSelection instance;
    public GameObject HatCat;
    public GameObject[] Hats;

    public GameObject HatPanel;
    public GameObject CoinBuyPanel;
    public GameObject MainPanel;
    public GameObject HatCamera;

    public GameObject Leftbtn, Rightbtn;


    public Text mypoints;

    public GameObject HatLockImg;

    public Text HatPrice;
    public int[] Hatprices;

	public GameObject Hatbuypanel;
    public GameObject NotEnoughPanel;

    public Text myPointsCoin;
    public Text myPointsCatSelection;

    /// <summary>
    /// HatIndex starts at 0, so Start shows the first hat.
    /// </summary>
    int HatIndex ,CurrentHatprice;
    void Start()
    {
        instance = this;
        mypoints.text = PlayerPrefs.GetInt("Points").ToString();
        myPointsCoin.text = PlayerPrefs.GetInt("Points").ToString();    
        Hats[HatIndex].SetActive(true);
        HatPrice.text = Hatprices[HatIndex].ToString();
        //For saving the price which are not bought
        if(!PlayerPrefs.HasKey("HatPrice1"))
        {
            // Seeding is skipped once HatPrice1 exists, so prices zeroed by purchases are not
            // overwritten on later launches.
            for (int i = 0; i < Hatprices.Length; i++)
            {
                PlayerPrefs.SetInt("HatPrice" + i, Hatprices[i]);
            }
        }
        ChangeHats();
    }

    public void LeftBtnFun()
    {
        HatIndex -= 1;
        // Hiding the button at index 0 keeps this path from going negative.
        if (HatIndex == 0)
        {
            Leftbtn.SetActive(false);
        }
        // Hide every hat, then show only the current one.
        for (int i = 0; i < Hats.Length; i++)
        {
            Hats[i].SetActive(false);
        }
        ChangeHats();
        Hats[HatIndex].SetActive(true);
        Rightbtn.SetActive(true);
    }

    public void RightBtnFun()
    {
        HatIndex += 1;
        if (HatIndex >= 9)
        {
            Rightbtn.SetActive(false);
        }
        for (int i = 0; i < Hats.Length; i++)
        {
            Hats[i].SetActive(false);
        }
        ChangeHats();
        Hats[HatIndex].SetActive(true);
        Leftbtn.SetActive(true);
    }

    public void BackFunction()
    {
        MainPanel.SetActive(true);
        HatPanel.SetActive(false);

        HatCamera.SetActive(false);
    }

    void ChangeHats()
    {
        mypoints.text = PlayerPrefs.GetInt("Points").ToString();
        CurrentHatprice = PlayerPrefs.GetInt("HatPrice" + HatIndex);
        // For example, after hat 3 is bought, HatPrice3 is 0, so the label reads Owned and the
        // lock hides.
        if (CurrentHatprice != 0)
        {
            HatLockImg.SetActive(true);
            HatPrice.text = CurrentHatprice.ToString();
        }
        else
        {
            HatLockImg.SetActive(false);
            HatPrice.text = "Owned";
        }
    }

    public void SelectBtnFun()
    {
        // A visible lock means ChangeHats found a nonzero price, so the hat is unowned.
        if (HatLockImg.activeInHierarchy)
        {
            // For example, with a price of 50 and 80 points, points drop to 30, the hat's price
            // becomes 0, and it is saved as worn.
            if (CurrentHatprice <= PlayerPrefs.GetInt("Points"))
            {
                PlayerPrefs.SetInt("HatPrice" + HatIndex, 0);
                PlayerPrefs.SetInt("Points"
                    , PlayerPrefs.GetInt("Points")- CurrentHatprice);
                // Refreshing hides the lock, so the next press takes the owned branch.
                ChangeHats();
                Hats[HatIndex].SetActive(true);
                PlayerPrefs.SetInt("Hats", HatIndex);
            }
            else
            {
                CoinBuyPanel.SetActive(true);
               
            }
        }
        else
        {
            // An owned hat is saved as worn, and the screen returns to the main panel.
            PlayerPrefs.SetInt("Hats", HatIndex);
            MainPanel.SetActive(true);
            HatPanel.SetActive(false);
            HatCamera.SetActive(false);
        }
    }

    
    public void OkBtn()
    {
        NotEnoughPanel.SetActive(false);
    }

	public void BuyYes()
    {
        if (CurrentHatprice <= PlayerPrefs.GetInt("Points"))
        {
            PlayerPrefs.SetInt("HatPrice" + HatIndex, 0);
            PlayerPrefs.SetInt("Points"
                , PlayerPrefs.GetInt("Points") - CurrentHatprice);
            ChangeHats();
            Hats[HatIndex].SetActive(true);
            PlayerPrefs.SetInt("Hats", HatIndex);
        }
        else
        {
            CoinBuyPanel.SetActive(true);

        }
    // The buy panel closes whatever the outcome.
    Hatbuypanel.SetActive(false);
    }

    public void BuyNo()
    {
        Hatbuypanel.SetActive(false);
    }

    public void CoinBuyBtn()
    {
        CoinBuyPanel.SetActive(true);
    }

    public void BackCoinBuyFun()
    {
        CoinBuyPanel.SetActive(false);
    }


    /// <summary>
    /// Re-reads the stored points into all three labels after something outside this screen changes
    /// them.
    /// </summary>
    public void OnUpdatePoints()
    {    
        myPointsCoin.text = PlayerPrefs.GetInt("Points").ToString();
        mypoints.text = PlayerPrefs.GetInt("Points").ToString();
        myPointsCatSelection.text = PlayerPrefs.GetInt("Points").ToString();
    }

    public void ShopCatBtn()
    {
        CarSelection.Instance.NotEnoughPoints.SetActive(false);
        NotEnoughPanel.SetActive(false);
        CoinBuyPanel.SetActive(true);
    }
    public void HatButtonFun(int i)
    {
        // This clears indices 0 to 17, so Hats must hold at least 18 entries.
        for (int j = 0; j <= 17; j++)
        {
            Hats[j].SetActive(false);
        }
        Hats[i].SetActive(true);
        HatIndex = i;
        // The arrows follow the jump as they follow a step: none left of 0, none right from 9 on.
        Leftbtn.SetActive(HatIndex > 0);
        Rightbtn.SetActive(HatIndex < 9);
        ChangeHats();
    }
}
