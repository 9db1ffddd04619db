// Stands in for Sgry.Azuki.ColorScheme, the colours and decorations that the Azuki editor control
// draws character classes and markings with.
using System.Collections.Generic;
using System.Drawing;

namespace Sgry.Azuki
{
    public class ColorScheme
    {
        private readonly Dictionary<CharClass, Color[]> m_colors = new Dictionary<CharClass, Color[]>();
        private readonly Dictionary<int, TextDecoration> m_decorations = new Dictionary<int, TextDecoration>();

        /// <summary>
        /// A transparent colour leaves the control's own colour in place.
        /// </summary>
        public void SetColor(CharClass klass, Color fore, Color back)
        {
            m_colors[klass] = new Color[] { fore, back };
        }

        public void SetMarkingDecoration(int markingID, TextDecoration decoration)
        {
            m_decorations[markingID] = decoration;
        }

        internal bool GetColor(CharClass klass, out Color fore, out Color back)
        {
            Color[] colors;
            bool found = m_colors.TryGetValue(klass, out colors);
            fore = found ? colors[0] : Color.Transparent;
            back = found ? colors[1] : Color.Transparent;
            return found;
        }

        internal TextDecoration GetMarkingDecoration(int markingID)
        {
            TextDecoration decoration;
            m_decorations.TryGetValue(markingID, out decoration);
            return decoration;
        }
    }
}
