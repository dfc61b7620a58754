/// <summary>
/// The run's shared state: one instance for the whole process, reached through Instance, so no
/// scene object is needed.
/// </summary>
public class GameManager {
	public static GameManager Instance = new GameManager();
	public int sc_count,biscount,eggcount,bottlcount,machcount,dresscount,itemcount,topingcount;
	public int nu,nu2,nu3,selcount,colorcount,currentLevel;
	public bool flour,flour2,bg_s,gameDataInit;
}
