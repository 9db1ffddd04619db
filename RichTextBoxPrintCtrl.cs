using System;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// The rich text box of RichTextPane, which prints its text page by page. Like the Windows
    /// rich edit control that RichTextPane was written for, it holds every line break as a bare
    /// "\n" (so a " \r\n" from adjustLF keeps the two characters of the file's "\r\n" and the file's
    /// offsets still hold), selects what Find finds and saves plain text with "\r\n" line breaks.
    /// </summary>
    public class RichTextBoxPrintCtrl : RichTextBox
    {
        // The ANSI code page of the Japanese Windows the program is written for.
        private const int AnsiCodePage = 932;

        public override string Text
        {
            get { return base.Text; }
            set { base.Text = (value == null) ? null : value.Replace("\r\n", "\n"); }
        }

        /// <summary>
        /// Selects the text it finds unless NoHighlight is given, as the rich text box's Find is
        /// documented to do.
        /// </summary>
        public new int Find(string str, int start, RichTextBoxFinds options)
        {
            return this.Find(str, start, -1, options);
        }

        public new int Find(string str, int start, int end, RichTextBoxFinds options)
        {
            int found = base.Find(str, start, end, options);
            if (found >= 0 && (options & RichTextBoxFinds.NoHighlight) == 0)
            {
                this.Select(found, str.Length);
            }
            return found;
        }

        /// <summary>
        /// PlainText is written in the ANSI code page, UnicodePlainText as UTF-16 with its byte
        /// order mark; other kinds as the RichTextBox writes them.
        /// </summary>
        public new void SaveFile(string path, RichTextBoxStreamType fileType)
        {
            if (fileType == RichTextBoxStreamType.PlainText || fileType == RichTextBoxStreamType.UnicodePlainText)
            {
                Encoding encoding = (fileType == RichTextBoxStreamType.PlainText) ? Encoding.GetEncoding(AnsiCodePage) : Encoding.Unicode;
                File.WriteAllText(path, this.Text.Replace("\n", "\r\n"), encoding);
                return;
            }
            base.SaveFile(path, fileType);
        }

        /// <summary>
        /// Draws the text from charFrom up to charTo into the page's margin bounds in the control's
        /// font, wrapping at the right margin, as many whole lines as fit. Returns the index of the
        /// first character that did not fit, charTo when all of it did.
        /// </summary>
        public int Print(int charFrom, int charTo, PrintPageEventArgs e)
        {
            if (charFrom >= charTo)
            {
                return charTo;
            }
            string text = this.Text.Substring(charFrom, charTo - charFrom);
            RectangleF bounds = e.MarginBounds;
            using (StringFormat format = new StringFormat(StringFormat.GenericTypographic))
            {
                format.FormatFlags |= StringFormatFlags.LineLimit;
                format.Trimming = StringTrimming.Word;

                int fitted, lines;
                e.Graphics.MeasureString(text, this.Font, bounds.Size, format, out fitted, out lines);
                // A page always takes at least one character, so printing ends.
                fitted = Math.Max(fitted, 1);
                e.Graphics.DrawString(text.Substring(0, fitted), this.Font, Brushes.Black, bounds, format);
                return charFrom + fitted;
            }
        }
    }
}
