/*
 * Edits the settings of a grep-and-replace run: the constructor copies a ReplaceInfo into the
 * controls, OK checks that a folder and a search text are present, and getParam builds a new
 * ReplaceInfo from the controls. The two encoding lists map their selected index straight into
 * CodePages, so the combo items and that array must stay in the same order.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// Grep and replace dialog: edits a ReplaceInfo.
    /// </summary>
    public class GrepAndReplaceDialog : Form
    {
        // Code pages offered for reading and writing. 0 is "detect" for input and "keep the
        // input's encoding" for output.
        private static readonly int[] CodePages = { 0, 65001, 1200, 932, 51932, 50220, 20127, 936, 950, 949 };
        /// <summary>
        /// One name for each CodePages entry after the first, in the same order; the combo boxes
        /// put their own first item ahead of these, so item i stands for CodePages[i].
        /// </summary>
        private static readonly string[] CodePageNames = { "UTF-8", "UTF-16", "Shift_JIS", "EUC-JP", "ISO-2022-JP", "ASCII", "GB2312", "Big5", "KS_C_5601-1987" };

        private Label pathLabel;
        private TextBox pathTextBox;
        private Button browseButton;
        private Label extLabel;
        private TextBox extTextBox;
        private Label findLabel;
        private TextBox findTextBox;
        private Label replaceLabel;
        private TextBox replaceTextBox;
        private CheckBox regexCheckBox;
        private CheckBox ignoreCaseCheckBox;
        private CheckBox subFolderCheckBox;
        private CheckBox backupCheckBox;
        private Label inEncodingLabel;
        private ComboBox inEncodingComboBox;
        private Label outEncodingLabel;
        private ComboBox outEncodingComboBox;
        private Button okButton;
        private Button cancelButton;

        public GrepAndReplaceDialog(ReplaceInfo info)
        {
            InitializeComponent();

            inEncodingComboBox.Items.Add(Properties.Resources.AutoDetect);
            inEncodingComboBox.Items.AddRange(CodePageNames);
            outEncodingComboBox.Items.Add(Properties.Resources.SameAsInput);
            outEncodingComboBox.Items.AddRange(CodePageNames);

            pathTextBox.Text = info.Path;
            extTextBox.Text = info.Ext;
            findTextBox.Text = info.Find;
            replaceTextBox.Text = info.Replace;
            regexCheckBox.Checked = info.Regex;
            ignoreCaseCheckBox.Checked = info.IgnoreCase;
            subFolderCheckBox.Checked = info.SubFolder;
            backupCheckBox.Checked = info.Backup;
            // A code page missing from CodePages gives -1 from IndexOf, which Math.Max turns into
            // item 0; for example 932 gives index 3, Shift_JIS.
            inEncodingComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(CodePages, info.InCodePage));
            outEncodingComboBox.SelectedIndex = Math.Max(0, Array.IndexOf(CodePages, info.OutCodePage));
        }

        public ReplaceInfo getParam()
        {
            // Both combo boxes are drop-down lists whose index is set in the constructor, so the
            // indexes read here fall inside CodePages.
            return new ReplaceInfo(pathTextBox.Text, extTextBox.Text, findTextBox.Text, replaceTextBox.Text,
                                   regexCheckBox.Checked, ignoreCaseCheckBox.Checked, subFolderCheckBox.Checked,
                                   backupCheckBox.Checked,
                                   CodePages[inEncodingComboBox.SelectedIndex], CodePages[outEncodingComboBox.SelectedIndex]);
        }

        private void InitializeComponent()
        {
            this.pathLabel = new Label();
            this.pathTextBox = new TextBox();
            this.browseButton = new Button();
            this.extLabel = new Label();
            this.extTextBox = new TextBox();
            this.findLabel = new Label();
            this.findTextBox = new TextBox();
            this.replaceLabel = new Label();
            this.replaceTextBox = new TextBox();
            this.regexCheckBox = new CheckBox();
            this.ignoreCaseCheckBox = new CheckBox();
            this.subFolderCheckBox = new CheckBox();
            this.backupCheckBox = new CheckBox();
            this.inEncodingLabel = new Label();
            this.inEncodingComboBox = new ComboBox();
            this.outEncodingLabel = new Label();
            this.outEncodingComboBox = new ComboBox();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();

            this.pathLabel.Location = new Point(12, 15);
            this.pathLabel.Size = new Size(100, 20);
            this.pathLabel.Text = "Folder:";
            this.pathTextBox.Location = new Point(118, 12);
            this.pathTextBox.Size = new Size(300, 20);
            this.browseButton.Location = new Point(424, 10);
            this.browseButton.Size = new Size(40, 24);
            this.browseButton.Text = "...";
            this.browseButton.Click += new EventHandler(this.browseButton_Click);

            this.extLabel.Location = new Point(12, 45);
            this.extLabel.Size = new Size(100, 20);
            this.extLabel.Text = "File types:";
            this.extTextBox.Location = new Point(118, 42);
            this.extTextBox.Size = new Size(346, 20);

            this.findLabel.Location = new Point(12, 75);
            this.findLabel.Size = new Size(100, 20);
            this.findLabel.Text = "Find:";
            this.findTextBox.Location = new Point(118, 72);
            this.findTextBox.Size = new Size(346, 20);

            this.replaceLabel.Location = new Point(12, 105);
            this.replaceLabel.Size = new Size(100, 20);
            this.replaceLabel.Text = "Replace with:";
            this.replaceTextBox.Location = new Point(118, 102);
            this.replaceTextBox.Size = new Size(346, 20);

            this.regexCheckBox.Location = new Point(118, 132);
            this.regexCheckBox.Size = new Size(170, 22);
            this.regexCheckBox.Text = "Regular expression";
            this.ignoreCaseCheckBox.Location = new Point(294, 132);
            this.ignoreCaseCheckBox.Size = new Size(170, 22);
            this.ignoreCaseCheckBox.Text = "Ignore case";
            this.subFolderCheckBox.Location = new Point(118, 158);
            this.subFolderCheckBox.Size = new Size(170, 22);
            this.subFolderCheckBox.Text = "Include subfolders";
            this.backupCheckBox.Location = new Point(294, 158);
            this.backupCheckBox.Size = new Size(170, 22);
            this.backupCheckBox.Text = "Keep backups (.BAK)";

            this.inEncodingLabel.Location = new Point(12, 193);
            this.inEncodingLabel.Size = new Size(100, 20);
            this.inEncodingLabel.Text = "Input encoding:";
            this.inEncodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.inEncodingComboBox.Location = new Point(118, 190);
            this.inEncodingComboBox.Size = new Size(200, 21);

            this.outEncodingLabel.Location = new Point(12, 223);
            this.outEncodingLabel.Size = new Size(100, 20);
            this.outEncodingLabel.Text = "Output encoding:";
            this.outEncodingComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.outEncodingComboBox.Location = new Point(118, 220);
            this.outEncodingComboBox.Size = new Size(200, 21);

            this.okButton.Location = new Point(308, 258);
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(389, 258);
            this.cancelButton.Size = new Size(75, 25);
            this.cancelButton.Text = "Cancel";

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(476, 295);
            this.Controls.AddRange(new Control[] {
                this.pathLabel, this.pathTextBox, this.browseButton,
                this.extLabel, this.extTextBox,
                this.findLabel, this.findTextBox,
                this.replaceLabel, this.replaceTextBox,
                this.regexCheckBox, this.ignoreCaseCheckBox, this.subFolderCheckBox, this.backupCheckBox,
                this.inEncodingLabel, this.inEncodingComboBox,
                this.outEncodingLabel, this.outEncodingComboBox,
                this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Grep and Replace";
            this.ResumeLayout(false);
        }

        private void browseButton_Click(object sender, EventArgs e)
        {
            FolderBrowserDialog dialog = new FolderBrowserDialog();
            // The browser opens on the folder already typed, and the box changes only when the
            // user confirms.
            dialog.SelectedPath = pathTextBox.Text;
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                pathTextBox.Text = dialog.SelectedPath;
            }
        }

        /// <summary>
        /// OK has no DialogResult of its own; the form closes only when this handler sets it after
        /// both checks pass, so an empty folder or find text keeps the dialog open with focus on
        /// that box.
        /// </summary>
        private void okButton_Click(object sender, EventArgs e)
        {
            if (pathTextBox.Text.Length == 0)
            {
                MessageBox.Show(this, "Choose a folder.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                pathTextBox.Focus();
                return;
            }
            if (findTextBox.Text.Length == 0)
            {
                MessageBox.Show(this, "Enter the text to find.", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                findTextBox.Focus();
                return;
            }
            this.DialogResult = DialogResult.OK;
        }
    }
}
