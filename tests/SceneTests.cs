using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// One class: the engine stand-in is static, so the tests run one at a time.
public class SceneTests
{
    StringWriter console;

    LoadingPage Launch(bool fill)
    {
        var page = Scene.Build(fill);
        Console.SetOut(console = new StringWriter());
        return page;
    }

    int Lines(string text)
    {
        return console.ToString().Split('\n').Count(l => l.Contains(text));
    }

    [Fact]
    public void LoadingTextCyclesAndPageLeavesOnceInterstitialIsLoaded()
    {
        var page = Launch(true);
        Host.Run(0.1f);
        Assert.Equal("Loading.  ", page.TxtLoading.text);
        Host.Run(0.4f);
        Assert.Equal("Loading.. ", page.TxtLoading.text);
        Host.Run(0.4f);
        Assert.Equal("Loading...", page.TxtLoading.text);
        Host.Run(2.1f);
        Assert.True(page.gameObject.activeSelf);
        Host.Run(1.4f);
        Assert.False(page.gameObject.activeSelf);
        Assert.Equal(1, Lines("3.0 LoadingPage plays HideLoading"));
        Assert.Equal(1, Lines("3.3 interstitial shown"));
        Assert.Equal(2, Lines("4.3 Audience Network banner shown at y 590"));
    }

    [Fact]
    public void WithoutFillPageLeavesAt5AndGoogleBannerIsAskedAgainAfterEachFailure()
    {
        var page = Launch(false);
        Host.Run(5);
        Assert.True(page.gameObject.activeSelf);
        Host.Run(2.4f);
        Assert.False(page.gameObject.activeSelf);
        Assert.Equal(1, Lines("5.0 LoadingPage plays HideLoading"));
        Assert.Equal(0, Lines("interstitial shown"));
        Assert.Equal(2, Lines("Google banner asked for"));
    }

    [Fact]
    public void InterstitialRunsCallbackAfterCloseAndOnlyWhenLoaded()
    {
        Launch(true);
        Host.Run(1.1f);
        var ran = false;
        AdsControl.Ins.ShowInterstitial(() => ran = !AdsControl.Ins.InterHasShow());
        Assert.True(ran);
        Host.Run(1.1f);
        Assert.True(AdsControl.Ins.InterHasShow());

        Launch(false);
        Host.Run(2.1f);
        AdsControl.Ins.ShowInterstitial(() => ran = false);
        Assert.True(ran);
        Assert.Equal(2, Lines("interstitial asked for"));
    }

    [Fact]
    public void RatingLightsStarsOpensStoreForFourOrFiveAndPopupShowsOnce()
    {
        Launch(true);
        var popup = RatePopup.Ins;
        popup.Show();
        Assert.True(popup.gameObject.activeSelf);
        popup.starBtn[3].Click();
        Assert.All(popup.starBtn.Take(4), s => Assert.Equal(s.ShowColor, s.img.color));
        Assert.Equal(popup.starBtn[4].HideColor, popup.starBtn[4].img.color);
        Assert.False(popup.StarPanel.activeSelf);
        Assert.True(popup.Thanks.activeSelf);
        Host.Run(1);
        Assert.Equal(1, Lines("0.5 opens " + Scene.StoreURL));
        Assert.True(PlayerPrefs.HasKey("IsRated"));
        popup.Hide();
        popup.Show();
        Assert.False(popup.gameObject.activeSelf);

        Launch(true);
        RatePopup.Ins.Show();
        RatePopup.Ins.starBtn[1].Click();
        Host.Run(1);
        Assert.Equal(0, Lines("opens"));
        Assert.True(PlayerPrefs.HasKey("IsRated"));
    }

    [Fact]
    public void GameInfoIsTheSingletonAndCopiesItsGoogleLinkAtStart()
    {
        GameInfo.Ins = null;
        GameInfo.ReviewURL = null;
        Launch(true);
        Assert.Equal(2, GameInfo.Ins.gameModesInfo.Count);
        Host.Run(0.1f);
        Assert.Equal(Scene.StoreURL, GameInfo.ReviewURL);
    }
}
