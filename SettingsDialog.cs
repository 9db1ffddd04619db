/*
 * Shows the settings as an editable grid of key and value and the extension filters as a grid of
 * extension, program and flag, and rebuilds both dictionaries on OK. The constructor fills both
 * grids from the dictionaries it is given. The Font and Color buttons act on the selected settings
 * row through CurrentKey, GetValue and SetValue. okButton_Click checks every value with IsValid
 * and only stores new dictionaries in m_settings and m_filter, and sets DialogResult to OK, when
 * all of them pass; until then getSettings and getFilter return null.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// Settings dialog: every setting Form1.DoSettings passes, as key and text value, and the
    /// extension filters (extension → "program&lt;TAB&gt;flag").
    /// </summary>
    public class SettingsDialog : Form
    {
        // Keys whose values DoSettings reads back with float.Parse, int.Parse, uint.Parse or as
        // "R G B" colours. Every other key is read with Boolean.Parse, except the plain strings.
        private static readonly string[] FloatKeys = { "FontSize", "ListFontSize", "BoxFontSize" };
        private static readonly string[] IntKeys = { "PreTextLen", "PostTextLen", "MaxHit", "MaxMatchInFile", "FTSearchArea", "CacheExpirationSeconds", "GrepOverlap" };
        private static readonly string[] UIntKeys = { "MaxText", "TextControl" };
        private static readonly string[] ColorKeys = { "FgColor", "BgColor", "HighlightColor" };
        private static readonly string[] StringKeys = { "FontName", "ListFontName", "BoxFontName", "excludeBinExt", "iFilterExt", "EditorPath", "EditorOpt", "IndexPath", "ThesaurusPath", "GrepSeparator" };

        /// <summary>
        /// Both stay null unless OK succeeds; Cancel leaves them untouched.
        /// </summary>
        private Dictionary<string, string> m_settings;
        private Dictionary<string, string> m_filter;

        private TabControl tabControl;
        private TabPage settingsPage;
        private TabPage filterPage;
        private DataGridView settingsGrid;
        private DataGridView filterGrid;
        private Button fontButton;
        private Button colorButton;
        private Button removeButton;
        private Button okButton;
        private Button cancelButton;
        private Panel settingsButtonPanel;
        private Panel filterButtonPanel;
        private Panel buttonPanel;

        public SettingsDialog(Dictionary<string, string> settings, Dictionary<string, string> filter)
        {
            InitializeComponent();

            foreach (KeyValuePair<string, string> entry in settings)
            {
                // Keys sit in a read-only column, so only values can be edited, and OK rebuilds
                // the settings from exactly these rows.
                settingsGrid.Rows.Add(entry.Key, entry.Value);
            }
            foreach (KeyValuePair<string, string> entry in filter)
            {
                // LoadFilter keeps the value as "program<TAB>flag".
                string[] texts = entry.Value.Split('\t');
                // The flag is true when there is no tab part, or when the second part is "True" in
                // any letter case: "prog\tFalse" gives false, "prog" gives true, and "prog\tyes"
                // gives false.
                bool flag = texts.Length < 2 || texts[1].Equals(true.ToString(), StringComparison.OrdinalIgnoreCase);
                // Split always yields at least one element, so texts[0] exists; any parts after a
                // second tab are dropped.
                filterGrid.Rows.Add(entry.Key, texts[0], flag);
            }
        }

        public Dictionary<string, string> getSettings()
        {
            return m_settings;
        }

        public Dictionary<string, string> getFilter()
        {
            return m_filter;
        }

        private void InitializeComponent()
        {
            this.tabControl = new TabControl();
            this.settingsPage = new TabPage();
            this.filterPage = new TabPage();
            this.settingsGrid = new DataGridView();
            this.filterGrid = new DataGridView();
            this.fontButton = new Button();
            this.colorButton = new Button();
            this.removeButton = new Button();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.settingsButtonPanel = new Panel();
            this.filterButtonPanel = new Panel();
            this.buttonPanel = new Panel();
            this.SuspendLayout();

            this.settingsGrid.AllowUserToAddRows = false;
            this.settingsGrid.AllowUserToDeleteRows = false;
            this.settingsGrid.RowHeadersVisible = false;
            this.settingsGrid.Dock = DockStyle.Fill;
            this.settingsGrid.Columns.Add("Key", "Setting");
            this.settingsGrid.Columns.Add("Value", "Value");
            this.settingsGrid.Columns[0].ReadOnly = true;
            this.settingsGrid.Columns[0].Width = 200;
            this.settingsGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;

            this.fontButton.Location = new Point(0, 6);
            this.fontButton.Size = new Size(90, 25);
            this.fontButton.Text = "Font...";
            this.fontButton.Click += new EventHandler(this.fontButton_Click);

            this.colorButton.Location = new Point(96, 6);
            this.colorButton.Size = new Size(90, 25);
            this.colorButton.Text = "Color...";
            this.colorButton.Click += new EventHandler(this.colorButton_Click);

            this.settingsButtonPanel.Dock = DockStyle.Bottom;
            this.settingsButtonPanel.Height = 34;
            this.settingsButtonPanel.Controls.Add(this.fontButton);
            this.settingsButtonPanel.Controls.Add(this.colorButton);

            this.settingsPage.Text = "Settings";
            this.settingsPage.Padding = new Padding(6);
            this.settingsPage.Controls.Add(this.settingsGrid);
            this.settingsPage.Controls.Add(this.settingsButtonPanel);

            this.filterGrid.AllowUserToAddRows = true;
            this.filterGrid.AllowUserToDeleteRows = true;
            this.filterGrid.Dock = DockStyle.Fill;
            this.filterGrid.Columns.Add("Extension", "Extension");
            this.filterGrid.Columns.Add("Program", "Program");
            this.filterGrid.Columns.Add(new DataGridViewCheckBoxColumn());
            this.filterGrid.Columns[2].HeaderText = "Flag";
            this.filterGrid.Columns[0].Width = 100;
            this.filterGrid.Columns[1].AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.filterGrid.Columns[2].Width = 50;
            this.filterGrid.DefaultValuesNeeded += new DataGridViewRowEventHandler(this.filterGrid_DefaultValuesNeeded);
            this.filterGrid.UserAddedRow += new DataGridViewRowEventHandler(this.filterGrid_UserAddedRow);

            this.removeButton.Location = new Point(0, 6);
            this.removeButton.Size = new Size(90, 25);
            this.removeButton.Text = "Remove";
            this.removeButton.Click += new EventHandler(this.removeButton_Click);

            this.filterButtonPanel.Dock = DockStyle.Bottom;
            this.filterButtonPanel.Height = 34;
            this.filterButtonPanel.Controls.Add(this.removeButton);

            this.filterPage.Text = "Filters";
            this.filterPage.Padding = new Padding(6);
            this.filterPage.Controls.Add(this.filterGrid);
            this.filterPage.Controls.Add(this.filterButtonPanel);

            this.tabControl.Dock = DockStyle.Fill;
            this.tabControl.TabPages.Add(this.settingsPage);
            this.tabControl.TabPages.Add(this.filterPage);

            this.okButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.okButton.Location = new Point(428, 8);
            this.okButton.Size = new Size(75, 25);
            this.okButton.Text = "OK";
            this.okButton.Click += new EventHandler(this.okButton_Click);

            this.cancelButton.Anchor = AnchorStyles.Top | AnchorStyles.Right;
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.Location = new Point(509, 8);
            this.cancelButton.Size = new Size(75, 25);
            this.cancelButton.Text = "Cancel";

            this.buttonPanel.Dock = DockStyle.Bottom;
            this.buttonPanel.Size = new Size(592, 40);
            this.buttonPanel.Controls.Add(this.okButton);
            this.buttonPanel.Controls.Add(this.cancelButton);

            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(592, 480);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.buttonPanel);
            this.MinimizeBox = false;
            this.MaximizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Settings";
            this.ResumeLayout(false);
        }

        private void filterGrid_DefaultValuesNeeded(object sender, DataGridViewRowEventArgs e)
        {
            // LoadFilter gives a line without a flag "True", and so does a new row.
            e.Row.Cells[2].Value = true;
        }

        // Mono never raises DefaultValuesNeeded, so the row being typed into gets its flag here;
        // a flag already set stays.
        private void filterGrid_UserAddedRow(object sender, DataGridViewRowEventArgs e)
        {
            DataGridViewCell flag = filterGrid.CurrentRow.Cells[2];
            if (flag.Value == null) flag.Value = true;
        }

        private void removeButton_Click(object sender, EventArgs e)
        {
            DataGridViewRow row = filterGrid.CurrentRow;
            // The placeholder row for new entries is skipped, because removing that uncommitted
            // row would throw.
            if (row != null && !row.IsNewRow)
            {
                filterGrid.Rows.Remove(row);
            }
        }

        /// <summary>
        /// Linear scan by key: a missing key gives null, while a present row with an empty cell
        /// gives "".
        /// </summary>
        private string GetValue(string key)
        {
            foreach (DataGridViewRow row in settingsGrid.Rows)
            {
                if ((string)row.Cells[0].Value == key)
                {
                    return (string)row.Cells[1].Value ?? "";
                }
            }
            return null;
        }

        /// <summary>
        /// Every row with the key is updated; an absent key changes nothing, so a font pair with
        /// only one of its rows present gets only that row set.
        /// </summary>
        private void SetValue(string key, string value)
        {
            foreach (DataGridViewRow row in settingsGrid.Rows)
            {
                if ((string)row.Cells[0].Value == key)
                {
                    row.Cells[1].Value = value;
                }
            }
        }

        private string CurrentKey()
        {
            // Commits a cell still being edited, so the text just typed is what GetValue reads.
            settingsGrid.EndEdit();
            return settingsGrid.CurrentRow == null ? null : (string)settingsGrid.CurrentRow.Cells[0].Value;
        }

        private void fontButton_Click(object sender, EventArgs e)
        {
            // "FontName"/"FontSize", "ListFontName"/"ListFontSize" and "BoxFontName"/"BoxFontSize"
            // are picked as pairs.
            string key = CurrentKey();
            if (key == null || !(key.EndsWith("FontName") || key.EndsWith("FontSize")))
            {
                return;
            }
            // "Name" and "Size" are both four characters long, so either key yields the same
            // prefix: "ListFontSize" becomes "ListFont", which leads to "ListFontName" and
            // "ListFontSize".
            string prefix = key.Substring(0, key.Length - 4);
            float size;
            FontDialog dialog = new FontDialog();
            // The dialog is preset only when the size row parses to a positive number; otherwise
            // it opens with its own default font.
            if (float.TryParse(GetValue(prefix + "Size"), out size) && size > 0)
            {
                dialog.Font = new Font(GetValue(prefix + "Name"), size);
            }
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                SetValue(prefix + "Name", dialog.Font.Name);
                SetValue(prefix + "Size", dialog.Font.Size.ToString());
            }
        }

        private void colorButton_Click(object sender, EventArgs e)
        {
            string key = CurrentKey();
            // A null key, or any key that is not a colour key, gives -1 here, so the button does
            // nothing.
            if (Array.IndexOf(ColorKeys, key) < 0)
            {
                return;
            }
            ColorDialog dialog = new ColorDialog();
            Color color;
            if (TryParseColor(GetValue(key), out color))
            {
                dialog.Color = color;
            }
            if (dialog.ShowDialog(this) == DialogResult.OK)
            {
                // Alpha is dropped; orange is stored as "255 128 0".
                SetValue(key, dialog.Color.R + " " + dialog.Color.G + " " + dialog.Color.B);
            }
        }

        // DoSettings splits a colour on ' ' and reads the first three parts with Int32.Parse;
        // Color.FromArgb takes only 0..255.
        private static bool TryParseColor(string value, out Color color)
        {
            color = Color.Empty;
            // Parts after the third are ignored, so "10 20 30 40" is accepted. A double space
            // makes an empty part, which fails int.TryParse.
            string[] s = value.Split(' ');
            int r, g, b;
            // "256 0 0" is rejected by the range check, so it never reaches Color.FromArgb.
            if (s.Length < 3 || !int.TryParse(s[0], out r) || !int.TryParse(s[1], out g) || !int.TryParse(s[2], out b)
             || r < 0 || r > 255 || g < 0 || g > 255 || b < 0 || b > 255)
            {
                return false;
            }
            color = Color.FromArgb(r, g, b);
            return true;
        }

        // Parses the value the way DoSettings will; a font size must also be one Font accepts.
        private static bool IsValid(string key, string value)
        {
            float f;
            int i;
            uint u;
            bool b;
            Color c;
            // String keys come first and accept anything, including an empty value.
            if (Array.IndexOf(StringKeys, key) >= 0)
            {
                return true;
            }
            if (Array.IndexOf(FloatKeys, key) >= 0)
            {
                // "0" and "-3" fail the f > 0 test; "NaN" parses but also fails it, because any
                // comparison with NaN is false.
                return float.TryParse(value, out f) && f > 0 && !float.IsInfinity(f);
            }
            if (Array.IndexOf(IntKeys, key) >= 0)
            {
                return int.TryParse(value, out i);
            }
            if (Array.IndexOf(UIntKeys, key) >= 0)
            {
                return uint.TryParse(value, out u);
            }
            if (Array.IndexOf(ColorKeys, key) >= 0)
            {
                return TryParseColor(value, out c);
            }
            // Any key in none of the lists must parse as a Boolean, so "True" or "false" passes
            // and an empty value fails.
            return bool.TryParse(value, out b);
        }

        private void okButton_Click(object sender, EventArgs e)
        {
            // Commits pending edits in both grids, or text still being typed in a cell would be
            // missed.
            settingsGrid.EndEdit();
            filterGrid.EndEdit();

            // Building into new dictionaries means that a value rejected partway through leaves
            // the previous m_settings as it was.
            Dictionary<string, string> settings = new Dictionary<string, string>();
            foreach (DataGridViewRow row in settingsGrid.Rows)
            {
                string key = (string)row.Cells[0].Value;
                string value = (string)row.Cells[1].Value ?? "";
                // On the first invalid row, its tab and cell are brought into view and a warning
                // is shown. The return leaves DialogResult unset, so the dialog stays open for
                // correction.
                if (!IsValid(key, value))
                {
                    tabControl.SelectedTab = settingsPage;
                    settingsGrid.CurrentCell = row.Cells[1];
                    MessageBox.Show(this, string.Format("{0}: \"{1}\" is not a valid value.", key, value), this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    return;
                }
                settings[key] = value;
            }

            Dictionary<string, string> filter = new Dictionary<string, string>();
            foreach (DataGridViewRow row in filterGrid.Rows)
            {
                string ext = (string)row.Cells[0].Value;
                // The placeholder row and rows without an extension are skipped; when two rows
                // share an extension, the later one wins.
                if (row.IsNewRow || string.IsNullOrEmpty(ext))
                {
                    continue;
                }
                // An unchecked or empty checkbox gives false, and the value is rebuilt as
                // "program\tTrue" or "program\tFalse", which the constructor parses back the same
                // way.
                bool flag = row.Cells[2].Value is bool && (bool)row.Cells[2].Value;
                filter[ext] = ((string)row.Cells[1].Value ?? "") + "\t" + flag.ToString();
            }

            m_settings = settings;
            m_filter = filter;
            // Setting DialogResult closes the modal dialog; this point is reached only after every
            // row has passed.
            this.DialogResult = DialogResult.OK;
        }
    }
}
