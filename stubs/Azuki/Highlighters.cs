// Stands in for the syntax highlighters of the Azuki editor control (Sgry.Azuki.Highlighter). The
// stand-in control draws no syntax colouring: a highlighter is kept as the value that names the
// language.
namespace Sgry.Azuki.Highlighter
{
    public interface IHighlighter
    {
    }

    public static class Highlighters
    {
        public static readonly IHighlighter Xml = new LanguageHighlighter();
        public static readonly IHighlighter JavaScript = new LanguageHighlighter();
        public static readonly IHighlighter Cpp = new LanguageHighlighter();
        public static readonly IHighlighter CSharp = new LanguageHighlighter();
        public static readonly IHighlighter Java = new LanguageHighlighter();
        public static readonly IHighlighter Latex = new LanguageHighlighter();
        public static readonly IHighlighter Ruby = new LanguageHighlighter();
        public static readonly IHighlighter BatchFile = new LanguageHighlighter();
        public static readonly IHighlighter Ini = new LanguageHighlighter();
        public static readonly IHighlighter Python = new LanguageHighlighter();

        private class LanguageHighlighter : IHighlighter
        {
        }
    }
}
