// The engine's part: loads the menu scene, then the garage scene, and taps the buttons named on standard input.
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    static GameObject[] ui;
    static Text money;

    public static void Main()
    {
        new GameObject("Menu").AddComponent<RatingManager>();
        while (Engine.Frame(0.02f)) Thread.Sleep(20);
        var shop = LoadGarage();
        for (string tap = ""; tap != null; tap = Console.ReadLine())
        {
            object target = shop;
            var button = typeof(Shop).GetMethod(tap) ?? (target = shop.adsManager)?.GetType().GetMethod(tap);
            button?.Invoke(target, null);
            Run(1.5f);
        }
    }

    // The garage scene: the scripts, and a UI object for each GameObject field of Shop, menus closed, badges hidden.
    public static Shop LoadGarage()
    {
        Engine.Clear();
        var garage = new GameObject("Garage");
        garage.AddComponent<T_Money>().moneyText = money = garage.AddComponent<Text>();
        garage.AddComponent<VehicleSelect>();
        garage.AddComponent<AdsManager>();
        var shop = garage.AddComponent<Shop>();
        ui = typeof(Shop).GetFields().Where(f => f.FieldType == typeof(GameObject)).Select(f =>
        {
            var o = new GameObject(f.Name);
            o.SetActive(!f.Name.EndsWith("Menu") && !f.Name.StartsWith("unlem"));
            f.SetValue(shop, o);
            return o;
        }).ToArray();
        return shop;
    }

    public static void Run(float seconds)
    {
        for (float t = 0; t < seconds; t += 0.02f) Engine.Frame(0.02f);
        Console.WriteLine($"money: {money.text} | active: " + string.Join(" ", ui.Where(o => o.activeSelf).Select(o => o.name)));
    }
}
