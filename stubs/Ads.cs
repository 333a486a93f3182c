// Stand-in for the ad networks' plug-in: each call is logged; no ad is shown and nothing is granted.
using UnityEngine;

public class Ads
{
	public static Ads ads = new Ads();

	public void showAdmob()
	{
		Debug.Log("Ads: showAdmob");
	}

	public void showAllAds()
	{
		Debug.Log("Ads: showAllAds");
	}

	public void displayAdmob()
	{
		Debug.Log("Ads: displayAdmob");
	}
}
