/*
 * Swaps the icon on the first child of every listed button between the mute and unmute sprites.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class ButtonSoundSprite
{
    public Button[] soundButton;
    public Sprite muteSprite;
    public Sprite unMuteSprite;

    public void Mute(bool mute)
    {
        foreach (Button s in soundButton)
        {
            s.transform.GetChild(0).GetComponent<Image>().sprite = (mute) ? muteSprite : unMuteSprite;
        }

    }
}
