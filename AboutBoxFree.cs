/*
 * Shows the product name with the running version and a trial-period message, in a fixed dialog
 * that OK, Enter or Escape closes.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using KWICFinder4.Properties;

namespace KWICFinder4
{
    /// <summary>
    /// About box of the time-limited version.
    /// </summary>
    public class AboutBoxFree : Form
    {
        private Label productLabel;
        private Label messageLabel;
        private Button okButton;

        public AboutBoxFree()
        {
            InitializeComponent();
            // The version is read from the assembly that holds Form1.
            productLabel.Text = Constants.PROGNAME + " " + typeof(Form1).Assembly.GetName().Version;
            messageLabel.Text = Resources.freeTrialPeriod;
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.messageLabel = new Label();
            this.okButton = new Button();
            this.SuspendLayout();

            this.productLabel.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.productLabel.Location = new Point(12, 12);
            this.productLabel.Size = new Size(376, 24);

            this.messageLabel.Location = new Point(12, 44);
            this.messageLabel.Size = new Size(376, 60);

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(313, 112);
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "OK";

            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(400, 149);
            this.Controls.AddRange(new Control[] { this.productLabel, this.messageLabel, this.okButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "About " + Constants.PROGNAME;
            this.ResumeLayout(false);
        }
    }
}
