// A plain stand-in for the ad service: no ad network, each call only prints which ad it would show or remove.
using System;
using System.Runtime.CompilerServices;

public static class AdsScript {
	static void Say ([CallerMemberName] string ad = "") { Console.WriteLine ("Ads " + ad); }

	public static void ShowTopLeftBanner () { Say (); }
	public static void ShowTopRightBanner () { Say (); }
	public static void ShowBottomRightBanner () { Say (); }
	public static void ShowTopLeftNativeAd () { Say (); }
	public static void ShowBottomRightNativeAd () { Say (); }
	public static void ShowAdOnLevelFail () { Say (); }
	public static void ShowAdOnLevelCompleteOrPause () { Say (); }
	public static void RemoveTopRightBanner () { Say (); }
	public static void RemoveBottomRightBanner () { Say (); }
	public static void RemoveTopLeftNativeAd () { Say (); }
	public static void RemoveBothBottomNativeAds () { Say (); }
}
