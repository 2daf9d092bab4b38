// Stand-in for Unity's UI components (UnityEngine.UI), their events and pointer handlers, driven by the host.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);

    public class UnityEvent
    {
        readonly List<UnityAction> m_calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            m_calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            m_calls.Remove(call);
        }

        public void Invoke()
        {
            foreach (UnityAction call in m_calls.ToArray())
            {
                call();
            }
        }
    }

    public class UnityEvent<T0>
    {
        readonly List<UnityAction<T0>> m_calls = new List<UnityAction<T0>>();

        public void AddListener(UnityAction<T0> call)
        {
            m_calls.Add(call);
        }

        public void RemoveListener(UnityAction<T0> call)
        {
            m_calls.Remove(call);
        }

        public void Invoke(T0 arg0)
        {
            foreach (UnityAction<T0> call in m_calls.ToArray())
            {
                call(arg0);
            }
        }
    }
}

namespace UnityEngine.EventSystems
{
    public class PointerEventData
    {
    }

    public interface IPointerDownHandler
    {
        void OnPointerDown(PointerEventData eventData);
    }
}

namespace UnityEngine.UI
{
    using UnityEngine.Events;

    public abstract class Graphic : MonoBehaviour
    {
        [SerializeField]
        Color m_Color = Color.white;

        public Color color
        {
            get { return m_Color; }
            set { m_Color = value; }
        }
    }

    public class Text : Graphic
    {
        [SerializeField]
        string m_Text = string.Empty;

        public string text
        {
            get { return m_Text; }
            set { m_Text = value; }
        }
    }

    public class Image : Graphic
    {
        [SerializeField]
        Sprite m_Sprite;
        [SerializeField]
        float m_FillAmount = 1f;

        public Sprite sprite
        {
            get { return m_Sprite; }
            set { m_Sprite = value; }
        }

        public float fillAmount
        {
            get { return m_FillAmount; }
            set { m_FillAmount = Mathf.Clamp01(value); }
        }
    }

    public abstract class Selectable : MonoBehaviour
    {
        [SerializeField]
        bool m_Interactable = true;

        public bool interactable
        {
            get { return m_Interactable; }
            set { m_Interactable = value; }
        }
    }

    public class Button : Selectable
    {
        public class ButtonClickedEvent : UnityEvent
        {
        }

        [SerializeField]
        ButtonClickedEvent m_OnClick = new ButtonClickedEvent();

        public ButtonClickedEvent onClick
        {
            get { return m_OnClick; }
            set { m_OnClick = value; }
        }
    }

    public class Slider : Selectable
    {
        public class SliderEvent : UnityEvent<float>
        {
        }

        [SerializeField]
        float m_MinValue;
        [SerializeField]
        float m_MaxValue = 1f;
        [SerializeField]
        float m_Value;
        [SerializeField]
        SliderEvent m_OnValueChanged = new SliderEvent();

        public SliderEvent onValueChanged
        {
            get { return m_OnValueChanged; }
            set { m_OnValueChanged = value; }
        }

        public float minValue
        {
            get { return m_MinValue; }
            set
            {
                m_MinValue = value;
                Set(m_Value);
            }
        }

        public float maxValue
        {
            get { return m_MaxValue; }
            set
            {
                m_MaxValue = value;
                Set(m_Value);
            }
        }

        public float value
        {
            get { return m_Value; }
            set { Set(value); }
        }

        void Set(float input)
        {
            float clamped = input < m_MinValue ? m_MinValue : input > m_MaxValue ? m_MaxValue : input;
            if (clamped == m_Value)
            {
                return;
            }
            m_Value = clamped;
            m_OnValueChanged.Invoke(clamped);
        }
    }

    public class Toggle : Selectable
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        [SerializeField]
        bool m_IsOn;
        [SerializeField]
        ToggleGroup m_Group;

        public ToggleEvent onValueChanged = new ToggleEvent();

        /// <summary>
        /// The toggle joins its group only in Awake and stays in it when disabled. Unity's Toggle
        /// joins its group in OnEnable and leaves it in OnDisable.
        /// </summary>
        void Awake()
        {
            if (m_Group != null)
            {
                m_Group.Register(this);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                if ((object)m_Group == value)
                {
                    return;
                }
                if ((object)m_Group != null)
                {
                    m_Group.Unregister(this);
                }
                m_Group = value;
                if ((object)value != null)
                {
                    value.Register(this);
                }
            }
        }

        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                // Turning off the last toggle that is on in a group always succeeds here. Unity
                // keeps it on when its active group does not allow switching off.
                if (m_IsOn == value)
                {
                    return;
                }
                m_IsOn = value;
                if (value && m_Group != null)
                {
                    m_Group.TurnOthersOff(this);
                }
                onValueChanged.Invoke(value);
            }
        }
    }

    public class ToggleGroup : MonoBehaviour
    {
        readonly List<Toggle> m_Toggles = new List<Toggle>();

        internal void Register(Toggle toggle)
        {
            if (!m_Toggles.Contains(toggle))
            {
                m_Toggles.Add(toggle);
            }
        }

        internal void Unregister(Toggle toggle)
        {
            m_Toggles.Remove(toggle);
        }

        internal void TurnOthersOff(Toggle on)
        {
            foreach (Toggle toggle in m_Toggles.ToArray())
            {
                if (toggle != null && (object)toggle != on)
                {
                    toggle.isOn = false;
                }
            }
        }
    }
}
