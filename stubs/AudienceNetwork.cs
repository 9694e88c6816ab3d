// Stand-in for Audience Network: no network; a load answers 1 s later through Host.
using System;
using UnityEngine;

namespace AudienceNetwork
{
    public enum AdSize
    {
        BANNER_HEIGHT_50
    }

    public class AdView
    {
        public Action adViewDidLoad;
        public Action<string> adViewDidFailWithError;

        public AdView(string placementId, AdSize size)
        {
        }

        public void Register(GameObject gameObject)
        {
        }

        public void LoadAd()
        {
            Host.Answer("Audience Network banner", adViewDidLoad, () => adViewDidFailWithError("no fill"));
        }

        public void Show(double y)
        {
            Host.Log("Audience Network banner shown at y " + y);
        }

        public void Dispose()
        {
        }
    }
}

namespace AudienceNetwork.Utility
{
    public static class AdUtility
    {
        // Screen pixels to points, at a fixed density of 3.
        public static double convert(double pixels)
        {
            return pixels / 3;
        }
    }
}
