/*
 * Runs the main window of a text search tool: it hosts the docking panes, connects their events to
 * its own handlers, and starts searches through a Searcher that runs on background workers. A
 * search can start from the toolbar, from the search pane, from the process command line, from
 * another process sending WM_COPYDATA, or from new clipboard text. The constructor calls
 * LoadSettings, then creates the panes and wires their events, builds the searcher and workers,
 * and creates the per-user data, index, thesaurus and temp locations. Form1_Load then applies the
 * command line, layout, DPI scaling, window bounds and fonts, restores the folder selection and
 * history, and finally starts a search or reopens the last file.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Drawing;
using System.Reflection;
using System.Security.Cryptography;
using System.Xml.Serialization;
using System.Web;
using System.Runtime.InteropServices;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;

using WilsonProgramming;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// WM_COPYDATA (0x4A) is the Win32 message that carries a COPYDATASTRUCT from another
        /// process, and WM_USER (0x400) is the first value for private window messages.
        /// </summary>
        public const int
        WM_COPYDATA = 0x4A,
        WM_USER = 0x400;

        /// <summary>
        /// Holds the callback that DockPanel uses to rebuild pane contents from saved layout
        /// strings; the constructor binds it to GetContentFromPersistString.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DeserializeDockContent m_deserializeDockContent;

        private ExplorerPane m_Explorer;
        private ListPane m_ListPane;
        private KWICPane m_KWICPane;
        /// <summary>
        /// Typed dynamic, so calls such as setFont are bound only at run time; Form1_Load checks it
        /// for null before calling.
        /// </summary>
        private dynamic m_TextPane;
        private WebPane2 m_WebPane;
        private ConsolePane m_ConsolePane;
        private SearchPane m_SearchPane;
        private TreePane m_TreePane;

        /// <summary>
        /// Full path of DockPanel.config inside the per-user data folder, assigned at the end of
        /// the constructor.
        /// </summary>
        private string m_configFile;
        private string m_curTextFile;
        private String m_curArcPath;
        private string m_searchWords;

        private string m_AppDataPath;
        /// <summary>
        /// Static so that GetIndexPath can return it without an instance; an empty value is
        /// replaced in the constructor by an HEIndex folder under the data folder.
        /// </summary>
        private static string m_IndexPath;
        private string m_TempPath;
        private StreamWriter m_logWriter;

        /// <summary>
        /// These static accessors let other classes read shared form state; GetMruManager returns
        /// null until Form1_Load has created the manager.
        /// </summary>
        static public string GetCurrentRoot() { return m_currentRoot;  }
        static public string GetIndexPath() { return m_IndexPath; }
        static public int GetCodePage() { return m_CodePage; }
        static public MRUManager GetMruManager() { return mruManager; }

        /// <summary>
        /// Built in the constructor from g_searchOptions and g_filter, so both must be set before
        /// that point.
        /// </summary>
        private Searcher g_searcher;
        private SearchOptions g_searchOptions;
        private Dictionary<string, string> g_filter;
        /// <summary>
        /// When false, the constructor empties the temp folder at startup; when true, the existing
        /// temp contents stay.
        /// </summary>
        private bool m_MultiInstance;
        /// <summary>
        /// Gates onUpdateClipboard, so clipboard changes start a search only while this is set.
        /// </summary>
        private bool m_clipboardSearch;
        private Color m_fgColor;
        private Color m_bgColor;
        private Color m_highlightColor;
        /// <summary>
        /// Compared with today's date in Form1_Load to decide whether an unlicensed copy shows the
        /// about dialog.
        /// </summary>
        private DateTime m_installDate;

        private bool m_expandAll;
        private bool m_GrepLineNum;
        private bool m_GrepFullPath;
        private bool m_GrepExtension;
        private int m_GrepOverlap;
        private bool m_KWICPrevWord;
        private string m_GrepSeparator;
        private UInt32 m_MaxText;
        private bool m_WordWrap;
        private bool m_PDFViewInBrowser;
        private bool m_LineNumber;
        private bool m_ShowsHRuler;
        private bool m_DrawsEol;
        private bool m_DrawsTab;
        private bool m_DrawsSpace;
        private bool m_DrawsFullWidthSpace;
        private bool m_Highlighter;
        private bool m_ListCheckBoxes;
        private bool m_ShowWithKeyUpDown;
        private bool m_ShowWhenCheckedFolder;
        static private int m_CodePage;
        /// <summary>
        /// Form1_Load treats a non-empty first entry as saved checked folders to restore in the
        /// explorer tree.
        /// </summary>
        private string[] g_checkedPaths;
        private UInt32 m_TextControl;
        private bool m_MultiTab;
        private ReplaceInfo g_ReplaceInfo;
        /// <summary>
        /// Each of the three workers gets only a DoWork handler in the constructor: file find,
        /// file-list find, and grep-and-replace.
        /// </summary>
        private System.ComponentModel.BackgroundWorker g_FindBackgroundWorker;
        private System.ComponentModel.BackgroundWorker g_FindListBackgroundWorker;
        private System.ComponentModel.BackgroundWorker g_ReplaceBackgroundWorker;
        private bool g_searching;
        /// <summary>
        /// False while the constructor runs and set to true near the end of Form1_Load, just before
        /// the first search, so code can tell whether startup has finished.
        /// </summary>
        private bool g_formLoaded;
        private bool m_editMode = false;
        private OperatingSystem osInfo;
        static private MRUManager mruManager;
        /// <summary>
        /// Form1_Load uses these font names and sizes for the text pane, the list, KWIC and tree
        /// panes, and the search box.
        /// </summary>
        private float m_fontSize = 11;
        private string m_fontName = "Times New Roman";
        private string m_editorPath = "";
        private string m_editorOpt = "";
        private float m_listFontSize = 9;
        private string m_listFontName = "MS UI Gothic";
        private float m_boxFontSize = 9;
        private string m_boxFontName = "Yu Gothic UI";
        private string m_thesaurusPath = "";
        /// <summary>
        /// Stays 1.0 unless Form1_Load runs on Windows 7 or later and GetDPIScale returns a larger
        /// value.
        /// </summary>
        private double dpiScale = 1.0;

        //-----------------------------------------------------------------------
        // Controls

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStrip toolStrip1;
        private System.Windows.Forms.StatusStrip statusStrip1;
        private System.Windows.Forms.ToolStrip toolStrip2;
        /// <summary>
        /// Hosts every pane; Form1_Load assigns its theme before CreateLayout adds the panes.
        /// </summary>
        private WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel1;
        /// <summary>
        /// Holds the query text, which is set by the /search or /s argument, by clipboard text, or
        /// by the user, and is cleared by each WM_COPYDATA request.
        /// </summary>
        private System.Windows.Forms.ToolStripComboBox searchToolStripComboBox;
        private System.Windows.Forms.ToolStripButton searchToolStripButton;
        private System.Windows.Forms.ToolStripComboBox pathToolStripComboBox;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton stopToolStripButton;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem aboutKWICFinderToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton goBackToolStripButton;
        private System.Windows.Forms.ToolStripButton goForwardToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grepListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem kWICListToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem tagsToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton upToolStripButton;
        private System.Windows.Forms.ToolStripButton refreshToolStripButton;
        private System.Windows.Forms.ToolStripButton settingsToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem printToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previewToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton printToolStripButton;
        private System.Windows.Forms.ToolStripButton previewToolStripButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator4;
        private System.Windows.Forms.ToolStripMenuItem toolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton1;
        private System.Windows.Forms.ToolStripMenuItem listToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem detailsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem largeIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem smallIconToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator6;
        private System.Windows.Forms.ToolStripMenuItem stopToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem viewToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem consoleToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem explorerToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator7;
        private System.Windows.Forms.ToolStripMenuItem resetToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator8;
        private System.Windows.Forms.ToolStripMenuItem historyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem historyClearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addressBarToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem addressClearToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem networkDriveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem connectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem newToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem openToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveAsToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator10;
        private System.Windows.Forms.ToolStripMenuItem textToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem removeHTMLTagToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem wordWrapToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem editModeToolStripMenuItem1;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator9;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator11;
        private System.Windows.Forms.ToolStripMenuItem findToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousToolStripMenuItem;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel4;
        private System.Windows.Forms.ToolStripMenuItem encodingToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uTF16ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem uTF8ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem shiftJISToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem eUCJPToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem iso2022jpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aSCIIToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem gb2312ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem big5ToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem ksc56011987ToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator12;
        private System.Windows.Forms.ToolStripMenuItem autoToolStripMenuItem;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton2;
        private System.Windows.Forms.ToolStripMenuItem uTF16ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem uTF8ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem shiftJISToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem eUCJPToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem iso2022jpToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem aSCIIToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem gb2312ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem big5ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripMenuItem ksc56011987ToolStripMenuItem2;
        private System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButton3;
        private System.Windows.Forms.ToolStripMenuItem readOnlyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem editableToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem grepAndReplaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem searchEnvironmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem saveEnvironmentToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem restoreEnvironmentToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator13;
        private System.Windows.Forms.ToolStripMenuItem recentFilesToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator14;

        //-----------------------------------------------------------------------
        // Window messages and command line

        protected override void WndProc(ref Message m)
        {
            // Another process sends its arguments as one string. They are parsed like command-line
            // arguments, pushed into the search pane so its controls show them, and a search
            // starts at once; returning skips base processing.
            if (m.Msg == WM_COPYDATA)
            {
                searchToolStripComboBox.Text = "";
                // GetLParam marshals the block that lParam points to into a COPYDATASTRUCT whose
                // lpData is read as a string.
                COPYDATASTRUCT data = (COPYDATASTRUCT)m.GetLParam(typeof(COPYDATASTRUCT));
                // For example, "/s=foo\r\n/subdir=1" splits into "/s=foo", "", "/subdir=1"; the
                // empty piece between CR and LF is skipped by parseCommandLineArgs.
                string[] args = data.lpData.Split(new char[] { '\n', '\r', '\t' });
                parseCommandLineArgs(args);
                m_SearchPane.SetSearchOptions(g_searchOptions);
                DoSearch();
                return;
            }
            // This notification arrives only after the constructor has registered the window with
            // AddClipboardFormatListener, which happens on Windows Vista or later.
            if (m.Msg == Win32ClipBoard.WM_CLIPBOARDUPDATE)
            {
                onUpdateClipboard();
                return;
            }
            base.WndProc(ref m);
        }

        /// <summary>
        /// Copies the clipboard text into the search box after trimming it and searches only if
        /// something remains. Whitespace-only text still replaces the box contents, but it starts
        /// no search.
        /// </summary>
        private void onUpdateClipboard()
        {
            if (m_clipboardSearch && Clipboard.ContainsText())
            {
                string[] lines = new string[] { Clipboard.GetText() };
                if (lines.Length == 0)
                    return;
                string text = lines[0].Trim();
                searchToolStripComboBox.Text = text;
                if (searchToolStripComboBox.Text.Length > 0)
                {
                    DoSearch();
                }
            }
        }

        /// <summary>
        /// Treats each argument either as option=value or as a folder path. Option names are
        /// lowercased and values are kept as given. The boolean options are true only for exactly
        /// "1", and unknown options are ignored without any message.
        /// </summary>
        private void parseCommandLineArgs(string[] commandLineArgs)
        {
            foreach (string arg in commandLineArgs)
            {
                if (arg.Length == 0)
                    continue;

                // A value that contains '=' splits into more than two parts, so for example
                // "/s=a=b" falls to the folder test and is dropped unless such a directory exists.
                string[] pair = arg.Split(new char[] { '=' });
                if (pair.Length == 2)
                {
                    string option = pair[0].ToLower();
                    string value = pair[1];
                    if (option == "/search" || option == "/s")
                        searchToolStripComboBox.Text = value;
                    else if (option == "/pat")
                        g_searchOptions.ExtPat = value;
                    else if (option == "/name")
                        g_searchOptions.FileName = value;
                    else if (option == "/subdir")
                        g_searchOptions.SubFolders = value == "1";
                    else if (option == "/rex")
                        g_searchOptions.Regex = value == "1";
                }
                else
                {
                    // The first element of Environment.GetCommandLineArgs is the program path, a
                    // file and not a directory, so it is ignored here; if several folders are
                    // given, the last existing one becomes the root.
                    if (Directory.Exists(arg))
                        m_currentRoot = arg;
                }
            }
        }

        //-----------------------------------------------------------------------
        // Initialization

        public Form1()
        {
            // Designer controls must exist before the settings and panes below refer to them.
            InitializeComponent();
            osInfo = Environment.OSVersion;

            // Runs before CreateStandardControls and the SetListCheckBoxes and
            // SetShowWithKeyUpDown calls, which read the values it sets.
            LoadSettings();
            g_formLoaded = false;
            // Creates the pane objects; every event hookup below dereferences them, so this call
            // must come first.
            CreateStandardControls();
	        m_ListPane.SetListCheckBoxes(m_ListCheckBoxes);
            m_ListPane.SetShowWithKeyUpDown(m_ShowWithKeyUpDown);
            
            // Explorer tree selection, checkbox and key events drive what the list pane shows.
            m_Explorer.treeExplorer.AfterSelect += new ExplorerTreeView.AfterSelectEventDelegate(explorerPane_AfterSelect);
            m_Explorer.treeExplorer.PreviewKeyDown += new ExplorerTreeView.PreviewKeyDownDelegate(panePreviewKeyDown);
            m_Explorer.treeExplorer.AfterCheck += new ExplorerTreeView.AfterCheckEventDelegate(explorerPane_AfterCheck);

            m_ListPane.SelectItem += new ListPane.SelectItemDelegate(listPane_SelectItem);
            m_ListPane.MouseDoubleClick += new ListPane.MouseDoubleClickDelegater(listPane_MouseDoubleClick);
            m_ListPane.EditFile += new ListPane.EditFileDelegate(KWICPane_EditFile);
            // Every pane routes PreviewKeyDown to panePreviewKeyDown, so one handler deals with
            // key presses in all panes.
            m_ListPane.GetListView().PreviewKeyDown += new PreviewKeyDownEventHandler(panePreviewKeyDown);

            // The tree pane's selection goes to KWICPane_SelectItem, the same handler as the KWIC
            // pane, so a pick in either pane is shown the same way.
            m_TreePane.AfterSelect += new TreePane.AfterSelectDelegate(KWICPane_SelectItem);
            m_TreePane.EditFile += new TreePane.EditFileDelegate(KWICPane_EditFile);
            m_TreePane.OpenFile += new TreePane.OpenFileDelegate(KWICPane_OpenFile);
            m_TreePane.GetTreeView().PreviewKeyDown += new PreviewKeyDownEventHandler(panePreviewKeyDown);

            m_KWICPane.SelectItem += new KWICPane.SelectItemDelegate(KWICPane_SelectItem);
            m_KWICPane.EditFile += new KWICPane.EditFileDelegate(KWICPane_EditFile);
            m_KWICPane.OpenFile += new KWICPane.OpenFileDelegate(KWICPane_OpenFile);
            m_KWICPane.GetListView().PreviewKeyDown += new PreviewKeyDownEventHandler(panePreviewKeyDown);

            m_WebPane.GetWebBrowser().PreviewKeyDown += new PreviewKeyDownEventHandler(panePreviewKeyDown);
            // The search pane starts searches through the same DoSearch as the toolbar, and its
            // extension filter changes go to ExtFilterSelChanged.
            m_SearchPane.DoSearch += new SearchPane.DoSearchDelegate(DoSearch);
            m_SearchPane.ExtFilterSelChanged += new SearchPane.ExtFilterSelChangedDelegate(ExtFilterSelChanged);
            m_SearchPane.GetFileNameTextBox().PreviewKeyDown += new PreviewKeyDownEventHandler(panePreviewKeyDown);
            m_SearchPane.GetFileTypeComboBox().PreviewKeyDown += new PreviewKeyDownEventHandler(panePreviewKeyDown);

            // Text and status output from the searcher go to ShowTextBoxAsync and
            // ShowToolStripAsync.
            g_searcher = new Searcher(g_searchOptions, g_filter);
            g_searcher.EchoDelegate += new Searcher.EchoDelegateHandler(ShowTextBoxAsync);
            g_searcher.EchoStatus += new Searcher.EchoStatusDelegate(ShowToolStripAsync);

            g_FindBackgroundWorker = new BackgroundWorker();
            g_FindBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(FileFindAsync);

            g_FindListBackgroundWorker = new BackgroundWorker();
            g_FindListBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(FileListFindAsync);

            g_ReplaceBackgroundWorker = new BackgroundWorker();
            g_ReplaceBackgroundWorker.DoWork += new System.ComponentModel.DoWorkEventHandler(GrepAndReplaceAsync);

            // Per-user roaming application data folder, created if it does not exist; the index,
            // thesaurus and temp paths below are built from it.
            m_AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\KWICFinder4";
            if (!System.IO.Directory.Exists(m_AppDataPath))
                System.IO.Directory.CreateDirectory(m_AppDataPath);

            if (m_IndexPath == "")
            {
                m_IndexPath = m_AppDataPath + "\\HEIndex";
                if (!System.IO.Directory.Exists(m_IndexPath))
                    System.IO.Directory.CreateDirectory(m_IndexPath);
            }

            if (m_thesaurusPath == "")
            {
                m_thesaurusPath = m_AppDataPath + "\\thesaurus.txt";
            }
            // Creates an empty thesaurus file if none exists, whether the path was configured or
            // defaulted; Close releases the handle that File.Create opens.
            if (!System.IO.File.Exists(m_thesaurusPath))
            {
                File.Create(m_thesaurusPath).Close();
            }

            // Created when absent; an existing folder is emptied only in single-instance mode, and
            // with multiple instances its contents stay.
            m_TempPath = m_AppDataPath + "\\Temp";
            if (!Directory.Exists(m_TempPath))
            {
                Directory.CreateDirectory(m_TempPath);
            }
            else if (!m_MultiInstance)
            {
                DirectoryInfo dir = new DirectoryInfo(m_TempPath);
                CleanupFolder(dir);
            }
            // Windows Vista しか動かないのでVistaにしておくこと。
            if (osInfo.Version.Major >= 6)
                Win32ClipBoard.AddClipboardFormatListener(this.Handle);

            // Built at the end of the constructor, so the layout code run from Form1_Load finds
            // the callback and config path ready.
            m_deserializeDockContent = new DeserializeDockContent(GetContentFromPersistString);
            m_configFile = System.IO.Path.Combine(m_AppDataPath, "DockPanel.config");
        }

        /// <summary>
        /// For a top-level form this returns true only if one screen fully contains R, so a
        /// rectangle spanning two monitors fails. For an MDI child it tests the MDI client area,
        /// and it returns false when no MdiClient exists.
        /// </summary>
        private bool TestBounds(Rectangle R)   
        {  
            if (this.MdiParent == null)   
            {  
               return Screen.AllScreens.Any(ø => ø.Bounds.Contains(R));  
            }  
            MdiClient m = this.MdiParent.Controls.OfType<MdiClient>().FirstOrDefault();  
            if (m != null)   
            {  
               return m.ClientRectangle.Contains(R);  
            }  
            return false;  
        }  

        //-----------------------------------------------------------------------
        // Event handlers

        private void Form1_Load(object sender, System.EventArgs e)
        {
            // Runs after the constructor's LoadSettings, so arguments override the loaded root
            // folder and search options.
            parseCommandLineArgs(Environment.GetCommandLineArgs());

            // The theme is assigned before CreateLayout adds the panes to the dock panel.
            dockPanel1.Theme = new VS2015LightTheme();
            CreateLayout();

            dpiScale = 1.0;
            // Scaling is attempted only on Windows 7 or later (version 6.1 and above).
            if (osInfo.Version.Major > 6 || (osInfo.Version.Major == 6 && osInfo.Version.Minor >= 1))
            {
                dpiScale = GetDPIScale();
                if (dpiScale > 1.0)
                {
                    // With dpiScale 1.5 the toolbar images are stretched and the image size
                    // becomes 24 by 24 pixels instead of 16 by 16.
                    searchToolStripButton.Image = GetImageStretchedDPI(searchToolStripButton.Image, dpiScale);
                    stopToolStripButton.Image = GetImageStretchedDPI(stopToolStripButton.Image, dpiScale);
                    toolStrip1.ImageScalingSize = new Size((int)(16.0 * dpiScale), (int)(16.0 * dpiScale));
                    toolStrip2.ImageScalingSize = new Size((int)(16.0 * dpiScale), (int)(16.0 * dpiScale));
                }
            }

            searchToolStripComboBox.ComboBox.PreviewKeyDown += new PreviewKeyDownEventHandler(searchPreviewKeyDown);
            pathToolStripComboBox.ComboBox.PreviewKeyDown += new PreviewKeyDownEventHandler(pathPreviewKeyDown);
            toolStripStatusLabel1.Text = "";
            // If the saved bounds fit on no screen, the window keeps its size but moves to (8, 8)
            // and is tested again; if that also fails, the default start position is kept.
            Rectangle R = Properties.Settings.Default.Bounds;
            bool TestDesktop = TestBounds(R);   // make sure location is okay
            if (!TestDesktop)
            {
                R.Location = new Point(8, 8);
                TestDesktop = TestBounds(R);
            }
            if (TestDesktop)
            {
                this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
                this.Bounds = R;
                // Enum.IsDefined rejects a stored value that is not a FormWindowState member, and
                // that case falls back to Normal.
                this.WindowState = System.Enum.IsDefined(typeof(FormWindowState),
                Properties.Settings.Default.WindowState)
                ? Properties.Settings.Default.WindowState
                : FormWindowState.Normal;
            }
            // AutoSize is turned off first, because otherwise the assigned Width would not be
            // kept.
            pathToolStripComboBox.AutoSize = false; pathToolStripComboBox.Width = computePathToolStripLength();

            if (m_TextPane != null)
            {
                m_TextPane.setFont(m_fgColor, m_bgColor, new Font(m_fontName, m_fontSize));
            }
            m_ListPane.setFont(new Font(m_listFontName, m_listFontSize));
            m_KWICPane.setFont(new Font(m_listFontName, m_listFontSize));
            m_TreePane.setFont(new Font(m_listFontName, m_listFontSize));
            searchToolStripComboBox.Font = new Font(m_boxFontName, m_boxFontSize);

            // Saved checked folders take priority. Otherwise the tree changes to the root folder,
            // and if ChangeDirectory returns false the list is filled directly from the selected
            // paths.
            if (g_checkedPaths.Count() > 0 && g_checkedPaths[0].Length > 0)
            {
                addAddressBar(Form1.GetCurrentRoot());
                m_Explorer.treeExplorer.CheckDirectories(g_checkedPaths);
            }
            else if (!m_Explorer.treeExplorer.ChangeDirectory(Form1.GetCurrentRoot()))
            {
                addAddressBar(Form1.GetCurrentRoot());
                m_ListPane.showListItems(GetSelectedPaths(), isListExtFilter());
            }
            // Set before the searches below, so startup is already marked finished when they run.
            g_formLoaded = true;
            searchToolStripComboBox.Focus();
            m_SearchPane.SetSearchOptions(g_searchOptions);
            LoadHistory();
            LoadSearchPath();
            LoadFilter();

            // A search text or a file-name option from settings or arguments starts a search at
            // once; otherwise the last open text file is shown again.
            if (searchToolStripComboBox.Text.Length > 0 ||
                (g_searchOptions.FileName != null && g_searchOptions.FileName.Length > 0))
            {
                DoSearch();
            }
            else if (m_curTextFile != null && m_curTextFile.Length > 0)
            {
                listPane_SelectItem(m_curTextFile);
            }

            // Check registration. 
            if (Properties.Settings.Default.licensed.Length == 0)
            {
                // For example, if the install date is 31 days ago, Days is 31 and the about dialog
                // opens at each start until the licensed setting is filled.
                if ((DateTime.Today - m_installDate).Days > 30)
                {
                    ShowAboutDialog();
                }
            }

            // Recent File History
            mruManager = new MRUManager(recentFilesToolStripMenuItem,
                                        "KWICFinder4",
                                        new System.Action<object, EventArgs>(myOwnRecentFileGotClicked_handler),
                                        new System.Action<object, EventArgs>(myOwnRecentFilesGotCleared_handler));
        }

        //-----------------------------------------------------------------------
        // Windows API declaration

        private const int RESOURCETYPE_ANY = 0;
        /// <summary>
        /// RESOURCETYPE_DISK limits the network dialogs to disk resources, and RESOURCETYPE_PRINT
        /// would limit them to printers.
        /// </summary>
        private const int RESOURCETYPE_DISK = 1;
        private const int RESOURCETYPE_PRINT = 2;

        /// <summary>
        /// WNetConnectionDialog and WNetDisconnectDialog in mpr.dll show the Windows dialogs to map
        /// or disconnect a network drive for the given owner window handle, and they return 0 on
        /// success.
        /// </summary>
        [DllImport("mpr.dll")]
        public static extern int WNetConnectionDialog(int hwnd, int dwType);
        [DllImport("mpr.dll")]
        public static extern int WNetDisconnectDialog(int hwnd, int dwType);
    }
}
