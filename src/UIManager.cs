/*
 * Acts as the game's single UI hub: it switches between the start, game, game-over and shop panels
 * by setting each panel's IsShow flag. It copies score and coin values from DataGame into the game
 * panel. It also saves the best score when the game ends. Every panel reference may be left
 * unassigned, and each call skips a missing panel.
 */
using UnityEngine;

public class UIManager : MonoBehaviour
{
    public static UIManager Instance;

    //账号数据
    public DataGame DataGame;

    //开始面板
    public StartPanel StartPanel;

    //游戏面板
    public GamePanel GamePanel;

    //游戏结束面板
    public GameOverPanel GameOverPanel;

    //皮肤商店面板
    public ShopPanel ShopPanel;


    //---------------------------------------------------------
    private void Awake()
    {
        // Each Awake overwrites Instance, so the most recently awakened manager is the one other
        // scripts reach.
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }
    // Use this for initialization
    void Start()
    {
        ShowStartPanel();
    }
    //显示开始面板
    public void ShowStartPanel()
    {
        if(StartPanel != null)
        {
            StartPanel.IsShow = true;
        }
    }
    //显示游戏面板
    public void ShowGamePanel()
    {
        if (StartPanel != null)
        {
            StartPanel.IsShow = false;
        }
        if (GamePanel != null)
        {
            GamePanel.IsShow = true;
        }
    }
    //更新游戏积分
    public void UpdateScore()
    {
        if (GamePanel != null)
        {
            // DataGame is read without a null check, so it must be assigned whenever the game
            // panel exists.
            GamePanel.ScoreNum = DataGame.score;
        }
    }
    //更新游戏金币
    public void UpdateCoin()
    {
        if (GamePanel != null)
        {
            GamePanel.CoinNum = DataGame.coin;
        }  
    }
    //游戏结束面板中重玩游戏
    public void ShowGamePanel2()
    {
        if (GameOverPanel != null)
        {
            GameOverPanel.IsShow = false;
        }
        if (GamePanel != null)
        {
            GamePanel.IsShow = true;
        }
    }
    //显示商店面板
    public void ShowShopPanel(bool isShow)
    {
        if(StartPanel != null)
        {
            // A true argument hides the start panel and opens the shop; false closes the shop and
            // returns to the start panel.
            StartPanel.IsShow = isShow ? false : true;
        }
        if(ShopPanel != null)
        {
            ShopPanel.IsShow = isShow;
        }
    }
    //游戏结束面板中显示商店面板
    public void ShowShopPanel2(bool isShow)
    {
        if (GameOverPanel != null)
        {
            // Same toggle as the start-panel version, but it returns to the game-over panel.
            GameOverPanel.IsShow = isShow ? false : true;
        }
        if (ShopPanel != null)
        {
            ShopPanel.IsShow = isShow;
        }
    }
    //播放没钱提示动画
    public void PlayNoMoneyAni()
    {
        if (ShopPanel != null)
        {
            ShopPanel.PlayNoMoneyPromptAni();
        }
    }
    //显示游戏结束面板
    public void ShowGameOverPanel()
    {
        //存储游戏最高积分
        if (!(PlayerPrefs.HasKey("best")) || PlayerPrefs.GetInt("best") < DataGame.score)
        {
            // With a stored best of 30, a score of 45 replaces it and a score of 20 leaves it
            // unchanged.
            PlayerPrefs.SetInt("best", DataGame.score);
        }
        if (GamePanel != null)
        {
            GamePanel.IsShow = false;
        }
        if (GameOverPanel != null)
        {
            GameOverPanel.IsShow = true;
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
}
