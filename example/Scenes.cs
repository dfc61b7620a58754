/*
 * Builds each scene's objects before it is played: Register wraps every Table builder in a loader
 * that first calls Host.NewScene, which clears the name map and makes the camera, and stores it in
 * Engine.Scenes, so Engine.LoadScene runs it after destroying the old root objects. Builders make
 * objects by name through Host and set the states the scripts expect at start: hidden objects,
 * disabled colliders, buttons and animators, zero scales and clear colours. Wire comes last in
 * each builder, once every object a field names exists. Program takes the play half of the same
 * entry after the load.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static Host;

/// <summary>
/// The scene table: for each scene name the scripts load, the objects that scene's scripts use,
/// as Unity would load them from the scene file. The colour-mixing level is keyed by its script.
/// </summary>
public static class Scenes {
	/// <summary>Each scene's builder and its player.</summary>
	public static readonly Dictionary<string, (Action build, Action play)> Table = new Dictionary<string, (Action, Action)> {
		{ "1_Main_Scene", (MainScene, Players.MainScene) }, { "2_Goto_Store", (GotoStore, Players.GotoStore) },
		{ "3_Store_Selection_Scene", (StoreSelection, Players.StoreSelection) }, { "4_Road_scene", (Road, Players.Road) },
		{ "4_MiniGame", (MiniGame, Players.MiniGame) }, { "4_MiniGame4a", (MiniGame4a, Players.MiniGame4a) },
		{ "5_Bakery_Scene", (Bakery, Players.Bakery) }, { "LoadingScene", (Dressing, Players.Dressing) },
		{ "7_Making_Mixture", (MakingMixture, Players.MakingMixture) }, { "8_OvenScene", (Oven, Players.Oven) },
		{ "9_Cake_Cutting", (CakeCutting, Players.CakeCutting) }, { "10_Deco_Cake", (DecoCake, Players.DecoCake) },
		{ "11_final_Scene", (Final, Players.Final) }, { "ColorMixing", (ColorMixing, Players.ColorMixing) },
	};

	public static void Register(){
		// Register must run before the first LoadScene, whose Engine.Scenes[name] lookup throws
		// for an unknown name. NewScene comes first so the name map and camera are fresh; each
		// lambda captures its own loop variable, so each name keeps its own builder.
		foreach (var scene in Table) Engine.Scenes [scene.Key] = () => { NewScene (); scene.Value.build (); };
	}

	static void MainScene(){
		// OnDen sits on Sound; Alias lets a field named bg wire to that same object instead of a
		// new plain one.
		var den = Script<OnDen> ("Sound", "Untagged", typeof(AudioSource));
		Alias ("bg", den.gameObject);
		var main = Script<MainScene> ("MainScene");
		Button ("p", main.gameObject, "pla");
		Button ("von", main.gameObject, "von1");
		Button ("vof", main.gameObject, "voff");
		Hide (N ("dialof"), N ("emp"));
		// Wire fills each unset field with N(field name), which makes an empty object for a name
		// not yet built; a later Make of that name would register a second object while the field
		// kept the first.
		Wire (main); Wire (den);
	}

	static void GotoStore(){
		var go = Script<GotoScene> ("GotoScene");
		// Passing false leaves go_btn's tk2dButton and Animator disabled.
		Button ("go_btn", go.gameObject, "go", false);
		Wire (go);
		Wire (Script<DialogShow> ("DialogShow"));
	}

	static void StoreSelection(){
		var sel = Script<StoreSelectionScene> ("StoreSelectionScene");
		// The arrays are set by hand, since Wire fills only GameObject and listed component
		// fields; Players.StoreSelection relies on this order when it takes the last enabled
		// button.
		sel.buttons = new[] { Button ("sto_btn", sel.gameObject, "store"), Button ("dre_btn", sel.gameObject, "dress"), Button ("make_btn", sel.gameObject, "make") };
		sel.unbuttons = new[] { N ("lock1"), N ("lock2"), N ("lock3") };
		Wire (sel);
	}

	static void Road(){
		// car needs the BoxCollider for its touch with stop; its Animator and bg's start off.
		Make ("car", null, "Untagged", typeof(Animator), typeof(BoxCollider)).GetComponent<Animator> ().enabled = false;
		Make ("bg", null, "Untagged", typeof(Animator)).GetComponent<Animator> ().enabled = false;
		Make ("go_btn", null, "Untagged", typeof(Animator));
		Wire (Script<RoadScene> ("RoadScene"));
		Wire (Script<StopTrigerer> ("stop", "Untagged", typeof(BoxCollider)));
	}

	static void MiniGame(){
		// car is built before Wire, so MiniGame's car field gets this object with its
		// BoxCollider2D.
		Make ("car", null, "Player", typeof(Rigidbody2D), typeof(BoxCollider2D), typeof(tk2dSpriteAnimator), typeof(Animator));
		Wire (Script<MiniGame> ("MiniGame"));
		Hide (N ("exi_pannel"), N ("dial"), N ("text"));
		Wire (Script<SocreCounter> ("score_trigger", "Untagged", typeof(BoxCollider2D)));
		Wire (Script<ENdTriger> ("end_trigger", "Untagged", typeof(BoxCollider2D)));
		Wire (Script<EndOfTheScene> ("finish", "Untagged", typeof(BoxCollider2D)));
		Wire (Script<Cointrigerscript> ("coin", "Untagged", typeof(BoxCollider2D)));
	}

	static void MiniGame4a(){
		Script<Scene2a> ("Scene2a");
	}

	static void Bakery(){
		GameObject shelf = Make ("Bakery_Products");
		var bakery = Script<BakeryScene> ("BakeryScene");
		// Item i is named and tagged item plus i, so items[2] is item2 tagged item2.
		bakery.items = Enumerable.Range (0, 6).Select (i => Item ("item" + i, shelf, "item" + i, true, typeof(tk2dSprite))).ToArray ();
		var trolley = Script<ItemsInTRolly> ("trolley", "Untagged", typeof(BoxCollider));
		// The trolley's collider starts off, so drops onto it send nothing until it is enabled.
		trolley.GetComponent<BoxCollider> ().enabled = false;
		// startcall is a script reference, which Wire does not fill.
		trolley.startcall = bakery;
		Alias ("triger", trolley.gameObject); Alias ("triigwe", trolley.gameObject);
		foreach (GameObject product in Children (N ("prod"), "product", 6, typeof(MeshRenderer)))
			product.GetComponent<MeshRenderer> ().enabled = false;
		Wire (bakery); Wire (trolley);
	}

	static void Dressing(){
		// With prefabs inactive, the nine items under it are inactive in hierarchy: they get no
		// Awake, Start or Update, and Touch skips them.
		GameObject prefabs = Make ("prefabs");
		prefabs.SetActive (false);
		foreach (string kind in new[] { "dress", "hat", "sho" })
			for (int i = 1; i <= 3; i++)
				Item (kind + i, prefabs, (kind == "dress" ? "dres" : kind == "sho" ? "shoe" : kind) + i);
		var character = Script<DressupTrig> ("character", "dresschr", typeof(BoxCollider));
		foreach (GameObject look in Children (character.gameObject, "look", 9, typeof(MeshRenderer)))
			look.GetComponent<MeshRenderer> ().enabled = false;
		Wire (Script<DressingScene> ("DressingScene"));
		Wire (character);
	}

	/// <summary>An ingredient: draggable when unlocked, child 0 the pouring look, child 1 the pour.</summary>
	static GameObject Ingredient(string name, GameObject parent, string tag, bool unlocked){
		GameObject o = Item (name, parent, tag, unlocked, typeof(MeshRenderer));
		Make (name + "_pour", o, "Untagged", typeof(MeshRenderer), typeof(tk2dSprite), typeof(ParticleSystem)).GetComponent<MeshRenderer> ().enabled = false;
		Make (name + "_drops", o, "Untagged", typeof(ParticleSystem));
		return o;
	}

	/// <summary>A sprite with two sprite children, the second also pouring.</summary>
	static GameObject SpriteBowl(string name, GameObject parent, string tag){
		GameObject o = Make (name, parent, tag, typeof(tk2dSprite));
		Make (name + "_in", o, "Untagged", typeof(tk2dSprite));
		Make (name + "_pour", o, "Untagged", typeof(tk2dSprite), typeof(ParticleSystem));
		return o;
	}

	static GameObject Machine(MonoBehaviour script){
		GameObject machine = Make ("machine", null, "Untagged", typeof(tk2dSpriteAnimator), typeof(tk2dSprite));
		// Button calls N("machine"), which finds the object just made, so the disabled tk2dButton,
		// sending play to the script, and an Animator land on it.
		Button ("machine", script.gameObject, "play", false);
		machine.GetComponent<tk2dSpriteAnimator> ().enabled = false;
		Make ("machine_bowl", machine, "Untagged", typeof(tk2dSprite));
		Alias ("machine2", machine);
		return machine;
	}

	static void MakingMixture(){
		var mix = Script<mixture> ("mixture");
		Machine (mix);
		GameObject material = Make ("material");
		Alias ("milk_bottle", Ingredient ("milk", material, "ma1", false));
		// Only child 0's Drag, milk's, is turned on; its BoxCollider stays disabled as Item left
		// it.
		material.transform.GetChild (0).GetComponent<Drag> ().enabled = true;
		Ingredient ("oil", material, "ma2", false);
		Ingredient ("flour_bag", material, "ma3", false);
		Ingredient ("sugar", material, "Untagged", false);
		Ingredient ("butter", material, "ma5", false);
		GameObject eggs = Make ("mat3");
		for (int i = 1; i <= 3; i++) Item ("egg" + i, eggs, "ma4", false, typeof(tk2dSpriteAnimator)).GetComponent<tk2dSpriteAnimator> ().enabled = false;
		foreach (string sprite in new[] { "flour", "flour2", "flour3" }) Make (sprite, null, "Untagged", typeof(tk2dSprite));
		var maker = Script<MakingMixture> ("bowl", "bow", typeof(BoxCollider));
		// N makes each layer plain if absent; new Vector3() is zero scale.
		foreach (string layer in new[] { "milklayer", "oillayer", "florlayer", "egglayer", "mix_layer" }) N (layer).transform.localScale = new Vector3 ();
		GameObject bowls = Make ("bowls");
		GameObject mixed = Item ("bowl2", bowls, "bow", true);
		Make ("bowl2_layer", mixed);
		Make ("bowl2_pour", mixed, "Untagged", typeof(ParticleSystem));
		mixed.SetActive (false);
		var tin = Script<bowlmixtrig> ("mix_bowl", "mbow", typeof(tk2dSprite));
		// tin is moved under bowls after Script made it at the root, and gets a disabled Drag
		// without the collider handling Item does.
		tin.transform.parent = bowls.transform;
		tin.gameObject.AddComponent<Drag> ().enabled = false;
		SpriteBowl ("mixbowl", null, "Untagged"); SpriteBowl ("mixbowl2", null, "Untagged");
		var oven = Script<Oventrigger> ("oven_body", "ove", typeof(BoxCollider));
		oven.GetComponent<BoxCollider> ().enabled = false;
		Make ("rot", null, "Untagged", typeof(Animator)).GetComponent<Animator> ().enabled = false;
		Button ("off_btn", mix.gameObject, "offov", false);
		Item ("in_oven", bowls, "afbow", false).SetActive (false);
		// N makes close_dor and open_dor, then each gets a second name, so fields named either way
		// wire to one object.
		Alias ("closed_door", N ("close_dor")); Alias ("open_door", N ("open_dor"));
		var trayout = Script<outTRig> ("trayout", "trout", typeof(BoxCollider));
		Hide (N ("ind1"), N ("ind4"), N ("ind5"), N ("ind6"), N ("ind7"), N ("can"), N ("bakedmuf"), N ("tra_out"), N ("open_dor"), N ("off_btn"), trayout.gameObject);
		Wire (mix); Wire (maker); Wire (tin); Wire (oven); Wire (trayout);
	}

	static void Oven(){
		Wire (Script<OvenScene> ("OvenScene"));
		var oven = Script<ForOvenTrigger> ("oven", "ove", typeof(BoxCollider2D), typeof(MeshRenderer));
		oven.GetComponent<MeshRenderer> ().enabled = false;
		GameObject counter = Make ("counter");
		// raw_bowl is the only draggable item on the counter; Players.Oven finds it by name.
		Item ("raw_bowl", counter, "bow", true, typeof(BoxCollider2D));
		GameObject baked = Item ("sbowl", counter, "bowo", false, typeof(BoxCollider2D));
		Children (baked, "sbowl_look", 2, typeof(MeshRenderer));
		foreach (string bowl in new[] { "bowl", "bowl2", "bowl3" }) Item (bowl, counter, "Untagged", false, typeof(BoxCollider2D));
		Make ("mac1", null, "Untagged", typeof(MeshRenderer));
		Make ("mac2", null, "Untagged", typeof(MeshRenderer)).GetComponent<MeshRenderer> ().enabled = false;
		Make ("clos_ove", null, "Untagged", typeof(MeshRenderer));
		var spot = Script<PlaceBowlTriger> ("emp_obj", "emp", typeof(BoxCollider2D));
		// N("bowl") here returns the counter item made above, so that item starts hidden.
		Hide (N ("bowl_ins_ove"), N ("circle"), N ("tim"), N ("ind2"), N ("bowl"), N ("bak2"), spot.gameObject);
		Wire (oven); Wire (spot);
	}

	static void CakeCutting(){
		Wire (Script<CakeMaker> ("CakeMaker"));
		var plate = Script<cakeplatetrigger> ("plate", "pla", typeof(BoxCollider2D));
		GameObject table = Make ("table");
		var pies = new[] { Item ("pie", table, "pie", true, typeof(BoxCollider2D)), Item ("bowl2", table, "pie2", false, typeof(BoxCollider2D)), Item ("bwol3", table, "pie3", false, typeof(BoxCollider2D)) };
		// No components are passed, so pie_part0 and pie_part1 are bare children.
		foreach (GameObject pie in pies) Children (pie, pie.name + "_part", 2);
		foreach (string cream in new[] { "cream", "cream2", "cream3" }) {
			GameObject bottle = Item (cream, table, "bott", false, typeof(BoxCollider2D), typeof(MeshRenderer));
			Make (cream + "_drops", bottle, "Untagged", typeof(ParticleSystem));
			Make (cream + "_pour", bottle, "Untagged", typeof(tk2dSprite), typeof(MeshRenderer)).GetComponent<MeshRenderer> ().enabled = false;
		}
		foreach (string ck in new[] { "ck1", "ck2", "ck3" }) Make (ck, null, "Untagged", typeof(tk2dSprite)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		// i = 1 gives texture tagged tex; i = 5 gives texture5 tagged tex5.
		for (int i = 1; i <= 8; i++) Item (i == 1 ? "texture" : "texture" + i, table, i == 1 ? "tex" : "tex" + i, false, typeof(BoxCollider2D));
		for (int i = 2; i <= 9; i++) N ("text" + i).SetActive (false);
		Hide (N ("cakep1"), N ("cakep2"), N ("cakep3"));
		var cake = Script<CakeOntrig> ("cake", "cake", typeof(BoxCollider));
		Item ("c1", table, "c1"); Item ("c2", table, "c2");
		GameObject box = Make ("biscuitbox");
		Item ("biscuit1", box, "cok1", false); Item ("biscuit2", box, "cok2", false);
		Hide (N ("tray"));
		Wire (plate); Wire (cake);
	}

	static void DecoCake(){
		var deco = Script<DecoCake> ("DecoCake");
		var car = Script<CarTrig> ("car", "car", typeof(BoxCollider));
		GameObject cookies = Make ("plate1");
		Item ("cookie1", cookies, "cok1", false); Item ("cookie2", cookies, "cok2");
		GameObject material = Make ("material");
		foreach (string colour in new[] { "pur", "blu", "bro", "sky" })
			Button (colour + "_btn", deco.gameObject, colour + "_col", false).transform.parent = material.transform;
		GameObject bowl = Item ("bowl", Make ("table"), "bo1", false);
		foreach (GameObject look in Children (bowl, "colour", 4, typeof(MeshRenderer))) look.GetComponent<MeshRenderer> ().enabled = false;
		Make ("bowl_rim", bowl);
		Children (bowl, "pour", 4, typeof(ParticleSystem));
		// The bowl item is also found as bowl2.
		Alias ("bowl2", bowl);
		foreach (GameObject layer in Children (N ("car_color"), "car_colour", 4, typeof(tk2dSprite)))
			layer.GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		var panels = Script<DecoScene> ("DecoScene");
		// These arrays are set here because Wire leaves array fields alone.
		panels.btn_panels = Children (N ("panels"), "panel", 3);
		panels.forincre = Children (N ("incre"), "incre", 4);
		panels.forglass = Children (N ("glasses"), "glass", 4);
		panels.forplate = Children (N ("dishes"), "dish", 4);
		panels.forforks = Children (N ("forks"), "fork", 4);
		Hide (N ("ind1"), N ("ind2"), N ("ind3"), N ("ind4"), N ("ind5"), N ("to1"), N ("to2"), N ("to3"));
		Wire (deco); Wire (car); Wire (panels);
	}

	static void Final(){
		Script<FinalScene> ("FinalScene");
	}

	static void ColorMixing(){
		var mixer = Script<ColorMixing> ("ColorMixing");
		Machine (mixer);
		GameObject material = Make ("material");
		// Here milk starts unlocked, unlike in MakingMixture.
		Alias ("milk_bottle", Ingredient ("milk", material, "ma1", true));
		// i = 2 gives colour2 tagged ma2, up to colour6 tagged ma6; they become material's
		// children 1 to 5.
		for (int i = 2; i <= 6; i++) Ingredient ("colour" + i, material, "ma" + i, false);
		foreach (string flour in new[] { "flour1", "flour2", "flour3", "flour4" })
			Make (flour, null, "Untagged", typeof(tk2dSprite)).GetComponent<tk2dSprite> ().color = new Color (1, 1, 1, 0);
		foreach (string name in new[] { "bowl", "bowl2", "bowl3", "bowl4" }) {
			BowlTig bowl = Script<BowlTig> (name, "bow", typeof(BoxCollider));
			// Only the first bowl starts active with its collider on; the other three stay off
			// until switched on.
			bowl.gameObject.SetActive (name == "bowl");
			bowl.GetComponent<BoxCollider> ().enabled = name == "bowl";
			// The layers are set before Wire, which skips fields that are not null, so these
			// children stay.
			bowl.milklayer = Make (name + "_milk", bowl.gameObject); bowl.florlayer = Make (name + "_flour", bowl.gameObject);
			// The chained assignment gives both layers the same zero scale.
			bowl.milklayer.transform.localScale = bowl.florlayer.transform.localScale = new Vector3 ();
		}
		Hide (N ("ind2"), N ("ind3"));
		Wire (mixer);
		// N finds each bowl by the name Script registered, whether active or not.
		foreach (string name in new[] { "bowl", "bowl2", "bowl3", "bowl4" }) Wire (N (name).GetComponent<BowlTig> ());
	}
}
