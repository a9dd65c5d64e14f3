/*
 * Exercises the static helpers in SFun and MyUtils and the extension methods on lists, audio
 * sources and images, each on objects built by hand rather than loaded from a scene. The internet
 * check is the one test that needs a real socket: it stands up a one-shot HTTP proxy on the
 * loopback interface, points HttpClient's default proxy at it, and pumps engine frames until the
 * coroutine reports back.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HelperTests : World
{
	/// <summary>
	/// Parents without keeping world position, so the child takes the parent's space as is.
	/// </summary>
	static GameObject Child(string name, GameObject parent)
	{
		var child = new GameObject(name);
		child.transform.SetParent(parent.transform, false);
		return child;
	}

	[Fact]
	public void HierarchyHelpersFindMoveAndMeasure()
	{
		var root = new GameObject("Root");
		var a = Child("A", root);
		var hidden = Child("Hidden", a);
		var b = Child("B", root);
		hidden.SetActive(false);
		// Hidden is an inactive grandchild, so the lookup searches below direct children and does
		// not skip inactive objects.
		Assert.Same(hidden, SFun.getChildGameObject(root, "Hidden"));
		Assert.Null(SFun.getChildGameObject(root, "Nowhere"));
		// Two steps up from Hidden: A, then Root.
		Assert.Same(root, SFun.getParentGameObject(hidden, 2));
		SFun.moveInHierarchy(1, a);
		// Moving A to sibling index 1 pushes B down to 0.
		Assert.Equal((1, 0), (a.transform.GetSiblingIndex(), b.transform.GetSiblingIndex()));
		root.GetComponent<RectTransform>().rect = new Rect(0, 0, 30, 40);
		Assert.Equal(40f, SFun.getSizeGameObject(root).y);
		Assert.Equal(2, SFun.systemLangShort().Length);
	}

	[Fact]
	public void HexGoesBothWays()
	{
		// Alpha 10 is dropped, and reading the hex back sets alpha to 255.
		Assert.Equal("FF8000", SFun.ColorToHex(new Color32(255, 128, 0, 10)));
		Color32 orange = SFun.HexToColor("FF8000");
		Assert.Equal((255, 128, 0, 255), (orange.r, orange.g, orange.b, orange.a));
	}

	[Fact]
	public void TextureFromASpritesPartIsACopyOfThatPart()
	{
		var texture = new Texture2D(4, 2);
		texture.SetPixels(Enumerable.Range(0, 8).Select(i => new Color(i / 10f, 0, 0)).ToArray());
		var part = SFun.textureFromSprite(Sprite.Create(texture, new Rect(1, 0, 2, 2), new Vector2()));
		// The 4×2 texture holds red = i/10 row by row from the bottom, so the rect at x 1, width 2
		// covers 0.1 and 0.2 in row 0 and 0.5 and 0.6 in row 1.
		Assert.Equal(new[] { 0.1f, 0.2f, 0.5f, 0.6f }, part.GetPixels(0, 0, 2, 2).Select(c => c.r));
		// A sprite covering the whole texture gets the same texture back, not a copy.
		Assert.Same(texture, SFun.textureFromSprite(Sprite.Create(texture, new Rect(0, 0, 4, 2), new Vector2())));
	}

	[Fact]
	public void TerrainTexturesSwap()
	{
		var layers = new[] { new SplatPrototype(), new SplatPrototype(), new SplatPrototype() };
		var terrain = new TerrainData { splatPrototypes = layers };
		// Swapping layers 0 and 2 turns [L0, L1, L2] into [L2, L1, L0].
		SFun.UpdateTerrainTexture(terrain, 0, 2);
		Assert.Equal(new[] { layers[2], layers[1], layers[0] }, terrain.splatPrototypes);
		// From [L2, L1, L0], index 1 comes to the front by trading places with index 0.
		SFun.LoadTerrain(terrain, 1);
		Assert.Equal(new[] { layers[1], layers[2], layers[0] }, terrain.splatPrototypes);
	}

	// The proxy on 127.0.0.1 answers for the host, which is never reached.
	[Theory]
	[InlineData("200 OK", true)]
	[InlineData("502 Bad Gateway", false)]
	public void InternetCheckAnswersThroughTheProxy(string status, bool online)
	{
		// Port 0 lets the system pick a free port, read back below from LocalEndpoint.
		var listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		var proxy = Task.Run(() =>
		{
			using var client = listener.AcceptTcpClient();
			var stream = client.GetStream();
			var request = new StringBuilder();
			var buffer = new byte[4096];
			while (!request.ToString().Contains("\r\n\r\n")) request.Append(Encoding.ASCII.GetString(buffer, 0, stream.Read(buffer)));
			// Connection: close and a zero length let the client finish reading without waiting
			// for more bytes.
			stream.Write(Encoding.ASCII.GetBytes($"HTTP/1.1 {status}\r\nContent-Length: 0\r\nConnection: close\r\n\r\n"));
			return request.ToString();
		});
		var systemProxy = HttpClient.DefaultProxy;
		// The check's request reaches this listener only through the default proxy; finally
		// restores the old one so later tests are untouched.
		HttpClient.DefaultProxy = new WebProxy($"http://127.0.0.1:{((IPEndPoint)listener.LocalEndpoint).Port}");
		try
		{
			bool? answer = null;
			// The coroutine needs a MonoBehaviour to run on; a Text component serves.
			new GameObject("Checker").AddComponent<Text>().StartCoroutine(SFun.checkInternetConnection(a => answer = a));
			// The reply arrives on another thread, so frames are pumped with short sleeps, for at
			// most about ten seconds.
			for (int i = 0; i < 1000 && answer == null; i++)
			{
				Engine.Frame();
				Thread.Sleep(10);
			}
			Assert.Equal(online, answer);
			// A request through a proxy names the full URL in its request line.
			Assert.StartsWith("GET http://google.com/", proxy.Result);
		}
		finally
		{
			HttpClient.DefaultProxy = systemProxy;
			listener.Stop();
		}
	}

	[Fact]
	public void ImageTweensEndOnTheirColour()
	{
		var image = new GameObject("Image").AddComponent<Image>();
		image.ToColor(new Color(1, 0, 0), 0.5f);
		Run("frames 15");
		// Halfway through the 0.5-second tween, green has gone from 1 toward 0.
		Assert.InRange(image.color.g, 0.4f, 0.6f);
		Run("frames 20");
		Assert.Equal(new Color(1, 0, 0), image.color);
		image.ToGray(0.1f);
		Run("frames 10");
		Assert.Equal(new Color(0.2f, 0.2f, 0.2f), image.color);
		image.ToWhite(0.1f);
		Run("frames 10");
		Assert.Equal(Color.white, image.color);
	}

	[Fact]
	public void AudioSourcePicksAndListHelpers()
	{
		var root = new GameObject("Root");
		var sources = new[] { "One", "Two" }.Select(n => Child(n, root).AddComponent<AudioSource>()).ToList();
		Assert.Same(sources[1], sources.GetElementAtName("Two"));
		Assert.Null(sources.GetElementAtName("Three"));
		sources[0].clip = AudioClip.Create("c", 44100, 1, 44100, false);
		// Source One has a clip, so the first source without one is Two.
		Assert.Same(sources[1], sources.GetEmptySrc());
		sources[0].Play();
		Assert.Same(sources[1], sources.GetNotPlaying());
		sources[1].clip = sources[0].clip;
		sources[1].Play();
		// With both sources holding clips and playing, both pickers fall back to the first source.
		Assert.Same(sources[0], sources.GetEmptySrc());
		Assert.Same(sources[0], sources.GetNotPlaying());
		Assert.Contains(sources.RandomElement(), sources);
		Assert.Throws<ArgumentOutOfRangeException>(() => new List<int>().RandomElement());
		PlayerPrefs.SetInt("Flag", 2);
		// A stored 2 reads as false, so LoadBool does not take every nonzero value as true.
		Assert.False(MyUtils.LoadBool("Flag"));
		MyUtils.SaveBool("Flag", true);
		Assert.True(MyUtils.LoadBool("Flag"));
	}
}
