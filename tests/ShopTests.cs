// The cat shop, the hat shop beside it, the room-decor shop and the decor shown in the cat shop.
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

/// <summary>
/// Drives the shops through their button handlers. PlayerPrefs is the shared store for points,
/// prices, owned items and selections, and the loaded scene name shows where a shop led.
/// </summary>
public class ShopTests : EngineTest
{
    /// <summary>
    /// The balance that all three shops read and write.
    /// </summary>
    static int Points() { return PlayerPrefs.GetInt("Points"); }

    static GameObject[] Objs(string name, GameObject root, int count)
    {
        // The children start inactive, so the shop scripts decide which one is shown.
        return Enumerable.Range(0, count).Select(i => Obj(name + i, root, active: false)).ToArray();
    }

    // The "Car Selection" scene: the cat shop on its main panel, the hat shop on a panel beside it.
    static (CarSelection, HatSelection) BuildShop(GameObject root)
    {
        // The hat panel and its camera start hidden; switching to the hat shop is expected to show
        // them and hide the main panel.
        GameObject main = Obj("MainPanel", root), hatPanel = Obj("HatPanel", root, active: false);
        GameObject hatCamera = Obj("HatCamera", root, active: false);
        GameObject go = Obj("CatShop", root);
        // An AudioSource with a 60-second clip sits beside the cat shop for its use.
        go.AddComponent<AudioSource>().clip = Clip(60);
        CarSelection cats = go.AddComponent<CarSelection>();
        cats.Cars = Objs("Cat", root, 3);
        cats.InAppButtons = Objs("InApp", root, 3);
        // Four bars, filled from speed, handling, acceleration and grip at the shown cat's index.
        cats.Specs = Enumerable.Range(0, 4).Select(i => Obj("Spec" + i, root).AddComponent<Image>()).ToArray();
        cats.speed = new[] { 0.5f, 0.9f, 0.3f };
        cats.handling = new[] { 0.3f, 0.7f, 0.1f };
        cats.acceleration = new[] { 0.4f, 0.6f, 0.2f };
        cats.grip = new[] { 0.2f, 0.8f, 0.6f };
        // Cat 0 costs nothing, so it counts as owned from the start.
        cats.carprice = new[] { 0, 500, 900 };
        cats.Leftbtn = Obj("Left", root, active: false);
        cats.Rightbtn = Obj("Right", root);
        cats.LockImg = Obj("Lock", root);
        cats.NotEnoughPoints = Obj("NotEnough", root, active: false);
        cats.buypanel = Obj("BuyPanel", root);
        cats.Loading = Obj("Loading", root, active: false);
        cats.blackPanel = Obj("Black", root, active: false);
        cats.HatPanel = hatPanel;
        cats.MainPanel = main;
        cats.HatCamera = hatCamera;
        cats.CarpriceTxt = Label("Price", main);
        cats.mypoints = Label("Points", main);

        HatSelection hats = Obj("HatShop", root).AddComponent<HatSelection>();
        hats.HatCat = Obj("HatCat", hatPanel);
        hats.Hats = Objs("Hat", hatPanel, 18);
        // Hat i costs 50 × i: hat 1 is 50, hat 5 is 250, hat 17 is 850, and hat 0 is free.
        hats.Hatprices = Enumerable.Range(0, 18).Select(i => i * 50).ToArray();
        hats.HatPanel = hatPanel;
        hats.MainPanel = main;
        hats.HatCamera = hatCamera;
        hats.CoinBuyPanel = Obj("CoinBuyPanel", root, active: false);
        hats.Leftbtn = Obj("HatLeft", hatPanel, active: false);
        hats.Rightbtn = Obj("HatRight", hatPanel);
        hats.mypoints = Label("HatPoints", hatPanel);
        hats.HatLockImg = Obj("HatLock", hatPanel);
        hats.HatPrice = Label("HatPrice", hatPanel);
        hats.Hatbuypanel = Obj("HatBuyPanel", hatPanel);
        hats.NotEnoughPanel = Obj("HatNotEnough", hatPanel, active: false);
        hats.myPointsCoin = Label("CoinPoints", hats.CoinBuyPanel);
        // The hat shop also writes to the cat shop's points label.
        hats.myPointsCatSelection = cats.mypoints;
        // Waking the root and stepping one frame lets both shops run their setup before the test
        // calls any handler.
        root.SetActive(true);
        Engine.Frame(0.02f);
        return (cats, hats);
    }

    [Fact]
    public void CatShopShowsEachCatAndBuyingOneSpendsPointsThenLoadsLevels()
    {
        // 700 points cover cat 1 at 500, but not cat 2 at 900.
        PlayerPrefs.SetInt("Points", 700);
        (CarSelection cats, _) = BuildShop(Root);
        Assert.Equal("700", cats.mypoints.text);
        Assert.True(cats.Cars[0].activeSelf);
        // Cat 0 is owned, so neither the lock nor its in-app button shows.
        Assert.False(cats.LockImg.activeSelf || cats.InAppButtons[0].activeSelf);
        Assert.Equal("Owned", cats.CarpriceTxt.text);

        // Right, right, left leaves cat 1 shown, with both arrows visible since it is neither
        // first nor last.
        cats.RightBtn();
        cats.RightBtn();
        cats.LeftBtn();
        Assert.Equal(new[] { false, true, false }, cats.Cars.Select(c => c.activeSelf));
        Assert.Equal(new[] { false, true, false }, cats.InAppButtons.Select(c => c.activeSelf));
        Assert.True(cats.LockImg.activeSelf && cats.Leftbtn.activeSelf && cats.Rightbtn.activeSelf);
        Assert.Equal("500", cats.CarpriceTxt.text);
        // The bars take cat 1's entries: speed 0.9, handling 0.7, acceleration 0.6 and grip 0.8.
        Assert.Equal(new[] { 0.9f, 0.7f, 0.6f, 0.8f }, cats.Specs.Select(s => s.fillAmount));

        // Selecting an unowned cat buys it: 700 - 500 = 200, CarPrice1 drops to 0 to mark it
        // owned, and Cars saves index 1.
        cats.SelectBtnFun();
        Assert.Equal(200, Points());
        Assert.Equal(0, PlayerPrefs.GetInt("CarPrice1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Cars"));
        Assert.Equal("Owned", cats.CarpriceTxt.text);
        Assert.True(cats.Loading.activeSelf);
        // The scene switch shows on the next frame; with no mode flags set, the shop goes to Level
        // Selection.
        Engine.Frame(0.02f);
        Assert.Equal("Level Selection", Scene());
        NoErrors();
    }

    [Fact]
    public void CatShopWithTooFewPointsOpensTheCoinPanelAndBuysNothing()
    {
        (CarSelection cats, HatSelection hats) = BuildShop(Root);
        // With no saved balance the shop seeds 5 points, far below cat 1's 500.
        cats.RightBtn();
        cats.BuyYes();
        // Short of points, confirming opens the hat shop's coin panel and closes the buy panel.
        Assert.True(hats.CoinBuyPanel.activeSelf);
        Assert.False(cats.buypanel.activeSelf);

        hats.BackCoinBuyFun();
        // Selecting a locked cat without enough points also opens the coin panel and changes
        // nothing saved.
        cats.SelectBtnFun();
        Assert.True(hats.CoinBuyPanel.activeSelf);
        Assert.Equal(5, Points());
        Assert.Equal(500, PlayerPrefs.GetInt("CarPrice1"));
        Assert.False(PlayerPrefs.HasKey("Cars"));
        Engine.Frame(0.02f);
        // No scene was loaded, so the active scene name stays empty.
        Assert.Equal("", Scene());
        NoErrors();
    }

    [Fact]
    public void CatShopFreeStarsNeedsTheNetwork()
    {
        PlayerPrefs.SetInt("Points", 40);
        (CarSelection cats, HatSelection hats) = BuildShop(Root);
        // Offline, FreeStars adds nothing and shows no ad.
        Engine.Reachability = NetworkReachability.NotReachable;
        cats.FreeStars();
        Assert.Equal(40, Points());
        Assert.Equal("40", hats.myPointsCoin.text);
        Assert.DoesNotContain(Engine.Log, l => l.StartsWith("Unity Ads"));

        // With the network up, the rewarded video is requested and 200 points are added: 40 + 200
        // = 240, shown on all three labels.
        Engine.Reachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        cats.FreeStars();
        Assert.Equal(240, Points());
        Assert.Equal(new[] { "240", "240", "240" }, new[] { cats.mypoints.text, hats.mypoints.text, hats.myPointsCoin.text });
        Assert.Contains("Unity Ads: rewardedVideo (no ad)", Engine.Log);
        NoErrors();
    }

    [Theory]
    [InlineData(1, 1, 1, "Destruction Level Selection")]
    [InlineData(0, 1, 1, "Stunt Level Selection")]
    [InlineData(0, 0, 0, "Level Selection")]
    [InlineData(0, 0, 2, "Game Play")]
    public void CatShopSelectLoadsTheSceneTheModeFlagsPickAndClearsThatFlag(int destruction, int stunt, int mode, string scene)
    {
        // Destruction wins over stunt when both are set, Mode 2 leads to Game Play, and with no
        // flag set the shop goes to Level Selection.
        PlayerPrefs.SetInt("DestrutinMode", destruction);
        PlayerPrefs.SetInt("StuntMode", stunt);
        PlayerPrefs.SetInt("Mode", mode);
        PlayerPrefs.SetInt("Cars", 2);
        (CarSelection cats, _) = BuildShop(Root);

        // Cars is preset to 2, but the shop shows cat 0 after setup, so selecting saves 0.
        cats.SelectBtnFun();
        Assert.Equal(0, PlayerPrefs.GetInt("Cars"));
        Engine.Frame(0.02f);
        Assert.Equal(scene, Scene());
        // The destruction flag is always cleared. The stunt flag is cleared unless destruction was
        // chosen, in which case it is left as it was.
        Assert.Equal(0, PlayerPrefs.GetInt("DestrutinMode"));
        Assert.Equal(destruction == 1 ? stunt : 0, PlayerPrefs.GetInt("StuntMode"));
        NoErrors();
    }

    [Fact]
    public void ShopPricesAndStartingPointsAreSeededOnlyOnce()
    {
        // A first run with no saved keys seeds 5 points and every car and hat price.
        BuildShop(Root);
        Assert.Equal(5, Points());
        Assert.Equal(new[] { 0, 500, 900 }, Enumerable.Range(0, 3).Select(i => PlayerPrefs.GetInt("CarPrice" + i)));
        Assert.Equal(50, PlayerPrefs.GetInt("HatPrice1"));
        Assert.Equal(850, PlayerPrefs.GetInt("HatPrice17"));

        // Zeroing the balance and two prices, then rebuilding in a reloaded scene, shows that
        // seeding is skipped once the keys exist.
        PlayerPrefs.SetInt("Points", 0);
        PlayerPrefs.SetInt("CarPrice1", 0);
        PlayerPrefs.SetInt("HatPrice1", 0);
        // Reloading the scene discards the first shop, so the second build starts from saved data
        // alone.
        SceneManager.LoadScene("Car Selection");
        Engine.Frame(0.02f);
        // A new inactive root, like Root, so the SetActive in BuildShop wakes the second shop.
        GameObject again = new GameObject("Scene");
        again.SetActive(false);
        (CarSelection cats, HatSelection hats) = BuildShop(again);
        Assert.Equal(0, Points());
        Assert.Equal(0, PlayerPrefs.GetInt("CarPrice1"));
        Assert.Equal(0, PlayerPrefs.GetInt("HatPrice1"));
        cats.RightBtn();
        hats.RightBtnFun();
        // A price of 0 reads as owned in both shops, so cat 1 and hat 1 now show Owned.
        Assert.Equal("Owned", cats.CarpriceTxt.text);
        Assert.Equal("Owned", hats.HatPrice.text);
        NoErrors();
    }

    [Fact]
    public void HatShopBuysAHatWithEnoughPointsAndSavesItAsWorn()
    {
        PlayerPrefs.SetInt("Points", 80);
        (CarSelection cats, HatSelection hats) = BuildShop(Root);
        // Opening the hat shop swaps the main panel for the hat panel and camera, and shows hat 0,
        // which is free and so owned.
        cats.HatSelectionFun();
        Assert.True(hats.HatPanel.activeSelf && hats.HatCamera.activeSelf);
        Assert.False(hats.MainPanel.activeSelf);
        Assert.True(hats.Hats[0].activeSelf);
        Assert.False(hats.HatLockImg.activeSelf);
        Assert.Equal("Owned", hats.HatPrice.text);
        Assert.Equal("80", hats.mypoints.text);

        // As in the cat shop, right, right, left leaves hat 1 shown, with its lock and a price of
        // 50.
        hats.RightBtnFun();
        hats.RightBtnFun();
        hats.LeftBtnFun();
        Assert.Equal(1, hats.Hats.Count(h => h.activeSelf));
        Assert.True(hats.Hats[1].activeSelf && hats.HatLockImg.activeSelf && hats.Leftbtn.activeSelf);
        Assert.Equal("50", hats.HatPrice.text);
        // A direct pick sets the arrows as the steps do.
        hats.HatButtonFun(12);
        // Picking hat 12 hides the right arrow; picking hat 0 hides the left arrow and shows the
        // right one.
        Assert.False(hats.Rightbtn.activeSelf);
        hats.HatButtonFun(0);
        Assert.False(hats.Leftbtn.activeSelf);
        Assert.True(hats.Rightbtn.activeSelf);
        hats.HatButtonFun(1);

        // Buying hat 1 leaves 80 - 50 = 30 points, sets HatPrice1 to 0 and saves 1 in Hats, and
        // the hat panel stays open.
        hats.SelectBtnFun();
        Assert.Equal(30, Points());
        Assert.Equal(0, PlayerPrefs.GetInt("HatPrice1"));
        Assert.Equal(1, PlayerPrefs.GetInt("Hats"));
        Assert.Equal("Owned", hats.HatPrice.text);
        Assert.Equal("30", hats.mypoints.text);
        Assert.False(hats.HatLockImg.activeSelf);
        Assert.True(hats.Hats[1].activeSelf && hats.HatPanel.activeSelf);

        hats.LeftBtnFun();
        Assert.False(hats.Leftbtn.activeSelf);
        // Selecting owned hat 0 saves it as worn and returns to the main panel, hiding the hat
        // panel and camera.
        hats.SelectBtnFun();
        Assert.Equal(0, PlayerPrefs.GetInt("Hats"));
        Assert.True(hats.MainPanel.activeSelf);
        Assert.False(hats.HatPanel.activeSelf || hats.HatCamera.activeSelf);
        NoErrors();
    }

    [Fact]
    public void HatShopWithTooFewPointsOpensTheCoinPanelUntilPointsArrive()
    {
        PlayerPrefs.SetInt("Points", 80);
        (CarSelection cats, HatSelection hats) = BuildShop(Root);
        cats.HatSelectionFun();
        // A direct pick of hat 5 shows just that hat, priced 250.
        hats.HatButtonFun(5);
        Assert.Equal(1, hats.Hats.Count(h => h.activeSelf));
        Assert.True(hats.Hats[5].activeSelf);
        Assert.Equal("250", hats.HatPrice.text);

        // 80 points are short of 250, so confirming opens the coin panel. Selecting again after
        // backing out does the same and saves nothing.
        hats.BuyYes();
        Assert.True(hats.CoinBuyPanel.activeSelf);
        Assert.False(hats.Hatbuypanel.activeSelf);
        hats.BackCoinBuyFun();
        hats.SelectBtnFun();
        Assert.True(hats.CoinBuyPanel.activeSelf);
        Assert.Equal(80, Points());
        Assert.Equal(250, PlayerPrefs.GetInt("HatPrice5"));
        Assert.False(PlayerPrefs.HasKey("Hats"));

        // OnUpdatePoints refreshes all three labels from the saved balance.
        PlayerPrefs.SetInt("Points", 300);
        hats.OnUpdatePoints();
        Assert.Equal(new[] { "300", "300", "300" }, new[] { hats.mypoints.text, hats.myPointsCoin.text, cats.mypoints.text });
        // Confirming again now buys: 300 - 250 = 50, HatPrice5 is cleared, and hat 5 is saved as
        // worn.
        hats.BuyYes();
        Assert.Equal(50, Points());
        Assert.Equal(0, PlayerPrefs.GetInt("HatPrice5"));
        Assert.Equal(5, PlayerPrefs.GetInt("Hats"));
        NoErrors();
    }

    /// <summary>
    /// Builds the decor shop with only its vases category. It has five vase objects and five
    /// matching picture entries, all inactive, plus a vases button with a New child.
    /// </summary>
    PropsManager BuildDecorShop()
    {
        PropsManager shop = Obj("DecorShop").AddComponent<PropsManager>();
        shop.Loading = Obj("Loading", active: false);
        shop.buyPanel = Obj("BuyPanel", active: false);
        shop.coinPanel = Obj("CoinPanel", active: false);
        shop.VassesPanel = Obj("VasesPanel", active: false);
        shop.VasesBtn = Obj("VasesBtn");
        shop.VasesBtn.AddComponent<Image>();
        // The button's first child, checked through GetChild(0) after setup.
        Obj("New", shop.VasesBtn);
        shop.BuyBtn = Obj("BuyBtn", active: false);
        shop.earningText = Label("Earning", Root);
        shop.shopEarning = Label("ShopEarning", Root);
        shop.VasesPriceText = Label("VasesPrice", shop.VassesPanel);
        shop.Vasses = Obj("Vases").transform;
        Objs("Vase", shop.Vasses.gameObject, 5);
        shop.VasesImgs = Obj("VasesImgs", shop.VassesPanel).transform;
        Objs("VaseImg", shop.VasesImgs.gameObject, 5);
        // Activated and stepped once, so the shop reads its saved keys before the test acts.
        Activate();
        Engine.Frame(0.02f);
        return shop;
    }

    /// <summary>
    /// The active flags of the direct children, in order.
    /// </summary>
    static bool[] Shown(Transform parent) { return parent.Cast<Transform>().Select(t => t.gameObject.activeSelf).ToArray(); }

    [Fact]
    public void DecorShopShowsSavedDecorAndBuyingAnItemSavesAndEquipsIt()
    {
        PlayerPrefs.SetInt("Points", 600);
        // The keys count vases from 1 while the children count from 0, so CurrentActiveVases 2
        // shows child 1.
        PlayerPrefs.SetInt("Vases2Buyed", 1);
        PlayerPrefs.SetInt("CurrentActiveVases", 2);
        PropsManager shop = BuildDecorShop();
        Assert.Equal(new[] { false, true, false, false, false }, Shown(shop.Vasses));
        // With vase 2 owned, the button's image is clear and its New child is hidden.
        Assert.Equal(Color.clear, shop.VasesBtn.GetComponent<Image>().color);
        Assert.False(shop.VasesBtn.transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("600", shop.earningText.text);

        shop.PropButtonFun("Vases");
        Assert.True(shop.VassesPanel.activeSelf);
        // Vase 3 is not owned, so its price of 600 shows, the buy button appears, and its picture,
        // child 2, is shown.
        shop.VasesBtnsFun(3);
        Assert.Equal("600", shop.VasesPriceText.text);
        Assert.True(shop.BuyBtn.activeSelf);
        Assert.Equal(new[] { false, false, true, false, false }, Shown(shop.VasesImgs));
        shop.BuyButtonFunction();
        Assert.True(shop.buyPanel.activeSelf);
        // The price is the whole balance: it buys, as in the cat and hat shops.
        shop.BuyYesFun();
        // 600 - 600 = 0 points. Vases3Buyed and CurrentActiveVases record the purchase and the
        // pick, so child 2 replaces child 1.
        Assert.Equal(0, Points());
        Assert.Equal(1, PlayerPrefs.GetInt("Vases3Buyed"));
        Assert.Equal(3, PlayerPrefs.GetInt("CurrentActiveVases"));
        Assert.Equal(new[] { false, false, true, false, false }, Shown(shop.Vasses));
        Assert.Equal(new[] { "0", "0", "0" }, new[] { shop.VasesPriceText.text, shop.earningText.text, shop.shopEarning.text });
        Assert.False(shop.buyPanel.activeSelf || shop.BuyBtn.activeSelf);

        // Picking owned vase 2 equips it again at no cost and hides the buy button.
        shop.VasesBtnsFun(2);
        Assert.Equal(2, PlayerPrefs.GetInt("CurrentActiveVases"));
        Assert.Equal(new[] { false, true, false, false, false }, Shown(shop.Vasses));
        Assert.False(shop.BuyBtn.activeSelf);
        Assert.Equal(0, Points());

        shop.BackFromPanels("vasesPanel");
        Assert.False(shop.VassesPanel.activeSelf);
        // Backing out shows Loading and loads Car Selection on the next frame.
        shop.BackBtnFun();
        Assert.True(shop.Loading.activeSelf);
        Engine.Frame(0.02f);
        Assert.Equal("Car Selection", Scene());
        NoErrors();
    }

    [Fact]
    public void DecorShopWithTooFewPointsOpensTheCoinPanelAndBuysNothing()
    {
        // 300 points are not enough for vase 2.
        PlayerPrefs.SetInt("Points", 300);
        PropsManager shop = BuildDecorShop();
        shop.PropButtonFun("Vases");
        shop.VasesBtnsFun(2);
        shop.BuyButtonFunction();
        shop.BuyYesFun();
        Assert.True(shop.coinPanel.activeSelf);
        Assert.False(shop.buyPanel.activeSelf);
        Assert.True(shop.BuyBtn.activeSelf);
        Assert.Equal(300, Points());
        // A failed buy writes neither the owned key nor the active key, and no vase is shown.
        Assert.False(PlayerPrefs.HasKey("Vases2Buyed") || PlayerPrefs.HasKey("CurrentActiveVases"));
        Assert.DoesNotContain(true, Shown(shop.Vasses));
        NoErrors();
    }

    [Fact]
    public void CatShopRoomSwitchesOnTheSavedVariantOfEachCategory()
    {
        string[] keys = { "Vases", "Painting", "Tv", "Shelf", "Curtain", "Chair", "WallLamp" };
        Transform[] parents = new Transform[keys.Length];
        for (int i = 0; i < keys.Length; i++)
        {
            parents[i] = Obj(keys[i]).transform;
            Objs(keys[i], parents[i].gameObject, 3);
            // Every category except Chair, at index 5, saves a 1-based active variant of i % 3 +
            // 1.
            if (i != 5) PlayerPrefs.SetInt("CurrentActive" + keys[i], i % 3 + 1);
        }
        CatSelectionPropsManager room = Obj("Room").AddComponent<CatSelectionPropsManager>();
        room.Vasses = parents[0];
        room.Painting = parents[1];
        room.Tvs = parents[2];
        room.Shelfs = parents[3];
        room.Curtains = parents[4];
        room.Chairs = parents[5];
        room.WallLamp = parents[6];
        Activate();
        Engine.Frame(0.02f);

        // Each category shows only child i % 3, the saved value minus one, while Chair, with no
        // saved key, shows none. For Tv, i = 2 saves 3 and shows child 2.
        for (int i = 0; i < keys.Length; i++)
            Assert.Equal(Enumerable.Range(0, 3).Select(j => i != 5 && j == i % 3), Shown(parents[i]));
        NoErrors();
    }
}
