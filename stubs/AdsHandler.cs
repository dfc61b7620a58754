// Stand-in for the AdMob interstitial service behind AdsHandler: no network, no real ad.
// Initialize loads one ad; Show shows a loaded ad once and otherwise does nothing.
using System;

public class AdsHandler
{
	public static AdsHandler Instance = new AdsHandler();
	public bool loaded;
	public int shown;

	public void InitializeAdmobInterstitial()
	{
		loaded = true;
	}

	public void ShowAdmobInterstitial()
	{
		if (!loaded) return;
		loaded = false;
		shown++;
		Console.WriteLine("interstitial shown");
	}
}
