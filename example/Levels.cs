/*
 * Registers builders for three levels by name; Engine's Load calls the named one after it has
 * swept away the old scene. Each builder places objects at (x, y, 0) with a named sprite or text
 * and wires scripts together by setting their fields. Game also makes templates with Prefab, which
 * stay out of the scene and are reached only through other scripts' fields. Load holds back Awake
 * for the builder's components until the builder returns, so every field set here is in place
 * before any script wakes.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Builds the three levels in code, as Unity would load them from its scenes, with blank placeholder
/// sprites named for what they stand for. The camera shows 20 x 11.25 units, 64 pixels to a unit.
/// </summary>
public static class Levels
{
	/// <summary>
	/// Load looks levels up by these keys, so this must run before the first Application.LoadLevel;
	/// an unregistered name throws there.
	/// </summary>
	public static void Register()
	{
		Engine.Levels["Splash"] = Splash;
		Engine.Levels["Menu"] = Menu;
		Engine.Levels["Game"] = Game;
	}

	static void Splash()
	{
		Make("Splash", 0, 0, "av").AddComponent<av>();
		GameObject music = Make("Music", 0, 0, null);
		music.AddComponent<AudioSource>();
		music.AddComponent<Music>();
		Make("Save", 0, 0, null).AddComponent<Save>();
	}

	static void Menu()
	{
		MainCamera();
		GameObject logo = Make("Logo", 0, 2.5f, "logo0");
		logo.AddComponent<AudioSource>();
		// Frames gives logo0 to logo7, so the starting sprite logo0 is also the first frame.
		logo.AddComponent<Logo>().Frame = Frames("logo", 8);
		Text("HighScore", 0, 0.5f, "");
		Buttons play = Button("Play", -3, -2.5f, "play", "Game");
		Buttons rules = Button("Rules", 3, -2.5f, "rules", null);
		rules.RulesButton = true;
		Pair(play, rules);
		Fade(0, null);
		// At x 13.71 it starts past the right edge of the view, which is at x 10 (half of the
		// 20-unit width).
		Make("RulesBack1", 13.71f, 0, "rulesback").AddComponent<Rules>();
	}

	static void Game()
	{
		MainCamera();

		// Prefab objects are not in the scene and their components never get Awake; Instantiate
		// copies their fields, so the references set on them below carry over to each copy.
		GameObject shadow = Prefab("CoinShadow", "shadow0");
		shadow.AddComponent<CoinShadow>().Frame = Frames("shadow", 4);
		GameObject popup = GameObject.Prefab("Popup");
		popup.AddComponent<TextMesh>();
		popup.AddComponent<Renderer>();
		popup.AddComponent<RaiseAndFade>();
		GameObject coin = Prefab("Coin", "coin0");
		coin.AddComponent<Rigidbody2D>();
		coin.AddComponent<BoxCollider2D>().size = new Vector2(0.6f, 0.6f);
		coin.AddComponent<AudioSource>();
		Coin coinScript = coin.AddComponent<Coin>();
		coinScript.Frame = Frames("coin", 4);
		coinScript.CoinShadowObj = shadow;
		coinScript.ScoreUI = popup;
		coinScript.Boom = GameObject.Prefab("Boom");
		GameObject flick = Prefab("Flick", "flick0");
		CoinFlick flickScript = flick.AddComponent<CoinFlick>();
		flickScript.Frame = Frames("flick", 4);
		flickScript.CoinObj = coin;
		GameObject bonus = Prefab("Bonus", "bonus");
		bonus.tag = "ExtraBall";
		bonus.AddComponent<BoxCollider2D>();
		bonus.AddComponent<Bonus>();
		GameObject goText = GameObject.Prefab("GoText");
		goText.AddComponent<TextMesh>();
		goText.AddComponent<BonusText>();

		GameObject controls = Make("Controls", 0, 0, null);
		controls.AddComponent<AudioSource>();
		Controls controlsScript = controls.AddComponent<Controls>();
		// Controls.Coin gets the Flick template, whose CoinFlick in turn holds the Coin template.
		controlsScript.Coin = flick;
		controlsScript.Bonus = bonus;
		// The result boxes start at x 20, off screen to the right.
		controlsScript.Result1 = Text("ResultBox1", 20, 2, "");
		controlsScript.Result2 = Text("ResultBox2", 20, 1, "");
		controlsScript.Result3 = Text("ResultBox3", 20, -0.5f, "");
		Text("Remaining", -7, 5, "COINS: 20").gameObject.AddComponent<ChangeTextColour>().Colour = Palette();
		Text("Score", 7, 5, "SCORE: 0").gameObject.AddComponent<ChangeTextColour>().Colour = Palette();

		foreach (Vector2 place in new[] { new Vector2(-6, 0.5f), new Vector2(-3, 1.5f), new Vector2(-3, -0.5f), new Vector2(0, 1.5f), new Vector2(3, 1.5f), new Vector2(3, -0.5f), new Vector2(6, 0.5f) })
		{
			// Pegs, like the barrier and the buckets, have no Rigidbody2D, so Physics never moves
			// them and tests them only against boxes that have one.
			GameObject peg = Make("Peg", place.x, place.y, "peg0");
			peg.tag = "Peg";
			peg.AddComponent<BoxCollider2D>().size = new Vector2(0.5f, 0.5f);
			peg.AddComponent<Peg>().Frame = Frames("peg", 4);
		}
		GameObject barrier = Make("Barrier", 0, -2, "barrier0");
		barrier.tag = "Barrier";
		barrier.AddComponent<BoxCollider2D>().size = new Vector2(1.6f, 0.3f);
		barrier.AddComponent<Barriers>();
		barrier.AddComponent<ColourScript>().Frame = Frames("barrier", 4);
		// Bucket i sits at x = i * 3 - 6, giving -6, -3, 0, 3, 6, so 100 is in the middle;
		// 2.4-wide boxes leave a gap of 0.6 between neighbours.
		int[] values = { 10, 50, 100, 50, 10 };
		for (int i = 0; i < values.Length; i++)
		{
			GameObject bucket = Make("Bucket", i * 3 - 6, -4, "bucket0");
			bucket.tag = "Bucket";
			bucket.AddComponent<BoxCollider2D>().size = new Vector2(2.4f, 0.8f);
			Bucket bucketScript = bucket.AddComponent<Bucket>();
			bucketScript.Frame = Frames("bucket", 4);
			bucketScript.Value = values[i];
			bucketScript.Child = Make("Bucket2", i * 3 - 6, -4, "bucketfront0");
			bucketScript.Child.AddComponent<Bucket2>().Frame = Frames("bucketfront", 4);
		}

		foreach (string sound in new[] { "Hit", "Super", "Click" })
			Make(sound, 0, 0, null).AddComponent<AudioSource>();
		Fade(1, goText.GetComponent<TextMesh>());
		// Home at x 20 and Restart at x -20 both start outside the visible range of -10 to 10.
		Buttons home = Button("Home", 20, -3, "home", "Menu");
		Buttons restart = Button("Restart", -20, -3, "restart", "Game");
		Pair(home, restart);
		Make("NewHighScore", 0, 3.5f, "newhighscore").GetComponent<Renderer>().enabled = false;
		Make("SwipeHint", 0, -5, "swipe0").AddComponent<Swipe>().frames = Frames("swipe", 3);

		Make("Hash", -7, 4, "hash0").AddComponent<Hash>().Frame = Frames("hash", 10);
		Make("Moving", 7.383f, -1, "moving").AddComponent<Moving>();
		Positioning positioning = Make("Positioning", 0, -5, "positioning").AddComponent<Positioning>();
		positioning.y = true;
		positioning.yPos = 0.05f;
		Make("SortingLayer", 0, 0, "board").AddComponent<SortingLayer>().Sort = -1;
		Make("bc", 0, 0, "bc").AddComponent<bc>();
		ChangeTextColour flashing = Text("Flashing", 0, 4.5f, "FLICK!").gameObject.AddComponent<ChangeTextColour>();
		flashing.Colour = Palette();
		flashing.Automatic = true;
	}

	/// <summary>
	/// A null sprite adds no SpriteRenderer, so Show prints no sprite name for the object.
	/// </summary>
	static GameObject Make(string name, float x, float y, string sprite)
	{
		GameObject made = new GameObject(name);
		made.transform.position = new Vector3(x, y, 0);
		if (sprite != null)
			made.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		return made;
	}

	static GameObject Prefab(string name, string sprite)
	{
		GameObject prefab = GameObject.Prefab(name);
		prefab.AddComponent<SpriteRenderer>().sprite = new Sprite { name = sprite };
		return prefab;
	}

	/// <summary>
	/// Frames("coin", 4) gives sprites named coin0 to coin3; a count of 0 gives an empty array.
	/// </summary>
	static Sprite[] Frames(string name, int count)
	{
		return Enumerable.Range(0, count).Select(i => new Sprite { name = name + i }).ToArray();
	}

	static TextMesh Text(string name, float x, float y, string text)
	{
		TextMesh mesh = Make(name, x, y, null).AddComponent<TextMesh>();
		mesh.text = text;
		return mesh;
	}

	/// <summary>
	/// Builds a new array on each call, so no two ChangeTextColour scripts share one.
	/// </summary>
	static Color[] Palette()
	{
		return new[] { new Color(1, 0, 0), new Color(1, 0.5f, 0), new Color(1, 1, 0), new Color(0, 1, 0), new Color(0, 1, 1),
			new Color(0, 0, 1), new Color(0.5f, 0, 1), new Color(1, 0, 1), new Color(1, 0.5f, 0.5f), new Color(1, 1, 1) };
	}

	/// <summary>
	/// 5.625 is half of the 11.25-unit height; on the 1280x720 screen the half-width is 5.625 *
	/// 1280 / 720 = 10. Mouse needs Camera.main, so Splash, which builds no camera, delivers no
	/// clicks.
	/// </summary>
	static void MainCamera()
	{
		GameObject camera = Make("Main Camera", 0, 0, null);
		camera.transform.position = new Vector3(0, 0, -10);
		camera.AddComponent<Camera>().orthographicSize = 5.625f;
		camera.AddComponent<CameraTransition>();
	}

	static void Fade(float starting, TextMesh goText)
	{
		GameObject black = Make("BlackAlpha", 0, 0, "black");
		black.GetComponent<SpriteRenderer>().color = new Color(0, 0, 0);
		BlackFade fade = black.AddComponent<BlackFade>();
		fade.Starting = starting;
		// Game is true only when a TextMesh is given, as the Game level does.
		fade.Game = goText != null;
		fade.BonusText = goText;
	}

	static Buttons Button(string name, float x, float y, string sprite, string level)
	{
		// Frames gives name0 and name1, and the object starts on name0.
		GameObject button = Make(name, x, y, sprite + "0");
		button.AddComponent<AudioSource>();
		// A click reaches the button only when its world point lies strictly within 1.5 across and
		// 0.6 up or down of the button's centre.
		button.AddComponent<BoxCollider2D>().size = new Vector2(3, 1.2f);
		Buttons script = button.AddComponent<Buttons>();
		script.frames = Frames(sprite, 2);
		script.Level = level;
		return script;
	}

	static void Pair(Buttons one, Buttons other)
	{
		one.OtherButton = other.gameObject;
		other.OtherButton = one.gameObject;
	}
}
