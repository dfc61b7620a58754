/*
 * xUnit cases for the bakery shopping scene and the dressing scene. Each case loads a scene
 * through SceneTest and Host, then drives it with frames, waits, drops, pointer events and sent
 * messages. Static state such as Game.currentLevel, Game.itemcount, BakeryScene.RandItem and
 * GameSaveData.Instance.unlockLevel is set before loading when a case needs a later round. The
 * unlock cases also read the saved PlayerPrefs value, so they show both the in-memory and the
 * on-disk effect.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Host;
using Object = UnityEngine.Object;

/// <summary>5_Bakery_Scene and the dressing level, LoadingScene.</summary>
public class BakeryAndDressingTests : SceneTest {
	static GameObject Trolley => Object.FindObjectOfType<ItemsInTRolly> ().gameObject;

	[Fact]
	public void RequestAppearsAfterOneSecond(){
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		// Nothing is found at 0.9 s and item0's copy is found at 1.1 s, which puts the first
		// request between those two times.
		Wait (0.9f);
		Assert.Null (GameObject.Find ("item0(Clone)"));
		Wait (0.2f);
		GameObject request = GameObject.Find ("item0(Clone)");
		Assert.Same (request, BakeryScene.CloneItemToBuy);
		Same (bakery.ItemtoBuyPlace.transform.position, request.transform.position);
		// The shown request is drawn at order 18, and its Drag and collider are off so it can't be
		// picked up, while the trolley's collider stays on to take drops.
		Assert.Equal (18, request.GetComponent<tk2dSprite> ().SortingOrder);
		Assert.False (request.GetComponent<Drag> ().enabled || request.GetComponent<BoxCollider> ().enabled);
		Assert.True (Trolley.GetComponent<BoxCollider> ().enabled);
	}

	[Fact]
	public void ASecondVisitStartsFromTheFirstItem(){
		Load<BakeryScene> ("5_Bakery_Scene");
		// After Players.Bakery runs, loading the scene again must still ask for item0 first and
		// count a right drop as 1.
		Players.Bakery ();
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		Wait (1.1f);
		Assert.NotNull (GameObject.Find ("item0(Clone)"));
		Drop (bakery.items [0], Trolley);
		Wait (1.3f);
		Assert.Equal (1, Game.itemcount);
	}

	[Fact]
	public void DraggedItemFollowsThePointerAndSnapsBack(){
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		GameObject item = bakery.items [2];
		item.transform.localPosition = new Vector3 (1, 1, 0);
		Engine.Frame ();
		// Grabbing 10 pixels right of the item's centre checks that the grab offset is kept rather
		// than the item jumping to the pointer.
		Input.mousePosition = Camera.main.WorldToScreenPoint (item.transform.position) + new Vector3 (10, 0, 0);
		Engine.MouseDown (item);
		Assert.Equal (14, item.GetComponent<tk2dSprite> ().SortingOrder);
		// At the stub camera's default scale, one pixel is 10/720 = 1/72 world unit, so 72 and 144
		// pixels move the item from (1, 1) to (2, 3).
		Input.mousePosition = Input.mousePosition + new Vector3 (72, 144, 0);
		Engine.MouseDrag (item);
		Same (new Vector3 (2, 3, -1), item.transform.position);
		Engine.MouseUp (item);
		// On release the item goes back to its shelf spot and to order 2, below the 14 it had
		// while dragged.
		Same (new Vector3 (1, 1, 0), item.transform.localPosition);
		Assert.Equal (2, item.GetComponent<tk2dSprite> ().SortingOrder);
	}

	[Fact]
	public void RequestedItemGoesIntoTheTrolleyAndTheNextIsAsked(){
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		var trolley = Trolley.GetComponent<ItemsInTRolly> ();
		Wait (1.1f);
		Drop (bakery.items [0], Trolley);
		Assert.True (trolley.done.isPlaying && trolley.comp.isPlaying);
		Assert.False (bakery.items [0].GetComponent<Drag> ().enabled);
		// The timeline runs as follows: by 0.25 s the dropped item is hidden and the trolley shows
		// its product, 1 s later the request is gone with itemcount and RandItem both at 1, and
		// 1.1 s after that item1 is asked for.
		Wait (0.25f);
		Assert.False (bakery.items [0].activeSelf);
		Assert.True (Shown (trolley.prod.transform.GetChild (0).gameObject));
		Wait (1);
		Assert.Null (GameObject.Find ("item0(Clone)"));
		Assert.Equal (1, Game.itemcount);
		Assert.Equal (1, BakeryScene.RandItem);
		Wait (1.1f);
		Assert.NotNull (GameObject.Find ("item1(Clone)"));
	}

	[Fact]
	public void AnotherItemChangesNothing(){
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		Wait (1.1f);
		// items[1] is not the requested item0, so it stays on the shelf and draggable, both
		// counters stay 0 and item0 is still asked for.
		Drop (bakery.items [1], Trolley);
		Wait (1.5f);
		Assert.True (bakery.items [1].activeSelf && bakery.items [1].GetComponent<Drag> ().enabled);
		Assert.Equal (0, Game.itemcount);
		Assert.Equal (0, BakeryScene.RandItem);
		Assert.NotNull (GameObject.Find ("item0(Clone)"));
	}

	[Theory]
	[InlineData (1, 1, 2)]
	[InlineData (1, 2, 2)]
	public void TheSixthItemBringsNextAndUnlocksOnlyTheHighestLevel(int currentLevel, int unlockLevel, int after){
		// Both rows play level 1. When it equals the unlock level (first row) the unlock rises to
		// 2 and is saved, and when the unlock is already 2 (second row) it stays 2 and nothing is
		// written, so PlayerPrefs gives its default of 0.
		Game.currentLevel = currentLevel;
		GameSaveData.Instance.unlockLevel = unlockLevel;
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		// Starting at index 5 makes one right drop finish the sixth and last item.
		BakeryScene.RandItem = 5; Game.itemcount = 5;
		Wait (1.1f);
		Drop (bakery.items [5], Trolley);
		Wait (2.3f);
		Assert.Equal (6, Game.itemcount);
		NextIn (Trolley.GetComponent<ItemsInTRolly> ().next);
		Assert.Equal (after, GameSaveData.Instance.unlockLevel);
		Assert.Equal (currentLevel == unlockLevel ? after : 0, PlayerPrefs.GetInt ("unlockLevel", 0));
		// No seventh request follows the last item.
		Assert.Null (GameObject.Find ("item6(Clone)"));
	}

	[Fact]
	public void TheBakeryNextGoesBackToStoreSelection(){
		var bakery = Load<BakeryScene> ("5_Bakery_Scene");
		bakery.next2 ();
		Assert.True (bakery.end.isPlaying);
		Wait (2.1f);
		Assert.Equal ("3_Store_Selection_Scene", Engine.LoadedScene);
	}

	[Theory]
	[InlineData ("dress", "for_dress", "cloneofdress")]
	[InlineData ("hat", "for_hat", "cloneofhat")]
	[InlineData ("shoes", "for_shoes", "cloneofshoes")]
	public void CategoryShowsItsPanelAndThreeItemsEvenWhenPressedAgain(string category, string panel, string holder){
		var dressing = Load<DressingScene> ("LoadingScene");
		// Pressing the category twice must still leave exactly three items, not six.
		dressing.gameObject.SendMessage (category);
		dressing.gameObject.SendMessage (category);
		foreach (string p in new[] { "for_dress", "for_hat", "for_shoes" })
			Assert.Equal (p == panel, ((GameObject)typeof(DressingScene).GetField (p).GetValue (dressing)).activeSelf);
		var parent = (GameObject)typeof(DressingScene).GetField (holder).GetValue (dressing);
		Assert.Equal (3, parent.transform.childCount);
		Same (dressing.emp3.transform.position, parent.transform.GetChild (2).position);
		Assert.True (dressing.done.isPlaying);
	}

	[Fact]
	public void ADressOnTheCharacterShowsAndUnlocksTheNextLevel(){
		// With level and unlock both at 2, finishing saves 3.
		Game.currentLevel = 2; GameSaveData.Instance.unlockLevel = 2;
		var dressing = Load<DressingScene> ("LoadingScene");
		var character = Object.FindObjectOfType<DressupTrig> ();
		dressing.dress (); Engine.Frame ();
		Drop (DressingScene.clone2, character.gameObject);
		Assert.False (DressingScene.clone2.GetComponent<Drag> ().enabled);
		// Once dropped, the dress can't be dragged again and ends at (3.06, 0.1).
		At (3.06f, 0.1f, DressingScene.clone2);
		// Only the character's child 1 is shown for this dress, and the dress count becomes 1.
		Assert.Equal (new[] { false, true, false }, new[] { 0, 1, 2 }.Select (i => Shown (character.transform.GetChild (i).gameObject)));
		Assert.Equal (1, Game.dresscount);
		Wait (1);
		NextIn (character.next);
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockLevel", 0));
	}

	[Fact]
	public void TheSecondHatChangesTheLookWithoutCounting(){
		var dressing = Load<DressingScene> ("LoadingScene");
		var character = Object.FindObjectOfType<DressupTrig> ();
		dressing.hat (); Engine.Frame ();
		Drop (DressingScene.clone5, character.gameObject);
		Assert.True (Shown (character.transform.GetChild (4).gameObject));
		Assert.Equal (0, Game.dresscount);
		Wait (1);
		// A hat doesn't count toward dresscount, so next stays at x 0 and doesn't slide in.
		Assert.Equal (0, character.next.transform.localPosition.x);
	}

	[Fact]
	public void TheDressingNextGoesBackToStoreSelection(){
		var dressing = Load<DressingScene> ("LoadingScene");
		dressing.next2 ();
		Assert.True (dressing.end.isPlaying);
		// sc_count is already 1 right after next2, before the store selection loads at about 2 s.
		Assert.Equal (1, Game.sc_count);
		Wait (2.1f);
		Assert.Equal ("3_Store_Selection_Scene", Engine.LoadedScene);
	}
}
