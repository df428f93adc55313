/*
 * Load resets the two shared fields, then builds the scene top-down with small helpers. Make
 * registers each new object in objects in creation order. Root and Panel hide a scene root before
 * adding its script, so that script's Awake waits until the object is activated after its fields
 * are wired. Focused needs eventSystem, so the event system is made first, and the returned list
 * is the one the example searches by name.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Loads the one scene as the Unity player would: builds every object that the scripts reference,
/// wires their public fields as the inspector does, then activates the managers and UIManager last.
/// Panels start hidden; sprites and clips are blank placeholders with a name.
/// </summary>
public static class Scene
{
    private static List<GameObject> objects;
    private static EventSystem eventSystem;

    public static List<GameObject> Load()
    {
        objects = new List<GameObject>();
        // Left active, so the EventSystem component is enabled at once.
        eventSystem = Make("EventSystem", null).AddComponent<EventSystem>();

        StartPanel startPanel = Panel<StartPanel>("StartPanel");
        startPanel.Animator = startPanel.GetComponent<Animator>();
        // Play, restart and back get SetEvent, one per panel except the game panel.
        startPanel.playBtn = Focused(Button("play", startPanel));
        startPanel.shopBtn = Button("shop", startPanel);

        GamePanel gamePanel = Panel<GamePanel>("GamePanel");
        gamePanel.Animator = gamePanel.GetComponent<Animator>();
        gamePanel.soundSetBtn = Button("sound", gamePanel);
        // This is child 0 of the sound button, and the tests read its sprite as the mute or unmute
        // icon.
        Make("icon", gamePanel.soundSetBtn).AddComponent<Image>();
        gamePanel.soundSetBtnSprites.Add(Sprite("sound_on"));
        gamePanel.soundSetBtnSprites.Add(Sprite("sound_off"));
        gamePanel.coinNumText = Text("coin", gamePanel);
        gamePanel.scoreText = Text("score", gamePanel);

        GameOverPanel gameOverPanel = Panel<GameOverPanel>("GameOverPanel");
        gameOverPanel.Animator = gameOverPanel.GetComponent<Animator>();
        gameOverPanel.scoreText = Text("score", gameOverPanel);
        gameOverPanel.bestScoreText = Text("best", gameOverPanel);
        gameOverPanel.reStartBtn = Focused(Button("restart", gameOverPanel));
        gameOverPanel.shopBtn = Button("shop", gameOverPanel);

        ShopPanel shopPanel = Panel<ShopPanel>("ShopPanel");
        shopPanel.Animator = shopPanel.GetComponent<Animator>();
        shopPanel.backBtn = Focused(Button("back", shopPanel));
        shopPanel.buyShopBtn = Button("buy", shopPanel);
        // The buy button's label is a child Text, which the tests find with
        // GetComponentInChildren.
        Text("label", shopPanel.buyShopBtn);
        shopPanel.recordVodBtn = Button("video", shopPanel);
        shopPanel.recordVodBtn.gameObject.AddComponent<VodBtnAni>();
        shopPanel.coinText = Text("coin", shopPanel);

        ShopManager shopManager = Root<ShopManager>("ShopManager");
        // Skins hang under the shop panel and start hidden, and prices line up with them by index,
        // so skin 1 costs 50 and skin 2 costs 120.
        shopManager.skins = new[] { Hidden(Make("skin0", shopPanel)), Hidden(Make("skin1", shopPanel)), Hidden(Make("skin2", shopPanel)) };
        shopManager.prices = new[] { 0, 50, 120 };
        shopManager.previousBtn = Button("previous", shopPanel);
        shopManager.nextBtn = Button("next", shopPanel);
        shopPanel.ShopManager = shopManager;

        MSoundManager soundManager = Root<MSoundManager>("MSoundManager");
        soundManager.audioSource = soundManager.gameObject.AddComponent<AudioSource>();
        soundManager.audioClips = new[] { new AudioClip { name = "Click" } };
        soundManager.buttonSoundSprite = new ButtonSoundSprite { soundButton = new[] { gamePanel.soundSetBtn }, muteSprite = Sprite("mute"), unMuteSprite = Sprite("unmute") };

        UIManager uiManager = Root<UIManager>("UIManager");
        uiManager.DataGame = new DataGame();
        uiManager.StartPanel = startPanel;
        uiManager.GamePanel = gamePanel;
        uiManager.GameOverPanel = gameOverPanel;
        uiManager.ShopPanel = shopPanel;

        // Each SetActive(true) runs that object's Awake, OnEnable and Start right away, so they
        // run in this order and every Instance set in an Awake exists before UIManager wakes.
        foreach (Component manager in new Component[] { Root<OneWayAdManager>("OneWayAdManager"), soundManager, Root<GameManager>("GameManager"), shopManager, uiManager })
        {
            manager.gameObject.SetActive(true);
        }
        return objects;
    }

    /// <summary>
    /// A null parent makes a scene root, and the object starts active, so components added to it
    /// enable at once unless it or an ancestor is hidden.
    /// </summary>
    private static GameObject Make(string name, Component parent)
    {
        GameObject made = new GameObject(name);
        if (parent != null)
        {
            made.transform.SetParent(parent.transform);
        }
        objects.Add(made);
        return made;
    }

    private static GameObject Hidden(GameObject hidden)
    {
        hidden.SetActive(false);
        return hidden;
    }

    private static T Root<T>(string name) where T : Component, new()
    {
        return Hidden(Make(name, null)).AddComponent<T>();
    }

    /// <summary>
    /// Calling Play("In") or Play("Out") on the panel's animator then sends OnPanelInEvent or
    /// OnPanelOutEvent to the panel's components.
    /// </summary>
    private static T Panel<T>(string name) where T : Component, new()
    {
        T panel = Root<T>(name);
        Animator animator = panel.gameObject.AddComponent<Animator>();
        animator.clipEvents["In"] = "OnPanelInEvent";
        animator.clipEvents["Out"] = "OnPanelOutEvent";
        return panel;
    }

    private static Sprite Sprite(string name) => new Sprite { name = name };

    private static Button Button(string name, Component parent)
    {
        GameObject button = Make(name, parent);
        // The image's sprite takes the button's name, so the example prints lines such as play
        // [play].
        button.AddComponent<Image>().sprite = Sprite(name);
        return button.AddComponent<Button>();
    }

    private static Button Focused(Button button)
    {
        // The panel is hidden at this point, so SetEvent is not enabled until its panel is shown.
        button.gameObject.AddComponent<SetEvent>().eventSytstem = eventSystem;
        return button;
    }

    private static Text Text(string name, Component parent) => Make(name, parent).AddComponent<Text>();
}
