/*
 * Checks the bomb shop on saved PlayerPrefs: buying each bomb at or just under its price,
 * selecting one bomb at a time, restoring the selection on the next load, the ad reward, wiping
 * saved data and the in-level shop pages. Menu writes the given keys, loads the menu scene and
 * steps a frame, so a later Menu call is a fresh shop reading what the previous one saved. Buttons
 * and methods are looked up by name through reflection, so the string tables must match public
 * member names.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ShopTests : GameTest
{
    // Select method, selected key, select button, selected button; in Start's order.
    static readonly string[][] Picks =
    {
        new[] { "selectBlueBomb_Button", "blueBombselected", "select_blue", "selected_blue" },
        new[] { "selectFreeBomb_Button", "freeBombselected", "select_free", "selected_free" },
        new[] { "selectFreeBomb2_Button", "freeBomb2selected", "select2_free", "selected2_free" },
        new[] { "selectRedBomb_Button", "redBombselected", "select_red", "selected_red" },
        new[] { "selectYellowBomb_Button", "yellowBombselected", "select_yellow", "selected_yellow" },
        new[] { "selectSingleTNTBomb_Button", "singleTNTBombselected", "select_singleTNT", "selected_singleTNT" },
        new[] { "selectDoubleTNTBomb_Button", "doubleTNTBombselected", "select_doubleTNT", "selected_doubleTNT" },
        new[] { "selectWatermelon_Button", "WatermelonBombselected", "select_watermelon", "selected_watermelon" },
    };
    /// <summary>
    /// Every bought-bomb key plus GranadaUnlocked, set to 1 where a test needs every bomb owned.
    /// </summary>
    static readonly string[] Owned = { "GranadaUnlocked", "blueBombPurchased", "yellowBombPurchased", "redBombPurchased",
        "SingleTNTBombPurchased", "DoubleTNTBombPurchased", "WaterMelonBombPurchased" };

    static ShopManager Menu(params (string key, int value)[] saved)
    {
        // Keys are written before the scene loads so the shop's Start reads them.
        foreach (var (key, value) in saved) PlayerPrefs.SetInt(key, value);
        Scenes.Register();
        SceneManager.LoadScene(Scenes.Menu);
        // The instance is taken before the frame is stepped, so its sounds can be switched off
        // before Start runs.
        ShopManager shop = ShopManager.instance;
        shop.success_sfx.enabled = shop.failed_sfx.enabled = false; // off in the scene until a purchase
        Host.Step();
        return shop;
    }

    static GameObject Button(ShopManager shop, string name) => (GameObject)typeof(ShopManager).GetField(name).GetValue(shop);
    static void Press(ShopManager shop, string method) => typeof(ShopManager).GetMethod(method).Invoke(shop, null);
    /// <summary>
    /// Every named button's activeSelf must equal shown.
    /// </summary>
    static void Shows(ShopManager shop, bool shown, params string[] buttons) =>
        Assert.All(buttons, b => Assert.Equal(shown, Button(shop, b).activeSelf));

    [Theory]
    [InlineData("Blue", "blue", "blueBombPurchased", 10)]
    [InlineData("Yellow", "yellow", "yellowBombPurchased", 15)]
    [InlineData("Red", "red", "redBombPurchased", 20)]
    [InlineData("SingleTNT", "singleTNT", "SingleTNTBombPurchased", 25)]
    [InlineData("DoubleTNT", "doubleTNT", "DoubleTNTBombPurchased", 30)]
    [InlineData("Watermelon", "watermelon", "WaterMelonBombPurchased", 40)]
    public void BuyingEachBombWithExactlyItsPriceTakesItAndSavesEverything(string bomb, string button, string key, int price)
    {
        // Exactly the price, so Blue at 10 leaves 0 rikas.
        ShopManager shop = Menu(("RikaSaved", price));
        Shows(shop, true, "buy_" + button);

        Press(shop, "buy" + bomb + "Bomb_Button");
        Assert.Equal(0, rotateCollectible.rikasCollected);
        // All four rika labels show the new count with a leading space.
        Assert.All(new[] { shop.rikacount, shop.rikacountS1, shop.rikacountS2, shop.rikacountS3 }, t => Assert.Equal(" 0", t.text));
        Assert.Equal(0, PlayerPrefs.GetInt("RikaSaved"));
        Assert.Equal(1, PlayerPrefs.GetInt(key));
        Shows(shop, false, "buy_" + button, "purchaseFailed");
        Shows(shop, true, "select_" + button, "purchasedPopup");
        Assert.True(shop.success_sfx.enabled);

        shop.ClosePurchasedPopup();
        Assert.False(shop.purchasedPopup.activeSelf || shop.success_sfx.enabled);
    }

    [Theory]
    [InlineData("Blue", "blue", "blueBombPurchased", 10)]
    [InlineData("Yellow", "yellow", "yellowBombPurchased", 15)]
    [InlineData("Red", "red", "redBombPurchased", 20)]
    [InlineData("SingleTNT", "singleTNT", "SingleTNTBombPurchased", 25)]
    [InlineData("DoubleTNT", "doubleTNT", "DoubleTNTBombPurchased", 30)]
    [InlineData("Watermelon", "watermelon", "WaterMelonBombPurchased", 40)]
    public void BuyingWithOneRikaLessFailsAndChangesNothing(string bomb, string button, string key, int price)
    {
        // One short, so Blue at 9 keeps its 9 rikas and nothing is saved.
        ShopManager shop = Menu(("RikaSaved", price - 1));

        Press(shop, "buy" + bomb + "Bomb_Button");
        Assert.Equal(price - 1, rotateCollectible.rikasCollected);
        Assert.Equal(price - 1, PlayerPrefs.GetInt("RikaSaved"));
        Assert.Equal(0, PlayerPrefs.GetInt(key));
        Shows(shop, true, "buy_" + button, "purchaseFailed");
        Shows(shop, false, "select_" + button, "purchasedPopup");
        Assert.True(shop.failed_sfx.enabled);

        shop.ClosefailedPopup();
        Assert.False(shop.purchaseFailed.activeSelf || shop.failed_sfx.enabled);
    }

    [Fact]
    public void EachSelectLeavesOneSelectedKeyAndStartRestoresIt()
    {
        // Owning every bomb lets each select method run; after each press only that pick's
        // selected key is 1, and a reloaded shop shows the same buttons.
        ShopManager shop = Menu(Owned.Select(k => (k, 1)).ToArray());
        foreach (string[] pick in Picks)
        {
            Press(shop, pick[0]);
            // Keeps the selected keys saved as 1, in table order, and expects only the pressed
            // pick's key.
            Assert.Equal(new[] { pick[1] }, Picks.Select(p => p[1]).Where(k => PlayerPrefs.GetInt(k) == 1));
            Selected(shop, pick);
            shop = Menu();
            Selected(shop, pick);
        }
    }

    /// <summary>
    /// The picked bomb shows its selected button and hides its select button; every other bomb
    /// shows the reverse.
    /// </summary>
    static void Selected(ShopManager shop, string[] pick)
    {
        Shows(shop, true, pick[3]);
        Shows(shop, false, pick[2]);
        foreach (string[] other in Picks.Where(p => p != pick)) { Shows(shop, true, other[2]); Shows(shop, false, other[3]); }
    }

    [Theory]
    [InlineData(0, 1)]
    [InlineData(1, 6)]
    [InlineData(3, 7)]
    public void StartShowsTheLastCheckedOfSeveralSelectedKeys(int earlier, int later)
    {
        // Two selected keys are saved; Start shows the later row as selected, so for 0 and 1 the
        // free bomb is selected and blue is offered to select.
        ShopManager shop = Menu(Owned.Select(k => (k, 1)).Append((Picks[earlier][1], 1)).Append((Picks[later][1], 1)).ToArray());
        Shows(shop, true, Picks[later][3], Picks[earlier][2]);
        Shows(shop, false, Picks[later][2], Picks[earlier][3]);
    }

    [Fact]
    public void SelectFreeBombSavesTheKeyStartReads()
    {
        ShopManager shop = Menu();
        // selectFreeBomb, without the _Button suffix, also saves the key Start reads.
        shop.selectFreeBomb();
        shop = Menu();
        Shows(shop, true, "selected_free");
        Shows(shop, false, "select_free");
    }

    [Fact]
    public void WatchingTheAdUnlocksFreeBomb2AndTheFlagClears2sLater()
    {
        ShopManager shop = Menu();
        shop.watchAd_free.SetActive(true);

        // The ad reward lands between 0.9 and 1.05 s: its button hides, select2_free shows and
        // GranadaUnlocked is saved.
        shop.WatchAdGranada();
        Host.Run(0.9f);
        Shows(shop, true, "watchAd_free");
        Host.Run(0.15f);
        Assert.True(ads.instance.RAdWatched);
        Shows(shop, false, "watchAd_free");
        Shows(shop, true, "select2_free");
        Assert.Equal(1, PlayerPrefs.GetInt("GranadaUnlocked"));

        // RAdWatched is still true 3 s after the ad began and false by 3.1 s.
        Host.Run(1.95f);
        Assert.True(ads.instance.RAdWatched);
        Host.Run(0.1f);
        Assert.False(ads.instance.RAdWatched);
        // A fresh shop keeps the unlock.
        Shows(Menu(), true, "select2_free");
    }

    [Fact]
    public void DeletingSavedDataWipesEveryKeyAndReloadsTheMenu()
    {
        ShopManager shop = Menu(Owned.Select(k => (k, 1)).Append(("RikaSaved", 30)).Append(("blueBombselected", 1)).ToArray());
        shop.DelsavedData();
        // DelsavedData reloads the menu at once, so a new ShopManager replaces the old instance.
        Assert.Equal(Scenes.Menu, SceneManager.GetActiveScene().buildIndex);
        Assert.All(Owned.Append("RikaSaved").Append("blueBombselected"), k => Assert.Equal(0, PlayerPrefs.GetInt(k)));
        Assert.NotSame(shop, ShopManager.instance);
        Host.Step();
        // After a step the new shop offers the blue bomb for sale again.
        Shows(ShopManager.instance, true, "buy_blue");
        Shows(ShopManager.instance, false, "select_blue", "selected_blue");
    }

    /// <summary>
    /// Exactly one of the three pages may be active; a null name expects all hidden.
    /// </summary>
    static void Page(ShopManager shop, string shown) =>
        Assert.All(new[] { "bombShop", "bombShopN", "bombShopL" }, p => Assert.Equal(p == shown, Button(shop, p).activeSelf));

    [Fact]
    public void InLevelShopPausesTurnsPagesAndEachCloseBringsBackThePauseMenu()
    {
        level2 level = Scenes.MakeLevel1();
        ShopManager shop = Host.Spawn<ShopManager>("ShopManager", s => s.pauseMenu = level.pauseMenu);
        Host.Step();
        level.pauseMenu.SetActive(true);

        // Opening the shop in a level stops time and hides the pause menu.
        shop.OpenBombShop();
        Assert.Equal(0, Time.timeScale);
        Assert.False(level.pauseMenu.activeSelf);
        Page(shop, "bombShop");
        shop.Next();
        Page(shop, "bombShopN");
        shop.NextL();
        Page(shop, "bombShopL");
        shop.PreviousLb();
        Page(shop, "bombShopN");
        shop.Previous();
        Page(shop, "bombShop");

        string[] closes = { "CloseShp", "CloseShp2", "CloseShp3" }, turns = { "Next", "NextL" };
        // Each page has its own close: page 0 closes with CloseShp, page 1 after Next with
        // CloseShp2, and page 2 after Next and NextL with CloseShp3; each close hides every page
        // and brings the pause menu back.
        for (int page = 0; page < 3; page++)
        {
            shop.OpenBombShop();
            foreach (string turn in turns.Take(page)) Press(shop, turn);
            Press(shop, closes[page]);
            Page(shop, null);
            Assert.True(level.pauseMenu.activeSelf);
        }
    }
}
