using UnityEngine;

/// <summary>
/// Keeps GameSaveData's unlockLevel in PlayerPrefs, so it outlives the process.
/// </summary>
public static class GameDataHelper {
	const string UnlockLevelKey = "unlockLevel";

	public static void LoadProgress(){
		GameSaveData.Instance.unlockLevel = PlayerPrefs.GetInt (UnlockLevelKey, 1);
	}
	public static void SaveProgess(){
		PlayerPrefs.SetInt (UnlockLevelKey, GameSaveData.Instance.unlockLevel);
		PlayerPrefs.Save ();
	}
	public static void DeleteGameProgress(){
		PlayerPrefs.DeleteKey (UnlockLevelKey);
		PlayerPrefs.Save ();
		GameSaveData.Instance.unlockLevel = 1;
	}
}
