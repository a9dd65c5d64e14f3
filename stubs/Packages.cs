// Stand-ins for the outside packages the scripts call:
// - GoogleMobileAds.Api: the ad service. No ads are fetched; each call prints what it does, an interstitial is loaded
//   at once, and the player closes it as soon as it shows.
// - SFB.StandaloneFileBrowser: the desktop's save dialog, answered by the next line of standard input.
// - LeanTween: colour tweens of a UI Image over frames.
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace GoogleMobileAds.Api
{
	public class InitializationStatus { }
	public class AdRequest { }
	public enum AdPosition { Bottom }

	public class AdSize
	{
		public static readonly AdSize Banner = new AdSize();
	}

	public static class MobileAds
	{
		public static void Initialize(Action<InitializationStatus> initCompleteAction)
		{
			Console.WriteLine("Ads: initialised");
			initCompleteAction(new InitializationStatus());
		}
	}

	public class BannerView
	{
		readonly string adUnitId;
		readonly AdPosition position;

		public BannerView(string adUnitId, AdSize adSize, AdPosition position)
		{
			this.adUnitId = adUnitId;
			this.position = position;
		}

		public void LoadAd(AdRequest request) => Console.WriteLine($"Ads: banner {adUnitId} shown at {position}");
		public void Destroy() => Console.WriteLine($"Ads: banner {adUnitId} destroyed");
	}

	public class InterstitialAd
	{
		readonly string adUnitId;
		bool loaded;
		public event EventHandler<EventArgs> OnAdClosed;

		public InterstitialAd(string adUnitId) => this.adUnitId = adUnitId;
		public bool IsLoaded() => loaded;

		public void LoadAd(AdRequest request)
		{
			loaded = true;
			Console.WriteLine($"Ads: interstitial {adUnitId} loaded");
		}

		public void Show()
		{
			loaded = false;
			Console.WriteLine($"Ads: interstitial {adUnitId} shown, closed by the player");
			OnAdClosed?.Invoke(this, EventArgs.Empty);
		}

		public void Destroy() => Console.WriteLine($"Ads: interstitial {adUnitId} destroyed");
	}
}

namespace SFB
{
	public static class StandaloneFileBrowser
	{
		// An empty line is a cancel.
		public static string SaveFilePanel(string title, string directory, string defaultName, string extension)
		{
			Console.WriteLine($"{title}: {directory}{defaultName}.{extension}? (type a path)");
			return Console.ReadLine() ?? "";
		}
	}
}

public static class LeanTween
{
	public static void color(RectTransform rectTrans, Color to, float time)
	{
		var image = rectTrans.GetComponent<Image>();
		image.StartCoroutine(Tween(image, image.color, to, time));
	}

	static IEnumerator Tween(Image image, Color from, Color to, float time)
	{
		for (float passed = 0; passed < time; passed += Time.deltaTime)
		{
			image.color = Color.Lerp(from, to, passed / time);
			yield return null;
		}
		image.color = to;
	}
}
