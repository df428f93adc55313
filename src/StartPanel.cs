/*
 * Start menu with play and shop buttons. Play shows the game panel, plays the click and then
 * starts the game. Shop opens the shop through ShowShopPanel, the path the shop's back button uses
 * in the pause state.
 */
using UnityEngine;
using UnityEngine.UI;

public class StartPanel : MonoBehaviour
{
    public Button playBtn;
    public Button shopBtn;

    public Animator Animator;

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
            // Without an Animator the flag is stored, but the object is neither activated nor
            // animated.
            if (Animator != null)
            {
                if (value)
                {
                    gameObject.SetActive(true);
                    Animator.Play("In");
                }
                else
                {
                    // Hiding only starts the Out state; OnPanelOutEvent deactivates the object.
                    Animator.Play("Out");
                }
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

    void Awake()
    {
        playBtn.onClick.AddListener(OnPlayBtnClick);
        shopBtn.onClick.AddListener(OnShopBtnClick);
    }

    void OnDestroy()
    {
        playBtn.onClick.RemoveListener(OnPlayBtnClick);
        shopBtn.onClick.RemoveListener(OnShopBtnClick);
    }

    void OnShopBtnClick()
    {
        UIManager.Instance.ShowShopPanel(true);
        MSoundManager.Instance.PlaySound("Click");
    }

    void OnPlayBtnClick()
    {
        UIManager.Instance.ShowGamePanel();
        MSoundManager.Instance.PlaySound("Click");
        GameManager.Instance.PlayGame();
    }

    void Start()
    {
        
    }

    void Update()
    {

    }
}
