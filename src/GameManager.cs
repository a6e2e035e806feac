// One for the whole game; LevelManager checks its GameStatus.
public class GameManager
{
	public static GameManager Instance = new GameManager();
	public string GameStatus;
}
