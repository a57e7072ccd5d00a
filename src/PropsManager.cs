/*
 * Runs a room-decoration shop: the player browses seven prop categories, buys variants with points
 * and chooses which owned variant stands in the room. Persistent state lives in PlayerPrefs: the
 * Points balance, a per-variant "Buyed" flag set to 1 on purchase, and a per-category
 * "CurrentActive" key holding a 1-based variant number. Start rebuilds the room from those keys. A
 * category button opens its panel, and a variant button records the chosen number and price or
 * places an owned variant at once. BuyYesFun then charges the price for whichever panel is active
 * and places the bought variant.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Advertisements;

/// <summary>
/// Each category uses a parallel set of members: a panel, a category button, a price label, a room
/// Transform whose children are the variants, an image Transform whose children are previews, a
/// price field and a selected-number field. The variant methods pass data to BuyYesFun only through
/// those two fields and PlayerPrefs. A purchase is therefore charged at the price set by the most
/// recent unowned selection in the active category.
/// </summary>
public class PropsManager : MonoBehaviour
{

    /// <summary>
    /// Shown by BackBtnFun just before the scene change is requested, so it is on screen when
    /// loading begins.
    /// </summary>
    public GameObject Loading;
    /// <summary>
    /// Purchase confirmation. BuyButtonFunction opens it. BuyNoFun closes it, and BuyYesFun closes
    /// it both after a successful purchase and when the points fall short.
    /// </summary>
    public GameObject buyPanel;
    /// <summary>
    /// Hidden by NotEnoughOk and ShopBack; no method in this class activates it, and a shortage in
    /// BuyYesFun opens coinPanel.
    /// </summary>
    public GameObject NotEnoughPanel;
    /// <summary>
    /// Opened by ShopFun and by BuyYesFun when the balance is below the price; closed by ShopBack.
    /// </summary>
    public GameObject coinPanel;
    /// <summary>
    /// One panel per category. BuyYesFun tests these in the order vases, painting, TV, shelf,
    /// curtain, chair, wall lamp and acts on the first one active in the hierarchy. If two were
    /// open at once, the earlier one in that order would be charged.
    /// </summary>
    public GameObject VassesPanel,PaintingPanel,TvPanel,ShelfPanel,CurtainPanel,ChairPanel,WallLampPanel;
    /// <summary>
    /// Category buttons. Once a category has an active variant, the button's Image colour is set to
    /// Color.clear and its first child is hidden, both in Start and after a purchase. Each button
    /// needs an Image component and at least one child, or those calls throw.
    /// </summary>
    public GameObject VasesBtn,PaintingBtn, TvBtn, ShelfBtn, CurtainBtn, ChairsBtn, WallLampBtn;
    /// <summary>
    /// A single buy button shared by every category. Variant methods show it for an unowned variant
    /// and hide it for an owned one, and BackFromPanels hides it whenever a panel closes.
    /// </summary>
    public GameObject BuyBtn;
    /// <summary>
    /// Both labels show the same value, the stored Points balance. They are rewritten together
    /// wherever Points changes here.
    /// </summary>
    public Text earningText,shopEarning;
    /// <summary>
    /// Per-category price labels: the variant's price while it is unowned, or the text "0" once it
    /// is owned or just bought.
    /// </summary>
    public Text VasesPriceText,PaintingPriceText,TvPriceText,ShelfPriceText,CurtainPriceText,ChairPriceText,WallLampPriceText;
    /// <summary>
    /// The room Transforms (Vasses through WallLamp) hold the placed variants as children in
    /// variant order, so variant n is child n-1. The *Imgs Transforms hold one preview per variant
    /// in the same order. Only indices are used, so reordering children in the scene changes which
    /// object a number refers to.
    /// </summary>
    public Transform Vasses,Painting,Tvs,Shelfs,Curtains,Chairs,WallLamp,VasesImgs,PaintingImgs,TvImgs,ShelfImgs,CurtainImgs,ChairImgs,WallLampImgs;
    /// <summary>
    /// Price of the variant last selected in each category. It is written only when an unowned
    /// variant is picked and is read by BuyYesFun. It starts at 0 and keeps its old value when an
    /// owned variant is picked.
    /// </summary>
    int VasescurrentPrice, PaintingcurrentPrice,TvcurrentPrice,ShelfcurrentPrice,CurtaincurrentPrice,ChaircurrentPrice,WallLampcurrentPrice;
    /// <summary>
    /// Variant number last picked in each category: 1 to 5, or 1 to 2 for wall lamps. BuyYesFun
    /// uses it to choose which Buyed flag and CurrentActive value to write. It stays 0 until a
    /// variant button is pressed in this scene.
    /// </summary>
    int vasesNo,paintingNo,TvNo,ShelfNo,CurtainNo,ChairNo,WallLampNo;

    // Use this for initialization
    public void Start()
    {
        // Time.timeScale is global in Unity and survives scene loads. Resetting it to 1 makes
        // time-scaled animation and physics here run at normal speed, whatever value was set
        // before.
        Time.timeScale = 1;
        // PlayerPrefs.GetInt returns 0 for a missing key, so a new player sees 0 in both labels.
        earningText.text = PlayerPrefs.GetInt("Points").ToString();
        shopEarning.text = PlayerPrefs.GetInt("Points").ToString();
        // A CurrentActive key exists only once a variant of that category has been bought or an
        // owned one selected, so its presence means there is something to place. Only the stored
        // child is activated; the other children keep the active state the scene starts with.
        if (PlayerPrefs.HasKey("CurrentActiveVases"))
        {
            // Stored numbers are 1-based: CurrentActiveVases = 3 activates Vasses child index 2. A
            // stored 0, or a value above the child count, makes GetChild throw and stops the rest
            // of Start.
            Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
            // Making the category button transparent and hiding its first child marks the category
            // as furnished. BuyYesFun does the same right after a purchase, so the menu looks
            // alike before and after a reload.
            VasesBtn.GetComponent<Image>().color = Color.clear;
            VasesBtn.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("CurrentActivePainting"))
        {
            // Same restore step for paintings: CurrentActivePainting = 1 turns on Painting child
            // 0.
            Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
            PaintingBtn.GetComponent<Image>().color = Color.clear;
            PaintingBtn.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("CurrentActiveTv"))
        {
            // TV restore; a stored 5 activates Tvs child 4, so Tvs needs at least five children
            // for every storable value.
            Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
            TvBtn.GetComponent<Image>().color = Color.clear;
            TvBtn.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("CurrentActiveShelf"))
        {
            Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
            ShelfBtn.GetComponent<Image>().color = Color.clear;
            ShelfBtn.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("CurrentActiveCurtain"))
        {
            Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
            CurtainBtn.GetComponent<Image>().color = Color.clear;
            CurtainBtn.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("CurrentActiveChair"))
        {
            Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
            ChairsBtn.GetComponent<Image>().color = Color.clear;
            ChairsBtn.transform.GetChild(0).gameObject.SetActive(false);
        }
        if (PlayerPrefs.HasKey("CurrentActiveWallLamp"))
        {
            // This class stores only 1 or 2 for wall lamps, so WallLamp needs at least two
            // children for the restore to succeed.
            WallLamp.GetChild(PlayerPrefs.GetInt("CurrentActiveWallLamp") - 1).gameObject.SetActive(true);
            WallLampBtn.GetComponent<Image>().color = Color.clear;
            WallLampBtn.transform.GetChild(0).gameObject.SetActive(false);
        }

        // Reports this screen to the analytics singleton. It runs last, so an exception in any
        // restore step above skips it.
        GoogleAnalyticsV4.instance.LogScreen("Design Room Selection");
    }
    /// <summary>
    /// Opens the panel whose category name is passed in. The comparison is exact and
    /// case-sensitive, and an unknown name opens nothing. Panels are opened only here and closed in
    /// BackFromPanels. Opening a second category without closing the first leaves both active, and
    /// BuyYesFun then acts on the earlier one in its order.
    /// </summary>
    public void PropButtonFun(string name)
    {
        if(name == "Vases"){
            VassesPanel.SetActive(true);
        }else if(name == "Painting"){
            PaintingPanel.SetActive(true);
        }else if(name == "Tv"){
            TvPanel.SetActive(true);
        }else if(name == "Shelf"){
            ShelfPanel.SetActive(true);
        }else if(name == "Chair"){
            ChairPanel.SetActive(true);
        }else if(name == "Curtain"){
            CurtainPanel.SetActive(true);
        }else if(name == "WallLamp"){
            WallLampPanel.SetActive(true);
        }
    }
    /// <summary>
    /// Handles a press on vase variant no (1 to 5). For an unowned variant it records the number
    /// and price and shows BuyBtn, leaving the room unchanged until BuyYesFun. For an owned variant
    /// it places it at once by writing CurrentActiveVases and showing only that child. In both
    /// cases the preview switches to variant no.
    /// </summary>
    public void VasesBtnsFun(int no)
    {
        if (no == 1)
        {
            vasesNo = 1;
            // A variant counts as owned only when its flag equals exactly 1. A missing key reads
            // as 0, so every vase starts unowned.
            if (PlayerPrefs.GetInt("Vases1Buyed") != 1)
            {
                // Vase prices rise by 200 per step: 200, 400, 600, 800 and 1000 for variants 1 to
                // 5. The price is kept in VasescurrentPrice so that BuyYesFun charges the same
                // amount that is displayed.
                VasescurrentPrice = 200;
                VasesPriceText.text = VasescurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                // Placing an owned variant costs nothing, so the label shows 0 and the balance is
                // untouched.
                VasesPriceText.text = "0";
                // The key is written first and read back below, so the room and the saved choice
                // stay in step. Start restores this same vase the next time the scene opens.
                PlayerPrefs.SetInt("CurrentActiveVases", 1);
                // Every vase child is deactivated first, so afterwards exactly the chosen one is
                // visible, whichever vase was showing before.
                for (int i = 0; i < Vasses.childCount; i++)
                {
                    Vasses.GetChild(i).gameObject.SetActive(false);
                }
                // Reads back the value just stored: 1 minus 1 gives Vasses child 0.
                Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                // Hiding BuyBtn removes the route to the purchase prompt for a vase that is
                // already owned. VasescurrentPrice keeps whatever earlier value it had.
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            vasesNo = 2;
            if (PlayerPrefs.GetInt("Vases2Buyed") != 1)
            {
                // The second vase costs 400, twice the first.
                VasescurrentPrice = 400;
                VasesPriceText.text = VasescurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                VasesPriceText.text = "0";
                // Owned vase 2 is saved as the active vase and shown as Vasses child 1.
                PlayerPrefs.SetInt("CurrentActiveVases", 2);
                for (int i = 0; i < Vasses.childCount; i++)
                {
                    Vasses.GetChild(i).gameObject.SetActive(false);
                }
                Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 3)
        {
            vasesNo = 3;
            if (PlayerPrefs.GetInt("Vases3Buyed") != 1)
            {
                VasescurrentPrice = 600;
                VasesPriceText.text = VasescurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                VasesPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveVases", 3);
                for (int i = 0; i < Vasses.childCount; i++)
                {
                    Vasses.GetChild(i).gameObject.SetActive(false);
                }
                Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 4)
        {
            vasesNo = 4;
            if (PlayerPrefs.GetInt("Vases4Buyed") != 1)
            {
                // The fourth vase costs 800 points.
                VasescurrentPrice = 800;
                VasesPriceText.text = VasescurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                VasesPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveVases", 4);
                for (int i = 0; i < Vasses.childCount; i++)
                {
                    Vasses.GetChild(i).gameObject.SetActive(false);
                }
                Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 5)
        {
            vasesNo = 5;
            if (PlayerPrefs.GetInt("Vases5Buyed") != 1)
            {
                // The fifth and dearest vase costs 1000. A no outside 1 to 5 matches no branch, so
                // vasesNo, the price and BuyBtn keep their previous state and only the preview
                // below changes.
                VasescurrentPrice = 1000;
                VasesPriceText.text = VasescurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                VasesPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveVases", 5);
                for (int i = 0; i < Vasses.childCount; i++)
                {
                    Vasses.GetChild(i).gameObject.SetActive(false);
                }
                Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        // The preview swap runs on every call, owned or not: all preview images are hidden, then
        // the one for this variant is shown.
        for (int i = 0; i < VasesImgs.childCount; i++)
        {
            VasesImgs.GetChild(i).gameObject.SetActive(false);
        }
        // no is 1-based like the stored numbers, so no = 4 shows VasesImgs child 3. A no of 0, or
        // one above the child count, makes GetChild throw.
        VasesImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Follows the VasesBtnsFun flow for paintings, with the Painting* keys and fields. Prices rise
    /// by 300 per step: 300, 600, 900, 1200 and 1500.
    /// </summary>
    public void PaintingBtnsFun(int no)
    {
        if (no == 1)
        {
            paintingNo = 1;
            if (PlayerPrefs.GetInt("Painting1Buyed") != 1)
            {
                PaintingcurrentPrice = 300;
                PaintingPriceText.text = PaintingcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                // The owned branch mirrors the vase one. The label shows 0, CurrentActivePainting
                // is saved, every painting is hidden, and then the chosen child (number minus 1)
                // is shown.
                PaintingPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActivePainting", 1);
                for (int i = 0; i < Painting.childCount; i++)
                {
                    Painting.GetChild(i).gameObject.SetActive(false);
                }
                Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            paintingNo = 2;
            if (PlayerPrefs.GetInt("Painting2Buyed") != 1)
            {
                // The second painting costs 600, double the first.
                PaintingcurrentPrice = 600;
                PaintingPriceText.text = PaintingcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                PaintingPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActivePainting", 2);
                for (int i = 0; i < Painting.childCount; i++)
                {
                    Painting.GetChild(i).gameObject.SetActive(false);
                }
                Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 3)
        {
            paintingNo = 3;
            if (PlayerPrefs.GetInt("Painting3Buyed") != 1)
            {
                PaintingcurrentPrice = 900;
                PaintingPriceText.text = PaintingcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                PaintingPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActivePainting", 3);
                for (int i = 0; i < Painting.childCount; i++)
                {
                    Painting.GetChild(i).gameObject.SetActive(false);
                }
                Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 4)
        {
            paintingNo = 4;
            if (PlayerPrefs.GetInt("Painting4Buyed") != 1)
            {
                // The fourth painting costs 1200 points.
                PaintingcurrentPrice = 1200;
                PaintingPriceText.text = PaintingcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                PaintingPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActivePainting", 4);
                for (int i = 0; i < Painting.childCount; i++)
                {
                    Painting.GetChild(i).gameObject.SetActive(false);
                }
                Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 5)
        {
            paintingNo = 5;
            if (PlayerPrefs.GetInt("Painting5Buyed") != 1)
            {
                PaintingcurrentPrice = 1500;
                PaintingPriceText.text = PaintingcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                PaintingPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActivePainting", 5);
                for (int i = 0; i < Painting.childCount; i++)
                {
                    Painting.GetChild(i).gameObject.SetActive(false);
                }
                Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        // Painting previews use the same 1-based mapping: no = 2 shows PaintingImgs child 1.
        for (int i = 0; i < PaintingImgs.childCount; i++)
        {
            PaintingImgs.GetChild(i).gameObject.SetActive(false);
        }
        PaintingImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// TV selection, following the vase pattern with the Tv* keys and fields. TVs are the costliest
    /// category at 1000 per step, from 1000 to 5000 for variants 1 to 5.
    /// </summary>
    public void TvBtnsFun(int no)
    {
        if (no == 1)
        {
            TvNo = 1;
            if (PlayerPrefs.GetInt("Tv1Buyed") != 1)
            {
                TvcurrentPrice = 1000;
                TvPriceText.text = TvcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                TvPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveTv", 1);
                for (int i = 0; i < Tvs.childCount; i++)
                {
                    Tvs.GetChild(i).gameObject.SetActive(false);
                }
                // With CurrentActiveTv set to 1 just above, this activates Tvs child 0.
                Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            TvNo = 2;
            if (PlayerPrefs.GetInt("Tv2Buyed") != 1)
            {
                // The second TV costs 2000.
                TvcurrentPrice = 2000;
                TvPriceText.text = TvcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                TvPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveTv", 2);
                for (int i = 0; i < Tvs.childCount; i++)
                {
                    Tvs.GetChild(i).gameObject.SetActive(false);
                }
                Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 3)
        {
            TvNo = 3;
            if (PlayerPrefs.GetInt("Tv3Buyed") != 1)
            {
                TvcurrentPrice = 3000;
                TvPriceText.text = TvcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                TvPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveTv", 3);
                for (int i = 0; i < Tvs.childCount; i++)
                {
                    Tvs.GetChild(i).gameObject.SetActive(false);
                }
                Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 4)
        {
            TvNo = 4;
            if (PlayerPrefs.GetInt("Tv4Buyed") != 1)
            {
                TvcurrentPrice = 4000;
                TvPriceText.text = TvcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                TvPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveTv", 4);
                for (int i = 0; i < Tvs.childCount; i++)
                {
                    Tvs.GetChild(i).gameObject.SetActive(false);
                }
                Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 5)
        {
            TvNo = 5;
            if (PlayerPrefs.GetInt("Tv5Buyed") != 1)
            {
                TvcurrentPrice = 5000;
                TvPriceText.text = TvcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                TvPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveTv", 5);
                for (int i = 0; i < Tvs.childCount; i++)
                {
                    Tvs.GetChild(i).gameObject.SetActive(false);
                }
                Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        for (int i = 0; i < TvImgs.childCount; i++)
        {
            TvImgs.GetChild(i).gameObject.SetActive(false);
        }
        TvImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Shelf selection, following the vase pattern. Prices rise by 400 per step: 400, 800, 1200,
    /// 1600 and 2000.
    /// </summary>
    public void ShelfBtnsFun(int no)
    {
        if (no == 1)
        {
            ShelfNo = 1;
            // Shelf flags use the spelling Shlef, for example Shlef1Buyed. BuyYesFun writes the
            // same spelling, and the two must stay identical or bought shelves will read as
            // unowned here.
            if (PlayerPrefs.GetInt("Shlef1Buyed") != 1)
            {
                ShelfcurrentPrice = 400;
                ShelfPriceText.text = ShelfcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ShelfPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveShelf", 1);
                for (int i = 0; i < Shelfs.childCount; i++)
                {
                    Shelfs.GetChild(i).gameObject.SetActive(false);
                }
                Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            ShelfNo = 2;
            if (PlayerPrefs.GetInt("Shlef2Buyed") != 1)
            {
                // The second shelf costs 800 points.
                ShelfcurrentPrice = 800;
                ShelfPriceText.text = ShelfcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ShelfPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveShelf", 2);
                for (int i = 0; i < Shelfs.childCount; i++)
                {
                    Shelfs.GetChild(i).gameObject.SetActive(false);
                }
                Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 3)
        {
            ShelfNo = 3;
            if (PlayerPrefs.GetInt("Shlef3Buyed") != 1)
            {
                ShelfcurrentPrice = 1200;
                ShelfPriceText.text = ShelfcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ShelfPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveShelf", 3);
                for (int i = 0; i < Shelfs.childCount; i++)
                {
                    Shelfs.GetChild(i).gameObject.SetActive(false);
                }
                Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 4)
        {
            ShelfNo = 4;
            if (PlayerPrefs.GetInt("Shlef4Buyed") != 1)
            {
                ShelfcurrentPrice = 1600;
                ShelfPriceText.text = ShelfcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ShelfPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveShelf", 4);
                for (int i = 0; i < Shelfs.childCount; i++)
                {
                    Shelfs.GetChild(i).gameObject.SetActive(false);
                }
                Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 5)
        {
            ShelfNo = 5;
            if (PlayerPrefs.GetInt("Shlef5Buyed") != 1)
            {
                ShelfcurrentPrice = 2000;
                ShelfPriceText.text = ShelfcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ShelfPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveShelf", 5);
                for (int i = 0; i < Shelfs.childCount; i++)
                {
                    Shelfs.GetChild(i).gameObject.SetActive(false);
                }
                Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        for (int i = 0; i < ShelfImgs.childCount; i++)
        {
            ShelfImgs.GetChild(i).gameObject.SetActive(false);
        }
        ShelfImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Curtain selection, following the vase pattern. Variants 1 to 4 cost 300, 500, 700 and 900,
    /// rising by 200, and variant 5 costs 1000.
    /// </summary>
    public void CurtainBtnsFun(int no)
    {
        if (no == 1)
        {
            CurtainNo = 1;
            if (PlayerPrefs.GetInt("Curtain1Buyed") != 1)
            {
                CurtaincurrentPrice = 300;
                CurtainPriceText.text = CurtaincurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                CurtainPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveCurtain", 1);
                for (int i = 0; i < Curtains.childCount; i++)
                {
                    Curtains.GetChild(i).gameObject.SetActive(false);
                }
                Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            CurtainNo = 2;
            if (PlayerPrefs.GetInt("Curtain2Buyed") != 1)
            {
                // The second curtain costs 500, 200 more than the first.
                CurtaincurrentPrice = 500;
                CurtainPriceText.text = CurtaincurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                CurtainPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveCurtain", 2);
                for (int i = 0; i < Curtains.childCount; i++)
                {
                    Curtains.GetChild(i).gameObject.SetActive(false);
                }
                Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 3)
        {
            CurtainNo = 3;
            if (PlayerPrefs.GetInt("Curtain3Buyed") != 1)
            {
                CurtaincurrentPrice = 700;
                CurtainPriceText.text = CurtaincurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                CurtainPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveCurtain", 3);
                for (int i = 0; i < Curtains.childCount; i++)
                {
                    Curtains.GetChild(i).gameObject.SetActive(false);
                }
                Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 4)
        {
            CurtainNo = 4;
            if (PlayerPrefs.GetInt("Curtain4Buyed") != 1)
            {
                CurtaincurrentPrice = 900;
                CurtainPriceText.text = CurtaincurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                CurtainPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveCurtain", 4);
                for (int i = 0; i < Curtains.childCount; i++)
                {
                    Curtains.GetChild(i).gameObject.SetActive(false);
                }
                Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 5)
        {
            CurtainNo = 5;
            if (PlayerPrefs.GetInt("Curtain5Buyed") != 1)
            {
                // The step from variant 4 to variant 5 is 100 (900 to 1000), unlike the 200 steps
                // below it.
                CurtaincurrentPrice = 1000;
                CurtainPriceText.text = CurtaincurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                CurtainPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveCurtain", 5);
                for (int i = 0; i < Curtains.childCount; i++)
                {
                    Curtains.GetChild(i).gameObject.SetActive(false);
                }
                Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        for (int i = 0; i < CurtainImgs.childCount; i++)
        {
            CurtainImgs.GetChild(i).gameObject.SetActive(false);
        }
        CurtainImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Chair selection, following the vase pattern. Prices are 300, 400, 600, 800 and 1000: a step
    /// of 100 after the first, then steps of 200.
    /// </summary>
    public void ChairBtnsFun(int no)
    {
        if (no == 1)
        {
            ChairNo = 1;
            if (PlayerPrefs.GetInt("Chair1Buyed") != 1)
            {
                ChaircurrentPrice = 300;
                ChairPriceText.text = ChaircurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ChairPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveChair", 1);
                for (int i = 0; i < Chairs.childCount; i++)
                {
                    Chairs.GetChild(i).gameObject.SetActive(false);
                }
                Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            ChairNo = 2;
            if (PlayerPrefs.GetInt("Chair2Buyed") != 1)
            {
                // The second chair costs 400 points.
                ChaircurrentPrice = 400;
                ChairPriceText.text = ChaircurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ChairPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveChair", 2);
                for (int i = 0; i < Chairs.childCount; i++)
                {
                    Chairs.GetChild(i).gameObject.SetActive(false);
                }
                Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 3)
        {
            ChairNo = 3;
            if (PlayerPrefs.GetInt("Chair3Buyed") != 1)
            {
                ChaircurrentPrice = 600;
                ChairPriceText.text = ChaircurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ChairPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveChair", 3);
                for (int i = 0; i < Chairs.childCount; i++)
                {
                    Chairs.GetChild(i).gameObject.SetActive(false);
                }
                Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 4)
        {
            ChairNo = 4;
            if (PlayerPrefs.GetInt("Chair4Buyed") != 1)
            {
                ChaircurrentPrice = 800;
                ChairPriceText.text = ChaircurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ChairPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveChair", 4);
                for (int i = 0; i < Chairs.childCount; i++)
                {
                    Chairs.GetChild(i).gameObject.SetActive(false);
                }
                Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        else if (no == 5)
        {
            ChairNo = 5;
            if (PlayerPrefs.GetInt("Chair5Buyed") != 1)
            {
                ChaircurrentPrice = 1000;
                ChairPriceText.text = ChaircurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                ChairPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveChair", 5);
                for (int i = 0; i < Chairs.childCount; i++)
                {
                    Chairs.GetChild(i).gameObject.SetActive(false);
                }
                Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        for (int i = 0; i < ChairImgs.childCount; i++)
        {
            ChairImgs.GetChild(i).gameObject.SetActive(false);
        }
        ChairImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Wall lamp selection with only two variants, at 500 and 700 points. Any other no leaves
    /// WallLampNo, WallLampcurrentPrice and BuyBtn as they were, though the preview loop below
    /// still runs.
    /// </summary>
    public void WallLampBtnsFun(int no)
    {
        if (no == 1)
        {
            WallLampNo = 1;
            if (PlayerPrefs.GetInt("WallLamp1Buyed") != 1)
            {
                // The first wall lamp costs 500 points.
                WallLampcurrentPrice = 500;
                WallLampPriceText.text = WallLampcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                WallLampPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveWallLamp", 1);
                for (int i = 0; i < WallLamp.childCount; i++)
                {
                    WallLamp.GetChild(i).gameObject.SetActive(false);
                }
                WallLamp.GetChild(PlayerPrefs.GetInt("CurrentActiveWallLamp") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);

            }
        }
        else if (no == 2)
        {
            WallLampNo = 2;
            if (PlayerPrefs.GetInt("WallLamp2Buyed") != 1)
            {
                // The second wall lamp costs 700 points.
                WallLampcurrentPrice = 700;
                WallLampPriceText.text = WallLampcurrentPrice.ToString();
                BuyBtn.SetActive(true);
            }
            else
            {
                WallLampPriceText.text = "0";
                PlayerPrefs.SetInt("CurrentActiveWallLamp", 2);
                for (int i = 0; i < WallLamp.childCount; i++)
                {
                    WallLamp.GetChild(i).gameObject.SetActive(false);
                }
                WallLamp.GetChild(PlayerPrefs.GetInt("CurrentActiveWallLamp") - 1).gameObject.SetActive(true);
                BuyBtn.SetActive(false);
            }
        }
        // The preview loop sits outside the branches. For no = 3 it shows WallLampImgs child 2 if
        // that child exists, and throws if it does not.
        for (int i = 0; i < WallLampImgs.childCount; i++)
        {
            WallLampImgs.GetChild(i).gameObject.SetActive(false);
        }
        WallLampImgs.GetChild(no-1).gameObject.SetActive(true);
    }
    /// <summary>
    /// Confirms a purchase for the category whose panel is active. If the balance covers that
    /// category's current price, it sets the variant's Buyed flag to 1, makes it the active
    /// variant, deducts the price and shows only that variant in the room. It also zeroes the price
    /// label, closes buyPanel, hides BuyBtn and clears the category button. Otherwise it swaps
    /// buyPanel for coinPanel. The labels are refreshed from Points at the end either way; with no
    /// category panel active, only that refresh happens.
    /// </summary>
    public void BuyYesFun()
    {
        // The category comes from panel visibility, not from a parameter: the first active panel
        // in the fixed order decides. activeInHierarchy is false when a parent is inactive, even
        // if the panel itself is set active.
        if (VassesPanel.activeInHierarchy)
        {
            // Equality counts as affordable: 400 points against a 400-point vase goes through and
            // leaves 0. Points is read fresh from PlayerPrefs, not from the label.
            if (VasescurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (vasesNo ==1)
                {
                    // The flag, the active number and the new balance are all written before the
                    // room is updated. The room then reads CurrentActiveVases back, so what is
                    // shown matches what Start will restore.
                    PlayerPrefs.SetInt("Vases1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveVases", 1);
                    // Worked deduction: 1000 points buying vase 2 at 400 stores 600. The amount
                    // comes from VasescurrentPrice as set by the last unowned vase selection, not
                    // from the label text.
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - VasescurrentPrice);
                    for (int i = 0; i < Vasses.childCount; i++)
                    {
                        Vasses.GetChild(i).gameObject.SetActive(false);
                    }
                    // Same hide-all-then-show-one step as in VasesBtnsFun, so the new purchase
                    // replaces whichever vase was placed.
                    Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                    VasesPriceText.text = "0";
                    // Closing the prompt and hiding BuyBtn means the just-bought vase cannot be
                    // bought again from here. Selecting it later goes through the owned branch of
                    // VasesBtnsFun.
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (vasesNo == 2)
                {
                    PlayerPrefs.SetInt("Vases2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveVases", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - VasescurrentPrice);
                    for (int i = 0; i < Vasses.childCount; i++)
                    {
                        Vasses.GetChild(i).gameObject.SetActive(false);
                    }
                    Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                    VasesPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (vasesNo == 3)
                {
                    PlayerPrefs.SetInt("Vases3Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveVases", 3);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - VasescurrentPrice);
                    for (int i = 0; i < Vasses.childCount; i++)
                    {
                        Vasses.GetChild(i).gameObject.SetActive(false);
                    }
                    Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                    VasesPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (vasesNo == 4)
                {
                    PlayerPrefs.SetInt("Vases4Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveVases", 4);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - VasescurrentPrice);
                    for (int i = 0; i < Vasses.childCount; i++)
                    {
                        Vasses.GetChild(i).gameObject.SetActive(false);
                    }
                    Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                    VasesPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (vasesNo == 5)
                {
                    PlayerPrefs.SetInt("Vases5Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveVases", 5);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - VasescurrentPrice);
                    for (int i = 0; i < Vasses.childCount; i++)
                    {
                        Vasses.GetChild(i).gameObject.SetActive(false);
                    }
                    Vasses.GetChild(PlayerPrefs.GetInt("CurrentActiveVases") - 1).gameObject.SetActive(true);
                    VasesPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                // Marks the vase category button as furnished, in the same way Start does when
                // CurrentActiveVases exists.
                VasesBtn.GetComponent<Image>().color = Color.clear;
                VasesBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else{
                // Shortage path: nothing is written to PlayerPrefs, the prompt closes and the coin
                // panel opens. For example, 300 points against a 400-point vase ends here with the
                // balance unchanged.
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        else if (PaintingPanel.activeInHierarchy)
        {
            // Painting block, the same shape as the vase block but using PaintingcurrentPrice,
            // paintingNo and the Painting* keys. With 1000 points, painting 3 at 900 leaves 100.
            if (PaintingcurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (paintingNo == 1)
                {
                    PlayerPrefs.SetInt("Painting1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActivePainting", 1);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - PaintingcurrentPrice);
                    for (int i = 0; i < Painting.childCount; i++)
                    {
                        Painting.GetChild(i).gameObject.SetActive(false);
                    }
                    Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                    PaintingPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (paintingNo == 2)
                {
                    PlayerPrefs.SetInt("Painting2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActivePainting", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - PaintingcurrentPrice);
                    for (int i = 0; i < Painting.childCount; i++)
                    {
                        Painting.GetChild(i).gameObject.SetActive(false);
                    }
                    Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                    PaintingPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (paintingNo == 3)
                {
                    PlayerPrefs.SetInt("Painting3Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActivePainting", 3);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - PaintingcurrentPrice);
                    for (int i = 0; i < Painting.childCount; i++)
                    {
                        Painting.GetChild(i).gameObject.SetActive(false);
                    }
                    Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                    PaintingPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (paintingNo == 4)
                {
                    PlayerPrefs.SetInt("Painting4Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActivePainting", 4);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - PaintingcurrentPrice);
                    for (int i = 0; i < Painting.childCount; i++)
                    {
                        Painting.GetChild(i).gameObject.SetActive(false);
                    }
                    Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                    PaintingPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (paintingNo == 5)
                {
                    PlayerPrefs.SetInt("Painting5Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActivePainting", 5);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - PaintingcurrentPrice);
                    for (int i = 0; i < Painting.childCount; i++)
                    {
                        Painting.GetChild(i).gameObject.SetActive(false);
                    }
                    Painting.GetChild(PlayerPrefs.GetInt("CurrentActivePainting") - 1).gameObject.SetActive(true);
                    PaintingPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                PaintingBtn.GetComponent<Image>().color = Color.clear;
                PaintingBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else{
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        else if (TvPanel.activeInHierarchy)
        {
            // TV block of the same shape. At 1000 to 5000 points per TV, a balance of 2500 can
            // afford only TVs 1 and 2.
            if (TvcurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (TvNo == 1)
                {
                    PlayerPrefs.SetInt("Tv1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveTv", 1);
                    // Buying TV 1 at 1000 from 1200 points stores 200.
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - TvcurrentPrice);
                    for (int i = 0; i < Tvs.childCount; i++)
                    {
                        Tvs.GetChild(i).gameObject.SetActive(false);
                    }
                    Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                    TvPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (TvNo == 2)
                {
                    PlayerPrefs.SetInt("Tv2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveTv", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - TvcurrentPrice);
                    for (int i = 0; i < Tvs.childCount; i++)
                    {
                        Tvs.GetChild(i).gameObject.SetActive(false);
                    }
                    Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                    TvPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (TvNo == 3)
                {
                    PlayerPrefs.SetInt("Tv3Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveTv", 3);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - TvcurrentPrice);
                    for (int i = 0; i < Tvs.childCount; i++)
                    {
                        Tvs.GetChild(i).gameObject.SetActive(false);
                    }
                    Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                    TvPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (TvNo == 4)
                {
                    PlayerPrefs.SetInt("Tv4Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveTv", 4);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - TvcurrentPrice);
                    for (int i = 0; i < Tvs.childCount; i++)
                    {
                        Tvs.GetChild(i).gameObject.SetActive(false);
                    }
                    Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                    TvPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (TvNo == 5)
                {
                    PlayerPrefs.SetInt("Tv5Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveTv", 5);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - TvcurrentPrice);
                    for (int i = 0; i < Tvs.childCount; i++)
                    {
                        Tvs.GetChild(i).gameObject.SetActive(false);
                    }
                    Tvs.GetChild(PlayerPrefs.GetInt("CurrentActiveTv") - 1).gameObject.SetActive(true);
                    TvPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                TvBtn.GetComponent<Image>().color = Color.clear;
                TvBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else{
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        else if(ShelfPanel.activeInHierarchy){
            // Shelf block of the same shape. It writes the Shlef-spelled flags that ShelfBtnsFun
            // reads, so a shelf bought here shows as owned the next time it is selected.
            if (ShelfcurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (ShelfNo == 1)
                {
                    PlayerPrefs.SetInt("Shlef1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveShelf", 1);
                    // Buying shelf 1 at 400 from 500 points stores 100.
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ShelfcurrentPrice);
                    for (int i = 0; i < Shelfs.childCount; i++)
                    {
                        Shelfs.GetChild(i).gameObject.SetActive(false);
                    }
                    Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                    ShelfPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (ShelfNo == 2)
                {
                    PlayerPrefs.SetInt("Shlef2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveShelf", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ShelfcurrentPrice);
                    for (int i = 0; i < Shelfs.childCount; i++)
                    {
                        Shelfs.GetChild(i).gameObject.SetActive(false);
                    }
                    Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                    ShelfPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (ShelfNo == 3)
                {
                    PlayerPrefs.SetInt("Shlef3Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveShelf", 3);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ShelfcurrentPrice);
                    for (int i = 0; i < Shelfs.childCount; i++)
                    {
                        Shelfs.GetChild(i).gameObject.SetActive(false);
                    }
                    Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                    ShelfPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (ShelfNo == 4)
                {
                    PlayerPrefs.SetInt("Shlef4Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveShelf", 4);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ShelfcurrentPrice);
                    for (int i = 0; i < Shelfs.childCount; i++)
                    {
                        Shelfs.GetChild(i).gameObject.SetActive(false);
                    }
                    Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                    ShelfPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (ShelfNo == 5)
                {
                    PlayerPrefs.SetInt("Shlef5Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveShelf", 5);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ShelfcurrentPrice);
                    for (int i = 0; i < Shelfs.childCount; i++)
                    {
                        Shelfs.GetChild(i).gameObject.SetActive(false);
                    }
                    Shelfs.GetChild(PlayerPrefs.GetInt("CurrentActiveShelf") - 1).gameObject.SetActive(true);
                    ShelfPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                ShelfBtn.GetComponent<Image>().color = Color.clear;
                ShelfBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        else if (CurtainPanel.activeInHierarchy)
        {
            // Curtain block of the same shape. Buying curtain 5 at 1000 with exactly 1000 points
            // succeeds and leaves 0.
            if (CurtaincurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (CurtainNo == 1)
                {
                    PlayerPrefs.SetInt("Curtain1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveCurtain", 1);
                    // Curtain 1 at 300 from 450 points stores 150.
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - CurtaincurrentPrice);
                    for (int i = 0; i < Curtains.childCount; i++)
                    {
                        Curtains.GetChild(i).gameObject.SetActive(false);
                    }
                    Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                    CurtainPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (CurtainNo == 2)
                {
                    PlayerPrefs.SetInt("Curtain2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveCurtain", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - CurtaincurrentPrice);
                    for (int i = 0; i < Curtains.childCount; i++)
                    {
                        Curtains.GetChild(i).gameObject.SetActive(false);
                    }
                    Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                    CurtainPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (CurtainNo == 3)
                {
                    PlayerPrefs.SetInt("Curtain3Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveCurtain", 3);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - CurtaincurrentPrice);
                    for (int i = 0; i < Curtains.childCount; i++)
                    {
                        Curtains.GetChild(i).gameObject.SetActive(false);
                    }
                    Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                    CurtainPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (CurtainNo == 4)
                {
                    PlayerPrefs.SetInt("Curtain4Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveCurtain", 4);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - CurtaincurrentPrice);
                    for (int i = 0; i < Curtains.childCount; i++)
                    {
                        Curtains.GetChild(i).gameObject.SetActive(false);
                    }
                    Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                    CurtainPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (CurtainNo == 5)
                {
                    PlayerPrefs.SetInt("Curtain5Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveCurtain", 5);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - CurtaincurrentPrice);
                    for (int i = 0; i < Curtains.childCount; i++)
                    {
                        Curtains.GetChild(i).gameObject.SetActive(false);
                    }
                    Curtains.GetChild(PlayerPrefs.GetInt("CurrentActiveCurtain") - 1).gameObject.SetActive(true);
                    CurtainPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                CurtainBtn.GetComponent<Image>().color = Color.clear;
                CurtainBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else {
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        else if (ChairPanel.activeInHierarchy)
        {
            // Chair block of the same shape, using ChaircurrentPrice, ChairNo and the Chair* keys;
            // chair 4 at 800 from 800 points leaves 0.
            if (ChaircurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (ChairNo == 1)
                {
                    PlayerPrefs.SetInt("Chair1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveChair", 1);
                    // Chair 1 at 300 from 1000 points stores 700.
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ChaircurrentPrice);
                    for (int i = 0; i < Chairs.childCount; i++)
                    {
                        Chairs.GetChild(i).gameObject.SetActive(false);
                    }
                    Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                    ChairPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (ChairNo == 2)
                {
                    PlayerPrefs.SetInt("Chair2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveChair", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ChaircurrentPrice);
                    for (int i = 0; i < Chairs.childCount; i++)
                    {
                        Chairs.GetChild(i).gameObject.SetActive(false);
                    }
                    Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                    ChairPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (ChairNo == 3)
                {
                    PlayerPrefs.SetInt("Chair3Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveChair", 3);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ChaircurrentPrice);
                    for (int i = 0; i < Chairs.childCount; i++)
                    {
                        Chairs.GetChild(i).gameObject.SetActive(false);
                    }
                    Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                    ChairPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);

                }
                else if (ChairNo == 4)
                {
                    PlayerPrefs.SetInt("Chair4Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveChair", 4);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ChaircurrentPrice);
                    for (int i = 0; i < Chairs.childCount; i++)
                    {
                        Chairs.GetChild(i).gameObject.SetActive(false);
                    }
                    Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                    ChairPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (ChairNo == 5)
                {
                    PlayerPrefs.SetInt("Chair5Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveChair", 5);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - ChaircurrentPrice);
                    for (int i = 0; i < Chairs.childCount; i++)
                    {
                        Chairs.GetChild(i).gameObject.SetActive(false);
                    }
                    Chairs.GetChild(PlayerPrefs.GetInt("CurrentActiveChair") - 1).gameObject.SetActive(true);
                    ChairPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                ChairsBtn.GetComponent<Image>().color = Color.clear;
                ChairsBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        else if (WallLampPanel.activeInHierarchy)
        {
            // Wall lamp block covering only the two variants that WallLampBtnsFun offers. Buying
            // lamp 2 at 700 from 900 points leaves 200.
            if (WallLampcurrentPrice <= PlayerPrefs.GetInt("Points"))
            {
                if (WallLampNo == 1)
                {
                    PlayerPrefs.SetInt("WallLamp1Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveWallLamp", 1);
                    // Wall lamp 1 at 500 from 500 points stores 0.
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - WallLampcurrentPrice);
                    for (int i = 0; i < WallLamp.childCount; i++)
                    {
                        WallLamp.GetChild(i).gameObject.SetActive(false);
                    }
                    WallLamp.GetChild(PlayerPrefs.GetInt("CurrentActiveWallLamp") - 1).gameObject.SetActive(true);
                    WallLampPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                else if (WallLampNo == 2)
                {
                    PlayerPrefs.SetInt("WallLamp2Buyed", 1);
                    PlayerPrefs.SetInt("CurrentActiveWallLamp", 2);
                    PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") - WallLampcurrentPrice);
                    for (int i = 0; i < WallLamp.childCount; i++)
                    {
                        WallLamp.GetChild(i).gameObject.SetActive(false);
                    }
                    WallLamp.GetChild(PlayerPrefs.GetInt("CurrentActiveWallLamp") - 1).gameObject.SetActive(true);
                    WallLampPriceText.text = "0";
                    buyPanel.SetActive(false);
                    BuyBtn.SetActive(false);
                }
                WallLampBtn.GetComponent<Image>().color = Color.clear;
                WallLampBtn.transform.GetChild(0).gameObject.SetActive(false);
            }
            else
            {
                buyPanel.SetActive(false);
                coinPanel.SetActive(true);
            }
        }
        // Reached after every branch, including the shortage path and the no-panel case, so on
        // return both labels show the stored balance.
        earningText.text = PlayerPrefs.GetInt("Points").ToString();
        shopEarning.text = PlayerPrefs.GetInt("Points").ToString();

    }
    /// <summary>
    /// Declines the purchase by closing only the prompt. The selection fields and BuyBtn are left
    /// as they are, so the same variant can be prompted again.
    /// </summary>
    public void BuyNoFun()
    {
        buyPanel.SetActive(false);
    }
    /// <summary>
    /// Closes NotEnoughPanel without touching coinPanel or the balance.
    /// </summary>
    public void NotEnoughOk()
    {
        NotEnoughPanel.SetActive(false);
    }
    /// <summary>
    /// Shows the loading overlay, then requests the scene change. The name must match a scene
    /// included in the build for LoadScene to find it.
    /// </summary>
    public void BackBtnFun()
    {
        Loading.SetActive(true);
        // Unbought selections are lost with this scene; only what was written to PlayerPrefs
        // carries over to the next visit.
        SceneManager.LoadScene("Car Selection");
    }
    /// <summary>
    /// Rewarded-video handler, which acts only when Application.internetReachability reports some
    /// network. With no network, nothing happens and the balance is unchanged.
    /// </summary>
    public void FreeStars()
    {
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            UnityAdsHelper.ShowAd("rewardedVideo");
            // The 200 points are added right after ShowAd returns, within the same call, and both
            // labels are refreshed from the new total: 350 becomes 550.
            PlayerPrefs.SetInt("Points", PlayerPrefs.GetInt("Points") + 200);
            earningText.text = PlayerPrefs.GetInt("Points").ToString();
            shopEarning.text = PlayerPrefs.GetInt("Points").ToString();
        }
    }
    /// <summary>
    /// Opens the coin panel directly; it is the same panel that a failed purchase opens.
    /// </summary>
    public void ShopFun()
    {
        coinPanel.SetActive(true);
    }
    /// <summary>
    /// Closes the not-enough and coin panels together, whichever of them is open.
    /// </summary>
    public void ShopBack()
    {
        NotEnoughPanel.SetActive(false);
        coinPanel.SetActive(false);
    }
    /// <summary>
    /// Re-reads Points into both labels; it has no caller in this class and repeats the refresh
    /// that ends BuyYesFun.
    /// </summary>
    public void OnUpdatePoints()
    {
        earningText.text = PlayerPrefs.GetInt("Points").ToString();
        shopEarning.text = PlayerPrefs.GetInt("Points").ToString();
    }
    /// <summary>
    /// Closes the named category panel. These names differ from PropButtonFun's: they carry a Panel
    /// suffix, and the vase one is the lowercase "vasesPanel". The comparison is exact, so a
    /// mismatch closes nothing.
    /// </summary>
    public void BackFromPanels(string name)
    {
        if (name == "vasesPanel"){
            VassesPanel.SetActive(false);
        }
        else if (name == "PaintingPanel"){
            PaintingPanel.SetActive(false);
        }
        else if (name == "TvPanel"){
            TvPanel.SetActive(false);
        }
        else if(name =="ShelfPanel"){
            ShelfPanel.SetActive(false);
        }
        else if (name == "CurtainPanel"){
            CurtainPanel.SetActive(false);
        }
        else if (name == "ChairPanel"){
            ChairPanel.SetActive(false);
        }
        else if (name == "WallLampPanel"){
            WallLampPanel.SetActive(false);
        }
        // BuyBtn is hidden after any name, matched or not, so closing a panel never leaves a buy
        // button for a category that is no longer shown.
        BuyBtn.SetActive(false);
    }
    /// <summary>
    /// Opens the confirmation prompt. The item it refers to is whatever the active panel's number
    /// and price fields hold when BuyYesFun later reads them.
    /// </summary>
    public void BuyButtonFunction(){
        buyPanel.SetActive(true);
    }
}
