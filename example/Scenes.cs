// The scenes Unity would load, built in code from the real classes of src/, with the fields an Inspector would set.
// Placeholder art is blank: sprites, textures and clips are made here.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using CymeFen;
using PolicyPopup;
using TMPro;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Each builder below creates a scene's objects and fills in their fields. Engine.Load runs the
/// builder while waking is held back, so every Awake sees those fields already set.
/// </summary>
public static class Scenes
{
	public const string PolicyUrl = "https://policy.example/privacy";

	// Registers the scenes in build order.
	public static void Register()
	{
		// Index 0 is the scene Program loads first. Policy is not wrapped in WithClicks because
		// its scene makes no ClickSound for the listener to call.
		Engine.scenes.Add(("Policy", Policy));
		Engine.scenes.Add(("Start", WithClicks(Start)));
		Engine.scenes.Add(("Game", WithClicks(Game)));
	}

	static void Policy()
	{
		var manager = Add<PolicyManager>("PolicyManager");
		manager.urlLink = PolicyUrl;
		// The policy text comes from a DLocalizationManager on its own object, built in this
		// scene.
		manager.textSource = Add<DLocalizationManager>("Localization");
		manager.styles = new List<PolicyViewStyle> { new PolicyViewStyle {
			windowImageSprite = Blank("window"), okButtonSprite = Blank("ok_button"), headerTextColor = new Color(0, 0, 0.5f),
			mainTextColor = new Color(0.2f, 0.2f, 0.2f), hypertextColor = new Color(0, 0.4f, 1), okTextColor = new Color(1, 1, 0) } };
		// The view is stored on the manager and kept in a local, so its transition group and both
		// windows can be set on it.
		var view = manager.view = Add<PolicyView>("PolicyView");
		view.transitionCanvas = view.gameObject.AddComponent<CanvasGroup>();
		view.transitionsDuration = 0.5f;
		// Both windows are children of the view, so they are found under it and destroyed along
		// with it.
		view.windowLandscape = Window("WindowLandscape", view.transform);
		view.windowPortrait = Window("WindowPortrait", view.transform);
	}

	static PolicyWindow Window(string name, Transform parent)
	{
		var window = Add<PolicyWindow>(name, parent);
		window.windowImage = window.gameObject.AddComponent<Image>();
		window.headerText = Add<TextMeshProUGUI>("Header", window.transform);
		window.mainText = Add<TextMeshProUGUI>("MainText", window.transform);
		window.mainText.gameObject.AddComponent<LinkOpener>();
		window.okButton = Add<Button>("OK", window.transform);
		window.okButton.gameObject.AddComponent<Image>();
		window.okText = Add<TextMeshProUGUI>("OKText", window.okButton.transform);
		// The window starts inactive. Wake and Engine.Objects(false) skip inactive objects, so its
		// behaviours stay asleep, and look and click cannot see it until something activates it.
		window.gameObject.SetActive(false);
		return window;
	}

	static void Start()
	{
		Add<DLocalizationManager>("Localization");
		var ui = Add<StartUI>("StartUI");
		// Each button gets a child Text carrying an L18n with the given key. For example, "Play"
		// gets a "PlayLabel" child with the key "play".
		ui.playButton = Button("Play", "play");
		ui.moreGamesButton = Button("MoreGames", "more_games");
		ui.policyButton = Button("Policy", "privacy_policy");
		var localizer = Add<GUILocalizationTool>("Localizer");
		// The localizer's arrays are private serialized fields, so they are set through Set. The
		// texts are made as the localizer's children.
		Set(localizer, "localizedTexts", new[] { new LocalizedText { key = "title", text = Add<Text>("Title", localizer.transform) } });
		Set(localizer, "localizedTextMPs", new[] { new LocalizedTextMP { key = "subtitle", text = Add<TextMeshProUGUI>("Subtitle", localizer.transform) } });
		// WithClicks makes every button in this scene call ClickSound.inst, so the scene needs its
		// own ClickSound.
		ClickSound();
	}

	static Button Button(string name, string key)
	{
		var button = Add<Button>(name);
		Add<Text>(name + "Label", button.transform).gameObject.AddComponent<L18n>().key = key;
		return button;
	}

	static void Game()
	{
		var game = Add<Game>("Game");
		game.bgRenderer = game.gameObject.AddComponent<SpriteRenderer>();
		var cam = Add<Camera>("Camera");
		// At z -10, a point at z 0 comes out 10 in front of the camera in WorldToScreenPoint's z
		// (0 minus -10).
		cam.transform.position = new Vector3(0, 0, -10);

		var drink = Add<Drink>("Drink");
		drink.cam = cam;
		drink.drinkRenderer = drink.gameObject.AddComponent<SpriteRenderer>();
		drink.drinkRenderer.sprite = Blank("glass");
		drink.gameObject.AddComponent<MeshFilter>();
		drink.gameObject.AddComponent<PolygonCollider2D>();
		// The corners are local to the drink, making a box 2 units wide and 4 tall around its
		// origin.
		Set(drink, "pointLeftBottom", Point("LeftBottom", -1, -2, drink.transform));
		Set(drink, "pointRightBottom", Point("RightBottom", 1, -2, drink.transform));
		Set(drink, "pointRightTop", Point("RightTop", 1, 2, drink.transform));
		Set(drink, "pointLeftTop", Point("LeftTop", -1, 2, drink.transform));
		foreach (var sound in new[] { "InSound", "OutSound", "ShakeSound" }) Add<AudioSource>(sound, drink.transform);
		drink.inSound = Clip("in", 1);
		drink.outSound = Clip("out", 1);
		drink.bubblesSound = Clip("bubbles", 2);
		drink.shakeSound = Clip("shake", 0.5f);
		drink.thingsSound = Clip("things", 1);
		drink.relativeSpace = 80;
		// KeepOut takes the template out of the roots. It is then never woken, listed or destroyed
		// by a scene load, and Instantiate copies its components.
		var thing = new GameObject("Thing");
		thing.AddComponent<SpriteRenderer>().sprite = Blank("thing");
		Engine.KeepOut(thing);
		drink.things = new[] { new Drink.Things { prefab = thing } };

		var line = Add<StepDrinkLine>("Waterline");
		line.spArray = new[] { Blank("line0"), Blank("line1"), Blank("line2") };
		line.step = 0.25f;
		line.gameObject.AddComponent<SpriteRenderer>();
		// The drink holds the waterline's transform, not the StepDrinkLine component.
		drink.waterline = line.transform;

		var share = Add<BtnShare>("Share");
		share.gameObject.AddComponent<Button>();
		share.tex = new Texture2D(8, 8);
		Add<NativeFeatues>("Native");
		var ads = Add<AdmobController>("Ads");
		ads.bannerId = "banner-id";
		ads.interId = "interstitial-id";
		ads.isEnabled = true;
		ClickSound();
	}

	static void ClickSound()
	{
		var click = Add<ClickSound>("ClickSound");
		click.click = Clip("click", 0.1f);
		click.src = click.gameObject.AddComponent<AudioSource>();
	}

	// Each of the scene's buttons plays the click when tapped, as the scene's button events would.
	static System.Action WithClicks(System.Action build) => () =>
	{
		build();
		// Objects(true) includes inactive buttons too. The listener reads ClickSound.inst only
		// when a button is tapped, not while the scene is built. global:: is needed because this
		// class's ClickSound method hides the type's name.
		foreach (var button in Engine.Objects(true).SelectMany(o => o.GetComponents<Button>()))
			button.onClick.AddListener(() => global::ClickSound.inst.PlayClick());
	};

	/// <summary>
	/// AddComponent calls Wake, but Wake does nothing while a scene is loading.
	/// </summary>
	static T Add<T>(string name, Transform parent = null) where T : Component, new() => Make(name, parent).AddComponent<T>();

	static GameObject Make(string name, Transform parent)
	{
		var go = new GameObject(name);
		// The constructor has already put the object among the roots. SetParent moves it into the
		// parent's children, and false keeps its local position at zero.
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static Transform Point(string name, float x, float y, Transform parent)
	{
		var point = Make(name, parent).transform;
		point.localPosition = new Vector3(x, y, 0);
		return point;
	}

	// Private [SerializeField] fields are set as Unity's loader sets them.
	static void Set(object target, string field, object value) =>
		target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

	/// <summary>
	/// The sprite is a 4 by 4 texture with a centred pivot. Only its name tells it apart in look's
	/// output.
	/// </summary>
	static Sprite Blank(string name)
	{
		var sprite = Sprite.Create(new Texture2D(4, 4), new Rect(0, 0, 4, 4), new Vector2(0.5f, 0.5f));
		sprite.name = name;
		return sprite;
	}

	/// <summary>
	/// The clip is mono at 44100 samples a second, so its length is samples divided by rate. For
	/// example, 0.1 seconds gives 4410 samples and a length of 0.1, which AudioSource.isPlaying
	/// uses.
	/// </summary>
	static AudioClip Clip(string name, float seconds) => AudioClip.Create(name, (int)(44100 * seconds), 1, 44100, false);
}
