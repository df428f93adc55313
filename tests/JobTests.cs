/*
 * Drives the game through the scene that Scene.Load builds: tests invoke button click events or
 * call game methods directly, then check which panels are shown, their texts, the last sound,
 * PlayerPrefs and DataGame. xUnit builds a new JobTests for each test, so the constructor clears
 * PlayerPrefs and loads a fresh scene every time. Each Awake in that scene replaces the static
 * Instance fields. Tests that depend on the ad state, the random seed or tween time set these
 * themselves.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using Xunit;

// The scripts hold static singletons, so the tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

// One test a job of ../shared/JOBS.md, then the branches they rest on, on the example's scene.
public class JobTests
{
    private readonly UIManager ui;

    public JobTests()
    {
        // PlayerPrefs is a static in-memory store, so without this a best score or a bought skin
        // would carry over from an earlier test.
        PlayerPrefs.DeleteAll();
        Scene.Load();
        ui = UIManager.Instance;
    }

    private static void Click(Button button) => button.onClick.Invoke();

    /// <summary>
    /// Panels are scene roots, so activeSelf alone tells whether one is shown.
    /// </summary>
    private static bool Shown(Component panel) => panel.gameObject.activeSelf;

    /// <summary>
    /// This is null until this scene's audio source plays a clip.
    /// </summary>
    private static string LastSound => MSoundManager.Instance.audioSource.lastPlayed?.name;

    /// <summary>
    /// Finds the first Text on the buy button or under it, which is the label child that Scene
    /// adds: it reads 选择 when the skin on show is owned and 购买 when it must be bought.
    /// </summary>
    private string BuyLabel => ui.ShopPanel.buyShopBtn.GetComponentInChildren<Text>().text;

    /// <summary>
    /// Play resets the score to 0 first, so the game ends with exactly the given score.
    /// </summary>
    private void PlayThenGameOver(int score)
    {
        Click(ui.StartPanel.playBtn);
        ui.DataGame.score += score;
        GameManager.Instance.GameOver();
    }

    [Fact]
    public void LaunchShowsOnlyTheStartPanel()
    {
        Assert.True(Shown(ui.StartPanel));
        Assert.Equal("In", ui.StartPanel.Animator.state);
        Assert.False(Shown(ui.GamePanel) || Shown(ui.GameOverPanel) || Shown(ui.ShopPanel));
    }

    [Fact]
    public void PlayShowsTheGamePanelAndStartsTheGame()
    {
        // These preset values show that Play keeps the coins and resets the score.
        ui.DataGame.coin = 30;
        ui.DataGame.score = 9;
        Click(ui.StartPanel.playBtn);
        Assert.False(Shown(ui.StartPanel));
        Assert.True(Shown(ui.GamePanel));
        Assert.Equal("30", ui.GamePanel.coinNumText.text);
        Assert.Equal("0", ui.GamePanel.scoreText.text);
        Assert.Equal(0, ui.DataGame.score);
        Assert.Equal("Click", LastSound);
        Assert.Equal(GameManager.GameState.play, GameManager.Instance.gameState);
    }

    [Fact]
    public void SoundSwitchMutesThenUnmutes()
    {
        Click(ui.StartPanel.playBtn);
        Button sound = ui.GamePanel.soundSetBtn;
        Image icon = sound.transform.GetChild(0).GetComponent<Image>();
        Click(sound);
        Assert.Equal("sound_off", sound.GetComponent<Image>().sprite.name);
        Assert.Equal("mute", icon.sprite.name);
        Assert.True(MSoundManager.Instance.IsMute);

        // The second click asks for its Click sound while still muted: nothing plays.
        MSoundManager.Instance.audioSource.lastPlayed = null;
        Click(sound);
        Assert.Null(LastSound);
        Assert.Equal("sound_on", sound.GetComponent<Image>().sprite.name);
        Assert.Equal("unmute", icon.sprite.name);
        Assert.False(MSoundManager.Instance.IsMute);
    }

    [Fact]
    public void ScoreAndCoinTextsFollowDataGame()
    {
        Click(ui.StartPanel.playBtn);
        ui.DataGame.score += 7;
        ui.UpdateScore();
        ui.DataGame.coin += 3;
        ui.UpdateCoin();
        Assert.Equal("7", ui.GamePanel.scoreText.text);
        Assert.Equal("3", ui.GamePanel.coinNumText.text);
    }

    [Fact]
    public void GameOverRaisesTheBestAndShowsTheGameOverPanel()
    {
        PlayThenGameOver(12);
        // With no saved best, GetInt gives 0, so 12 becomes the best under the key best.
        Assert.Equal(12, PlayerPrefs.GetInt("best"));
        Assert.False(Shown(ui.GamePanel));
        Assert.True(Shown(ui.GameOverPanel));
        Assert.Equal("分数 : 12", ui.GameOverPanel.scoreText.text);
        Assert.Equal("记录 : 12", ui.GameOverPanel.bestScoreText.text);
    }

    [Fact]
    public void GameOverKeepsABestThatIsNotBeaten()
    {
        PlayerPrefs.SetInt("best", 50);
        PlayThenGameOver(12);
        Assert.Equal(50, PlayerPrefs.GetInt("best"));
        Assert.Equal("记录 : 50", ui.GameOverPanel.bestScoreText.text);
    }

    // Seed 0 makes Random.Range(0, 2) return 1, so an interstitial ad comes first; seed 1 returns 0.
    [Theory]
    [InlineData(0, "COMPLETED", 10)]
    [InlineData(0, "SKIPPED", 5)]
    [InlineData(1, "COMPLETED", 0)]
    public void RestartPaysForAnAdThenRestartsTheGame(int seed, string adState, int reward)
    {
        // Coins are set after the game ends, so the rows end at 30, 25 and 20 coins.
        PlayThenGameOver(12);
        ui.DataGame.coin = 20;
        OneWayAdManager.Instance.state = adState;
        Random.InitState(seed);
        Click(ui.GameOverPanel.reStartBtn);
        Assert.Equal("Click", LastSound);
        Assert.Equal(20 + reward, ui.DataGame.coin);
        Assert.False(Shown(ui.GameOverPanel));
        Assert.True(Shown(ui.GamePanel));
        Assert.Equal((20 + reward).ToString(), ui.GamePanel.coinNumText.text);
        Assert.Equal("0", ui.GamePanel.scoreText.text);
        Assert.Equal(0, ui.DataGame.score);
        Assert.Equal(GameManager.GameState.play, GameManager.Instance.gameState);
    }

    [Fact]
    public void ShopOpensFromTheStartPanelAndGoesBack()
    {
        ui.DataGame.coin = 40;
        Click(ui.StartPanel.shopBtn);
        Assert.False(Shown(ui.StartPanel));
        Assert.True(Shown(ui.ShopPanel));
        Assert.Equal("40", ui.ShopPanel.coinText.text);
        // Skin 0 is owned from the start and comes up first, so the button offers to select it.
        Assert.Equal("选择", BuyLabel);
        Click(ui.ShopPanel.backBtn);
        Assert.Equal("Click", LastSound);
        Assert.True(Shown(ui.StartPanel));
        Assert.False(Shown(ui.ShopPanel));
    }

    [Fact]
    public void ShopOpensFromTheGameOverPanelAndGoesBack()
    {
        PlayThenGameOver(3);
        Click(ui.GameOverPanel.shopBtn);
        Assert.False(Shown(ui.GameOverPanel));
        Assert.True(Shown(ui.ShopPanel));
        Click(ui.ShopPanel.backBtn);
        // Back returns to the panel the shop was opened from, here game over.
        Assert.True(Shown(ui.GameOverPanel));
        Assert.False(Shown(ui.ShopPanel));
    }

    [Fact]
    public void SkinsAreBroughtUpBoughtAndSelected()
    {
        ShopManager shop = ShopManager.Instance;
        ui.DataGame.coin = 70;
        Click(ui.StartPanel.shopBtn);
        Assert.True(shop.skins[0].activeSelf);
        Click(shop.nextBtn);
        Assert.True(shop.skins[1].activeSelf);
        Assert.Equal("购买", BuyLabel);

        Click(ui.ShopPanel.buyShopBtn);
        // Skin 1 costs 50, so 70 - 50 leaves 20 and the label turns to 选择.
        Assert.Equal(20, ui.DataGame.coin);
        Assert.Equal("20", ui.ShopPanel.coinText.text);
        Assert.Equal("选择", BuyLabel);

        // Selecting makes it the player's skin, the one that comes up when the shop opens again.
        Click(ui.ShopPanel.buyShopBtn);
        Click(ui.ShopPanel.backBtn);
        // Leaving the shop hid the skin on show, and reopening the shop brings back the selected
        // skin.
        Assert.False(shop.skins[1].activeSelf);
        Click(ui.StartPanel.shopBtn);
        Assert.True(shop.skins[1].activeSelf);
        Assert.Equal("选择", BuyLabel);

        // From skin 1, previous gives (1 + 3 - 1) % 3 = 0, then (0 + 3 - 1) % 3 = 2, wrapping
        // round to the unowned skin 2.
        Click(shop.previousBtn);
        Click(shop.previousBtn);
        Assert.True(shop.skins[2].activeSelf);
        Assert.Equal("购买", BuyLabel);
    }

    [Fact]
    public void BuyingShortOfCoinsPlaysNoMoney()
    {
        // 49 is one coin short of skin 1's price of 50, so nothing is spent.
        ui.DataGame.coin = 49;
        Click(ui.StartPanel.shopBtn);
        Click(ShopManager.Instance.nextBtn);
        Click(ui.ShopPanel.buyShopBtn);
        Assert.Equal("NoMoney", ui.ShopPanel.Animator.state);
        Assert.Equal(49, ui.DataGame.coin);
        Assert.Equal("购买", BuyLabel);
    }

    [Theory]
    [InlineData("COMPLETED", 100)]
    [InlineData("SKIPPED", 50)]
    public void RewardedVideoPaysCoins(string adState, int reward)
    {
        // The stub raises the close event at once, so the coins are paid within the click.
        ui.DataGame.coin = 5;
        OneWayAdManager.Instance.state = adState;
        Click(ui.StartPanel.shopBtn);
        Click(ui.ShopPanel.recordVodBtn);
        Assert.Equal(5 + reward, ui.DataGame.coin);
        Assert.Equal((5 + reward).ToString(), ui.ShopPanel.coinText.text);
    }

    [Fact]
    public void VideoButtonPulsesOnceTheShopOpens()
    {
        Transform video = ui.ShopPanel.recordVodBtn.transform;
        DOTween.ManualUpdate(0.5f, 0.5f);
        Assert.Equal(1f, video.localScale.x);
        Click(ui.StartPanel.shopBtn);
        DOTween.ManualUpdate(0.5f, 0.5f);
        Assert.Equal(0.775f, video.localScale.x, 3);
        DOTween.ManualUpdate(0.75f, 0.75f);
        // The scale went from 0.775 back up to 0.8875, which a linear shrink can reach only by
        // restarting its loop from the start scale.
        Assert.Equal(0.8875f, video.localScale.x, 3);
    }

    [Fact]
    public void EnabledObjectTakesTheFocus()
    {
        EventSystem eventSystem = ui.StartPanel.playBtn.GetComponent<SetEvent>().eventSytstem;
        Assert.Same(ui.StartPanel.playBtn.gameObject, eventSystem.firstSelectedGameObject);
        Click(ui.StartPanel.shopBtn);
        Assert.Same(ui.ShopPanel.backBtn.gameObject, eventSystem.firstSelectedGameObject);
        Click(ui.ShopPanel.backBtn);
        Assert.Same(ui.StartPanel.playBtn.gameObject, eventSystem.firstSelectedGameObject);
    }
}
