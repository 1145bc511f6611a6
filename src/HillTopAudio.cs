/*
 * Keeps one audio object across scene loads, reached through its static instance, which plays a
 * clip once on the click source or swaps and restarts the background music.
 */
using UnityEngine;

/// <summary>
/// Menu music and button sounds, kept across scenes.
/// </summary>
public class HillTopAudio : MonoBehaviour
{
    public static HillTopAudio instance;
    public AudioSource MenuBG;
    public AudioSource ButtonClickSource;
    public AudioClip ButtonClick, DoorOpenClip, DoorCloseClip, MenuClip, YesSound, WaterDip;

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void OnButtonClick(AudioClip clip)
    {
        ButtonClickSource.PlayOneShot(clip);
    }

    public void BGMusic(AudioClip clip)
    {
        MenuBG.clip = clip;
        MenuBG.Play();
    }
}
