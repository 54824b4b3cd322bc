/*
 * Runs the built example as a separate dotnet process for each test, writes a script of typed
 * actions to its input and asserts on the text it prints. Play splits that text at each echoed ">
 * ", so every action's output can be picked out by index, and Shows and Count check a single
 * chunk. Tests that start with ToGamePlay have their own first action at index 4, after that
 * prefix's three actions.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

/// <summary>
/// Each test runs the built example as a player does, a new process each, and reads what it writes.
/// </summary>
public class GameTests
{
	/// <summary>
	/// The first 2.1 s passes the splash, which loads Menu between 1.9 and 2.1 s; the second covers
	/// the Environment button's delay before GamePlay.
	/// </summary>
	const string ToGamePlay = "wait 2.1\nclick MainMenuManager MainMenuButton Environment\nwait 2.1\n";

	/// <summary>The output of each typed action: [1] is the first action's, [0] what came before.</summary>
	static string[] Play(string actions)
	{
		// Needs example.dll built into the test's output folder.
		var start = new ProcessStartInfo("dotnet", Path.Combine(AppContext.BaseDirectory, "example.dll"))
		{
			RedirectStandardInput = true,
			RedirectStandardOutput = true,
		};
		using var game = Process.Start(start);
		// Closing the input ends the game's ReadLine loop, so the process exits and ReadToEnd can
		// return.
		game.StandardInput.Write(actions);
		game.StandardInput.Close();
		var output = game.StandardOutput.ReadToEnd();
		game.WaitForExit();
		// The leading "\n" lets an echo at the very start match too. Output "a\n> wait 1\nb" gives
		// ["\na", "wait 1\nb"], so each chunk starts with its action's text.
		return ("\n" + output).Split("\n> ");
	}

	/// <summary>
	/// Matches only a look line that is exactly the name, with no " at" or " fill" suffix; "Admob"
	/// therefore does not match "Admob Instance".
	/// </summary>
	static bool Shows(string look, string name) => (look + "\n").Contains("\n  " + name + "\n");

	/// <summary>
	/// The part is escaped, so it counts literal occurrences.
	/// </summary>
	static int Count(string text, string part) => Regex.Matches(text, Regex.Escape(part)).Count;

	[Fact]
	public void SplashLoadsMenuAfterTwoSeconds()
	{
		// s[2] is the look after 95 frames and s[4] the look after 105.
		var s = Play("wait 1.9\nlook\nwait 0.2\nlook\n");
		Assert.Contains("scene Splash", s[2]);
		Assert.Contains("scene Menu", s[4]);
	}

	[Fact]
	public void AdsStartWithTestIdsAndBannerSettingsChange()
	{
		// s[1] holds the Menu scene's first frames, s[2] the click.
		var s = Play("wait 2.1\nclick AdmobAds_Custom RequestBannerWithCustomSetting MediumRectangle_300x250\n");
		Assert.Contains("MobileAds initialized, app id ca-app-pub-3940256099942544~3347511713", s[1]);
		Assert.Contains("Banner ca-app-pub-3940256099942544/6300978111 shown, 320x50 at Bottom", s[1]);
		Assert.Contains("Banner destroyed\nHandleAdLoaded event received\nBanner ca-app-pub-3940256099942544/6300978111 shown, 300x250 at Top", s[2]);
	}

	[Fact]
	public void BannerButtons()
	{
		// The four clicks are s[4] to s[7].
		var s = Play(ToGamePlay + "click AdmobAdCall HideBannerAd\nclick AdmobAdCall ShowBannerAd\nclick AdmobAdCall DestroyBannerAd\nclick AdmobAdCall LoadBanner\n");
		Assert.Contains("Banner hidden", s[4]);
		Assert.Contains("320x50 at Bottom", s[5]);
		Assert.Contains("Banner destroyed", s[6]);
		Assert.Contains("320x50 at Bottom", s[7]);
	}

	[Fact]
	public void InterstitialShownThenRequestedAgainAndGoBackLoadsMenu()
	{
		// Refill first, so that the fuel lasts while the fresh ad is awaited
		var s = Play(ToGamePlay + "click TimerReduce Refill\nclick AdmobAdCall Btn_Clk\nwait 4.9\nwait 0.2\nclick AdmobAdCall GoBack\nwait 0.1\nlook\n");
		// s[4] is Refill, s[5] Btn_Clk, s[6] and s[7] the two waits, so the fresh load lands
		// between 4.9 and 5.1 s; s[10] is the final look.
		Assert.Contains("Interstitial ca-app-pub-3940256099942544/1033173712 shown", s[5]);
		Assert.DoesNotContain("HandleInterstitialLoaded", s[6]);
		Assert.Contains("HandleInterstitialLoaded", s[7]);
		Assert.Contains("scene Menu", s[10]);
	}

	[Fact]
	public void EnvironmentShowsAdAndLoadingThenGamePlay()
	{
		// s[2] MoreGames, s[3] Environment, then the looks at s[4], s[6] and s[8] around the
		// waits.
		var s = Play("wait 2.1\nclick MainMenuManager MainMenuButton MoreGames\nclick MainMenuManager MainMenuButton Environment\nlook\nwait 1.9\nlook\nwait 0.2\nlook\n");
		Assert.Contains("OpenURL https://play.google.com/store/apps/developer?id=Example+Studio", s[2]);
		Assert.Contains("Interstitial ca-app-pub-3940256099942544/1033173712 shown", s[3]);
		Assert.True(Shows(s[4], "Loading"));
		Assert.Contains("scene Menu", s[6]);
		Assert.Contains("scene GamePlay", s[8]);
	}

	[Fact]
	public void CarSelectionShowsOneCar()
	{
		var s = Play("wait 2.1\nclick CarSelection SelectCar Next\nlook\n");
		Assert.True(Shows(s[3], "PlayerCar1"));
		Assert.False(Shows(s[3], "MainCar"));
	}

	[Fact]
	public void ChosenCarShownInGamePlay()
	{
		// Previous from MainCar wraps to PlayerCar3, and that choice carries into GamePlay.
		var s = Play("wait 2.1\nclick CarSelection SelectCar Previous\nclick MainMenuManager MainMenuButton Environment\nwait 2.1\nlook\n");
		Assert.True(Shows(s[5], "PlayerCar3"));
		Assert.False(Shows(s[5], "MainCar"));
	}

	[Fact]
	public void ExitPopUp()
	{
		var s = Play("wait 2.1\nkey escape\nlook\nclick MenuAppear Nobutton\nlook\nclick MenuAppear RateUrl\nclick MenuAppear ClickExit\nlook\n");
		Assert.Contains("volume 0", s[3]);
		Assert.True(Shows(s[3], "ExitPanel"));
		Assert.Contains("volume 1", s[5]);
		Assert.False(Shows(s[5], "ExitPanel"));
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=com.example.cargame", s[6]);
		Assert.Contains("Application.Quit", s[7]);
		// Eight actions would give nine chunks; Quit ends the process, so the last look never
		// runs.
		Assert.Equal(8, s.Length);
	}

	[Fact]
	public void PauseResumeRestartMainMenu()
	{
		// Looks are at s[5], s[7], s[11] and s[14]; Restart is s[9].
		var s = Play(ToGamePlay + "click GameManager Pause true\nlook\nclick GameManager Pause false\nlook\nwait 1\nclick GameManager Restart\nwait 0.1\nlook\nclick GameManager MainMenuButton MainMenu\nwait 0.1\nlook\n");
		Assert.Contains("timeScale 0, volume 0", s[5]);
		Assert.Contains("timeScale 1, volume 1", s[7]);
		Assert.Contains("FuelBar fill 0.04", s[11]);
		Assert.Contains("scene Menu", s[14]);
	}

	[Fact]
	public void WaterRespawnsOnASpawnPoint()
	{
		var s = Play(ToGamePlay + "enter Player Lake\nlook\nwait 3.9\nlook\nwait 0.2\nlook\n");
		Assert.True(Shows(s[5], "WaterText"));
		// Player still has no " at" suffix, so it is still at the zero vector.
		Assert.Contains("\n  Player\n", s[7]);
		Assert.False(Shows(s[9], "WaterText"));
		// Takes Player's " at (x, y, z)" suffix and requires a spawn point line with the same
		// suffix.
		var at = Regex.Match(s[9], @"\n  Player( at .*)\n").Groups[1].Value;
		Assert.Matches(@"\n  SpawnPoint\d" + Regex.Escape(at) + "\n", s[9]);
	}

	[Fact]
	public void FuelRunsOutThenRefill()
	{
		// s[5] is the look after fuel runs out, s[7] Refill and s[9] the look one frame later.
		var s = Play(ToGamePlay + "wait 5\nlook\nwait 3\nclick TimerReduce Refill\nwait 0.02\nlook\n");
		Assert.Contains("timeScale 0, volume 0", s[5]);
		Assert.True(Shows(s[5], "FuelMenu"));
		Assert.True(Shows(s[5], "AdPanel"));
		Assert.Equal(1, Count(s[6], "Interstitial ca-app-pub-3940256099942544/1033173712 shown"));
		Assert.Contains("Analytics screen: Refill Button Pressed\nBanner destroyed", s[7]);
		Assert.Contains("320x50 at Bottom\nHandleInterstitialLoaded", s[7]);
		Assert.Contains("timeScale 1, volume 1", s[9]);
		Assert.Contains("FuelBar fill 1.00", s[9]);
		Assert.False(Shows(s[9], "FuelMenu"));
	}

	[Fact]
	public void CarChoiceWrapsAtBothEndsAndUnknownNameKeepsIt()
	{
		var s = Play("wait 2.1\nclick CarSelection SelectCar Previous\nlook\nclick CarSelection SelectCar Next\nlook\nclick CarSelection SelectCar Other\nlook\n");
		Assert.True(Shows(s[3], "PlayerCar3"));
		Assert.True(Shows(s[5], "MainCar"));
		Assert.False(Shows(s[5], "PlayerCar3"));
		Assert.True(Shows(s[7], "MainCar"));
	}

	[Fact]
	public void BtnClkWithNothingLoadedStartsALoadAndShowsNothing()
	{
		// s[4] is the first click; only the second and third are checked.
		var s = Play(ToGamePlay + "click AdmobAdCall Btn_Clk\nclick AdmobAdCall Btn_Clk\nclick AdmobAdCall Btn_Clk\n");
		Assert.DoesNotContain(" shown", s[5]);
		Assert.Contains("HandleInterstitialLoaded", s[5]);
		Assert.Contains("Interstitial ca-app-pub-3940256099942544/1033173712 shown", s[6]);
	}

	[Fact]
	public void ReloadedMenuKeepsOneAdmobAndItsBanner()
	{
		var s = Play(ToGamePlay + "click GameManager MainMenuButton MainMenu\nwait 0.1\nlook\nclick AdmobAdCall HideBannerAd\n");
		// Going back to Menu must not request a banner or initialize ads again.
		Assert.DoesNotContain("Banner", s[5]);
		Assert.DoesNotContain("MobileAds", s[5]);
		Assert.True(Shows(s[6], "Admob Instance"));
		Assert.False(Shows(s[6], "Admob"));
	}

	[Fact]
	public void OneRespawnAtATimeAndOnlyForWater()
	{
		// The marker text must appear only for the first Lake entry (s[6]), not for Player on
		// Player (s[4]) or the second entry during the respawn (s[8]).
		var s = Play(ToGamePlay + "enter Player Player\nlook\nenter Player Lake\nwait 1\nenter Player Lake\nwait 3.5\n");
		Assert.False(Shows(s[5], "WaterText"));
		Assert.DoesNotContain("fsasfdsgdfgfd", s[4]);
		Assert.Contains("fsasfdsgdfgfd", s[6]);
		Assert.DoesNotContain("fsasfdsgdfgfd", s[8]);
	}

	[Fact]
	public void FuelFreezesWhilePausedAndShowsOneAdPerEmptyTank()
	{
		const string shown = "Interstitial ca-app-pub-3940256099942544/1033173712 shown";
		// s[6] is the look after 10 paused seconds, s[8] the first 8 s run, s[11] the run after
		// Btn_Clk and s[13] the 123 s after Refill.
		var s = Play(ToGamePlay + "click GameManager Pause true\nwait 10\nlook\nclick GameManager Pause false\nwait 8\nclick AdmobAdCall Btn_Clk\nclick GameManager Pause false\nwait 8\nclick TimerReduce Refill\nwait 123\n");
		Assert.False(Shows(s[6], "FuelMenu"));
		Assert.Equal(1, Count(s[8], shown));
		Assert.Equal(0, Count(s[11], shown));
		Assert.Equal(1, Count(s[13], shown));
	}

	[Fact]
	public void RestartBringsVolumeAndTimeBackAndOtherButtonLoadsNothing()
	{
		// s[7] looks after Restart from pause, s[10] after the unknown button.
		var s = Play(ToGamePlay + "click GameManager Pause true\nclick GameManager Restart\nwait 0.1\nlook\nclick GameManager MainMenuButton Other\nwait 0.1\nlook\n");
		Assert.Contains("scene GamePlay, timeScale 1, volume 1", s[7]);
		Assert.Contains("scene GamePlay", s[10]);
	}
}
