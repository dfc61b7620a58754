/*
 * Gives every test a fresh start: it clears the engine, registers the scenes again, replaces the
 * singletons and resets the static counters. It also points saves at a new temporary folder, which
 * is deleted afterwards. Parallel runs are turned off because all of this is static state.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a new process's state: empty engine, fresh statics, its own save folder.</summary>
public abstract class SceneTest : IDisposable {
	/// <summary>
	/// A new GUID folder for each test instance keeps the PlayerPrefs files of different tests
	/// apart.
	/// </summary>
	protected readonly string saveDir = Path.Combine (Path.GetTempPath (), "game-tests-" + Guid.NewGuid ());

	protected SceneTest(){
		// This is set before anything loads, so every save in the test lands in saveDir.
		Environment.SetEnvironmentVariable ("GAME_DATA_PATH", saveDir);
		Engine.Reset ();
		Scenes.Register ();
		GameManager.Instance = new GameManager ();
		GameSaveData.Instance = new GameSaveData ();
		AdsHandler.Instance = new AdsHandler ();
		BakeryScene.RandItem = 0; bowlmixtrig.bowlcount = 0; SocreCounter.score = 0;
		// ForOvenTrigger.timmer starts at 10, not 0.
		PlaceBowlTriger.counterfor = 0; cakeplatetrigger.botcount = 0; ForOvenTrigger.timmer = 10;
	}

	public void Dispose(){
		if (Directory.Exists (saveDir)) Directory.Delete (saveDir, true);
	}

	protected static T Load<T>(string scene) where T : Component {
		Engine.LoadScene (scene);
		return Object.FindObjectOfType<T> ();
	}

	protected static GameManager Game => GameManager.Instance;

	/// <summary>
	/// Positions are compared with z 0 and to three decimals on each axis.
	/// </summary>
	protected static void At(float x, float y, GameObject o) => Same (new Vector3 (x, y, 0), o.transform.localPosition);

	protected static void Same(Vector3 expected, Vector3 actual){
		Assert.Equal (expected.x, actual.x, 3);
		Assert.Equal (expected.y, actual.y, 3);
		Assert.Equal (expected.z, actual.z, 3);
	}

	/// <summary>The next button has slid in to its usual spot.</summary>
	protected static void NextIn(GameObject next) => At (4.0039f, -2.3576f, next);

	/// <summary>
	/// Shown reads the MeshRenderer rather than activeSelf, so an object can be active without
	/// being drawn.
	/// </summary>
	protected static bool Shown(GameObject o) => o.GetComponent<MeshRenderer> ().enabled;

	protected static void Unlock(GameObject o){
		o.GetComponent<Drag> ().enabled = true;
		o.GetComponent<BoxCollider> ().enabled = true;
		// The 2D collider is optional; the Drag and BoxCollider are required.
		if (o.GetComponent<BoxCollider2D> () != null) o.GetComponent<BoxCollider2D> ().enabled = true;
	}
}
