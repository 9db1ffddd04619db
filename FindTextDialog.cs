using System;
using System.Drawing;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// The find half of FindReplaceDialog: the same dialog, FindDelegate, FindText event and
    /// search history, with the replace row hidden and the rows below it moved up into its place.
    /// </summary>
    public class FindTextDialog : FindReplaceDialog
    {
        public FindTextDialog(string word, bool use_regex)
            : base(word, use_regex)
        {
            Control findBox = this.Controls["findComboBox"];
            Control replaceBox = this.Controls["replaceComboBox"];
            int rowHeight = replaceBox.Top - findBox.Top;
            string[] replaceControls = new string[] { "label2", "replaceComboBox", "replaceOneButton", "replaceAllButton" };

            foreach (Control control in this.Controls)
            {
                if (Array.IndexOf(replaceControls, control.Name) > -1)
                {
                    control.Visible = false;
                }
                else if (control.Top > replaceBox.Top)
                {
                    control.Top -= rowHeight;
                }
            }
            this.ClientSize = new Size(this.ClientSize.Width, this.ClientSize.Height - rowHeight);
            this.Text = "Find";
        }
    }
}
