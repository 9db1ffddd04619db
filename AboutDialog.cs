/*
 * Shows the product, its version and the licence or trial state, and lets the user register by
 * typing a name and a key. Register hashes the key with SHA-256 and compares the result with a
 * stored hex string. On a match, the name goes into the settings and ShowState redraws the state
 * line.
 */
using System;
using System.Drawing;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using KWICFinder4.Properties;

namespace KWICFinder4
{
    /// <summary>
    /// About box: product, version, licence or trial state, and licence registration.
    /// </summary>
    public class AboutDialog : Form
    {
        private Label productLabel;
        private Label stateLabel;
        private Label nameLabel;
        private TextBox nameTextBox;
        private Label keyLabel;
        private TextBox keyTextBox;
        private Button registerButton;
        private Button okButton;

        public AboutDialog()
        {
            InitializeComponent();
            productLabel.Text = Constants.PROGNAME + " " + typeof(Form1).Assembly.GetName().Version;
            ShowState();
        }

        /// <summary>
        /// A non-empty licensed name wins over the trial count. Otherwise the whole days since the
        /// install date decide: up to and including TRIALPERIOD days is still trial, so on that
        /// last day the label shows 0 days left.
        /// </summary>
        private void ShowState()
        {
            if (Settings.Default.licensed.Length > 0)
            {
                stateLabel.Text = Resources.Licensed + Settings.Default.licensed;
                return;
            }
            int days = (DateTime.Today - Settings.Default.install).Days;
            if (days > Constants.TRIALPERIOD)
            {
                stateLabel.Text = Resources.trialPeriodEnded;
            }
            else
            {
                stateLabel.Text = string.Format("Trial version: {0} of {1} days left.", Constants.TRIALPERIOD - days, Constants.TRIALPERIOD);
            }
        }

        // The key's SHA-256 as lowercase hex.
        private static string Hash(string key)
        {
            using (SHA256 sha = SHA256.Create())
            {
                StringBuilder sb = new StringBuilder();
                // The text is encoded as UTF-8 before hashing, and each byte becomes two hex
                // digits, for example 10 as "0a", which gives 64 characters.
                foreach (byte b in sha.ComputeHash(Encoding.UTF8.GetBytes(key)))
                {
                    sb.Append(b.ToString("x2"));
                }
                return sb.ToString();
            }
        }

        private void registerButton_Click(object sender, EventArgs e)
        {
            if (Hash(keyTextBox.Text) != Constants.T_PASSWORD)
            {
                MessageBox.Show(this, Resources.InvalidPassword, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The name box is saved as typed; if it is empty, ShowState still finds no licence.
            Settings.Default.licensed = nameTextBox.Text;
            Settings.Default.Save();
            MessageBox.Show(this, Resources.LicenseKeyAccepted, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            ShowState();
        }

        private void InitializeComponent()
        {
            this.productLabel = new Label();
            this.stateLabel = new Label();
            this.nameLabel = new Label();
            this.nameTextBox = new TextBox();
            this.keyLabel = new Label();
            this.keyTextBox = new TextBox();
            this.registerButton = new Button();
            this.okButton = new Button();
            this.SuspendLayout();

            this.productLabel.Font = new Font(this.Font.FontFamily, 12F, FontStyle.Bold);
            this.productLabel.Location = new Point(12, 12);
            this.productLabel.Size = new Size(376, 24);

            this.stateLabel.Location = new Point(12, 44);
            this.stateLabel.Size = new Size(376, 40);

            this.nameLabel.Location = new Point(12, 95);
            this.nameLabel.Size = new Size(80, 20);
            this.nameLabel.Text = "Name:";
            this.nameTextBox.Location = new Point(98, 92);
            this.nameTextBox.Size = new Size(290, 20);

            this.keyLabel.Location = new Point(12, 125);
            this.keyLabel.Size = new Size(80, 20);
            this.keyLabel.Text = "Licence key:";
            this.keyTextBox.Location = new Point(98, 122);
            this.keyTextBox.Size = new Size(290, 20);

            this.registerButton.Location = new Point(98, 152);
            this.registerButton.Size = new Size(90, 25);
            this.registerButton.Text = "Register";
            this.registerButton.Click += new EventHandler(this.registerButton_Click);

            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.Location = new Point(313, 192);
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "OK";

            this.AcceptButton = this.okButton;
            this.CancelButton = this.okButton;
            this.ClientSize = new Size(400, 229);
            this.Controls.AddRange(new Control[] {
                this.productLabel, this.stateLabel,
                this.nameLabel, this.nameTextBox, this.keyLabel, this.keyTextBox,
                this.registerButton, this.okButton });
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
