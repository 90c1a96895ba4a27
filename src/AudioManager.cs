/*
 * Keeps three AudioSources and publishes itself through the static audioManager field in Awake, so
 * other scripts play sounds without holding a reference. Each play call swaps the clip on one
 * shared source, so a new effect cuts off the one before it.
 */
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    /// <summary>
    /// Quản lý toàn bộ audio
    /// 
    /// </summary>
    public AudioSource bgSource;
    public AudioSource effectSource;
    public AudioSource musicSource;
    public bool clipFound = false;

    /// <summary>
    /// Set in Awake, so a call made before that Awake runs finds null; with several instances the
    /// last one to wake is the one kept.
    /// </summary>
    public static AudioManager audioManager = null;


    private void Awake()
    {
        audioManager = this;
    }

    // Update is called once per frame
    void Update()
    {
    }

    #region hàm phát nhạc
    //phát nhạc nền
    public void PlayMusic(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.loop = false;
        musicSource.Play();
    }

    public void PlayMusicLoop(AudioClip clip)
    {
        musicSource.clip = clip;
        musicSource.loop = true;
        musicSource.Play();
    }

    public void PlaySingle(AudioClip clip, bool loop = false)
    {
        // Here loop true means play only if effectSource is idle, so repeated calls don't restart
        // the clip; both branches play once with looping off.
        if (loop)
        {
            if (!effectSource.isPlaying)
            {
                effectSource.clip = clip;
                effectSource.loop = false;
                effectSource.Play();
            }
        }
        else
        {
            effectSource.clip = clip;
            effectSource.loop = false;
            effectSource.Play();
        }
    }

    public void PlaySingleLoop(AudioClip clip)
    {
        effectSource.clip = clip;
        effectSource.loop = true;
        effectSource.Play();
    }

    public void StopSingle(AudioClip clip)
    {
        
        effectSource.clip = clip;
        effectSource.loop = true;
        effectSource.Stop();
    }

    #endregion

    public void stopAudio()
    {
        bgSource.Pause();
        effectSource.Pause();
        musicSource.Pause();
    }
}
