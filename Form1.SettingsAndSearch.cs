/*
 * Persists the form's search, display, editor and replace settings through the application
 * settings store, keeps plain-text history, search-path and filter files in the app data folder,
 * and runs searches and grep-replace on background workers. DoSearch picks the list worker when
 * list items are checked, and otherwise the tree worker with the checked explorer nodes or the
 * current root. Each worker body re-reads g_searchOptions from the search pane, hands it to
 * g_searcher, runs the search and then calls SearchFinished on the UI thread. g_searching stays
 * true while a worker body runs, so DoSearch ignores repeat requests. Console text is marshalled
 * to the console pane and copied to a log file that is opened and closed around each search run.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Text;
using System.Xml.Serialization;
using WeifenLuo.WinFormsUI.Docking;
using System.CodeDom.Compiler;
using System.Drawing;
using System.Text.RegularExpressions;
using System.Linq;




namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Creates new option, filter and replace objects and then copies each stored setting into
        /// them and into the form fields. It has to run before anything reads g_searchOptions,
        /// g_filter or g_ReplaceInfo, because those objects are replaced here. The filter map
        /// starts empty and is filled later by LoadFilter.
        /// </summary>
        private void LoadSettings()
        {
            g_searchOptions = new SearchOptions();
            g_filter = new Dictionary<string, string>();
            g_ReplaceInfo = new ReplaceInfo();
            g_searchOptions.Regex = Properties.Settings.Default.Regex;
            g_searchOptions.SubFolders = Properties.Settings.Default.SubFolders;
            g_searchOptions.IgnoreCase = Properties.Settings.Default.IgnoreCase;
            g_searchOptions.IgnoreKanaType = Properties.Settings.Default.IgnoreKanaType;
            g_searchOptions.IgnoreWidth = Properties.Settings.Default.IgnoreWidth;
            g_searchOptions.IgnoreSymbols = Properties.Settings.Default.IgnoreSymbols;
            g_searchOptions.IgnoreNonSpace = Properties.Settings.Default.IgnoreNonSpace;
            g_searchOptions.FullTextSearch = Properties.Settings.Default.FullTextSearch;
            g_searchOptions.Phrase = Properties.Settings.Default.PhraseSearch;
            g_searchOptions.ExtPat = Properties.Settings.Default.ExtPat;
            g_searchOptions.MaxSize = Properties.Settings.Default.MaxSize;
            g_searchOptions.MaxHit = Properties.Settings.Default.MaxHit;
            g_searchOptions.MaxMatchInFile = Properties.Settings.Default.MaxMatchInFile;
            g_searchOptions.excludeBinExt = Properties.Settings.Default.excludeBinExt;
            g_searchOptions.PreTextLen = Properties.Settings.Default.preTextLen;
            g_searchOptions.PostTextLen = Properties.Settings.Default.postTextLen;
            g_searchOptions.CacheExpirationSeconds = Properties.Settings.Default.CacheExpirationSeconds;
            g_searchOptions.SearchEngine = Properties.Settings.Default.searchEngine;
            g_searchOptions.HTMLRemoveTag = Properties.Settings.Default.HTMLRemoveTag;
            g_searchOptions.iFilterExt = Properties.Settings.Default.iFilterExt;
            g_searchOptions.GrepLineByLine = Properties.Settings.Default.GrepLineByLine;
            g_searchOptions.PDFPageNum = Properties.Settings.Default.PDFPageNum;
            g_searchOptions.PDFFillParagraph = Properties.Settings.Default.PDFFillParagraph;
            g_searchOptions.FTSearchArea = Properties.Settings.Default.FTSearchArea;
            g_searchOptions.ListExtFilter = Properties.Settings.Default.ListExtFilter;
            g_searchOptions.XLSCellAddr = Properties.Settings.Default.XLSCellAddr;
            g_searchOptions.XLSSingleLine = Properties.Settings.Default.XLSSingleLine;

            // m_currentRoot is the fallback search target in DoSearch when no explorer node is
            // checked, and the scope passed to Windows Search when FTSearchArea is nonzero.
            m_currentRoot = Properties.Settings.Default.open_path;
            m_MultiInstance = Properties.Settings.Default.MultiInstance;
            m_clipboardSearch = Properties.Settings.Default.clipboardSearch;
            m_fontSize = Properties.Settings.Default.fontSize;
            m_fontName = Properties.Settings.Default.fontName;
            m_fgColor = Properties.Settings.Default.fgColor;
            m_bgColor = Properties.Settings.Default.bgColor;
            m_highlightColor = Properties.Settings.Default.highlightColor;
            m_editorPath = Properties.Settings.Default.editorPath;
            m_editorOpt = Properties.Settings.Default.editorOpt;
            m_thesaurusPath = Properties.Settings.Default.thesaurusPath;

            m_listFontSize = Properties.Settings.Default.ListFontSize;
            m_listFontName = Properties.Settings.Default.ListFontName;
            m_boxFontSize = Properties.Settings.Default.BoxFontSize;
            m_boxFontName = Properties.Settings.Default.BoxFontName;
            m_IndexPath = Properties.Settings.Default.IndexPath;
            m_expandAll = Properties.Settings.Default.expandAll;

            m_GrepLineNum = Properties.Settings.Default.GrepLineNum;
            m_GrepFullPath = Properties.Settings.Default.GrepFullPath;
            m_GrepExtension = Properties.Settings.Default.GrepExtension;
            m_GrepOverlap = Properties.Settings.Default.GrepOverlap;
            m_GrepSeparator = Properties.Settings.Default.GrepSeparator;
            m_KWICPrevWord = Properties.Settings.Default.KWICPrevWord;

            m_MaxText = Properties.Settings.Default.MaxText;
            m_WordWrap = Properties.Settings.Default.WordWrap;
            m_PDFViewInBrowser = Properties.Settings.Default.PDFViewInBrowser;
            m_LineNumber = Properties.Settings.Default.ShowsLineNumber;
            m_ShowsHRuler = Properties.Settings.Default.ShowsHRuler;
            m_DrawsEol = Properties.Settings.Default.DrawsEol;
            m_DrawsTab = Properties.Settings.Default.DrawsTab;
            m_DrawsSpace = Properties.Settings.Default.DrawsSpace;
            m_DrawsFullWidthSpace = Properties.Settings.Default.DrawsFullWidthSpace;
            m_CodePage = Properties.Settings.Default.CodePage;
            m_Highlighter = Properties.Settings.Default.Highlighter;
            m_ListCheckBoxes = Properties.Settings.Default.ListCheckBoxes;
            m_ShowWithKeyUpDown = Properties.Settings.Default.ShowWithKeyUpDown;
            m_ShowWhenCheckedFolder = Properties.Settings.Default.ShowWhenCheckedFolder;
            m_TextControl = Properties.Settings.Default.TextControl;

            // Checked explorer paths are kept packed in one setting string. SaveSettings writes
            // them back through PackCheckedPaths, so that method and UnpackCheckedPaths must stay
            // inverses of each other.
            g_checkedPaths = UnpackCheckedPaths(Properties.Settings.Default.CheckedPaths);

            // A null or empty extension pattern falls back to a semicolon-separated default list
            // covering office, RTF, PDF, HTML, XML and text files.
            if (g_searchOptions.ExtPat == null || g_searchOptions.ExtPat == "")
            {
                g_searchOptions.ExtPat = "*.doc*;*.xls*;*.ppt*;*.wri;*.rtf;*.pdf;*.htm*;*.xml;*.xhtml;*.txt";
            }

            // This runs only when no editor is stored. The system's default text editor path is
            // looked up. If the path contains one of three known executable names
            // (case-insensitive substring match), a command-line template with %f and %d
            // placeholders is chosen for it. For any other editor, m_editorOpt keeps its stored
            // value.
            if (m_editorPath.Length == 0)
            {
                m_editorPath = FileUtil.GetDefaultTextEditorExePath();
                if (m_editorPath.IndexOf("Hidemaru.exe", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    m_editorOpt = "/m3 /j%d";
                }
                else if (m_editorPath.IndexOf("Sakura.exe", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    m_editorOpt = "%f -Y=%d";
                }
                else if (m_editorPath.IndexOf("EmEditor.exe", StringComparison.CurrentCultureIgnoreCase) > -1)
                {
                    m_editorOpt = "%f /l %d";
                }
            }

            m_installDate = Properties.Settings.Default.install;
            // A stored install date equal to the sentinel value means it was never set. Today's
            // date is recorded and saved at once, so later launches keep the first-run date.
            if (m_installDate == DateTime.Parse("1970/01/01"))
            {
                m_installDate = DateTime.Today;
                Properties.Settings.Default.install = m_installDate;
                Properties.Settings.Default.Save();
            }
            // These are the replace dialog's last-used values. DoGrepAndReplace passes them to the
            // dialog as its defaults.
            g_ReplaceInfo.Ext = Properties.Settings.Default.ReplaceExt;
            g_ReplaceInfo.Find = Properties.Settings.Default.ReplaceFind;
            g_ReplaceInfo.Replace = Properties.Settings.Default.ReplaceRepl;
            g_ReplaceInfo.IgnoreCase = Properties.Settings.Default.ReplaceIgnoreCase;
            g_ReplaceInfo.Regex = Properties.Settings.Default.ReplaceRegex;
            g_ReplaceInfo.Backup = Properties.Settings.Default.ReplaceBackup;
            g_ReplaceInfo.SubFolder = Properties.Settings.Default.ReplaceSubFolder;
        }

        /// <summary>
        /// Current options are first read back from the search pane, so edits made since the last
        /// search are saved too. Then every field is copied into the settings store and Save is
        /// called once at the end.
        /// </summary>
        private void SaveSettings()
        {
            g_searchOptions = m_SearchPane.GetSearchOptions();

            // When the window is maximized or minimized, RestoreBounds is stored instead of
            // Bounds, so the normal window rectangle is kept and WindowState records the state
            // separately. Any exception in this block is caught and discarded, so a failure
            // part-way skips Save and nothing from this session is persisted.
            try
            {
                //Location and Size
                if (this.WindowState == System.Windows.Forms.FormWindowState.Normal)
                    Properties.Settings.Default.Bounds = this.Bounds;
                else
                    Properties.Settings.Default.Bounds = this.RestoreBounds;

                Properties.Settings.Default.WindowState = this.WindowState;

                Properties.Settings.Default.open_path = m_currentRoot;
                Properties.Settings.Default.Regex = g_searchOptions.Regex;
                Properties.Settings.Default.SubFolders = g_searchOptions.SubFolders;
                Properties.Settings.Default.IgnoreCase = g_searchOptions.IgnoreCase;
                Properties.Settings.Default.IgnoreKanaType = g_searchOptions.IgnoreKanaType;
                Properties.Settings.Default.IgnoreWidth = g_searchOptions.IgnoreWidth;
                Properties.Settings.Default.IgnoreSymbols = g_searchOptions.IgnoreSymbols;
                Properties.Settings.Default.IgnoreNonSpace = g_searchOptions.IgnoreNonSpace;
                Properties.Settings.Default.FullTextSearch = g_searchOptions.FullTextSearch;
                Properties.Settings.Default.PhraseSearch = g_searchOptions.Phrase;
                Properties.Settings.Default.ExtPat = g_searchOptions.ExtPat;
                Properties.Settings.Default.MaxSize = g_searchOptions.MaxSize;
                Properties.Settings.Default.MaxHit = g_searchOptions.MaxHit;

                Properties.Settings.Default.MaxMatchInFile = g_searchOptions.MaxMatchInFile;
                Properties.Settings.Default.excludeBinExt = g_searchOptions.excludeBinExt;
                Properties.Settings.Default.preTextLen = g_searchOptions.PreTextLen;
                Properties.Settings.Default.postTextLen = g_searchOptions.PostTextLen;
                Properties.Settings.Default.CacheExpirationSeconds = g_searchOptions.CacheExpirationSeconds;
                Properties.Settings.Default.searchEngine = g_searchOptions.SearchEngine;
                Properties.Settings.Default.GrepLineByLine = g_searchOptions.GrepLineByLine;


                Properties.Settings.Default.MultiInstance = m_MultiInstance;
                Properties.Settings.Default.clipboardSearch = m_clipboardSearch;
                Properties.Settings.Default.fontSize = m_fontSize;
                Properties.Settings.Default.fontName = m_fontName;
                Properties.Settings.Default.fgColor = m_fgColor;
                Properties.Settings.Default.bgColor = m_bgColor;
                Properties.Settings.Default.highlightColor = m_highlightColor;

                Properties.Settings.Default.ListFontSize = m_listFontSize;
                Properties.Settings.Default.ListFontName = m_listFontName;
                Properties.Settings.Default.BoxFontSize = m_boxFontSize;
                Properties.Settings.Default.BoxFontName = m_boxFontName;

                Properties.Settings.Default.editorPath = m_editorPath;
                Properties.Settings.Default.editorOpt = m_editorOpt;
                Properties.Settings.Default.thesaurusPath = m_thesaurusPath;

                Properties.Settings.Default.install = m_installDate;
                Properties.Settings.Default.IndexPath = m_IndexPath;
                Properties.Settings.Default.expandAll = m_expandAll;

                Properties.Settings.Default.HTMLRemoveTag = g_searchOptions.HTMLRemoveTag;
                Properties.Settings.Default.iFilterExt = g_searchOptions.iFilterExt;
                Properties.Settings.Default.PDFPageNum = g_searchOptions.PDFPageNum;
                Properties.Settings.Default.PDFFillParagraph = g_searchOptions.PDFFillParagraph;
                Properties.Settings.Default.FTSearchArea = g_searchOptions.FTSearchArea;
                Properties.Settings.Default.ListExtFilter = g_searchOptions.ListExtFilter;

                Properties.Settings.Default.XLSCellAddr = g_searchOptions.XLSCellAddr;
                Properties.Settings.Default.XLSSingleLine = g_searchOptions.XLSSingleLine;

                Properties.Settings.Default.GrepLineNum = m_GrepLineNum;
                Properties.Settings.Default.GrepFullPath = m_GrepFullPath;
                Properties.Settings.Default.GrepExtension = m_GrepExtension;
                Properties.Settings.Default.GrepOverlap = m_GrepOverlap;
                Properties.Settings.Default.GrepSeparator = m_GrepSeparator;
                Properties.Settings.Default.KWICPrevWord = m_KWICPrevWord;

                Properties.Settings.Default.MaxText = m_MaxText;
                Properties.Settings.Default.WordWrap = m_WordWrap;
                Properties.Settings.Default.PDFViewInBrowser = m_PDFViewInBrowser;
                Properties.Settings.Default.ShowsLineNumber = m_LineNumber;
                Properties.Settings.Default.ShowsHRuler = m_ShowsHRuler;
                Properties.Settings.Default.DrawsEol = m_DrawsEol;
                Properties.Settings.Default.DrawsTab = m_DrawsTab;
                Properties.Settings.Default.DrawsSpace = m_DrawsSpace;
                Properties.Settings.Default.DrawsFullWidthSpace = m_DrawsFullWidthSpace;
                Properties.Settings.Default.CodePage = m_CodePage;
                Properties.Settings.Default.Highlighter = m_Highlighter;
                Properties.Settings.Default.ListCheckBoxes = m_ListCheckBoxes;
                Properties.Settings.Default.ShowWithKeyUpDown = m_ShowWithKeyUpDown;
                Properties.Settings.Default.ShowWhenCheckedFolder = m_ShowWhenCheckedFolder;
                Properties.Settings.Default.MultiTab = m_MultiTab;

                Properties.Settings.Default.TextControl = m_TextControl;

                Properties.Settings.Default.ReplaceExt = g_ReplaceInfo.Ext;
                Properties.Settings.Default.ReplaceFind = g_ReplaceInfo.Find;
                Properties.Settings.Default.ReplaceRepl = g_ReplaceInfo.Replace;
                Properties.Settings.Default.ReplaceIgnoreCase = g_ReplaceInfo.IgnoreCase;
                Properties.Settings.Default.ReplaceRegex = g_ReplaceInfo.Regex;
                Properties.Settings.Default.ReplaceBackup = g_ReplaceInfo.Backup;
                Properties.Settings.Default.ReplaceSubFolder = g_ReplaceInfo.SubFolder;

                // Checked paths are read from the explorer tree at save time, so what is stored
                // reflects the tree, not the value unpacked at startup.
                g_checkedPaths = m_Explorer.treeExplorer.CheckedNodeList();
                Properties.Settings.Default.CheckedPaths = PackCheckedPaths(g_checkedPaths);

                Properties.Settings.Default.Save();
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// File.CreateText creates or truncates console.log in the app data folder on every call,
        /// so the log holds only the latest search run. Both search worker bodies pair this call
        /// with CloseLog.
        /// </summary>
        private void OpenLog()
        {
            string path = m_AppDataPath + "\\console.log";
            m_logWriter = File.CreateText(path);
        }

        private void CloseLog()
        {

            // The null check lets CloseLog be called when no log is open. Resetting the field to
            // null turns later AppendLog calls into no-ops.
            if (m_logWriter != null)
            {
                m_logWriter.Close();
                m_logWriter = null;
            }
        }

        private void AppendLog(String text)
        {
            // While no search run has the log open, the writer is null and text only reaches the
            // console pane.
            if (m_logWriter != null)
            {
                m_logWriter.WriteLine(text);
            }
        }

        /// <summary>
        /// history.dat holds one UTF-8 line per entry, most recent first, because
        /// addSearchWordHistory inserts at index 0 and SaveHistory writes items in order. A missing
        /// file leaves the combo box empty and prints the message to the console. Other IO
        /// exceptions are not caught here.
        /// </summary>
        private void LoadHistory()
        {
            string path = m_AppDataPath + "\\history.dat";
            searchToolStripComboBox.Items.Clear();

            try
            {
                using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        searchToolStripComboBox.Items.Add(line);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        /// <summary>
        /// Overwrites history.dat with the combo box items in display order and skips empty
        /// strings. The foreach casts each item to String, which matches how LoadHistory and
        /// addSearchWordHistory add them.
        /// </summary>
        private void SaveHistory()
        {
            StreamWriter wr = new StreamWriter(m_AppDataPath + "\\history.dat", false, Encoding.UTF8);
            foreach (String text in searchToolStripComboBox.Items)
            {
                if (text.Length > 0)
                {
                    wr.WriteLine(text);
                }
            }
            wr.Close();
        }

        /// <summary>
        /// Each filter.dat line is key, tab, command, and an optional tab plus flag. The map value
        /// is stored as "command\tflag", and the flag defaults to True when it is absent. Example:
        /// the line ".pdf&lt;TAB&gt;conv.exe" becomes key ".pdf" with value "conv.exe\tTrue".
        /// </summary>
        private void LoadFilter()
        {
            string path = m_AppDataPath + "\\filter.dat";
            g_filter.Clear();

            try
            {
                using (StreamReader reader = new StreamReader(path, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        // ReadLine has already removed the line endings, so only the tab normally
                        // splits here.
                        String[] texts = line.Split(new char[] { '\n', '\r', '\t' });
                        string value = texts[1];
                        if (texts.Length > 2)
                        {
                            value += "\t" + texts[2];
                        }
                        else
                        {
                            value += "\t" + true.ToString();
                        }
                        g_filter.Add(texts[0], value);
                    }
                }
            }
            catch (FileNotFoundException ex)
            {
                Console.WriteLine(ex.Message);
            }

            // When nothing was loaded (missing or empty file), a default ".pdf" entry is added
            // that points at a converter executable in the application's own folder. It is added
            // only if that file exists.
            if (g_filter.Count == 0)
            {
                String xdoc2txtPath = Directory.GetParent(System.Windows.Forms.Application.ExecutablePath) + "\\xdoc2txt.exe";

                if (System.IO.File.Exists(xdoc2txtPath))
                {
                    g_filter.Add(".pdf", xdoc2txtPath + "\t" + true.ToString());
                }
            }
        }
        /// <summary>
        /// Because each map value already holds "command\tflag", every written line has three
        /// tab-separated fields, which is the format LoadFilter reads back.
        /// </summary>
        private void SaveFilter()
        {
            StreamWriter wr = new StreamWriter(m_AppDataPath + "\\filter.dat", false, Encoding.UTF8);
            foreach (KeyValuePair<String, String> entry in g_filter)
            {
                wr.WriteLine(entry.Key + "\t" + entry.Value);
            }
            wr.Close();
        }

        /// <summary>
        /// path.dat uses the same one-entry-per-line UTF-8 format as history.dat. A missing file
        /// simply leaves the path combo box empty.
        /// </summary>
        private void LoadSearchPath()
        {
            string path = m_AppDataPath + "\\path.dat";
            pathToolStripComboBox.Items.Clear();

            try
            {
                using (System.IO.StreamReader reader = new System.IO.StreamReader(path, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        pathToolStripComboBox.Items.Add(line);
                    }
                }
            }
            catch (System.IO.FileNotFoundException ex)
            {
                Console.WriteLine(ex.Message);
            }
        }
        private void SaveSearchPath()
        {
            StreamWriter wr = new StreamWriter(m_AppDataPath + "\\path.dat", false, Encoding.UTF8);
            foreach (String text in pathToolStripComboBox.Items)
            {
                if (text.Length > 0)
                {
                    wr.WriteLine(text);
                }
            }
            wr.Close();
        }

        /// <summary>
        /// g_searching is set by the worker bodies, so a search request made while a worker is
        /// running returns here without doing anything.
        /// </summary>
        private void DoSearch()
        {
            // 検索中なら終了する。
            if (g_searching)
            {
                return;
            }

            // A search needs either search words or a file-name pattern from the search pane.
            // Otherwise focus returns to the search box. The search button stays disabled until
            // SearchFinished re-enables it.
            if (searchToolStripComboBox.Text.Length > 0 || m_SearchPane.GetFileName().Length > 0)
            {
                m_searchWords = searchToolStripComboBox.Text;
                searchToolStripButton.Enabled = false;


                // In list mode, used when the list shows checkboxes and some items are checked,
                // only those files are searched. If the current root is a .zip file, each path
                // becomes "archive|entry". Otherwise the directory comes from the fifth sub-item
                // if present, else from the root. Example: root "C:\docs", item "a.txt" with four
                // sub-items gives "C:\docs\a.txt".
                if (m_ListPane.GetListView().CheckBoxes && (m_ListPane.GetListView().CheckedItems.Count > 0))
                {
                    List<String> checkedPaths = new List<String>();
                    foreach (ListViewItem item in m_ListPane.GetListView().CheckedItems)
                    {
                        System.IO.FileInfo fi = new System.IO.FileInfo(m_currentRoot);
                        string path;
                        if (fi.Extension == ".zip")
                        {
                            path = m_currentRoot + "|" + item.Text;
                        }
                        else
                        {
                            string dir;
                            if (item.SubItems.Count > 4)
                            {
                                dir = item.SubItems[4].Text;
                            }
                            else
                            {
                                dir = m_currentRoot;
                            }
                            path = System.IO.Path.Combine(dir, item.Text);
                        }
                        checkedPaths.Add(path);
                    }

                    // The worker is started only when it is idle.
                    if (!g_FindListBackgroundWorker.IsBusy)
                    {
                        g_FindListBackgroundWorker.RunWorkerAsync(checkedPaths);
                    }
                }
                else
                {
                    // In tree mode, CheckedNodeList returning null means nothing is checked. The
                    // current root is searched instead and also added to the address bar.
                    String[] checkedNodes;
                    checkedNodes = m_Explorer.treeExplorer.CheckedNodeList();
                    if (checkedNodes == null)
                    {
                        checkedNodes = new String[] { m_currentRoot };
                        addAddressBar(m_currentRoot);
                    }

                    if (!g_FindBackgroundWorker.IsBusy)
                    {
                        g_FindBackgroundWorker.RunWorkerAsync(checkedNodes);
                    }
                }

                // The word is recorded in history when the search is started, before any results
                // arrive.
                addSearchWordHistory(m_searchWords);

            }
            else
            {
                searchToolStripComboBox.Focus();
            }
        }

        /// <summary>
        /// Null and empty queries are ignored. An existing entry is moved to the top instead of
        /// being duplicated. Selecting index 0 makes the combo box text show the word.
        /// </summary>
        private void addSearchWordHistory(string query_word)
        {
            if (query_word == null)
            {
                return;
            }

            if (query_word.Length == 0)
            {
                return;
            }

            int index = searchToolStripComboBox.Items.IndexOf(query_word);
            if (index != -1)
            {
                searchToolStripComboBox.Items.RemoveAt(index);
            }
            searchToolStripComboBox.Items.Insert(0, query_word);
            searchToolStripComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// This runs on the worker thread. Search words take priority: a file-name-only search runs
        /// only when the words are empty. The thesaurus path is attached to the options before they
        /// go to g_searcher.
        /// </summary>
        private void FileFindAsync(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            g_searchOptions = m_SearchPane.GetSearchOptions();

            g_searchOptions.ThesaurusPath = m_thesaurusPath;
            g_searcher.SetSearchOptions(g_searchOptions, g_filter);
            g_searching = true;
            OpenLog();
            if (m_searchWords.Length > 0)
            {
                // For full-text search, engine 1 queries the index at m_IndexPath, and engine 0
                // queries Windows Search, scoped to m_currentRoot unless FTSearchArea is 0. Both
                // are capped at MaxHit. Any other engine value leaves the list empty. FindFiles
                // then scans the returned files for the words to build the KWIC results.
                if (g_searchOptions.FullTextSearch)
                {
                    List<string> paths = new List<String>();
                    if (g_searchOptions.SearchEngine == 1)
                    {
                        HyperEstraier hyperestraier = new HyperEstraier();
                        paths = hyperestraier.Search(m_IndexPath, m_searchWords, g_searchOptions.MaxHit);
                        ShowTextBoxAsync("[HyperEstraier]");
                    }
                    else if (g_searchOptions.SearchEngine == 0)
                    {
                        WindowsSearch ws = new WindowsSearch();
                        paths = ws.Search(m_searchWords, g_searchOptions.MaxHit, g_searchOptions.FTSearchArea == 0 ? null : m_currentRoot, g_searchOptions.SubFolders, g_searchOptions.FileName);
                        ShowTextBoxAsync("[WindowsSearch]");
                    }
                    g_searcher.FindFiles(paths, m_searchWords, m_CodePage);
                }
                else
                {
                    // For a plain search, the argument is the string array passed by DoSearch.
                    // Array covariance lets it be read as object[] and copied into a list.
                    object[] arg = e.Argument as object[];
                    List<string> paths = new List<String>();
                    foreach (string s in arg)
                    {
                        paths.Add(s);
                    }

                    g_searcher.Find(paths, m_searchWords, m_CodePage);
                }
            }
            else if (g_searchOptions.FileName.Length > 0)
            {
                // This is the file-name-only full-text path. Windows Search results are filtered
                // by g_searcher.extCheck and, when LastUpdated is set, by write time, and no text
                // is scanned. ToDate.AddDays(1) makes the whole ToDate day count. Example: ToDate
                // is midnight of day D, and a file written on D at 15:00 passes.
                if (g_searchOptions.FullTextSearch)
                {
                    List<String> paths = new List<String>();
                    if (g_searchOptions.SearchEngine == 1)
                    {
                    }
                    else if (g_searchOptions.SearchEngine == 0)
                    {
                        WindowsSearch ws = new WindowsSearch();
                        paths = ws.Search(m_searchWords, g_searchOptions.MaxHit, g_searchOptions.FTSearchArea == 0 ? null : m_currentRoot, g_searchOptions.SubFolders, g_searchOptions.FileName);
                        ShowTextBoxAsync("[WindowsSearch]");

                        List<GrepInfo> list = new List<GrepInfo>();
                        foreach (String path in paths)
                        {
                            FileInfo fi = new FileInfo(path);
                            String ext = fi.Extension.ToLower();
                            if (!g_searcher.extCheck(ext))
                            {
                                continue;
                            }

                            // full text search の結果に対し最終更新日チェックを行う。
                            if (g_searchOptions.LastUpdated)
                            {
                                if (fi.LastWriteTime < g_searchOptions.FromDate)
                                    continue;
                                if (fi.LastWriteTime > g_searchOptions.ToDate.AddDays(1))
                                    continue;
                            }
                            list.Add(new GrepInfo(path, null));
                        }
                        g_searcher.SetGrepInfo(list);
                    }
                }
                else
                {
                    object[] arg = e.Argument as object[];
                    List<string> paths = new List<String>();
                    foreach (string s in arg)
                    {
                        paths.Add(s);
                    }
                    // Without full-text search, the checked roots are walked to match the
                    // file-name pattern.
                    g_searcher.FindFilesByName(paths, g_searchOptions.FileName);
                }
            }
            // The flag is cleared before the UI call. Invoke waits until SearchFinished has run on
            // the UI thread, and only then is the log closed.
            g_searching = false;
            this.Invoke(new ShowResultDelegate(SearchFinished), "");
            CloseLog();
        }

        /// <summary>
        /// This is the worker body for list mode. Its argument is the list of full paths built by
        /// DoSearch. With no search words nothing is scanned, but SearchFinished still runs and
        /// re-enables the button.
        /// </summary>
        private void FileListFindAsync(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            g_searchOptions = m_SearchPane.GetSearchOptions();
            g_searchOptions.ThesaurusPath = m_thesaurusPath;
            g_searcher.SetSearchOptions(g_searchOptions, g_filter);
            g_searching = true;
            OpenLog();
            if (m_searchWords.Length > 0)
            {
                List<string> paths = e.Argument as List<string>;
                g_searcher.FindFiles(paths, m_searchWords, m_CodePage);
            }
            g_searching = false;
            this.Invoke(new ShowResultDelegate(SearchFinished), "");
            CloseLog();

        }

        /// <summary>
        /// This runs on the UI thread and reads m_searchWords as set by DoSearch. A word search
        /// fills the KWIC and tree panes and activates the KWIC pane when neither pane is visible.
        /// A name search turns each result path into a FileInfo, clears both panes and shows the
        /// files in the list pane.
        /// </summary>
        private void SearchFinished(string text)
        {
            if (m_searchWords.Length > 0)
            {
                m_KWICPane.showListItems(g_searcher.GetGrepInfo());
                m_TreePane.RefreshTreeView(g_searcher.GetGrepInfo(), m_expandAll, g_searchOptions.PreTextLen);
                if (!m_KWICPane.Visible && !m_TreePane.Visible)
                {
                    m_KWICPane.Activate();
                }
            }
            else if (g_searchOptions.FileName.Length > 0)
            {
                List<System.IO.FileInfo> files = new List<System.IO.FileInfo>();
                foreach (GrepInfo grepInfo in g_searcher.GetGrepInfo())
                {
                    System.IO.FileInfo f = new System.IO.FileInfo(grepInfo.Path);
                    files.Add(f);
                }

                m_KWICPane.ClearItems();
                m_TreePane.ClearItems();
                m_ListPane.Activate();
                m_ListPane.showFiles(files.ToArray());
            }
            // The search button is re-enabled on every branch, including when neither a word nor a
            // name search applies.
            searchToolStripButton.Enabled = true;
        }

        /// <summary>
        /// Posts the status-bar update with BeginInvoke and does not wait for it, so it can be
        /// called from a worker thread.
        /// </summary>
        private void ShowToolStripAsync(string text)
        {
            Action parentDelegate = () =>
            {
                toolStripStatusLabel1.Text = text;
            };
            this.BeginInvoke(parentDelegate);
        }

        /// <summary>
        /// Posts to the UI thread without waiting. Non-empty text is appended to the console pane
        /// and the log, always followed by a newline. Null or empty text adds only a newline and
        /// writes nothing to the log.
        /// </summary>
        private void ShowTextBoxAsync(string text)
        {
            Action parentDelegate = () =>
            {
                if (!string.IsNullOrEmpty(text))
                {
                    m_ConsolePane.AppendText(text);
                    AppendLog(text);
                }
                m_ConsolePane.AppendText(Environment.NewLine);
            };
            this.BeginInvoke(parentDelegate);
        }

        /// <summary>
        /// The current root is copied into the replace info before the dialog opens. On OK, the
        /// dialog's result replaces g_ReplaceInfo, so SaveSettings stores the latest entries. On
        /// cancel, the previous values are kept.
        /// </summary>
        private void DoGrepAndReplace()
        {
            g_ReplaceInfo.Path = m_currentRoot;
            GrepAndReplaceDialog dialog = new GrepAndReplaceDialog(g_ReplaceInfo);
            dialog.Owner = this;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                g_ReplaceInfo = dialog.getParam();

                if (!g_ReplaceBackgroundWorker.IsBusy)
                {
                    g_ReplaceBackgroundWorker.RunWorkerAsync(g_ReplaceInfo);
                }
            }
        }

        /// <summary>
        /// This runs on the replace worker. Each echo from the replacer goes through
        /// ShowTextBoxAsync to the console pane. OpenLog is not called here, so replace messages
        /// reach console.log only while a search run has the log open.
        /// </summary>
        private void GrepAndReplaceAsync(object sender, System.ComponentModel.DoWorkEventArgs e)
        {
            ReplaceInfo param = e.Argument as ReplaceInfo;

            GrepAndReplace replacer = new GrepAndReplace();
            replacer.EchoDelegate += new GrepAndReplace.EchoDelegateHandler(ShowTextBoxAsync);
            replacer.ReplaceFolders(param.Path, param);
        }
    }
}
