using UnityEngine;

/// <summary>
/// The game's ad manager, on the object "addStatics": it loads an interstitial and a video with the scene's
/// placement id when it starts and on UpdateAds, and shows them through its static calls.
/// </summary>
public class serverstatics : MonoBehaviour {

public string placementID;
static appnext.Interstitial interstitial;
static appnext.FullscreenVideo video;

void Start()
{
UpdateAds();
}

public void UpdateAds()
{
interstitial=new appnext.Interstitial(placementID);
interstitial.loadAd();
video=new appnext.FullscreenVideo(placementID);
video.loadAd();
}

public static void ShowInterstitial()
{
interstitial.showAd();
}

public static void ShowVideoAdd()
{
video.showAd();
}
}
