/*
 * Shows text in a docked rich text box that is read-only unless the pane allows editing and a file
 * name and encoding are known, and offers saving, printing, find and replace, match highlighting
 * and file drops. Write loads text and records the file name, encoding and line-end adjustment
 * that Save later uses to write the text back. The find and replace dialogs call back into
 * FindText and ReplaceText, which store the last keyword and options so that next and previous can
 * reuse them. Subscribers learn the text box's modified state through ModifiedChanged, and get the
 * first dropped path through OpenFile.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.IO;
using System.Text;
using System.Drawing.Printing;
using System.Runtime.InteropServices;
using System.Resources;
using System.ComponentModel;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    public partial class RichTextPane : DockContent
    {
        /// <summary>
        /// Save uses this to choose how to write the file; Write and SetEncoding replace it.
        /// </summary>
        private Encoding g_enc = Encoding.ASCII;
        /// <summary>
        /// Whether the pane permits editing; the text box becomes editable only when this is false
        /// and both g_filename and g_enc are set.
        /// </summary>
        private bool g_readOnly = true;
        /// <summary>
        /// g_keyword starts empty, so DoFindNext and DoFindPrevious do nothing until a find or
        /// replace has run, because FindText returns on an empty keyword.
        /// </summary>
        private string g_filename, g_keyword = "";
        /// <summary>
        /// g_adjustLF records that Write put a space before each CRLF, so that Save can take those
        /// spaces out again.
        /// </summary>
        private bool g_adjustLF, g_ignorecase, g_wholeword;
		/// <summary>
		/// Character offset where the next printed page starts; BeginPrint sets it to zero.
		/// </summary>
		private int checkPrint = 0;
		private const int WM_SETREDRAW = 11;
        /// <summary>
        /// Raised with the current Modified state, both on text box changes and after every Save.
        /// </summary>
        public delegate void ModifiedChangedEventHandler(Boolean modified);
        public event ModifiedChangedEventHandler ModifiedChanged;
        /// <summary>
        /// Used by BeginControlUpdate and EndControlUpdate to turn painting off and on.
        /// </summary>
        [DllImport("user32.dll")]
        public static extern IntPtr SendMessage(HandleRef hWnd, int msg, IntPtr wParam, IntPtr lParam);

        /// <summary>
        /// Raised only with the first path of a file drop.
        /// </summary>
        public delegate void OpenFileHandler(string path);
        public event OpenFileHandler OpenFile;

        public RichTextPane()
        {
            InitializeComponent();
            // The user cannot close this pane from its tab.
            CloseButton = false;
            CloseButtonVisible = false;
            AllowDrop = true;
			// Keeps the selection visible while a find dialog has the focus, so search hits can be
			// seen.
			textBox1.HideSelection = false;
			textBox1.ReadOnly = true;
			printDocument1.BeginPrint += new PrintEventHandler(printDocument1_BeginPrint);
			printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
		}
        public void SetModifiedChanged(ModifiedChangedEventHandler func)
        {
            ModifiedChanged += func;
        }
        public void SetOpenFile(OpenFileHandler func)
        {
            OpenFile += func;
        }
        public void SetPreviewKeyDown(PreviewKeyDownEventHandler func)
        {
            PreviewKeyDown += func;
        }

        /// <summary>
        /// If the current file is editable and has unsaved edits, SaveAs prompts for them before
        /// any state is replaced. maxText is in units of 1024 characters, and zero or less turns
        /// truncation off.
        /// </summary>
        public void Write(string text,int maxText,bool wordwrap,string filename,Encoding enc, bool adjustLF=false)
        {
            if (g_filename != null && !g_readOnly && textBox1.Modified)
            {
                SaveAs();
            }
            g_filename = filename;
            g_enc = enc;
            g_adjustLF = adjustLF;
            textBox1.WordWrap = wordwrap;
            textBox1.ReadOnly = true;
            // Same gate as SetReadOnly: editing needs permission, a file name and an encoding.
            if ( !g_readOnly && g_filename != null && enc != null) textBox1.ReadOnly = false;

            if ( text == null )
            {
                textBox1.Clear();
            }
            else if (maxText > 0 && text.Length > maxText * 1024)
            {
                // Example: maxText 64 and 100,000 characters shows the first 65,536 and forces
                // read-only, so the partial text cannot be saved over the whole file. With
                // adjustLF, "a\r\nb" becomes "a \r\nb".
                if (adjustLF) textBox1.Text = text.Substring(0, maxText * 1024).Replace("\r\n", " \r\n");
                else textBox1.Text = text.Substring(0, maxText * 1024);
                textBox1.ReadOnly = true;
            }
            else
            {
                if (adjustLF) textBox1.Text = text.Replace("\r\n", " \r\n");
                else textBox1.Text = text;
            }
            // Loading text is not an edit, so the modified flag starts clear.
            textBox1.Modified=false;
        }

        /// <summary>
        /// g_filename must not be null, since FileInfo is built from it; both callers check this
        /// first. If the dialog is cancelled, nothing is written and the modified flag stays set.
        /// </summary>
        public void SaveAs()
        {
            FileInfo info = new FileInfo(g_filename);
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.FileName = info.Name;
            dialog.InitialDirectory = info.DirectoryName;
            dialog.Filter = "All(*.*)|*.*";
            dialog.Title = KWICFinder4.Properties.Resources.SaveAs;
            dialog.RestoreDirectory = true;
            dialog.OverwritePrompt = true;
            dialog.CheckPathExists = true;

            if (dialog.ShowDialog() == DialogResult.OK)
            {
                g_filename = dialog.FileName;
                Save();
            }
        }
 
        /// <summary>
        /// Writes only when the file is editable and modified, but always clears Modified and
        /// raises ModifiedChanged, even when nothing was written.
        /// </summary>
        public void Save()
        {
            if (g_filename != null && !g_readOnly && textBox1.Modified)
            {
                // Takes out the spaces Write added. The text box holds lines ending in "\n", as
                // the StreamWriter branches also assume when they turn "\n" back into "\r\n".
                if (g_adjustLF) textBox1.Text = textBox1.Text.Replace(" \n", "\n");
                if (g_enc == Encoding.Unicode)
                {
                    textBox1.SaveFile(g_filename, RichTextBoxStreamType.UnicodePlainText);
                }
                else if (g_enc == Encoding.GetEncoding("Shift_jis"))
                {
                    textBox1.SaveFile(g_filename, RichTextBoxStreamType.PlainText);
                }
                else if (g_enc == Encoding.UTF8)
                {
                    // StreamWriter without an encoding writes UTF-8 with no byte order mark, while
                    // passing Encoding.UTF8 would write one.
                    using (StreamWriter writer = new StreamWriter(g_filename, false))
                    {
                        writer.Write(textBox1.Text.Replace("\n","\r\n"));
                    }
                }
                else
                {
                    using (StreamWriter writer = new StreamWriter(g_filename, false, g_enc))
                    {
                        writer.Write(textBox1.Text.Replace("\n", "\r\n"));
                    }
                }
            }
            textBox1.Modified = false;
            if (ModifiedChanged != null) ModifiedChanged(textBox1.Modified);
        }
        public void SetReadOnly(bool readOnly)
        {
            g_readOnly = readOnly;
            if (g_readOnly)
            {
                textBox1.ReadOnly = g_readOnly;
            }
            else if (g_filename != null && g_enc != null)
            {
                textBox1.ReadOnly = false;
            }
            else
            {
                textBox1.ReadOnly = true;
            }
        }
        /// <summary>
        /// Returns the text box's effective state, which can be true while g_readOnly is false, for
        /// example after truncation or when no file name is set.
        /// </summary>
        public Boolean GetReadOnly()
        {
            return textBox1.ReadOnly;
        }
        public Boolean GetModified()
        {
            return textBox1.Modified;
        }

        public void	SetShowsLineNumber(bool linenumber)
        {
        }
        public void	SetShowsHRuler(bool hRuler)
        {
        }
        public void SetHighlighter(bool highlighter)
        {
        }
        public void SetDraws(bool eol, bool tab, bool space, bool fullWidthSpace)
        {
        }
        public Encoding	GetEncoding()
        {
            return g_enc;
        }
        /// <summary>
        /// A null encoding keeps the previous one, and read-only state is not recomputed.
        /// </summary>
        public void SetEncoding(Encoding encoding)
        {
            if (encoding != null) g_enc = encoding;
        }
        public string GetFileName()
        {
            return g_filename;
        }
        public void setFont(Color fgColor,Color bgColor, Font font)
        {
            textBox1.ForeColor = fgColor;
            textBox1.BackColor = bgColor;
            textBox1.Font = font;
        }
        /// <summary>
        /// Colors each match by selecting its range and setting the selection color. Painting is
        /// off during the loop, so the moving selection is not drawn. Modified is saved and
        /// restored so that coloring does not count as an edit. Offsets at or past the end of the
        /// text, as after truncation, are skipped.
        /// </summary>
        public void Highlight(List<KWICInfo> matchInfo, Color color)
        {
            bool modified = textBox1.Modified;
            BeginControlUpdate(textBox1);
            foreach (KWICInfo info in matchInfo)
            {
                if (textBox1.Text.Length <= info.Offset) continue;
                textBox1.SelectionStart = info.Offset;
                textBox1.SelectionLength = info.MatchString.Length;
                textBox1.SelectionColor = color;
            }
            EndControlUpdate(textBox1);
            textBox1.Modified = modified;
        }
		/// <summary>
		/// WM_SETREDRAW with wParam 0 stops the control painting; each call must be paired with
		/// EndControlUpdate, or the control stays frozen.
		/// </summary>
		public static void BeginControlUpdate(Control control)
		{
			SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW,
				IntPtr.Zero, IntPtr.Zero);
		}
		/// <summary>
		/// wParam 1 turns painting back on, and Invalidate then repaints the whole control once.
		/// </summary>
		public static void EndControlUpdate(Control control)
		{
			SendMessage(new HandleRef(control, control.Handle), WM_SETREDRAW,
				new IntPtr(1), IntPtr.Zero);
			control.Invalidate();
		}

		/// <summary>
		/// Prints without showing printDialog1, using whatever settings printDocument1 holds; the
		/// page setup dialog edits the same document.
		/// </summary>
		public void PrintDocument()
        {
            // A plain controller again: a print preview may have left its own behind, and Mono's
            // preview puts its own in place of a plain one but keeps a status-dialog one.
            printDocument1.PrintController = new StandardPrintController();
            printDocument1.Print();
        }
        /// <summary>
        /// The preview renders through printDocument1 as well, so BeginPrint resets the page offset
        /// for each run.
        /// </summary>
        public void PrintPreviewDialog()
        {
            printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// The value returned by Print is taken as the start of the next page. Example: with 5,000
        /// characters and 2,100 on the first page, checkPrint becomes 2,100 and another page
        /// follows, beginning at that offset.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            checkPrint = textBox1.Print(checkPrint, textBox1.TextLength, e);
            if (checkPrint < textBox1.TextLength)
            {
                e.HasMorePages = true;
            }
            else
            {
                e.HasMorePages = false;
            }
        }
        private void printDocument1_BeginPrint(object sender, PrintEventArgs e)
        {
            checkPrint = 0;
        }
        /// <summary>
        /// Uses the selected text as the first keyword unless it spans lines. The dialog is
        /// modeless and calls FindText for each search.
        /// </summary>
        public void OpenFindDialog()
        {
            string keyword = textBox1.SelectedText;
            if (keyword.IndexOf('\n') > -1) keyword = "";
            FindTextDialog dialog = new FindTextDialog(keyword,false);
            dialog.Owner = this;
            dialog.FindText += new FindTextDialog.FindDelegate(this.FindText);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Show();
        }
        /// <summary>
        /// No dialog opens while the text box is read-only.
        /// </summary>
        public void OpenReplaceDialog()
        {
            if (textBox1.ReadOnly) return;
            string keyword = textBox1.SelectedText;
            if (keyword.IndexOf('\n') > -1) keyword = "";
            FindReplaceDialog dialog = new FindReplaceDialog(keyword,false);
            dialog.Owner = this;
            dialog.FindText += new FindReplaceDialog.FindDelegate(this.FindText);
            dialog.ReplaceText += new FindReplaceDialog.ReplaceDelegate(this.ReplaceText);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Show();
        }
        /// <summary>
        /// Options are stored for DoFindNext. If no flags are set, the text box search ignores
        /// case, so MatchCase is added only when case matters.
        /// </summary>
        private void ReplaceText(string keyword, bool ignorecase, bool wholeword, string replace,bool allmatch,bool regex)
        {
            if (keyword == null) return;
            if (keyword.Length == 0) return;
            g_keyword = keyword;
            g_ignorecase = ignorecase;
            g_wholeword = wholeword;
            RichTextBoxFinds findop = (ignorecase ? 0 : RichTextBoxFinds.MatchCase);
            if (wholeword) findop |= RichTextBoxFinds.WholeWord;
            if (allmatch)
            {
                // pos moves past each replacement so that new text is never searched again.
                // Example: "aaa", keyword "a", replacement "bb": hits at 0, 2 and 4 give "bbbbbb",
                // then pos 6 ends the loop.
                for (int pos = 0; pos < textBox1.Text.Length; pos += replace.Length)
                {
                    pos = textBox1.Find(keyword, pos, findop);
                    if (pos < 0) break;
                    textBox1.Select(pos, keyword.Length);
                    textBox1.SelectedText = replace;
                }
            }
            else
            {
                // Replaces the first hit at or after the caret, then puts the caret after the new
                // text so the next call goes on from there.
                int pos = textBox1.SelectionStart;
                pos = textBox1.Find(keyword, pos, findop);
                if (pos >= 0)
                {
                    textBox1.Select(pos, keyword.Length);
                    textBox1.SelectedText = replace;
                    textBox1.SelectionStart = pos + replace.Length;
                }
            }
        }
        /// <summary>
        /// A forward search starts one character past the selection start, so repeating it finds
        /// the next hit and not the current one. A backward search with the selection start at 10
        /// searches characters 0 to 9 in reverse. On a miss, the selection stays as it was.
        /// </summary>
        private void FindText(string keyword,int direction,bool ignorecase,bool wholeword,bool regex)
        {
            if (keyword == null) return;
            if (keyword.Length == 0) return;
            g_keyword = keyword;
            g_ignorecase = ignorecase;
            g_wholeword = wholeword;
            int pos = textBox1.SelectionStart;
            RichTextBoxFinds findop = (ignorecase ? 0 : RichTextBoxFinds.MatchCase);
            if (wholeword) findop |= RichTextBoxFinds.WholeWord;
            if (direction < 0)
            {
                findop |= RichTextBoxFinds.Reverse;
                pos--;
                pos = textBox1.Find(keyword, 0, pos, findop);
            }
            else
            {
                pos++;
                pos = textBox1.Find(keyword, pos, findop);
            }
            if (pos >= 0)
            {
                textBox1.SelectionStart = pos;
            }
        }
        /// <summary>
        /// Like OpenFindDialog, but a selection that spans lines still seeds the dialog.
        /// </summary>
        public void DoFindText()
        {
            string text = "";
            if ( textBox1.SelectionLength > 0 ) text = textBox1.Text.Substring(textBox1.SelectionStart,textBox1.SelectionLength);
            FindTextDialog dialog = new FindTextDialog(text,false);
            dialog.Owner = this;
            dialog.FindText += new FindTextDialog.FindDelegate(this.FindText);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Show();
        }
        /// <summary>
        /// Repeats the last find or replace keyword, with its options, in the chosen direction.
        /// </summary>
        public void DoFindNext()
        {
            FindText(g_keyword, 1, g_ignorecase, g_wholeword, false);
        }
        public void DoFindPrevious()
        {
            FindText(g_keyword, -1, g_ignorecase,g_wholeword, false);
        }
        /// <summary>
        /// Unlike OpenReplaceDialog, this opens even when read-only; the context menu disables its
        /// Replace item in that case.
        /// </summary>
        public void DoReplace()
        {
            string text = "";
            if (textBox1.SelectionLength > 0) text = textBox1.Text.Substring(textBox1.SelectionStart, textBox1.SelectionLength); 
            FindReplaceDialog dialog = new FindReplaceDialog(text,false);
            dialog.Owner = this;
            dialog.FindText += new FindReplaceDialog.FindDelegate(this.FindText);
            dialog.ReplaceText += new FindReplaceDialog.ReplaceDelegate(this.ReplaceText);
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Show();
        }
        /// <summary>
        /// Selects the range and scrolls it into view.
        /// </summary>
        public void Selection(int pos,int len)
        {
            textBox1.SelectionStart = pos;
            textBox1.SelectionLength = len;
            textBox1.ScrollToCaret();
        }
        public int GetSelectionLength()
        {
            return textBox1.SelectionLength;
        }
        public void Copy()
        {
            textBox1.Copy();
        }
        public void Cut()
        {
            textBox1.Cut();
        }
        public void Paste()
        {
            textBox1.Paste();
        }
        public void SelectAll()
        {
            textBox1.SelectAll();
        }
        /// <summary>
        /// Menu states are worked out each time the menu opens. Select All is enabled only when
        /// nothing is selected, and Paste only when the clipboard holds text and the box is
        /// editable.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, System.ComponentModel.CancelEventArgs e)
        {
            copyToolStripMenuItem.Enabled = (textBox1.SelectionLength > 0);
            selectAllToolStripMenuItem.Enabled = !(textBox1.SelectionLength > 0);
            saveFileToolStripMenuItem.Enabled = (!textBox1.ReadOnly && textBox1.Modified == true);
            cutToolStripMenuItem.Enabled = (!textBox1.ReadOnly);
            replaceToolStripMenuItem.Enabled = (!textBox1.ReadOnly);
            var cb = Clipboard.GetDataObject();
            if (cb != null && cb.GetDataPresent(DataFormats.Text))
            {
                pasteToolStripMenuItem.Enabled = (!textBox1.ReadOnly);
            }
            else
            {
                pasteToolStripMenuItem.Enabled = false;
            }
        }
        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Copy();
        }
        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.SelectAll();
        }
        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Save();
        }
        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Cut();
        }
        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            textBox1.Paste();
        }
        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoReplace();
        }
        /// <summary>
        /// Ctrl+F opens the find dialog.
        /// </summary>
        private void textBox1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.F && e.Control)
            {
                DoFindText();
            }
        }
        private void findTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoFindText();
        }
        private void nextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoFindNext();
        }
        private void previousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DoFindPrevious();
        }

        /// <summary>
        /// Passes the text box's modified state on to subscribers.
        /// </summary>
        private void textBox1_ModifiedChanged(object sender, EventArgs e)
        {
            if (ModifiedChanged != null) ModifiedChanged(textBox1.Modified);
        }

        /// <summary>
        /// Offers to save unsaved edits to an editable file before the pane closes.
        /// </summary>
        private void TextPane_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (g_filename != null && !g_readOnly && textBox1.Modified)
            {
                SaveAs();
            }
        }

        /// <summary>
        /// Only the first dropped path is passed on; the rest are ignored, and nothing happens
        /// without a subscriber.
        /// </summary>
        private void TextPane_DragDrop(object sender, DragEventArgs e)
        {
            string[] str = (string[])e.Data.GetData(DataFormats.FileDrop);
            for (int i = 0; i < str.Length; i++)
            {
                string path = str[i];
                if (OpenFile == null) break;
                OpenFile(path);
                break;
            }
        }

        /// <summary>
        /// The copy effect is set only if every dropped path is an existing file, so a folder in
        /// the drop refuses it all and DragDrop is never raised.
        /// </summary>
        private void TextPane_DragEnter(object sender, DragEventArgs e)
        {
            if (!e.Data.GetDataPresent(DataFormats.FileDrop)) return;
            var files = (string[])e.Data.GetData(DataFormats.FileDrop);
            foreach (var file in files)
            {
                if (!System.IO.File.Exists(file)) return;
            }
            e.Effect = DragDropEffects.Copy;
        }
    }
}
