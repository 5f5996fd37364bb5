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
        PlayerPrefs.DeleteAll();
        RatingManager.feedText = "feed";
        Console.SetOut(output);
        shop = Program.LoadGarage();
    }

    static string Money => Object.FindObjectOfType<Text>().text;
    bool ButtonsOrControlsShown => shop.buyButton.activeSelf || shop.lockButton.activeSelf || shop.controlls.activeSelf;

    void Restart()
    {
        shop = Program.LoadGarage();
        Program.Run(1.5f);
    }

    [Fact]
    public void AdsStartUp()
    {
        PlayerPrefs.SetInt("LevelID", 4);
        Program.Run(0.1f);
        Assert.Equal(4, shop.adsManager.currentLevel);
        Assert.Same(Object.FindObjectOfType<T_Money>(), AdsManager.tMoney);
        Assert.Contains("Heyzap started YOUR_HEYZAP_PUBLISHER_ID\nStartApp initialised\nStartApp ad loaded\nHeyzap banner at top\n"
            + "HZIncentivizedAd fetched\nHZVideoAd fetched\nStartApp splash shown\n", output.ToString());
    }
}
