namespace KWICFinder4
{
    /// <summary>
    /// Gives the 1-based line of an offset. "\r\n", "\n" and a lone "\r" each end a line. Offsets
    /// asked in rising order on the same text are counted on from the last one, so walking the
    /// matches of a file reads the text once.
    /// </summary>
    public class LineCounter
    {
        private string m_text;
        private int m_offset;
        private int m_line;

        public int LineNumber(int offset, string text)
        {
            if (!ReferenceEquals(text, m_text) || offset < m_offset)
            {
                m_text = text;
                m_offset = 0;
                m_line = 1;
            }
            int end = offset < text.Length ? offset : text.Length;
            for (int i = m_offset; i < end; i++)
            {
                char c = text[i];
                if (c == '\n' || (c == '\r' && (i + 1 >= text.Length || text[i + 1] != '\n')))
                {
                    m_line++;
                }
            }
            if (end > m_offset)
            {
                m_offset = end;
            }
            return m_line;
        }
    }
}
