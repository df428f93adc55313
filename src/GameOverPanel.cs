/*
 * Game-over screen that shows the final and best score and offers restart or shop. Showing it
 * activates the object, and its OnEnable then reloads both scores from the shared game data and
 * saved preferences. Restart either goes straight to a new run or, on a coin flip, shows an
 * interstitial ad. The ad's close event grants coins and then restarts.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameOverPanel : MonoBehaviour
{
    public Animator Animator;

    public Text scoreText;
    private int scoreNum;
    public int ScoreNum
    {
        get
        {
            return scoreNum;
        }
        set
        {
            scoreNum = value;
            if (scoreText != null)
            {
                scoreText.text = "分数 : " + value.ToString();
            }
        }
    }

    public Text bestScoreText;
    private int bestScoreNum;
    public int BestScoreNum
    {
        get
        {
            return bestScoreNum;
        }
        set
        {
            bestScoreNum = value;
            if (bestScoreText != null)
            {
                bestScoreText.text = "记录 : " + value.ToString();
            }
        }
    }

    public Button reStartBtn;
    public Button shopBtn;
    
    /// <summary>
    /// Hiding only plays the Out state; the object stays active until OnPanelOutEvent is called.
    /// </summary>
    private bool isShow;
    public bool IsShow
    {
        get
        {
            return isShow;
        }
        set
        {
            isShow = value;
            if (value)
            {
                gameObject.SetActive(true);
                Animator.Play("In");
            }
            else
            {
                Animator.Play("Out");
            }

        }
    }

    public void OnPanelInEvent()
    {
        gameObject.SetActive(true);
    }
    public void OnPanelOutEvent()
    {
        gameObject.SetActive(false);
    }

    private void OnEnable()
    {
        // Runs on each activation, so the scores are refreshed every time the panel is shown from
        // inactive; PlayerPrefs yields 0 when no best score is saved.
        ScoreNum = UIManager.Instance.DataGame.score;
        BestScoreNum = PlayerPrefs.GetInt("best");
    }

    void Awake()
    {
        reStartBtn.onClick.AddListener(OnReStartBtnClick);
        shopBtn.onClick.AddListener(OnShopBtnClick);
    }

    void Start()
    {
        OneWayAdManager.Instance.OnInterstitialAdCloseEvent += OnInterstitialAdCloseEvent;
    }

    void OnDestroy()
    {
        reStartBtn.onClick.RemoveListener(OnReStartBtnClick);
        shopBtn.onClick.RemoveListener(OnShopBtnClick);
        OneWayAdManager.Instance.OnInterstitialAdCloseEvent -= OnInterstitialAdCloseEvent;
    }

    void OnReStartBtnClick()
    {
        MSoundManager.Instance.PlaySound("Click");

        // Range with int bounds excludes the upper bound, so random is 0 or 1, each half the time;
        // when the ad manager is missing on a 1, the click only plays the sound.
        int random = UnityEngine.Random.Range(0, 2);
        if (random == 1)
        {
            if (OneWayAdManager.Instance != null)
            {
                OneWayAdManager.Instance.ShowInterstitialAd("INTERSTITIAL_PLACEMENT_ID");
            }
        }
        else
        {
            UIManager.Instance.ShowGamePanel2();
            GameManager.Instance.RestartGame();
        }
    }

    void OnInterstitialAdCloseEvent(string placementId, string state)
    {
        if (placementId == "INTERSTITIAL_PLACEMENT_ID")
        {
            // Coins go only to the interstitial placement: 10 for a completed view, 5 otherwise;
            // the restart below runs for any placement.
            int result = 5;
            if (state == "COMPLETED")
            {
                result = 10;
            }

            UIManager.Instance.DataGame.coin += result;
        }

        UIManager.Instance.ShowGamePanel2();
        GameManager.Instance.RestartGame();
    }

    void OnShopBtnClick()
    {
        MSoundManager.Instance.PlaySound("Click");
        UIManager.Instance.ShowShopPanel2(true);
    }

    void Update()
    {
    }
}
