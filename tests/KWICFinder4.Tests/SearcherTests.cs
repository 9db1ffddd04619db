/*
 * Checks Searcher and the search flow in the window. It covers finding words in texts of several
 * Japanese encodings and inside a zip, cutting context around each hit, limits and options that
 * narrow a search, thesaurus words, stopping, encoding detection in GetText and the character
 * classes of xctype. Some tests call Find or FindFiles directly and read GetGrepInfo. Others start
 * Form1 through StartOn, run DoSearch, wait, and read the KWIC, tree, console and text panes. Most
 * share Corpus and Options, so changing either moves the expected results of several tests.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace KWICFinder4.Tests
{
    public class SearcherTests
    {
        /// <summary>
        /// Code page 932 (Shift_JIS), used for the corpus file with CRLF line breaks.
        /// </summary>
        static readonly Encoding Sjis = Encoding.GetEncoding(932);

        // A folder of Shift_JIS (CRLF), UTF-8, EUC-JP and ISO-2022-JP texts, one in a subfolder,
        // a zip holding a text, one text over 1 KB and an .exe.
        static string Corpus()
        {
            string dir = App.TempDir();
            File.WriteAllBytes(Path.Combine(dir, "sjis.txt"), Sjis.GetBytes("東京は日本の首都です。\r\n大阪も大きい。\r\n"));
            File.WriteAllText(Path.Combine(dir, "utf8.txt"), "東京と大阪\n", new UTF8Encoding(false));
            File.WriteAllBytes(Path.Combine(dir, "euc.txt"), Encoding.GetEncoding(51932).GetBytes("EUCの東京\n"));
            Directory.CreateDirectory(Path.Combine(dir, "sub"));
            File.WriteAllBytes(Path.Combine(dir, "sub", "deep.txt"), Encoding.GetEncoding(50220).GetBytes("下の東京\n"));
            // 600 repeats of two kanji and a space take 7 bytes each in UTF-8, 4,200 bytes in all,
            // which is over the 1,024-byte MaxSize in Options.
            File.WriteAllText(Path.Combine(dir, "big.txt"), string.Concat(Enumerable.Repeat("東京 ", 600)));
            // prog.exe holds matching text, so only the excluded extension keeps it out of the
            // results.
            File.WriteAllText(Path.Combine(dir, "prog.exe"), "東京");
            using (ZipArchive zip = ZipFile.Open(Path.Combine(dir, "arc.zip"), ZipArchiveMode.Create))
            using (StreamWriter w = new StreamWriter(zip.CreateEntry("docs/in.txt").Open()))
                w.Write("ZIPの中の大阪");
            return dir;
        }

        static Searcher Searcher(SearchOptions o)
        {
            return new Searcher(o, new Dictionary<string, string>());
        }

        static SearchOptions Options()
        {
            // ExtPat admits .exe files but excludeBinExt removes them again, and MaxSize 1024
            // leaves big.txt out; with both rules, corpus hits come only from the small texts and
            // the zip.
            return new SearchOptions { ExtPat = "*.txt;*.exe", excludeBinExt = ".exe,.dll", MaxSize = 1024 };
        }

        static Form1 StartOn(string dir, SearchOptions o)
        {
            Form1 form = App.Start();
            // The root and options are set before any search, because DoSearch reads them.
            App.SetRoot(dir);
            App.Field<SearchPane>(form, "m_SearchPane").SetSearchOptions(o);
            return form;
        }

        [Fact]
        public void SearchFromTheWordBoxShowsEveryHitByFileAndSelectsIt()
        {
            string dir = Corpus();
            Form1 form = StartOn(dir, Options());
            try
            {
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "東京 大阪";
                App.Call(form, "DoSearch");
                App.WaitForSearch(form);

                ListView kwic = App.Field<KWICPane>(form, "m_KWICPane").GetListView();
                string[] rows = kwic.Items.Cast<ListViewItem>()
                    .Select(i => string.Join("|", i.SubItems.Cast<ListViewItem.ListViewSubItem>().Select(s => s.Text))).ToArray();
                string zip = Path.Combine(dir, "arc.zip");
                // Rows come zip first, then the root's files by name, then the subfolder; each
                // line break becomes a space, so a CRLF in sjis.txt shows as two, and the second
                // sjis row carries the line before into its context.
                Assert.Equal(new[]
                {
                    "1|ZIPの中の|大阪||docs/in.txt|" + zip + "|",
                    "1|EUCの|東京| |euc.txt|" + dir,
                    "1||東京|は日本の首都です。  大阪も大きい。  |sjis.txt|" + dir,
                    "2|東京は日本の首都です。  |大阪|も大きい。  |sjis.txt|" + dir,
                    "1||東京|と大阪 |utf8.txt|" + dir,
                    "1|東京と|大阪| |utf8.txt|" + dir,
                    "1|下の|東京| |deep.txt|" + Path.Combine(dir, "sub"),
                }, rows);

                // The tree pane groups hits by file: five files, with sjis.txt third and holding
                // its two hits.
                TreePane tree = App.Field<TreePane>(form, "m_TreePane");
                tree.Activate();
                App.Pump();
                TreeNodeCollection files = tree.GetTreeView().Nodes;
                Assert.Equal(5, files.Count);
                Assert.Equal(Path.Combine(dir, "sjis.txt"), files[2].Text);
                Assert.Equal(2, files[2].Nodes.Count);

                TextBox console = App.Field<TextBox>(App.Field<ConsolePane>(form, "m_ConsolePane"), "textBox1");
                Assert.Contains(Path.Combine(dir, "sjis.txt") + " (2)", console.Text);

                // Row 3 is the hit on the second line of sjis.txt; the first tab-separated field
                // of its Tag is passed to KWICPane_SelectItem together with the hit length 2.
                string[] tag = ((string)kwic.Items[3].Tag).Split('\t');
                App.Call(form, "KWICPane_SelectItem", Path.Combine(dir, "sjis.txt"), int.Parse(tag[0]), 2);
                TextPane text = App.Field<TextPane>(form, "m_TextPane");
                // The selection appears only after pumping, so pumping goes on until there is one
                // or ten seconds have passed.
                DateTime until = DateTime.Now.AddSeconds(10);
                do
                {
                    App.Pump();
                } while (text.GetSelectionLength() == 0 && DateTime.Now < until);
                // The editor control is reached through dynamic, so its Document and Text members
                // are bound at run time.
                dynamic azuki = App.Field<object>(text, "azukiControl1");
                int begin, end;
                // The selection read back must cover exactly the two characters of the hit.
                azuki.Document.GetSelection(out begin, out end);
                Assert.Equal("大阪", (string)azuki.Document.GetTextInRange(begin, end));

                // The hit inside the zip: its entry is extracted and shown with the hit selected.
                kwic.Items[0].Selected = true;
                App.Call(App.Field<KWICPane>(form, "m_KWICPane"), "ShowSelectedItem");
                App.PumpUntil(() => (string)azuki.Text == "ZIPの中の大阪" && text.GetSelectionLength() > 0);
                azuki.Document.GetSelection(out begin, out end);
                Assert.Equal("ZIPの中の大阪", (string)azuki.Text);
                Assert.Equal("大阪", (string)azuki.Document.GetTextInRange(begin, end));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FileNameSearchFillsTheListPane()
        {
            string dir = Corpus();
            SearchOptions o = Options();
            // "DEE" matches deep.txt despite the case difference and although the file is in a
            // subfolder.
            o.FileName = "DEE";
            Form1 form = StartOn(dir, o);
            try
            {
                // With an empty word box only file names are matched, so results fill the list
                // pane and the KWIC list stays empty.
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "";
                App.Call(form, "DoSearch");
                App.WaitForSearch(form);

                ListView list = App.Field<ListPane>(form, "m_ListPane").GetListView();
                Assert.Equal(new[] { "deep.txt" }, list.Items.Cast<ListViewItem>().Select(i => i.Text).ToArray());
                Assert.Empty(App.Field<KWICPane>(form, "m_KWICPane").GetListView().Items);
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void GrepListWritesTheLineOfEachHitWithTheLinesBefore()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "lead.txt"), "ab\nfox");
            // blank.txt starts with an empty line, which must still be written with its number.
            File.WriteAllText(Path.Combine(dir, "blank.txt"), "\nfox");
            Form1 form = StartOn(dir, new SearchOptions { ExtPat = "*.txt" });
            try
            {
                App.Field<ToolStripComboBox>(form, "searchToolStripComboBox").Text = "fox";
                App.Call(form, "DoSearch");
                App.WaitForSearch(form);
                // Grep list settings are private fields set after the search: one line before each
                // hit, line numbers on, file names without folder but with extension, and "--"
                // between files.
                foreach (var setting in new Dictionary<string, object> { { "m_GrepOverlap", 1 }, { "m_GrepLineNum", true }, { "m_GrepFullPath", false }, { "m_GrepExtension", true }, { "m_GrepSeparator", "--" } })
                    typeof(Form1).GetField(setting.Key, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, setting.Value);

                string list = App.Field<string>(form, "m_AppDataPath") + "\\grep.txt";
                App.Call(form, "grepListToolStripMenuItem_Click_1", null, EventArgs.Empty);
                // The list is written in the background; it is whole once its writer lets go of it.
                string text = null;
                // Each file gives a separator, its name and two numbered lines, 4 lines per file
                // and 8 for both, so more than 8 pieces after splitting on \n means both are
                // written; an IOException means the writer still holds the file.
                App.PumpUntil(() =>
                {
                    try { return (text = File.ReadAllText(list)).Split('\n').Length > 8; }
                    catch (IOException) { return false; }
                });
                Assert.Contains("--\nlead.txt\n1 : ab\n2 : fox\n", text);
                Assert.Contains("--\nblank.txt\n1 : \n2 : fox\n", text);
            }
            finally
            {
                form.Close();
            }
        }

        [Theory]
        [InlineData(932, 932)]
        [InlineData(51932, 51932)]
        [InlineData(50220, 50220)]
        [InlineData(65001, 65001)]
        [InlineData(-65001, 65001)]
        [InlineData(1200, 1200)]
        public void GetTextDetectsTheEncoding(int writeAs, int detected)
        {
            // The text mixes kanji, kana, half-width katakana and CRLF, so each encoding must
            // round-trip every kind of character.
            string text = "日本語のテキスト、ｶﾀｶﾅと漢字。\r\nSecond line 東京\r\n";
            string path = Path.Combine(App.TempDir(), "t.txt");
            Encoding enc = Encoding.GetEncoding(Math.Abs(writeAs));
            // A negative code page writes the BOM (UTF-8, and always for UTF-16).
            byte[] bom = writeAs < 0 || writeAs == 1200 ? enc.GetPreamble() : new byte[0];
            File.WriteAllBytes(path, bom.Concat(enc.GetBytes(text)).ToArray());

            Encoding found = null;
            // ISO-2022-JP writes half-width katakana as full-width.
            Assert.Equal(enc.GetString(enc.GetBytes(text)), KWICFinder4.Searcher.GetText(path, 0, ref found));
            // The detected code page is checked as well; -65001 writes a BOM and must still be
            // detected as 65001.
            Assert.Equal(detected, found.CodePage);
        }

        [Fact]
        public void GetTextOfAFileThatCannotBeReadIsNull()
        {
            Encoding enc = Encoding.ASCII;
            // A missing file gives null instead of throwing.
            Assert.Null(KWICFinder4.Searcher.GetText(Path.Combine(App.TempDir(), "none.txt"), 0, ref enc));
        }

        [Fact]
        public void ContextIsCutAroundTheHitWithLineBreaksAsSpaces()
        {
            string dir = App.TempDir();
            // The file mixes CRLF, LF and CR breaks and a tab, so both line counting and the
            // replacement by spaces are checked.
            File.WriteAllText(Path.Combine(dir, "a.txt"), "one\r\ntwo\nthree\rfour KEY\tafter the word\n");
            SearchOptions o = Options();
            o.PreTextLen = 10;
            o.PostTextLen = 8;
            Searcher s = Searcher(o);
            s.Find(new List<string> { dir }, "key", 0);

            KWICInfo k = s.GetGrepInfo().Single().MatchInfo.Single();
            Assert.Equal(new object[] { "hree four ", "KEY", " after t", 20, 4 },
                new object[] { k.PreString, k.MatchString, k.PostString, k.Offset, k.LineNumber });
        }

        [Fact]
        public void LimitsCapHitsPerFileAndFilesPerSearch()
        {
            string dir = App.TempDir();
            foreach (string name in new[] { "a.txt", "b.txt", "c.txt" })
                File.WriteAllText(Path.Combine(dir, name), "x x x x x");
            SearchOptions o = Options();
            o.MaxMatchInFile = 2;
            o.MaxHit = 2;
            Searcher s = Searcher(o);
            s.Find(new List<string> { dir }, "x", 0);

            // Each of three files holds five x; MaxMatchInFile 2 keeps two per file and MaxHit 2
            // stops after two files, giving [2, 2].
            Assert.Equal(new[] { 2, 2 }, s.GetGrepInfo().Select(g => g.MatchInfo.Count).ToArray());
        }

        [Fact]
        public void OptionsChangeWhatIsFound()
        {
            string dir = Corpus();
            // case.txt has a capitalised and a lower-case form, plus "To" and "kyo" split across a
            // line break.
            File.WriteAllText(Path.Combine(dir, "case.txt"), "Tokyo tokyo\nTo\nkyo");
            // euc.txt is backdated so that it alone falls in the date range used below.
            File.SetLastWriteTime(Path.Combine(dir, "euc.txt"), new DateTime(2001, 1, 1));

            Func<Action<SearchOptions>, string, string[]> find = (set, words) =>
            {
                SearchOptions o = Options();
                set(o);
                Searcher s = Searcher(o);
                s.Find(new List<string> { dir }, words, 0);
                return s.GetGrepInfo().Select(g => Path.GetFileName(g.Path) + ":" + string.Join(",", g.MatchInfo.Select(k => k.MatchString))).ToArray();
            };

            // Ignoring case is the default: TOKYO finds both forms in case.txt and nothing
            // elsewhere.
            Assert.Equal(new[] { "case.txt:Tokyo,tokyo" }, find(o => { }, "TOKYO"));
            Assert.Equal(new[] { "case.txt:tokyo" }, find(o => o.IgnoreCase = false, "tokyo"));
            // A regex may cross a line break, and the match string shows the break as a space.
            Assert.Equal(new[] { "case.txt:Tokyo,tokyo,To kyo" }, find(o => o.Regex = true, @"to\s*kyo"));
            // Line-by-line matching stops the regex at line ends, so the split form is dropped.
            Assert.Equal(new[] { "case.txt:Tokyo,tokyo" }, find(o => { o.Regex = true; o.GrepLineByLine = true; }, @"to\s*kyo"));
            // Without subfolders deep.txt is left out; big.txt is still over MaxSize, and prog.exe
            // is still excluded by its extension.
            Assert.Equal(new[] { "euc.txt:東京", "sjis.txt:東京", "utf8.txt:東京" }, find(o => o.SubFolders = false, "東京"));
            // MaxSize 0 lifts the size limit, the b* name filter keeps only big.txt, and
            // MaxMatchInFile 1 cuts its 600 hits to one.
            Assert.Equal(new[] { "big.txt:東京" }, find(o => { o.MaxSize = 0; o.ExtPat = "*.t*"; o.MaxMatchInFile = 1; o.FileName = "b*"; }, "東京"));
            // A file written on ToDate itself is found, so the range includes its end date.
            Assert.Equal(new[] { "euc.txt:東京" }, find(o => { o.LastUpdated = true; o.FromDate = new DateTime(2000, 12, 31); o.ToDate = new DateTime(2001, 1, 1); }, "東京"));
            // An invalid regex finds nothing and does not throw.
            Assert.Empty(find(o => o.Regex = true, "(unclosed"));
        }

        [Fact]
        public void ThesaurusWordsAreSoughtWithTheirLine()
        {
            string dir = App.TempDir();
            File.WriteAllText(Path.Combine(dir, "a.txt"), "首都トーキョーへ");
            string thesaurus = Path.Combine(App.TempDir(), "thesaurus.txt");
            // Each thesaurus line lists related words separated by commas or tabs; searching for
            // one word also seeks the others on its line.
            File.WriteAllText(thesaurus, "大阪,なにわ\n東京\tトーキョー\tTokyo\n");
            SearchOptions o = Options();
            o.ThesaurusPath = thesaurus;
            Searcher s = Searcher(o);
            s.Find(new List<string> { dir }, "東京", 0);

            Assert.Equal("トーキョー", s.GetGrepInfo().Single().MatchInfo.Single().MatchString);
        }

        [Fact]
        public void ArchiveEntriesAreListedExtractedAndSearchedByPath()
        {
            string dir = Corpus();
            string zip = Path.Combine(dir, "arc.zip");
            // ExtractFiles lists the entries by their full names inside the zip.
            Assert.Equal(new[] { "docs/in.txt" }, Archiver.ExtractFiles(zip).Select(e => e.FullName).ToArray());

            string dest = App.TempDir();
            // Extract writes the one entry under dest and keeps its folder path.
            Archiver.Extract(zip, "docs/in.txt", dest);
            Assert.Equal("ZIPの中の大阪", File.ReadAllText(Path.Combine(dest, "docs", "in.txt")));

            Searcher s = Searcher(Options());
            // FindFiles takes an entry as "zip path|entry name", keeps that form as the result's
            // Path and returns results in the order given.
            s.FindFiles(new List<string> { zip + "|docs/in.txt", Path.Combine(dir, "utf8.txt") }, "大阪", 0);
            Assert.Equal(new[] { zip + "|docs/in.txt", Path.Combine(dir, "utf8.txt") }, s.GetGrepInfo().Select(g => g.Path).ToArray());
        }

        [Fact]
        public void StopEndsTheSearchKeepingWhatWasFound()
        {
            string dir = Corpus();
            Searcher s = Searcher(Options());
            // The first echoed line calls Stop, so the search ends early while the one result
            // already found is kept.
            s.EchoDelegate += line => s.Stop();
            s.Find(new List<string> { dir }, "東京 大阪", 0);

            Assert.Single(s.GetGrepInfo());
        }

        [Fact]
        public void CharacterClassesForThePrecedingWord()
        {
            string s = "ひらカタｶﾀ123漢字々x";
            // Worked: hiragana give 1, full- and half-width katakana 2, digits 3, kanji and the
            // repeat mark 々 4, and the ASCII letter 0.
            Assert.Equal(new[] { 1, 1, 2, 2, 2, 2, 3, 3, 3, 4, 4, 4, 0 }, Enumerable.Range(0, s.Length).Select(i => KWICFinder4.Searcher.xctype(s, i)).ToArray());
        }
    }
}
