/*
 * A dockable pane holds one read-only, multiline, unwrapped text box; callers add text only
 * through AppendText, which keeps the view on the newest output.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    /// <summary>
    /// A read-only log of search progress and grep-and-replace output.
    /// </summary>
    public class ConsolePane : DockContent
    {
        private System.Windows.Forms.TextBox textBox1;

        public ConsolePane()
        {
            InitializeComponent();

            // The pane has no close button, so it stays in the layout.
            this.CloseButton = false;
            this.CloseButtonVisible = false;
        }

        /// <summary>
        /// Adds the text at the end and scrolls to it.
        /// </summary>
        public void AppendText(string text)
        {
            this.textBox1.AppendText(text);
            // Moving the caret to the end first makes ScrollToCaret show the last line.
            this.textBox1.SelectionStart = this.textBox1.TextLength;
            this.textBox1.ScrollToCaret();
        }

        private void InitializeComponent()
        {
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // textBox1
            // 
            this.textBox1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.textBox1.MaxLength = int.MaxValue;
            this.textBox1.Multiline = true;
            this.textBox1.Name = "textBox1";
            this.textBox1.ReadOnly = true;
            this.textBox1.ScrollBars = System.Windows.Forms.ScrollBars.Both;
            this.textBox1.TabIndex = 0;
            this.textBox1.WordWrap = false;
            // 
            // ConsolePane
            // 
            this.ClientSize = new System.Drawing.Size(600, 150);
            this.Controls.Add(this.textBox1);
            this.Name = "ConsolePane";
            this.Text = "Console";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
