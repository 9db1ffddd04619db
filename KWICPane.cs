/*
 * Shows grep results as a dockable, sortable details list with one row per match: line number,
 * leading text, matched word, trailing text, file name and directory. Results passed to
 * showListItems are stored and rendered at once only when the pane is visible; otherwise
 * VisibleChanged renders them later, once, tracked by g_refreshed. Each row's Tag holds the match
 * offset and line, and the handlers rebuild the full path from the last two columns. They then
 * raise SelectItem, EditFile or OpenFile for the host to act on, copy rows to the clipboard, or
 * show file properties.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    // list pane to display grep results
    public partial class KWICPane : DockContent
    {
        /// <summary>
        /// Last list passed to showListItems, kept so a hidden pane can render it once it becomes
        /// visible.
        /// </summary>
        private List<GrepInfo> g_ginfolist;
        /// <summary>
        /// True once g_ginfolist has been rendered; each showListItems call resets it so new
        /// results are drawn on the next show.
        /// </summary>
        private bool g_refreshed;

        /// <summary>
        /// Raised with the rebuilt path, the match's offset taken from the row Tag, and the length
        /// of the Word column text.
        /// </summary>
        public delegate void SelectItemDelegate(string path, int pos, int len);
        public event SelectItemDelegate SelectItem;

        /// <summary>
        /// Raised with the rebuilt path and the match's line number.
        /// </summary>
        public delegate void EditFileDelegate(string path, int line);
        public event EditFileDelegate EditFile;

        public delegate void OpenFileDelegate(string path);
        public event OpenFileDelegate OpenFile;

        /// <summary>
        /// Attached to the list only on the first column click; DoShowListItems detaches it again
        /// so a new result set is added in its own order.
        /// </summary>
        private ListViewItemComparer listViewItemSorter;
        /// <summary>
        /// Screen DPI divided by 96, used to scale column widths; stays 1 unless the OS version
        /// check passes.
        /// </summary>
        private double dpiScale = 1;
        private OperatingSystem osInfo;

        public KWICPane()
        {
            InitializeComponent();

            osInfo = Environment.OSVersion;
            dpiScale = 1.0;
            // Only OS version 6.1 or later queries DPI; for example at 144 DPI the scale is 1.5,
            // so a 180-pixel column becomes 270.
            if ((osInfo.Version.Major > 6) || ((osInfo.Version.Major == 6) && (osInfo.Version.Minor >= 1)))
            {
                dpiScale = GetDPIScale();
            }


            // The pane cannot be closed by the user, only hidden by its host.
            this.CloseButton = false;
            this.CloseButtonVisible = false;

            listView1.FullRowSelect = true;
            listView1.GridLines = true;
            listView1.Sorting = SortOrder.None;
            listView1.View = View.Details;
            listView1.HideSelection = false;

            // Column order must match the subitems built in DoShowListItems and the indexes the
            // handlers read: 2 is the word, 4 the file name, 5 the directory.
            ColumnHeader[] cols = new ColumnHeader[6];
            for (int i = 0; i < cols.Length; i++)
            {
                cols[i] = new ColumnHeader();
            }

            cols[0].Text = Properties.Resources.Line;
            cols[0].Width = (int)(40 * dpiScale);

            cols[1].Text = Properties.Resources.LeadingChars;
            cols[1].Width = (int)(180 * dpiScale);

            cols[2].Text = Properties.Resources.Word;
            cols[2].Width = (int)(80 * dpiScale);
            
            cols[3].Text = Properties.Resources.TrailingChars;
            cols[3].Width = (int)(180 * dpiScale);
            
            cols[4].Text = Properties.Resources.Name;
            cols[4].Width = (int)(160 * dpiScale);
            
            cols[5].Text = Properties.Resources.Path;
            cols[5].Width = (int)(240 * dpiScale);


            listView1.Columns.AddRange(cols);

            listView1.Columns[0].TextAlign = HorizontalAlignment.Right;
            listView1.Columns[1].TextAlign = HorizontalAlignment.Right;

            //Create an object of the ListViewItemComparer type. 
            //Set its various modes.

            listView1.ColumnClick += new ColumnClickEventHandler(listView1_ColumnClick);

            listViewItemSorter = new ListViewItemComparer();
            // One comparison mode per column index, so the array must stay the same length and
            // order as the six columns.
            listViewItemSorter.ColumnModes = new ListViewItemComparer.ComparerMode[]{
                ListViewItemComparer.ComparerMode.Integer,
                ListViewItemComparer.ComparerMode.RString,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.String,
                ListViewItemComparer.ComparerMode.String
            };
            // A column click sets Column again before the sorter is ever attached.
            listViewItemSorter.Column = 4;

            this.VisibleChanged += new EventHandler(KWICPane_VisibleChanged);
        }

        public void setFont(Font font)
        {
            listView1.Font = font;
        }

        public ListView GetListView()
        {
            return listView1;
        }

        /// <summary>
        /// Divides the horizontal effective DPI of the screen showing this control by 96, e.g. 120
        /// gives 1.25; any exception leaves 1.0.
        /// </summary>
        private double GetDPIScale()
        {
            double d = 1.0;
            try
            {
                uint dpiX, dpiY;
                ScreenExtensions.GetDpi(Screen.FromControl(this), DpiType.Effective, out dpiX, out dpiY);
                d = dpiX / 96.0;
            }
            catch
            {
            }

            return d;
        }

        public void ClearItems()
        {
            listView1.Items.Clear();
        }

        /// <summary>
        /// Renders now only if the pane is visible and the list is not null; a null list leaves the
        /// current rows in place.
        /// </summary>
        public void showListItems(List<GrepInfo> ginfolist)
        {
            g_ginfolist = ginfolist;
            g_refreshed = false;

            if(this.Visible && g_ginfolist != null)
            {
                DoShowListItems(ginfolist);
                g_refreshed = true;
            }
        }

        /// <summary>
        /// Rebuilds every row from scratch; a GrepInfo with null MatchInfo adds no rows.
        /// </summary>
        private void DoShowListItems(List<GrepInfo> ginfolist)
        {
            listView1.Items.Clear();

            string path;
            string dir;
            listView1.BeginUpdate();
            // Detaching the sorter keeps the list from sorting while rows are added.
            listView1.ListViewItemSorter = null;

            ListViewItem lvitem = null;

            foreach (GrepInfo g in ginfolist)
            {
                char[] sep = { '|' };
                // A path containing '|' is split into a container part and an inner name:
                // "a.zip|doc.txt" gives name "doc.txt" and directory "a.zip|", using only the
                // first two pieces.
                string[] ss = g.Path.Split(sep);
                if (ss.Length > 1)
                {
                    path = ss[1];
                    dir = ss[0] + "|";
                }
                else
                {
                    // An ordinary path splits normally: "C:\a\b.txt" gives name "b.txt" and
                    // directory "C:\a".
                    path = Path.GetFileName(g.Path);
                    dir = Path.GetDirectoryName(g.Path);
                }

                if (g.MatchInfo != null)
                {
                    foreach (KWICInfo kwic in g.MatchInfo)
                    {
                        lvitem = new ListViewItem(kwic.LineNumber.ToString(), 0);
                        ListViewItem.ListViewSubItem[] subitems = new ListViewItem.ListViewSubItem[]
                        {
                        new ListViewItem.ListViewSubItem(lvitem, kwic.PreString),
                        new ListViewItem.ListViewSubItem(lvitem, kwic.MatchString),
                        new ListViewItem.ListViewSubItem(lvitem, kwic.PostString),
                        new ListViewItem.ListViewSubItem(lvitem, path),
                        new ListViewItem.ListViewSubItem(lvitem, dir)
                        };

                        lvitem.SubItems.AddRange(subitems);
                        lvitem.ImageIndex = 0;
                        // Stored as "offset\tline", e.g. "1532\t42"; DoEditFile, DoCopy and
                        // ShowSelectedItem split it on the tab and parse both parts with
                        // int.Parse.
                        lvitem.Tag = kwic.Offset.ToString() + "\t" + kwic.LineNumber.ToString();

                        listView1.Items.Add(lvitem);
                    }
                }
            }

            listView1.EndUpdate();
        }

        // open selected file
        private void DoOpenFile()
        {
            // Acts on the first selected row only; the break ends the loop after one.
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                // A directory ending in '|' is joined to the name directly; any other gets a
                // backslash first.
                string path = item.SubItems[5].Text;
                if (!path.EndsWith("|"))
                    path += "\\";

                path += item.SubItems[4].Text;

                if (OpenFile != null)
                    OpenFile(path);

                break;
            }
        }

        // launch editor for selected file
        private void DoEditFile()
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                string str = (string)item.Tag;
                string[] strs = str.Split('\t');

                int offset = int.Parse(strs[0]);
                int line = int.Parse(strs[1]);
                int matchlen = item.SubItems[2].Text.Length;

                string path = item.SubItems[5].Text;
                if (!path.EndsWith("|"))
                    path += "\\";

                path += item.SubItems[4].Text;

                if (EditFile != null)
                    EditFile(path, line);

                break;
            }

        }

        // copy selected items to clipboard
        private void DoCopy()
        {
            // The clipboard is cleared even when nothing is copied, such as an empty list or no
            // selection.
            Clipboard.Clear();

            if (listView1.Items.Count == 0)
                return;

            StringBuilder sb = new StringBuilder();

            foreach (ListViewItem item in listView1.SelectedItems)
            {
                string str = (string)item.Tag;
                string[] strs = str.Split('\t');

                int offset = int.Parse(strs[0]);
                int line = int.Parse(strs[1]);

                string path = item.SubItems[5].Text;
                if (!path.EndsWith("|"))
                    path += "\\";

                path += item.SubItems[4].Text;

                // Each copied line holds path, offset, line, leading text, word and trailing text,
                // tab-separated.
                string s = path + "\t" + offset.ToString() + "\t" + line.ToString() + "\t" 
                    + item.SubItems[1].Text + "\t"
                    + item.SubItems[2].Text + "\t"
                    + item.SubItems[3].Text;

                sb.AppendLine(s);
            }

            if (sb.Length > 0)
                Clipboard.SetText(sb.ToString());
        }

        // show selected item in the list
        private void ShowSelectedItem()
        {
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                string str = (string)item.Tag;
                string[] strs = str.Split('\t');

                int offset = int.Parse(strs[0]);
                int line = int.Parse(strs[1]);
                int matchlen = item.SubItems[2].Text.Length;

                string path = item.SubItems[5].Text;
                // Same path rebuild as the other handlers, but joined with the platform separator
                // character.
                if (!path.EndsWith("|"))
                    path += Path.DirectorySeparatorChar;

                path += item.SubItems[4].Text;

                // The subscriber gets offset and length so it can locate the match in the file.
                if (SelectItem != null)
                    SelectItem(path, offset, matchlen);

                break;
            }

        }

        // sort by specified attribute
        private void listView1_ColumnClick(object sender, ColumnClickEventArgs e)
        {

            // Column is set before attaching, because assigning ListViewItemSorter sorts the list
            // immediately, which is why the first click returns without calling Sort.
            listViewItemSorter.Column = e.Column;

            if (listView1.ListViewItemSorter == null)
            {
                // Assign the ListViewItemComparer to the ListView.
                listView1.ListViewItemSorter = listViewItemSorter;
                return;
            }

            listView1.Sort();
        }

        // context menu pops up
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            // Items are enabled whenever the list has rows, even with no selection, in which case
            // the handlers find nothing to act on.
            bool b = (listView1.Items.Count > 0);

            openToolStripMenuItem.Enabled = b;
            editToolStripMenuItem.Enabled = b;
            copyToolStripMenuItem.Enabled = b;
            propertiesToolStripMenuItem.Enabled = b;
        }

        // double click to edit the item
        private void listView1_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            DoEditFile();
        }

        // mouse click to select an item
        private void listView1_MouseUp(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left)
            {
                ShowSelectedItem();
            }
        }

        // keyboard shortcuts
        private void listView1_KeyUp(object sender, KeyEventArgs e)
        {
            // Handled on key up, so the arrow keys have already moved the selection before
            // ShowSelectedItem reads it.
            if(e.KeyCode == Keys.Up || e.KeyCode == Keys.Down)
            {
                ShowSelectedItem();
            }
            else if (((e.Modifiers & Keys.Control) == Keys.Control) && (e.KeyCode == Keys.C))
            {
                DoCopy();
            }
            else if(((e.Modifiers & Keys.Control) == Keys.Control) && (e.KeyCode == Keys.A))
            {
                // Ctrl+A selects every row.
                foreach(ListViewItem item in listView1.Items)
                {
                    item.Selected = true;
                }
            }
            else if(e.KeyCode == Keys.Return)
            {
                DoEditFile();
            }
        }

        // copy to clipboard
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoCopy();
        }

        private void editToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoEditFile();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoOpenFile();
        }

        // show selected item properties
        private void propertiesToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Unlike open and edit, this runs for every selected row, not just the first.
            foreach (ListViewItem item in listView1.SelectedItems)
            {
                string path = item.SubItems[5].Text;
                if (!path.EndsWith("|"))
                    path += "\\";

                path += item.SubItems[4].Text;

                FileUtil.ObjectProperties(2, path);
            }
        }

        private void KWICPane_VisibleChanged(object sender, EventArgs e)
        {
            // Renders results deferred by showListItems the first time the pane becomes visible
            // afterwards.
            if(this.Visible && g_ginfolist != null && !g_refreshed)
            {
                DoShowListItems(g_ginfolist);
                g_refreshed = true;
            }
        }
    }
}
