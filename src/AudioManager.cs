/*
 * Plays music on one AudioSource and effects on two more, all added to this object in Awake and
 * reached through the static Instance. Instance holds the last AudioManager to wake, so any call
 * made before an Awake finds it null. Every play loads its clip by name from Resources. The music
 * volume and the shared effect volume are read from PlayerPrefs in Awake and written back whenever
 * they are set, so they carry over between runs.
 */
using UnityEngine;

/// <summary>
/// Plays the background music and the two effect channels.
/// </summary>
public class AudioManager : MonoBehaviour
{
    public static AudioManager Instance;

    private const string BackgroundVolumeKey = "AudioBackgroundVolumns";
    private const string EffectVolumeKey = "AudioEffectVolumns";

    private AudioSource _backgroundSource;
    private AudioSource _effectSourceA;
    private AudioSource _effectSourceB;

    void Awake()
    {
        Instance = this;
        _backgroundSource = gameObject.AddComponent<AudioSource>();
        _effectSourceA = gameObject.AddComponent<AudioSource>();
        _effectSourceB = gameObject.AddComponent<AudioSource>();

        // A volume that was never saved reads as 1, which is full volume.
        float backgroundVolume = PlayerPrefs.GetFloat(BackgroundVolumeKey, 1f);
        float effectVolume = PlayerPrefs.GetFloat(EffectVolumeKey, 1f);
        _backgroundSource.volume = backgroundVolume;
        _effectSourceA.volume = effectVolume;
        _effectSourceB.volume = effectVolume;
    }

    private AudioClip LoadClip(string name)
    {
        return Resources.Load<AudioClip>(name);
    }

    public void PlayBackground(string name, bool loop)
    {
        // Resources.Load gives null for a name with no AudioClip under a Resources folder.
        _backgroundSource.clip = LoadClip(name);
        _backgroundSource.loop = loop;
        _backgroundSource.Play();
    }

    public void PauseBackgroundAudio()
    {
        _backgroundSource.Pause();
    }

    public void PlayBackgroundAudio()
    {
        _backgroundSource.UnPause();
    }

    public void StopAudioBackground()
    {
        _backgroundSource.Stop();
    }

    /// <summary>
    /// Both effect channels share one volume but keep separate clips, so two looping effects can
    /// run at once, one on each channel.
    /// </summary>
    public void PlayAudioEffectA(string name, bool isOneShot = false)
    {
        PlayEffect(_effectSourceA, name, isOneShot);
    }

    public void PlayAudioEffectB(string name, bool isOneShot = false)
    {
        PlayEffect(_effectSourceB, name, isOneShot);
    }

    public void StopAudioEffectA()
    {
        _effectSourceA.Stop();
    }

    public void StopAudioEffectB()
    {
        _effectSourceB.Stop();
    }

    public void SetAudioBackgroundVolumns(float volume)
    {
        _backgroundSource.volume = volume;
        // Only the PlayerPrefs cache changes here. Nothing calls PlayerPrefs.Save, so the value
        // reaches disk when Unity saves prefs, as on quitting.
        PlayerPrefs.SetFloat(BackgroundVolumeKey, volume);
    }

    public void SetAudioEffectVolumns(float volume)
    {
        _effectSourceA.volume = volume;
        _effectSourceB.volume = volume;
        PlayerPrefs.SetFloat(EffectVolumeKey, volume);
    }

    private void PlayEffect(AudioSource source, string name, bool isOneShot)
    {
        AudioClip clip = LoadClip(name);
        if (isOneShot)
        {
            // Plays over whatever the channel is playing.
            source.PlayOneShot(clip);
            return;
        }
        // Sounds asked for every frame (engine, drift) keep playing instead of restarting.
        if (source.isPlaying && source.clip != null && source.clip.name == name)
        {
            return;
        }
        // Any other clip replaces the current one and starts from the beginning, so asking channel
        // A for "drift" while it plays "engine" cuts the engine sound off.
        source.clip = clip;
        source.Play();
    }
}
