// Stand-in for the Unity engine: a UI Dropdown holding its options and the chosen index.
using System.Collections.Generic;
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Dropdown : Selectable
    {
        public class OptionData
        {
            public string text { get; set; }
        }

        public class DropdownEvent : UnityEvent<int>
        {
        }

        private int m_Value;

        public Text captionText;
        public List<OptionData> options { get; set; } = new List<OptionData>();
        public DropdownEvent onValueChanged { get; set; } = new DropdownEvent();

        /// <summary>
        /// The chosen option's index, kept within the options; a change shows the option's text in
        /// captionText and raises onValueChanged.
        /// </summary>
        public int value
        {
            get { return m_Value; }
            set
            {
                int v = value >= options.Count ? options.Count - 1 : value;
                v = v < 0 ? 0 : v;
                if (v == m_Value)
                {
                    return;
                }
                m_Value = v;
                if (captionText != null && v < options.Count)
                {
                    captionText.text = options[v].text;
                }
                onValueChanged.Invoke(v);
            }
        }
    }
}
