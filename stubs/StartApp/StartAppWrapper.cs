// Stand-in for the StartApp ad SDK. It shows no ad: it keeps whether a back ad is loaded and which
// banners show, and each call prints one line.
using System.Collections.Generic;
using UnityEngine;

namespace StartApp
{
	public class StartAppWrapper
	{
		public enum BannerType { STANDARD, THREED }
		public enum BannerPosition { BOTTOM, TOP }

		static bool adLoaded;
		static readonly Dictionary<BannerPosition, BannerType> banners = new Dictionary<BannerPosition, BannerType>();

		public static void loadAd()
		{
			adLoaded = true;
			Debug.Log("StartApp: back ad loaded");
		}

		// Shows the loaded ad and answers true; false when none is loaded.
		public static bool onBackPressed(string gameObjectName)
		{
			bool shown = adLoaded;
			adLoaded = false;
			Debug.Log(shown ? "StartApp: back ad shown for " + gameObjectName : "StartApp: no back ad for " + gameObjectName);
			return shown;
		}

		public static void addBanner(BannerType type, BannerPosition position)
		{
			banners[position] = type;
			Debug.Log("StartApp: " + type + " banner shown at " + position);
		}

		public static void removeBanner(BannerPosition position)
		{
			if (banners.Remove(position, out var type))
				Debug.Log("StartApp: " + type + " banner removed from " + position);
			else
				Debug.Log("StartApp: no banner at " + position);
		}
	}
}
