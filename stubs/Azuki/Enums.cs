// Stands in for the enumerations of the Azuki editor control (Sgry.Azuki) that its callers name.
using System;

namespace Sgry.Azuki
{
    public enum ViewType
    {
        Proportional,
        WrappedProportional
    }

    public enum CharClass
    {
        Normal,
        Keyword3
    }

    public enum LineStyle
    {
        Dashed
    }

    [Flags]
    public enum DrawingOption
    {
        DrawsFullWidthSpace = 0x01,
        DrawsTab = 0x02,
        DrawsEol = 0x04,
        HighlightCurrentLine = 0x08,
        ShowsLineNumber = 0x10,
        HighlightsMatchedBracket = 0x20,
        DrawsEof = 0x40
    }
}
