// Stand-in for the rest of the Unity engine (UnityEngine) that the scripts call: maths, time, input, screen, console,
// application, PlayerPrefs, Resources, textures, sprites, audio, meshes, terrain data, WWW, enums and attributes.
// The host (the example or a test) sets the input and the screen; nothing is drawn and no sound is heard: each
// audio source prints what it plays.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Threading.Tasks;
using BigGustave;

namespace UnityEngine
{
	public struct Vector2
	{
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
		public override string ToString() => $"({x:F2}, {y:F2})";
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 up => new Vector3(0, 1, 0);
		public static Vector3 back => new Vector3(0, 0, -1);
		public static Vector3 forward => new Vector3(0, 0, 1);
		public float sqrMagnitude => x * x + y * y + z * z;
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
		public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color white => new Color(1, 1, 1);
		public static Color Lerp(Color x, Color y, float t)
		{
			t = Mathf.Clamp01(t);
			return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
		}
		public static implicit operator Color32(Color c) =>
			new Color32((byte)Math.Round(Mathf.Clamp01(c.r) * 255), (byte)Math.Round(Mathf.Clamp01(c.g) * 255), (byte)Math.Round(Mathf.Clamp01(c.b) * 255), (byte)Math.Round(Mathf.Clamp01(c.a) * 255));
		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
		public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
	}

	public struct Color32
	{
		public byte r, g, b, a;
		public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public Vector2 size => new Vector2(width, height);
	}

	public static class Mathf
	{
		public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Random
	{
		static readonly System.Random random = new System.Random();
		public static int Range(int minInclusive, int maxExclusive) => random.Next(minInclusive, maxExclusive);
	}

	public static class Time
	{
		internal static double t;
		/// <summary>
		/// Every frame lasts exactly a sixtieth of a second here. Unity measures the last frame's
		/// time.
		/// </summary>
		public static float deltaTime => 1f / 60f;
		public static float time => (float)t;
	}

	public struct Touch
	{
		public TouchPhase phase;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Vector3 rotationRate;
	}

	public static class Input
	{
		public static Vector3 acceleration;
		public static Gyroscope gyro = new Gyroscope();
		// Host side: whether a finger is on the screen, and the keys pressed for the next frame.
		public static bool touching;
		internal static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static void PressKey(KeyCode key) => keys.Add(key);
		static bool wasTouching;
		static TouchPhase phase;

		public static int touchCount { get; private set; }
		/// <summary>
		/// Any index returns the one simulated touch, whereas Unity throws for an index outside
		/// touchCount.
		/// </summary>
		public static Touch GetTouch(int index) => new Touch { phase = phase };
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);

		internal static void NextFrame()
		{
			phase = !touching ? TouchPhase.Ended : wasTouching ? TouchPhase.Stationary : TouchPhase.Began;
			touchCount = touching || wasTouching ? 1 : 0;
			wasTouching = touching;
		}

		internal static void Reset()
		{
			acceleration = Vector3.zero;
			gyro = new Gyroscope();
			touching = wasTouching = false;
			touchCount = 0;
			keys.Clear();
		}
	}

	public static class Screen
	{
		public static int width = 1080, height = 1920;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogWarning(object message) => Console.WriteLine("Warning: " + message);
		public static void LogException(Exception exception) => Console.WriteLine($"Error: {exception.GetType().Name}: {exception.Message}");
	}

	public static class Application
	{
		/// <summary>
		/// Always Android here, whatever machine runs the program.
		/// </summary>
		public static RuntimePlatform platform => RuntimePlatform.Android;
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			Engine.quit = true;
		}
	}

	// Kept in PlayerPrefs.txt beside the binaries, which git does not track.
	public static class PlayerPrefs
	{
		static readonly string file = Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
		static Dictionary<string, int> values;
		static Dictionary<string, int> Values => values ??= File.Exists(file)
			? File.ReadAllLines(file).Select(l => l.Split('=')).ToDictionary(p => p[0], p => int.Parse(p[1]))
			: new Dictionary<string, int>();

		public static bool HasKey(string key) => Values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => Values.TryGetValue(key, out var v) ? v : defaultValue;

		/// <summary>
		/// Each SetInt rewrites the whole file at once. Unity keeps changes in memory until
		/// PlayerPrefs.Save or quitting.
		/// </summary>
		public static void SetInt(string key, int value)
		{
			Values[key] = value;
			File.WriteAllLines(file, Values.Select(p => p.Key + "=" + p.Value));
		}

		internal static void Clear()
		{
			values = new Dictionary<string, int>();
			File.Delete(file);
		}
	}

	// Reads the Resources folder copied beside the binaries.
	public static class Resources
	{
		static string PathOf(string path) => Path.Combine(AppContext.BaseDirectory, "Resources", path);

		/// <summary>
		/// Each PNG becomes an empty Sprite named after its file, in file-name order, and its
		/// pixels are never read. Any T that is not Sprite or a base of it makes the cast throw.
		/// </summary>
		public static T[] LoadAll<T>(string path) where T : Object =>
			Directory.GetFiles(PathOf(path), "*.png").OrderBy(f => f)
				.Select(f => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();

		/// <summary>
		/// This always reads path plus .txt as a TextAsset, and a missing file throws, where Unity
		/// returns null.
		/// </summary>
		public static T Load<T>(string path) where T : Object => (T)(Object)new TextAsset { text = File.ReadAllText(PathOf(path) + ".txt") };
	}

	public class TextAsset : Object
	{
		public string text;
	}

	public class ScriptableObject : Object { }

	public class Texture2D : Object
	{
		public readonly int width, height;
		readonly Color[] pixels;

		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
			pixels = new Color[width * height];
		}

		public Color[] GetPixels(int x, int y, int blockWidth, int blockHeight)
		{
			var block = new Color[blockWidth * blockHeight];
			for (int row = 0; row < blockHeight; row++)
				Array.Copy(pixels, (y + row) * width + x, block, row * blockWidth, blockWidth);
			return block;
		}

		public void SetPixels(Color[] colors) => colors.CopyTo(pixels, 0);
		public void Apply() { }

		// Rows run bottom-up in a texture and top-down in a PNG.
		public byte[] EncodeToPNG()
		{
			var png = PngBuilder.Create(width, height, true);
			for (int y = 0; y < height; y++)
				for (int x = 0; x < width; x++)
				{
					Color32 c = pixels[y * width + x];
					png.SetPixel(new Pixel(c.r, c.g, c.b, c.a, false), x, height - 1 - y);
				}
			return png.Save();
		}
	}

	public class Sprite : Object
	{
		public Rect rect, textureRect;
		public Texture2D texture;
		/// <summary>
		/// The pivot is ignored, whereas Unity keeps it on the sprite.
		/// </summary>
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) => new Sprite { texture = texture, rect = rect, textureRect = rect };
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	// Screen pixels: 100 a world unit, the camera in the screen's middle; z is the distance in front of the camera.
	public class Camera : Component
	{
		public Vector3 WorldToScreenPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - c.x) * 100 + Screen.width / 2f, (p.y - c.y) * 100 + Screen.height / 2f, p.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 p)
		{
			var c = transform.position;
			return new Vector3((p.x - Screen.width / 2f) / 100 + c.x, (p.y - Screen.height / 2f) / 100 + c.y, p.z + c.z);
		}
	}

	public class AudioClip : Object
	{
		public float length;

		public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
			new AudioClip { name = name, length = (float)lengthSamples / frequency };
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool loop;
		bool playing;
		double end;

		public bool isPlaying => playing && (loop || Time.t < end);
		public void Play() => Start(clip, "plays");
		public void PlayOneShot(AudioClip oneShot) => Start(oneShot, "plays once");

		public void Stop()
		{
			playing = false;
			Console.WriteLine($"{gameObject.name} stops {clip?.name}");
		}

		void Start(AudioClip sound, string what)
		{
			playing = true;
			end = Time.t + sound.length;
			Console.WriteLine($"{gameObject.name} {what} {sound.name}");
		}
	}

	public class Mesh : Object
	{
		public Vector3[] vertices;
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
	}

	public class PolygonCollider2D : Component
	{
		public Vector2[] points;
		/// <summary>
		/// Both flags are ignored, and the vertices are the points as they stand with z 0. Unity
		/// uses the flags to add the body's position and rotation.
		/// </summary>
		public Mesh CreateMesh(bool useBodyPosition, bool useBodyRotation) => new Mesh { vertices = points.Select(p => (Vector3)p).ToArray() };
	}

	public class CanvasGroup : Component
	{
		public float alpha = 1f;
	}

	public class SplatPrototype { }

	public class TerrainData : Object
	{
		SplatPrototype[] splats = new SplatPrototype[0];

		public SplatPrototype[] splatPrototypes
		{
			get => (SplatPrototype[])splats.Clone();
			set => splats = (SplatPrototype[])value.Clone();
		}
	}

	// A real HTTP GET through HttpClient, so the machine's proxy setting applies.
	public class WWW : IDisposable
	{
		readonly HttpClient client = new HttpClient();
		readonly Task request;
		public string error { get; private set; }
		public bool isDone => request.IsCompleted;

		public WWW(string url) => request = Get(url);

		async Task Get(string url)
		{
			try
			{
				(await client.GetAsync(url)).EnsureSuccessStatusCode();
			}
			catch (Exception e) { error = e.Message; }
		}

		public void Dispose() => client.Dispose();
	}

	public enum SystemLanguage { English, Russian }
	public enum RuntimePlatform { Android, IPhonePlayer }
	/// <summary>
	/// Only these four keys exist here, numbered 0 to 3 rather than with Unity's values.
	/// </summary>
	public enum KeyCode { A, Escape, Space, Return }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public class SerializeField : Attribute { }
	public class HideInInspector : Attribute { }
	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }
	public class RangeAttribute : Attribute { public RangeAttribute(float min, float max) { } }
	public class RequireComponent : Attribute { public RequireComponent(Type requiredComponent) { } }
}
