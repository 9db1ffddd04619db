// Stands in for Sgry.Azuki.SearchResult, the range [Begin, End) that a document search found.
namespace Sgry.Azuki
{
    public class SearchResult
    {
        internal SearchResult(int begin, int end)
        {
            this.Begin = begin;
            this.End = end;
        }

        public int Begin { get; private set; }
        public int End { get; private set; }
    }
}
