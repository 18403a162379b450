// Stand-in for the AdMob Android plug-in, an ad service that can't be had
// here: a banner is made, shown or hidden and destroyed, and a refresh of a
// shown banner delivers an ad. Nothing is fetched.
using System;
using UnityEngine;

public enum AdMobAndroidAd
{
	BANNER,
	IAB_BANNER
}

public static class AdMobAndroidManager
{
	public static event Action receivedAdEvent;
	public static event Action<string> failedToReceiveAdEvent;
	
	internal static void ReceivedAd()
	{
		if(receivedAdEvent != null)
		{
			receivedAdEvent();
		}
	}
}

public static class AdMobAndroid
{
	static bool s_banner = false;
	static bool s_hidden = false;
	
	public static void init(string a_publisherId)
	{
	}
	
	public static float getScreenDensity()
	{
		return 1.0f;
	}
	
	public static void createBanner(AdMobAndroidAd a_type, float a_x, float a_y)
	{
		Console.WriteLine("[ad] " + a_type + " banner at " + a_x + ", " + a_y);
		s_banner = true;
		s_hidden = false;
	}
	
	public static void refreshAd()
	{
		if(s_banner && !s_hidden)
		{
			AdMobAndroidManager.ReceivedAd();
		}
	}
	
	public static void hideBanner(bool a_hide)
	{
		s_hidden = a_hide;
	}
	
	public static void destroyBanner()
	{
		Console.WriteLine("[ad] banner destroyed");
		s_banner = false;
	}
}
