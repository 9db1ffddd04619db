/*
 * Shows a file's text in a dockable pane built on an Azuki editor control. The pane can optionally
 * edit and save the text, mark search hits, find and replace, and print. Write loads the text and
 * sets the read-only state, highlighter and wrap mode. SetReadOnly, Save, SaveAs and DoSave all
 * read the filename, encoding and read-only fields that Write fills in. The find and replace
 * dialogs call back into FindText and ReplaceText, which store the keyword, case flag and compiled
 * regex so DoFindNext and DoFindPrevious can repeat the last search later. Printing copies the
 * text into a buffer that the PrintPage handler consumes page by page, and the owner learns of
 * dirty-state changes and dropped files through two events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Text;
using System.Drawing;
using System.Drawing.Printing;
using WeifenLuo.WinFormsUI.Docking;
using Sgry.Azuki.Highlighter;
using Sgry.Azuki;
using Sgry.Azuki.WinForms;

namespace KWICFinder4
{
    /// <summary>
    /// A docked pane with no close button. The editor control is private, so the owner works with
    /// it through the public Set and Get methods and the two events.
    /// </summary>
    public class TextPane : DockContent
    {
        /// <summary>
        /// Path of the shown file. When it is null the editor stays read-only and Save does
        /// nothing.
        /// </summary>
        private string g_filename;
        /// <summary>
        /// Size cap in units of 1024 characters; it is compared with string length, not bytes. Zero
        /// or less means no cap, and 64 allows 65536 characters.
        /// </summary>
        private int g_maxText;
        /// <summary>
        /// Encoding used when the text is written back. When it is null, editing and saving are
        /// blocked.
        /// </summary>
        private Encoding g_enc = System.Text.Encoding.ASCII;
        private bool g_ignorecase = false;
        private bool g_wholeword = false;
        private bool g_regex = false;
        /// <summary>
        /// Compiled pattern from the last regex find or replace. It is null after a plain-text
        /// search, so the find methods fall back to g_keyword.
        /// </summary>
        private Regex g_rexpat;

        /// <summary>
        /// Snapshot of the text being printed and the index of the next character to print. The
        /// PrintPage handler advances the index across pages and resets it to 0 after the last
        /// page.
        /// </summary>
        private String printingText = "";
        private int printingPosition = 0;

        /// <summary>
        /// Last search term, reused when next or previous is chosen from the context menu without
        /// opening a dialog.
        /// </summary>
        private String g_keyword = "";
        /// <summary>
        /// Whether Write picks a syntax highlighter from the file extension. A change only takes
        /// effect on the next Write.
        /// </summary>
        private bool g_Highlighter = false;
        /// <summary>
        /// The owner's read-only choice. The editor can still be forced read-only when there is no
        /// file, no encoding, or the text reaches the size cap.
        /// </summary>
        private bool g_readOnly = true;

        private System.ComponentModel.IContainer components = null;
        private AzukiControl azukiControl1;
        private System.Drawing.Printing.PrintDocument printDocument1;
        private System.Windows.Forms.PrintPreviewDialog printPreviewDialog1;
        private System.Windows.Forms.ContextMenuStrip contextMenuStrip1;
        private System.Windows.Forms.ToolStripMenuItem cutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem copyToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem pasteToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem selectAllToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem findTextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem nextToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem previousToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem replaceToolStripMenuItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripMenuItem saveFileToolStripMenuItem;

        /// <summary>
        /// Raised with the document's dirty flag after each text change and after DoSave.
        /// </summary>
        public delegate void ModifiedChangedEventHandler(bool modified);
        public event ModifiedChangedEventHandler ModifiedChanged;

        /// <summary>
        /// Raised with the path of a file dropped on the pane.
        /// </summary>
        public delegate void OpenFileHandler(string path);
        public event OpenFileHandler OpenFile;
        /// <summary>
        /// Overrides several editor settings made in InitializeComponent. The result is a wrapped
        /// proportional view with line numbers and EOL and EOF marks, tabs and spaces not drawn,
        /// and the editor read-only. The print handler is attached here.
        /// </summary>
        public TextPane()
        {
            this.InitializeComponent();
            this.CloseButton = false;
            this.CloseButtonVisible = false;

            this.AllowDrop = true;

            this.azukiControl1.ShowsHScrollBar = true;
            this.azukiControl1.ShowsLineNumber = true;
            this.azukiControl1.ShowsDirtBar = true;
            this.azukiControl1.ShowsHRuler = false;
            this.azukiControl1.DrawsTab = false;
            this.azukiControl1.DrawsSpace = false;
            this.azukiControl1.DrawsEolCode = true;
            this.azukiControl1.DrawsFullWidthSpace = false;
            this.azukiControl1.DrawsEofMark = true;
            this.azukiControl1.HighlightsMatchedBracket = false;
            this.azukiControl1.ViewType = ViewType.WrappedProportional;
            // In wrapped view the wrap width follows the control's client width, and the Resize
            // handler keeps the two in step.
            this.azukiControl1.ViewWidth = this.azukiControl1.ClientSize.Width;
            this.azukiControl1.IsReadOnly = true;
            this.azukiControl1.BackColor = System.Drawing.Color.White;
            printDocument1.PrintPage += new PrintPageEventHandler(printDocument1_PrintPage);
            this.g_Highlighter = false;
        }

        /// <summary>
        /// Keeps the wrap width equal to the client width, so wrapped lines still fit the visible
        /// area after a resize.
        /// </summary>
        private void azukiControl1_Resize(object sender, EventArgs e)
        {
            this.azukiControl1.ViewWidth = this.azukiControl1.ClientSize.Width;
        }

        /// <summary>
        /// Adds the owner's handler rather than replacing one, so calling this twice subscribes it
        /// twice.
        /// </summary>
        public void SetModifiedChanged(ModifiedChangedEventHandler func)
        {
            ModifiedChanged += func;
        }

        public void SetOpenFile(OpenFileHandler func)
        {
            OpenFile += func;
        }

        /// <summary>
        /// Attaches the handler to the inner editor's PreviewKeyDown, so keys pressed inside the
        /// editor reach the owner.
        /// </summary>
        public void SetPreviewKeyDown(PreviewKeyDownEventHandler func)
        {
            this.azukiControl1.PreviewKeyDown += func;
        }

        /// <summary>
        /// Replaces the shown text and its file context. If the previous file is editable and has
        /// unsaved edits, the user is first offered Save As for it. Then the wrap mode, read-only
        /// state, text (cut to maxText * 1024 characters) and highlighter are set. Last, the dirty
        /// flag and undo history are cleared, so the loaded text counts as unmodified and the load
        /// cannot be undone.
        /// </summary>
        public void Write(string text, int maxText, bool wordwrap, string filename, Encoding enc, bool adjustLF = false)
        {
            // SaveAs builds its dialog from g_filename, so this check has to run before the new
            // filename is stored.
            if (this.g_filename != null && this.g_readOnly == false && this.azukiControl1.Document.IsDirty == true)
            {
                this.SaveAs();
            }

            this.g_filename = filename;
            this.g_enc = enc;
            this.g_maxText = maxText;

            // The wrapped view needs no horizontal scroll bar; the unwrapped view turns it back
            // on.
            if (wordwrap == true)
            {
                this.azukiControl1.ViewType = ViewType.WrappedProportional;
                this.azukiControl1.ViewWidth = this.azukiControl1.ClientSize.Width;
                this.azukiControl1.ShowsHScrollBar = false;
            }
            else
            {
                this.azukiControl1.ViewType = ViewType.Proportional;
                this.azukiControl1.ShowsHScrollBar = true;
            }
            // Starts read-only and unlocks only when the owner allows editing and there is both a
            // file and an encoding to save with.
            this.azukiControl1.IsReadOnly = true;
            if (this.g_readOnly == false && this.g_filename != null && enc != null)
            {
                this.azukiControl1.IsReadOnly = false;
            }
            if (text == null)
            {
                this.azukiControl1.Text = "";
            }
            else
            {
                if (maxText > 0)
                {
                    // Truncated text is locked against editing. With maxText 10, a 15000-character
                    // text shows its first 10240 characters, read-only.
                    if (text.Length > maxText * 1024)
                    {
                        this.azukiControl1.Text = text.Substring(0, maxText * 1024);
                        this.azukiControl1.IsReadOnly = true;
                    }
                    else
                    {
                        this.azukiControl1.Text = text;
                    }
                }
                else
                {
                    this.azukiControl1.Text = text;
                }
            }

            if (this.g_Highlighter == true && filename != null)
            {
                // The name is lowercased first, so case does not matter. The prefix tests cover
                // variants such as .htm and .html, and unknown extensions get no highlighter.
                String ext = Path.GetExtension(filename.ToLower());
                if (ext == ".xml" || ext.StartsWith(".htm") || ext.StartsWith(".xhtm") || ext.StartsWith(".phtm") || ext == ".php" || ext == ".css")
                {
                    this.azukiControl1.Highlighter = Highlighters.Xml;
                }
                else if (ext == ".js")
                {
                    this.azukiControl1.Highlighter = Highlighters.JavaScript;
                }
                else if (ext == ".cpp" || ext == ".h" || ext == ".c")
                {
                    this.azukiControl1.Highlighter = Highlighters.Cpp;
                }
                else if (ext == ".cs")
                {
                    this.azukiControl1.Highlighter = Highlighters.CSharp;
                }
                else if (ext == ".java")
                {
                    this.azukiControl1.Highlighter = Highlighters.Java;
                }
                else if (ext == ".tex" || ext == ".latex")
                {
                    this.azukiControl1.Highlighter = Highlighters.Latex;
                }
                else if (ext == ".ruby" || ext == ".rb")
                {
                    this.azukiControl1.Highlighter = Highlighters.Ruby;
                }
                else if (ext == ".bat")
                {
                    this.azukiControl1.Highlighter = Highlighters.BatchFile;
                }
                else if (ext == ".ini")
                {
                    this.azukiControl1.Highlighter = Highlighters.Ini;
                }
                else if (ext == ".py")
                {
                    this.azukiControl1.Highlighter = Highlighters.Python;
                }
                else
                {
                    this.azukiControl1.Highlighter = null;
                }
            }
            else
            {
                this.azukiControl1.Highlighter = null;
            }
            // Reset after loading, so the new text counts as unmodified and undo cannot step back
            // into the previous file.
            this.azukiControl1.Document.IsDirty = false;
            this.azukiControl1.ClearHistory();
        }

        /// <summary>
        /// Asks for a target path, starting from the current file's name and folder. On OK it
        /// switches g_filename to the chosen path and writes there; Cancel changes nothing.
        /// g_filename must be non-null, because FileInfo is built from it.
        /// </summary>
        public void SaveAs()
        {
            FileInfo fi = new FileInfo(this.g_filename);
            SaveFileDialog dlg = new SaveFileDialog();
            dlg.FileName = fi.Name;
            dlg.InitialDirectory = fi.DirectoryName;
            dlg.Filter = "All(*.*)|*.*";
            dlg.Title = Properties.Resources.SaveAs;
            dlg.RestoreDirectory = true;
            dlg.OverwritePrompt = true;
            dlg.CheckPathExists = true;

            if (dlg.ShowDialog() == DialogResult.OK)
            {
                this.g_filename = dlg.FileName;
                this.DoSave();
            }
        }

        /// <summary>
        /// Writes only when there is an encoding and a filename, editing is allowed and there are
        /// unsaved changes. If the file no longer exists on disk, it goes through SaveAs instead.
        /// </summary>
        public void Save()
        {
            if (this.g_enc != null && this.g_filename != null && this.g_readOnly == false && this.azukiControl1.Document.IsDirty == true)
            {
                if (File.Exists(this.g_filename) == false)
                {
                    this.SaveAs();
                    return;
                }
                this.DoSave();
            }
        }

        /// <summary>
        /// Overwrites the file with the editor text in g_enc, adds the path to the recent-files
        /// list, then clears the dirty flag and notifies the owner. The flag is cleared and the
        /// event raised even when the guard skips the write.
        /// </summary>
        private void DoSave()
        {
            if (this.g_enc != null && this.g_filename != null && this.g_readOnly == false && this.azukiControl1.Document.IsDirty == true)
            {
                // The StreamWriter constructor without an encoding writes UTF-8 with no byte order
                // mark, whereas passing Encoding.UTF8 would write one. The comparison is by
                // reference, so it matches only the Encoding.UTF8 instance.
                if (this.g_enc == System.Text.Encoding.UTF8)
                {
                    using (StreamWriter sw = new StreamWriter(this.g_filename, false))
                    {
                        sw.Write(this.azukiControl1.Text);
                    }

                }
                else
                {
                    using (StreamWriter sw = new StreamWriter(this.g_filename, false, this.g_enc))
                    {
                        sw.Write(this.azukiControl1.Text);
                    }
                }

                Form1.GetMruManager().AddRecentFile(this.g_filename);
            }
            this.azukiControl1.Document.IsDirty = false;
            if (this.ModifiedChanged != null)
            {
                this.ModifiedChanged(this.azukiControl1.Document.IsDirty);
            }

        }
        /// <summary>
        /// Stores the owner's choice and works out the editor's actual state. Read-only is applied
        /// at once. Writable is granted only if the text is under the cap and there is a filename
        /// and an encoding. With g_maxText 10, a 10240-character document stays read-only.
        /// </summary>
        public void SetReadOnly(bool readOnly)
        {
            this.g_readOnly = readOnly;
            if (this.g_readOnly == true)
            {
                this.azukiControl1.IsReadOnly = this.g_readOnly;
                return;
            }
            if (this.g_maxText > 0 && this.azukiControl1.Document.Length >= this.g_maxText * 1024)
            {
                this.azukiControl1.IsReadOnly = true;
                return;
            }
            if (this.g_filename != null && this.g_enc != null)
            {
                this.azukiControl1.IsReadOnly = false;
            }
            else
            {
                this.azukiControl1.IsReadOnly = true;
            }
        }

        /// <summary>
        /// Returns the editor's effective state, which can differ from the value last passed to
        /// SetReadOnly.
        /// </summary>
        public bool GetReadOnly()
        {
            return this.azukiControl1.IsReadOnly;
        }

        public bool GetModified()
        {
            return this.azukiControl1.Document.IsDirty;
        }

        public void SetShowsLineNumber(Boolean linenumber)
        {
            this.azukiControl1.ShowsLineNumber = linenumber;
        }

        public void SetShowsHRuler(Boolean hRuler)
        {
            this.azukiControl1.ShowsHRuler = hRuler;
        }

        /// <summary>
        /// Only stores the flag; the highlighter is chosen on the next Write.
        /// </summary>
        public void SetHighlighter(bool highlighter)
        {
            this.g_Highlighter = highlighter;
        }

        public void SetDraws(bool eol, bool tab, bool space, bool fullWidthSpace)
        {
            this.azukiControl1.DrawsEolCode = eol;
            this.azukiControl1.DrawsTab = tab;
            this.azukiControl1.DrawsSpace = space;
            this.azukiControl1.DrawsFullWidthSpace = fullWidthSpace;
        }

        public Encoding GetEncoding()
        {
            return this.g_enc;
        }

        /// <summary>
        /// A null argument is ignored, so the current encoding is kept.
        /// </summary>
        public void SetEncoding(Encoding encoding)
        {
            if (encoding != null)
            {
                this.g_enc = encoding;
            }
        }

        public string GetFileName()
        {
            return this.g_filename;
        }

        /// <summary>
        /// Sets the editor's text and background colors and font; printing also uses this font for
        /// measuring and drawing.
        /// </summary>
        public void setFont(Color fgColor, Color bgColor, Font font)
        {
            this.azukiControl1.BackColor = bgColor;
            this.azukiControl1.ForeColor = fgColor;
            this.azukiControl1.Font = font;
        }

        /// <summary>
        /// Marks each hit in matchInfo in the given color. With a syntax highlighter active, hits
        /// get a dashed underline registered as marking 0. Without one, each hit character gets
        /// class Keyword3, whose color is set to the given color.
        /// </summary>
        public void Highlight(List<KWICInfo> matchInfo, Color color)
        {
            // The dirty flag is saved here and restored at the end, so adding marks leaves it as
            // it was.
            Boolean IsDirty = this.azukiControl1.Document.IsDirty;
            if(this.azukiControl1.Highlighter != null)
            {
                Marking.Register(new MarkingInfo(0, "mark"));
                TextDecoration decoration
                    = new UnderlineTextDecoration(LineStyle.Dashed, color);
                this.azukiControl1.ColorScheme.SetMarkingDecoration(0, decoration);
            }
            else
            {
                this.azukiControl1.ColorScheme.SetColor(CharClass.Keyword3, color, Color.Transparent);
            }

            foreach (KWICInfo info in matchInfo)
            {
                // A hit that starts past the document is skipped, and one cut off at maxText is
                // marked up to the document's end.
                if (this.azukiControl1.Document.Length > info.Offset)
                {
                    // A hit at offset 100 with length 8 in a 104-character document is marked from
                    // 100 to 104.
                    int end = Math.Min(info.Offset + info.MatchString.Length, this.azukiControl1.Document.Length);
                    if (this.azukiControl1.Highlighter != null)
                    {
                        this.azukiControl1.Document.Mark(info.Offset, end, 0);
                    }
                    else
                    {
                        for (int i = info.Offset; i < end; i++)
                        {
                            this.azukiControl1.Document.SetCharClass(i, CharClass.Keyword3);
                        }
                    }
                }
            }
            this.azukiControl1.Document.IsDirty = IsDirty;
        }

        /// <summary>
        /// Copies the current text and starts from its first character, so each print run begins at
        /// the top.
        /// </summary>
        public void PrintDocument()
        {
            this.printingText = this.azukiControl1.Text;
            this.printingPosition = 0;
            // A plain controller again: a print preview may have left its own behind, and Mono's
            // preview puts its own in place of a plain one but keeps a status-dialog one.
            printDocument1.PrintController = new StandardPrintController();
            printDocument1.Print();
        }

        /// <summary>
        /// Resets the same buffer as PrintDocument. The preview renders through the same PrintPage
        /// handler, because the dialog's Document is printDocument1.
        /// </summary>
        public void PrintPreviewDialog()
        {
            this.printingText = this.azukiControl1.Text;
            this.printingPosition = 0;
            this.printPreviewDialog1.ShowDialog();
        }

        /// <summary>
        /// Lays out one page. It collects characters into a line until a newline, the end of the
        /// text, or a measured width beyond the margin width. Each line is drawn and y moves down
        /// by the font height while another line fits above the bottom margin. HasMorePages tells
        /// the framework whether to call again for another page.
        /// </summary>
        private void printDocument1_PrintPage(object sender, PrintPageEventArgs e)
        {
            int x = e.MarginBounds.Left;
            int y = e.MarginBounds.Top;
            // A line is started only if a full font height still fits above the bottom margin and
            // text remains.
            while (e.MarginBounds.Bottom > y + this.azukiControl1.Font.Height && this.printingPosition < this.printingText.Length)
            {
                string a = "";
                while (true)
                {
                    // A newline ends the line and is stepped over without being drawn. At the end
                    // of the text the index moves past the last character, and the check below
                    // treats that as done.
                    if (this.printingPosition >= this.printingText.Length || this.printingText[this.printingPosition] == '\n')
                    {
                        this.printingPosition++;
                        break;
                    }
                    a += this.printingText[this.printingPosition].ToString();

                    // When the line gets too wide, the last character is dropped and the index is
                    // not advanced, so that character starts the next line. If "abcd" overflows,
                    // "abc" is drawn and "d" begins the next line.
                    if (e.Graphics.MeasureString(a, this.azukiControl1.Font).Width > e.MarginBounds.Width)
                    {
                        a = a.Substring(0, a.Length - 1);
                        break;
                    }
                    this.printingPosition++;
                }
                e.Graphics.DrawString(a, this.azukiControl1.Font, System.Drawing.Brushes.Black, x, y);
                y += (int)(this.azukiControl1.Font.GetHeight(e.Graphics));
            }
            // Resetting to 0 lets the same buffer be rendered again from the start.
            if (this.printingPosition >= this.printingText.Length)
            {
                e.HasMorePages = false;
                this.printingPosition = 0;
            }
            else
            {
                e.HasMorePages = true;
            }
        }

        /// <summary>
        /// Opens a modeless find dialog filled with the selected text, or empty if the selection
        /// crosses a line break. The dialog's FindText event calls this pane's FindText.
        /// </summary>
        public void OpenFindDialog()
        {
            String word = "";

            int begin, end;
            this.azukiControl1.Document.GetSelection(out begin, out end);
            if ((end - begin) > 0)
            {
                word = this.azukiControl1.Document.GetTextInRange(begin, end);
                if (word.IndexOf('\n') > -1)
                {
                    word = "";
                }
            }
            FindTextDialog dialog = new FindTextDialog(word, true);
            dialog.Owner = this;
            dialog.FindText += FindText;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Show();
        }

        /// <summary>
        /// Fills in the search text the same way as OpenFindDialog, but does nothing on a read-only
        /// editor and connects both the find and replace callbacks.
        /// </summary>
        public void OpenReplaceDialog()
        {
            if (this.azukiControl1.IsReadOnly == true)
            {
                return;
            }

            String word = "";

            int begin, end;
            this.azukiControl1.Document.GetSelection(out begin, out end);
            if ((end - begin) > 0)
            {
                word = this.azukiControl1.Document.GetTextInRange(begin, end);
                if (word.IndexOf('\n') > -1)
                {
                    word = "";
                }
            }
            FindReplaceDialog dialog = new FindReplaceDialog(word, true);
            dialog.Owner = this;
            dialog.FindText += this.FindText;
            dialog.ReplaceText += this.ReplaceText;
            dialog.StartPosition = FormStartPosition.CenterParent;
            dialog.Show();
        }

        /// <summary>
        /// Replaces either one hit, starting at the selection or caret, or all hits in the
        /// selection (the whole text when nothing is selected). It also stores the search settings,
        /// so later find-next calls reuse them. Errors such as an invalid pattern are shown through
        /// FileUtil.ShowError instead of being thrown.
        /// </summary>
        private void ReplaceText(string keyword, bool ignorecase, bool wholeword, string replace, bool allmatch, bool regex)
        {
            if (this.azukiControl1.IsReadOnly == true)
            {
                return;
            }

            if (keyword == null)
            {
                return;
            }
            if (keyword.Length == 0)
            {
                return;
            }

            try
            {
                this.g_keyword = keyword;
                this.g_ignorecase = ignorecase;
                this.g_wholeword = wholeword;
                this.g_regex = regex;

                // Multiline makes ^ and $ match at the start and end of each line, not only of the
                // whole text.
                RegexOptions reOptions = RegexOptions.Multiline;
                if (regex == true)
                {
                    if (ignorecase == true)
                    {
                        reOptions |= RegexOptions.IgnoreCase;
                    }
                    this.g_rexpat = new Regex(keyword, reOptions);
                }
                else
                {
                    this.g_rexpat = null;
                }

                if (allmatch == true)
                {
                    int begin = -1;
                    int end = -1;

                    this.azukiControl1.Document.GetSelection(out begin, out end);
                    if (regex == true)
                    {
                        // Regex replace-all rewrites only the selected span and splices it back
                        // between the untouched text before and after it.
                        if (begin != end)
                        {
                            string text2 = this.azukiControl1.Text.Substring(begin, end - begin);
                            text2 = System.Text.RegularExpressions.Regex.Replace(text2, keyword, replace, reOptions);
                            this.azukiControl1.Text = this.azukiControl1.Text.Substring(0, begin) + text2 + this.azukiControl1.Text.Substring(end);
                        }
                        else
                        {
                            string text2 = this.azukiControl1.Text;
                            text2 = System.Text.RegularExpressions.Regex.Replace(text2, keyword, replace, reOptions);
                            this.azukiControl1.Text = text2;
                        }
                    }
                    else
                    {
                        // Plain replace-all walks forward from the start of the range, and end2
                        // shifts by each replacement's length change so the range still ends at
                        // the same text. With a range of 0 to 20, replacing a 3-character hit at 5
                        // with 5 characters moves the next search to 10 and the end to 22.
                        int begin2 = 0;
                        int end2 = this.azukiControl1.Text.Length;
                        if (begin != end)
                        {
                            begin2 = begin;
                            end2 = end;
                        }
                        while (begin2 < end2)
                        {
                            // The last argument of FindNext means match case, hence the negation
                            // of g_ignorecase.
                            SearchResult ret = this.azukiControl1.Document.FindNext(keyword, begin2, (g_ignorecase == false));
                            // An empty hit, or one that ends past the range, stops the loop.
                            if (ret != null && ret.Begin != ret.End && ret.End <= end2)
                            {
                                this.Selection(ret.Begin, ret.End - ret.Begin);
                                this.azukiControl1.Document.Replace(replace, ret.Begin, ret.End);
                                this.azukiControl1.ScrollToCaret();
                                // The search resumes after the inserted text, so a replacement
                                // that contains the keyword is not matched again.
                                begin2 = ret.Begin + replace.Length;
                                end2 = end2 + (replace.Length - (ret.End - ret.Begin));
                            }
                            else
                            {
                                break;
                            }
                        }
                    }
                }
                else
                {
                    int begin = -1;
                    int end = -1;
                    this.azukiControl1.Document.GetSelection(out begin, out end);

                    // With a selection, the search starts at its beginning, so a hit already
                    // selected by a find is the one replaced.
                    int index = 0;
                    if (begin == end)
                    {
                        index = this.azukiControl1.Document.CaretIndex;
                    }
                    else
                    {
                        index = begin;
                    }

                    if (this.g_regex == true && this.g_rexpat != null)
                    {
                        SearchResult ret = this.azukiControl1.Document.FindNext(this.g_rexpat, index);
                        if (ret != null && ret.Begin != ret.End)
                        {
                            // The hit was found with g_rexpat. Running Regex.Replace on just the
                            // hit text expands group references such as $1 in the replacement.
                            string replacement = System.Text.RegularExpressions.Regex.Replace(this.azukiControl1.Text.Substring(ret.Begin, ret.End - ret.Begin), keyword, replace, reOptions);
                            this.Selection(ret.Begin, ret.End - ret.Begin);
                            this.azukiControl1.Document.Replace(replacement, ret.Begin, ret.End);
                            this.azukiControl1.ScrollToCaret();
                        }
                    }
                    else
                    {
                        SearchResult ret = this.azukiControl1.Document.FindNext(keyword, index, (this.g_ignorecase == false));
                        if (ret != null && ret.Begin != ret.End)
                        {
                            this.Selection(ret.Begin, ret.End - ret.Begin);
                            this.azukiControl1.Document.Replace(replace, ret.Begin, ret.End);
                            this.azukiControl1.ScrollToCaret();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                FileUtil.ShowError(ex);
            }
        }

        /// <summary>
        /// Callback from the find dialogs. It stores the keyword, case and regex settings, builds
        /// the regex if needed, and runs one search: forward when direction is positive, backward
        /// otherwise.
        /// </summary>
        private void FindText(string keyword, int direction, bool ignorecase, bool wholeword, bool regex)
        {
            if (keyword == null)
            {
                return;
            }
            if (keyword.Length == 0)
            {
                return;
            }

            try
            {
                this.g_keyword = keyword;
                this.g_ignorecase = ignorecase;
                this.g_wholeword = wholeword;
                this.g_regex = regex;

                if (regex == true)
                {
                    RegexOptions reOptions = RegexOptions.Multiline;
                    if (ignorecase == true)
                    {
                        reOptions |= RegexOptions.IgnoreCase;
                    }
                    if (direction < 0)
                    {
                        // A backward regex search is compiled right to left, so matches are found
                        // going back from the start index.
                        reOptions |= RegexOptions.RightToLeft;
                    }
                    // A pattern ending in an unescaped $ is rewritten to allow carriage returns
                    // before the line end, because with Multiline $ matches only before a newline.
                    // The pattern "abc$" becomes "abc\r*$", which also matches "abc" at the end of
                    // a CRLF line.
                    if(keyword.EndsWith("$") == true && keyword.EndsWith("\\$") == false && keyword.EndsWith("\\r$") == false)
                    {
                        keyword = keyword.Substring(0, keyword.Length - 1) + "\\r*$";
                    }
                    this.g_rexpat = new Regex(keyword, reOptions);

                }
                else
                {
                    this.g_rexpat = null;
                }

                if (direction > 0)
                {
                    this.DoFindNext();
                }
                else
                {
                    this.DoFindPrevious();
                }
            }
            catch (Exception ex)
            {
                FileUtil.ShowError(ex);
            }
        }

        /// <summary>
        /// Repeats the stored search forward from the caret and selects the hit. Selection sets the
        /// range from the hit's start to its end, so the next call starts after the hit. Any
        /// exception is ignored and leaves the selection as it was.
        /// </summary>
        public void DoFindNext()
        {
            try
            {
                int index = this.azukiControl1.Document.CaretIndex;
                SearchResult ret;

                if (this.g_regex == true && this.g_rexpat != null)
                {
                    ret = this.azukiControl1.Document.FindNext(this.g_rexpat, index);
                }
                else
                {
                    ret = this.azukiControl1.Document.FindNext(this.g_keyword, index, (this.g_ignorecase == false));
                }

                if (ret != null && ret.Begin != ret.End)
                {
                    this.Selection(ret.Begin, ret.End - ret.Begin);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// Repeats the stored search backward, starting one character before the selection start
        /// (or the caret), so the current hit is skipped. At the very start of the text there is
        /// nothing before it, so the method returns.
        /// </summary>
        public void DoFindPrevious()
        {
            try
            {
                int begin = -1;
                int end = -1;
                this.azukiControl1.Document.GetSelection(out begin, out end);

                int index = 0;
                if (begin == end)
                {
                    index = this.azukiControl1.Document.CaretIndex;
                }
                else
                {
                    index = begin;
                }
                // With text selected from 10 to 15, the backward search starts at index 9.
                --index;
                if (index < 0)
                {
                    return;
                }

                SearchResult ret;

                if (this.g_regex == true && this.g_rexpat != null)
                {
                    ret = this.azukiControl1.Document.FindPrev(this.g_rexpat, index);
                }
                else
                {
                    ret = this.azukiControl1.Document.FindPrev(this.g_keyword, index, (this.g_ignorecase == false));

                }

                if (ret != null && ret.Begin != ret.End)
                {
                    this.Selection(ret.Begin, ret.End - ret.Begin);
                }
            }
            catch (Exception ex)
            {
            }
        }

        /// <summary>
        /// The selection is applied only when pos + len is not past the document length. Otherwise
        /// nothing happens.
        /// </summary>
        public void Selection(int pos, int len)
        {
            if (this.azukiControl1.Document.Length >= pos + len)
            {
                this.azukiControl1.SetSelection(pos, pos + len);
                this.azukiControl1.ScrollToCaret();
            }
        }

        /// <summary>
        /// Selection length in characters; it is 0 when nothing is selected.
        /// </summary>
        public int GetSelectionLength()
        {
            int begin = -1;
            int end = -1;
            this.azukiControl1.Document.GetSelection(out begin, out end);
            return end - begin;
        }

        public void Copy()
        {
            this.azukiControl1.Copy();
        }

        public void Cut()
        {
            this.azukiControl1.Cut();
        }

        public void Paste()
        {
            this.azukiControl1.Paste();
        }

        public void SelectAll()
        {
            this.azukiControl1.SelectAll();
        }

        /// <summary>
        /// Recomputed each time the menu opens. Copy needs something to copy, and save needs an
        /// editable, dirty document. Cut, replace and paste need an editable editor, and paste also
        /// needs text on the clipboard.
        /// </summary>
        private void contextMenuStrip1_Opening(object sender, CancelEventArgs e)
        {
            this.copyToolStripMenuItem.Enabled = this.azukiControl1.CanCopy;

            this.saveFileToolStripMenuItem.Enabled = (this.azukiControl1.IsReadOnly == false && this.azukiControl1.Document.IsDirty == true);

            this.cutToolStripMenuItem.Enabled = (this.azukiControl1.IsReadOnly == false);

            this.replaceToolStripMenuItem.Enabled = (this.azukiControl1.IsReadOnly == false);

            IDataObject clipData = Clipboard.GetDataObject();
            if (clipData != null)
            {
                if (clipData.GetDataPresent(DataFormats.Text))
                {
                    this.pasteToolStripMenuItem.Enabled = (this.azukiControl1.IsReadOnly == false);
                }
                else
                {
                    this.pasteToolStripMenuItem.Enabled = false;
                }
            }
            else
            {
                this.pasteToolStripMenuItem.Enabled = false;
            }
        }

        private void cutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Cut();
        }

        private void copyToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Copy();
        }

        private void pasteToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Paste();
        }

        private void selectAllToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.SelectAll();
        }

        private void findTextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenFindDialog();
        }

        private void nextToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DoFindNext();
        }

        private void previousToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.DoFindPrevious();
        }

        private void replaceToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.OpenReplaceDialog();
        }

        private void saveFileToolStripMenuItem_Click(object sender, EventArgs e)
        {
            this.Save();
        }

        /// <summary>
        /// Passes the current dirty flag to the owner on each text change.
        /// </summary>
        private void azukiControl1_TextChanged(object sender, EventArgs e)
        {
            if (this.ModifiedChanged != null)
            {
                this.ModifiedChanged(this.azukiControl1.Document.IsDirty);
            }

        }

        /// <summary>
        /// Accepts a drag only when every dragged item is an existing file. A folder or missing
        /// path returns early and leaves the effect at its default, so the drop is refused.
        /// </summary>
        private void TextPane_DragEnter(object sender, DragEventArgs e)
        {
            if (e.Data.GetDataPresent(DataFormats.FileDrop))
            {
                string[] paths = (string[])(e.Data.GetData(DataFormats.FileDrop));
                foreach (string path in paths)
                {
                    if (File.Exists(path) == false)
                    {
                        return;
                    }
                }

                // ファイルのときはCopyを許可する
                e.Effect = DragDropEffects.Copy;
                return;
            }
        }

        /// <summary>
        /// Only the first dropped path is passed to OpenFile, because the return inside the loop
        /// ends it after one item.
        /// </summary>
        private void TextPane_DragDrop(object sender, DragEventArgs e)
        {
            string[] paths = (string[])(e.Data.GetData(DataFormats.FileDrop));
            foreach (string path in paths)
            {
                if (this.OpenFile != null)
                {
                    this.OpenFile(path);
                }
                return;
            }
        }

        /// <summary>
        /// Disposing the components container also disposes the context menu, which was created
        /// with it.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the editor, the context menu items and the printing objects, loads their texts
        /// and layout from resources, and connects the menu, text-change, resize and drag handlers.
        /// The constructor then overrides several of these editor settings.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TextPane));
            Sgry.Azuki.FontInfo fontInfo1 = new Sgry.Azuki.FontInfo();
            this.azukiControl1 = new Sgry.Azuki.WinForms.AzukiControl();
            this.contextMenuStrip1 = new System.Windows.Forms.ContextMenuStrip(this.components);
            this.cutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.copyToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.pasteToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.selectAllToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.findTextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.nextToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.previousToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.replaceToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.saveFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.printDocument1 = new System.Drawing.Printing.PrintDocument();
            this.printPreviewDialog1 = new System.Windows.Forms.PrintPreviewDialog();
            this.contextMenuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // azukiControl1
            // 
            resources.ApplyResources(this.azukiControl1, "azukiControl1");
            this.azukiControl1.BackColor = System.Drawing.Color.White;
            this.azukiControl1.ContextMenuStrip = this.contextMenuStrip1;
            this.azukiControl1.Cursor = System.Windows.Forms.Cursors.IBeam;
            this.azukiControl1.DrawingOption = ((Sgry.Azuki.DrawingOption)((((((Sgry.Azuki.DrawingOption.DrawsFullWidthSpace
            | Sgry.Azuki.DrawingOption.DrawsTab)
            | Sgry.Azuki.DrawingOption.DrawsEol)
            | Sgry.Azuki.DrawingOption.HighlightCurrentLine)
            | Sgry.Azuki.DrawingOption.ShowsLineNumber)
            | Sgry.Azuki.DrawingOption.HighlightsMatchedBracket)
            | Sgry.Azuki.DrawingOption.DrawsEof));
            this.azukiControl1.FirstVisibleLine = 0;
            fontInfo1.Name = "MS UI Gothic";
            fontInfo1.Size = 9;
            fontInfo1.Style = System.Drawing.FontStyle.Regular;
            this.azukiControl1.FontInfo = fontInfo1;
            this.azukiControl1.ForeColor = System.Drawing.Color.Black;
            this.azukiControl1.Name = "azukiControl1";
            this.azukiControl1.ScrollPos = new System.Drawing.Point(0, 0);
            this.azukiControl1.ViewWidth = 4129;
            this.azukiControl1.TextChanged += new System.EventHandler(this.azukiControl1_TextChanged);
            this.azukiControl1.Resize += new System.EventHandler(this.azukiControl1_Resize);
            // 
            // contextMenuStrip1
            // 
            resources.ApplyResources(this.contextMenuStrip1, "contextMenuStrip1");
            this.contextMenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.cutToolStripMenuItem,
            this.copyToolStripMenuItem,
            this.pasteToolStripMenuItem,
            this.selectAllToolStripMenuItem,
            this.toolStripSeparator2,
            this.findTextToolStripMenuItem,
            this.nextToolStripMenuItem,
            this.previousToolStripMenuItem,
            this.replaceToolStripMenuItem,
            this.toolStripSeparator1,
            this.saveFileToolStripMenuItem});
            this.contextMenuStrip1.Name = "contextMenuStrip1";
            this.contextMenuStrip1.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuStrip1_Opening);
            // 
            // cutToolStripMenuItem
            // 
            resources.ApplyResources(this.cutToolStripMenuItem, "cutToolStripMenuItem");
            this.cutToolStripMenuItem.Name = "cutToolStripMenuItem";
            this.cutToolStripMenuItem.Click += new System.EventHandler(this.cutToolStripMenuItem_Click);
            // 
            // copyToolStripMenuItem
            // 
            resources.ApplyResources(this.copyToolStripMenuItem, "copyToolStripMenuItem");
            this.copyToolStripMenuItem.Name = "copyToolStripMenuItem";
            this.copyToolStripMenuItem.Click += new System.EventHandler(this.copyToolStripMenuItem_Click);
            // 
            // pasteToolStripMenuItem
            // 
            resources.ApplyResources(this.pasteToolStripMenuItem, "pasteToolStripMenuItem");
            this.pasteToolStripMenuItem.Name = "pasteToolStripMenuItem";
            this.pasteToolStripMenuItem.Click += new System.EventHandler(this.pasteToolStripMenuItem_Click);
            // 
            // selectAllToolStripMenuItem
            // 
            resources.ApplyResources(this.selectAllToolStripMenuItem, "selectAllToolStripMenuItem");
            this.selectAllToolStripMenuItem.Name = "selectAllToolStripMenuItem";
            this.selectAllToolStripMenuItem.Click += new System.EventHandler(this.selectAllToolStripMenuItem_Click);
            // 
            // toolStripSeparator2
            // 
            resources.ApplyResources(this.toolStripSeparator2, "toolStripSeparator2");
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            // 
            // findTextToolStripMenuItem
            // 
            resources.ApplyResources(this.findTextToolStripMenuItem, "findTextToolStripMenuItem");
            this.findTextToolStripMenuItem.Name = "findTextToolStripMenuItem";
            this.findTextToolStripMenuItem.Click += new System.EventHandler(this.findTextToolStripMenuItem_Click);
            // 
            // nextToolStripMenuItem
            // 
            resources.ApplyResources(this.nextToolStripMenuItem, "nextToolStripMenuItem");
            this.nextToolStripMenuItem.Name = "nextToolStripMenuItem";
            this.nextToolStripMenuItem.Click += new System.EventHandler(this.nextToolStripMenuItem_Click);
            // 
            // previousToolStripMenuItem
            // 
            resources.ApplyResources(this.previousToolStripMenuItem, "previousToolStripMenuItem");
            this.previousToolStripMenuItem.Name = "previousToolStripMenuItem";
            this.previousToolStripMenuItem.Click += new System.EventHandler(this.previousToolStripMenuItem_Click);
            // 
            // replaceToolStripMenuItem
            // 
            resources.ApplyResources(this.replaceToolStripMenuItem, "replaceToolStripMenuItem");
            this.replaceToolStripMenuItem.Name = "replaceToolStripMenuItem";
            this.replaceToolStripMenuItem.Click += new System.EventHandler(this.replaceToolStripMenuItem_Click);
            // 
            // toolStripSeparator1
            // 
            resources.ApplyResources(this.toolStripSeparator1, "toolStripSeparator1");
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            // 
            // saveFileToolStripMenuItem
            // 
            resources.ApplyResources(this.saveFileToolStripMenuItem, "saveFileToolStripMenuItem");
            this.saveFileToolStripMenuItem.Name = "saveFileToolStripMenuItem";
            this.saveFileToolStripMenuItem.Click += new System.EventHandler(this.saveFileToolStripMenuItem_Click);
            // 
            // printPreviewDialog1
            // 
            resources.ApplyResources(this.printPreviewDialog1, "printPreviewDialog1");
            this.printPreviewDialog1.Document = this.printDocument1;
            this.printPreviewDialog1.Name = "printPreviewDialog1";
            // 
            // TextPane
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.azukiControl1);
            this.Name = "TextPane";
            this.DragDrop += new System.Windows.Forms.DragEventHandler(this.TextPane_DragDrop);
            this.DragEnter += new System.Windows.Forms.DragEventHandler(this.TextPane_DragEnter);
            this.contextMenuStrip1.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
