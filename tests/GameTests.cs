/*
 * Drives the game through the host's text commands and screen dump, and checks the results in
 * scene objects, labels, sprite names and PlayerPrefs. The constructor wipes the engine and
 * PlayerPrefs before each test. Launch then simulates a restart that keeps only saved preferences.
 * Do runs commands in order and returns the screen after the last one. Frame sets raw mouse and
 * touch input for a single frame. Parallel runs are off because the engine, PlayerPrefs, Program
 * and AudioManager all hold static state that every test reuses.
 */
using System;
using System.Linq;
using System.Reflection;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each job through the host's own scenes and commands, with frames run unpaced.</summary>
public class GameTests
{
	/// <summary>
	/// The shop's characters in display order; Shop() reads each one's image sprite name in this
	/// order, so every expected array lines up with these five.
	/// </summary>
	static readonly string[] characters = { "Jack", "Rock", "Alien", "Santa", "Sir" };

	/// <summary>
	/// xUnit makes a new instance for each test, so this runs before each one: no scene objects, no
	/// saved values, and frames that run without real-time pacing.
	/// </summary>
	public GameTests()
	{
		Engine.Reset();
		PlayerPrefs.DeleteAll();
		Program.paced = false;
	}

	/// <summary>A new start of the program: only what PlayerPrefs saved is left of the last one.</summary>
	static void Launch(string scene = "Menu")
	{
		Engine.Reset();
		// The audio manager keeps its started flag and source in private static fields that
		// outlive the scene objects. Resetting them to false and null makes it create its music
		// again, as a new process would.
		typeof(AudioManager).GetField("AudioBegin", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, false);
		typeof(AudioManager).GetField("audioSource", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		Program.Start(scene);
	}

	/// <summary>
	/// With no commands this just returns the current screen.
	/// </summary>
	static string Do(params string[] commands)
	{
		foreach (string command in commands) Program.Run(command);
		return Program.Screen();
	}

	/// <summary>
	/// Find returns null for a missing object, so Label and Art fail with an exception instead of a
	/// wrong value.
	/// </summary>
	static string Label(string name) => GameObject.Find(name).GetComponent<Text>().text;
	static string Art(string name) => GameObject.Find(name).GetComponent<Image>().sprite.name;
	static string[] Shop() => characters.Select(Art).ToArray();
	/// <summary>
	/// Matches by prefix, so CityMap's renamed grounds and any numbered obstacles are still
	/// counted.
	/// </summary>
	static Transform[] Named(string prefix) => UnityEngine.Object.FindObjectsOfType<Transform>().Where(t => t.name.StartsWith(prefix)).ToArray();
	static float PlayerZ => GameObject.Find("Player").transform.position.z;

	static void Frame(bool mouseHeld, float x, float y, TouchPhase? touch = null)
	{
		Input.mouseHeld = mouseHeld;
		Input.mousePosition = new Vector3(x, y, 0);
		// Passing a touch phase adds exactly one touch at the same point as the mouse; null means
		// no touches this frame.
		Input.touches = touch == null ? new Touch[0] : new[] { new Touch { phase = touch.Value, position = new Vector2(x, y) } };
		Engine.Frame();
	}

	[Theory]
	[InlineData(4, "Office")]
	[InlineData(0, "SampleScene")]
	public void Menu_ShowsTheHighScoreAndPlayLoadsTheShopsChoice(int choice, string map)
	{
		// Choice1 holds the shop's selected character, which decides the map Play loads: 4 gives
		// Office, 0 gives SampleScene.
		PlayerPrefs.SetInt("HighScore", 42);
		PlayerPrefs.SetInt("Choice1", choice);
		Launch();
		Assert.Equal("42", Label("HighScore"));
		// The screen text starts with the active scene's name and a newline.
		Assert.StartsWith(map + "\n", Do("tap Play"));
	}

	[Fact]
	public void Menu_ShowsZeroWithoutAHighScoreAndDuoLoadsDuo()
	{
		Launch();
		Assert.Equal("0", Label("HighScore"));
		Do("tap Duo");
		Assert.Equal("Duo", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Shop_BuysSelectsAndRemembersACharacter()
	{
		PlayerPrefs.SetInt("ScoreToMoney", 30);
		Launch();
		Assert.Null(GameObject.Find("Wallet"));
		Do("tap Shop");
		Assert.Equal("30", Label("Wallet"));
		// With 30 coins the affordable characters show Buy and the rest show locked; Jack starts
		// selected.
		Assert.Equal(new[] { "SelectedChoice", "locked", "Buy", "Buy", "locked" }, Shop());
		Do("tap Alien");
		// Alien costs 20, so the wallet drops from 30 to 10. Santa, also 20, turns locked.
		Assert.Equal("10", Label("Wallet"));
		Assert.Equal("owned", Label("AlienPrice"));
		Assert.Equal(new[] { "Buy", "locked", "SelectedChoice", "locked", "locked" }, Shop());
		Assert.Equal(10, PlayerPrefs.GetInt("ScoreToMoney"));
		Do("tap CloseShop");
		Assert.Null(GameObject.Find("Wallet"));

		Launch();
		Do("tap Shop");
		Assert.Equal(new[] { "Buy", "locked", "SelectedChoice", "locked", "locked" }, Shop());
		Assert.Equal("owned", Label("AlienPrice"));
		// The purchase survives the restart through PlayerPrefs, and Alien's map is CityMap.
		Assert.Equal("20", Label("SantaPrice"));
		Do("tap Play");
		Assert.Equal("CityMap", SceneManager.GetActiveScene().name);
	}

	[Fact]
	public void Shop_ChargesOnlyTheFirstPickAndOnlyWhatTheWalletHolds()
	{
		PlayerPrefs.SetInt("ScoreToMoney", 1250);
		Launch();
		// Rock costs the whole 1250, leaving 0.
		Do("tap Shop", "tap Rock");
		Assert.Equal("0", Label("Wallet"));
		Assert.Equal(new[] { "Buy", "SelectedChoice", "locked", "locked", "locked" }, Shop());
		Do("tap Alien");
		Assert.Equal(2, PlayerPrefs.GetInt("Choice1"));
		// An unaffordable pick changes neither the choice nor ownership.
		Assert.Equal(0, PlayerPrefs.GetInt("AlienOwned2"));
		Do("tap Jack");
		Assert.Equal(new[] { "SelectedChoice", "Buy", "locked", "locked", "locked" }, Shop());
		Assert.Equal("owned", Label("RockPrice"));
		Do("tap Rock");
		Assert.Equal(2, PlayerPrefs.GetInt("Choice1"));
		// Picking an owned character again selects it without a second charge: the wallet stays 0.
		Assert.Equal(0, PlayerPrefs.GetInt("ScoreToMoney"));
	}

	[Fact]
	public void IconPreview_ShowsOneImagePerCharacterSprite()
	{
		Launch();
		Do("tap Shop");
		// Five icons, one per character sprite in shop order, and no sixth.
		Assert.Equal(characters, Enumerable.Range(0, 5).Select(i => Art("icon" + i)));
		Assert.Null(GameObject.Find("icon5"));
	}

	[Fact]
	public void RewardedVideo_YesAdds20CoinsAndLocksTheButtonFor6Seconds()
	{
		Launch();
		Do("tap Shop", "tap Ad");
		Assert.NotNull(GameObject.Find("AreYouSure"));
		// No closes the confirmation without a reward.
		Do("tap No");
		Assert.Null(GameObject.Find("AreYouSure"));
		Do("tap Ad", "tap Yes");
		Assert.Null(GameObject.Find("AreYouSure"));
		Assert.Equal("20", Label("Wallet"));
		Assert.Equal(20, PlayerPrefs.GetInt("ScoreToMoney"));
		Assert.Equal("Buy", Art("Alien"));
		// Right after a reward the Ad button is locked and opens no dialog.
		Assert.Contains("[Ad] locked (locked)", Do("tap Ad"));
		Assert.Null(GameObject.Find("AreYouSure"));
		// The unlock time is saved as a date string about six seconds ahead; the 4-to-6 window
		// allows for time spent running the test.
		Assert.InRange((Convert.ToDateTime(PlayerPrefs.GetString("plus121")) - DateTime.Now).TotalSeconds, 4, 6);
	}

	[Fact]
	public void SoundAndMusic_ToggleAndSurviveARestart()
	{
		Launch();
		AudioSource music = UnityEngine.Object.FindObjectsOfType<AudioSource>().Single();
		Assert.True(music.isPlaying);
		Assert.Contains(music.clip.name, new[] { "first", "second" });
		Assert.Contains("playing: " + music.clip.name, Do("tap Play"));
		// The toggles live on the menu, so the test leaves the map first.
		Do("back", "tap Menu", "tap Sound", "tap Music");
		Assert.False(music.isPlaying);
		Assert.Equal("isOf", Art("Sound"));
		Assert.Equal("mIsOf", Art("Music"));

		Launch();
		// Off settings load from PlayerPrefs, so the relaunched menu plays nothing.
		Assert.DoesNotContain("playing:", Program.Screen());
		Assert.Equal("isOf", Art("Sound"));
		Assert.Equal("mIsOf", Art("Music"));
		Assert.Contains("playing: ", Do("tap Sound", "tap Music"));
		Assert.Equal("isOn", Art("Sound"));
		Assert.Equal("mIsOn", Art("Music"));
		Do("tap Sound", "tap Play", "back", "tap Menu", "tap Play");
		// Repeated scene loads must not leave a second audio manager.
		Assert.Single(UnityEngine.Object.FindObjectsOfType<AudioManager>());
	}

	[Fact]
	public void BackButton_FreezesThenStaysRestartsGoesToTheMenuOrQuits()
	{
		Launch("SampleScene");
		// back pauses the run and opens the quit panel.
		Assert.StartsWith("SampleScene (paused)", Do("wait 1", "back"));
		float z = PlayerZ;
		Do("wait 1");
		// While paused, the player does not move.
		Assert.Equal(z, PlayerZ);
		Do("tap Stay", "wait 1");
		// Stay resumes; one second then covers 10 to 20 units.
		Assert.InRange(PlayerZ, z + 10, z + 20);
		Assert.Null(GameObject.Find("QuitPanel"));
		Do("back", "tap Restart");
		// Restart reloads the map with the player back near the start.
		Assert.InRange(PlayerZ, 0, 0.5f);
		Assert.Equal("Menu\n", Do("back", "tap Menu")[..5]);
		// Going to the menu restores normal time after the pause.
		Assert.Equal(1, Time.timeScale);
		Do("back", "tap Quit");
		Assert.True(Application.quitRequested);
	}

	[Theory]
	[InlineData("SampleScene", 0)]
	[InlineData("CityMap", -2)]
	public void Map_LaysSixGroundsAndObstaclesAheadAndScoresTheDistance(string map, float height)
	{
		Launch(map);
		Transform[] grounds = Named("Ground");
		// Six grounds 120 units apart. CityMap lowers them to -2 and gives them names other than
		// Ground.
		Assert.Equal(new float[] { 0, 120, 240, 360, 480, 600 }, grounds.Select(g => g.position.z));
		Assert.All(grounds, g => Assert.Equal(height, g.position.y));
		Assert.Equal(map == "CityMap", grounds.All(g => g.name != "Ground"));
		Transform[] obstacles = Named("Obstacle");
		Assert.Equal(new float[] { 100, 200, 300, 400, 500, 600 }, obstacles.Select(o => o.position.z));
		// Each obstacle has a collectable child placed 50 units before it.
		Assert.All(obstacles, o => Assert.Equal(o.position.z - 50, FindObjectRecursive.FindChild("Collectable", o.gameObject).transform.position.z));
		Do("wait 1.5");
		// The score is the player's distance truncated to a whole number.
		Assert.Equal(((int)PlayerZ).ToString(), Label("Score"));
	}

	[Theory]
	[InlineData("left", "(0.0, 90.0, 0.0)")]
	[InlineData("right", "(0.0, 270.0, 0.0)")]
	[InlineData("up", "(90.0, 0.0, 0.0)")]
	[InlineData("down", "(270.0, 0.0, 0.0)")]
	public void Swipe_RollsThePlayerAQuarterTurn(string direction, string rotation)
	{
		Launch("SampleScene");
		// Each swipe direction gives its own quarter turn about one axis, shown as Euler angles in
		// the screen text.
		Assert.Contains("rotation " + rotation, Do("swipe " + direction, "wait 0.5"));
		Assert.Equal("Player", GameObject.Find("Player").GetComponent<Swipe>().HitName);
	}

	[Fact]
	public void Swipe_NeedsMoreThan5PixelsGivesOneRollAPressAndNamesOnlyThePlayer()
	{
		Launch("SampleScene");
		Swipe swipe = GameObject.Find("Player").GetComponent<Swipe>();
		Frame(true, 250, 300);
		Assert.Null(swipe.HitName);
		// A move of (3, 4) is exactly 5 pixels, not more, so it gives no roll.
		Frame(true, 253, 304);
		Frame(false, 253, 304);
		Frame(false, 400, 300, TouchPhase.Began);
		Frame(false, 300, 300, TouchPhase.Moved);
		Frame(false, 400, 100, TouchPhase.Moved);
		Frame(false, 400, 100, TouchPhase.Ended);
		// The touch moves give a single left roll, and the mouse presses do not add another.
		Assert.Contains("rotation (0.0, 90.0, 0.0)", Do("wait 0.5"));
		Assert.Null(swipe.HitName);
	}

	[Fact]
	public void Run_PicksUpTheCoinThenCrashesCountsDownAndStartsAgain()
	{
		PlayerPrefs.SetInt("ScoreToMoney", 5);
		Launch("SampleScene");
		Do("wait 1");
		// About 16 to 17.5 units in the first second.
		Assert.InRange(PlayerZ, 16, 17.5f);
		Do("wait 3");
		Assert.Equal("1", Label("Coins"));
		// The coin adds 1 to the saved wallet, from 5 to 6.
		Assert.Equal(6, PlayerPrefs.GetInt("ScoreToMoney"));
		Assert.Equal(5, Named("Collectable").Length);
		Do("wait 3");
		Assert.Equal(0, Time.timeScale);
		// The crash removes the obstacle that was hit.
		Assert.Equal(5, Named("Obstacle").Length);
		Assert.Equal("1", Label("PanelCoins"));
		Assert.Equal(PlayerPrefs.GetInt("HighScore").ToString(), Label("PanelScore"));
		Assert.InRange(PlayerPrefs.GetInt("HighScore"), 95, 100);
		// The countdown starts at 5 and keeps running while the time scale is 0: 5 becomes 2 after
		// three seconds.
		Assert.Equal("5", Label("Counter"));
		Do("wait 3");
		Assert.Equal("2", Label("Counter"));
		Do("wait 3");
		Assert.Equal(1, Time.timeScale);
		Assert.Equal("0", Label("Coins"));
		// When the count ends the run restarts, with coins reset and all six obstacles back.
		Assert.Equal(6, Named("Obstacle").Length);
	}

	[Fact]
	public void Crash_KeepsABetterHighScoreAndHoldsTheCountWhilePaused()
	{
		PlayerPrefs.SetInt("HighScore", 1000);
		Launch("SampleScene");
		Do("wait 7");
		Assert.Equal(1000, PlayerPrefs.GetInt("HighScore"));
		// Setting pause holds the countdown at 5.
		GameObject.Find("scripts").GetComponent<DoubleCoinsOneLifeAd>().pause = true;
		Do("wait 3");
		Assert.Equal("5", Label("Counter"));
	}

	[Fact]
	public void Duo_TheFirstToReachTheFinishIsHiddenAndTheGameFreezes()
	{
		Launch("Duo");
		Do("wait 4");
		// The finisher is hidden, and time stops with a game over label.
		Assert.Null(GameObject.Find("Player1"));
		Assert.NotNull(GameObject.Find("Player2"));
		Assert.Equal(0, Time.timeScale);
		Assert.Equal("game over", Label("GameOver"));
	}

	[Fact]
	public void Scenery_MeteorsAndIslandsFlyInAndSpin()
	{
		Launch("SampleScene");
		Do("wait 1.1");
		Transform[] meteors = UnityEngine.Object.FindObjectsOfType<MeteorMovement>().Select(m => m.transform).ToArray();
		Assert.Equal(3, meteors.Length);
		// Three meteors spread across x, the first to the left and the third to the right.
		Assert.True(meteors[0].position.x < 0 && meteors[2].position.x > 0);
		Transform island = UnityEngine.Object.FindObjectsOfType<islandMovenet>().Single().transform;
		Assert.All(meteors.Append(island), t => Assert.InRange(t.position.z, 100, 239.5f));
		Assert.All(meteors.Append(island).Append(Named("Collectable")[0]), t => Assert.NotEqual(Quaternion.identity, t.rotation));

		Launch();
		Do("wait 1");
		// The menu's Cube spins as well.
		Assert.NotEqual(Quaternion.identity, GameObject.Find("Cube").transform.rotation);
	}
}
