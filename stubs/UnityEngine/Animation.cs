// Stand-in for Unity's Animator and legacy Animation: no clips exist, every state or clip lasts 1 s of scaled time;
// an Animator that is not active and enabled plays nothing.
using System.Collections.Generic;

namespace UnityEngine
{
    public enum WrapMode
    {
        Default,
        Once,
        Loop,
        PingPong,
        ClampForever
    }

    public struct AnimatorStateInfo
    {
        readonly string m_state;
        readonly float m_normalizedTime;

        internal AnimatorStateInfo(string state, float normalizedTime)
        {
            m_state = state;
            m_normalizedTime = normalizedTime;
        }

        public float normalizedTime
        {
            get { return m_normalizedTime; }
        }

        public bool IsName(string name)
        {
            return m_state != null && (name == m_state || name == "Base Layer." + m_state);
        }
    }

    public class Animator : Behaviour
    {
        const float StateLength = 1f;

        string m_state;
        float m_enterTime;

        public List<string> Triggers { get; } = new List<string>();

        public void Play(string stateName)
        {
            m_state = stateName;
            m_enterTime = Time.time;
        }

        public void SetTrigger(string name)
        {
            // The trigger is only recorded; unlike Unity's Animator, no transition follows, so the
            // current state stays as it is.
            Triggers.Add(name);
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (!enabled || !gameObject.activeInHierarchy)
            {
                return new AnimatorStateInfo(null, 0f);
            }
            return new AnimatorStateInfo(m_state, m_state == null ? 0f : (Time.time - m_enterTime) / StateLength);
        }

        void OnEnable()
        {
            m_enterTime = Time.time;
        }
    }

    public class Animation : Behaviour
    {
        const float ClipLength = 1f;

        string m_clip;
        float m_startTime;

        public WrapMode wrapMode { get; set; }

        public bool Play(string animation)
        {
            m_clip = animation;
            m_startTime = Time.time;
            // Any name plays and gives true, where Unity gives false when the component has no
            // clip of that name.
            return true;
        }

        public bool IsPlaying(string name)
        {
            if (m_clip == null || m_clip != name)
            {
                return false;
            }
            if (wrapMode == WrapMode.Loop || wrapMode == WrapMode.PingPong || wrapMode == WrapMode.ClampForever)
            {
                return true;
            }
            return Time.time - m_startTime < ClipLength;
        }
    }
}
