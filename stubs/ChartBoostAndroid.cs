// Stand-in for the ChartBoost ad service on Android: not an ad service; it prints that an
// interstitial was asked for and shows nothing.
using UnityEngine;

public static class ChartBoostAndroid
{
	public static void showInterstitial(string location) => Engine.Out.WriteLine("ChartBoost: interstitial asked for (" + (location ?? "default") + ")");
}
