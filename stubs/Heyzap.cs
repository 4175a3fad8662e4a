// Stand-in for the Heyzap ads SDK: no ad network here. fetch makes an ad of that tag available and
// show prints that it was shown and uses it up.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
	public const int FLAG_NO_OPTIONS = 0;

	public static void start(string publisherId, int flags)
	{
	}
}

/// <summary>One kind of ad: each kind keeps its own fetched tags.</summary>
public class HZAd<T>
{
	static readonly HashSet<string> available = new HashSet<string>();

	public static void fetch(string tag = "default")
	{
		available.Add(tag);
	}

	public static bool isAvailable(string tag = "default")
	{
		return available.Contains(tag);
	}

	public static void show(string tag = "default")
	{
		if (available.Remove(tag))
			Engine.Out.WriteLine(typeof(T).Name + " shown (" + tag + ")");
	}
}

public class HZVideoAd : HZAd<HZVideoAd>
{
}

public class HZInterstitialAd : HZAd<HZInterstitialAd>
{
}
