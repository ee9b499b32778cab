/*
 * Plays whole scenes frame by frame with xUnit and checks the results. Each test feeds taps, tilt,
 * the back key and forged clock times, advances fixed 1/60 s frames and checks GameManager's
 * statics, PlayerPrefs, what GUI drew and what was logged. xUnit runs the constructor before every
 * test to reset the inputs, saved preferences and GameManager statics that would otherwise outlive
 * a test. The assembly attribute turns off parallel runs because all this state is static.
 */
using System;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays the start's scenes on the stand-in engine, frame by frame.
public class GameTests
{
	const float Step = 1 / 60f;

	public GameTests()
	{
		Scenes.Register();
		Application.platform = RuntimePlatform.Android;
		// GameActivity reads LANG to get the phone's language, so a fixed value keeps results
		// independent of the machine.
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Input.acceleration = new Vector3(0, 0, -1);
		PlayerPrefs.DeleteAll();
		GameManager.m_score = 0;
		GameManager.crazyCount = 0;
		GameManager.isSlowIng = false;
	}

	static GameObject Player { get { return GameObject.FindGameObjectWithTag("Player"); } }

	static void Run(float seconds)
	{
		// Float steps, so Run(0.5f) gives about 30 frames, and rounding can add one more.
		for (float t = 0; t < seconds; t += Step)
			Application.Frame(Step);
	}

	static void Tap(string style)
	{
		// Button returns true only in the frame whose drawn style matches. Frame then clears
		// tapped, so a style that is not drawn does nothing.
		GUI.tapped = style;
		Application.Frame(Step);
	}

	static void Load(string level)
	{
		Application.LoadLevel(level);
		// A zero-second frame runs Update with a deltaTime of 0, then builds the level and sends
		// Awake; Start waits for the next frame.
		Application.Frame(0);
	}

	// From the start screen, as the player does.
	static void Play(string modeButton)
	{
		Load("start");
		Tap(modeButton);
		// If the tap loaded level1, its frame already built the scene; this frame sends the new
		// scripts Start.
		Application.Frame(Step);
	}

	// Tilts the player out of the circle once it has calibrated, and waits out its death.
	static void Die()
	{
		Run(0.3f);
		Input.acceleration = new Vector3(0.5f, 0, -0.85f);
		Run(3.6f);
	}

	// Once the player has calibrated, sets its clock back.
	static void ClockGone(int seconds)
	{
		Run(0.2f);
		// Uses reflection to move the private startTime back, so the next frame sees that much
		// play without running it.
		typeof(MyPlayer).GetField("startTime", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(MyPlayer.Instance, DateTime.Now.AddSeconds(-seconds));
		Application.Frame(Step);
	}

	static string Log(Action play)
	{
		// Debug.Log writes to Console, so swapping Console.Out captures every log line. The
		// finally block restores it even when play throws.
		TextWriter console = Console.Out;
		StringWriter log = new StringWriter();
		Console.SetOut(log);
		try
		{
			play();
		}
		finally
		{
			Console.SetOut(console);
		}
		return log.ToString();
	}

	[Fact]
	public void StartScreenTakesTheLanguageSignsInAndLoadsEitherMode()
	{
		// Cleared so the check below passes only if loading the start scene activated a platform
		// that signed in. Of the clients shown, only AndroidClient answers true.
		Social.Active = null;
		Environment.SetEnvironmentVariable("LANG", "zh_CN.UTF-8");
		Load("start");
		// "zh_CN.UTF-8" gives "zh", because GameActivity keeps the text before the first
		// underscore or dot.
		Assert.Equal("zh", GameManager.mobileLanguage);
		Assert.True(Social.localUser.authenticated);
		Environment.SetEnvironmentVariable("LANG", "en_US.UTF-8");
		Play("limitmode_en");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(GameManager.GameMode.Limit, GameManager.gameMode);
		Play("crazymode_en");
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(GameManager.GameMode.Crazy, GameManager.gameMode);
	}

	[Fact]
	public void LimitModeScoresRocketsThatPassAndEndsWhenThePlayerIsPushedOut()
	{
		GameManager.m_score = 50;
		string log = Log(() => Play("limitmode_en"));
		Assert.Contains("InMobi: banner PHONE_SMART_BANNER shown", log);
		Assert.Equal(GameState.GAMEISRUNNING, GameManager.gameState);
		Assert.Equal(0, GameManager.m_score);
		// Instantiate copies the tag, so this finds the first rocket an enemy fires.
		while (GameObject.FindGameObjectWithTag("rocket") == null)
			Application.Frame(Step);
		Application.Frame(Step);
		Player.transform.position = new Vector3(0, 1, 0);
		Run(0.5f);
		Assert.Equal(10, GameManager.m_score);
		Input.acceleration = new Vector3(0.5f, 0, -0.85f);
		Run(1);
		// Kill removes the player from the scene list that the tag search scans, so null means it
		// was destroyed.
		Assert.Null(Player);
		Assert.Equal(GameState.GAMEISRUNNING, GameManager.gameState);
		Run(3);
		Assert.Equal(GameState.GAMEISOVER, GameManager.gameState);
		Assert.Contains("texture gameOverWindowBG_en", GUI.drawn);
	}

	[Fact]
	public void CrazyModeShowsEachRoundAndScoresTheEndOfIt()
	{
		Play("crazymode_en");
		// The round banner holds the game stopped for between 2.9 and 3.1 seconds.
		Run(2.9f);
		Assert.Equal(GameState.GAMEONSTOP, GameManager.gameState);
		Run(0.2f);
		Assert.Equal(GameState.GAMEISRUNNING, GameManager.gameState);
		Tap("timer");
		ClockGone(30);
		Assert.Equal(100, GameManager.m_score);
		Assert.Equal(1, GameManager.crazyCount);
		Run(0.1f);
		Assert.Equal(GameState.GAMEONSTOP, GameManager.gameState);
		Assert.Equal(27, GameManager.Instance.now_speed);
	}

	[Fact]
	public void BackKeyPausesAndPauseWindowResumesGoesHomeOrQuits()
	{
		// hasQuit is static, the constructor leaves it alone, and this test sets it, so it is
		// cleared first.
		Application.hasQuit = false;
		Play("limitmode_en");
		ClockGone(25);
		// The key counts as down for one frame only; Frame resets it to None.
		Input.keyDown = KeyCode.Escape;
		Application.Frame(Step);
		Assert.Equal(GameState.GAMEONPAUSE, GameManager.gameState);
		// With timeScale at 0, every deltaTime is 0, so game time stops while paused.
		Assert.Equal(0, Time.timeScale);
		Tap("contiune_en");
		Assert.Equal(GameState.GAMEISRUNNING, GameManager.gameState);
		Assert.Equal(1, Time.timeScale);
		Application.Frame(Step);
		// This is the same 14 as after 25 seconds unpaused, so the paused frames did not change
		// the speed.
		Assert.Equal(14, GameManager.Instance.now_speed);
		Input.keyDown = KeyCode.Escape;
		Application.Frame(Step);
		Tap("backhome_en");
		Assert.Equal("start", Application.loadedLevelName);
		Play("limitmode_en");
		Input.keyDown = KeyCode.Escape;
		// This back press pauses the game; the next one, pressed while paused, quits instead of
		// resuming.
		Application.Frame(Step);
		Assert.False(Application.hasQuit);
		string log = Log(() => { Input.keyDown = KeyCode.Escape; Application.Frame(Step); });
		Assert.True(Application.hasQuit);
		Assert.Contains("TalkingData: session stopped", log);
	}

	[Fact]
	public void HourglassSlowsTheRocketsOrOpensTheShopWhenNoneIsLeft()
	{
		Play("limitmode_en");
		Run(0.3f);
		Tap("timer");
		// The hourglass count is saved in the same frame it is spent. The speed of 10 early in the
		// run drops to a third.
		Assert.Equal(4, GameManager.myTimerCount);
		Assert.Equal(4, PlayerPrefs.GetInt("myTimerCount", -1));
		Assert.Equal(10 / 3f, GameManager.Instance.now_speed);
		PlayerPrefs.SetInt("myTimerCount", 0);
		// isSlowIng is static and would carry the first slow-down into the new scene.
		GameManager.isSlowIng = false;
		Play("limitmode_en");
		Tap("timer");
		Application.Frame(Step);
		Assert.Equal(GameState.GAMEONPAUSE, GameManager.gameState);
		Assert.Contains("button buttonok_en", GUI.drawn);
	}

	[Fact]
	public void ShopEndsUnpaidThroughTheStoreAndAddsWhatIsPaid()
	{
		GameManager.myTimerCount = 3;
		Load("start");
		Tap("shopping_en");
		Application.Frame(Step);
		// GameActivity answers every purchase with BILLING_UNAVAILABLE, which is logged as
		// iap_error.
		string log = Log(() => Tap("buttonok_en"));
		Assert.Contains("TalkingData: event iap_error", log);
		Assert.Equal(3, GameManager.myTimerCount);
		Tap("shopping_en");
		Application.Frame(Step);
		// Delivers a paid result the way the activity does, by a message to the gameName object: 3
		// + 50 = 53.
		GameObject.Find(GameManager.gameName).SendMessage("IOSIAPCallback", "hourglass50");
		Assert.Equal(53, GameManager.myTimerCount);
		Assert.Equal(53, PlayerPrefs.GetInt("myTimerCount", -1));
	}

	[Fact]
	public void GameOverReportsTheScoreShowsTheLeaderboardAndTriesAgain()
	{
		Play("limitmode_en");
		GameManager.m_score = 30;
		Die();
		Assert.Contains("AndroidClient: leaderboard YOUR_LEADERBOARD_ID, best 30", Log(() => Tap("rank_en")));
		Tap("trayagain_en");
		Application.Frame(Step);
		Assert.Equal("level1", Application.loadedLevelName);
		Assert.Equal(GameState.GAMEISRUNNING, GameManager.gameState);
		Assert.Equal(0, GameManager.m_score);
		// Splitting on "submitted" gives 2 pieces only if exactly one score was sent.
		// ClockGone(59) plus 0.5 seconds carries the run to success.
		string[] runs = Log(() => { ClockGone(59); Run(0.5f); }).Split("submitted");
		Assert.Equal(GameState.GAMEISSUCCESS, GameManager.gameState);
		Assert.Equal(2, runs.Length);
	}

	[Fact]
	public void RatePromptComesOnceAtTwoHundredPoints()
	{
		Play("limitmode_en");
		GameManager.m_score = 200;
		Assert.Contains("Store: opens", Log(Die));
		Assert.Equal(200, GameManager.m_score);
		// RateStatu set to 1 is what keeps the prompt from coming back in the second run.
		Assert.Equal(1, PlayerPrefs.GetInt("RateStatu", 0));
		Play("limitmode_en");
		GameManager.m_score = 200;
		Assert.DoesNotContain("Store: opens", Log(Die));
	}

	[Fact]
	public void RocketsFollowTheClockAndATimerSlowsThemToAThird()
	{
		Play("limitmode_en");
		ClockGone(25);
		// The speed follows play time, not frame count, so one frame after the clock jump it is
		// already 14.
		Assert.Equal(14, GameManager.Instance.now_speed);
		Tap("timer");
		Application.Frame(Step);
		Assert.Equal(14 / 3f, GameManager.Instance.now_speed);
	}

	[Fact]
	public void PlayerRestsAtItsCalibratedTiltIsPushedAwayFromARocketAndFollowsFurtherTilt()
	{
		Input.acceleration = new Vector3(0.3f, 0, -0.95f);
		Play("limitmode_en");
		Run(0.3f);
		Assert.Equal(0, Player.transform.position.x);
		// A clone 0.35 from the player overlaps it, since the radii add to 0.3 + 0.1 = 0.4.
		// Instantiate copies the radius, so the next frame's Collider.Touch sends OnTriggerEnter
		// to both.
		UnityEngine.Object.Instantiate(GameObject.Find("enemy0").GetComponent<EnemyBall>().m_ballrocket, new Vector3(0.35f, 0, 0), new Quaternion());
		Application.Frame(Step);
		Application.Frame(Step);
		float first = Player.transform.position.x;
		Application.Frame(Step);
		float second = Player.transform.position.x - first;
		// Pushed toward negative x, and the second step is smaller than the first, so the push is
		// slowing.
		Assert.True(first < 0 && second < 0 && second > first);
		Run(0.9f);
		float rest = Player.transform.position.x;
		Application.Frame(Step);
		// No change over a frame, so the push has died out within about a second.
		Assert.Equal(rest, Player.transform.position.x);
		Input.acceleration = new Vector3(0.4f, 0, -0.9f);
		Run(0.2f);
		Assert.True(Player.transform.position.x > rest);
	}

	[Fact]
	public void EnemyFiresFasterEachCrazyRoundAndThreeTimesSlowerInSlowMotion()
	{
		Play("limitmode_en");
		GameManager.crazyCount = 5;
		EnemyBall enemy = GameObject.Find("enemy0").GetComponent<EnemyBall>();
		// tFireTimer is private, so reflection reads it.
		FieldInfo countdown = typeof(EnemyBall).GetField("tFireTimer", BindingFlags.NonPublic | BindingFlags.Instance);
		Run(2.05f);
		// Scenes gives enemy0 an mFireTimer of 2 + 0 × 0.5 = 2; 2.05 seconds later the countdown
		// sits between 1.4 and 1.5.
		Assert.InRange((float)countdown.GetValue(enemy), 1.4f, 1.5f);
		Tap("timer");
		Run(1.5f);
		Assert.InRange((float)countdown.GetValue(enemy), 4.3f, 4.5f);
	}

	[Fact]
	public void EditorGetsNoSignIn()
	{
		// Only the platform changes; the constructor sets Android again for the next test.
		Application.platform = RuntimePlatform.WindowsEditor;
		UnityAndroidKit.Init();
		Assert.False(Social.localUser.authenticated);
	}
}
