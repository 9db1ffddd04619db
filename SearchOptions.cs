using System;

namespace KWICFinder4
{
    /// <summary>
    /// The options of one search. Form1 loads them from the settings, the search pane shows and
    /// edits them, and Save/Restore search environment writes them with XmlSerializer.
    /// </summary>
    public class SearchOptions
    {
        public bool Regex;
        public bool SubFolders = true;
        public bool IgnoreCase = true;
        public bool IgnoreKanaType;
        public bool IgnoreWidth;
        public bool IgnoreSymbols;
        public bool IgnoreNonSpace;
        public bool Phrase;
        public bool FullTextSearch;
        public int SearchEngine;
        public int FTSearchArea;
        public string ExtPat = "";
        public string FileName = "";
        /// <summary>Largest file searched, in bytes; 0 or less: no limit.</summary>
        public long MaxSize;
        public int MaxHit;
        public int MaxMatchInFile;
        public string excludeBinExt = "";
        public string iFilterExt = "";
        public int PreTextLen = Constants.PRETEXTLEN;
        public int PostTextLen = Constants.POSTTEXTLEN;
        public int CacheExpirationSeconds = 600;
        public bool GrepLineByLine;
        public bool HTMLRemoveTag = true;
        public bool PDFPageNum;
        public bool PDFFillParagraph;
        public bool XLSCellAddr;
        public bool XLSSingleLine;
        public bool ListExtFilter;
        public bool LastUpdated;
        public DateTime FromDate = DateTime.Today;
        public DateTime ToDate = DateTime.Today;
        public string ThesaurusPath = "";

        // The search environment: copied in by SaveEnvironment so they are written with the options.
        public string sv_currentRoot = "";
        public string sv_checkedPaths = "";
        public string sv_IndexPath = "";
    }
}
