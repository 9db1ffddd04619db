/*
 * Manages the form's docked panes and text documents. DoResetLayout builds the default dock
 * layout, GetContentFromPersistString maps saved layout entries back to the existing pane fields,
 * and WriteDocument finds or creates a tab by file title and then writes text into it. The other
 * helpers handle the recent-files menu, the list's extension filter, the checked-path selection
 * and its pipe-packed string form, toolbar sizing and clearing the default memory cache.
 * m_TextPane is shared state: WriteDocument reassigns it in multi-tab mode, and DoResetLayout
 * creates it when it is null.
 */
using IFilterTextReader;
using Microsoft.Web.WebView2.Core;
using Microsoft.Web.WebView2.WinForms;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Runtime.Caching;
using System.Text;
using System.Web;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using WilsonProgramming;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        private void DoResetLayout()
        {
            // Create a text pane if we don't have one
            if (m_TextPane == null)
                m_TextPane = CreateNewDocument("Text");

            // Arrange windows
            m_ListPane.Show(this.dockPanel1, DockState.Document);
            // The list pane must be shown as a document first, because the KWIC, tree and text
            // panes are placed relative to m_ListPane.Pane.
            m_KWICPane.Show(m_ListPane.Pane, null);
            m_TreePane.Show(m_ListPane.Pane, null);

            // Splits the text pane below the list pane with a 0.7 proportion, and the web pane
            // then joins the text pane's group as another tab.
            m_TextPane.Show(m_ListPane.Pane, DockAlignment.Bottom, 0.7);
            m_WebPane.Show(m_TextPane.Pane, null);

            m_ConsolePane.Show(this.dockPanel1, DockState.DockBottomAutoHide);

            // Arrange more windows
            m_Explorer.Show(this.dockPanel1, DockState.DockLeft);
            m_SearchPane.Show(this.dockPanel1, DockState.DockLeft);

            // Set the initial focus
            m_TextPane.Activate();

            // Activations run in sequence, so each one brings its tab to the front of its group.
            // The explorer is activated last and ends up with the focus.
            m_ListPane.Activate();
            m_Explorer.Activate();

        }

        /// <summary>
        /// Maps a saved layout entry back to an existing pane field and returns null for any other
        /// string. TextPane and RichTextPane entries both resolve to the current m_TextPane,
        /// whichever type it is.
        /// </summary>
        private IDockContent GetContentFromPersistString(string persistString)
        {
            if (persistString == typeof(ExplorerPane).ToString())
                return m_Explorer;
            else if (persistString == typeof(ListPane).ToString())
                return m_ListPane;
            else if (persistString == typeof(KWICPane).ToString())
                return m_KWICPane;
            else if (persistString == typeof(TextPane).ToString())
                return m_TextPane;
            else if (persistString == typeof(RichTextPane).ToString())
                return m_TextPane;
            else if (persistString == typeof(WebPane2).ToString())
                return m_WebPane;
            else if (persistString == typeof(ConsolePane).ToString())
                return m_ConsolePane;
            else if (persistString == typeof(SearchPane).ToString())
                return m_SearchPane;
            else if (persistString == typeof(TreePane).ToString())
                return m_TreePane;
            else
                return null;
        }

        // This returns an IDockContent (but it could probably return IDockContent-casted text panes or rich text panes
        IDockContent FindDocument(string text)
        {
            foreach (IDockContent content in this.dockPanel1.Documents)
            {
                // Comparing runtime type names matches only these exact classes, not subclasses.
                // If several documents share the same tab text, the first one in Documents order
                // wins.
                if ((content.GetType().ToString() == typeof(TextPane).ToString()) ||
                     content.GetType().ToString() == typeof(RichTextPane).ToString())
                {
                    if (content.DockHandler.TabText == text)
                        return content;
                }
            }

            return null;
        }

        IDockContent FindWebPage(string text)
        {

            foreach (IDockContent content in this.dockPanel1.Documents)
            {
                // Same exact type-name and tab-text match as FindDocument, but only for WebPane2
                // documents.
                if (content.GetType().ToString() == typeof(WebPane2).ToString())
                {
                    if (content.DockHandler.TabText == text)
                        return content;
                }
            }
            return null;
        }

        WebPane2 CreateNewWebPage(string title)
        {
            // The new pane is only created and titled here, so the caller must show it in the dock
            // panel.
            WebPane2 pane = new WebPane2();

            pane.TabText = title;

            return pane;
        }

        public void WriteDocument(string text, int maxText, bool wordwrap, string filename, Encoding enc, bool adjustLF)
        {
            string title;
            // The tab title is the file name without its extension, so "C:\docs\report.txt" gives
            // "report", and a null filename gives "Text". Files with the same base name in
            // different folders therefore resolve to the same tab.
            if (filename != null)
            {
                title = System.IO.Path.GetFileNameWithoutExtension(filename);
            }
            else
                title = "Text";

            // In multi-tab mode, an existing document with a matching title is reused; otherwise a
            // new one is created and docked as a document.
            if (m_MultiTab)
            {
                // Reuse the text pane if it is empty

                m_TextPane = FindDocument(title);
                // If we're able to create a new text pane, this puts the current doc into it.
                if (m_TextPane == null)
                {
                    m_TextPane = CreateNewDocument(title);

                    m_TextPane.Show(this.dockPanel1, DockState.Document);
                }
            }
            else
            {
                // Reuse the current text pane if possible
                if (m_TextPane == null)
                {
                    // In single-tab mode, the text is dropped when no text pane exists yet.
                    return;
                }
            }

            // Activate a hidden text pane unless pdf files are viewed in the browser
            if (!m_TextPane.Visible && !m_PDFViewInBrowser)
            {
                // When PDFs are viewed in the browser, the hidden text pane is not brought
                // forward, so the web pane stays in front.
                m_TextPane.Activate();
            }

            // Write to the currently active text pane
            m_TextPane.Write(text, maxText, wordwrap, filename, enc, adjustLF);
            // The title is set after writing, so a pane reused in single-tab mode is renamed to
            // the new file.
            m_TextPane.TabText = title;


        }
        private void myOwnRecentFileGotClicked_handler(object obj, EventArgs evt)
        {
            // The menu item's Text is used as the file path. A missing file prompts the user to
            // remove it from the MRU list, and an existing file is selected in the list pane.
            var file = (obj as ToolStripItem).Text;

            if (!File.Exists(file))
            {
                if (MessageBox.Show(string.Format("{0} doesn't exist. Remove from recent workspaces?", file), "File not found", MessageBoxButtons.YesNo) == DialogResult.Yes)
                {
                    mruManager.RemoveRecentFile(file);
                }
            }
            else
                listPane_SelectItem(file);
        }
        private void myOwnRecentFilesGotCleared_handler(object obj, EventArgs evt)
        {
        }
        private void CleanupFolder(DirectoryInfo directory)
        {
            // Empties the directory but keeps the directory itself; subdirectories are deleted
            // recursively.
            foreach (FileInfo file in directory.GetFiles()) file.Delete();
            foreach (DirectoryInfo subDirectory in directory.GetDirectories()) subDirectory.Delete(true);
        }

        // If the filtering of the list is "ext filtering at the leaves", return the ext pattern, and null otherwise
        string isListExtFilter()
        {
            if (g_searchOptions.ListExtFilter)
                return m_SearchPane.GetExtPat();
            else
                return null;
        }
        void ExtFilterSelChanged()
        {
            // The list is rebuilt only when extension filtering at the leaves is on, using the
            // checked paths and the current pattern.
            if (g_searchOptions.ListExtFilter)
                m_ListPane.showListItems(GetSelectedPaths(), isListExtFilter());
        }

        private string[] GetSelectedPaths()
        {
            string[] checkedPaths;

            checkedPaths = m_Explorer.treeExplorer.CheckedNodeList();
            // A null result falls back to the current root alone, but an empty array is returned
            // as it is.
            if (checkedPaths == null)
                checkedPaths = new string[]{m_currentRoot};
            return checkedPaths;
        }
        ////////////////////////////////////////////////////////////////
        // Resize the path tool based on other toolbar controls
        ////////////////////////////////////////////////////////////////
        private int computePathToolStripLength()
        {
            // The path box gets whatever width the other toolbar controls leave, minus a 32-pixel
            // margin, and the result can be negative on a narrow toolbar.
            return toolStrip2.Width - searchToolStripComboBox.Width -
                                      searchToolStripButton.Width -
                                       stopToolStripButton.Width -
                                         upToolStripButton.Width -
                                      refreshToolStripButton.Width - 32;
        }
        ////////////////////////////////////////////////////////////////
        // Handling paths as a packed string
        ////////////////////////////////////////////////////////////////
        string[] UnpackCheckedPaths(string s_checkedPaths)
        {
            char[] delim_pipe = { '|' };
            // This reverses PackCheckedPaths, so "a|b" becomes {"a","b"}. An empty string yields
            // one empty element, not an empty array.
            return s_checkedPaths.Split(delim_pipe);
        }
        string PackCheckedPaths(string[] checkedPaths)
        {
            // A null or empty array packs to "", and {"a","b"} packs to "a|b".
            string s_result = "";
            if (checkedPaths != null)
            {
                for (int i = 0; i < checkedPaths.Count(); i++)
                {
                    if (i > 0)
                        s_result += "|";
                    s_result += checkedPaths[i];
                }
            }
            return s_result;
        }
        ////////////////////////////////////////////////////////////////
        // Clearing the cache
        ////////////////////////////////////////////////////////////////
        private void CacheClear()
        {
            // The keys are copied with ToList so the cache is not modified while it is being
            // enumerated. Every entry in MemoryCache.Default is removed, not just those this form
            // added.
            foreach (var itm in MemoryCache.Default.Select(kvp => kvp.Key).ToList())
            {
                MemoryCache.Default.Remove(itm);
            }
        }
    }
}
