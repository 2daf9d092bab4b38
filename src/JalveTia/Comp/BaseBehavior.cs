using UnityEngine;

namespace JalveTia.Comp
{
    /// <summary>
    /// Initialisation stages of a BaseBehavior.
    /// </summary>
    public enum InitState
    {
        None,
        FirstInited,
        SecondInited,
    }

    /// <summary>
    /// Behaviour initialised in two stages, each run once: the first from Awake, the second from
    /// Start, or both at once through DoInit.
    /// </summary>
    public abstract class BaseBehavior : AbstractBehavior
    {
        public Transform m_transform;

        private InitState m_initState = InitState.None;

        protected BaseBehavior()
        {
        }

        public void DoInit(InitState state)
        {
            if (state >= InitState.FirstInited && m_initState < InitState.FirstInited)
            {
                m_initState = InitState.FirstInited;
                m_transform = transform;
                OnInitFirst();
            }
            if (state >= InitState.SecondInited && m_initState < InitState.SecondInited)
            {
                m_initState = InitState.SecondInited;
                OnInitSecond();
            }
        }

        protected override void Awake()
        {
            DoInit(InitState.FirstInited);
        }

        protected override void Start()
        {
            DoInit(InitState.SecondInited);
        }

        protected override void Update()
        {
            OnUpdate();
        }

        protected abstract void OnInitFirst();

        protected abstract void OnInitSecond();

        protected abstract void OnUpdate();
    }
}
