// Stand-in for Unity's AudioSource: no sound device, it only keeps its playing state.
namespace UnityEngine
{
    public class AudioSource : Behaviour
    {
        bool m_playing;
        bool m_paused;
        float m_startTime;
        float m_pausedAt;

        public AudioClip clip { get; set; }

        public float volume { get; set; } = 1f;

        public bool loop { get; set; }

        public bool isPlaying
        {
            get
            {
                if (!m_playing || m_paused || clip == null)
                {
                    return false;
                }
                return loop || Time.unscaledTime - m_startTime < clip.length;
            }
        }

        public void Play()
        {
            if (clip == null)
            {
                return;
            }
            m_playing = true;
            m_paused = false;
            m_startTime = Time.unscaledTime;
        }

        public void Stop()
        {
            m_playing = false;
            m_paused = false;
        }

        public void Pause()
        {
            if (!m_paused)
            {
                m_paused = true;
                m_pausedAt = Time.unscaledTime;
            }
        }

        public void UnPause()
        {
            if (m_paused)
            {
                m_paused = false;
                m_startTime += Time.unscaledTime - m_pausedAt;
            }
        }

        /// <summary>
        /// Plays nothing and changes no state, where Unity plays the clip once on this source.
        /// </summary>
        public void PlayOneShot(AudioClip clip)
        {
        }

        void OnDisable()
        {
            Stop();
        }
    }
}
