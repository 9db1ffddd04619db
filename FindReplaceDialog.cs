/*
 * Collects a search word, a replacement word and three option flags, and raises FindText or
 * ReplaceText so that a subscriber can do the actual searching or replacing. The dialog never
 * touches the target text itself. Each button checks that the find text is non-empty and that a
 * handler is attached, raises the event, and then moves the words it used to the top of their
 * combo box history. Both histories are read from two UTF-8 files under the user's application
 * data folder when the dialog is built, and written back when it closes.
 */
using System;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace KWICFinder4 {
    /// <summary>
    /// 検索置換ダイアログ
    /// </summary>
    public partial class FindReplaceDialog : Form {
        // プロパティ
        private string m_AppDataPath;

        /// <summary>
        /// 検索デリゲート
        /// </summary>
        /// <param name="word">検索キーワード</param>
        /// <param name="direction">検索方向</param>
        /// <param name="ignorecase">大文字小文字の区別を無視</param>
        /// <param name="wholeword">単語単位で検索</param>
        /// <param name="regex">正規表現</param>
        public delegate void FindDelegate(string word, int direction,
                                          bool ignorecase, bool wholeword,
                                          bool regex);
        /// <summary>
        /// 置換デリゲート
        /// </summary>
        /// <param name="word">置換キーワード</param>
        /// <param name="ignorecase">大文字小文字の区別を無視</param>
        /// <param name="wholeword">単語単位で検索</param>
        /// <param name="replace">キーワードの置換文字</param>
        /// <param name="allmatch">全文字列に対するレプレース</param>
        /// <param name="regex">正規表現</param>
        public delegate void ReplaceDelegate(string word, bool ignorecase, bool wholeword,
                                             string replace, bool allmatch, bool regex);

        /// <summary>
        /// 検索イベント
        /// </summary>
        public event FindDelegate FindText;

        /// <summary>
        /// 置換イベント
        /// </summary>
        public event ReplaceDelegate ReplaceText;

        /// <summary>
        /// 初期設定
        /// </summary>
        /// <param name="word">検索文字</param>
        /// <param name="use_regex">正規表現を許可する</param>
        public FindReplaceDialog(string word, bool use_regex) {
            // Must run before anything else, because the combo boxes and check boxes set below are
            // created here.
            InitializeComponent();
            // A null or empty word leaves the find box with its designer value, so opening the
            // dialog with nothing selected does not clear it.
            if ((word != null) && (word.Length > 0)) {
                findComboBox.Text = word;
            }
            this.regexCheckBox.Enabled = use_regex;

            // ApplicationData へのパスを取得する
            m_AppDataPath
                = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData) + @"\KWICFinder4";
            // Depends on m_AppDataPath, which is set on the statement just above.
            LoadHistory();
        }

        /// <summary>
        /// クローズイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FindReplaceDialog_FormClosing(object sender, FormClosingEventArgs e) {
            // Saves both histories on every close, so words used during this session are there the
            // next time the dialog opens.
            SaveHistory();
        }

        /// <summary>
        /// 検索文字履歴の登録
        /// </summary>
        /// <param name="query_word">新規の検索文字</param>
        private void addSearchWordHistory(string query_word) {
            if (query_word == null) {
                return;
            }
            if (query_word.Length == 0) {
                return;
            }
            // IndexOf compares with string equality, so the match is case-sensitive. For example,
            // items [a, b, c] with query b become [a, c] after the removal and [b, a, c] after the
            // insert, so the list never holds duplicates.
            int index = findComboBox.Items.IndexOf(query_word);
            if (index != -1) {
                findComboBox.Items.RemoveAt(index);
            }
            findComboBox.Items.Insert(0, query_word);
            // Selecting the new first item also sets the box text to that word.
            findComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 置換文字履歴の登録
        /// </summary>
        /// <param name="replace_word">新規の置換文字</param>
        private void addReplaceWordHistory(string replace_word) {
            if (replace_word == null) {
                return;
            }
            if (replace_word.Length == 0) {
                return;
            }
            // Same move-to-front rule as the search history, applied to the replacement list.
            int index = replaceComboBox.Items.IndexOf(replace_word);
            if (index != -1) {
                replaceComboBox.Items.RemoveAt(index);
            }
            replaceComboBox.Items.Insert(0, replace_word);
            replaceComboBox.SelectedIndex = 0;
        }

        /// <summary>
        /// 次を検索
        /// </summary>
        private void DoNextWord() {
            // Without find text or a subscriber, nothing happens and the history is left
            // unchanged.
            if ((findComboBox.Text.Length > 0)
                && (FindText != null)) {
                // The direction argument is always 1 from this dialog.
                FindText(findComboBox.Text, 1,
                    this.ignoreCaseCheckBox.Checked,
                    this.wholeWordCheckBox.Checked,
                    this.regexCheckBox.Checked);
                // Runs after the event, so the handler sees exactly what the user typed before the
                // list is reordered.
                addSearchWordHistory(findComboBox.Text);
            }
        }

        /// <summary>
        /// 置換
        /// </summary>
        private void DoReplaceOne() {
            if ((findComboBox.Text.Length > 0)
                && (ReplaceText != null)) {
                ReplaceText(findComboBox.Text,
                            this.ignoreCaseCheckBox.Checked,
                            this.wholeWordCheckBox.Checked,
                            replaceComboBox.Text,
                            false,
                            this.regexCheckBox.Checked);
                // An empty replacement is still passed to ReplaceText, but addReplaceWordHistory
                // ignores it, so deleting by replacing with nothing leaves no history entry.
                addSearchWordHistory(findComboBox.Text);
                addReplaceWordHistory(replaceComboBox.Text);
            }
        }

        /// <summary>
        /// 全置換
        /// </summary>
        private void DoReplaceAll() {
            // The find text is read once and reused for the event and for the history.
            string word = findComboBox.Text;
            if ((word.Length > 0) && (ReplaceText != null)) {
                // Same call as DoReplaceOne except that allmatch is true.
                ReplaceText(word,
                            this.ignoreCaseCheckBox.Checked,
                            this.wholeWordCheckBox.Checked,
                            replaceComboBox.Text,
                            true,
                            this.regexCheckBox.Checked);
                addSearchWordHistory(word);
                addReplaceWordHistory(replaceComboBox.Text);
            }
        }

        /// <summary>
        /// 次を検索 クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void nextButton_Click(object sender, EventArgs e) {
            DoNextWord();
        }

        /// <summary>
        /// 置換 クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void replaceOneButton_Click(object sender, EventArgs e) {
            DoReplaceOne();
        }

        /// <summary>
        /// 全置換 クリック
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void replaceAllButton_Click(object sender, EventArgs e) {
            DoReplaceAll();
        }

        /// <summary>
        /// 置換文字／検索文字履歴の読み込み
        /// </summary>
        private void LoadHistory() {
            // 検索文字の読み込み
            string datafilepath = m_AppDataPath + @"\findtext.dat";
            // 一旦コンボボックス内の文字列をクリア
            findComboBox.Items.Clear();
            // A missing history file, for example on first run, is only reported to the console
            // and leaves the list empty.
            try {
                using (StreamReader sr = new StreamReader(datafilepath, Encoding.UTF8)) {
                    string line;
                    int count = 0;
                    // The count check runs after ReadLine, so a file with 25 lines adds only its
                    // first 20 entries.
                    while ((line = sr.ReadLine()) != null && (count < 20)) {
                        findComboBox.Items.Add(line);
                        count++;
                    }
                }
            } catch (FileNotFoundException fne) {
                Console.WriteLine(fne.Message);
            }

            // 置換文字の読み込み
            datafilepath = m_AppDataPath + @"\repltext.dat";
            // 一旦コンボボックス内の文字列をクリア
            replaceComboBox.Items.Clear();
            try {
                using (StreamReader sr = new StreamReader(datafilepath, Encoding.UTF8)) {
                    string line;
                    int count = 0;
                    while ((line = sr.ReadLine()) != null && (count < 20)) {
                        replaceComboBox.Items.Add(line);
                        count++;
                    }
                }
            } catch (FileNotFoundException fne) {
                Console.WriteLine(fne.Message);
            }
        }

        /// <summary>
        /// 置換文字／検索文字履歴の保存
        /// </summary>
        private void SaveHistory() {
            // ファイルに保存
            string datafilepath = m_AppDataPath + @"\findtext.dat";
            // Passing false overwrites the file instead of appending, so the file mirrors the
            // current list, which can hold more than 20 entries even though only 20 are read back.
            StreamWriter sw = new StreamWriter(datafilepath, false, Encoding.UTF8);
            foreach (string s in findComboBox.Items) {
                // Empty items are skipped so that blank lines are never written back.
                if (s.Length > 0) {
                    sw.WriteLine(s);
                }
            }
            sw.Close();
            // ファイルに保存
            datafilepath = m_AppDataPath + @"\repltext.dat";
            sw = new StreamWriter(datafilepath, false, Encoding.UTF8);
            foreach (string s in replaceComboBox.Items) {
                if (s.Length > 0) {
                    sw.WriteLine(s);
                }
            }
            sw.Close();
        }
    }
}
