// Stand-ins for the ad networks Chartboost (namespace ChartboostSDK) and AppLovin: there is no ad
// network here. Caching or preloading keeps one interstitial ready; showing prints it and uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;

		CBLocation(string name)
		{
			this.name = name;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public static class CBExternal
	{
		internal static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
		}

		/// <summary>
		/// Not part of Chartboost: it empties the cached locations and sets the app id and secret
		/// back to null.
		/// </summary>
		internal static void Reset()
		{
			cached.Clear();
			CBSettings.Instance.androidAppId = CBSettings.Instance.androidAppSecret = null;
		}
	}

	public static class Chartboost
	{
		public static bool hasInterstitial(CBLocation location)
		{
			return CBExternal.cached.Contains(location);
		}

		public static void showInterstitial(CBLocation location)
		{
			if (CBExternal.cached.Remove(location)) {
				Console.WriteLine("Chartboost: interstitial shown at " + location);
			}
		}

		public static void showMoreApps(CBLocation location)
		{
			Console.WriteLine("Chartboost: more apps shown at " + location);
		}
	}

	public class CBSettings
	{
		public static CBSettings Instance { get; } = new CBSettings();

		public string androidAppId { get; internal set; }
		public string androidAppSecret { get; internal set; }

		public void SetAndroidAppId(string id)
		{
			androidAppId = id;
		}

		public void SetAndroidAppSecret(string secret)
		{
			androidAppSecret = secret;
		}
	}
}

public static class AppLovin
{
	static bool preloaded;

	public static void PreloadInterstitial()
	{
		preloaded = true;
	}

	public static bool HasPreloadedInterstitial()
	{
		return preloaded;
	}

	public static void ShowInterstitial()
	{
		if (preloaded) {
			preloaded = false;
			Console.WriteLine("AppLovin: interstitial shown");
		}
	}

	/// <summary>
	/// Not part of AppLovin: it drops the preloaded interstitial.
	/// </summary>
	internal static void Reset()
	{
		preloaded = false;
	}
}
