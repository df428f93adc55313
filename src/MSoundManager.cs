/*
 * Awake stores the instance in Instance. PlaySound picks clips by name from audioClips and plays
 * each once on audioSource, reading the isMute field that the IsMute setter writes before passing
 * the same value to buttonSoundSprite.Mute.
 */
using UnityEngine;

public class MSoundManager : MonoBehaviour
{
    public static MSoundManager Instance;

    public AudioSource audioSource;
    public AudioClip[] audioClips;

    // 声音按钮的静音和非静音图标
    public ButtonSoundSprite buttonSoundSprite;

    private bool isMute;
    /// <summary>
    /// While muted PlaySound plays nothing. Each change sets the sound buttons' icons.
    /// </summary>
    public bool IsMute
    {
        get
        {
            return isMute;
        }
        set
        {
            isMute = value;
            buttonSoundSprite.Mute(value);
        }
    }

    private void Awake()
    {
        Instance = this;
    }

    //播放音效
    public void PlaySound(string soundName)
    {
        if (isMute)
        {
            return;
        }
        // Every clip with that name plays, and no match plays nothing.
        foreach (AudioClip clip in audioClips)
        {
            if (clip.name == soundName)
            {
                audioSource.PlayOneShot(clip);
            }
        }
    }
}
