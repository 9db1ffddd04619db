/*
 * Holds the search options in a dockable pane and keeps a history of file-type patterns in a UTF-8
 * file under the application-data folder. Callers use SetSearchOptions to show an options object
 * and GetSearchOptions to copy the controls back into that same object. Pressing Search, or Enter
 * in the file-name box, moves the current pattern to the top of the history and then raises
 * DoSearch. Choosing another pattern raises ExtFilterSelChanged. The history file is read once
 * when the pane is built and written only by SaveExtList.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
    /// <summary>
    /// The search options. The options object given to SetSearchOptions is kept, and
    /// GetSearchOptions writes the controls back into it, so the fields the pane has no control
    /// for keep their values.
    /// </summary>
    public class SearchPane : DockContent
    {
        public delegate void DoSearchDelegate();
        /// <summary>
        /// Raised after SaveExtPat, so the pattern in use is already at the top of the history;
        /// nothing happens when no handler is attached.
        /// </summary>
        public event DoSearchDelegate DoSearch;

        public delegate void ExtFilterSelChangedDelegate();
        /// <summary>
        /// Raised whenever the file-type combo box changes its selected index, including when
        /// SaveExtPat selects the first item.
        /// </summary>
        public event ExtFilterSelChangedDelegate ExtFilterSelChanged;

        private const string DEFAULT_EXTPAT = "*.doc*;*.xls*;*.ppt*;*.wri;*.rtf;*.pdf;*.htm*;*.xml;*.xhtml;*.txt";

        /// <summary>
        /// Replaced by the object passed to SetSearchOptions; until then GetSearchOptions fills a
        /// fresh default object.
        /// </summary>
        private SearchOptions m_options = new SearchOptions();
        private string m_extListPath;

        private System.Windows.Forms.Label fileNameLabel;
        private System.Windows.Forms.TextBox fileNameTextBox;
        private System.Windows.Forms.Label fileTypeLabel;
        private System.Windows.Forms.ComboBox fileTypeComboBox;
        private System.Windows.Forms.CheckBox regexCheckBox;
        private System.Windows.Forms.CheckBox ignoreCaseCheckBox;
        private System.Windows.Forms.CheckBox ignoreKanaTypeCheckBox;
        private System.Windows.Forms.CheckBox ignoreWidthCheckBox;
        private System.Windows.Forms.CheckBox ignoreSymbolsCheckBox;
        private System.Windows.Forms.CheckBox ignoreNonSpaceCheckBox;
        private System.Windows.Forms.CheckBox phraseCheckBox;
        private System.Windows.Forms.CheckBox subFoldersCheckBox;
        private System.Windows.Forms.CheckBox fullTextSearchCheckBox;
        private System.Windows.Forms.Label searchEngineLabel;
        private System.Windows.Forms.ComboBox searchEngineComboBox;
        private System.Windows.Forms.Label searchAreaLabel;
        private System.Windows.Forms.ComboBox searchAreaComboBox;
        private System.Windows.Forms.Label maxSizeLabel;
        private System.Windows.Forms.NumericUpDown maxSizeNumericUpDown;
        private System.Windows.Forms.CheckBox lastUpdatedCheckBox;
        private System.Windows.Forms.Label fromDateLabel;
        private System.Windows.Forms.DateTimePicker fromDateTimePicker;
        private System.Windows.Forms.Label toDateLabel;
        private System.Windows.Forms.DateTimePicker toDateTimePicker;
        private System.Windows.Forms.Button searchButton;

        public SearchPane()
        {
            InitializeComponent();

            this.CloseButton = false;
            this.CloseButtonVisible = false;

            m_extListPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\KWICFinder4\\extlist.dat";
            // LoadExtList runs here, before any options are set, so the combo box already holds
            // the history when SetSearchOptions puts a pattern in its text.
            LoadExtList();
        }

        /// <summary>
        /// Shows the options and keeps the object.
        /// </summary>
        public void SetSearchOptions(SearchOptions opts)
        {
            m_options = opts;

            regexCheckBox.Checked = opts.Regex;
            ignoreCaseCheckBox.Checked = opts.IgnoreCase;
            ignoreKanaTypeCheckBox.Checked = opts.IgnoreKanaType;
            ignoreWidthCheckBox.Checked = opts.IgnoreWidth;
            ignoreSymbolsCheckBox.Checked = opts.IgnoreSymbols;
            ignoreNonSpaceCheckBox.Checked = opts.IgnoreNonSpace;
            phraseCheckBox.Checked = opts.Phrase;
            subFoldersCheckBox.Checked = opts.SubFolders;
            fullTextSearchCheckBox.Checked = opts.FullTextSearch;
            // SearchEngine must be -1 or an index of the two engines listed in
            // InitializeComponent; a larger value makes the setter throw.
            searchEngineComboBox.SelectedIndex = opts.SearchEngine;
            // Any non-zero area shows as the second item, and GetSearchOptions then stores 1, so
            // only 0 and 1 survive a round trip.
            searchAreaComboBox.SelectedIndex = opts.FTSearchArea == 0 ? 0 : 1;
            fileNameTextBox.Text = opts.FileName;
            // The text is set even when the pattern is not in the history list.
            fileTypeComboBox.Text = opts.ExtPat;
            // MaxSize is in bytes; the box shows kilobytes.
            maxSizeNumericUpDown.Value = opts.MaxSize / 1024;
            lastUpdatedCheckBox.Checked = opts.LastUpdated;
            fromDateTimePicker.Value = opts.FromDate;
            toDateTimePicker.Value = opts.ToDate;
        }

        /// <summary>
        /// Writes the controls into the kept options object and returns it.
        /// </summary>
        public SearchOptions GetSearchOptions()
        {
            m_options.Regex = regexCheckBox.Checked;
            m_options.IgnoreCase = ignoreCaseCheckBox.Checked;
            m_options.IgnoreKanaType = ignoreKanaTypeCheckBox.Checked;
            m_options.IgnoreWidth = ignoreWidthCheckBox.Checked;
            m_options.IgnoreSymbols = ignoreSymbolsCheckBox.Checked;
            m_options.IgnoreNonSpace = ignoreNonSpaceCheckBox.Checked;
            m_options.Phrase = phraseCheckBox.Checked;
            m_options.SubFolders = subFoldersCheckBox.Checked;
            m_options.FullTextSearch = fullTextSearchCheckBox.Checked;
            m_options.SearchEngine = searchEngineComboBox.SelectedIndex;
            m_options.FTSearchArea = searchAreaComboBox.SelectedIndex;
            m_options.FileName = fileNameTextBox.Text;
            m_options.ExtPat = GetExtPat();
            // The byte count is rebuilt from whole kilobytes, so 1,500,000 bytes shown as 1464
            // comes back as 1,499,136; 0 stays 0.
            m_options.MaxSize = (long)maxSizeNumericUpDown.Value * 1024;
            m_options.LastUpdated = lastUpdatedCheckBox.Checked;
            // Only the date part is kept, dropping any time of day the picker carries.
            m_options.FromDate = fromDateTimePicker.Value.Date;
            m_options.ToDate = toDateTimePicker.Value.Date;
            // The same object given to SetSearchOptions is returned, so whoever holds it sees the
            // new values without using the result.
            return m_options;
        }

        public string GetFileName()
        {
            return fileNameTextBox.Text;
        }

        public TextBox GetFileNameTextBox()
        {
            return fileNameTextBox;
        }

        public ComboBox GetFileTypeComboBox()
        {
            return fileTypeComboBox;
        }

        public string GetExtPat()
        {
            return fileTypeComboBox.Text;
        }

        /// <summary>
        /// Puts the current pattern at the top of the history.
        /// </summary>
        public void SaveExtPat()
        {
            string pat = fileTypeComboBox.Text;
            if (pat.Length == 0)
                return;

            // IndexOf compares exactly, so patterns that differ only in case are kept as separate
            // entries.
            int index = fileTypeComboBox.Items.IndexOf(pat);
            // Already on top: nothing moves and no selection event fires.
            if (index == 0)
                return;
            // Example: with history A, B, C and B typed, B is removed from index 1 and put back
            // first, giving B, A, C.
            if (index != -1)
                fileTypeComboBox.Items.RemoveAt(index);
            fileTypeComboBox.Items.Insert(0, pat);
            fileTypeComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// Writes the pattern history, one a line, newest first.
        /// </summary>
        public void SaveExtList()
        {
            // The file is overwritten, not appended, and its folder must already exist for the
            // writer to open it.
            using (StreamWriter wr = new StreamWriter(m_extListPath, false, Encoding.UTF8))
            {
                foreach (string pat in fileTypeComboBox.Items)
                {
                    wr.WriteLine(pat);
                }
            }
        }

        /// <summary>
        /// Empties the history back to the default pattern.
        /// </summary>
        public void InitExtList()
        {
            // Clears only the combo box; the file keeps the old list until SaveExtList runs.
            fileTypeComboBox.Items.Clear();
            fileTypeComboBox.Items.Add(DEFAULT_EXTPAT);
            fileTypeComboBox.SelectedIndex = 0;
        }

        private void LoadExtList()
        {
            fileTypeComboBox.Items.Clear();
            try
            {
                using (StreamReader reader = new StreamReader(m_extListPath, Encoding.UTF8))
                {
                    string line;
                    while ((line = reader.ReadLine()) != null)
                    {
                        if (line.Length > 0)
                            fileTypeComboBox.Items.Add(line);
                    }
                }
            }
            catch (IOException)
            {
            }
            // A missing file or folder raises an IOException that is ignored above, so the first
            // run falls back to the default pattern.
            if (fileTypeComboBox.Items.Count == 0)
                fileTypeComboBox.Items.Add(DEFAULT_EXTPAT);
        }

        private void StartSearch()
        {
            SaveExtPat();
            if (DoSearch != null)
                DoSearch();
        }

        private void fileNameTextBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
            {
                // SuppressKeyPress keeps Enter from reaching the text box, so the text box never
                // receives it.
                e.Handled = true;
                e.SuppressKeyPress = true;
                StartSearch();
            }
        }

        private void searchButton_Click(object sender, EventArgs e)
        {
            StartSearch();
        }

        private void fileTypeComboBox_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (ExtFilterSelChanged != null)
                ExtFilterSelChanged();
        }

        /// <summary>
        /// The order of the items in the two drop-down lists matters: the searchEngineComboBox
        /// index is SearchEngine, and the searchAreaComboBox index is FTSearchArea.
        /// maxSizeNumericUpDown allows 0 up to int.MaxValue kilobytes, so SetSearchOptions throws
        /// for a MaxSize outside that range.
        /// </summary>
        private void InitializeComponent()
        {
            this.fileNameLabel = new System.Windows.Forms.Label();
            this.fileNameTextBox = new System.Windows.Forms.TextBox();
            this.fileTypeLabel = new System.Windows.Forms.Label();
            this.fileTypeComboBox = new System.Windows.Forms.ComboBox();
            this.regexCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreCaseCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreKanaTypeCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreWidthCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreSymbolsCheckBox = new System.Windows.Forms.CheckBox();
            this.ignoreNonSpaceCheckBox = new System.Windows.Forms.CheckBox();
            this.phraseCheckBox = new System.Windows.Forms.CheckBox();
            this.subFoldersCheckBox = new System.Windows.Forms.CheckBox();
            this.fullTextSearchCheckBox = new System.Windows.Forms.CheckBox();
            this.searchEngineLabel = new System.Windows.Forms.Label();
            this.searchEngineComboBox = new System.Windows.Forms.ComboBox();
            this.searchAreaLabel = new System.Windows.Forms.Label();
            this.searchAreaComboBox = new System.Windows.Forms.ComboBox();
            this.maxSizeLabel = new System.Windows.Forms.Label();
            this.maxSizeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.lastUpdatedCheckBox = new System.Windows.Forms.CheckBox();
            this.fromDateLabel = new System.Windows.Forms.Label();
            this.fromDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.toDateLabel = new System.Windows.Forms.Label();
            this.toDateTimePicker = new System.Windows.Forms.DateTimePicker();
            this.searchButton = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.maxSizeNumericUpDown)).BeginInit();
            this.SuspendLayout();
            // 
            // fileNameLabel
            // 
            this.fileNameLabel.AutoSize = true;
            this.fileNameLabel.Location = new System.Drawing.Point(8, 8);
            this.fileNameLabel.Name = "fileNameLabel";
            this.fileNameLabel.Text = "File name";
            // 
            // fileNameTextBox
            // 
            this.fileNameTextBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileNameTextBox.Location = new System.Drawing.Point(8, 26);
            this.fileNameTextBox.Name = "fileNameTextBox";
            this.fileNameTextBox.Size = new System.Drawing.Size(234, 20);
            this.fileNameTextBox.TabIndex = 0;
            this.fileNameTextBox.KeyDown += new System.Windows.Forms.KeyEventHandler(this.fileNameTextBox_KeyDown);
            // 
            // fileTypeLabel
            // 
            this.fileTypeLabel.AutoSize = true;
            this.fileTypeLabel.Location = new System.Drawing.Point(8, 54);
            this.fileTypeLabel.Name = "fileTypeLabel";
            this.fileTypeLabel.Text = "File type";
            // 
            // fileTypeComboBox
            // 
            this.fileTypeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
            this.fileTypeComboBox.Location = new System.Drawing.Point(8, 72);
            this.fileTypeComboBox.Name = "fileTypeComboBox";
            this.fileTypeComboBox.Size = new System.Drawing.Size(234, 21);
            this.fileTypeComboBox.TabIndex = 1;
            this.fileTypeComboBox.SelectedIndexChanged += new System.EventHandler(this.fileTypeComboBox_SelectedIndexChanged);
            // 
            // regexCheckBox
            // 
            this.regexCheckBox.AutoSize = true;
            this.regexCheckBox.Location = new System.Drawing.Point(8, 104);
            this.regexCheckBox.Name = "regexCheckBox";
            this.regexCheckBox.TabIndex = 2;
            this.regexCheckBox.Text = "Regular expression";
            // 
            // ignoreCaseCheckBox
            // 
            this.ignoreCaseCheckBox.AutoSize = true;
            this.ignoreCaseCheckBox.Location = new System.Drawing.Point(8, 128);
            this.ignoreCaseCheckBox.Name = "ignoreCaseCheckBox";
            this.ignoreCaseCheckBox.TabIndex = 3;
            this.ignoreCaseCheckBox.Text = "Ignore case";
            // 
            // ignoreKanaTypeCheckBox
            // 
            this.ignoreKanaTypeCheckBox.AutoSize = true;
            this.ignoreKanaTypeCheckBox.Location = new System.Drawing.Point(8, 152);
            this.ignoreKanaTypeCheckBox.Name = "ignoreKanaTypeCheckBox";
            this.ignoreKanaTypeCheckBox.TabIndex = 4;
            this.ignoreKanaTypeCheckBox.Text = "Ignore kana type";
            // 
            // ignoreWidthCheckBox
            // 
            this.ignoreWidthCheckBox.AutoSize = true;
            this.ignoreWidthCheckBox.Location = new System.Drawing.Point(8, 176);
            this.ignoreWidthCheckBox.Name = "ignoreWidthCheckBox";
            this.ignoreWidthCheckBox.TabIndex = 5;
            this.ignoreWidthCheckBox.Text = "Ignore width";
            // 
            // ignoreSymbolsCheckBox
            // 
            this.ignoreSymbolsCheckBox.AutoSize = true;
            this.ignoreSymbolsCheckBox.Location = new System.Drawing.Point(8, 200);
            this.ignoreSymbolsCheckBox.Name = "ignoreSymbolsCheckBox";
            this.ignoreSymbolsCheckBox.TabIndex = 6;
            this.ignoreSymbolsCheckBox.Text = "Ignore symbols";
            // 
            // ignoreNonSpaceCheckBox
            // 
            this.ignoreNonSpaceCheckBox.AutoSize = true;
            this.ignoreNonSpaceCheckBox.Location = new System.Drawing.Point(8, 224);
            this.ignoreNonSpaceCheckBox.Name = "ignoreNonSpaceCheckBox";
            this.ignoreNonSpaceCheckBox.TabIndex = 7;
            this.ignoreNonSpaceCheckBox.Text = "Ignore non-space";
            // 
            // phraseCheckBox
            // 
            this.phraseCheckBox.AutoSize = true;
            this.phraseCheckBox.Location = new System.Drawing.Point(8, 248);
            this.phraseCheckBox.Name = "phraseCheckBox";
            this.phraseCheckBox.TabIndex = 8;
            this.phraseCheckBox.Text = "Phrase";
            // 
            // subFoldersCheckBox
            // 
            this.subFoldersCheckBox.AutoSize = true;
            this.subFoldersCheckBox.Location = new System.Drawing.Point(8, 272);
            this.subFoldersCheckBox.Name = "subFoldersCheckBox";
            this.subFoldersCheckBox.TabIndex = 9;
            this.subFoldersCheckBox.Text = "Subfolders";
            // 
            // fullTextSearchCheckBox
            // 
            this.fullTextSearchCheckBox.AutoSize = true;
            this.fullTextSearchCheckBox.Location = new System.Drawing.Point(8, 300);
            this.fullTextSearchCheckBox.Name = "fullTextSearchCheckBox";
            this.fullTextSearchCheckBox.TabIndex = 10;
            this.fullTextSearchCheckBox.Text = "Full-text search";
            // 
            // searchEngineLabel
            // 
            this.searchEngineLabel.AutoSize = true;
            this.searchEngineLabel.Location = new System.Drawing.Point(24, 327);
            this.searchEngineLabel.Name = "searchEngineLabel";
            this.searchEngineLabel.Text = "Engine";
            // 
            // searchEngineComboBox
            // 
            this.searchEngineComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchEngineComboBox.Items.AddRange(new object[] { "Windows Search", "HyperEstraier" });
            this.searchEngineComboBox.Location = new System.Drawing.Point(96, 324);
            this.searchEngineComboBox.Name = "searchEngineComboBox";
            this.searchEngineComboBox.Size = new System.Drawing.Size(140, 21);
            this.searchEngineComboBox.TabIndex = 11;
            // 
            // searchAreaLabel
            // 
            this.searchAreaLabel.AutoSize = true;
            this.searchAreaLabel.Location = new System.Drawing.Point(24, 355);
            this.searchAreaLabel.Name = "searchAreaLabel";
            this.searchAreaLabel.Text = "Area";
            // 
            // searchAreaComboBox
            // 
            this.searchAreaComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.searchAreaComboBox.Items.AddRange(new object[] { "All", "Current folder" });
            this.searchAreaComboBox.Location = new System.Drawing.Point(96, 352);
            this.searchAreaComboBox.Name = "searchAreaComboBox";
            this.searchAreaComboBox.Size = new System.Drawing.Size(140, 21);
            this.searchAreaComboBox.TabIndex = 12;
            // 
            // maxSizeLabel
            // 
            this.maxSizeLabel.AutoSize = true;
            this.maxSizeLabel.Location = new System.Drawing.Point(8, 387);
            this.maxSizeLabel.Name = "maxSizeLabel";
            this.maxSizeLabel.Text = "Max size (KB, 0: none)";
            // 
            // maxSizeNumericUpDown
            // 
            this.maxSizeNumericUpDown.Location = new System.Drawing.Point(150, 384);
            this.maxSizeNumericUpDown.Maximum = new decimal(int.MaxValue);
            this.maxSizeNumericUpDown.Name = "maxSizeNumericUpDown";
            this.maxSizeNumericUpDown.Size = new System.Drawing.Size(86, 20);
            this.maxSizeNumericUpDown.TabIndex = 13;
            this.maxSizeNumericUpDown.ThousandsSeparator = true;
            // 
            // lastUpdatedCheckBox
            // 
            this.lastUpdatedCheckBox.AutoSize = true;
            this.lastUpdatedCheckBox.Location = new System.Drawing.Point(8, 414);
            this.lastUpdatedCheckBox.Name = "lastUpdatedCheckBox";
            this.lastUpdatedCheckBox.TabIndex = 14;
            this.lastUpdatedCheckBox.Text = "Last updated";
            // 
            // fromDateLabel
            // 
            this.fromDateLabel.AutoSize = true;
            this.fromDateLabel.Location = new System.Drawing.Point(24, 441);
            this.fromDateLabel.Name = "fromDateLabel";
            this.fromDateLabel.Text = "From";
            // 
            // fromDateTimePicker
            // 
            this.fromDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.fromDateTimePicker.Location = new System.Drawing.Point(96, 438);
            this.fromDateTimePicker.Name = "fromDateTimePicker";
            this.fromDateTimePicker.Size = new System.Drawing.Size(140, 20);
            this.fromDateTimePicker.TabIndex = 15;
            // 
            // toDateLabel
            // 
            this.toDateLabel.AutoSize = true;
            this.toDateLabel.Location = new System.Drawing.Point(24, 467);
            this.toDateLabel.Name = "toDateLabel";
            this.toDateLabel.Text = "To";
            // 
            // toDateTimePicker
            // 
            this.toDateTimePicker.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.toDateTimePicker.Location = new System.Drawing.Point(96, 464);
            this.toDateTimePicker.Name = "toDateTimePicker";
            this.toDateTimePicker.Size = new System.Drawing.Size(140, 20);
            this.toDateTimePicker.TabIndex = 16;
            // 
            // searchButton
            // 
            this.searchButton.Location = new System.Drawing.Point(8, 498);
            this.searchButton.Name = "searchButton";
            this.searchButton.Size = new System.Drawing.Size(90, 24);
            this.searchButton.TabIndex = 17;
            this.searchButton.Text = "Search";
            this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
            // 
            // SearchPane
            // 
            this.AutoScroll = true;
            this.ClientSize = new System.Drawing.Size(250, 532);
            this.Controls.Add(this.fileNameLabel);
            this.Controls.Add(this.fileNameTextBox);
            this.Controls.Add(this.fileTypeLabel);
            this.Controls.Add(this.fileTypeComboBox);
            this.Controls.Add(this.regexCheckBox);
            this.Controls.Add(this.ignoreCaseCheckBox);
            this.Controls.Add(this.ignoreKanaTypeCheckBox);
            this.Controls.Add(this.ignoreWidthCheckBox);
            this.Controls.Add(this.ignoreSymbolsCheckBox);
            this.Controls.Add(this.ignoreNonSpaceCheckBox);
            this.Controls.Add(this.phraseCheckBox);
            this.Controls.Add(this.subFoldersCheckBox);
            this.Controls.Add(this.fullTextSearchCheckBox);
            this.Controls.Add(this.searchEngineLabel);
            this.Controls.Add(this.searchEngineComboBox);
            this.Controls.Add(this.searchAreaLabel);
            this.Controls.Add(this.searchAreaComboBox);
            this.Controls.Add(this.maxSizeLabel);
            this.Controls.Add(this.maxSizeNumericUpDown);
            this.Controls.Add(this.lastUpdatedCheckBox);
            this.Controls.Add(this.fromDateLabel);
            this.Controls.Add(this.fromDateTimePicker);
            this.Controls.Add(this.toDateLabel);
            this.Controls.Add(this.toDateTimePicker);
            this.Controls.Add(this.searchButton);
            this.Name = "SearchPane";
            this.Text = "Search";
            ((System.ComponentModel.ISupportInitialize)(this.maxSizeNumericUpDown)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
