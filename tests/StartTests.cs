using UnityEngine;
using Xunit;

/// <summary>The start, as the README runs it.</summary>
public class StartTests : SceneTest {
	[Fact]
	public void TheExamplePlaysTheWholeGameToTheQuit(){
		Program.Main (new string[0]);
		Assert.True (Engine.quit);
		Assert.Equal ("1_Main_Scene", Engine.LoadedScene);
		Assert.Equal (3, PlayerPrefs.GetInt ("unlockLevel", 0));
	}
}
