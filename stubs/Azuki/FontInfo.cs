// Stands in for Sgry.Azuki.FontInfo, the name, size and style of the Azuki editor control's font.
using System.Drawing;

namespace Sgry.Azuki
{
    public class FontInfo
    {
        public string Name { get; set; }
        public int Size { get; set; }
        public FontStyle Style { get; set; }
    }
}
