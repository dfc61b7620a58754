/*
 * Drives the menu, store intro, level selection and final scenes through the test engine. It
 * checks the shared GameManager counters, the sound object, the pause dialog and the saved unlock
 * level. Each test loads a scene with Load, advances it with Engine.Frame or Wait, then asserts on
 * scene fields, Engine.LoadedScene and the statics. Progress tests write with
 * GameDataHelper.SaveProgess and replace GameSaveData.Instance so that only the saved copy
 * remains. They then read PlayerPrefs back, which lands in the per-test folder SceneTest sets up.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;

/// <summary>1_Main_Scene, 2_Goto_Store, 3_Store_Selection_Scene, 11_final_Scene and the saved progress.</summary>
public class MenuTests : SceneTest {
	[Fact]
	public void FreshRunClearsEveryCounterOneFrameAfterStart(){
		var g = Game;
		// Every counter is set to 1 so that a zero afterwards can only come from the main scene
		// resetting it.
		g.sc_count = g.biscount = g.eggcount = g.bottlcount = g.machcount = g.dresscount = g.itemcount = g.topingcount = g.nu = g.nu2 = g.nu3 = 1;
		g.flour = g.flour2 = true;
		BakeryScene.RandItem = 3; bowlmixtrig.bowlcount = 2;
		var main = Load<MainScene> ("1_Main_Scene");
		Engine.Frame ();
		// After the first frame itemcount still holds 1, so the reset has not run yet; the test
		// pins it to the second frame.
		Assert.Equal (1, g.itemcount);
		Engine.Frame ();
		Assert.All (new[] { g.sc_count, g.biscount, g.eggcount, g.bottlcount, g.machcount, g.dresscount, g.itemcount, g.topingcount, g.nu, g.nu2, g.nu3, BakeryScene.RandItem, bowlmixtrig.bowlcount }, v => Assert.Equal (0, v));
		Assert.False (g.flour || g.flour2 || g.bg_s);
		Assert.True (main.Sound.activeSelf);
	}

	[Fact]
	public void BackFromTheFinalSceneTheSoundIsOff(){
		// bg_s is the flag the final scene sets on its way back; with it set, the main scene
		// starts with the sound object hidden.
		Game.bg_s = true;
		var main = Load<MainScene> ("1_Main_Scene");
		Engine.Frame ();
		Assert.False (main.Sound.activeSelf);
	}

	[Fact]
	public void SidePanelSlidesInAndOut(){
		var main = Load<MainScene> ("1_Main_Scene");
		main.mdial ();
		Assert.False (main.dialo.activeSelf);
		Assert.True (main.dialof.activeSelf && main.clk.isPlaying);
		// Halfway through the one-second slide the panel must still be away from 4.09 to two
		// decimals, so a jump straight to the end fails here.
		Wait (0.5f);
		Assert.NotEqual (4.09f, main.pan.transform.localPosition.x, 2);
		Wait (0.5f);
		At (4.09f, 0.2469851f, main.pan);
		main.mdialf (); Wait (1);
		Assert.True (main.dialo.activeSelf);
		Assert.False (main.dialof.activeSelf);
		// Closing slides the panel back to x 5.45 at the same y.
		At (5.45f, 0.2469851f, main.pan);
	}

	[Fact]
	public void ExitDialogPausesUntilCrossAndTickQuits(){
		var main = Load<MainScene> ("1_Main_Scene");
		main.exit ();
		Assert.True (main.emp.activeSelf);
		// The dialog freezes the game with timeScale 0 and cross restores 1; tick quits through
		// the engine.
		Assert.Equal (0, Time.timeScale);
		main.cross ();
		Assert.False (main.emp.activeSelf);
		Assert.Equal (1, Time.timeScale);
		main.tick ();
		Assert.True (Engine.quit);
	}

	[Fact]
	public void PauseHoldsThePlayLoadUntilCross(){
		var main = Load<MainScene> ("1_Main_Scene");
		Click (main.p);
		// Play starts a two-second delay, and with time paused by the exit dialog, three seconds
		// of Wait must not reach it.
		main.exit (); Wait (3);
		Assert.Equal ("1_Main_Scene", Engine.LoadedScene);
		// Once cross resumes time, the same delay completes within 2.1 seconds.
		main.cross (); Wait (2.1f);
		Assert.Equal ("2_Goto_Store", Engine.LoadedScene);
	}

	[Fact]
	public void MusicButtonsAndTheSoundOutlivesTheScene(){
		var main = Load<MainScene> ("1_Main_Scene");
		Click (main.von);
		Assert.True (main.bg.isPlaying);
		Click (main.vof);
		Assert.False (main.bg.isPlaying);
		Engine.LoadScene ("2_Goto_Store");
		// The Sound object is kept across the load, while the MainScene object is destroyed with
		// its scene.
		Assert.Same (main.Sound, GameObject.Find ("Sound"));
		Assert.Null (GameObject.Find ("MainScene"));
	}

	[Fact]
	public void PlayClicksOnceAndLoadsTheStoreIntroAfterTwoSeconds(){
		var main = Load<MainScene> ("1_Main_Scene");
		Click (main.p);
		Assert.True (main.clk.isPlaying);
		// Play turns off its own Animator and tk2dButton, so the second click, made after the
		// sound is stopped by hand, must leave it silent.
		Assert.False (main.p.GetComponent<Animator> ().enabled || main.p.GetComponent<tk2dButton> ().enabled);
		main.clk.Stop ();
		Click (main.p);
		Assert.False (main.clk.isPlaying);
		// The store intro loads between 1.9 and 2.1 seconds after the click.
		Wait (1.9f);
		Assert.Equal ("1_Main_Scene", Engine.LoadedScene);
		Wait (0.2f);
		Assert.Equal ("2_Goto_Store", Engine.LoadedScene);
	}

	[Fact]
	public void ObjectiveTypesThenEnablesGo(){
		var go = Load<GotoScene> ("2_Goto_Store");
		Wait (0.1f);
		Assert.True (go.dontpla.isPlaying);
		Wait (0.55f);
		// At 0.65 seconds the objective shows only one to three characters, so it is typed out
		// over time, and Go stays off until the full sentence is shown.
		Assert.InRange (go.tex.text.Length, 1, 3);
		Assert.False (go.go_btn.GetComponent<tk2dButton> ().enabled);
		Wait (3);
		Assert.Equal ("Go to the super market to buy materials", go.tex.text);
		Assert.True (go.go_btn.GetComponent<tk2dButton> ().enabled && go.go_btn.GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void GoDeletesProgressAndLoadsStoreSelection(){
		// Level 3 is saved first so that the reset to 1 and the missing key, read with default 0,
		// both show that Go deleted the progress.
		GameSaveData.Instance.unlockLevel = 3;
		GameDataHelper.SaveProgess ();
		var go = Load<GotoScene> ("2_Goto_Store");
		Wait (3.5f);
		Click (go.go_btn);
		Assert.Equal (1, GameSaveData.Instance.unlockLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("unlockLevel", 0));
		Assert.False (go.go_btn.GetComponent<tk2dButton> ().enabled);
		Wait (2.1f);
		Assert.Equal ("3_Store_Selection_Scene", Engine.LoadedScene);
	}

	[Fact]
	public void StartDialogHidesAfterFiveSeconds(){
		var dialog = Load<DialogShow> ("2_Goto_Store");
		Wait (4.9f);
		Assert.True (dialog.StartDialog.activeSelf && dialog.DialogText.activeSelf);
		Wait (0.2f);
		Assert.False (dialog.StartDialog.activeSelf || dialog.DialogText.activeSelf);
	}

	[Theory]
	[InlineData (1)]
	[InlineData (2)]
	[InlineData (3)]
	public void LevelLocksFollowTheSavedProgress(int saved){
		GameSaveData.Instance.unlockLevel = saved;
		GameDataHelper.SaveProgess ();
		// Replacing the instance leaves the saved prefs as the only source, so the locks must come
		// from loading them.
		GameSaveData.Instance = new GameSaveData ();
		// The ad is loaded first so that the selection scene showing it once can be counted.
		AdsHandler.Instance.InitializeAdmobInterstitial ();
		var selection = Load<StoreSelectionScene> ("3_Store_Selection_Scene");
		Engine.Frame ();
		for (int a = 0; a < 3; a++) {
			// Button a is open only below the saved level; with saved 2, buttons 0 and 1 are
			// enabled and only lock 2 is shown.
			Assert.Equal (a < saved, selection.buttons [a].GetComponent<tk2dButton> ().enabled);
			Assert.Equal (a >= saved, selection.unbuttons [a].activeSelf);
		}
		Assert.True (Game.gameDataInit);
		Assert.Equal (1, AdsHandler.Instance.shown);
	}

	[Fact]
	public void ProgressIsReadOnlyOnTheFirstVisit(){
		// With gameDataInit already true, the scene keeps the in-memory level 2, which was never
		// saved, and shows no ad.
		Game.gameDataInit = true;
		GameSaveData.Instance.unlockLevel = 2;
		var selection = Load<StoreSelectionScene> ("3_Store_Selection_Scene");
		Engine.Frame ();
		Assert.True (selection.buttons [1].GetComponent<tk2dButton> ().enabled);
		Assert.Equal (0, AdsHandler.Instance.shown);
	}

	/// <summary>
	/// Each choice sets currentLevel and sc_count at once and loads its scene one frame later;
	/// store loads no ad, while the other two load or show one.
	/// </summary>
	[Theory]
	[InlineData ("store", 1, 2, "4_Road_scene", false)]
	[InlineData ("dress", 2, 4, "LoadingScene", true)]
	[InlineData ("make", 3, 6, "7_Making_Mixture", true)]
	public void ChoosingALevelLoadsIt(string button, int level, int scCount, string scene, bool ad){
		var selection = Load<StoreSelectionScene> ("3_Store_Selection_Scene");
		Engine.Frame ();
		selection.gameObject.SendMessage (button);
		Assert.Equal (level, Game.currentLevel);
		Assert.Equal (scCount, Game.sc_count);
		Engine.Frame ();
		Assert.Equal (scene, Engine.LoadedScene);
		Assert.Equal (ad, AdsHandler.Instance.loaded || AdsHandler.Instance.shown > 0);
	}

	[Fact]
	public void ResetDataDeletesTheProgress(){
		GameSaveData.Instance.unlockLevel = 2;
		GameDataHelper.SaveProgess ();
		Load<StoreSelectionScene> ("3_Store_Selection_Scene").resetdata ();
		Assert.Equal (1, GameSaveData.Instance.unlockLevel);
		Assert.Equal (0, PlayerPrefs.GetInt ("unlockLevel", 0));
	}

	[Fact]
	public void FinalSceneShowsTheAdAndGoesBackToTheMenu(){
		AdsHandler.Instance.InitializeAdmobInterstitial ();
		var final = Load<FinalScene> ("11_final_Scene");
		Engine.Frame ();
		Assert.Equal (1, AdsHandler.Instance.shown);
		final.next2 ();
		Assert.True (Game.bg_s);
		Wait (2.1f);
		Assert.Equal ("1_Main_Scene", Engine.LoadedScene);
		Assert.True (AdsHandler.Instance.loaded);
	}

	[Fact]
	public void ProgressOutlivesTheProcessUntilDeleted(){
		GameSaveData.Instance.unlockLevel = 3;
		GameDataHelper.SaveProgess ();
		// Progress is written as a key=value line in PlayerPrefs.txt inside the test's own save
		// folder.
		Assert.Contains ("unlockLevel=3", System.IO.File.ReadAllLines (System.IO.Path.Combine (saveDir, "PlayerPrefs.txt")));
		GameSaveData.Instance = new GameSaveData ();
		GameDataHelper.LoadProgress ();
		Assert.Equal (3, GameSaveData.Instance.unlockLevel);
		GameDataHelper.DeleteGameProgress ();
		Assert.Equal (1, GameSaveData.Instance.unlockLevel);
		// After deletion, loading resets even an in-memory 5 to the default 1, because no saved
		// key is left.
		GameSaveData.Instance = new GameSaveData { unlockLevel = 5 };
		GameDataHelper.LoadProgress ();
		Assert.Equal (1, GameSaveData.Instance.unlockLevel);
	}
}
