// Stands in for Sgry.Azuki.TextDecoration and UnderlineTextDecoration, how the Azuki editor
// control decorates marked text. The stand-in control shows an underline decoration as underlined
// text in the line's colour.
using System.Drawing;

namespace Sgry.Azuki
{
    public abstract class TextDecoration
    {
    }

    public class UnderlineTextDecoration : TextDecoration
    {
        public UnderlineTextDecoration(LineStyle lineStyle, Color lineColor)
        {
            this.LineStyle = lineStyle;
            this.LineColor = lineColor;
        }

        public LineStyle LineStyle { get; private set; }
        public Color LineColor { get; private set; }
    }
}
