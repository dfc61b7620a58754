/*
 * Drives the road scene and the jumping mini game through their buttons and trigger touches. Each
 * test loads one scene, then either touches the car against a trigger with Engine.Touch or calls a
 * button handler. It then checks animators, sounds, timeScale and the next scene. Repeated touches
 * check that a trigger acts only once.
 */
using UnityEngine;
using Xunit;
using static Host;

/// <summary>4_Road_scene, 4_MiniGame and 4_MiniGame4a.</summary>
public class RoadAndMiniGameTests : SceneTest {
	[Fact]
	public void HoldingGoDrivesTheCar(){
		var road = Load<RoadScene> ("4_Road_scene");
		road.go_btnd ();
		Assert.False (road.go_btn.GetComponent<Animator> ().enabled);
		Assert.True (road.car.GetComponent<Animator> ().enabled && road.bg.GetComponent<Animator> ().enabled && road.car_sou.isPlaying);
		// Releasing Go stops the car, the background and the engine sound again, so the car moves
		// only while Go is held.
		road.go_btnup ();
		Assert.False (road.car.GetComponent<Animator> ().enabled || road.bg.GetComponent<Animator> ().enabled || road.car_sou.isPlaying);
	}

	[Fact]
	public void TheStopTriggerStopsTheCarOnce(){
		var road = Load<RoadScene> ("4_Road_scene");
		var stop = Object.FindObjectOfType<StopTrigerer> ();
		road.go_btnd ();
		Engine.Touch (road.car, stop.gameObject);
		Engine.Frame ();
		Assert.False (road.car_sou.isPlaying || road.car.GetComponent<Animator> ().enabled || road.go_btn.activeSelf);
		Assert.True (stop.end.isPlaying && stop.comp.isPlaying);
		// Both colliders are turned off, so the second touch, made after the end sound is stopped,
		// must not replay it.
		Assert.False (road.car.GetComponent<BoxCollider> ().enabled || stop.GetComponent<BoxCollider> ().enabled);
		stop.end.Stop ();
		Engine.Touch (road.car, stop.gameObject);
		Wait (2);
		Assert.False (stop.end.isPlaying);
		NextIn (stop.next);
	}

	[Fact]
	public void NextLoadsTheBakery(){
		var road = Load<RoadScene> ("4_Road_scene");
		road.next2 ();
		Assert.True (road.clk.isPlaying);
		Wait (2.1f);
		Assert.Equal ("5_Bakery_Scene", Engine.LoadedScene);
	}

	[Fact]
	public void EachJumpIsAnImpulseOfSeven(){
		var game = Load<MiniGame> ("4_MiniGame");
		Engine.Frame ();
		game.jump ();
		// One frame after load, the jump sets the car's vertical velocity to exactly 7.
		Assert.Equal (7, game.car.GetComponent<Rigidbody2D> ().velocity.y);
	}

	[Fact]
	public void EachTouchScoresAndPauses(){
		// Score is preset to 4 so that the scene start must reset it; two touches then read 2.
		SocreCounter.score = 4;
		var counter = Load<SocreCounter> ("4_MiniGame");
		GameObject car = Object.FindObjectOfType<MiniGame> ().car;
		Engine.Frame ();
		Engine.Touch (car, counter.gameObject);
		Engine.Touch (car, counter.gameObject);
		Assert.Equal ("2", counter.ScoreShower.text);
		Assert.Equal ("2", counter.rewar.text);
		Assert.True (counter.exi_pannel.activeSelf);
		// The touches leave the exit panel open and time paused.
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void EndTriggerPausesAndShowsTheDialog(){
		var end = Load<ENdTriger> ("4_MiniGame");
		Engine.Touch (Object.FindObjectOfType<MiniGame> ().car, end.gameObject);
		Assert.Equal (0, Time.timeScale);
		Assert.True (end.dial.activeSelf && end.text.activeSelf);
	}

	[Fact]
	public void FinishStopsTheCarAndBringsNext(){
		var finish = Load<EndOfTheScene> ("4_MiniGame");
		GameObject car = Object.FindObjectOfType<MiniGame> ().car;
		Engine.Touch (car, finish.gameObject);
		Assert.False (car.GetComponent<tk2dSpriteAnimator> ().enabled || car.GetComponent<Animator> ().enabled);
		Assert.True (finish.end.isPlaying && finish.fire.isPlaying);
		Wait (2);
		NextIn (finish.next);
	}

	[Fact]
	public void ACoinSoundsOnce(){
		var coin = Load<Cointrigerscript> ("4_MiniGame");
		GameObject car = Object.FindObjectOfType<MiniGame> ().car;
		Engine.Touch (car, coin.gameObject);
		Assert.True (coin.clk.isPlaying);
		// The coin deactivates itself, so a second touch plays nothing.
		Assert.False (coin.gameObject.activeSelf);
		coin.clk.Stop ();
		Engine.Touch (car, coin.gameObject);
		Assert.False (coin.clk.isPlaying);
	}

	[Theory]
	[InlineData ("rep", "4_MiniGame")]
	[InlineData ("menu", "4_MiniGame4a")]
	public void ButtonsLoadAndResumeTime(string button, string scene){
		var game = Load<MiniGame> ("4_MiniGame");
		Time.timeScale = 0;
		// Both buttons restore timeScale to 1 at once and load their scene one frame later: rep
		// reloads the mini game and menu goes to 4_MiniGame4a.
		game.gameObject.SendMessage (button);
		Assert.Equal (1, Time.timeScale);
		Engine.Frame ();
		Assert.Equal (scene, Engine.LoadedScene);
	}

	[Fact]
	public void ExitQuitsAndScene2aGoesToTheBakery(){
		Load<MiniGame> ("4_MiniGame").exit ();
		Assert.True (Engine.quit);
		Load<Scene2a> ("4_MiniGame4a").next2 ();
		Engine.Frame ();
		Assert.Equal ("5_Bakery_Scene", Engine.LoadedScene);
	}
}
