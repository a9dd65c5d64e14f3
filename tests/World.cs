using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine stand-in is one static world.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Each test starts from a fresh world with the example's scenes registered, reads what the game prints, and plays
// through the example's own commands.
public abstract class World : IDisposable
{
	readonly StringWriter output = new StringWriter();
	readonly TextWriter console = Console.Out;

	protected World()
	{
		Engine.Reset();
		Scenes.Register();
		Console.SetOut(output);
		CultureInfo.CurrentCulture = new CultureInfo("en-US");
	}

	public void Dispose() => Console.SetOut(console);

	protected string Output => output.ToString();

	protected void Run(params string[] commands)
	{
		foreach (var command in commands) Commands.Run(command);
	}

	protected static T Find<T>(string name) => Engine.Objects(true).First(o => o.name == name).GetComponent<T>();

	// The game scene as the player reaches it: the policy accepted, then "Play" on the start menu.
	protected void Play()
	{
		PlayerPrefs.SetInt("PrivacyPolicyAccepted", 1);
		SceneManager.LoadScene(0);
		Run("frames 2", "click Play", "frames 1");
	}
}
