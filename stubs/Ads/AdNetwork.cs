// A stand-in for the ad network's plug-in, not the real service: each call only prints that the ad was asked for.
using System;

public class AdNetwork
{
	public static readonly AdNetwork Instance = new AdNetwork();

	public void showBanner() { Console.WriteLine("ad: banner asked for"); }
	public void showUnityAd() { Console.WriteLine("ad: video ad asked for"); }
	public void showHeyzap() { Console.WriteLine("ad: interstitial asked for"); }
}
