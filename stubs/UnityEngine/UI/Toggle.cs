// Stand-in for the Unity engine: Toggle (isOn raising onValueChanged) and ToggleGroup, which keeps at most one of its toggles on.
using System.Collections.Generic;
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class Toggle : Selectable, IPointerClickHandler
    {
        public class ToggleEvent : UnityEvent<bool>
        {
        }

        private bool m_IsOn;
        private ToggleGroup m_Group;

        public ToggleEvent onValueChanged { get; set; } = new ToggleEvent();

        /// <summary>
        /// Setting a new value raises onValueChanged. Turning a toggle of a group on turns the
        /// group's other toggles off first; turning off the group's last toggle that is on is
        /// refused unless the group allows switching off. A toggle is in its group while it is
        /// active and enabled.
        /// </summary>
        public bool isOn
        {
            get { return m_IsOn; }
            set
            {
                if (value == m_IsOn)
                {
                    return;
                }
                ToggleGroup g = m_Group != null && m_Group.toggles.Contains(this) ? m_Group : null;
                if (!value && g != null && !g.allowSwitchOff && !g.AnyOtherOn(this))
                {
                    return;
                }
                m_IsOn = value;
                if (value && g != null)
                {
                    g.TurnOthersOff(this);
                }
                onValueChanged.Invoke(value);
            }
        }

        public ToggleGroup group
        {
            get { return m_Group; }
            set
            {
                OnDisable();
                m_Group = value;
                if (enabled && gameObject.activeInHierarchy)
                {
                    OnEnable();
                }
            }
        }

        private void OnEnable()
        {
            if (m_Group != null && !m_Group.toggles.Contains(this))
            {
                m_Group.toggles.Add(this);
                if (m_IsOn)
                {
                    m_Group.TurnOthersOff(this);
                }
            }
        }

        private void OnDisable()
        {
            if (m_Group != null)
            {
                m_Group.toggles.Remove(this);
            }
        }

        public void OnPointerClick(PointerEventData eventData)
        {
            if (IsPressable())
            {
                isOn = !isOn;
            }
        }
    }

    public class ToggleGroup : UIBehaviour
    {
        internal readonly List<Toggle> toggles = new List<Toggle>();

        public bool allowSwitchOff { get; set; }

        internal bool AnyOtherOn(Toggle toggle)
        {
            return toggles.Exists(t => t != toggle && t.isOn);
        }

        internal void TurnOthersOff(Toggle toggle)
        {
            foreach (var t in toggles.ToArray())
            {
                if (t != toggle)
                {
                    t.isOn = false;
                }
            }
        }
    }
}
