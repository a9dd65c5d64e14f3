/*
 * Puts the game scene into play, feeds it touch, gyro and accelerometer commands frame by frame,
 * and checks the drink's fill level, the sounds printed to the console, spawned objects and the
 * waterline sprites.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class GameTests : World
{
	/// <summary>
	/// Third vertex of the drink mesh: -1.2 at the start, and 2 when full, as the session test's
	/// printed mesh (1.00, 2.00, 0.00) shows.
	/// </summary>
	static float Level => Find<MeshFilter>("Drink").mesh.vertices[2].y;

	[Fact]
	public void BackgroundIsAPlaceholderAndPersists()
	{
		Play();
		var game = Find<Game>("Game");
		Assert.Contains(game.bgRenderer.sprite.name, new[] { "bg_1", "bg_2" });
		SceneManager.LoadScene("Start");
		// A destroyed Unity object converts to false, so this passes only if the Game component
		// outlived the scene change.
		Assert.True(game);
	}

	[Fact]
	public void HeldTouchWithTheTurningPhoneFillsTheGlassToTheTop()
	{
		Play();
		Assert.Equal(-1.2f, Level, 3);
		Run("touch", "gyro 0 0 -1", "frames 3");
		// The level must have left -1.2 without yet reaching the top.
		Assert.InRange(Level, -1.19f, 1.99f);
		Assert.Contains("InSound plays bubbles", Output);
		Run("release", "frames 1");
		Assert.Contains("InSound stops bubbles", Output);
		Run("touch", "frames 20", "gyro 0 0 1", "frames 5");
		// Twenty-five more frames must stop the level at 2 to three decimals, not past it.
		Assert.Equal(2f, Level, 3);
	}

	[Fact]
	public void ShakeStopsTheBubblesAndPlaysTheShakeSound()
	{
		Play();
		Run("touch", "frames 2", "accel 0 5 0", "frames 1");
		Assert.Contains("InSound stops bubbles", Output);
		Assert.Contains("ShakeSound plays shake", Output);
	}

	[Fact]
	public void ThingsSoundAfterASecondAndThingsEveryFiveSeconds()
	{
		Play();
		Run("frames 50");
		Assert.DoesNotContain("things", Output);
		Run("frames 15");
		Assert.Contains("OutSound plays once things", Output);
		Run("frames 240");
		Assert.Single(Engine.Objects(false), o => o.name == "Thing(Clone)" && o.transform.parent == Find<Transform>("Drink"));
	}

	[Fact]
	public void DrinkLineStepsThroughItsSpritesRoundAndRound()
	{
		Play();
		var line = Find<SpriteRenderer>("Waterline");
		Assert.Equal("line0", line.sprite.name);
		Run("frames 15");
		Assert.Equal("line1", line.sprite.name);
		Run("frames 30");
		Assert.Equal("line0", line.sprite.name);
	}
}
