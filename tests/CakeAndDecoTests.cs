/*
 * xUnit cases for cake cutting, cake decoration and colour mixing, driven through Host helpers by
 * loading a scene, dropping items on triggers and waiting out the scripted delays. Many cases walk
 * a whole sequence in a loop with parallel arrays (item, layer and what comes next) and check each
 * step at set times. Static counters on Game and cakeplatetrigger are set to non-zero before some
 * loads to prove the scene resets them on its first frame. Scene changes are read from
 * Engine.LoadedScene after a wait, because loading happens at the end of a frame.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;
using Object = UnityEngine.Object;

/// <summary>9_Cake_Cutting, 10_Deco_Cake (DecoCake, CarTrig, DecoScene) and the colour-mixing level.</summary>
public class CakeAndDecoTests : SceneTest {
	static GameObject Car => Object.FindObjectOfType<CarTrig> ().gameObject;

	[Fact]
	public void CakeCuttingStartsAtZeroAndNextGoesToDecoration(){
		// Because botcount is non-zero before the load, the 0 read one frame later must come from
		// the scene's own reset.
		cakeplatetrigger.botcount = 2;
		var maker = Load<CakeMaker> ("9_Cake_Cutting");
		Engine.Frame ();
		Assert.Equal (0, cakeplatetrigger.botcount);
		maker.next2 ();
		Engine.Frame ();
		Assert.Equal ("10_Deco_Cake", Engine.LoadedScene);
	}

	[Theory]
	[InlineData ("pla", true)]
	[InlineData ("Untagged", false)]
	public void APieOnThePlateTurnsOutAndBringsTheCream(string plateTag, bool turned){
		// The pie turns out only on a plate tagged "pla". With any other tag, child 1 of the pie
		// stays active, cakep1 stays hidden and the cream never becomes draggable.
		var plate = Load<cakeplatetrigger> ("9_Cake_Cutting");
		plate.tag = plateTag;
		GameObject pie = GameObject.Find ("pie");
		Drop (pie, plate.gameObject);
		Wait (2.3f);
		Assert.Equal (turned, plate.cakep1.activeSelf);
		Assert.Equal (!turned, pie.transform.GetChild (1).gameObject.activeSelf);
		Wait (2.2f);
		Assert.Equal (turned, plate.cream.GetComponent<Drag> ().enabled && plate.cream.GetComponent<BoxCollider2D> ().enabled);
	}

	[Fact]
	public void EachCreamBottleFadesItsLayerAndBringsTheNextPie(){
		var plate = Load<cakeplatetrigger> ("9_Cake_Cutting");
		// Each round drops a cream and checks three stages: its particles play by 3 s, by 8.6 s
		// its layer is opaque and the particles have stopped, and by 10.9 s the next item can be
		// dragged.
		GameObject[] creams = { plate.cream, plate.cream2, plate.cream3 }, layers = { plate.ck1, plate.ck2, plate.ck3 }, nexts = { plate.bowl2, plate.bwol3, plate.texture };
		for (int i = 0; i < 3; i++) {
			Unlock (creams [i]);
			Drop (creams [i], plate.gameObject);
			Wait (3);
			Assert.True (creams [i].transform.GetChild (0).GetComponent<ParticleSystem> ().isPlaying);
			Wait (5.6f);
			// The alpha is compared to two decimal places, allowing for a fade that stops just
			// short of 1.
			Assert.Equal (1, layers [i].GetComponent<tk2dSprite> ().color.a, 2);
			Assert.False (creams [i].transform.GetChild (0).GetComponent<ParticleSystem> ().isPlaying);
			Wait (2.3f);
			Assert.True (nexts [i].GetComponent<Drag> ().enabled);
			// botcount climbs 1, 2 and then stays 2 on the third round.
			Assert.Equal (i < 2 ? i + 1 : 2, cakeplatetrigger.botcount);
		}
		Wait (1);
		At (2.8f, -2.07f, plate.plate2);
	}

	[Fact]
	public void EachTextureUnlocksTheNextAndTheLastBringsNext(){
		var plate = Load<cakeplatetrigger> ("9_Cake_Cutting");
		GameObject[] textures = { plate.texture, plate.texture2, plate.texture3, plate.texture4, plate.texture5, plate.texture6, plate.texture7, plate.texture8 };
		// Texture i and text i are paired: each drop hides the texture and shows its text at once,
		// and 2.2 s later the next texture can be dragged. The eighth drop has no next texture and
		// brings the next button instead.
		GameObject[] texts = { plate.text2, plate.text3, plate.text4, plate.text5, plate.text6, plate.text7, plate.text8, plate.text9 };
		Unlock (textures [0]);
		for (int i = 0; i < 8; i++) {
			Drop (textures [i], plate.gameObject);
			Assert.False (textures [i].activeSelf);
			Assert.True (texts [i].activeSelf);
			Wait (2.2f);
			if (i < 7) Assert.True (textures [i + 1].GetComponent<Drag> ().enabled);
		}
		NextIn (plate.next);
	}

	[Fact]
	public void CakePiecesSnapInAndTheBiscuitsGoToTheCar(){
		var cake = Load<CakeOntrig> ("9_Cake_Cutting");
		GameObject c1 = GameObject.Find ("c1"), c2 = GameObject.Find ("c2");
		// c1 is parented to the cake within 0.4 s and sits at its final spot by 3.9 s, while the
		// plates slide to x 9 and 3.36.
		Drop (c1, cake.gameObject);
		Wait (0.4f);
		Assert.Same (cake.transform, c1.transform.parent);
		Wait (3.5f);
		At (-0.0211f, 0.3376f, c1);
		At (9, -2.3576f, cake.plate1);
		At (3.36f, -2.3576f, cake.plate2);
		Drop (c2, cake.gameObject);
		Wait (4.4f);
		// After c2, the biscuits have moved from the box to the car, the tray shows and the cake
		// object is switched off.
		Assert.Equal (0, cake.biscuitbox.transform.childCount);
		Assert.Equal (2, cake.car.transform.childCount);
		Assert.True (cake.car.transform.GetChild (0).GetComponent<Drag> ().enabled);
		Assert.True (cake.tray.activeSelf);
		Assert.False (cake.gameObject.activeSelf);
	}

	[Fact]
	public void PlateSlidesInThenItsFirstChildIsDraggable(){
		// The non-zero machcount must read 0 after the first frame, and the plate reaches x 3.36
		// within 2 s.
		Game.machcount = 2;
		var deco = Load<DecoCake> ("10_Deco_Cake");
		Engine.Frame ();
		Assert.Equal (0, Game.machcount);
		Wait (2);
		At (3.36f, -2.3576f, deco.plate1);
		Assert.True (deco.ind1.activeSelf && deco.plate1.transform.GetChild (0).GetComponent<Drag> ().enabled);
	}

	[Theory]
	[InlineData ("pur_col", 1)]
	[InlineData ("blu_col", 0)]
	[InlineData ("bro_col", 2)]
	[InlineData ("sky_col", 3)]
	public void AColourButtonChoosesTheBowlColour(string button, int colour){
		var deco = Load<DecoCake> ("10_Deco_Cake");
		// The buttons map to colours as blu 0, pur 1, bro 2 and sky 3. Only the bowl child with
		// that index shows, and all four buttons are turned off so the choice can't change.
		deco.gameObject.SendMessage (button);
		Assert.Equal (colour, Game.colorcount);
		Assert.Equal (Enumerable.Range (0, 4).Select (i => i == colour), Enumerable.Range (0, 4).Select (i => Shown (deco.bowl.transform.GetChild (i).gameObject)));
		Assert.All (new[] { deco.pur_btn, deco.blu_btn, deco.bro_btn, deco.sky_btn }, b => Assert.False (b.GetComponent<tk2dButton> ().enabled));
		Wait (3);
		// The bowl becomes draggable 3 s after the choice.
		Assert.True (deco.bowl.GetComponent<Drag> ().enabled);
	}

	[Fact]
	public void TwoBiscuitsOnTheCartEnableTheColours(){
		var deco = Load<DecoCake> ("10_Deco_Cake");
		var car = Car.GetComponent<CarTrig> ();
		Wait (2.1f);
		// One biscuit counts 1 but leaves the colour buttons off. The second turns on ind2, ind5
		// and all four material buttons, and can't be dragged again.
		Drop (deco.plate1.transform.GetChild (0).gameObject, Car);
		Assert.Equal (1, Game.biscount);
		Assert.False (deco.pur_btn.GetComponent<tk2dButton> ().enabled || car.ind2.activeSelf);
		Drop (deco.plate1.transform.GetChild (1).gameObject, Car);
		Assert.False (deco.plate1.transform.GetChild (1).GetComponent<Drag> ().enabled);
		Assert.True (car.ind2.activeSelf && car.ind5.activeSelf);
		Assert.All (Enumerable.Range (0, 4), i => Assert.True (car.material.transform.GetChild (i).GetComponent<tk2dButton> ().enabled));
		Wait (1);
		// The cookbox slides to x 8 within 1 s.
		At (8, 0.03f, car.cookbox);
	}

	[Theory]
	[InlineData ("blu_col", "blu_layer")]
	[InlineData ("sky_col", "sky_layer")]
	public void TheChosenColourPoursOnTheCart(string button, string layer){
		var deco = Load<DecoCake> ("10_Deco_Cake");
		var car = Car.GetComponent<CarTrig> ();
		deco.gameObject.SendMessage (button);
		int colour = Game.colorcount;
		Wait (3);
		Drop (deco.bowl, Car);
		Wait (2);
		// Bowl children 5 to 8 hold one particle system per colour, at 5 plus the colour index,
		// and only the chosen one may be pouring at 2 s.
		Assert.Equal (Enumerable.Range (5, 4).Select (i => i == 5 + colour), Enumerable.Range (5, 4).Select (i => deco.bowl.transform.GetChild (i).GetComponent<ParticleSystem> ().isPlaying));
		Assert.True (Game.flour2);
		Wait (1.9f);
		// By 3.9 s the car's layer for the colour is opaque to one decimal place, flour2 is back
		// to false and the pour has stopped. By 7.9 s the named layer has shrunk to zero scale.
		Assert.Equal (1, car.car_color.transform.GetChild (colour).GetComponent<tk2dSprite> ().color.a, 1);
		Assert.False (Game.flour2 || deco.bowl.transform.GetChild (5 + colour).GetComponent<ParticleSystem> ().isPlaying);
		Wait (4);
		Same (new Vector3 (), GameObject.Find (layer).transform.localScale);
		At (-0.32f, 0, car.toping_btn);
	}

	[Fact]
	public void AToppingShowsAloneAndBringsNext(){
		var deco = Load<DecoCake> ("10_Deco_Cake");
		deco.top2 ();
		// top2 shows to2 alone and sets topingcount to 1.
		Assert.Equal (new[] { false, true, false }, new[] { deco.to1, deco.to2, deco.to3 }.Select (t => t.activeSelf));
		Assert.Equal (1, Game.topingcount);
		Wait (1);
		NextIn (deco.next);
	}

	[Fact]
	public void NextGoesToTheFinalScene(){
		var deco = Load<DecoCake> ("10_Deco_Cake");
		deco.next2 ();
		Assert.True (deco.end.isPlaying);
		// sc_count is 9 at once, and the final scene loads after about 2 s.
		Assert.Equal (9, Game.sc_count);
		Wait (2.1f);
		Assert.Equal ("11_final_Scene", Engine.LoadedScene);
	}

	[Fact]
	public void FourPanelOpeningsBringNext(){
		var scene = Load<DecoScene> ("10_Deco_Cake");
		// After three openings only the third panel is open and next stays at x 0. The fourth
		// opening (fork) opens panel 1, makes selcount 4 and brings next to (3.95, -2.61, 0)
		// within 5 s.
		scene.openincre (); scene.openglas (); scene.openplates ();
		Assert.Equal (new[] { false, false, true }, scene.btn_panels.Select (p => p.activeSelf));
		Wait (1);
		Assert.Equal (0, scene.next.transform.localPosition.x);
		scene.openfork ();
		Assert.True (scene.btn_panels [1].activeSelf);
		Assert.Equal (4, Game.selcount);
		Wait (5);
		Same (new Vector3 (3.95f, -2.61f, 0), scene.next.transform.localPosition);
	}

	[Fact]
	public void ChoicesShowOneItemEach(){
		var scene = Load<DecoScene> ("10_Deco_Cake");
		// Each choice shows the item one below its argument (2 to 1, 3 to 2, 1 to 0) and hides the
		// others in its list.
		scene.incree (2); scene.platesss (3); scene.forksss (1);
		Assert.Equal (new[] { false, true, false, false }, scene.forincre.Select (o => o.activeSelf));
		Assert.Equal (new[] { false, false, true, false }, scene.forplate.Select (o => o.activeSelf));
		Assert.Equal (new[] { true, false, false, false }, scene.forforks.Select (o => o.activeSelf));
		Assert.Equal (new[] { 1, 0, 2 }, new[] { Game.nu, Game.nu2, Game.nu3 });
		Assert.True (scene.done.isPlaying && scene.comp.isPlaying);
		scene.next2 ();
		Engine.Frame ();
		Assert.Equal ("11_final_Scene", Engine.LoadedScene);
	}

	[Fact]
	public void MilkAndFlourUnlockTheColourOfTheRound(){
		// With bottlcount at 2, milk fills its layer by 7.1 s and unlocks flour. Flour then fills
		// by 8.1 s and turns on Drag for material children 2 and 4 but not 3 or 5.
		Game.bottlcount = 2;
		var mixer = Load<ColorMixing> ("ColorMixing");
		var bowl = mixer.bowl.GetComponent<BowlTig> ();
		Transform material = mixer.material.transform;
		Drop (material.GetChild (0).gameObject, mixer.bowl); Wait (7.1f);
		Same (new Vector3 (1, 1, 1), bowl.milklayer.transform.localScale);
		Assert.True (bowl.ind2.activeSelf && material.GetChild (1).GetComponent<Drag> ().enabled);
		Drop (material.GetChild (1).gameObject, mixer.bowl); Wait (8.1f);
		Same (new Vector3 (1, 1, 1), bowl.florlayer.transform.localScale);
		Assert.Equal (new[] { true, false, true, false }, Enumerable.Range (2, 4).Select (i => material.GetChild (i).GetComponent<Drag> ().enabled));
		// Dropping child 4 turns on the machine's button and animator by 4.4 s, and the child is
		// hidden 2 s later.
		Drop (material.GetChild (4).gameObject, mixer.bowl); Wait (4.4f);
		Assert.True (mixer.machine.GetComponent<tk2dButton> ().enabled && mixer.machine.GetComponent<Animator> ().enabled);
		Wait (2);
		Assert.False (material.GetChild (4).gameObject.activeSelf);
	}

	[Fact]
	public void EachFullBowlBringsTheNextAndTheFourthBringsNext(){
		Game.machcount = 2;
		var mixer = Load<ColorMixing> ("ColorMixing");
		Engine.Frame ();
		Assert.Equal (0, Game.machcount);
		Assert.True (mixer.ind1.activeSelf);
		GameObject[] bowls = { mixer.bowl, mixer.bowl2, mixer.bowl3, mixer.bowl4 };
		// Each of the first three plays ends its bowl within 1.7 s: flour and machine2 are off,
		// the bowl's collider is off, the next bowl is shown, milk is draggable again and
		// bottlcount is i+1. machcount reaches i+1 and the bowl hides 4 s later.
		for (int i = 0; i < 3; i++) {
			Assert.True (bowls [i].GetComponent<BoxCollider> ().enabled);
			mixer.play ();
			Wait (1.7f);
			Assert.False (Game.flour || mixer.machine2.GetComponent<tk2dButton> ().enabled);
			Assert.False (bowls [i].GetComponent<BoxCollider> ().enabled);
			Assert.True (bowls [i + 1].activeSelf && mixer.material.transform.GetChild (0).GetComponent<Drag> ().enabled);
			Assert.Equal (i + 1, Game.bottlcount);
			Wait (4);
			Assert.Equal (i + 1, Game.machcount);
			Assert.False (bowls [i].activeSelf);
		}
		// The fourth play brings next instead of another bowl.
		mixer.play ();
		Wait (3.7f);
		NextIn (mixer.next);
	}

	[Fact]
	public void NextGoesToCakeCutting(){
		var mixer = Load<ColorMixing> ("ColorMixing");
		mixer.next2 ();
		// sc_count is 7 at once, and cake cutting loads after about 2 s.
		Assert.Equal (7, Game.sc_count);
		Wait (2.1f);
		Assert.Equal ("9_Cake_Cutting", Engine.LoadedScene);
	}
}
