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

        /// <summary>
        /// Height the text needs: one line of the default font size, 14, per line of the string (no
        /// wrapping is measured, as no font is loaded).
        /// </summary>
        public float preferredHeight
        {
            get { return m_Text.Length == 0 ? 0 : m_Text.Split('\n').Length * 14; }
        }
    }
}
