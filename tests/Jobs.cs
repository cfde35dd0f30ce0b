/*
 * Drives the game without a screen through text commands (clicks in pixels, waits in seconds,
 * escape, swipes and show) and then checks the resulting scene, one behaviour per test. Each test
 * begins with Start, which by default deletes the save file so that a high score from an earlier
 * test cannot carry over. Most tests then go through StartGame to reach a fresh board with 20
 * coins. The helpers turn board units into click text and read objects back out of Engine.Scene by
 * name.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in is one scene for the whole process, so the tests take turns.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each job played through the levels that example/ builds, from the commands a player types.
/// </summary>
public class Jobs
{
	/// <summary>
	/// The save file has a fixed name in the temp folder, so every test and every run reuses the
	/// same path.
	/// </summary>
	static readonly string Prefs = Path.Combine(Path.GetTempPath(), "jobs-playerprefs.txt");

	static void Start(bool freshSave = true)
	{
		// Passing false keeps the file, which lets a test check that a score saved earlier is read
		// back after a restart.
		if (freshSave)
			File.Delete(Prefs);
		PlayerPrefs.path = Prefs;
		Player.Start();
	}

	static void StartGame()
	{
		Start();
		// Waits out the splash into the menu, then presses Play and allows time for the camera
		// slide and the scene load, which the Play test times at about 1.6 s.
		Do("wait 5", Click(-3, -2.5f), "wait 2");
	}

	static void Do(params string[] lines)
	{
		// Output and errors are discarded, so an unreadable command goes unnoticed here; tests
		// that check output call Player.Run themselves.
		foreach (string line in lines)
			Player.Run(line, TextWriter.Null, TextWriter.Null);
	}

	// A click at a point of the board, 64 pixels to a unit from the centre of the screen.
	static string Click(float x, float y)
	{
		// For example, Click(-3, -2.5f) gives "click 448 200", the same point the Play test sets
		// directly for the Play button.
		return "click " + (640 + 64 * x) + " " + (360 + 64 * y);
	}

	static void Flicks(int count)
	{
		// The clicks come back to back with no wait between them, each at the same point (-3, 4).
		for (int i = 0; i < count; i++)
			Do(Click(-3, 4));
	}

	static T Get<T>(string name) where T : Component
	{
		return GameObject.Find(name).GetComponent<T>();
	}

	static string Sprite(string name)
	{
		return Get<SpriteRenderer>(name).sprite.name;
	}

	static List<GameObject> All(string name)
	{
		// Matches exact names across the whole scene, so spawned "(Clone)" copies can be counted,
		// which GameObject.Find cannot do.
		return Engine.Scene.Where(o => o.name == name).ToList();
	}

	static bool Shows(string text)
	{
		return Engine.Scene.Any(o => o.GetComponent<TextMesh>() != null && o.GetComponent<TextMesh>().text == text);
	}

	[Fact]
	public void TheStartPrintsTheSceneAndTellsOfALineItCannotRead()
	{
		Start();
		StringWriter output = new StringWriter(), errors = new StringWriter();
		// "click 1" lacks its second coordinate, so it is the only line written to errors, and the
		// commands after it still run.
		foreach (string line in new[] { "click 1", "wait 5", "show" })
			Player.Run(line, output, errors);
		Assert.Equal("cannot read: click 1" + Environment.NewLine, errors.ToString());
		Assert.Contains("Play @ -3.00,-2.50 sprite play0" + Environment.NewLine, output.ToString());
		Assert.Contains("HighScore @ 0.00,0.50 text \"HIGHSCORE: 0\"" + Environment.NewLine, output.ToString());
	}

	[Fact]
	public void SplashFadesInAndOutStartsTheMusicAndOpensTheMenu()
	{
		Start();
		GameObject music = GameObject.Find("Music");
		Do("wait 1");
		Assert.InRange(Get<SpriteRenderer>("Splash").color.a, 0.01f, 0.99f);
		Do("wait 1");
		Assert.True(Get<SpriteRenderer>("Splash").color.a >= 1);
		// At 3.3 s the splash is fading out and the music has not yet started; by 5 s the splash
		// is gone and the music plays.
		Do("wait 1.3");
		Assert.InRange(Get<SpriteRenderer>("Splash").color.a, 0.01f, 0.99f);
		Assert.False(music.audio.isPlaying);
		Do("wait 1.7");
		Assert.Null(GameObject.Find("Splash"));
		Assert.NotNull(GameObject.Find("Logo"));
		Assert.True(music.audio.isPlaying);
		Do(Click(-3, -2.5f), "wait 2");
		Assert.NotNull(GameObject.Find("Controls"));
		Assert.Same(music, GameObject.Find("Music"));
	}

	[Fact]
	public void MenuShowsTheSavedHighScoreAndTheBanner()
	{
		// Shown is static and keeps its value from earlier tests, so it is cleared before checking
		// that the banner appears.
		AdMobUnityPlugin.Shown = false;
		Start();
		Do("wait 5");
		Assert.Equal("HIGHSCORE: 0", Get<TextMesh>("HighScore").text);
		Assert.True(AdMobUnityPlugin.Shown);
		Assert.Equal("bottom", AdMobUnityPlugin.Vertical);

		PlayerPrefs.SetInt("HighScore", 1234);
		PlayerPrefs.Save();
		Start(false);
		Do("wait 5");
		Assert.Equal("HIGHSCORE: 1234", Get<TextMesh>("HighScore").text);
	}

	[Fact]
	public void PlayPressesDisablesBothButtonsSlidesTheCameraAndLoadsTheGame()
	{
		Start();
		Do("wait 5");
		Input.mousePosition = new Vector3(448, 200, 0);
		Input.mouseHeld = true;
		// Runs one frame with the button held so the pressed sprite play1 shows; the press fires
		// on release.
		Engine.Frame();
		Assert.Equal("play1", Sprite("Play"));
		Input.mouseHeld = false;
		Engine.Frame();
		Assert.Equal("play0", Sprite("Play"));
		Assert.False(Get<Buttons>("Play").isenabled);
		Assert.False(Get<Buttons>("Rules").isenabled);
		Do("wait 1.1");
		// The camera has finished its 10-unit slide by 1.1 s, yet the game scene appears only 0.5
		// s later.
		Assert.Equal(-10, GameObject.Find("Main Camera").transform.position.y);
		Assert.Null(GameObject.Find("Controls"));
		Do("wait 0.5");
		Assert.NotNull(GameObject.Find("Controls"));
	}

	[Fact]
	public void RulesComeInWithTheFadeAndTheNextClickSendsThemBack()
	{
		Start();
		Do("wait 5", Click(3, -2.5f), "wait 1");
		Assert.Equal(0, GameObject.Find("RulesBack1").transform.position.x);
		Assert.True(Get<SpriteRenderer>("BlackAlpha").color.a >= 1);
		Assert.False(Get<Buttons>("Play").isenabled);

		// Any click while the rules are up sends them back to x = 13.71; the point (-6, 3) is not
		// on a button.
		Do(Click(-6, 3), "wait 1.3");
		Assert.Equal(13.71f, GameObject.Find("RulesBack1").transform.position.x);
		Assert.True(Get<SpriteRenderer>("BlackAlpha").color.a <= 0);
		Assert.True(Get<Buttons>("Play").isenabled);
		Assert.True(Get<Buttons>("Rules").isenabled);
		Assert.NotNull(GameObject.Find("Logo"));
	}

	[Fact]
	public void AFlickSpendsACoinInTheFlicksColourWithinTheBoard()
	{
		StartGame();
		Do(Click(-3, 4));
		Assert.Equal("COINS: 19", Get<TextMesh>("Remaining").text);
		int colour = Get<CoinFlick>("Flick(Clone)").Colour;
		Do("wait 1");
		Assert.Equal(colour, Get<Coin>("Coin(Clone)").Colour);
		Assert.Equal("coin" + colour, Sprite("Coin(Clone)"));

		// Pixel 1279 lies about 9.98 units right of centre, so the flick is clamped to 7.3; pixel
		// 0 gives -10 and is clamped to -7.3.
		Do("click 1279 600");
		Assert.Equal(7.3f, Get<CoinFlick>("Flick(Clone)").xPos);
		Do("wait 1", "click 0 600");
		Assert.Equal(-7.3f, Get<CoinFlick>("Flick(Clone)").xPos);

		// Three flicks plus these 17 spend all 20 coins, so the final click makes no flick.
		Flicks(17);
		Do("wait 1", Click(-3, 4));
		Assert.Equal(0, Get<Controls>("Controls").Coins);
		Assert.Equal("COINS: 0", Get<TextMesh>("Remaining").text);
		Assert.Empty(All("Flick(Clone)"));
	}

	[Fact]
	public void APegsFirstHitCountsAndRaisesTheMultiplierAndALaterHitDoesNot()
	{
		StartGame();
		Controls controls = Get<Controls>("Controls");
		Do(Click(-3, 4));
		int colour = Get<CoinFlick>("Flick(Clone)").Colour;
		Do("wait 1.9");
		Assert.Equal(2, controls.Pegs);
		Assert.True(Shows("x 3"));
		Assert.All(All("Peg").Where(p => p.transform.position.x == -3), p => Assert.Equal("peg" + colour, p.GetComponent<SpriteRenderer>().sprite.name));

		// A second coin down the same column meets only pegs that were already hit, so Pegs stays
		// at 2 and no multiplier text shows.
		Do("wait 2", Click(-3, 4), "wait 2");
		Assert.Equal(2, controls.Pegs);
		Assert.DoesNotContain(Engine.Scene, o => o.GetComponent<TextMesh>() != null && o.GetComponent<TextMesh>().text.StartsWith("x "));
	}

	[Fact]
	public void ABarrierTurnsOnEachClickAndTakesTheColourOfACoinThatMeetsIt()
	{
		StartGame();
		GameObject barrier = GameObject.Find("Barrier");
		// This click both flicks a coin and turns the barrier.
		Do(Click(0, -2));
		int colour = Get<CoinFlick>("Flick(Clone)").Colour;
		Do("wait 0.8");
		Assert.Equal(315, barrier.transform.rotation.eulerAngles.z);
		Do("wait 1.5");
		Assert.Equal("barrier" + colour, barrier.GetComponent<SpriteRenderer>().sprite.name);
		Assert.True(Shows("x 3"));

		// The next click turns it on to 45, which is 90 degrees further round, since eulerAngles
		// reads within 0 to 360.
		Do(Click(0, -2), "wait 0.8");
		Assert.Equal(45, barrier.transform.rotation.eulerAngles.z);
	}

	[Fact]
	public void TheBonusComesOnTheSixthFourteenthAndEighteenthFlicksDriftsAcrossAndGoes()
	{
		StartGame();
		List<int> withBonus = new List<int>();
		List<float> starts = new List<float>();
		for (int flick = 1; flick <= 20; flick++)
		{
			int before = All("Bonus(Clone)").Count;
			Flicks(1);
			if (All("Bonus(Clone)").Count > before)
			{
				withBonus.Add(flick);
				starts.Add(All("Bonus(Clone)").Last().transform.position.x);
			}
		}
		Assert.Equal(new[] { 6, 14, 18 }, withBonus);
		// Each bonus appears 10 units from the centre, on one side or the other.
		Assert.All(starts, x => Assert.Equal(10, Math.Abs(x)));

		// The first bonus came 14 flicks, about 0.5 s, ago.
		Do("wait 9");
		// The first bonus has reached the mirror of its start, 20 units away, and one second later
		// every bonus has gone.
		Assert.Equal(-starts[0], All("Bonus(Clone)")[0].transform.position.x);
		Do("wait 1");
		Assert.Empty(All("Bonus(Clone)"));
	}

	[Fact]
	public void ACoinThatMeetsTheBonusSavesABall()
	{
		StartGame();
		Flicks(6);
		Assert.Single(All("Bonus(Clone)"));
		// The bonus crosses the middle 4.5 s after it comes, and a coin appears 0.9 s after its click.
		Do("wait 3.55", Click(0, 4), "wait 1.2");
		Assert.True(Shows("BALL SAVED!"));
		// Seven coins were flicked and the save returns one, which leaves 14.
		Assert.Equal(20 - 7 + 1, Get<Controls>("Controls").Coins);
		Assert.Equal("COINS: 14", Get<TextMesh>("Remaining").text);
	}

	[Fact]
	public void ABucketScoresItsValueTimesTheCoinsMultiplier()
	{
		StartGame();
		// Two new pegs raise the multiplier to 3 above the bucket worth 50.
		Do(Click(-3, 4), "wait 3");
		Assert.Equal(3 * 50, Get<Controls>("Controls").Score);
		Assert.Equal("SCORE: 150", Get<TextMesh>("Score").text);
	}

	[Fact]
	public void TheLastCoinLostBringsTheResultsAndKeepsANewHighScore()
	{
		StartGame();
		Flicks(20);
		Do("wait 4");
		// The first coin scores 3 x 50 and the other 19 score 50 each; the two pegs add 100 each.
		Assert.Equal("SCORE: 1100", Get<TextMesh>("ResultBox1").text);
		Assert.Equal("PEGS HIT: 2 x 100", Get<TextMesh>("ResultBox2").text);
		Assert.Equal("TOTAL SCORE:\n1300", Get<TextMesh>("ResultBox3").text);
		// 1300 beats the fresh save's 0, so the new-high-score badge shows.
		Assert.True(Get<Renderer>("NewHighScore").enabled);
		Do("wait 3");
		Assert.Equal(0, GameObject.Find("ResultBox3").transform.position.x);
		Assert.Equal(3.71f, GameObject.Find("Home").transform.position.x);
		Assert.Equal(-3.71f, GameObject.Find("Restart").transform.position.x);

		// Restart at (-3.71, -3) begins a new game with the full 20 coins.
		Do(Click(-3.71f, -3), "wait 2");
		Assert.Equal("COINS: 20", Get<TextMesh>("Remaining").text);
		Flicks(20);
		Do("wait 7");
		// The second game also scores 1300, which does not beat the saved score, so the badge
		// stays off.
		Assert.False(Get<Renderer>("NewHighScore").enabled);
		Do(Click(3.71f, -3), "wait 2");
		Assert.Equal("HIGHSCORE: 1300", Get<TextMesh>("HighScore").text);

		// Restarting without deleting the file shows that the score survived in the saved
		// preferences.
		Start(false);
		Do("wait 5");
		Assert.Equal("HIGHSCORE: 1300", Get<TextMesh>("HighScore").text);
	}

	[Fact]
	public void EscapeOrALeftSwipeLeavesAGameOnlyWhileCoinsAreInPlay()
	{
		StartGame();
		Do(Click(-3, 4), "escape", "wait 1.1");
		Assert.NotNull(GameObject.Find("Logo"));

		// A swipe of -10 is too short to leave the game, while -40 is enough.
		Do(Click(-3, -2.5f), "wait 2", "swipe -10", "wait 1.1");
		Assert.NotNull(GameObject.Find("Controls"));
		Do("swipe -40", "wait 1.1");
		Assert.NotNull(GameObject.Find("Logo"));

		Do(Click(-3, -2.5f), "wait 2");
		Flicks(20);
		// Once all 20 coins are spent and 4 s have passed, neither escape nor a long swipe leaves
		// the game.
		Do("wait 4", "escape", "swipe -40", "wait 1.1");
		Assert.NotNull(GameObject.Find("Controls"));
	}

	[Fact]
	public void TheSceneryAnimates()
	{
		Start();
		Do("wait 5");
		HashSet<string> logo = new HashSet<string>();
		for (int i = 0; i < 80; i++)
		{
			Do("wait 0.05");
			logo.Add(Sprite("Logo"));
		}
		// Superset only requires that every frame seen is one of logo0 to logo3, not that all four
		// appear during the 4 s of sampling.
		Assert.Superset(new HashSet<string> { "logo0", "logo1", "logo2", "logo3" }, logo);

		Do(Click(-3, -2.5f), "wait 2");
		string bucket = Sprite("Bucket"), hash = Sprite("Hash");
		Color flashing = Get<TextMesh>("Flashing").color;
		float hashX = GameObject.Find("Hash").transform.position.x;
		Do("wait 0.25");
		Assert.NotEqual(bucket, Sprite("Bucket"));
		// The front bucket frame follows the back one by name, so the two stay in step.
		Assert.Equal(Sprite("Bucket").Replace("bucket", "bucketfront"), Sprite("Bucket2"));
		Assert.NotEqual(hash, Sprite("Hash"));
		Assert.NotEqual(flashing, Get<TextMesh>("Flashing").color);
		Assert.True(GameObject.Find("Hash").transform.position.x > hashX);
	}
}
