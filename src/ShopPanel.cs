/*
 * Shop screen showing the coin balance, with buy, back and rewarded-ad buttons. Showing or hiding
 * it also enables or disables the linked ShopManager. Each activation resets the buy button to its
 * select label and reloads coins. A closed rewarded ad adds coins to the shared data and refreshes
 * the balance, and the back button returns to the screen that matches the current game state.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ShopPanel : MonoBehaviour
{
    public Animator Animator;

    public Button backBtn;
    public Button buyShopBtn;
    public Button recordVodBtn;

    public Text coinText;
    private int coinNum;
    public int CoinNum
    {
        get
        {
            return coinNum;
        }
        set
        {
            coinNum = value;
            if (coinText != null)
            {
                coinText.text = value.ToString();
            }
        }
    }


    public ShopManager ShopManager;

    private BuyShopBtnState buyShopBtnState;
    public BuyShopBtnState BuyShopBtnState
    {
        get
        {
            return buyShopBtnState;
        }
        set
        {
            buyShopBtnState = value;
            if (buyShopBtn != null)
            {
                // BUY shows the buy label; any other state shows the select label.
                buyShopBtn.GetComponentInChildren<Text>().text = value == BuyShopBtnState.BUY ? "购买" : "选择";
            }
        }
    }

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
            // Runs for both showing and hiding, after the animation is started.
            ShopManager.SetEnable(value);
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

    public void PlayNoMoneyPromptAni()
    {
        // Does nothing when no Animator is assigned.
        if (Animator != null)
        {
            Animator.Play("NoMoney");
        }
    }

    void Awake()
    {
        backBtn.onClick.AddListener(OnBackBtnClick);
        buyShopBtn.onClick.AddListener(OnBuyShopBtnClick);
        recordVodBtn.onClick.AddListener(OnRecordVodBtnClick);
    }

    void Start()
    {
        OneWayAdManager.Instance.OnRewardedAdCloseEvent += OnRewardedAdCloseEvent;
    }

    // 在启用时,设置相应数据
    private void OnEnable()
    {
        BuyShopBtnState = BuyShopBtnState.SELECT;
        CoinNum = UIManager.Instance.DataGame.coin;
    }

    void OnDestroy()
    {
        backBtn.onClick.RemoveListener(OnBackBtnClick);
        buyShopBtn.onClick.RemoveListener(OnBuyShopBtnClick);
        recordVodBtn.onClick.RemoveListener(OnRecordVodBtnClick);
        OneWayAdManager.Instance.OnRewardedAdCloseEvent -= OnRewardedAdCloseEvent;
    }

    // 录像点击事件
    void OnRecordVodBtnClick()
    {
        if (OneWayAdManager.Instance != null)
        {
            OneWayAdManager.Instance.ShowRewardedAd("REWARDED_PLACEMENT_ID");
        }
    }

    void OnRewardedAdCloseEvent(string placementId, string state)
    {
        if (placementId == "REWARDED_PLACEMENT_ID")
        {
            // Rewards only the rewarded placement: 100 coins for a completed view, 50 otherwise;
            // the display is then re-read from the shared data.
            int result = 50;
            if (state == "COMPLETED")
            {
                result = 100;
            }

            UIManager.Instance.DataGame.coin += result;
            CoinNum = UIManager.Instance.DataGame.coin;
        }
    }

    void OnBuyShopBtnClick()
    {
        // Goes through the ShopManager singleton rather than the ShopManager field, and plays no
        // click sound here.
        ShopManager.Instance.ButtonPurchase();
    }

    void OnBackBtnClick()
    {
        MSoundManager.Instance.PlaySound("Click");
        // 判断,是否从开始菜单进入
        if(GameManager.Instance.gameState == GameManager.GameState.pause)
        {
            // Pause closes through ShowShopPanel, matching StartPanel's opening call; game over
            // uses ShowShopPanel2, matching the game-over shop button; in any other state only the
            // click plays.
            UIManager.Instance.ShowShopPanel(false);
        }
        else if(GameManager.Instance.gameState == GameManager.GameState.gameOver)
        {
            UIManager.Instance.ShowShopPanel2(false);
        }
    }

    void Update()
    {
        
    }
}
