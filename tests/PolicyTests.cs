/*
 * Walks through the privacy popup in scene 0: which window opens for the screen's shape, its
 * styling and link, the fade-in, OK saving acceptance and moving to Start, and the back key
 * quitting. A stored acceptance skips the popup entirely.
 */
using PolicyPopup;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class PolicyTests : World
{
	[Fact]
	public void FirstLaunchShowsTheStyledPopupAndOkMovesOn()
	{
		SceneManager.LoadScene(0);
		Run("frames 1");
		var window = Find<PolicyWindow>("WindowPortrait");
		Assert.True(window.gameObject.activeSelf);
		Assert.False(Find<PolicyWindow>("WindowLandscape").gameObject.activeSelf);
		Assert.Equal("window", window.windowImage.sprite.name);
		Assert.Equal("ok_button", window.okButton.GetComponent<Image>().sprite.name);
		Assert.Equal(new Color(0, 0, 0.5f), window.headerText.color);
		Assert.Equal(new Color(1, 1, 0), window.okText.color);
		Assert.Equal("Privacy policy", window.headerText.text);
		Assert.Equal("Accept", window.okText.text);
		Assert.EndsWith("<color=#0066FF><link=\"https://policy.example/privacy\">https://policy.example/privacy</link></color>", window.mainText.text);
		// The view starts nearly transparent and fades in over the next thirty frames.
		Assert.True(Find<CanvasGroup>("PolicyView").alpha < 0.1f);
		// The click's x counts characters of the text with tags removed; 3 misses the link, which
		// ends the text.
		Run("frames 30", "click MainText 3");
		Assert.Equal(1f, Find<CanvasGroup>("PolicyView").alpha);
		Assert.DoesNotContain("OpenURL", Output);
		// At x 50 the click falls inside the link, which opens its URL.
		Run("click MainText 50");
		Assert.Contains("OpenURL https://policy.example/privacy", Output);
		Run("click OK", "frames 1");
		Assert.Equal(1, PlayerPrefs.GetInt("PrivacyPolicyAccepted"));
		Assert.Equal("Start", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void AcceptedPolicyGoesStraightOn()
	{
		PlayerPrefs.SetInt(PolicyManager.PREFS_KEY, 1);
		SceneManager.LoadScene(0);
		Run("frames 1");
		Assert.Equal("Start", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void LandscapeScreenShowsTheLandscapeWindow()
	{
		// Wider than tall selects the landscape window.
		Screen.width = 1920;
		Screen.height = 1080;
		SceneManager.LoadScene(0);
		Run("frames 1");
		Assert.True(Find<PolicyWindow>("WindowLandscape").gameObject.activeSelf);
		Assert.False(Find<PolicyWindow>("WindowPortrait").gameObject.activeSelf);
	}

	[Fact]
	public void BackKeyQuits()
	{
		SceneManager.LoadScene(0);
		Run("frames 1", "key Escape", "frames 1");
		Assert.True(Engine.quit);
	}
}
