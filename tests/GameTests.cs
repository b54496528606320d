/*
 * xUnit tests that drive the host through its commands, and the game's scripts through direct
 * calls, then check the console output, the scene name and the label texts. The constructor puts
 * all static state back so that each test begins like a fresh launch. Tests share these statics
 * and the Console, so parallel runs are turned off. Log captures what one action prints, Run feeds
 * host commands, and Shown picks out which ad network printed a shown line.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	StringWriter output = new StringWriter();

	static Dictionary<FieldInfo, object> initial;

	// Each test starts as a fresh launch: every static field of the game, the stand-ins and the host
	// gets back its first value, or a new object of that value's type.
	public GameTests()
	{
		// The snapshot is taken once, when the first test is built. Const and readonly fields are
		// skipped. Open generic types are skipped because their static fields cannot be read
		// without type arguments.
		initial = initial ?? typeof(AdsManager).Assembly.GetTypes().Concat(typeof(Host).Assembly.GetTypes())
			.Where(type => !type.ContainsGenericParameters)
			.SelectMany(type => type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
			.Where(field => !field.IsLiteral && !field.IsInitOnly)
			.ToDictionary(field => field, field => field.GetValue(null));
		foreach (KeyValuePair<FieldInfo, object> field in initial)
		{
			object value = field.Value;
			// Lists, dictionaries and singletons get a new empty object of the same type, so
			// GameObject.live and Host.texts start empty. Event backing fields that began null go
			// back to null, which drops the handlers added by earlier Boot calls.
			field.Key.SetValue(null, value == null || value is string || value.GetType().IsValueType ? value : Activator.CreateInstance(value.GetType()));
		}
		// Debug.Log and Host.Print write to the Console, so their lines land in this test's
		// writer.
		Console.SetOut(output);
	}

	string Log(Action act)
	{
		// The writer is cleared first so that the returned text holds only this action's output.
		output.GetStringBuilder().Clear();
		act();
		return output.ToString();
	}

	string Run(params string[] commands)
	{
		return Log(() => Array.ForEach(commands, Host.Run));
	}

	string[] Texts()
	{
		return Host.texts.Select(t => t.text).ToArray();
	}

	string Shown(Action act)
	{
		// Takes the first matching line: "Unity Ads video shown" gives "Unity Ads" and "ironSource
		// interstitial shown" gives "ironSource". If nothing was shown, the result is "".
		return Regex.Match(Log(act), "^(.+) (interstitial|video) shown", RegexOptions.Multiline).Groups[1].Value;
	}

	[Fact]
	public void MainMenuClearsTheSelectionPlaysOnceAndQuits()
	{
		Assert.Contains("Auto Authorize failed!", Log(Host.Boot));
		Assert.False(PlayGamesPlatform.Instance.IsAuthenticated());
		Assert.Equal(new[] { "Play", "Multiplayer", "Shop", "Options" }, Texts());
		LevelLoader.instance.multiplayerMode = true;
		LevelLoader.instance.quizType = QUIZ_TYPE.LOGO_QUIZ;
		LevelLoader.instance.level = 3;
		LevelLoader.instance.logo = 7;
		Run("load Main");
		Assert.Equal((false, QUIZ_TYPE.NONE, 0, 0), (LevelLoader.instance.multiplayerMode, LevelLoader.instance.quizType, LevelLoader.instance.level, LevelLoader.instance.logo));

		// Both clicks happen in one frame, with no Frame between them; the assertions expect only
		// the first one to take effect.
		PlayerLoop.Click("PlayButtonClick");
		PlayerLoop.Click("OptionsButtonClick");
		Run("wait 0.1");
		Assert.Equal("Levels", Host.scene);
		Assert.Equal(QUIZ_TYPE.LOGO_QUIZ, LevelLoader.instance.quizType);

		Run("load Main");
		Assert.Contains("Application.Quit", Run("key Escape"));
	}

	[Fact]
	public void OptionsTogglesSoundAndVibrateOncePerSecond()
	{
		Host.Boot();
		Run("click OptionsButtonClick");
		Assert.Equal(new[] { "Options", "Sound: Off", "Vibrate: Off" }, Texts());
		Assert.Contains("AudioSource.Play", Run("click SoundButtonClick"));
		Assert.Equal(1, PlayerPrefs.GetInt(Language.stringSoundOn, 0));
		// This click comes within a second of the sound toggle, and the texts checked next show
		// that it was ignored.
		Run("click VibrateButtonClick");
		Assert.Equal(new[] { "Options", "Sound: On", "Vibrate: Off" }, Texts());

		string log = Run("wait 1", "click VibrateButtonClick");
		Assert.Equal(new[] { "Options", "Sound: On", "Vibrate: On" }, Texts());
		Assert.Contains("AudioSource.Play", log);
		Assert.Contains("Handheld.Vibrate", log);

		log = Run("wait 1", "click SoundButtonClick", "wait 1", "click VibrateButtonClick");
		Assert.Equal(new[] { "Options", "Sound: Off", "Vibrate: Off" }, Texts());
		// The default of 1 in these lookups shows that both keys are stored as 0, not deleted.
		Assert.Equal((0, 0), (PlayerPrefs.GetInt(Language.stringSoundOn, 1), PlayerPrefs.GetInt(Language.stringVibrateOn, 1)));
		Assert.DoesNotContain("AudioSource.Play", log);
		Assert.DoesNotContain("Handheld.Vibrate", log);

		Run("wait 1", "click BackButtonClick");
		Assert.Equal("Main", Host.scene);
	}

	[Fact]
	public void OptionsShowsTheLeaderboardAndRatesAfterHalfASecond()
	{
		Host.Boot();
		Run("click OptionsButtonClick");
		// Nothing is expected during the click's frame and the next 0.3 s; the following 0.2 s
		// must print the leaderboard.
		Assert.DoesNotContain("Leaderboard", Run("click LeaderboardButtonClick", "wait 0.3"));
		Assert.Contains("Leaderboard YOUR_LEADERBOARD_ID", Run("wait 0.2"));
		// On PlayGamesPlatform, only an interactive Authenticate signs the player in.
		Assert.True(PlayGamesPlatform.Instance.IsAuthenticated());

		Run("wait 1");
		Assert.DoesNotContain("OpenURL", Run("click RateButtonClick", "wait 0.3"));
		Assert.Contains("Application.OpenURL: " + Configure.instance.googleStoreAppID, Run("wait 0.2"));
	}

	[Fact]
	public void LogoScreenSetsTheBannerOnTallScreensOnly()
	{
		Host.Boot();
		Screen.width = 1000;
		Screen.height = 1600;
		Assert.Contains("AdMob banner shown", Run("load Logo"));
		Configure.instance.showBannerOnLogoScene = false;
		// With the Logo-scene banner switched off, a tall screen hides the banner instead of
		// showing it.
		Assert.Contains("AdMob banner hidden", Run("load Logo"));
		// At 1600/1000 the ratio is 1.6, and a banner line is expected; at 1500/1000 it is 1.5,
		// and no banner line is expected at all.
		Screen.height = 1500;
		Assert.DoesNotContain("banner", Run("load Logo"));

		Run("click BackButtonClick");
		// Build knows no scene named Level, so that scene holds only an empty controller object.
		Assert.Equal("Level", Host.scene);
	}

	[Fact]
	public void LeaderboardDropsScoresWhileSignedOut()
	{
		// This score is reported before any sign-in, so ReportScore drops it; after that, 42 is
		// kept as the best score even though 50 is higher.
		LeaderboardController.ReportScore(50);
		MultiplayerPlatform.Instance.Authenticate(success => Assert.True(success), false);
		LeaderboardController.ReportScore(42);
		Assert.Contains("best score 42", Log(LeaderboardController.Show));
	}

	[Fact]
	public void InterstitialRotationPicksTheListedNetworks()
	{
		Host.Boot();
		new GameObject("Game").AddComponent<AdsManager>();
		Run("wait 0.5");
		// Each of the 15 calls is a click followed by a 0.5 s wait; an empty entry means that call
		// printed no shown line.
		string[] picks = Enumerable.Range(1, 15).Select(call => Shown(() => Run("click GoogleShowInterstitial", "wait 0.5"))).ToArray();
		Assert.Equal(new[] { "", "", "AdMob", "", "ironSource", "AdMob", "Chartboost", "", "AdMob", "ironSource", "MobFox", "AdMob", "Unity Ads", "Chartboost", "AdMob" }, picks);
	}

	[Fact]
	public void BeforeInterstitialsAreRequestedCall15GoesToIronSource()
	{
		// Without Boot no frame runs, so this AdsManager gets Awake and OnEnable from AddComponent
		// but never Start.
		new GameObject("Game").AddComponent<AdsManager>();
		for (int call = 1; call < 15; call++) AdsManager.instance.GoogleShowInterstitial();
		Assert.Equal("ironSource", Shown(AdsManager.instance.GoogleShowInterstitial));
	}

	[Fact]
	public void BannersShowAndHideAndRewardedVideosPayHints()
	{
		Assert.Contains("AdMob banner shown", Log(Host.Boot));
		Assert.Contains("AdMob banner hidden", Run("click GoogleHideBanner"));
		Configure.instance.enableGoogleBanner = false;
		Assert.Contains("MobFox banner shown", Run("click GoogleShowBanner"));
		Assert.Contains("MobFox banner hidden", Run("click GoogleHideBanner"));

		Run("click GetHintsButtonClick", "click WatchRewardedVideo");
		// The Shop's only label should read 5, which is one videoReward added to 0.
		Assert.Equal(new[] { "5" }, Texts());
		// ResetGameData on Main clears all of PlayerPrefs, so the Shop reopens at 0 hints.
		Run("load Main", "click ResetGameData", "load Shop");
		Assert.Equal(new[] { "0" }, Texts());
	}
}
