/// <summary>
/// The progress that is saved: unlockLevel 1 opens the first level only.
/// </summary>
public class GameSaveData {
	public static GameSaveData Instance = new GameSaveData();
	public int unlockLevel = 1;
}
