// Stand-in of the appnext ad SDK, not the SDK: nothing is fetched; showing a loaded ad prints it and counts it.
using System;
using System.Collections.Generic;

namespace appnext
{
    public class Interstitial
    {
        public static readonly List<string> shown = new List<string>();
        readonly string placementID;
        bool loaded;

        public Interstitial(string placementID) { this.placementID = placementID; }

        public void loadAd() => loaded = true;

        public void showAd()
        {
            if (!loaded) return;
            shown.Add(GetType().Name);
            Console.WriteLine("ad shown: " + GetType().Name + " " + placementID);
        }
    }

    public class FullscreenVideo : Interstitial
    {
        public FullscreenVideo(string placementID) : base(placementID) { }
    }
}
