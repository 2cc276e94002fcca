using UnityEngine;

/// <summary>
/// Plays the button click and the background music, each only while its setting is on.
/// </summary>
public class SoundController : Singleton<SoundController>
{
    public AudioSource bgMusicSource;

    public AudioSource buttonClickSource;

    public AudioClip buttonClick;

    void Update()
    {
        // Polled each frame, so switching the music setting starts or stops the music.
        if (Constants.IsMusicOn() && !bgMusicSource.isPlaying)
        {
            bgMusicSource.Play();
        }
        else if (!Constants.IsMusicOn() && bgMusicSource.isPlaying)
        {
            bgMusicSource.Stop();
        }
    }

    public void PlayButtonClickSound()
    {
        if (Constants.IsSoundOn())
        {
            buttonClickSource.PlayOneShot(buttonClick);
        }
    }

    public void ChangeBgMusic(AudioClip clip)
    {
        bgMusicSource.clip = clip;
        if (bgMusicSource.isPlaying)
        {
            bgMusicSource.Play();
        }
    }
}
