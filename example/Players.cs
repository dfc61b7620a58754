/*
 * Plays each scene through the host's input steps only: Find reaches the scene's scripts, Wait
 * runs frames of simulated time, Click fires a button's tk2dButton, Drop presses, drags, touches
 * and releases, and Engine.Touch sends trigger messages without a drag. Program calls the matching
 * method once the scene is loaded, and if no scene load follows, Program throws after 30 simulated
 * seconds of further frames. A drop or touch passes nothing when either object is inactive or
 * lacks an enabled collider, so the waits give earlier steps frames to unlock the next object.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using static Host;
using Object = UnityEngine.Object;

/// <summary>
/// What a player does in each scene, through the scripts only: taps, the methods the scene's
/// buttons call, drags and drops, and waits. Each ends with the step that leaves the scene.
/// </summary>
public static class Players {
	static T Find<T>() where T : Component => Object.FindObjectOfType<T> ();

	/// <summary>Back from the final scene (its Sound off) the player leaves the game; else music, the panel and play.</summary>
	public static void MainScene(){
		var main = Find<MainScene> ();
		// Wait(0.1f) is six frames at 60 a second, so Start has run before Sound is read.
		Wait (0.1f);
		if (!main.Sound.activeSelf) {
			main.exit (); main.cross (); main.exit (); main.tick ();
			return;
		}
		Click (main.von); Click (main.vof);
		main.mdial (); Wait (1); main.mdialf (); Wait (1);
		Click (main.p); Click (main.p);
	}

	public static void GotoStore(){
		var go = Find<GotoScene> ();
		Wait (3.5f);
		Click (go.go_btn);
	}

	/// <summary>Picks the highest open level.</summary>
	public static void StoreSelection(){
		var selection = Find<StoreSelectionScene> ();
		Wait (0.1f);
		// Last with a predicate scans sto_btn, dre_btn and make_btn in built order, so the last
		// enabled one wins; with none enabled it throws InvalidOperationException.
		Click (selection.buttons.Last (b => b.GetComponent<tk2dButton> ().enabled));
	}

	public static void Road(){
		var road = Find<RoadScene> ();
		road.go_btnd (); Wait (2);
		Engine.Touch (road.car, Find<StopTrigerer> ().gameObject); Wait (0.1f);
		road.go_btnup (); Wait (2.1f);
		road.next2 ();
	}

	public static void MiniGame(){
		var game = Find<MiniGame> ();
		Wait (0.1f);
		game.jump (); game.jump ();
		// These touches need enabled 2D colliders on both sides; car and each trigger were built
		// with a BoxCollider2D.
		Engine.Touch (game.car, Find<Cointrigerscript> ().gameObject);
		Engine.Touch (game.car, Find<EndOfTheScene> ().gameObject); Wait (2.1f);
		Engine.Touch (game.car, Find<SocreCounter> ().gameObject);
		Engine.Touch (game.car, Find<ENdTriger> ().gameObject); Wait (0.1f);
		game.menu ();
	}

	public static void MiniGame4a(){
		// Scene2a is all this scene builds, so next2 is called with no wait.
		Find<Scene2a> ().next2 ();
	}

	/// <summary>Puts each requested item into the trolley.</summary>
	public static void Bakery(){
		var bakery = Find<BakeryScene> ();
		GameObject trolley = Find<ItemsInTRolly> ().gameObject;
		for (int i = 0; i < 6; i++) {
			Wait (1.1f);
			// RandItem is read after each wait, so the index the script holds then picks the item;
			// it must lie in 0 to 5, the six items built.
			Drop (bakery.items [BakeryScene.RandItem], trolley);
			Wait (1.3f);
		}
		Wait (1.1f);
		bakery.next2 ();
	}

	public static void Dressing(){
		var dressing = Find<DressingScene> ();
		GameObject character = Find<DressupTrig> ().gameObject;
		Wait (0.1f);
		// Each clone field is read only after the preceding call and wait, so it must be set by
		// then for Drop to point at it.
		dressing.dress (); Wait (0.1f); Drop (DressingScene.clone1, character);
		dressing.hat (); Wait (0.1f); Drop (DressingScene.clone4, character);
		dressing.shoes (); Wait (0.1f); Drop (DressingScene.clone7, character);
		Wait (1.1f);
		dressing.next2 ();
	}

	public static void MakingMixture(){
		var mix = Find<mixture> ();
		var maker = Find<MakingMixture> ();
		// Children follow Ingredient order: 0 milk, 1 oil, 2 flour_bag, 3 sugar, 4 butter, so
		// after milk come oil, flour_bag and butter.
		Transform material = maker.material.transform;
		Wait (1.1f);
		Drop (mix.milk_bottle, maker.gameObject); Wait (7.5f);
		Drop (material.GetChild (1).gameObject, maker.gameObject); Wait (7.5f);
		Drop (material.GetChild (2).gameObject, maker.gameObject); Wait (7.5f);
		Drop (material.GetChild (4).gameObject, maker.gameObject); Wait (9.5f);
		mix.play (); Wait (2);
		for (int i = 0; i < 3; i++) {
			Drop (maker.mat3.transform.GetChild (i).gameObject, maker.gameObject); Wait (2.1f);
		}
		Wait (1.1f);
		mix.play (); Wait (7.6f);
		// bowl2 and later in_oven start inactive, so earlier steps must activate them before these
		// drops can touch anything.
		Drop (mix.bowl2, mix.mix_bowl); Wait (8.5f);
		mix.onov ();
		Drop (mix.mix_bowl, mix.oven_body); Wait (12);
		Click (mix.off_btn);
		Drop (mix.in_oven, mix.trayout); Wait (2.1f);
		mix.next2 ();
	}

	public static void Oven(){
		var oven = Find<ForOvenTrigger> ();
		Wait (0.1f);
		Drop (GameObject.Find ("raw_bowl"), oven.gameObject); Wait (12);
		Drop (oven.sbowl, oven.emp_obj); Wait (3.4f);
		Find<OvenScene> ().next2 ();
	}

	public static void CakeCutting(){
		var plate = Find<cakeplatetrigger> ();
		Wait (0.1f);
		// Pairs run by index: pie with cream, bowl2 with cream2, bwol3 with cream3.
		GameObject[] pies = { GameObject.Find ("pie"), plate.bowl2, plate.bwol3 }, creams = { plate.cream, plate.cream2, plate.cream3 };
		for (int i = 0; i < 3; i++) {
			Drop (pies [i], plate.gameObject); Wait (4.5f);
			Drop (creams [i], plate.gameObject); Wait (11);
		}
		foreach (GameObject texture in new[] { plate.texture, plate.texture2, plate.texture3, plate.texture4, plate.texture5, plate.texture6, plate.texture7, plate.texture8 }) {
			Drop (texture, plate.gameObject); Wait (2.3f);
		}
		GameObject cake = Find<CakeOntrig> ().gameObject;
		Drop (GameObject.Find ("c1"), cake); Wait (3);
		Drop (GameObject.Find ("c2"), cake); Wait (4.5f);
		Find<CakeMaker> ().next2 ();
	}

	public static void DecoCake(){
		var deco = Find<DecoCake> ();
		GameObject car = Find<CarTrig> ().gameObject;
		Wait (2.1f);
		// Children 0 and 1 of plate1 are cookie1, built locked, and cookie2, built draggable.
		Drop (deco.plate1.transform.GetChild (0).gameObject, car);
		Drop (deco.plate1.transform.GetChild (1).gameObject, car); Wait (1.1f);
		Click (deco.pur_btn); Wait (3.1f);
		Drop (deco.bowl, car); Wait (4.5f);
		deco.top1 (); Wait (1.1f);
		var panels = Find<DecoScene> ();
		panels.openincre (); panels.incree (2);
		panels.openglas (); panels.openfork (); panels.forksss (1);
		panels.openplates (); panels.platesss (3); Wait (1.1f);
		deco.next2 ();
	}

	public static void Final(){
		Wait (0.1f);
		Find<FinalScene> ().next2 ();
	}

	/// <summary>Milk, flour and a colour into each of the four bowls, each mixed full.</summary>
	public static void ColorMixing(){
		var mixer = Find<ColorMixing> ();
		Transform material = mixer.material.transform;
		GameObject[] bowls = { mixer.bowl, mixer.bowl2, mixer.bowl3, mixer.bowl4 };
		Wait (0.1f);
		for (int i = 0; i < 4; i++) {
			Drop (material.GetChild (0).gameObject, bowls [i]); Wait (7.5f);
			Drop (material.GetChild (1).gameObject, bowls [i]); Wait (8.5f);
			// Child 1 is colour2 each round, while 2 + i walks colour3 to colour6; for example i =
			// 3 gives child 5, colour6. Bowls 2 to 4 start inactive, so each must be activated
			// before its round or its drops touch nothing.
			Drop (material.GetChild (2 + i).gameObject, bowls [i]); Wait (4.6f);
			mixer.play (); Wait (6);
		}
		mixer.next2 ();
	}
}
