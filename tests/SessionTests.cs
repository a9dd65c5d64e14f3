/*
 * Plays the whole path a player takes: accept the policy, press Play on the start menu, then hold
 * and tilt until the drink mesh, printed by look, reaches the top at y 2.
 */
using UnityEngine.SceneManagement;
using Xunit;

public class SessionTests : World
{
	[Fact]
	public void PlaysFromThePolicyThroughTheMenuIntoTheGlass()
	{
		SceneManager.LoadScene(0);
		Run("frames 2", "click OK", "frames 1");
		Assert.Equal("Start", SceneManager.GetActiveScene().name);
		Run("frames 1", "click Play", "frames 1", "touch", "gyro 0 0 -1", "frames 20", "look");
		Assert.Equal("Game", SceneManager.GetActiveScene().name);
		Assert.Contains("Drink: sprite glass, mesh (-1.00, -2.00, 0.00) (1.00, -2.00, 0.00) (1.00, 2.00, 0.00)", Output);
	}
}
