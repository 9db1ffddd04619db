namespace KWICFinder4
{
    /// <summary>
    /// One match found by GrepAndReplace: where it starts in the text, what it matched and its
    /// 1-based line.
    /// </summary>
    public class MatchInfo
    {
        public int Index { get; set; }
        public string Value { get; set; }
        public int LineNumber { get; set; }

        public MatchInfo(int index, string value, int lineNumber)
        {
            this.Index = index;
            this.Value = value;
            this.LineNumber = lineNumber;
        }
    }
}
