/*
 * Drives the garage scene through Program and checks the shop, ad and rating scripts by their
 * console output, their PlayerPrefs values and which UI objects are active. xUnit builds a new
 * instance for each test, so the constructor gives every test an empty PlayerPrefs file, a known
 * feed text, captured output and a fresh scene. Program.Run advances frames so that Start methods
 * and coroutines run before the assertions. Restart rebuilds the scene but keeps PlayerPrefs,
 * which stands for a relaunch of the game.
 */
using System;
using System.IO;
using System.Net;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using Object = UnityEngine.Object;

// One class: the tests share PlayerPrefs and the scene, so they run one at a time.
public class GarageTests
{
    readonly StringWriter output = new();
    Shop shop;

    public GarageTests()
    {
        // Removing the file makes every key read as empty or 0, so money starts at 0.
        PlayerPrefs.DeleteAll();
        RatingManager.feedText = "feed";
        // The stub ads and OpenURL print to the console, and several tests match exact lines of
        // this text.
        Console.SetOut(output);
        shop = Program.LoadGarage();
    }

    /// <summary>
    /// LoadGarage clears the engine first, so the first Text found is the garage's money label.
    /// </summary>
    static string Money => Object.FindObjectOfType<Text>().text;
    bool ButtonsOrControlsShown => shop.buyButton.activeSelf || shop.lockButton.activeSelf || shop.controlls.activeSelf;

    void Restart()
    {
        shop = Program.LoadGarage();
        // About 75 frames of 0.02 s, so the rebuilt scene's Start methods and waiting coroutines
        // run before the checks.
        Program.Run(1.5f);
    }

    [Fact]
    public void AdsStartUp()
    {
        PlayerPrefs.SetInt("LevelID", 4);
        Program.Run(0.1f);
        Assert.Equal(4, shop.adsManager.currentLevel);
        Assert.Same(Object.FindObjectOfType<T_Money>(), AdsManager.tMoney);
        // The expected start-up order is Heyzap, StartApp init and load, a top banner, fetches of
        // both ad kinds, then the splash.
        Assert.Contains("Heyzap started YOUR_HEYZAP_PUBLISHER_ID\nStartApp initialised\nStartApp ad loaded\nHeyzap banner at top\n"
            + "HZIncentivizedAd fetched\nHZVideoAd fetched\nStartApp splash shown\n", output.ToString());
    }

    [Fact]
    public void LevelEndShowsVideoAdAndFetchesNext()
    {
        Program.Run(0.1f);
        shop.adsManager.FailedReklamGoster();
        Assert.EndsWith("HZVideoAd shown\nHZVideoAd fetched\n", output.ToString());
    }

    [Fact]
    public void RewardedAdShowsIncentivizedAdAndFetchesNext()
    {
        Program.Run(0.1f);
        shop.adsManager.StartAppRewarded();
        Assert.EndsWith("HZIncentivizedAd shown\nHZIncentivizedAd fetched\n", output.ToString());
    }

    static string Feed(string url)
    {
        var rating = new RatingManager();
        rating.StartCoroutine(rating.getFeed(url));
        while (Engine.Frame(0.02f)) Thread.Sleep(10);
        return RatingManager.feedText;
    }

    [Fact]
    public void FeedGivesTextOrError()
    {
        using var server = new HttpListener();
        server.Prefixes.Add("http://127.0.0.1:18765/");
        server.Start();
        // The listener answers one request. Once it is stopped, the second fetch is refused, and
        // its error text is expected in feedText.
        server.GetContextAsync().ContinueWith(c =>
        {
            using var response = c.Result.Response;
            response.OutputStream.Write("New game\nRally"u8);
        });
        Assert.Equal("New game\nRally", Feed("http://127.0.0.1:18765/Rating.txt"));
        server.Stop();
        Assert.Contains("refused", Feed("http://127.0.0.1:18765/Rating.txt"));
    }

    [Fact]
    public void FirstLaunchShowsNoBadgesAndChangedFeedShowsBoth()
    {
        Program.Run(1.5f);
        Assert.Equal("feed", PlayerPrefs.GetString("newGame"));
        Assert.False(shop.unlem.activeSelf || shop.unlem2.activeSelf);
        PlayerPrefs.SetString("Download", "True");
        RatingManager.feedText = "new\nfeed";
        Restart();
        Assert.True(shop.unlem.activeSelf && shop.unlem2.activeSelf);
        Assert.Equal("False", PlayerPrefs.GetString("Download"));
    }

    void AssertMenuToggles(Action open, GameObject menu)
    {
        open();
        Assert.True(menu.activeSelf);
        Assert.False(ButtonsOrControlsShown);
        open();
        Assert.False(menu.activeSelf);
        Assert.True(shop.buyButton.activeSelf && shop.lockButton.activeSelf && shop.controlls.activeSelf);
    }

    [Fact]
    public void ShopMenuToggles() => AssertMenuToggles(shop.OpenShop, shop.shopMenu);

    [Fact]
    public void GiftGamesMenuToggles() => AssertMenuToggles(shop.OpenGiftGames, shop.giftGamesMenu);

    [Fact]
    public void OtherMenuOpenForcesButtonsAndControlsOff()
    {
        // The buttons start hidden while another menu is open, so opening a menu must not turn
        // them back on. At the second check the shop menu is still open.
        foreach (var hidden in new[] { shop.buyButton, shop.lockButton, shop.controlls }) hidden.SetActive(false);
        shop.upgradeMenu.SetActive(true);
        shop.OpenShop();
        Assert.False(ButtonsOrControlsShown);
        shop.upgradeMenu.SetActive(false);
        shop.OpenGiftGames();
        Assert.False(ButtonsOrControlsShown);
    }

    [Fact]
    public void SelectedCarValueThreeLeavesBuyAndLockButtons()
    {
        Object.FindObjectOfType<VehicleSelect>().ID = 2;
        // With the selected car's saved value at 3, the buy and lock buttons stay shown even after
        // the gift games menu opens.
        PlayerPrefs.SetInt("Car2", 3);
        shop.OpenShop();
        shop.OpenShop();
        shop.OpenGiftGames();
        Assert.True(shop.buyButton.activeSelf && shop.lockButton.activeSelf);
    }

    [Fact]
    public void RewardedPays200ForAVideo()
    {
        Program.Run(0.1f);
        // Two calls after the start-up fetch are expected to show a video and add 200 in total.
        shop.Rewarded();
        shop.Rewarded();
        Assert.Contains("HZVideoAd shown", output.ToString());
        Assert.Equal("200", Money);
    }

    [Fact]
    public void RateOpensMarketAndHidesRateButton()
    {
        shop.Rate();
        Assert.Contains("OpenURL market://details?id=com.Company.ProductName", output.ToString());
        shop.OpenShop();
        Assert.False(shop.rateButton.activeSelf);
    }

    [Fact]
    public void DownloadPays600ThenHidesDownloadButtonAndPays10000()
    {
        Program.Run(1.5f);
        // Two calls give 600 and an incentivized ad. After a relaunch the button stays hidden and
        // 10000 more is added.
        shop.Download();
        shop.Download();
        Assert.Contains("HZIncentivizedAd shown", output.ToString());
        Assert.Equal("600", Money);
        shop.OpenShop();
        Assert.False(shop.downButton.activeSelf);
        Restart();
        Assert.False(shop.downButton.activeSelf);
        Assert.Equal("10600", Money);
    }

    [Fact]
    public void WatchPays2000Once()
    {
        shop.Watch();
        Restart();
        Assert.Equal("2000", Money);
        // A second relaunch leaves Money at 2000, so the reward from Watch is paid once.
        Restart();
        Assert.Equal(2000, PlayerPrefs.GetInt("Money"));
    }
}
