// Stand-in for the Unity engine: a UI Text holding its string (nothing is drawn).
namespace UnityEngine.UI
{
    public class Text : MaskableGraphic
    {
        private string m_Text = "";

        public string text
        {
            get { return m_Text; }
            set { m_Text = value ?? ""; }
        }

        public int fontSize { get; set; } = 14;

        /// <summary>
        /// Height the text needs: one line of fontSize per line of the string (no wrapping is
        /// measured, as no font is loaded).
        /// </summary>
        public float preferredHeight
        {
            get { return m_Text.Length == 0 ? 0 : m_Text.Split('\n').Length * fontSize; }
        }
    }
}
