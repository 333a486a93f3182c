// Stand-in for the offer wall's plug-in: the call is logged; no offer is shown and no coins are granted.
using UnityEngine;

public class TapjoyAds
{
	public static TapjoyAds tapJoyAds = new TapjoyAds();

	public void ShowOffer()
	{
		Debug.Log("TapjoyAds: ShowOffer");
	}
}
