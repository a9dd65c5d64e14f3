/*
 * Covers the game's platform-facing jobs: ads, Android calls, sharing a screenshot, the button
 * click sound and saved settings. Each test reads the console output captured by World, and Count
 * tallies how often a line appears there.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using BigGustave;
using UnityEngine;
using Xunit;

public class JobTests : World
{
	/// <summary>
	/// Splitting on the part yields one more piece than there are occurrences.
	/// </summary>
	static int Count(string text, string part) => text.Split(part).Length - 1;

	[Fact]
	public void AdsShowABannerThenAnInterstitialASecondAfterASceneLoad()
	{
		Play();
		Run("call Ads Init True");
		Assert.Equal(1, Count(Output, "Ads: initialised"));
		Assert.Contains("Ads: banner banner-id shown at Bottom", Output);
		// Fifty-eight frames after a scene load is still too early for the interstitial; three
		// more frames bring it.
		Run("call Ads SceneLoading", "frames 58");
		Assert.DoesNotContain("shown, closed", Output);
		Run("frames 3");
		Assert.Contains("Ads: interstitial interstitial-id shown, closed by the player", Output);
		Assert.Equal(2, Count(Output, "interstitial-id loaded"));
		// With ads removed the banner goes and the next scene load shows no interstitial, so the
		// shown count stays at one.
		Run("call Ads RemoveAds", "call Ads SceneLoading", "frames 70");
		Assert.Contains("Ads: banner banner-id destroyed", Output);
		Assert.Equal(1, Count(Output, "shown, closed"));
	}

	[Fact]
	public void NativeFeaturesGoThroughTheAndroidBridge()
	{
		Play();
		Run("call Native ShowLongToast Hello there", "call Native OpenCamera", "call Native ShowAlertDialog");
		Assert.Contains("Android: call android.widget.Toast.makeText(com.unity3d.player.UnityPlayer.currentActivity.getApplicationContext(), java.lang.String(Hello there), 1).show()", Output);
		Assert.Contains("Android: call android.content.Intent().setAction(android.provider.MediaStore.ACTION_IMAGE_CAPTURE)", Output);
		Assert.Contains("Android: call android.app.AlertDialog$Builder(com.unity3d.player.UnityPlayer.currentActivity).show().setCanceledOnTouchOutside(False)", Output);
	}

	[Fact]
	public void ShareSavesAPngAtTheChosenPathAndACancelIsLogged()
	{
		Play();
		string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".png");
		// The first Share click reads the temp path as its save location; the second reads the
		// empty line, which is logged as an ArgumentException.
		Console.SetIn(new StringReader(path + "\n\n"));
		Run("click Share");
		var png = Png.Open(File.ReadAllBytes(path));
		File.Delete(path);
		Assert.Equal((8, 8), (png.Width, png.Height));
		Assert.Contains("Save texture: C:\\freedark.png?", Output);
		Run("click Share", "frames 1");
		Assert.Contains("Error: ArgumentException", Output);
		Assert.Equal(2, Count(Output, "Save texture"));
	}

	[Fact]
	public void ButtonsPlayTheClickOnce()
	{
		Play();
		// Play clicks the Play button once, and the click sound must be printed exactly once for
		// it.
		Assert.Equal(1, Count(Output, "ClickSound plays once click"));
	}

	[Fact]
	public void SettingsAreReadBackAfterARestart()
	{
		Preferences.SoundEnabled = true;
		Preferences.VibrationEnabled = false;
		// Clearing the private singleton stands for a restart, so the next reads must come back
		// from PlayerPrefs.
		typeof(Preferences).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Assert.True(Preferences.SoundEnabled);
		Assert.False(Preferences.VibrationEnabled);
		Assert.Equal(1, PlayerPrefs.GetInt("SoundEnabled"));
	}
}
