/*
 * Syncs the Text menu with the current pane whenever the menu opens, and routes the New and Open
 * menu clicks to the form's file routines.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.IO.Compression;
using System.Runtime.Caching;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Re-reads the option flags into the check marks on each opening, so they reflect changes
        /// made elsewhere since the last time.
        /// </summary>
        private void textToolStripMenuItem_DropDownOpening(object sender, EventArgs e)
        {
            removeHTMLTagToolStripMenuItem1.Checked = g_searchOptions.HTMLRemoveTag;
            wordWrapToolStripMenuItem1.Checked = m_WordWrap;
            editModeToolStripMenuItem1.Checked = m_editMode;
            // A text pane that exists and is shown enables the search and edit items, and its
            // read-only state decides which of them can change text.
            if (m_TextPane!=null && m_TextPane.Visible)
            {
                findToolStripMenuItem.Enabled = true;
                nextToolStripMenuItem.Enabled = true;
                previewToolStripButton.Enabled = true;
                replaceToolStripMenuItem.Enabled = !m_TextPane.GetReadOnly();
                // Copy and cut need a non-empty selection; cut also needs a writable pane.
                if (m_TextPane.GetSelectionLength() > 0)
                {
                    copyToolStripMenuItem.Enabled = true;
                    cutToolStripMenuItem.Enabled = !m_TextPane.GetReadOnly();
                }
                else
                {
                    copyToolStripMenuItem.Enabled = false;
                    cutToolStripMenuItem.Enabled = false;
                }
                selectAllToolStripMenuItem.Enabled = true;

                IDataObject dataObject;
                dataObject = Clipboard.GetDataObject();
                // Paste is offered only when the clipboard holds text and the pane is writable.
                if (dataObject != null && dataObject.GetDataPresent(System.Windows.Forms.DataFormats.Text))
                    pasteToolStripMenuItem.Enabled = !m_TextPane.GetReadOnly();
                else
                    pasteToolStripMenuItem.Enabled = false;
            }
            else
                if (m_WebPane.Visible)
                {
                    // With the web pane shown instead, every text item is disabled; if neither
                    // pane is visible, the items keep their previous states.
                    findToolStripMenuItem.Enabled = false;
                    nextToolStripMenuItem.Enabled = false;
                    previewToolStripButton.Enabled = false;
                    replaceToolStripMenuItem.Enabled = false;
                    copyToolStripMenuItem.Enabled = false;
                    cutToolStripMenuItem.Enabled = false;
                    selectAllToolStripMenuItem.Enabled = false;
                    pasteToolStripMenuItem.Enabled = false;
                }
        }

        private void newToolStripMenuItem_Click(object sender, EventArgs e)
        {
           NewFile();
        }

        private void openToolStripMenuItem_Click(object sender, EventArgs e)
        {
            OpenFile();
        }




    }
}
