/*
 * Plays the mixing and baking scenes step by step: ingredients dragged into the bowl, the mixer
 * stages, pouring into the tin, the oven countdown and the tray. It also checks the move on to the
 * oven and decoration scenes. Most tests first Unlock the object they drag, doing what the earlier
 * steps would do, then Drop it on its trigger and Wait for the timed animations. The helpers find
 * the bowl and its ingredient children afresh on each call, so they read whichever scene is
 * loaded.
 */
using UnityEngine;
using Xunit;
using static Host;
using Object = UnityEngine.Object;

/// <summary>7_Making_Mixture and 8_OvenScene.</summary>
public class MixtureAndOvenTests : SceneTest {
	static MakingMixture Bowl => Object.FindObjectOfType<MakingMixture> ();
	/// <summary>
	/// Children 0 to 2 fill the milk, oil and flour layers, and child 4 is the one that brings the
	/// machine.
	/// </summary>
	static GameObject Material(int i) => Bowl.material.transform.GetChild (i).gameObject;
	static Vector3 Scale(GameObject o) => o.transform.localScale;

	[Fact]
	public void FirstHintAfterOneSecond(){
		AdsHandler.Instance.InitializeAdmobInterstitial ();
		var mix = Load<mixture> ("7_Making_Mixture");
		// The first hint appears between 0.9 and 1.1 seconds, with the milk bottle already
		// clickable and the loaded ad shown once.
		Wait (0.9f);
		Assert.False (mix.ind1.activeSelf);
		Wait (0.2f);
		Assert.True (mix.ind1.activeSelf && mix.milk_bottle.GetComponent<BoxCollider> ().enabled);
		Assert.Equal (1, AdsHandler.Instance.shown);
	}

	/// <summary>
	/// Each ingredient locks itself once dropped, grows its layer to full scale within 7.1 seconds
	/// and unlocks the next one (0 unlocks 1, 1 unlocks 2, 2 unlocks 4), while child 3 stays locked
	/// throughout.
	/// </summary>
	[Theory]
	[InlineData (0, "milklayer", 1)]
	[InlineData (1, "oillayer", 2)]
	[InlineData (2, "florlayer", 4)]
	public void AnIngredientFillsItsLayerAndUnlocksTheNext(int ingredient, string layer, int next){
		Load<mixture> ("7_Making_Mixture");
		Unlock (Material (ingredient));
		Drop (Material (ingredient), Bowl.gameObject);
		Assert.False (Material (ingredient).GetComponent<Drag> ().enabled);
		Wait (7.1f);
		Same (new Vector3 (1, 1, 1), Scale (GameObject.Find (layer)));
		Assert.True (Material (next).GetComponent<Drag> ().enabled && Material (next).GetComponent<BoxCollider> ().enabled);
		Assert.False (Material (3).GetComponent<Drag> ().enabled);
	}

	[Fact]
	public void ButterBringsTheMachine(){
		var mix = Load<mixture> ("7_Making_Mixture");
		Unlock (Material (4));
		Drop (Material (4), Bowl.gameObject);
		// This drop takes longer: 10.6 seconds until the mixer is in place and clickable.
		Wait (10.6f);
		At (-1.89f, -0.73f, mix.machine);
		Assert.True (mix.machine.GetComponent<tk2dButton> ().enabled && mix.machine.GetComponent<Animator> ().enabled);
	}

	[Fact]
	public void TheThirdEggSetsTheSecondStage(){
		var mix = Load<mixture> ("7_Making_Mixture");
		for (int i = 0; i < 3; i++) {
			GameObject egg = mix.mat3.transform.GetChild (i).gameObject;
			Unlock (egg);
			Drop (egg, Bowl.gameObject); Wait (1.1f);
			Assert.True (egg.GetComponent<tk2dSpriteAnimator> ().enabled);
			Wait (1);
			// Only the third egg raises machcount, from 0 to 1, which selects the mixer's second
			// stage.
			Assert.Equal (i == 2 ? 1 : 0, Game.machcount);
		}
		Wait (2);
		At (8, -2.773725f, mix.mat3);
		// The eggs move to x 8, and the mixer returns to a slightly different spot than after
		// child 4.
		At (-1.94f, -0.72f, mix.machine);
		Assert.True (mix.machine.GetComponent<tk2dButton> ().enabled);
	}

	[Fact]
	public void MixerStagesAndStopKeepsTheFade(){
		var mix = Load<mixture> ("7_Making_Mixture");
		mix.play ();
		Assert.True (Game.flour && mix.mach_s.isPlaying && mix.machine.GetComponent<tk2dSpriteAnimator> ().enabled);
		Engine.Run (0.5f);
		mix.stop ();
		// temp is the fade value while mixing; stop must freeze it rather than reset it, so it is
		// read before and after a second of waiting.
		float kept = mix.temp;
		Wait (1);
		Assert.Equal (kept, mix.temp);
		Assert.False (Game.flour || mix.mach_s.isPlaying);
		mix.play ();
		// The loop starts at 30 to continue the count of frames run before stop; ind4 must stay
		// hidden through frame 99 and appear on the next, together with the third egg unlocked and
		// flour cleared.
		for (int frame = 30; frame < 100; frame++) Engine.Frame ();
		Assert.False (mix.ind4.activeSelf);
		Engine.Frame ();
		Assert.True (mix.ind4.activeSelf && mix.mat3.transform.GetChild (2).GetComponent<Drag> ().enabled);
		Assert.False (Game.flour);
		// With machcount 1, the same play runs the second stage, swapping bowl for bowl2 and
		// fading flour2 past zero alpha.
		Game.machcount = 1;
		mix.play ();
		Wait (4);
		Assert.False (mix.bowl.activeSelf);
		Assert.True (mix.bowl2.activeSelf && mix.ind5.activeSelf);
		Assert.True (mix.flour2.GetComponent<tk2dSprite> ().color.a < 0);
		Wait (3);
		At (1.885f, -2.3465f, mix.mix_bowl);
	}

	[Fact]
	public void TheMixPoursIntoTheTin(){
		var mix = Load<mixture> ("7_Making_Mixture");
		var tin = mix.mix_bowl.GetComponent<bowlmixtrig> ();
		mix.bowl2.SetActive (true);
		// Dropping bowl2 on the tin moves it over the tin, tilted to -65 degrees, and starts its
		// pour particles.
		Drop (mix.bowl2, mix.mix_bowl);
		Wait (2);
		At (0.92f, -0.69f, mix.bowl2);
		Assert.Equal (-65, mix.bowl2.transform.localEulerAngles.z, 3);
		Assert.True (mix.bowl2.transform.GetChild (1).GetComponent<ParticleSystem> ().isPlaying);
		Wait (7);
		// After the pour, the tin's layer is full and the bowl's layer has shrunk to zero, before
		// bowl2 returns and the particles stop.
		Same (new Vector3 (1, 1, 1), Scale (tin.mix_layer));
		Same (new Vector3 (), Scale (tin.mix_layer_bowl));
		At (-2.34f, -2.14f, mix.bowl2);
		Assert.False (mix.bowl2.transform.GetChild (1).GetComponent<ParticleSystem> ().isPlaying);
		NextIn (tin.next);
	}

	[Fact]
	public void TheOvenBakesForTenSecondsAndStopsAtZero(){
		var mix = Load<mixture> ("7_Making_Mixture");
		var oven = mix.oven_body.GetComponent<Oventrigger> ();
		// Opening the oven turns off the tin's own trigger, which is asserted right after.
		mix.onov ();
		Assert.True (mix.open_dor.activeSelf && mix.off_btn.activeSelf && mix.oven_body.GetComponent<BoxCollider> ().enabled);
		Assert.False (mix.mix_bowl.GetComponent<bowlmixtrig> ().enabled);
		Drop (mix.mix_bowl, mix.oven_body);
		Assert.False (mix.mix_bowl.activeSelf);
		Assert.True (mix.in_oven.activeSelf);
		Wait (1);
		Assert.True (oven.closed_door.activeSelf);
		Wait (1.5f);
		// The ten-second countdown reads 09 about 2.5 seconds after the drop and 08 a second
		// later.
		Assert.Equal ("09", oven.time.text);
		Wait (1);
		Assert.Equal ("08", oven.time.text);
		Wait (8);
		Assert.Equal ("00", oven.time.text);
		Assert.True (oven.off_btn.GetComponent<tk2dButton> ().enabled && mix.ind6.activeSelf);
		// Three more seconds past zero keep 00 and timmer at 0, so the count does not run below
		// zero.
		Wait (3);
		Assert.Equal ("00", oven.time.text);
		Assert.Equal (0, oven.timmer);
		Click (oven.off_btn);
		Assert.True (mix.bakedmuf.activeSelf && mix.in_oven.GetComponent<Drag> ().enabled);
	}

	[Fact]
	public void TheTrayComesOut(){
		var mix = Load<mixture> ("7_Making_Mixture");
		var tray = mix.trayout.GetComponent<outTRig> ();
		// in_oven is activated by hand because the baking steps that show it are skipped here.
		mix.in_oven.SetActive (true);
		mix.offov ();
		Drop (mix.in_oven, mix.trayout);
		Assert.False (mix.in_oven.activeSelf);
		Assert.True (tray.tra_out.activeSelf && tray.done.isPlaying && tray.comp.isPlaying);
		Wait (2);
		NextIn (tray.next);
	}

	[Fact]
	public void NextLoadsAnAdAndTheOvenScene(){
		var mix = Load<mixture> ("7_Making_Mixture");
		mix.next2 ();
		Assert.True (mix.end.isPlaying);
		Wait (2.1f);
		Assert.Equal ("8_OvenScene", Engine.LoadedScene);
		Assert.True (AdsHandler.Instance.loaded);
	}

	[Fact]
	public void OvenSceneStartsAtTen(){
		// Both statics are preset to other values, so the scene's start, not SceneTest's reset,
		// must set the counter to 0 and the timer to 10.
		PlaceBowlTriger.counterfor = 3; ForOvenTrigger.timmer = 2;
		var oven = Load<ForOvenTrigger> ("8_OvenScene");
		Engine.Frame ();
		Assert.Equal (0, PlaceBowlTriger.counterfor);
		Assert.Equal ("10", oven.texttim.text);
	}

	[Fact]
	public void ABowlInTheOvenBakes(){
		var oven = Load<ForOvenTrigger> ("8_OvenScene");
		GameObject bowl = GameObject.Find ("raw_bowl");
		Drop (bowl, oven.gameObject);
		Assert.False (bowl.activeSelf || bowl.GetComponent<Drag> ().enabled);
		Assert.True (oven.bowl_ins_ove.activeSelf);
		// The door closes within 1.5 seconds, and the countdown reads 09 a second later and 00
		// after nine more.
		Wait (1.5f);
		Assert.False (oven.openoven.activeSelf);
		Wait (1);
		Assert.Equal ("09", oven.texttim.text);
		Wait (9);
		Assert.Equal ("00", oven.texttim.text);
		// At zero the door opens, mac2's renderer is on while mac1's is off, and the baked bowl
		// becomes draggable toward the empty spot, which is now shown.
		Assert.True (oven.openoven.activeSelf && Shown (oven.mac2) && oven.sbowl.GetComponent<Drag> ().enabled && oven.ind2.activeSelf && oven.emp_obj.activeSelf);
		Assert.False (Shown (oven.mac1));
	}

	[Theory]
	[InlineData ("emp", true)]
	[InlineData ("Untagged", false)]
	public void TheBakedBowlFillsTheEmptySpot(string spotTag, bool placed){
		var oven = Load<ForOvenTrigger> ("8_OvenScene");
		var spot = oven.emp_obj.GetComponent<PlaceBowlTriger> ();
		// Only a spot tagged emp takes the bowl; with an untagged spot, every placement check is
		// expected false.
		oven.emp_obj.tag = spotTag;
		oven.emp_obj.SetActive (true);
		Unlock (oven.sbowl);
		Drop (oven.sbowl, oven.emp_obj);
		Assert.Equal (placed, spot.bowl.activeSelf && spot.bak2.activeSelf && !oven.sbowl.activeSelf);
		// A placed bowl sets counterfor to 3.
		Assert.Equal (placed ? 3 : 0, PlaceBowlTriger.counterfor);
		Wait (2.2f);
		Assert.Equal (placed, spot.bowl2.GetComponent<Drag> ().enabled);
		Wait (1);
		Assert.Equal (placed, spot.next.transform.localPosition.x != 0);
		Wait (3);
		// About six seconds after a placement the empty spot hides itself; without one it stays.
		Assert.Equal (!placed, oven.emp_obj.activeSelf);
	}

	[Fact]
	public void NextLoadsTheDecoration(){
		Load<OvenScene> ("8_OvenScene").next2 ();
		Engine.Frame ();
		Assert.Equal ("10_Deco_Cake", Engine.LoadedScene);
	}
}
