// Stands in for Sgry.Azuki.WinForms.AzukiControl, the Azuki text editor control. It is a Windows
// Forms RichTextBox: the text, selection, clipboard, undo and wrapping are the RichTextBox's own,
// and the view settings that a plain text box cannot show are kept as values.
using System;
using System.Drawing;
using System.Windows.Forms;
using Sgry.Azuki.Highlighter;

namespace Sgry.Azuki.WinForms
{
    public class AzukiControl : RichTextBox
    {
        private readonly Document m_document;
        private readonly ColorScheme m_colorScheme = new ColorScheme();
        private ViewType m_viewType = ViewType.Proportional;
        private bool m_showsHScrollBar = true;
        private FontInfo m_fontInfo;

        public AzukiControl()
        {
            m_document = new Document(this);
            // The selection stays visible while another control has the focus, as a hit selected
            // from the result list must be seen.
            this.HideSelection = false;
            this.WordWrap = false;
        }

        public Document Document
        {
            get { return m_document; }
        }

        public ColorScheme ColorScheme
        {
            get { return m_colorScheme; }
        }

        public IHighlighter Highlighter { get; set; }

        public bool IsReadOnly
        {
            get { return this.ReadOnly; }
            set { this.ReadOnly = value; }
        }

        /// <summary>
        /// WrappedProportional wraps lines at the control's width; Proportional does not wrap.
        /// </summary>
        public ViewType ViewType
        {
            get { return m_viewType; }
            set
            {
                m_viewType = value;
                this.WordWrap = (value == ViewType.WrappedProportional);
            }
        }

        public bool ShowsHScrollBar
        {
            get { return m_showsHScrollBar; }
            set
            {
                m_showsHScrollBar = value;
                this.ScrollBars = value ? RichTextBoxScrollBars.Both : RichTextBoxScrollBars.Vertical;
            }
        }

        public int ViewWidth { get; set; }
        public bool ShowsLineNumber { get; set; }
        public bool ShowsDirtBar { get; set; }
        public bool ShowsHRuler { get; set; }
        public bool DrawsTab { get; set; }
        public bool DrawsSpace { get; set; }
        public bool DrawsEolCode { get; set; }
        public bool DrawsFullWidthSpace { get; set; }
        public bool DrawsEofMark { get; set; }
        public bool HighlightsMatchedBracket { get; set; }
        public DrawingOption DrawingOption { get; set; }
        public int FirstVisibleLine { get; set; }
        public Point ScrollPos { get; set; }

        public FontInfo FontInfo
        {
            get { return m_fontInfo; }
            set
            {
                m_fontInfo = value;
                this.Font = new Font(value.Name, value.Size, value.Style);
            }
        }

        public bool CanCopy
        {
            get { return this.SelectionLength > 0; }
        }

        /// <summary>
        /// Selects from anchor to caret; the caret may stand before the anchor.
        /// </summary>
        public void SetSelection(int anchor, int caret)
        {
            this.Select(Math.Min(anchor, caret), Math.Abs(caret - anchor));
        }

        public void ClearHistory()
        {
            this.ClearUndo();
        }

        /// <summary>
        /// A new text drops the colouring of the old one, also when it is the same text, which the
        /// RichTextBox would otherwise leave untouched.
        /// </summary>
        public override string Text
        {
            get { return base.Text; }
            set
            {
                m_document.DropPendingDecorations();
                if (value == base.Text)
                {
                    this.SelectAll();
                    this.SelectionColor = this.ForeColor;
                    this.SelectionFont = this.Font;
                    this.Select(0, 0);
                }
                else
                {
                    base.Text = value;
                }
            }
        }

        /// <summary>
        /// Every change of the text, typed or set, makes the document dirty before the
        /// TextChanged listeners are told.
        /// </summary>
        protected override void OnTextChanged(EventArgs e)
        {
            m_document.IsDirty = true;
            base.OnTextChanged(e);
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            m_document.ApplyPendingDecorations();
        }
    }
}
