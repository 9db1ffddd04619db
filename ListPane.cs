/*
 * Lists a folder's subfolders and files, or one level of a zip archive, in a dockable details
 * view, and reports the items the user picks through the SelectItem, MouseDoubleClick and EditFile
 * events. Folders come from showListItems, which resets archive state, fills rows through
 * AddDirectoryItem and AddFileItem, and starts a FileSystemWatcher whose handlers keep the rows in
 * step with the disk. Zip browsing keeps the current archive level on the m_zipNode stack; while
 * it is non-empty, copy, cut, paste, delete, rename, drag and most menu commands refuse to act.
 * Archive entries are reported as the zip path, then "|", then the entry name. Every file
 * operation rebuilds an item's full path from column 4 (parent folder) plus the item text, so rows
 * must keep that column layout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO;
using System.IO.Compression;
using System.Windows.Forms;
using System.Drawing;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    //---------------------------------------------------------------
    //
    //		　リスト画面
    //
    // **************************************************************/
    /// <summary>
    /// ListPane の概要の説明です。
    /// </summary>
    public partial class ListPane : DockContent
    {
        /// <summary>
        /// Raised with the path of a non-folder item chosen by left click, by Space, or by the
        /// arrow keys (which of these applies depends on m_ShowWithKeyUpDown).
        /// </summary>
        public event SelectItemDelegate SelectItem;
        public delegate void SelectItemDelegate(string path);

        /// <summary>
        /// Asks the host to open a path: a folder to navigate to, a file, or "zip|entry" for an
        /// archive member. DoMoveUp relies on the handler to reload the list when one is attached.
        /// </summary>
        public event MouseDoubleClickDelegater MouseDoubleClick;
        public delegate void MouseDoubleClickDelegater(string path);

        public event EditFileDelegate EditFile;
        public delegate void EditFileDelegate(string path, int line);

        /// <summary>
        /// Column layout: 0 name, 1 type, 2 last modified, 3 size, 4 parent path. Code elsewhere
        /// reads SubItems[1] and SubItems[4] by these indexes.
        /// </summary>
        private const int NCOLUMNS = 5;
        /// <summary>
        /// Written into the type column for folders. ShowSelectedItem and DragDrop test for this
        /// text to tell folders from files.
        /// </summary>
        private const string S_FILEFOLDER = "File folder";

        /// <summary>
        /// Both lists hold the shared folder icon under key "folder" at index 0. IconListManager
        /// adds file icons after it.
        /// </summary>
        private ImageList _smallImageList = new ImageList();
        private ImageList _largeImageList = new ImageList();
        private IconListManager _iconListManager;

        /// <summary>
        /// Folder or zip file path currently shown. It is the paste, drop and new-item target and
        /// the prefix of archive entry paths.
        /// </summary>
        private string m_currentRoot = null;

        /// <summary>
        /// Raw extension pattern, such as "*.txt;*.c*". g_extArray holds its parsed form, lowercase
        /// with a leading dot, and is rebuilt only when the pattern changes.
        /// </summary>
        private string m_ExtPat = "";
        private string[] g_extArray = null;

        /// <summary>
        /// Checkbox setting for folder listings. Archive listings always hide checkboxes.
        /// </summary>
        private bool m_ListCheckBoxes = true;
        /// <summary>
        /// When true, Up/Down preview the selected item; when false, Space does.
        /// </summary>
        private bool m_ShowWithKeyUpDown = true;

        /// <summary>
        /// Archive navigation stack: the bottom is the archive root node and the top is the level
        /// on screen. An empty stack means a real folder is shown.
        /// </summary>
        private Stack<ZipTreeNode> m_zipNode;

        //－－　列のソート用 －－
        private ListViewItemComparer listViewItemSorter;

        /// <summary>
        /// Set when a rename starts, so that the Enter key committing the rename is not also taken
        /// as "open" in listView1_KeyUp.
        /// </summary>
        private bool inLabelEditing = false;

        /// <summary>
        /// Per-user folder under AppData that extractZipFile extracts into.
        /// </summary>
        private string m_TempPath;

        private FileSystemWatcher watcher = null;

        /// <summary>
        /// Multiplier for column widths. At 144 DPI it is 1.5, so the name column becomes 260 * 1.5
        /// = 390 pixels.
        /// </summary>
        private double dpiScale = 1.0;

        /// <summary>
        /// Time of the last handled watcher event. watcher_Changed ignores events that come within
        /// 500 ms of it.
        /// </summary>
        private DateTime lastWriteTimeSav = DateTime.MinValue;

        private OperatingSystem osInfo;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public ListPane()
        {
            //
            // Windows フォーム デザイナ サポートに必要です。
            //
            InitializeComponent();

            // The DPI query runs only on Windows 6.1 or later; on older versions the scale stays
            // 1.
            osInfo = System.Environment.OSVersion;
            dpiScale = 1;
            if (osInfo.Version.Major > 6 || (osInfo.Version.Major == 6 && osInfo.Version.Minor >= 1))
            {
                dpiScale = GetDPIScale();
            }

            // The user cannot close this pane.
            this.CloseButton = false;
            this.CloseButtonVisible = false;

            // The closed-folder icon of the Personal folder is used for every folder row.
            string personalpath = Environment.GetFolderPath(Environment.SpecialFolder.Personal);
            Icon smallicon = IconReader.GetFolderIcon(personalpath, IconReader.IconSize.Small, IconReader.FolderType.Closed);
            Icon largeicon = IconReader.GetFolderIcon(personalpath, IconReader.IconSize.Large, IconReader.FolderType.Closed);

            _smallImageList.ColorDepth = ColorDepth.Depth32Bit;
            _largeImageList.ColorDepth = ColorDepth.Depth32Bit;
            _smallImageList.ImageSize = new Size(16, 16);
            _largeImageList.ImageSize = new Size(32, 32);

            // Added first so that image index 0, used by all folder items, is the folder icon.
            _smallImageList.Images.Add("folder", smallicon);
            _largeImageList.Images.Add("folder", largeicon);

            // IconListManager gets both lists, so the index AddFileIcon returns is valid in small
            // and large views.
            _iconListManager = new IconListManager(_smallImageList, _largeImageList);

            listView1.SmallImageList = _smallImageList;
            listView1.LargeImageList = _largeImageList;

            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.Sorting = SortOrder.Ascending;
            listView1.View = View.Details;
            listView1.HideSelection = false;
            listView1.LabelEdit = true;
            listView1.AllowDrop = true;
            // ItemSelectionChanged and ItemChecked keep checkbox state equal to selection.
            listView1.CheckBoxes = m_ListCheckBoxes;

            //------------------------------------------------------------
            //
            //	マネージャにこっそり渡していた列ヘッダーの数がミスマッチの為、列数を指定する
            //
            ColumnHeader[] ch = new ColumnHeader[NCOLUMNS];

            // Header captions come from the resource strings; widths are base pixels times
            // dpiScale.
            for (int i = 0; i < NCOLUMNS; i++)
            {
                ch[i] = new ColumnHeader();
            }

            ch[0].Text = Properties.Resources.Name;
            ch[0].Width = (int)(260 * dpiScale);
            ch[1].Text = Properties.Resources.Type;
            ch[1].Width = (int)(70 * dpiScale);
            ch[2].Text = Properties.Resources.LastModified;
            ch[2].Width = (int)(80 * dpiScale);
            ch[3].Text = Properties.Resources.Size;
            ch[3].Width = (int)(75 * dpiScale);
            ch[4].Text = Properties.Resources.Path;
            ch[4].Width = (int)(300 * dpiScale);

            listView1.Columns.AddRange(ch);
            // Size is right-aligned so the "N,NNNKB" values line up.
            listView1.Columns[3].TextAlign = HorizontalAlignment.Right;

            //－－　列クリック⇒ソートのイベント登録 －－
            this.listView1.ColumnClick += new ColumnClickEventHandler(this.listView1_ColumnClick);

            //－－　ソートのためのクラスをセットの内容とともにセット －－
            listViewItemSorter = new ListViewItemComparer();
            // One comparison mode per column, in column order. Dates compare as DateTime and sizes
            // as the "KB" text, so this array must change whenever the column layout does.
            listViewItemSorter.ColumnModes = new ListViewItemComparer.ComparerMode[] {
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.DateTime,
                ListViewItemComparer.ComparerMode.KiloByte,
                ListViewItemComparer.ComparerMode.String,
            };
            // With this sorter set, the list is kept sorted, and listView1.Sort() reorders it
            // after the sort column changes.
            this.listView1.ListViewItemSorter = listViewItemSorter;

            m_zipNode = new Stack<ZipTreeNode>();
            // Temp folder: %AppData%\KWICFinder4\Temp.
            m_TempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + @"\KWICFinder4\Temp";
            m_ExtPat = "";
        }

        /// <summary>
        /// Releases the folder watcher when the pane is finalized.
        /// </summary>
        ~ListPane()
        {
            stopFileSystemWatcher();
        }

        public void setFont(Font font)
        {
            this.listView1.Font = font;
        }

        public ListView GetListView()
        {
            return listView1;
        }

        public void SetViewStyle(View viewstyle)
        {
            listView1.View = viewstyle;
        }
        /// <summary>
        /// Applied at once only outside an archive. Otherwise the value is stored and the next
        /// folder listing in showListItems applies it.
        /// </summary>
        public void SetListCheckBoxes(bool listCheckBoxes)
        {
            m_ListCheckBoxes = listCheckBoxes;
            if (m_zipNode.Count == 0)
            {
                listView1.CheckBoxes = m_ListCheckBoxes;
            }
        }

        public void SetShowWithKeyUpDown(bool showWithKeyUpDown)
        {
            m_ShowWithKeyUpDown = showWithKeyUpDown;
        }

        /// <summary>
        /// Goes up one level. Inside an archive it pops one stack level. Leaving the archive root
        /// asks the host to show the folder that holds the zip. For a real folder, the path is
        /// split on backslashes and the last part dropped: "C:\a\b" becomes "C:\a", "C:\a" becomes
        /// "C:" then "C:\", and "\\srv\share\x" becomes "\\srv\share".
        /// </summary>
        public void DoMoveUp()
        {
            if (m_zipNode.Count > 0)
            {
                // Only the archive root is left, so archive mode ends. m_currentRoot holds the zip
                // file's path here, and its directory is the folder to return to.
                if (m_zipNode.Count == 1)
                {
                    m_zipNode.Pop();
                    m_zipNode.Clear();
                    m_currentRoot = Path.GetDirectoryName(m_currentRoot);
                    this.MouseDoubleClick(m_currentRoot);
                    return;
                }

                // Pop the current archive folder and show its parent level, which is now on top.
                m_zipNode.Pop();
                showListItemsZip(m_zipNode.Peek());
            }
            else
            {
                bool unc = (m_currentRoot.StartsWith(@"\\"));
                char[] separator = { '\\' };
                string[] arrDir = m_currentRoot.Split(separator);
                string upDir = "";
                for (int i = 0; i < arrDir.Length - 1; i++)
                {
                    if (upDir.Length > 0) upDir += @"\";
                    upDir += arrDir[i];
                }
                // A path starting with "/" and having no backslash splits into one part and gives
                // no parent, so Path.GetDirectoryName is used. A path with no parent at all leaves
                // the view unchanged.
                if (upDir.Length == 0 && m_currentRoot.StartsWith("/")) upDir = Path.GetDirectoryName(m_currentRoot) ?? "";
                if (upDir.Length == 0) return;
                if (upDir.EndsWith(":")) upDir += @"\"; // 'X:' ではディレクトリではないと解釈されてしまう
                // Leading empty parts of a UNC path add nothing to upDir, so the "\\" prefix is
                // put back here.
                if (unc) upDir = @"\\" + upDir;
                m_currentRoot = upDir;

                // With a host handler, the host drives the reload, presumably through
                // showListItems; without one, the pane reloads itself with the current pattern.
                if (MouseDoubleClick != null)
                {
                    MouseDoubleClick(m_currentRoot);
                }
                else
                {
                    showListItems(m_currentRoot, m_ExtPat);
                }
            }
        }

        /// <summary>
        /// リストボックス一覧表示（指定ファイルのみ）
        /// </summary>
        public void showFiles(FileInfo[] fileLists)
        {
            // Shows only the given files and skips any directory entries. m_currentRoot, the
            // archive stack and the watcher are left as they were. An exception stops adding the
            // remaining files and keeps the rows added so far.
            listView1.BeginUpdate();
            listView1.Items.Clear();
            try
            {
                foreach (FileInfo info in fileLists)
                {
                    if ((info.Attributes & FileAttributes.Directory) != FileAttributes.Directory)
                    {
                        AddFileItem(info);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            listView1.EndUpdate();
        }

        /// <summary>
        /// リストボックスに入っている指定ディレクトリの情報をクリアし，一覧表示
        /// </summary>
        public void showListItems(string path, string extPat)
        {
            // Single-folder form; with one path, that path becomes m_currentRoot.
            string[] paths = { path };
            showListItems(paths, extPat);
        }

        public void showListItems(string[] paths, string extPat)
        {
            // Parse the pattern when it changes or is null. "*.txt;*.C*" gives [".txt", ".c*"].
            // Parts without exactly one dot, such as "*" or "a.b.c", are dropped. An empty pattern
            // gives an empty array.
            if (m_ExtPat != extPat || extPat == null)
            {
                m_ExtPat = extPat == null ? "" : extPat;
                if (m_ExtPat == "")
                {
                    g_extArray = new string[0];
                }
                else
                {
                    char[] separator = { ';' };
                    string[] exts = m_ExtPat.Split(separator);
                    List<string> ext2 = new List<string>();

                    foreach (string ext in exts)
                    {
                        char[] separator2 = { '.' };
                        string[] tmparray2 = ext.Split(separator2);
                        if (tmparray2.Length == 2)
                        {
                            ext2.Add("." + tmparray2[1].ToLower());
                        }
                    }
                    g_extArray = ext2.ToArray();
                }
            }

            // With several paths m_currentRoot keeps its old value, so paste, drop and new-item
            // targets stay where they were.
            if (paths.Count() == 1)
            {
                m_currentRoot = paths[0];
            }

            // Any new listing leaves archive mode.
            m_zipNode.Clear();

            listView1.BeginUpdate();
            listView1.Items.Clear();
            try
            {
                foreach (string path in paths)
                {
                    // A .zip path is browsed as an archive: its entry tree becomes the stack root,
                    // m_currentRoot stays the zip path, and no folder is watched.
                    if (Path.GetExtension(path.ToLower()) == ".zip")
                    {
                        ZipTreeNode node = new ZipTreeNode(Archiver.ExtractFiles(path));
                        m_zipNode.Clear();
                        m_zipNode.Push(node);
                        showListItemsZip(node);
                        stopFileSystemWatcher(); /* アーカイブ内のパスを監視すると、実在しないためエラーになる */
                    }
                    else
                    {
                        // Restore the user's checkbox setting after an archive listing turned it
                        // off.
                        listView1.CheckBoxes = m_ListCheckBoxes;
                        DirectoryInfo dirinfo = new DirectoryInfo(path);

                        //--- ディレクトリー一覧
                        foreach (DirectoryInfo info in dirinfo.GetDirectories())
                        {
                            // Hidden and system folders are skipped. Folders are not filtered by
                            // extension.
                            if (((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) &&
                                 ((info.Attributes & FileAttributes.System) != FileAttributes.System))
                            {
                                AddDirectoryItem(info);
                            }
                        }

                        //--- ファイル
                        foreach (FileInfo info in dirinfo.GetFiles())
                        {
                            // Files are also skipped when the name starts with "." or the
                            // lowercased extension fails extCheck.
                            if (((info.Attributes & FileAttributes.Hidden) != FileAttributes.Hidden) &&
                                 ((info.Attributes & FileAttributes.System) != FileAttributes.System)&&
                                 !info.Name.StartsWith(".") &&
                                 extCheck(info.Extension.ToLower()))
                            {
                                AddFileItem(info);
                            }
                        }

                        //--- フォルダーが存在してアクセス可能な場合
                        startFileSystemWatcher(path);
                    }
                }
            }
            catch (Exception ex)
            {
            }

            listView1.EndUpdate();
        }

        /// <summary>
        /// Returns true for any extension when the pattern is empty or "*.*". A part ending in "*"
        /// matches by prefix, so ".c*" accepts ".cs" and ".cpp". Other parts must equal the
        /// extension, ignoring case; ".txt" accepts ".TXT".
        /// </summary>
        public bool extCheck(string ext)
        {
            if (m_ExtPat == null)
                return true;
            if (m_ExtPat == "" || m_ExtPat == "*.*")
                return true;
            foreach (string ext0 in g_extArray)
            {
                char[] separator = { '*' };
                if (ext0.EndsWith("*"))
                {
                    if (ext.ToLower().StartsWith(ext0.TrimEnd(separator)))
                    {
                        return (true);
                    }
                }
                else if (ext.Equals(ext0, StringComparison.CurrentCultureIgnoreCase))
                {
                    return (true);
                }
            }
            return (false);
        }

        /// <summary>
        /// Shows the direct children of one archive node without checkboxes. Entry names ending in
        /// "/" are folders. For "docs/img/" with Text "img", 9 - 3 - 1 = 5 characters are kept,
        /// giving "docs/", then "docs" once the slash is trimmed. A top-level folder gets an empty
        /// parent.
        /// </summary>
        private void showListItemsZip(ZipTreeNode nodes)
        {
            listView1.CheckBoxes = false;

            listView1.BeginUpdate();
            listView1.Items.Clear();
            try
            {
                ListViewItem.ListViewSubItem[] list;
                ListViewItem item = null;
                foreach (ZipTreeNode node in nodes.Nodes)
                {
                    if (node.FullName.EndsWith("/"))
                    {
                        string parent2 = node.FullName.Remove(node.FullName.Length - node.Text.Length - 1);
                        if (parent2.EndsWith("/"))
                        {
                            parent2 = parent2.Remove(parent2.Length - 1);
                        }
                        item = new ListViewItem(node.Text, 0);
                        list = new ListViewItem.ListViewSubItem[]{
                            new ListViewItem.ListViewSubItem(item, S_FILEFOLDER),
                            new ListViewItem.ListViewSubItem(item, ""),
                            new ListViewItem.ListViewSubItem(item, ""),
                            new ListViewItem.ListViewSubItem(item, parent2)};
                        item.ImageIndex = 0;
                    }
                    else
                    {
                        char[] separator = { '.' };

                        // File rows get the extension as type, the full timestamp, the size in
                        // whole KB (1500 bytes gives "1KB", under 1024 gives "0KB") and the
                        // entry's directory as parent.
                        string ext = Path.GetExtension(node.Text).TrimStart(separator);

                        string parent = Path.GetDirectoryName(node.FullName);

                        item = new ListViewItem(node.Text, 0);
                        list = new ListViewItem.ListViewSubItem[]{
                            new ListViewItem.ListViewSubItem(item, ext),
                            new ListViewItem.ListViewSubItem(item, node.LastWriteTime.ToString()),
                            new ListViewItem.ListViewSubItem(item, (node.Length / 1024).ToString("N0") + "KB"),
                            new ListViewItem.ListViewSubItem(item, parent)};

                        try
                        {
                            // The icon is looked up by entry name only. On failure the row keeps
                            // image 0, set when it was created.
                            item.ImageIndex = _iconListManager.AddFileIcon(node.FullName);
                        }
                        catch (Exception ex)
                        {
                        }
                    }
                    item.SubItems.AddRange(list);
                    listView1.Items.Add(item);
                }
            }
            catch (Exception ex)
            {
            }

            listView1.EndUpdate();
        }

        /// <summary>
        /// Adds one file row with its cells in column order and returns it so callers can start a
        /// rename. The date is day-only, and the size is truncated to KB with group separators:
        /// 2,500,000 bytes gives 2441, shown as "2,441KB".
        /// </summary>
        private ListViewItem AddFileItem(FileInfo file)
        {
            char[] separator = { '.' };

            string ext = file.Extension.TrimStart(separator);

            ListViewItem item = null;
            {
                item = new ListViewItem(file.Name, 1);
                ListViewItem.ListViewSubItem[] list = new ListViewItem.ListViewSubItem[] {
                    new ListViewItem.ListViewSubItem(item, ext),
                    new ListViewItem.ListViewSubItem(item, file.LastWriteTime.ToString("yyyy/MM/dd")),
                    new ListViewItem.ListViewSubItem(item, (file.Length/1024).ToString("N0") + "KB"),
                    new ListViewItem.ListViewSubItem(item, file.DirectoryName) };
                try
                {
                    // An icon lookup failure leaves the item with the image index set in its
                    // constructor.
                    item.ImageIndex = _iconListManager.AddFileIcon(file.FullName);
                }
                catch (Exception ex)
                {
                }
                item.SubItems.AddRange(list);
            }
            return (listView1.Items.Add(item));
        }

        /// <summary>
        /// Effective horizontal DPI of the screen showing this control, divided by 96: 120 DPI
        /// gives 1.25. Any failure gives 1.
        /// </summary>
        private double GetDPIScale()
        {
            double stdDPI = 96;
            double scale = 1;
            try
            {
                uint dpiX, dpiY;
                Screen scr = Screen.FromControl(this);
                scr.GetDpi(DpiType.Effective, out dpiX, out dpiY);
                scale = dpiX / stdDPI;
            }
            catch (Exception ex)
            {
            }
            return scale;
        }

        /// <summary>
        /// Adds a folder row with the shared folder icon, no size, and the folder's parent in
        /// column 4, so Path.Combine(column 4, name) rebuilds its full path. Returns the row so a
        /// new folder can go straight into rename.
        /// </summary>
        private ListViewItem AddDirectoryItem(DirectoryInfo dir)
        {
            ListViewItem.ListViewSubItem[] list;
            ListViewItem item = null;
            {
                item = new ListViewItem(dir.Name, 0);

                list = new ListViewItem.ListViewSubItem[]{
                new ListViewItem.ListViewSubItem(item, S_FILEFOLDER),
                new ListViewItem.ListViewSubItem(item, dir.LastWriteTime.ToString("yyyy/MM/dd")),
                new ListViewItem.ListViewSubItem(item, ""),
                new ListViewItem.ListViewSubItem(item, Path.GetDirectoryName(dir.FullName))};

                item.SubItems.AddRange(list);
                item.ImageIndex = 0;
            }
            return (listView1.Items.Add(item));
        }

        /// <summary>
        /// Opens an item. Inside an archive, children of the top node are matched by name: a folder
        /// entry is pushed and shown, and a file entry is reported as "zip|entry". Outside an
        /// archive the full path goes to the host, which decides between navigation and opening.
        /// </summary>
        private void DoMouseDoubleClick(ListViewItem selectedListItem)
        {
            if (selectedListItem.Text.Length > 0)
            {
                if (m_zipNode.Count > 0)
                {
                    ZipTreeNode node = m_zipNode.Peek();
                    foreach (ZipTreeNode node1 in node.Nodes)
                    {
                        // The loop does not stop at the first match; every child with this name is
                        // handled.
                        if (node1.Text.CompareTo(selectedListItem.Text) == 0)
                        {
                            if (node1.FullName.EndsWith("/"))
                            {
                                m_zipNode.Push(node1);
                                showListItemsZip(m_zipNode.Peek());
                            }
                            else
                            {
                                if (this.MouseDoubleClick != null)
                                {
                                    this.MouseDoubleClick(m_currentRoot + "|" + node1.FullName);
                                }
                            }
                        }
                    }
                }
                else
                {
                    m_zipNode.Clear();
                    if (this.MouseDoubleClick != null)
                    {
                        string selectedFile = Path.Combine(selectedListItem.SubItems[4].Text, selectedListItem.Text);
                        this.MouseDoubleClick(selectedFile);
                    }
                }
            }
        }

        /// <summary>
        /// Tell the comparer which column was clicked, then resort with it.
        /// </summary>
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {
            //－－　項目ごとの並び替えを行います。 －－
            listViewItemSorter.Column = e.Column;
            this.listView1.Sort();
        }

        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowSelectedItem();
            }
        }

        /// <summary>
        /// Enter opens, except when it only ends a rename. Space or Up/Down preview, depending on
        /// the setting. Ctrl+C/X/V copy, cut and paste. Ctrl+A selects all. F2 renames the focused
        /// item when label editing is on.
        /// </summary>
        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            ListView listview = (ListView)sender;
            // The Escape that cancels a rename ends the wait for the rename's Enter.
            if (e.KeyCode == Keys.Escape) inLabelEditing = false;
            if (e.KeyCode == Keys.Return)
            {
                // BeforeLabelEdit set the flag, so this Enter committed a rename: clear the flag
                // and do nothing else.
                if (inLabelEditing)
                {
                    inLabelEditing = false;
                    return;
                }
                if (listView1.SelectedItems.Count == 0) return;

                ListViewItem selectedListItem = listView1.SelectedItems[0];

                DoMouseDoubleClick(selectedListItem);
            }
            else if (e.KeyCode == Keys.Space && !m_ShowWithKeyUpDown)
            {
                ShowSelectedItem();
            }
            else if ((e.KeyCode == Keys.Up || e.KeyCode == Keys.Down) && m_ShowWithKeyUpDown)
            {
                ShowSelectedItem();
            }
            else if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.C)
            {
                DoCopyFiles();
            }
            else if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.X)
            {
                DoCutFiles();
            }
            else if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.V)
            {
                DoPasteFiles();
            }
            else if ((e.Modifiers & Keys.Control) == Keys.Control && e.KeyCode == Keys.A)
            {
                // Selecting an item also checks it when checkboxes are on, through
                // listView1_ItemSelectionChanged.
                foreach (ListViewItem item in listView1.Items)
                {
                    item.Selected = true;
                }
            }
            else if (e.KeyCode == Keys.F2 && listview.FocusedItem != null && listview.LabelEdit)
            {
                listview.FocusedItem.BeginEdit();
            }
        }

        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            // GetItemAt returns the row under the pointer, which may differ from the selected row.
            ListViewItem selectedListItem = listView1.GetItemAt(e.Location.X, e.Location.Y);

            DoMouseDoubleClick(selectedListItem);
        }

        /// <summary>
        /// Previews the first selected item if it is not a folder. In an archive it is matched by
        /// name against non-folder children and reported as "zip|entry"; otherwise the full path is
        /// sent.
        /// </summary>
        private void ShowSelectedItem()
        {
            if (listView1.SelectedItems.Count == 0) return;

            ListViewItem selectedItem = listView1.SelectedItems[0];
            if (selectedItem.SubItems[1].Text.CompareTo(S_FILEFOLDER) != 0)
            {
                if (m_zipNode.Count > 0)
                {
                    ZipTreeNode node = m_zipNode.Peek();
                    foreach (ZipTreeNode node1 in node.Nodes)
                    {
                        if (node1.Text.CompareTo(selectedItem.SubItems[0].Text) == 0 && !node1.FullName.EndsWith("/"))
                        {
                            if (this.SelectItem != null)
                            {
                                this.SelectItem(m_currentRoot + "|" + node1.FullName);
                            }
                        }
                    }
                }
                else
                {
                    if (this.SelectItem != null)
                    {
                        string selectedFile = Path.Combine(selectedItem.SubItems[4].Text, selectedItem.Text);
                        this.SelectItem(selectedFile);
                    }
                }
            }
        }

        /// <summary>
        /// Passes the full paths of the selected items to FileUtil.CopyFiles. Does nothing inside
        /// an archive or with no selection.
        /// </summary>
        public void DoCopyFiles()
        {
            if (m_zipNode.Count > 0) return;

            List<string> lst = new List<string>();
            foreach (ListViewItem sel in listView1.SelectedItems)
            {
                string fileName = Path.Combine(sel.SubItems[4].Text, sel.Text);
                lst.Add(fileName);
            }
            if (lst.Count > 0)
                FileUtil.CopyFiles(lst.ToArray());
        }

        /// <summary>
        /// Same as DoCopyFiles, but for cut.
        /// </summary>
        public void DoCutFiles()
        {
            if (m_zipNode.Count > 0) return;

            List<string> lst = new List<string>();
            foreach (ListViewItem sel in listView1.SelectedItems)
            {
                string fileName = Path.Combine(sel.SubItems[4].Text, sel.Text);
                lst.Add(fileName);
            }
            if (lst.Count > 0)
                FileUtil.CutFiles(lst.ToArray());
        }

        /// <summary>
        /// Pastes into the current folder. Skipped inside an archive and when m_currentRoot is
        /// itself a .zip path.
        /// </summary>
        public void DoPasteFiles()
        {
            if (m_zipNode.Count > 0) return;
            if (Path.GetExtension(m_currentRoot.ToLower()) != ".zip") FileUtil.PasteFiles(m_currentRoot);
        }

        /// <summary>
        /// Calls FileUtil.SHFileOperationDelete once per selected item, using its full path.
        /// </summary>
        public void DoDeleteFiles()
        {
            if (m_zipNode.Count > 0) return;
            List<string> lst = new List<string>();
            foreach (ListViewItem sel in listView1.SelectedItems)
            {
                string fileName = Path.Combine(sel.SubItems[4].Text, sel.Text);
                FileUtil.SHFileOperationDelete(fileName);
            }
        }

        /// <summary>
        /// Has no body; Ctrl+A is handled in listView1_KeyUp.
        /// </summary>
        public void DoSelectAll()
        {
        }

        /// <summary>
        /// e.Label is null when the edit is cancelled or left unchanged. A name equal to another
        /// row's text (case-sensitive) is refused. Otherwise the file or folder is renamed on disk.
        /// On an error the message is shown and the edit cancelled, so the row keeps its old name.
        /// The watcher's Renamed event then reloads the folder through watcher_Changed.
        /// </summary>
        private void listView1_AfterLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (e.Label != null)
            {
                foreach (ListViewItem lvi in ((ListView)sender).Items)
                {
                    if (lvi.Index != e.Item && lvi.Text == e.Label)
                    {
                        MessageBox.Show("same name already exists");
                        e.CancelEdit = true;
                        return;
                    }
                }
                int index = e.Item;
                ListViewItem selectedItem = listView1.Items[index];
                string oldFileName = selectedItem.Text;
                try
                {
                    // For a folder path FileInfo.Attributes still reports the Directory flag,
                    // which selects Directory.Move over File.Move.
                    FileInfo d = new FileInfo(selectedItem.SubItems[4].Text + @"\" + oldFileName);
                    if ((d.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                        Directory.Move(selectedItem.SubItems[4].Text + @"\" + oldFileName, selectedItem.SubItems[4].Text + @"\" + e.Label);
                    else
                        File.Move(selectedItem.SubItems[4].Text + @"\" + oldFileName, selectedItem.SubItems[4].Text + @"\" + e.Label);
                }
                catch (Exception ex)
                {
                    FileUtil.ShowError(ex);
                    e.CancelEdit = true;
                }
            }
        }
        /// <summary>
        /// Rename is refused inside an archive. Otherwise mark the edit so the committing Enter is
        /// ignored.
        /// </summary>
        private void listView1_BeforeLabelEdit(object sender, LabelEditEventArgs e)
        {
            if (m_zipNode.Count > 0)
            {
                e.CancelEdit = true;
                return;
            }
            inLabelEditing = true;
        }

        /// <summary>
        /// Starts a file drag of the selected items' full paths, allowing copy or move. Nothing is
        /// dragged from inside an archive.
        /// </summary>
        private void listView1_ItemDrag(object sender, ItemDragEventArgs e)
        {
            List<string> file = new List<string>();
            if (m_zipNode.Count <= 0)
            {
                foreach (ListViewItem sel in listView1.SelectedItems)
                {
                    string fileName = Path.Combine(sel.SubItems[4].Text, sel.Text);
                    file.Add(fileName);
                }
            }
            if (file.Count > 0)
            {
                DataObject data = new DataObject(DataFormats.FileDrop, file.ToArray());
                this.listView1.DoDragDrop(data, DragDropEffects.Copy | DragDropEffects.Move);
            }
        }

        /// <summary>
        /// Drops are refused in archive mode. A file drop is offered as Move.
        /// </summary>
        private void listView1_DragEnter(object sender, DragEventArgs e)
        {
            if (m_zipNode.Count > 0)
            {
                e.Effect = DragDropEffects.None;
                return;
            }
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                e.Effect = DragDropEffects.Move;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// A drop onto a folder row targets that folder; otherwise the current folder, skipping
        /// files already there. Same drive letter moves, else copies. The first confirmation
        /// answered OK covers all remaining files; Cancel skips only that file, and the next file
        /// asks again.
        /// </summary>
        private void listView1_DragDrop(object sender, DragEventArgs e)
        {
            bool moveAllOK = false;
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                System.Drawing.Point point = listView1.PointToClient(new System.Drawing.Point(e.X, e.Y));
                ListViewItem item = listView1.GetItemAt(point.X, point.Y);
                int index = listView1.Items.IndexOf(item);
                string[] files = (string[])e.Data.GetData(DataFormats.FileDrop, false);

                foreach (var file in files)
                {
                    FileInfo fi = new FileInfo(file);
                    string destFullPath = m_currentRoot + "\\" + fi.Name;
                    if (index > -1 && listView1.Items[index].SubItems[1].Text.CompareTo(S_FILEFOLDER) == 0)
                    {
                        // The target folder is built from m_currentRoot plus the row text, not
                        // from the row's column 4.
                        destFullPath = m_currentRoot + "\\" + listView1.Items[index].Text + "\\" + fi.Name;
                    }
                    else
                    {
                        if (fi.DirectoryName == m_currentRoot) continue;
                    }

                    // Drives are compared by their first two characters: "C:\w" and "C:\x\a.txt"
                    // share "C:", so the file is moved. A UNC root has no ":" in second place, so
                    // its drops are copied.
                    if (m_currentRoot.Substring(1, 1) == ":" && file.Substring(0, 2)  == m_currentRoot.Substring(0, 2))
                    {
                        if (moveAllOK)
                        {
                            FileUtil.SHFileOperationMove(file, destFullPath);
                        }
                        else if (MessageBox.Show(Properties.Resources.moveOkCancel, fi.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            moveAllOK = true;
                            FileUtil.SHFileOperationMove(file, destFullPath);
                        }
                    }
                    else
                    {
                        if (moveAllOK)
                        {
                            FileUtil.SHFileOperationCopy(file, destFullPath);
                        }
                        else if (MessageBox.Show(Properties.Resources.copyOkCancel,fi.Name, MessageBoxButtons.OKCancel, MessageBoxIcon.Exclamation, MessageBoxDefaultButton.Button2) == DialogResult.OK)
                        {
                            moveAllOK = true;
                            FileUtil.SHFileOperationCopy(file, destFullPath);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Item commands need a selection outside an archive. Uncompress also needs the first
        /// selected name to end in ".zip". Paste needs file-drop data on the clipboard and no
        /// archive. New Folder is disabled in archives. The text-file and copy-path items are not
        /// changed here.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            bool fg = listView1.SelectedIndices.Count > 0;

            if (m_zipNode.Count > 0)
            {
                fg = false;
                uncompressToolStripMenuItem.Enabled = false;
                newFolderToolStripMenuItem.Enabled = false;
            }
            else
            {
                uncompressToolStripMenuItem.Enabled = fg;
                newFolderToolStripMenuItem.Enabled = true;

                if (fg && !listView1.SelectedItems[0].Text.ToLower().EndsWith(".zip"))
                {
                    uncompressToolStripMenuItem.Enabled = false;
                }
            }

            openToolStripMenuItem.Enabled = fg;
            copyToolStripMenuItem.Enabled = fg;
            editToolStripMenuItem.Enabled = fg;
            cutToolStripMenuItem.Enabled = fg;
            shortCutToolStripMenuItem.Enabled = fg;
            deleteToolStripMenuItem.Enabled = fg;
            renameToolStripMenuItem.Enabled = fg;
            PropertiesToolStripMenuItem.Enabled = fg;
            compressToZipToolStripMenuItem.Enabled = fg;

            IDataObject idata = Clipboard.GetDataObject();
            if (idata != null && idata.GetDataPresent(DataFormats.FileDrop) && m_zipNode.Count == 0)
                pasteToolStripMenuItem.Enabled = true;
            else
                pasteToolStripMenuItem.Enabled = false;
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoCopyFiles();
        }
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoCutFiles();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoPasteFiles();
        }

        /// <summary>
        /// For each selected item outside an archive: a folder becomes the current root and is sent
        /// to the host; a file is opened by the shell with its associated program. Launch errors
        /// are ignored.
        /// </summary>
        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            foreach (ListViewItem sel in listView1.SelectedItems)
            {
                if (sel.Text.Length > 0 && m_zipNode.Count <= 0)
                {
                    string selectedFile = Path.Combine(sel.SubItems[4].Text, sel.Text);
                    FileInfo selectedInfo = new FileInfo(selectedFile);
                    if ((selectedInfo.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                    {
                        m_currentRoot = selectedFile;
                        this.MouseDoubleClick(m_currentRoot);
                    }
                    else
                    {
                        try
                        {
                            System.Diagnostics.ProcessStartInfo pi = new System.Diagnostics.ProcessStartInfo();
                            pi.FileName = selectedFile;       // 対象パス
                            pi.UseShellExecute = true;   // シェルを使用
                            System.Diagnostics.Process p = new System.Diagnostics.Process();
                            p.StartInfo = pi;
                            p.Start();
                        }
                        catch { }
                    }
                }
            }
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;

            ListViewItem selectedListItem = listView1.SelectedItems[0];

            if (selectedListItem.Text.Length > 0 && this.EditFile != null)
            {
                string selectedFile = Path.Combine(selectedListItem.SubItems[4].Text, selectedListItem.Text);
                this.EditFile(selectedFile, 0);
            }
        }

        private void deleteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoDeleteFiles();
        }

        private void renameToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Renames the focused item, which is not always the selected one.
            listView1.FocusedItem.BeginEdit();
        }

        /// <summary>
        /// Creates a folder named after the resource string, numbered "(2)", "(3)"… while the name
        /// exists, then adds its row and starts a rename. The watcher's Created event finds the
        /// name already listed and adds nothing.
        /// </summary>
        private void newFolderToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_zipNode.Count > 0) return;
            string foldername = Properties.Resources.NewFolder;
            int num = 1;
            while (Directory.Exists(m_currentRoot + "\\" + foldername))
            {
                num++;
                foldername = Properties.Resources.NewFolder + "(" + num.ToString() + ")";
            }
            DirectoryInfo info = new DirectoryInfo(m_currentRoot + "\\" + foldername);
            info.Create();
            AddDirectoryItem(info).BeginEdit();
        }

        /// <summary>
        /// Same numbering for an empty text file: "NewText.txt", then "NewText(2).txt", with the
        /// base name taken from resources. File.Create's stream is closed at once so the file is
        /// not left locked.
        /// </summary>
        private void textFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_zipNode.Count > 0) return;
            string filename = Properties.Resources.NewText;
            int num = 1;
            while (File.Exists(m_currentRoot + "\\" + filename + ".txt"))
            {
                num++;
                filename = Properties.Resources.NewText + "(" + num.ToString() + ")";
            }
            string destFullPath = Path.Combine(m_currentRoot, filename + ".txt");
            File.Create(destFullPath).Close();
            FileInfo fi = new FileInfo(destFullPath);
            AddFileItem(fi).BeginEdit();
        }

        /// <summary>
        /// Makes a shortcut to the focused item in the same folder, named item name + resource
        /// suffix + ".lnk", and adds its row.
        /// </summary>
        private void shortCutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_zipNode.Count > 0) return;
            ListViewItem selectedItem = this.listView1.FocusedItem;
            string oldFileName = selectedItem.Text;
            string destLink = Path.Combine(selectedItem.SubItems[4].Text, oldFileName + Properties.Resources.Shortcut + ".lnk");
            string srcName = selectedItem.SubItems[4].Text + @"\" + oldFileName;
            FileUtil.MakeShortCut(destLink, srcName);

            FileInfo fi = new FileInfo(destLink);
            AddFileItem(fi);
        }

        /// <summary>
        /// Zips the selected items into the current folder. Folders expand to every file below
        /// them, so empty folders are not stored. The archive is named after the first selected
        /// item without its extension, numbered "(2)" and up if taken.
        /// </summary>
        private void compressToZipToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_zipNode.Count > 0) return;

            List<string> lst = new List<string>();
            foreach (ListViewItem sel in listView1.SelectedItems)
            {
                string fileName = Path.Combine(sel.SubItems[4].Text, sel.Text);
                FileInfo info = new FileInfo(fileName);
                if ((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    foreach (string s in Directory.EnumerateFiles(fileName, "*", SearchOption.AllDirectories))
                    {
                        lst.Add(s);
                    }
                }
                else
                {
                    lst.Add(fileName);
                }
            }

            if (lst.Count > 0)
            {
                string zipName = Path.GetFileNameWithoutExtension(listView1.SelectedItems[0].Text);
                int num = 1;
                while (File.Exists(Path.Combine(m_currentRoot, zipName + ".zip")))
                {
                    num++;
                    zipName = Path.GetFileNameWithoutExtension(listView1.SelectedItems[0].Text) + "(" + num.ToString() + ")";
                }
                string destFullPath = Path.Combine(m_currentRoot, zipName + ".zip");

                if (File.Exists(destFullPath))
                    FileUtil.SHFileOperationDelete(destFullPath);
                // Entry names are encoded in Shift_JIS.
                var encoding = System.Text.Encoding.GetEncoding("shift_jis");
                using (ZipArchive arc = ZipFile.Open(destFullPath, ZipArchiveMode.Update, encoding))
                {
                    foreach (string s in lst)
                    {
                        // Entry names are relative to the current folder with forward slashes:
                        // with root "C:\w", "C:\w\d\a.txt" becomes "d/a.txt".
                        string entryname = s.Replace(m_currentRoot.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar, "").Replace(@"\", "/");
                        arc.CreateEntryFromFile(s, entryname, CompressionLevel.Optimal);
                    }
                }
            }
        }

        private void uncompressToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (m_zipNode.Count > 0) return;
            // Works on the first selected item only; the menu enables this command only for a .zip
            // selection.
            ListViewItem selectedItem = listView1.SelectedItems[0];
            if (selectedItem.Text.Length > 0)
            {
                string selectedFile = Path.Combine(selectedItem.SubItems[4].Text, selectedItem.Text);
                string unZipName = Path.GetFileNameWithoutExtension(selectedFile);
                int num = 1;
                // Extraction goes to a new folder named after the archive, numbered from "(2)" if
                // that name is already used. An extraction error is shown.
                while (Directory.Exists(Path.Combine(m_currentRoot, unZipName)))
                {
                    num++;
                    unZipName = Path.GetFileNameWithoutExtension(selectedFile) + "(" + num.ToString() + ")";
                }
                try
                {
                    ZipFile.ExtractToDirectory(selectedFile, Path.Combine(m_currentRoot, unZipName));
                }
                catch (Exception ex)
                {
                    FileUtil.ShowError(ex);
                }
            }
        }

        /// <summary>
        /// Puts the full path of each selected item on the clipboard, one per line; inside an
        /// archive this is column 4 plus the name.
        /// </summary>
        private void copyPathToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;
            Clipboard.Clear();
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (ListViewItem sel in listView1.SelectedItems)
            {
                string fileName = Path.Combine(sel.SubItems[4].Text, sel.Text);
                sb.AppendLine(fileName);
            }
            Clipboard.SetText(sb.ToString());
        }
        /// <summary>
        /// Shows the property dialog for the first selected item, outside archives only.
        /// </summary>
        private void PropertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (listView1.SelectedItems.Count == 0) return;

            ListViewItem selectedItem = listView1.SelectedItems[0];

            if (selectedItem.Text.Length > 0 && m_zipNode.Count <= 0)
            {
                string selectedFile = Path.Combine(selectedItem.SubItems[4].Text, selectedItem.Text);
                FileUtil.ObjectProperties(2, selectedFile);
            }
        }

        /// <summary>
        /// This handler and listView1_ItemChecked keep check state and selection equal in both
        /// directions while checkboxes are shown.
        /// </summary>
        private void listView1_ItemSelectionChanged(object sender, ListViewItemSelectionChangedEventArgs e)
        {
            if (listView1.CheckBoxes)
                e.Item.Checked = e.IsSelected;
        }

        private void listView1_ItemChecked(object sender, ItemCheckedEventArgs e)
        {
            e.Item.Selected = e.Item.Checked;
        }

        /// <summary>
        /// Replaces any earlier watcher. It watches name, folder and last-write changes of every
        /// file, and SynchronizingObject = this runs the handlers on the UI thread. Renamed is
        /// routed to watcher_Changed, which reloads the whole folder.
        /// </summary>
        private void startFileSystemWatcher(string path)
        {
            if (watcher != null)
            {
                stopFileSystemWatcher();
            }

            watcher = new System.IO.FileSystemWatcher();
            watcher.Path = path;
            watcher.NotifyFilter = (System.IO.NotifyFilters.FileName | System.IO.NotifyFilters.DirectoryName | System.IO.NotifyFilters.LastWrite);
            watcher.Filter = "";
            watcher.SynchronizingObject = this;

            watcher.Changed += new System.IO.FileSystemEventHandler(this.watcher_Changed);
            watcher.Created += new System.IO.FileSystemEventHandler(this.watcher_Created);
            watcher.Deleted += new System.IO.FileSystemEventHandler(this.watcher_Deleted);
            watcher.Renamed += new System.IO.RenamedEventHandler(this.watcher_Changed);

            watcher.EnableRaisingEvents = true;
        }

        /// <summary>
        /// Safe to call repeatedly: it does nothing when no watcher is running.
        /// </summary>
        public void stopFileSystemWatcher()
        {
            if (watcher != null)
            {
                watcher.EnableRaisingEvents = false;
                watcher.Dispose();
                watcher = null;
            }
        }

        /// <summary>
        /// Only direct children of the current folder count. The first row with the deleted name is
        /// removed, and the time is saved so a following Changed burst is skipped.
        /// </summary>
        private void watcher_Deleted(object sender, FileSystemEventArgs e)
        {
            if (!Path.GetDirectoryName(e.FullPath).Equals(m_currentRoot))
                return;

            string name = Path.GetFileName(e.FullPath);
            for (int i = 0; i < listView1.Items.Count; i++)
            {
                try
                {
                    if (listView1.Items[i].Text.Equals(name))
                    {
                        listView1.Items.RemoveAt(i);
                        break;
                    }
                }
                catch { }
            }
            lastWriteTimeSav = DateTime.Now;
        }

        /// <summary>
        /// Rows already listed, such as those added by New Folder or New Text, are not duplicated.
        /// Only direct children of the current folder are added, as a folder or a file row.
        /// </summary>
        private void watcher_Created(object sender, FileSystemEventArgs e)
        {
            string name = Path.GetFileName(e.FullPath);
            foreach (ListViewItem itm in listView1.Items)
            {
                if (itm.Text.Equals(name))
                    return;
            }
            FileInfo info = new FileInfo(e.FullPath);
            if (info.DirectoryName.Equals(m_currentRoot))
            {
                if ((info.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
                {
                    DirectoryInfo dirinfo = new DirectoryInfo(e.FullPath);
                    AddDirectoryItem(dirinfo);
                }
                else
                {
                    AddFileItem(info);
                }
            }
            // Saving the time makes watcher_Changed skip the Changed events that come right after
            // a creation.
            lastWriteTimeSav = DateTime.Now;
        }

        /// <summary>
        /// Reloads the whole current folder at most once per 500 ms. Events at 0, 100 and 600 ms
        /// reload at 0 and 600, provided the last handled event was at least 500 ms before 0.
        /// </summary>
        private void watcher_Changed(object sender, FileSystemEventArgs e)
        {
            string foldername = Path.GetDirectoryName(e.FullPath);
            if (foldername == m_currentRoot)
            {
                if (DateTime.Now.Subtract(lastWriteTimeSav).TotalMilliseconds < 500)
                    return; /* Changed は多重に呼ばれるので、まとめる */
                lastWriteTimeSav = DateTime.Now;
                showListItems(foldername, m_ExtPat);
            }
        }

        /// <summary>
        /// Extracts one archive entry into a temp folder named after the zip and returns the
        /// entry's local path. Zip "x.zip" and entry "d/a.txt" give "&lt;temp&gt;\x.zip\d\a.txt".
        /// </summary>
        private string extractZipFile(string zipPath, string archive_path)
        {
            string zipName = Path.GetFileName(zipPath);
            string tmpDir = m_TempPath + "\\" + zipName;
            if (!Directory.Exists(tmpDir))
            {
                Directory.CreateDirectory(tmpDir);
            }

            // サブフォルダ内のファイル一覧取得
            Archiver.Extract(zipPath, archive_path, tmpDir);

            return tmpDir + "\\" + (archive_path.Replace('/', '\\'));
        }
    }
}
