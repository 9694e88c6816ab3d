using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

// Plays the Unity host's part: builds the scene, runs frames, clicks a star.
public static class Scene
{
    public const string StoreURL = "https://play.google.com/store/apps/details?id=YOUR_APP_ID";

    // Starts a fresh launch and wires the scripts' fields as the scene would; returns the loading page.
    public static LoadingPage Build(bool fill)
    {
        Host.Launch();
        Host.AdsFill = fill;
        var info = new GameObject("GameInfo").AddComponent<GameInfo>();
        typeof(GameInfo).GetField("ReviewURL_Google", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(info, StoreURL);
        info.gameModesInfo = new List<GameModesInfo>
        {
            new GameModesInfo { modeName = "Classic" },
            new GameModesInfo { modeName = "Time Attack", modeIndex = 1 }
        };
        info.AboutURL = "https://example.com/about";
        new GameObject("AdsControl").AddComponent<AdsControl>();
        var page = new GameObject("LoadingPage").AddComponent<LoadingPage>();
        page.TxtLoading = new GameObject("TxtLoading").AddComponent<Text>();
        page.Anim = page.gameObject.AddComponent<Animator>();
        var popup = new GameObject("RatePopup").AddComponent<RatePopup>();
        popup.StarPanel = new GameObject("StarPanel");
        popup.Thanks = new GameObject("Thanks");
        popup.Thanks.SetActive(false);
        for (int i = 1; i <= 5; i++)
        {
            var star = new GameObject("Star" + i).AddComponent<StarBtn>();
            star.transform.SetParent(popup.StarPanel.transform);
            star.img = star.gameObject.AddComponent<Image>();
            star.ShowColor = new Color(1, 0.8f, 0, 1);
            star.HideColor = new Color(0.5f, 0.5f, 0.5f, 1);
            popup.starBtn.Add(star);
        }
        popup.gameObject.SetActive(false);
        return page;
    }

    // dotnet run --project example -- N [nofill]
    static void Main(string[] args)
    {
        Build(args.Length < 2 || args[1] != "nofill");
        Host.Run(8);
        Console.WriteLine("ReviewURL " + GameInfo.ReviewURL);
        GameInfo.Ins.gameModesInfo.ForEach(m => Console.WriteLine("mode " + m.modeName));
        RatePopup.Ins.Show();
        RatePopup.Ins.starBtn[int.Parse(args[0]) - 1].Click();
        Host.Run(1);
        // The player closes the popup; the game asks for it again.
        RatePopup.Ins.Hide();
        RatePopup.Ins.Show();
    }
}
