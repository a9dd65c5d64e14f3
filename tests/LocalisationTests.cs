/*
 * Loads the start menu under a chosen culture and checks its labels, and checks that an unknown
 * key returns itself.
 */
using System.Globalization;
using TMPro;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class LocalisationTests : World
{
	[Theory]
	[InlineData("en-US", "Play", "Fill the glass", "Touch and tilt to pour")]
	[InlineData("ru-RU", "Играть", "Наполни стакан", "Коснись и наклони, чтобы налить")]
	public void StartMenuLabelsFollowTheCulture(string culture, string play, string title, string subtitle)
	{
		// Set before the scene loads; one frame then lets the labels fill in.
		CultureInfo.CurrentCulture = new CultureInfo(culture);
		SceneManager.LoadScene("Start");
		Run("frames 1");
		Assert.Equal(play, Find<Text>("PlayLabel").text);
		Assert.Equal(title, Find<Text>("Title").text);
		Assert.Equal(subtitle, Find<TextMeshProUGUI>("Subtitle").text);
	}

	[Fact]
	public void UnknownKeyShowsItself() => Assert.Equal("no_such_key", Localization.inst.GetString("no_such_key"));
}
