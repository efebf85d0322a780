// Plain stand-in for the ad network's SDK, a service that is not rebuilt here: showing an
// interstitial only prints that it was shown.
using System;

public static class AdNetwork {
	public static void ShowInterstitial() {
		Console.WriteLine("ad: interstitial shown");
	}
}
