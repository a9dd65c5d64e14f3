// The start: plays the engine's part for the scripts of src/. It builds the scenes, loads the first one, then runs
// frames and turns the commands typed on standard input into what a player does (README lists them).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
	public static void Main()
	{
		Scenes.Register();
		SceneManager.LoadScene(0);
		string line;
		while (!Engine.quit && (line = Console.ReadLine()) != null) Commands.Run(line);
	}
}

public static class Commands
{
	public static void Run(string line)
	{
		var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return;
		switch (words[0])
		{
			case "frames":
				for (int i = int.Parse(words[1]); i > 0 && !Engine.quit; i--) Engine.Frame();
				break;
			case "touch": Input.touching = true; break;
			case "release": Input.touching = false; break;
			case "accel": Input.acceleration = Vector(words); break;
			case "gyro": Input.gyro.rotationRate = Vector(words); break;
			case "key": Input.PressKey(Enum.Parse<KeyCode>(words[1])); break;
			case "click": Engine.Run(() => Click(Find(words[1]), words.Length > 2 ? Number(words[2]) : 0)); break;
			case "call": Engine.Run(() => Call(Find(words[1]), words[2], string.Join(" ", words.Skip(3)))); break;
			case "look": Look(); break;
			default: Console.WriteLine("Unknown command: " + line); break;
		}
	}

	static float Number(string word) => float.Parse(word, CultureInfo.InvariantCulture);
	static Vector3 Vector(string[] words) => new Vector3(Number(words[1]), Number(words[2]), Number(words[3]));

	static GameObject Find(string name) =>
		Engine.Objects(false).FirstOrDefault(o => o.name == name) ?? throw new ArgumentException("No active object " + name);

	// A tap: the Button's onClick, else each IPointerClickHandler with the pointer at x.
	static void Click(GameObject target, float x)
	{
		var button = target.GetComponent<Button>();
		if (button) button.onClick.Invoke();
		else
			foreach (var handler in target.GetComponents<IPointerClickHandler>())
				handler.OnPointerClick(new PointerEventData { position = new Vector2(x, 0) });
	}

	// What a scene's button event does: a public method of one of the object's components, with its argument.
	static void Call(GameObject target, string method, string argument)
	{
		var (component, m) = target.GetComponents<Component>().Select(c => (c, c.GetType().GetMethod(method))).First(p => p.Item2 != null);
		var parameters = m.GetParameters();
		m.Invoke(component, parameters.Length == 0 ? null
			: new[] { Convert.ChangeType(argument, parameters[0].ParameterType, CultureInfo.InvariantCulture) });
	}

	static void Look()
	{
		foreach (var go in Engine.Objects(false))
		{
			var shown = new List<string>();
			foreach (var c in go.GetComponents<Component>())
				switch (c)
				{
					case Text t: shown.Add($"text \"{t.text}\""); break;
					case TMP_Text t: shown.Add($"text \"{t.text}\" {t.color}"); break;
					case SpriteRenderer r: shown.Add("sprite " + r.sprite?.name); break;
					case Image i: shown.Add($"image {i.sprite?.name} {i.color}"); break;
					case MeshFilter f when f.mesh != null: shown.Add("mesh " + string.Join(" ", f.mesh.vertices)); break;
					case CanvasGroup g: shown.Add("alpha " + g.alpha.ToString("F2")); break;
				}
			int depth = 0;
			for (var t = go.transform.parent; t != null; t = t.parent) depth++;
			Console.WriteLine(new string(' ', 2 * depth) + go.name + (shown.Count > 0 ? ": " + string.Join(", ", shown) : ""));
		}
	}
}
