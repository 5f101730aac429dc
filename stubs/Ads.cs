// Stand-ins for the StartApp, Chartboost and Unity Ads networks, which these machines lack: they
// print what they are asked and hold the little state that their callers read.
using System;

namespace StartApp {
public static class StartAppWrapper {
	public static void loadAd() { Console.WriteLine("StartApp: loadAd"); }
	public static void showAd() { Console.WriteLine("StartApp: showAd"); }
	/// <summary>Takes no key press, so the caller handles the back key itself.</summary>
	public static bool onBackPressed(string gameObjectName) {
		Console.WriteLine("StartApp: onBackPressed " + gameObjectName);
		return false;
	}
}
}

public static class ChartBoostAndroid {
	static bool cached;
	public static void init(string appId, string appSignature) { Console.WriteLine("Chartboost: init"); }
	public static void cacheInterstitial() { cached = true; Console.WriteLine("Chartboost: cacheInterstitial"); }
	public static bool hasCachedInterstitial() { return cached; }
	public static void showInterstitial() { cached = false; Console.WriteLine("Chartboost: showInterstitial"); }
}

namespace UnityEngine.Advertisements {
public enum ShowResult { Failed, Skipped, Finished }

public class ShowOptions {
	public bool pause;
	public Action<ShowResult> resultCallback;
}

public static class Advertisement {
	public static bool isSupported { get { return true; } }
	public static bool isReady() { return true; }
	public static void Show(string placementId = null, ShowOptions options = null) {
		Console.WriteLine("Unity Ads: Show");
		if (options != null && options.resultCallback != null) options.resultCallback(ShowResult.Finished);
	}
}
}
