// Part of the stand-in for xdoc2txt.exe (a Windows document-to-text program): how the text is written.
namespace Xdoc2txt
{
    public class DocumentOptions
    {
        /// <summary>-p: a "[Page n]" line before each PDF page.</summary>
        public bool PDFPageNum;
        /// <summary>-f: the lines of each PDF paragraph joined into one.</summary>
        public bool PDFFillParagraph;
        /// <summary>-a: each spreadsheet cell written after its address, as "[B3]text".</summary>
        public bool XLSCellAddr;
        /// <summary>-s: line breaks inside a spreadsheet cell written as spaces, so a row stays on one line.</summary>
        public bool XLSSingleLine;
        /// <summary>-r: tags removed from HTML and XML files (otherwise they are written as they are).</summary>
        public bool HTMLRemoveTag;
    }
}
