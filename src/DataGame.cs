/// <summary>
/// 账号数据: the score of the current game and the coins, read and written by UIManager, the
/// panels and the ad handlers.
/// </summary>
[System.Serializable]
public class DataGame
{
    public int score;
    public int coin;
}
