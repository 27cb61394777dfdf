/*
 * Drives the launch flow through GameTest's Start and Do helpers, which run scripted steps such as
 * clicks, frames and key presses, covering the terms screen, the first-start grant, the menu
 * buttons, level lockers and the pause dialog. Each test checks scene names, PlayerPrefs values,
 * UI state and the recorded output text. Calling Start again relaunches the game, so a test can
 * check what survives between launches through PlayerPrefs.
 */
using UnityEngine;
using Xunit;

public class MenuTests : GameTest {
	[Fact]
	public void TermsPickTheBackgroundAndAgreeingIsRemembered() {
		// A screen taller than it is wide is what makes the terms canvas show its portrait sprite.
		Screen.width = 720;
		Screen.height = 1280;
		// OnLink opens the privacy page and OnDisagree quits, so the output must hold the URL line
		// followed directly by the quit line.
		Start("click controlTerms OnLink", "click controlTerms OnDisagree");
		Assert.Equal("terms portrait", Image("Canvas").sprite.name);
		Assert.Contains("open URL: http://www.game-studio.example/privacy-policy.php\nquit", output.ToString());
		Do("click controlTerms OnAgree");
		Assert.Equal("menu", Application.loadedLevelName);
		// The relaunch lands on menu straight away because agreeing was stored.
		Start();
		Assert.Equal("menu", Application.loadedLevelName);
	}

	[Fact]
	public void FirstStartOnlySetsCashAndTrailer() {
		Start("click controlTerms OnAgree");
		Assert.Equal(10000, PlayerPrefs.GetInt("cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("remorca"));
		// Cash is lowered and saved before relaunching, to show that the 10000 grant is only given
		// on the first start.
		PlayerPrefs.SetInt("cash", 500);
		PlayerPrefs.Save();
		Start();
		Assert.Equal(500, PlayerPrefs.GetInt("cash"));
	}

	[Fact]
	public void MenuButtons() {
		Start("click controlTerms OnAgree", "click Buttons OnMoreGames", "click Buttons OnNext");
		Assert.Contains("open URL: market://search?q=pub:DalvaTra", output.ToString());
		Assert.Equal("levels", Application.loadedLevelName);
		Start();
		// OnPlay is sent directly so the loading panel can be checked before Host.Settle lets the
		// garage load finish.
		Host.Send(Script<Buttons>("Buttons"), "OnPlay");
		Assert.True(Image("LoadingPanel").enabled && Text("Loading...").enabled);
		Host.Settle();
		Assert.Equal("garage", Application.loadedLevelName);
		Assert.Contains("sound: click", output.ToString());
	}

	[Fact]
	public void LevelsLiftALockerForEachUnlockedLevel() {
		Start("click controlTerms OnAgree", "click Buttons OnNext");
		// With no levels pref only locker1 is lifted; setting levels to 9 must lift locker6 as
		// well.
		Assert.Null(Find("locker1"));
		Assert.NotNull(Find("locker2"));
		PlayerPrefs.SetInt("levels", 9);
		PlayerPrefs.Save();
		Start("click Buttons OnNext");
		Assert.Null(Find("locker6"));
		// Output lines naming a script's Start record a failure there, as in RaceTests, so none
		// may appear for controlLevels.
		Assert.DoesNotContain("controlLevels.Start", output.ToString());
		Do("click controlLevels OnLevel 3");
		Assert.Equal(3, PlayerPrefs.GetInt("currentLevel"));
		Assert.Equal("game3", Application.loadedLevelName);
	}

	[Fact]
	public void ExitDialogPausesAndResumes() {
		Race();
		// After one frame Escape shows the exit panel, and five more frames with timeScale 0 leave
		// the moto's z unchanged.
		Do("key Escape", "frames 1");
		Assert.True(Image("ExitPanel").enabled && Image("QuitExit").enabled);
		float z = Find("moto").transform.position.z;
		Do("frames 5");
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(z, Find("moto").transform.position.z);
		// Continue resumes, so the moto moves on; OnMoreGames then OnQuit must log the store
		// search and then quit, in that order.
		Do("click ExitScript OnContinue", "frames 1", "click ExitScript OnMoreGames", "click ExitScript OnQuit");
		Assert.False(Image("ExitPanel").enabled);
		Assert.True(Find("moto").transform.position.z > z);
		Assert.Contains("open URL: market://search?q=pub:DalvaTra\nquit", output.ToString());
	}

	[Fact]
	public void DialogArrowAndKeeperOutliveTheMenu() {
		Start("click controlTerms OnAgree", "click Buttons OnPlay");
		Assert.NotNull(Find("ExitCanvas"));
		Assert.NotNull(Find("sageata"));
		Assert.NotNull(Find("DontDestroy"));
		Assert.Null(Find("controlStart"));
	}
}
