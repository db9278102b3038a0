using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// One test for each thing a player does, then the rules it rests on, each played through the
/// example's scenes and commands. The engine and the scripts' statics live for the whole process, so
/// the tests share one class and run one after another, each from the menu with its prefs cleared.
/// </summary>
public class JobTests {

	readonly StringWriter output = new StringWriter();

	/// <summary>
	/// Prefs and Gun.Zooming are reset before Program.Start so the menu's first frame already sees
	/// them cleared; Start's Engine.Load also drops the last test's objects and waiting coroutines.
	/// </summary>
	public JobTests(){
		Console.SetOut(output);
		PlayerPrefs.DeleteAll();
		Gun.Zooming = false;
		Program.Start();
	}

	/// <summary>
	/// Clearing the builder drops what the constructor's menu frame printed, so the result holds
	/// only these commands' lines; MenuOpens reads output itself to see the constructor's lines.
	/// </summary>
	string Play(params string[] lines){
		output.GetStringBuilder().Clear();
		foreach(string line in lines) Program.Run(line);
		return output.ToString();
	}

	/// <summary>
	/// Single throws when no object, or more than one, has the name, so a wrong name fails the test
	/// instead of yielding null; the match is case-sensitive, unlike Scene's placing.
	/// </summary>
	static GameObject Find(string name){
		return Engine.objects.Single(o => o.name == name);
	}

	static bool Active(string name){
		return Find(name).activeSelf;
	}

	/// <summary>
	/// The line AudioSource.Play prints for the menu's tagged object, which Scene names ClickSound.
	/// </summary>
	const string Click = "AudioSource.Play: ClickSound";

	[Fact]
	public void MenuOpens(){
		// timeScale starts at 0 so the assert shows that loading the menu sets it back to 1, not
		// merely that it kept its default.
		Time.timeScale = 0;
		Program.Start();
		Assert.Equal(1, Time.timeScale);
		Assert.DoesNotContain(new[]{ "HelpPanel", "QuitePanel", "StagesObject", "BackButton", "levelPanel", "levelPanel2", "levelPanel3", "Loading" }, Active);
		Assert.Contains("banner ad requested", output.ToString());
	}

	[Fact]
	public void PlayOpensTheStageListWithTheSavedLocksHidden(){
		// Prefs were cleared in the constructor, so "level" = 2 is the only saved progress the
		// stage list can read.
		PlayerPrefs.SetInt("level", 2);
		string said = Play("click PlayButtonFunction");
		Assert.Equal(1, MainMenuScript.Number);
		Assert.True(Active("StagesObject") && Active("BackButton") && !Active("MainPanel"));
		Assert.Equal(new[]{ false, false, true, true, true }, Enumerable.Range(0, 5).Select(i => Active("lockedLevels[" + i + "]")));
		Assert.Contains("banner ad requested", said);
		Assert.Contains(Click, said);
	}

	[Fact]
	public void ChoosingAStageLoadsItsScene(){
		// These are taken before the click because the click loads build index 2 and Engine.Load
		// clears Engine.objects; the references still let the test check the menu's objects.
		GameObject loading = Find("Loading"), panel = Find("level2onepanel"), back = Find("level2onebackbutton");
		string said = Play("click Eleven");
		Assert.Equal(11, MainMenuScript.levelSelected);
		Assert.True(loading.activeSelf && !panel.activeSelf && !back.activeSelf);
		Assert.Equal(2, Application.loadedLevel);
		Assert.Contains(Click, said);
	}

	[Fact]
	public void BackButtonsStepBackOneDepth(){
		// Setting Number to 2 stands for the second depth without clicking through the panels that
		// lead there.
		Play("click PlayButtonFunction", "set MainMenuScript.Number 2", "click BackButtonSecondFunction");
		Assert.Equal(1, MainMenuScript.Number);
		Assert.True(Active("StagesObject") && !Active("levelPanel") && !Active("MainPanel"));
		Play("click BackButtonFunction");
		Assert.Equal(0, MainMenuScript.Number);
		Assert.True(!Active("StagesObject") && Active("MainPanel"));
	}

	[Fact]
	public void EachEscapeStepsBackExactlyOneDepth(){
		Play("click PlayButtonFunction", "set MainMenuScript.Number 2", "key escape");
		Assert.Equal(1, MainMenuScript.Number);
		Assert.True(Active("StagesObject") && !Active("levelPanel") && !Active("MainPanel"));
		string said = Play("key escape");
		Assert.Equal(0, MainMenuScript.Number);
		Assert.True(!Active("StagesObject") && Active("MainPanel") && !Active("QuitePanel"));
		Assert.Contains(Click, said);
	}

	[Fact]
	public void EscapeOpensAndClosesTheQuitDialog(){
		PlayerPrefs.SetInt("Sound", 0);
		Play("key escape");
		Assert.True(Active("QuitePanel") && !Active("PalyButton") && !Active("soundon"));
		Play("key escape");
		Assert.True(!Active("QuitePanel") && Active("PalyButton") && Active("help"));
		Assert.True(Active("soundon") && !Active("soundoff") && Active("Musicoff") && !Active("Musicon"));
		Play("key escape", "click NoButton");
		Assert.True(!Active("QuitePanel") && !MainMenuScript.onoff && Active("help"));
		Assert.Contains("Application.Quit", Play("click YesButton"));
	}

	[Fact]
	public void ProgressIsUnlockedAndDeleted(){
		Play("click UnlockButton");
		// Range(2, 29) covers level2 to level30, each expected to hold its own number.
		Assert.All(Enumerable.Range(2, 29), n => Assert.Equal(n, PlayerPrefs.GetInt("level" + n)));
		Assert.True(PlayerPrefs.GetInt("Stage2") == 1 && PlayerPrefs.GetInt("Stage3") == 1);
		Play("click LockeDelete");
		Assert.Empty(Engine.prefs);
	}

	[Fact]
	public void HelpOpensAndCloses(){
		Play("click HelpButton");
		Assert.True(Active("HelpPanel") && !Active("MainPanel"));
		Play("click CloseButton");
		Assert.True(!Active("HelpPanel") && Active("MainPanel"));
	}

	[Fact]
	public void MoreGamesOpenTheirStorePages(){
		string said = Play("click MoreButton", "click BSS_two", "click GSS");
		Assert.Contains("Application.OpenURL: https://play.google.com/store/search?q=", said);
		// Splitting on the prefix and subtracting one counts its occurrences: two store pages are
		// expected to open.
		Assert.Equal(2, said.Split("Application.OpenURL: https://play.google.com/store/apps/details?id=").Length - 1);
		Assert.Contains(Click, said);
	}

	[Fact]
	public void LevelStartShowsItsRootAndGoal(){
		Play("click two");
		// Range(1, 5) names level1 to level5; for stage two only the second is expected active.
		Assert.Equal(new[]{ false, true, false, false, false }, Enumerable.Range(1, 5).Select(i => Active("level" + i)));
		Assert.Equal(10, LockingLevel.TotalKillEnemy);
		Assert.True(Active("fireButton") && Active("enemyText") && Active("ShowHealth") && Active("PauseButton"));
		Assert.True(!Active("LevelComplete") && !Active("PausePanel"));
		Assert.Equal(1, Time.timeScale);
	}

	[Fact]
	public void WinSavesTheNextStageAndShowsTheCompletePanelAfterTwoSeconds(){
		// With a 0.02 s step, wait 1.9 runs Math.Round(1.9 / 0.02) = 95 frames, just short of two
		// seconds, and wait 0.2 adds 10 more, reaching 2.1 s, so the complete panel is expected
		// between the two waits.
		string said = Play("click two", "set Gun.Zooming true", "set LockingLevel.TotalKillEnemy 0", "wait 1.9");
		Assert.Equal(3, PlayerPrefs.GetInt("level3"));
		Assert.Equal(1, said.Split("interstitial ad requested").Length - 1);
		Assert.False(Gun.Zooming);
		Assert.True(!Active("LevelComplete") && Active("fireButton"));
		Assert.Equal(1, Time.timeScale);
		Play("wait 0.2");
		Assert.True(Active("LevelComplete") && !Active("fireButton") && !Active("enemyText") && !Active("ShowHealth"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LossShowsTheFailedPanel(){
		// wait 0.1 runs 5 frames, so at least one Update sees health at 0.
		Play("click one", "set HealthController.health 0", "wait 0.1");
		Assert.True(Active("LevelFailedobj") && !Active("PauseButton") && !Active("fireButton") && !Active("ShowHealth"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void LevelFailedShowsThePanelAtOnce(){
		Play("click one", "click level_failed");
		Assert.True(Active("LevelFailedobj") && !Active("PauseButton"));
		Assert.Equal(0, Time.timeScale);
	}

	[Fact]
	public void ResultButtonsRestartGoBackAndGoOn(){
		Play("click three", "click level_failed", "click Restart");
		Assert.Equal(3, Application.loadedLevel);
		Assert.False(Active("LevelFailedobj"));
		Assert.Equal(1, Time.timeScale);
		Play("click previousButtton");
		Assert.Equal(2, Application.loadedLevel);
		Play("click NextButtton");
		Assert.Equal(3, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void NextRaisesTheLevelCountForStageOne(){
		Play("click one", "click NextButtton");
		Assert.Equal(2, Application.loadedLevel);
		Assert.Equal(1, PlayerPrefs.GetInt("level"));
	}

	[Fact]
	public void NextFromStageFiveLoadsIndexSixWithItsGoal(){
		// TotalKillEnemy is 0 before the load; reading 13 after it shows the new scene set its own
		// goal.
		Play("click five", "set LockingLevel.TotalKillEnemy 0", "click NextButtton");
		Assert.Equal(6, Application.loadedLevel);
		Assert.Equal(13, LockingLevel.TotalKillEnemy);
		Assert.True(Active("level1") && Active("level5"));
	}

	[Fact]
	public void PauseResumeAndEscapeToggle(){
		Play("click one", "click PauseButton");
		Assert.True(Active("PausePanel") && !Active("fireButton") && HandlerScript.onoff);
		Assert.Equal(0, Time.timeScale);
		Play("click ResumeButton");
		Assert.True(!Active("PausePanel") && Active("fireButton") && !HandlerScript.onoff);
		Assert.Equal(1, Time.timeScale);
		Play("click EscapeButton");
		Assert.True(Active("PausePanel") && Time.timeScale == 0);
		Play("click EscapeButton");
		Assert.True(!Active("PausePanel") && Time.timeScale == 1);
	}

	[Fact]
	public void PauseIsRefusedWhileZoomingAndAfterALoss(){
		// The pause click comes after Zooming is set, so Time.timeScale staying 1 shows the
		// refusal.
		Play("click one", "set Gun.Zooming true", "click PauseButton");
		Assert.True(!Active("PausePanel") && Time.timeScale == 1);
		// The loss needs frames to be noticed, so the wait comes before the second pause click.
		Play("set HealthController.health 0", "wait 0.1", "click PauseButton");
		Assert.True(!Active("PausePanel") && !HandlerScript.onoff);
	}

	[Fact]
	public void LeaveOrRestartFromPause(){
		Play("click four", "click PauseButton", "click RestartButton");
		Assert.Equal(4, Application.loadedLevel);
		Assert.True(!Active("PausePanel") && Time.timeScale == 1);
		Play("click PauseButton", "click prev");
		Assert.Equal(1, Application.loadedLevel);
		Play("click PauseButton", "click prev");
		Assert.True(Application.loadedLevel == 1 && !Active("PausePanel"));
		Play("click PauseButton", "click ExitButton");
		Assert.Equal(0, Application.loadedLevel);
		Play("click two", "click PauseButton", "click MainMenuButton");
		Assert.True(Application.loadedLevel == 0 && Time.timeScale == 1);
	}

	[Fact]
	public void MuzzleFlashIsGoneHalfASecondAfterItsFirstFrame(){
		// spawn adds the script on a fresh object, and its first frame runs inside the first wait;
		// Engine.Frame drops an object at the end of the first frame whose time has reached its
		// destroyAt, so the object should last through 0.4 s (20 frames) and be gone by 0.6 s (30
		// frames).
		Play("click one", "spawn DestroyMuzzleFlash", "wait 0.4");
		Assert.Contains(Engine.objects, o => o.name == "DestroyMuzzleFlash");
		Play("wait 0.2");
		Assert.DoesNotContain(Engine.objects, o => o.name == "DestroyMuzzleFlash");
	}
}
