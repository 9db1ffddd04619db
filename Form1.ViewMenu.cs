/*
 * Handles the main form's View, File and List menu commands. Print and preview go to whichever
 * document pane is visible, the list pane's view style can be switched, and the console, explorer
 * and search panes toggle between a pinned dock and auto-hide. The DropDownOpening handlers
 * refresh menu state just before each menu shows. Check marks show whether a tool pane is pinned,
 * and Save, Save As and the list commands are enabled from the text pane's read-only flag and the
 * searcher's grep results. A checked pane item means the next click collapses that pane to
 * auto-hide, and an unchecked one means the next click docks it again.
 */
using System;
using System.Collections.Generic;
using System.IO.Compression;
using System.Runtime.Caching;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using IFilterTextReader;
using Microsoft.Web.WebView2.Core;
using System.Web;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {

        /// <summary>
        /// The text pane takes priority when it exists and is visible; otherwise the web pane
        /// prints if visible, and when neither is visible nothing happens.
        /// </summary>
        private void DoPrint()
        {
            if (m_TextPane != null && m_TextPane.Visible)
                m_TextPane.PrintDocument();
            else if (m_WebPane.Visible)
                m_WebPane.PrintDocument();
        }
        /// <summary>
        /// Uses the same pane priority as DoPrint, so preview and print always target the same
        /// document.
        /// </summary>
        private void DoPreview()
        {
            if (m_TextPane != null && m_TextPane.Visible)
                m_TextPane.PrintPreviewDialog();
            else if (m_WebPane.Visible)
                m_WebPane.PrintPreviewDialog();

        }

        /// <summary>
        /// This and the next three handlers each pass one ListView View value to the list pane,
        /// which applies it as its display style.
        /// </summary>
        private void listToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            m_ListPane.SetViewStyle(View.List);
        }

        private void detailsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_ListPane.SetViewStyle(View.Details);
        }

        private void largeIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_ListPane.SetViewStyle(View.LargeIcon);
        }

        private void smallIconToolStripMenuItem_Click(object sender, EventArgs e)
        {
            m_ListPane.SetViewStyle(View.SmallIcon);
        }

        private void consoleToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // A pinned, floating or document console collapses to bottom auto-hide; any other
            // state, such as auto-hide or hidden, docks and shows it at the bottom again.
            if (m_ConsolePane.DockState == DockState.DockBottom || 
                m_ConsolePane.DockState == DockState.DockLeft ||
                m_ConsolePane.DockState == DockState.DockRight ||
                m_ConsolePane.DockState == DockState.DockTop ||
                m_ConsolePane.DockState == DockState.Float ||
                m_ConsolePane.DockState == DockState.Document)
                m_ConsolePane.Show(dockPanel1, DockState.DockBottomAutoHide);
            else
                m_ConsolePane.Show(dockPanel1, DockState.DockBottom);
        }

        private void explorerToolStripMenuItem_Click(object sender, EventArgs e)
        {
            // Works like the console toggle, but the explorer collapses to and re-docks on the
            // left edge.
            if (m_Explorer.DockState == DockState.DockLeft ||
                m_Explorer.DockState == DockState.DockRight ||
                m_Explorer.DockState == DockState.DockTop ||
                m_Explorer.DockState == DockState.DockBottom ||
                m_Explorer.DockState == DockState.Float ||
                m_Explorer.DockState == DockState.Document)
                m_Explorer.Show(dockPanel1, DockState.DockLeftAutoHide);
            else
                m_Explorer.Show(dockPanel1, DockState.DockLeft);
        }

        private void searchToolStripMenuItem1_Click(object sender, EventArgs e)
        {
            // Same left-edge toggle as the explorer, applied to the search pane.
            if (m_SearchPane.DockState == DockState.DockLeft ||
                m_SearchPane.DockState == DockState.DockRight ||
                m_SearchPane.DockState == DockState.DockTop ||
                m_SearchPane.DockState == DockState.DockBottom ||
                m_SearchPane.DockState == DockState.Float ||
                m_SearchPane.DockState == DockState.Document)
                m_SearchPane.Show(dockPanel1, DockState.DockLeftAutoHide);
            else
                m_SearchPane.Show(dockPanel1, DockState.DockLeft);
        }

        private void fileToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // With no text pane, Save and Save As keep whatever enabled state they already had.
            if (m_TextPane != null)
            {
                // A read-only document disables both save commands, so edits cannot be written
                // back through them.
                saveAsToolStripMenuItem.Enabled = !m_TextPane.GetReadOnly();
                saveToolStripMenuItem.Enabled = !m_TextPane.GetReadOnly();
            }
        }

        private void listToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // The grep list, KWIC list and tags commands only become available once the searcher
            // holds at least one grep result.
            bool flag = g_searcher.GetGrepInfo().Count > 0;
            grepListToolStripMenuItem.Enabled = flag;
            kWICListToolStripMenuItem.Enabled = flag;
            tagsToolStripMenuItem.Enabled = flag;
        }

        private void viewToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            // Auto-hide or hidden clears the check mark; these are the states in which
            // consoleToolStripMenuItem_Click docks the pane again.
            if (m_ConsolePane.DockState == DockState.DockBottomAutoHide ||
                m_ConsolePane.DockState == DockState.DockTopAutoHide ||
                m_ConsolePane.DockState == DockState.DockLeftAutoHide ||
                m_ConsolePane.DockState == DockState.DockRightAutoHide ||
                m_ConsolePane.DockState == DockState.Hidden)
                consoleToolStripMenuItem.Checked = false;
            else
                consoleToolStripMenuItem.Checked = true;

            // Same check-mark rule for the explorer, matching explorerToolStripMenuItem_Click.
            if (m_Explorer.DockState == DockState.DockBottomAutoHide ||
                m_Explorer.DockState == DockState.DockTopAutoHide ||
                m_Explorer.DockState == DockState.DockLeftAutoHide ||
                m_Explorer.DockState == DockState.DockRightAutoHide ||
                m_Explorer.DockState == DockState.Hidden)
                explorerToolStripMenuItem.Checked = false;
            else
                explorerToolStripMenuItem.Checked = true;

            if (m_SearchPane.DockState == DockState.DockBottomAutoHide ||
                m_SearchPane.DockState == DockState.DockTopAutoHide ||
                m_SearchPane.DockState == DockState.DockLeftAutoHide ||
                m_SearchPane.DockState == DockState.DockRightAutoHide ||
                m_SearchPane.DockState == DockState.Hidden)
                searchToolStripMenuItem1.Checked = false;
            else
                searchToolStripMenuItem1.Checked = true;
        }
    }
}
