/*
 * Handlers and helpers behind the main form's toolbar: the path box feeds DoRefresh, which
 * normalises its text into m_currentRoot and either asks the explorer tree to change directory or
 * shows the list pane for the current selection. The search box's Enter key starts DoSearch. The
 * preview-key handlers mark Tab, Escape and Ctrl+V/C/X/A as input keys so the focused control
 * receives them, then move focus between docked panes by comparing caption text. The clipboard
 * helpers act on any toolbar combo box, and the last two methods scale toolbar images to the
 * monitor's effective DPI.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;
using System.Drawing;
using System.Runtime.Caching;
using System.Web;            // For HtmlEncode
using System.Text.RegularExpressions;   // For RegEx
using WilsonProgramming;
using Microsoft.Web.WebView2.Core;
using System.IO.Compression;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Input;
using Microsoft.CSharp.RuntimeBinder;
using System.Linq;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        /// <summary>
        /// Sizes at or above m_MaxText KB collapse to a cap label, so with m_MaxText = 500 any
        /// length of 512000 or more shows "&gt;500 KB". Below that, 1536 gives "1.5 KB", 900 gives
        /// "900 Bytes" and 0 gives "0 Bytes".
        /// </summary>
        private string FormatFileSize(int length)
        {
            string str = "";
            if (length >= m_MaxText * 1024)
                str = ">" + m_MaxText.ToString() + " KB";
            else
                if (length < 1024)
                    str = length.ToString() + " Bytes";
                else
                    if (length < 1024 * 1024)
                        str = (length / 1024f).ToString("#.##") + " KB";
                    else
                        str = (length / (1024f * 1024f)).ToString("#.##") + " MB";
            return str;
        }

        private void toolStrip2_Resize(object sender, EventArgs e)
        {
            // This calls the form's own OnResize, not the toolstrip's, before the path box width
            // is recomputed from the toolstrip's new size.
            base.OnResize(e);
            pathToolStripComboBox.Width = computePathToolStripLength();
        }

        //
        // Set up for refresh
        //
        private void DoRefresh(bool ChangeDirectory)
        {
            if (pathToolStripComboBox.Text.Length > 0)
            {
                // Trailing backslashes are trimmed and one is put back only for a bare drive, so
                // "C:\Docs\" becomes "C:\Docs" while "C:\" stays "C:\" after passing through "C:".
                m_currentRoot = pathToolStripComboBox.Text.TrimEnd('\\');
                if (m_currentRoot.EndsWith(":"))
                    m_currentRoot += "\\";

                if (ChangeDirectory)
                {
                    // Only when the tree refuses the directory does the list pane get filled here.
                    // On success nothing more happens in this method, and empty path text skips
                    // everything.
                    if (!m_Explorer.treeExplorer.ChangeDirectory(m_currentRoot))
                    {
                        if (!m_ListPane.Visible)
                            m_ListPane.Activate();
                        m_ListPane.showListItems(GetSelectedPaths(), isListExtFilter());
                        return;
                    }
                }
                else
                {
                    if (!m_ListPane.Visible)
                        m_ListPane.Activate();
                    m_ListPane.showListItems(GetSelectedPaths(), isListExtFilter());
                }
            }
        }

        private void addAddressBar(string path)
        {
            if (path == null)
                return;

            if (path.Length == 0)
                return;

            // An entry already at the top leaves the list untouched and does not reset
            // SelectedIndex. An entry lower down is moved to the top, so this method never adds
            // the same path twice.
            int indexOfItem = pathToolStripComboBox.Items.IndexOf(path);
            if (indexOfItem == 0)
                return;
            else if (indexOfItem != -1)
                pathToolStripComboBox.Items.RemoveAt(indexOfItem);

            pathToolStripComboBox.Items.Insert(0, path);
            pathToolStripComboBox.SelectedIndex = 0;
        }

        //
        // Check for tab key on sortlist & capture it before it gets focus from form1
        //
        private void panePreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
                if (!e.Shift)
                {
                    if (m_TextPane == null)
                        return;
                    // ActiveControl is assumed to be a DockPane. Its caption picks the next stop:
                    // Explorer goes to List, and List, KWIC or Tree go to the text pane. The text
                    // pane goes to the search box only when read-only, and the web pane always
                    // goes to the search box. Shift+Tab is only marked as an input key.
                    WeifenLuo.WinFormsUI.Docking.DockPane pane = (WeifenLuo.WinFormsUI.Docking.DockPane)this.ActiveControl;
                    if (pane.CaptionText == m_Explorer.Text)
                        m_ListPane.Select();
                    else if (pane.CaptionText == m_ListPane.Text)
                    {
                        if (!m_TextPane.Visible)
                            m_TextPane.Activate();                         // Activate the pane 
                        m_TextPane.Select();
                    }
                    else if (pane.CaptionText == m_KWICPane.Text)
                    {
                        if (!m_TextPane.Visible)
                            m_TextPane.Activate();                         // Activate the pane 
                        m_TextPane.Select();
                    }
                    else if (pane.CaptionText == m_TreePane.Text)
                    {
                        if (!m_TextPane.Visible)
                            m_TextPane.Activate();                         // Activate the pane 
                        m_TextPane.Select();
                    }
                    else if (pane.CaptionText == m_TextPane.Text)
                    {
                        // Set the carat in search box
                        if (m_TextPane.GetReadOnly())
                            searchToolStripComboBox.ComboBox.Focus();
                    }
                    else if (pane.CaptionText == m_WebPane.Text)
                    {
                        // Set the carat in search box
                        searchToolStripComboBox.ComboBox.Focus();
                    }
                }
            }
            else if( e.KeyCode == Keys.Escape )
            {
                    // Set the carat in search box
                searchToolStripComboBox.ComboBox.Focus();
            }
        }

        private void pathPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.Control)
            {
                // Marking these as input keys lets the path box receive the clipboard and
                // select-all shortcuts itself.
                if (e.KeyCode == Keys.V || e.KeyCode == Keys.C || e.KeyCode == Keys.X || e.KeyCode == Keys.A)
                {
                    e.IsInputKey = true;
                }
            }
        }

        private void pathToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // Handled is set so the Enter key is not processed any further after the refresh.
                DoRefresh(true);
                e.Handled = true;
            }
        }

        //
        // Check for tab & CTL-V key on search text box combo box
        //
        private void searchPreviewKeyDown(object sender, PreviewKeyDownEventArgs e)
        {
            if (e.KeyCode == Keys.Tab)
            {
                e.IsInputKey = true;
                if (!e.Shift)
                {
                    // Tab moves from the search box to the explorer tree, opening the explorer
                    // pane first if it is hidden.
                    if (m_Explorer.Visible == false)
                        m_Explorer.Activate();                         // Activate the pane 
                    m_Explorer.treeExplorer.Focus();
                }
            }
            else if (e.KeyCode == Keys.Escape)
            {
                // Escape clears the search text and keeps focus in the box.
                e.IsInputKey = true;
                ((ComboBox)sender).Select();
                ((ComboBox)sender).Text = "";
            }
            else if (e.Control)
            {
                if (e.KeyCode == Keys.V || e.KeyCode == Keys.C || e.KeyCode == Keys.X || e.KeyCode == Keys.A)
                {
                    e.IsInputKey = true;
                }
            }
        }

        // Enter key pressed in the search box
        private void searchToolStripComboBox_KeyDown(object sender, KeyEventArgs e)
        {
            if( e.KeyCode == Keys.Return )
            {
                DoSearch();
                e.Handled = true;
            }
        }

        public void ComboBoxSelectAll(ToolStripComboBox cb)
        {
            cb.SelectAll();
        }

        public void ComboBoxCopy(ToolStripComboBox cb)
        {
            if (cb.SelectedText != string.Empty)
                Clipboard.SetText(cb.SelectedText);
        }

        public void ComboBoxCut(ToolStripComboBox cb)
        {
            if (cb.SelectedText != string.Empty)
            {
                String text = cb.SelectedText;              // Save copy of text
                int start = cb.SelectionStart;
                // Replacing the selection with an empty string deletes it, and the caret is put
                // back where the selection began.
                cb.SelectedText = cb.SelectedText.Replace(text, "");
                cb.SelectionStart = start;
                Clipboard.SetText(text);                    // Put into Windows clipboard
            }
        }

        public void ComboBoxPaste(ToolStripComboBox cb)
        {
            String text = Clipboard.GetText();
            // Only Environment.NewLine sequences are removed, because the combo box text is a
            // single line.
            text = text.Replace(Environment.NewLine, "");          // Remove any CR/LF
            int start = cb.SelectionStart;
            // With a selection, the pasted text replaces it and the caret is left alone. Otherwise
            // the text is inserted at the caret, which then moves past it: "ab|c" plus "XY" gives
            // "abXYc" with the caret at 4.
            if (cb.SelectedText != string.Empty)
                cb.SelectedText = cb.SelectedText.Replace(cb.SelectedText, text);
            else
            {
                cb.Text = cb.Text.Insert(cb.SelectionStart, text);
                cb.SelectionStart = start + text.Length;
            }
        }

        Image GetImageStretchedDPI(Image image, double dpiScale)
        {

            Size newSize = image.Size;
            // Sizes are truncated after scaling, so 16x16 at 1.5 becomes 24x24 and 16x16 at 1.3
            // becomes 20x20.
            newSize.Width = (int)(newSize.Width * dpiScale);
            newSize.Height = (int)(newSize.Height * dpiScale);

            Bitmap newImage = new Bitmap(image, newSize);
            // The source image is disposed here, so callers must use only the returned bitmap
            // afterwards.
            image.Dispose();

            return newImage;
        }

        double GetDPIScale()
        {
            double dpiScaleX = 1.0;
                try
                {
                    uint dpiX, dpiY;
                    // The monitor holding the form reports its effective DPI, and only the
                    // horizontal value is used: 144 gives a scale of 1.5. If the query throws, the
                    // scale stays at 1.0.
                    ScreenExtensions.GetDpi(Screen.FromControl(this), DpiType.Effective, out dpiX, out dpiY);
                    dpiScaleX = dpiX / 96.0;
                }
                catch { }

            return dpiScaleX;
        }
    }
}
