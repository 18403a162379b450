// Stand-in for AdBinding (an ad plug-in), an ad service that can't be had
// here: the banner's state is told on the console, nothing is fetched.
using System;

public static class AdBinding
{
	public static void fireHideShowEvents(bool a_show)
	{
		Console.WriteLine("[ad] banner events " + (a_show ? "shown" : "hidden"));
	}
	
	public static void createAdBanner(bool a_bannerOnBottom)
	{
		Console.WriteLine("[ad] banner " + (a_bannerOnBottom ? "at the bottom" : "at the top"));
	}
}
