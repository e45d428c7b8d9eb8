// Stand-in for the ad SDK (namespace GssAdSdk), a service that can't be reached here: the members
// that src/ calls, each printing one line that says what it did. No ad server answers, so the
// settings request fails over to the delegate's NetworkCallFailure.
using System;
using UnityEngine;

namespace GssAdSdk {

public abstract class GSSNetworkHandlerDelegate : MonoBehaviour {
    public abstract void NetworkCallFailure(string errorMsg);
    public abstract void NetworkCallSuccess(String data);
}

public class NetworkHandler {
    readonly GSSNetworkHandlerDelegate handlerDelegate;
    public NetworkHandler(GSSNetworkHandlerDelegate handlerDelegate) { this.handlerDelegate = handlerDelegate; }

    /// <summary>Asks for the SDK's settings; there is no network here, so it always fails.</summary>
    public void Request(string packageName) {
        handlerDelegate.NetworkCallFailure("ads: no ad server for " + packageName);
    }
}

public static class MelrovikAds {
    public const int ScreenOrientation_Landscape = 0;
    public const int BannerTopLeftPosition = 0;
    public static bool melrovikAdsSdk_initialized;

    public static void setConfig(bool testMode, string packageName, string appName, string version, NetworkHandler handler, int orientation) {
        Debug.Log("ads: config " + packageName + " " + version);
        handler.Request(packageName);
    }

    public static void init(string data) {
        melrovikAdsSdk_initialized = true;
        Debug.Log("ads: initialized" + (data == null ? " without server settings" : ""));
    }

    public static void getBanner(string placement, int position, bool show) { Debug.Log("ads: banner " + placement + (position == BannerTopLeftPosition ? " top-left" : "")); }
    public static void getInterestitial(string placement) { Debug.Log("ads: interstitial " + placement); }
    public static void getExitAd(string placement) { Debug.Log("ads: exit ad " + placement); }
    public static void onApplicationQuit() { Debug.Log("ads: application quit"); }
    public static void onApplicationResume() { Debug.Log("ads: application resume"); }
    public static void onApplicationPause(bool paused) { Debug.Log("ads: application pause " + paused); }
}

}
