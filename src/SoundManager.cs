using UnityEngine;

/// <summary>
/// Plays the sound effects and three music tracks from one object that is kept across scenes.
/// </summary>
public class SoundManager : MonoBehaviour
{
    const int TRACK_COUNT = 3;
    /// <summary>
    /// Seconds a track takes to fade from full volume to silence.
    /// </summary>
    const float FADE_TIME = 1f;

    private static SoundManager m_instance = null;

    public static SoundManager Instance
    {
        get
        {
            if (m_instance == null)
            {
                GameObject soundObject = new GameObject("SoundManager");
                // The object is made on first use and kept across scene loads.
                DontDestroyOnLoad(soundObject);
                m_instance = soundObject.AddComponent<SoundManager>();
            }
            return m_instance;
        }
    }

    private AudioSource m_sfxSource;
    /// <summary>
    /// Track 0 never fades here; FadeOutExtraTracks fades only tracks 1 and 2.
    /// </summary>
    private AudioSource[] m_musicTracks = new AudioSource[TRACK_COUNT];
    private bool[] m_fading = new bool[TRACK_COUNT];

    void Awake()
    {
        m_sfxSource = gameObject.AddComponent<AudioSource>();
        for (int i = 0; i < TRACK_COUNT; i++)
        {
            m_musicTracks[i] = gameObject.AddComponent<AudioSource>();
        }
    }

    void Update()
    {
        for (int i = 0; i < TRACK_COUNT; i++)
        {
            if (m_fading[i])
            {
                AudioSource track = m_musicTracks[i];
                // The volume falls 1 per FADE_TIME seconds: at 0.5 with 0.1-second frames it stops
                // after five frames.
                track.volume = System.Math.Max(0f, track.volume - Time.deltaTime / FADE_TIME);
                if (track.volume <= 0f)
                {
                    track.Stop();
                    m_fading[i] = false;
                }
            }
        }
    }

    public void PlayOneShot(string _path)
    {
        // The setting is checked on every call, so a change applies to the next effect.
        if (Model.Instance.IsSFXEnabled())
        {
            m_sfxSource.PlayOneShot(Resources.Load<AudioClip>(_path));
        }
    }

    public void PlayMusic(string _path, int _track, float _volume, bool _loop)
    {
        AudioSource track = m_musicTracks[_track];
        // Starting a track cancels a fade under way on it.
        m_fading[_track] = false;
        track.clip = Resources.Load<AudioClip>(_path);
        track.volume = _volume;
        track.loop = _loop;
        // Muted rather than left unplayed, so turning music on later brings the track back at its
        // current point.
        track.mute = !Model.Instance.IsMusicEnabled();
        track.Play();
    }

    public void FadeOutExtraTracks()
    {
        m_fading[1] = true;
        m_fading[2] = true;
    }

    public void OnMusicSettingChanged()
    {
        foreach (AudioSource track in m_musicTracks)
        {
            track.mute = !Model.Instance.IsMusicEnabled();
        }
    }
}
