/*
 * Plays a looping background clip and sound effects through two AudioSources that Awake adds to
 * this object, so bgClip must be set before Awake runs. Start begins the background music. Effects
 * are played by name or by clip through one shared source, so a new effect replaces the one still
 * playing. isMuteMusic and isMuteAudio keep the player's toggles, and SetAudioMute also raises
 * OnMute with the new state.
 */
using System;
using UnityEngine;

public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;
    public AudioClip bgClip;
    [Tooltip("按名字播放的音效")]
    public AudioClip[] clips;
    //音效开关改变时通知,参数为是否静音
    public event Action<bool> OnMute;

    private AudioSource bgSource;
    private AudioSource audioSource;
    private bool isMuteMusic;
    private bool isMuteAudio;

    void Awake()
    {
        Instance = this;
        bgSource = gameObject.AddComponent<AudioSource>();
        bgSource.clip = bgClip;
        bgSource.loop = true;
        audioSource = gameObject.AddComponent<AudioSource>();
    }

    void Start()
    {
        PlayBG();
    }

    public void PlayBG()
    {
        bgSource.Play();
    }

    public void StopBG()
    {
        bgSource.Stop();
    }

    //切换音乐的开关
    public void SetMuteMusic()
    {
        isMuteMusic = !isMuteMusic;
        bgSource.mute = isMuteMusic;
    }

    //hasMusic为false时暂时关掉音乐,为true时回到玩家的设置
    public void SetMuteMusic(bool hasMusic)
    {
        // The player's choice wins. With isMuteMusic true, SetMuteMusic(true) still leaves the
        // music muted; the music plays only when isMuteMusic is false and hasMusic is true.
        bgSource.mute = isMuteMusic || !hasMusic;
    }

    //切换音效的开关
    public void SetAudioMute()
    {
        isMuteAudio = !isMuteAudio;
        audioSource.mute = isMuteAudio;
        if (OnMute != null)
        {
            OnMute(isMuteAudio);
        }
    }

    public void GetPlayByName(string clipName)
    {
        GetPlayByAudioClip(Array.Find(clips, clip => clip.name == clipName));
    }

    public void GetPlayByAudioClip(AudioClip clip)
    {
        GetPlay(clip, transform.position, 1f, 1f, false);
    }

    public void GetPlay(AudioClip clip, Vector3 position, float volume, float pitch, bool loop)
    {
        audioSource.clip = clip;
        audioSource.volume = volume;
        audioSource.pitch = pitch;
        audioSource.loop = loop;
        audioSource.Play();
    }
}
