// Does the Unity player's part: loads the scene, then turns each typed line into a click or a call
// of the game's play code, and prints the screen after it.
using System;
using System.Collections.Generic;
using System.Globalization;
using DG.Tweening;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

// Load returns every object it built in creation order, and the name lookups below take the first
// match.
List<GameObject> objects = Scene.Load();
EventSystem eventSystem = objects.Find(o => o.name == "EventSystem").GetComponent<EventSystem>();
AudioSource audioSource = MSoundManager.Instance.audioSource;
PrintScreen();

string line;
while ((line = Console.ReadLine()) != null)
{
    // A blank or all-space line splits to nothing and is skipped without printing.
    string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
    if (words.Length == 0)
    {
        continue;
    }
    // Cleared before each command so that the sound shown after it is one this command played, or
    // "-" if there was none.
    audioSource.lastPlayed = null;
    DataGame dataGame = UIManager.Instance.DataGame;
    try
    {
        switch (words[0])
        {
            case "score":
                // A missing N throws IndexOutOfRangeException and a non-number throws
                // FormatException, and both are answered with the usage line.
                dataGame.score += int.Parse(words[1]);
                UIManager.Instance.UpdateScore();
                break;
            case "coin":
                dataGame.coin += int.Parse(words[1]);
                UIManager.Instance.UpdateCoin();
                break;
            case "over":
                GameManager.Instance.GameOver();
                break;
            case "wait":
                // Invariant culture reads "0.5" the same on any locale, and the amount is passed
                // as both scaled and unscaled time.
                float seconds = float.Parse(words[1], CultureInfo.InvariantCulture);
                DOTween.ManualUpdate(seconds, seconds);
                break;
            default:
                // A name such as shop sits on both the start and game-over panels, so requiring
                // activeInHierarchy picks one on a panel that is on show.
                GameObject button = objects.Find(o => o.name == words[0] && o.activeInHierarchy && o.GetComponent<Button>() != null);
                if (button == null)
                {
                    Console.WriteLine($"no button \"{words[0]}\" on show");
                    // This continue belongs to the while loop, so a missing button reprints
                    // nothing.
                    continue;
                }
                button.GetComponent<Button>().onClick.Invoke();
                break;
        }
    }
    catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException)
    {
        Console.WriteLine("usage: score N | coin N | over | wait S | a button's name");
        continue;
    }
    PrintScreen();
}

void PrintScreen()
{
    UIManager ui = UIManager.Instance;
    foreach (MonoBehaviour panel in new MonoBehaviour[] { ui.StartPanel, ui.GamePanel, ui.GameOverPanel, ui.ShopPanel })
    {
        if (panel.gameObject.activeSelf)
        {
            PrintObject(panel.transform, "");
        }
    }
    Console.WriteLine($"selected: {eventSystem.firstSelectedGameObject?.name}  sound: {audioSource.lastPlayed?.name ?? "-"}");
    Console.WriteLine();
}

// Prints one line per object, two spaces deeper per level, adding the animator state, the quoted
// text, the bracketed sprite name and any scale other than one, as in "  play [play]".
void PrintObject(Transform transform, string indent)
{
    string shown = indent + transform.gameObject.name;
    Animator animator = transform.GetComponent<Animator>();
    Text text = transform.GetComponent<Text>();
    Image image = transform.GetComponent<Image>();
    if (animator != null)
    {
        shown += $" (played {animator.state})";
    }
    if (text != null)
    {
        shown += $" \"{text.text}\"";
    }
    if (image != null)
    {
        shown += $" [{image.sprite?.name}]";
    }
    if (!transform.localScale.Equals(Vector3.one))
    {
        shown += " scale " + transform.localScale;
    }
    Console.WriteLine(shown);
    foreach (Transform child in transform)
    {
        // A hidden child is skipped with its whole subtree, such as the skins not on show.
        if (child.gameObject.activeSelf)
        {
            PrintObject(child, indent + "  ");
        }
    }
}
