using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The skin shop: brings up one skin at a time and buys or selects it. Skin 0 is owned from the
/// start; the others are owned once "skin" + index is 1 in PlayerPrefs, and "playerSkin" holds
/// the player's skin.
/// </summary>
public class ShopManager : MonoBehaviour
{
    public static ShopManager Instance;

    // 皮肤和价格
    public GameObject[] skins;
    public int[] prices;

    public Button previousBtn;
    public Button nextBtn;

    private int index;

    void Awake()
    {
        Instance = this;
        previousBtn.onClick.AddListener(OnPreviousBtnClick);
        nextBtn.onClick.AddListener(OnNextBtnClick);
    }

    void OnDestroy()
    {
        previousBtn.onClick.RemoveListener(OnPreviousBtnClick);
        nextBtn.onClick.RemoveListener(OnNextBtnClick);
    }

    /// <summary>
    /// Opening the shop brings up the player's skin; closing it hides the skin on show.
    /// </summary>
    public void SetEnable(bool value)
    {
        if (value)
        {
            ShowSkin(PlayerPrefs.GetInt("playerSkin"));
        }
        else
        {
            skins[index].SetActive(false);
        }
    }

    void OnPreviousBtnClick()
    {
        ShowSkin((index + skins.Length - 1) % skins.Length);
    }

    void OnNextBtnClick()
    {
        ShowSkin((index + 1) % skins.Length);
    }

    void ShowSkin(int newIndex)
    {
        skins[index].SetActive(false);
        index = newIndex;
        skins[index].SetActive(true);
        UIManager.Instance.ShopPanel.BuyShopBtnState = IsOwned(index) ? BuyShopBtnState.SELECT : BuyShopBtnState.BUY;
    }

    bool IsOwned(int skin)
    {
        return skin == 0 || PlayerPrefs.GetInt("skin" + skin) == 1;
    }

    //购买或选择皮肤
    public void ButtonPurchase()
    {
        DataGame dataGame = UIManager.Instance.DataGame;
        if (IsOwned(index))
        {
            PlayerPrefs.SetInt("playerSkin", index);
        }
        else if (dataGame.coin >= prices[index])
        {
            dataGame.coin -= prices[index];
            PlayerPrefs.SetInt("skin" + index, 1);
            UIManager.Instance.ShopPanel.BuyShopBtnState = BuyShopBtnState.SELECT;
            UIManager.Instance.ShopPanel.CoinNum = dataGame.coin;
        }
        else
        {
            UIManager.Instance.PlayNoMoneyAni();
        }
    }
}
