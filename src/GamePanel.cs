/*
 * In-game panel showing coins, the running score and a sound toggle. The toggle state drives both
 * the button sprite and the sound manager's mute flag, and Awake starts it as ON. Each activation
 * copies the current coin count and resets the score to 0.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class GamePanel : MonoBehaviour
{
    public Animator Animator;

    public Button soundSetBtn;
    private SoundSetBtnState soundSetBtnState;
    public SoundSetBtnState SoundSetBtnState
    {
        get
        {
            return soundSetBtnState;
        }
        set
        {
            soundSetBtnState = value;
            if (soundSetBtn != null)
            {
                // GetComponentInChildren checks the button's own object first; sprite 0 is used
                // for ON and 1 for every other state, so the list needs at least two entries.
                soundSetBtn.GetComponentInChildren<Image>().sprite = value == SoundSetBtnState.ON ? soundSetBtnSprites[0] : soundSetBtnSprites[1];
            }
            if (MSoundManager.Instance != null)
            {
                // Mute follows the state: ON unmutes, any other value mutes.
                MSoundManager.Instance.IsMute = value == SoundSetBtnState.ON ? false : true;
            }
        }
    }
    
    // 按钮音频设置的精灵图
    public List<Sprite> soundSetBtnSprites = new List<Sprite>();

    public Text coinNumText;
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
            if (coinNumText != null)
            {
                coinNumText.text = value.ToString();
            }
        }
    }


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
                scoreText.text = scoreNum.ToString();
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
            // Hiding only starts the Out state; deactivation waits for OnPanelOutEvent.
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
        CoinNum = UIManager.Instance.DataGame.coin;
        // The score is reset here, so every showing begins at 0 while coins carry over from the
        // shared data.
        ScoreNum = 0;
    }

    void Awake()
    {
        soundSetBtn.onClick.AddListener(OnSoundSetBtnClick);
        SoundSetBtnState = SoundSetBtnState.ON;
    }

    void OnDestroy()
    {
        soundSetBtn.onClick.RemoveListener(OnSoundSetBtnClick);
    }

    void OnSoundSetBtnClick()
    {
        // The click sound is requested before the mute state changes; a state other than ON or OFF
        // is left unchanged.
        MSoundManager.Instance.PlaySound("Click");
        if (SoundSetBtnState == SoundSetBtnState.ON)
        {
            SoundSetBtnState = SoundSetBtnState.OFF;
        }
        else if (SoundSetBtnState == SoundSetBtnState.OFF)
        {
            SoundSetBtnState = SoundSetBtnState.ON;
        }
    }

    void Start()
    {

    }



    void Update()
    {

    }
}
