// Stands in for Sgry.Azuki.Document, the text model of the Azuki editor control. Here it works on
// the text, selection and formatting of the RichTextBox that AzukiControl is.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Text.RegularExpressions;
using Sgry.Azuki.WinForms;

namespace Sgry.Azuki
{
    public class Document
    {
        private readonly AzukiControl m_control;
        // Ranges waiting to be coloured. Moving the RichTextBox's selection costs time in
        // proportion to the text, so runs of adjacent characters are coloured in one step, once
        // the control next handles its messages.
        private readonly List<Run> m_pending = new List<Run>();
        private bool m_applyPosted;

        internal Document(AzukiControl control)
        {
            m_control = control;
        }

        /// <summary>
        /// Set by every change of the text; the owner clears it after loading or saving.
        /// </summary>
        public bool IsDirty { get; set; }

        public int Length
        {
            get { return m_control.TextLength; }
        }

        /// <summary>
        /// The caret stands at the end of the selection.
        /// </summary>
        public int CaretIndex
        {
            get { return m_control.SelectionStart + m_control.SelectionLength; }
        }

        public void GetSelection(out int begin, out int end)
        {
            begin = m_control.SelectionStart;
            end = begin + m_control.SelectionLength;
        }

        public string GetTextInRange(int begin, int end)
        {
            return m_control.Text.Substring(begin, end - begin);
        }

        /// <summary>
        /// The first occurrence that starts at or after startIndex, or null.
        /// </summary>
        public SearchResult FindNext(string value, int startIndex, bool matchCase)
        {
            string text = m_control.Text;
            if (startIndex > text.Length)
            {
                return null;
            }
            int index = text.IndexOf(value, startIndex, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            return (index < 0) ? null : new SearchResult(index, index + value.Length);
        }

        /// <summary>
        /// The first match that starts at or after startIndex, or null. A right-to-left pattern is
        /// searched left to right here.
        /// </summary>
        public SearchResult FindNext(Regex regex, int startIndex)
        {
            string text = m_control.Text;
            if (startIndex > text.Length)
            {
                return null;
            }
            if (regex.RightToLeft)
            {
                regex = new Regex(regex.ToString(), regex.Options & ~RegexOptions.RightToLeft);
            }
            Match match = regex.Match(text, startIndex);
            return match.Success ? new SearchResult(match.Index, match.Index + match.Length) : null;
        }

        /// <summary>
        /// Searches backward from startIndex: the last occurrence whose characters all lie at or
        /// before startIndex, or null.
        /// </summary>
        public SearchResult FindPrev(string value, int startIndex, bool matchCase)
        {
            string text = m_control.Text;
            if (text.Length == 0 || startIndex < 0)
            {
                return null;
            }
            startIndex = Math.Min(startIndex, text.Length - 1);
            int index = text.LastIndexOf(value, startIndex, matchCase ? StringComparison.Ordinal : StringComparison.OrdinalIgnoreCase);
            return (index < 0) ? null : new SearchResult(index, index + value.Length);
        }

        /// <summary>
        /// Searches backward from startIndex: the last match that ends at or before
        /// startIndex + 1, or null.
        /// </summary>
        public SearchResult FindPrev(Regex regex, int startIndex)
        {
            string text = m_control.Text;
            if (startIndex < 0)
            {
                return null;
            }
            if (regex.RightToLeft == false)
            {
                regex = new Regex(regex.ToString(), regex.Options | RegexOptions.RightToLeft);
            }
            Match match = regex.Match(text, Math.Min(startIndex + 1, text.Length));
            return match.Success ? new SearchResult(match.Index, match.Index + match.Length) : null;
        }

        /// <summary>
        /// Replaces the range [begin, end) and puts the caret after the new text, which is shown
        /// in the control's plain colour and font.
        /// </summary>
        public void Replace(string text, int begin, int end)
        {
            this.ApplyPendingDecorations();
            m_control.Select(begin, end - begin);
            m_control.SelectedText = text;
            if (text.Length > 0)
            {
                m_control.Select(begin, text.Length);
                m_control.SelectionColor = m_control.ForeColor;
                m_control.SelectionFont = m_control.Font;
            }
            m_control.Select(begin + text.Length, 0);
        }

        /// <summary>
        /// Shows [begin, end) with the decoration registered for markingID in the colour scheme.
        /// </summary>
        public void Mark(int begin, int end, int markingID)
        {
            this.AddRun(begin, end, true, markingID);
        }

        /// <summary>
        /// Shows one character in the colours that the colour scheme gives its class.
        /// </summary>
        public void SetCharClass(int index, CharClass klass)
        {
            this.AddRun(index, index + 1, false, (int)klass);
        }

        private void AddRun(int begin, int end, bool isMark, int id)
        {
            Run last = (m_pending.Count > 0) ? m_pending[m_pending.Count - 1] : null;
            if (last != null && last.IsMark == isMark && last.Id == id && last.End == begin)
            {
                last.End = end;
            }
            else
            {
                m_pending.Add(new Run { Begin = begin, End = end, IsMark = isMark, Id = id });
            }
            if (m_applyPosted == false && m_control.IsHandleCreated)
            {
                m_applyPosted = true;
                m_control.BeginInvoke(new Action(this.ApplyPendingDecorations));
            }
        }

        internal void DropPendingDecorations()
        {
            m_pending.Clear();
        }

        /// <summary>
        /// Colours the waiting ranges, leaving the selection and the dirty flag as they were.
        /// </summary>
        internal void ApplyPendingDecorations()
        {
            m_applyPosted = false;
            if (m_pending.Count == 0)
            {
                return;
            }
            bool dirty = this.IsDirty;
            int selStart = m_control.SelectionStart;
            int selLength = m_control.SelectionLength;
            int length = this.Length;
            foreach (Run run in m_pending)
            {
                if (run.Begin >= length)
                {
                    continue;
                }
                m_control.Select(run.Begin, Math.Min(run.End, length) - run.Begin);
                if (run.IsMark)
                {
                    UnderlineTextDecoration underline = m_control.ColorScheme.GetMarkingDecoration(run.Id) as UnderlineTextDecoration;
                    if (underline != null)
                    {
                        m_control.SelectionColor = underline.LineColor;
                        m_control.SelectionFont = new Font(m_control.Font, m_control.Font.Style | FontStyle.Underline);
                    }
                }
                else
                {
                    Color fore, back;
                    if (m_control.ColorScheme.GetColor((CharClass)run.Id, out fore, out back))
                    {
                        if (fore.A != 0)
                        {
                            m_control.SelectionColor = fore;
                        }
                        if (back.A != 0)
                        {
                            m_control.SelectionBackColor = back;
                        }
                    }
                }
            }
            m_pending.Clear();
            m_control.Select(selStart, selLength);
            this.IsDirty = dirty;
        }

        private class Run
        {
            public int Begin;
            public int End;
            public bool IsMark;
            public int Id;
        }
    }
}
