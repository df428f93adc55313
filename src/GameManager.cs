using UnityEngine;

/// <summary>
/// Holds the game state. The game's play code calls GameOver when a game ends.
/// </summary>
public class GameManager : MonoBehaviour
{
    public static GameManager Instance;

    public enum GameState
    {
        pause,
        play,
        gameOver
    }

    public GameState gameState = GameState.pause;

    private void Awake()
    {
        Instance = this;
    }

    //开始游戏
    public void PlayGame()
    {
        UIManager.Instance.DataGame.score = 0;
        gameState = GameState.play;
    }

    //重玩游戏
    public void RestartGame()
    {
        PlayGame();
    }

    //游戏结束
    public void GameOver()
    {
        gameState = GameState.gameOver;
        UIManager.Instance.ShowGameOverPanel();
    }
}
