/*
 * Replaces text in folders of files and writes search results out as grep, KWIC and tag listing
 * files. GrepAndReplace walks a folder tree and keeps files whose extension matches the patterns
 * in a ReplaceInfo. For each such file it reads the text, records the matches, sends each matching
 * line through EchoDelegate, can rename the original to a .BAK backup, and then writes the
 * replaced text. GrepList takes the GrepInfo results from a Searcher, reads each hit file again
 * (extracting archive entries to a temp folder first) and uses the stored offsets and line numbers
 * to cut lines out of that text. Those offsets are only valid if the text is read exactly as the
 * search read it. The Form1 part holds Win32 clipboard-listener imports and the COPYDATASTRUCT
 * layout.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using System.Runtime.Caching;
using System.Linq;
using System.Resources;
using System.Globalization;
using System.Threading.Tasks;
using System.Runtime.InteropServices;
using System.IO;
using System.Security.Principal;
using WeifenLuo.WinFormsUI.Docking;
using System.IO.Compression;

namespace KWICFinder4
{
    public partial class Form1 : Form
    {
        #region Win32ClipBoard Wrapping Class

        //Win32ClipBoardをラップした内部クラス
        internal static class Win32ClipBoard
        {

            /// <summary>
            /// Windows sends this message to every window registered through
            /// AddClipboardFormatListener whenever the clipboard contents change.
            /// </summary>
            public const int WM_CLIPBOARDUPDATE = 0x031D;

            //http://msdn.microsoft.com/ja-jp/library/cc256147.aspx
            //AddClipboardFormatListenerより
            [DllImport("user32.dll", SetLastError = true)]
            public static extern bool AddClipboardFormatListener(
                IntPtr hwnd
            );

            //http://msdn.microsoft.com/ja-jp/library/cc256166.aspx
            //RemoveClipboardFormatListenerより
            [DllImport("user32.dll", SetLastError = true)]
            public static extern void RemoveClipboardFormatListener(
                IntPtr hwnd
            );
        }

        #endregion

        #region Process comunication Structure

        //プロセス間通信で使うための構造体
        public struct COPYDATASTRUCT
        {
            /// <summary>
            /// Mirrors the Win32 COPYDATASTRUCT passed with WM_COPYDATA: dwData is a free value for
            /// the receiver, and cbData is the byte count of the data behind lpData.
            /// </summary>
            public IntPtr dwData;
            public int cbData;

            /// <summary>
            /// lpData is marshalled as a pointer to an ANSI string, so cbData has to count bytes in
            /// that encoding, including any terminator the receiver expects.
            /// </summary>
            [MarshalAs(UnmanagedType.LPStr)]
            public string lpData;
        }

        #endregion

        private delegate void ShowResultDelegate(string text);

    }
    // class ReplaceInfo -----------------------------------------------------
    public class ReplaceInfo
    {
        /// <summary>
        /// Parameters for one grep-and-replace run over a folder tree.
        /// </summary>
        public string Path { get; set; }
        /// <summary>
        /// Semicolon-separated patterns of the form "*.ext" or "*.ext*". ReplaceFolders keeps only
        /// the items that contain exactly one dot.
        /// </summary>
        public string Ext { get; set; }
        public string Find { get; set; }
        public string Replace { get; set; }
        public bool Regex { get; set; }
        public bool IgnoreCase { get; set; }
        public bool SubFolder { get; set; }
        public bool Backup { get; set; }
        /// <summary>
        /// Passed to Searcher.GetText as the code page used to read files. OutCodePage 0 keeps the
        /// encoding that the read returned, and any other value names the code page to write with.
        /// </summary>
        public int InCodePage { get; set; }
        public int OutCodePage { get; set; }

        public ReplaceInfo()
        {
            // By default the pattern is "*.txt", the search is literal and case-sensitive, no
            // subfolders are included, a backup is kept, and both code pages are 0.
            Path = "";
            Ext = "*.txt";
            Find = "";
            Replace = "";
            Regex = false;
            IgnoreCase = false;
            SubFolder = false;
            Backup = true;  
            InCodePage = 0;
            OutCodePage = 0;
        }
        public ReplaceInfo(string path, string ext, string find, string replace, bool regex, bool ignoreCase, bool subFolder, bool backup, int inCodePage, int outCodePage)
        {
            Path = path;
            Ext = ext;
            Find = find;
            Replace = replace;
            Regex = regex;
            IgnoreCase = ignoreCase;
            SubFolder = subFolder;
            Backup = backup;
            InCodePage = inCodePage;
            OutCodePage = outCodePage;
        }
    }
    // class Grep ------------------------------------------------------------
    public class GrepAndReplace
    {
        /// <summary>
        /// Receives one line of output at a time: a file path, a "line : text" grep line, or "path
        /// : error message" for a file that failed.
        /// </summary>
        public delegate void EchoDelegateHandler(string mess);
        public event EchoDelegateHandler EchoDelegate;

        /// <summary>
        /// Lower-case extension patterns built by ReplaceFolders and read by extCheck. Every
        /// recursive call rebuilds this array from the same Ext string.
        /// </summary>
        private string[] g_extArray;

        // 再帰ディレクトリ検索
        public void ReplaceFolders(string dir, ReplaceInfo repInfo)
        {
            // Turns each Ext item into ".ext" by taking the text after its single dot. For
            // example, "*.TXT;*.htm*" becomes ".txt" and ".htm*". Items such as "txt" or
            // "*.tar.gz" split into a number of parts other than two and are dropped.
            char[] delimiterChars = { ';' };
            string[] strSplitExt = repInfo.Ext.Split(delimiterChars);
            List<string> extList = new List<string>();
            foreach (var item in strSplitExt)
            {
                char[] delimiters = { '.' };
                string[] splitExt = item.Split(delimiters);
                if (splitExt.Length == 2)
                {
                    extList.Add("." + splitExt[1].ToLower());
                }
            }
            g_extArray = extList.ToArray();

            // A file that can't be replaced, such as a locked one, is echoed with the error and the
            // rest go on. Any other exception abandons the rest of this folder and its subfolders
            // without a message.
            try
            {
                foreach (string path in Directory.GetFiles(dir))
                {
                    string ext = System.IO.Path.GetExtension(path);
                    if (extCheck(ext.ToLower()))
                    {
                        try
                        {
                            ReplaceFile(path, repInfo);
                        }
                        catch (System.Exception ex)
                        {
                            if (EchoDelegate != null) EchoDelegate(path + " : " + ex.Message);
                        }
                    }
                }

                //サブフォルダ
                {
                    // Recursion only follows subfolders when SubFolder is set. Each subfolder is
                    // processed with the same ReplaceInfo.
                    if (repInfo.SubFolder)
                    foreach (string path in Directory.GetDirectories(dir))
                    {
                        ReplaceFolders(path, repInfo);
                    }
                }
            }
            catch (System.Exception)
            {
            }
        }
        // 拡張子チェック
        public bool extCheck(string ext)
        {
            // Checks an extension against g_extArray, so ReplaceFolders must build that array
            // first. A pattern ending in '*' matches by prefix, so ".htm*" accepts ".htm" and
            // ".html". Any other pattern must match the whole extension, ignoring case.
            foreach (string strext in g_extArray)
            {
                char[] delimiters = { '*' };
                if (strext.EndsWith("*"))
                {
                    if (ext.ToLower().StartsWith(strext.TrimEnd(delimiters)))
                    {
                        return true;
                    }
                }
                else
                {
                    if (ext.Equals(strext, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        // 置換（ファイル単体）
        // 引数：ファイル名，置き換え情報
        private void ReplaceFile(string path, ReplaceInfo repInfo)
        {
            //存在チェック
            if (!File.Exists(path))
            {
                // Hidden and system files are skipped. Files that are missing, unreadable (null)
                // or empty also return here, and none of them is echoed or backed up.
                return;
            }
            FileInfo finfo = new FileInfo(path);

            //属性チェック
            if ((finfo.Attributes & FileAttributes.Hidden) == FileAttributes.Hidden
            || (finfo.Attributes & FileAttributes.System) == FileAttributes.System)
            {
                return;
            }

            string fileContents = "";  
            Encoding encoding = Encoding.ASCII;
            // encoding is passed by ref, so GetText can hand back the encoding it used. That value
            // is used again when the file is written, unless OutCodePage overrides it.
            fileContents = Searcher.GetText(path, repInfo.InCodePage, ref encoding);
            if (fileContents == null)
            {
                return;
            }
            if (fileContents.Length == 0)
            {
                return;
            }
            LineCounter lineCounter = new LineCounter();

            List<MatchInfo> matchList = new List<MatchInfo>();
            if (repInfo.Regex)
            {
                // Multiline makes ^ and $ match at every line break. The same options are used for
                // the Matches call and for the static Regex.Replace below, so the replaced spans
                // are the spans that were echoed.
                RegexOptions reOpt = RegexOptions.Multiline;
                if (repInfo.IgnoreCase)
                {
                    reOpt |= RegexOptions.IgnoreCase;
                }
                Regex re = new Regex(repInfo.Find, reOpt);
                // 検索して記録
                MatchCollection ma = re.Matches(fileContents);
                if (ma.Count == 0)
                {
                    return;
                }
                foreach (Match m in ma)
                {
                    // The line number is looked up for each match's start offset, and MakeGrepList
                    // uses it to print each line only once.
                    int lineNumber = lineCounter.LineNumber(m.Index, fileContents);
                    matchList.Add(new MatchInfo(m.Index, m.Value, lineNumber));
                }
                // KWICデータ取り
                MakeGrepList(path, fileContents, matchList);
                // 置換
                fileContents = Regex.Replace(fileContents, repInfo.Find, repInfo.Replace, reOpt);
            }
            else
            {
                // The literal search compares with the current culture, so it follows culture
                // comparison rules rather than plain character equality. The same CompareInfo and
                // options go to StringReplace, so the listing and the replacement agree.
                CompareInfo myComp = CultureInfo.CurrentCulture.CompareInfo;
                CompareOptions option = CompareOptions.None;
                if (repInfo.IgnoreCase)
                {
                    option |= CompareOptions.IgnoreCase;
                }
                // 検索して記録
                int offset = myComp.IndexOf(fileContents, repInfo.Find, option);
                // Matches do not overlap: the search resumes right after the previous match. In
                // "aaaa" with Find "aa", matches are found at 0 and 2 only. The early break covers
                // a match that ends the text, where a start index equal to the length would be
                // passed to IndexOf.
                while (0 <= offset)
                {
                    int lineNumber = lineCounter.LineNumber(offset, fileContents);
                    matchList.Add(new MatchInfo(offset, fileContents.Substring(offset, repInfo.Find.Length), lineNumber));
                    offset = offset + repInfo.Find.Length;
                    if (offset >= fileContents.Length)
                    {
                        break;
                    }
                    offset = myComp.IndexOf(fileContents, repInfo.Find, offset, option);
                }
                if (matchList.Count == 0)
                {
                    return;
                }
                // KWICデータ取り
                MakeGrepList(path, fileContents, matchList);
                // 置換
                fileContents = StringReplace(fileContents, repInfo.Find, repInfo.Replace, -1, myComp, option);
            }
            // 元ファイルのバックアップ
            if (repInfo.Backup)
            {
                // The backup adds .BAK to the whole name, so "a.txt" and "a.cs" in one folder get
                // "a.txt.BAK" and "a.cs.BAK". An old backup is deleted first because File.Move
                // throws when the target exists.
                string duppath = Path.Combine(finfo.DirectoryName, Path.GetFileName(path) + ".BAK");
                // An existing backup from an earlier run is replaced by this run's original.
                if (File.Exists(duppath))
                {
                    File.Delete(duppath);
                }
                // After the move, path no longer exists, so the writers below create a new file.
                // Without a backup the original is overwritten in place.
                File.Move(path, duppath);
            }

            // 文字コード指定
            if (repInfo.OutCodePage != 0)
            {
                encoding = Encoding.GetEncoding(repInfo.OutCodePage);
            }
            // 文字コード判定は行わない。ただしUnicodeは特別扱い。
            if (encoding == Encoding.UTF8)
            {
                // When the encoding is the Encoding.UTF8 object, StreamWriter's default encoding
                // is used instead. That is UTF-8 without a byte-order mark, so no BOM is added to
                // the output.
                StreamWriter sw1 = new StreamWriter(path, false);
                sw1.Write(fileContents);
                sw1.Close();
            }
            else
            {
                StreamWriter sw1 = new StreamWriter(path, false, encoding);
                sw1.Write(fileContents);
                sw1.Close();
            }
        }
        // Grepリストの形成
        private void MakeGrepList(string path, string fileContents, List<MatchInfo> matchList)
        {
            // Nothing is computed without a listener.
            if (EchoDelegate == null)
            {
                return;
            }
            // Grepリストへのファイル名の追加
            EchoDelegate(path);

            // Grepリストへ検索一致部分の周辺を追加（同一行は一回だけ）
            int before = -1;
            foreach (MatchInfo mi in matchList)
            {
                // 前の行と違う行の場合だけ追加
                if (mi.LineNumber != before)
                {
                    before = mi.LineNumber;
                    // 行の先頭オフセットを求める
                    int iStart = mi.Index;
                    while (iStart > 0 && fileContents[iStart] != '\r' && fileContents[iStart] != '\n')
                    {
                        iStart--;
                    }
                    if (fileContents[iStart] == '\r' || fileContents[iStart] == '\n')
                    {
                        iStart++;
                    }
                    // 行の終端オフセットを求める
                    int iEnd = iStart;
                    while (iEnd < fileContents.Length && fileContents[iEnd] != '\r' && fileContents[iEnd] != '\n')
                    {
                        iEnd++;
                    }
                    // 行を出力
                    string lineString = fileContents.Substring(iStart, iEnd - iStart);
                    EchoDelegate(mi.LineNumber.ToString() + " : " + lineString);
                }
            }
        }

        //StringReplaceG(文字列置換) - 大文字小文字を区別するかどうかを指定可能
        public static string StringReplace(
            string input,
            string oldValue,
            string newValue,
            int count,
            CompareInfo compInfo,
            CompareOptions compOptions)
        {
            // Empty or null input or oldValue, and a count of 0, return the input unchanged. A
            // negative count such as -1 never equals useCount, so every occurrence is replaced.
            if (input == null || input.Length == 0 || oldValue == null || oldValue.Length == 0 || count == 0)
                return input;
            if (compInfo == null)
            {
                // With no CompareInfo, matching falls back to the invariant culture with ordinal
                // comparison, and any options passed in are ignored.
                compInfo = CultureInfo.InvariantCulture.CompareInfo;
                compOptions = CompareOptions.Ordinal;
            }

            int inputLength = input.Length;
            int oldValueLength = oldValue.Length;
            StringBuilder output = new StringBuilder(inputLength);

            int startIndex = 0,
                foundIndex = -1,
                useCount = 0;
            do
            {
                // Each search starts just past the previous replacement, so text that newValue
                // inserts is never searched again. Replacing "a" with "aa" in "aXa" gives "aaXaa".
                foundIndex = compInfo.IndexOf(
                    input,
                    oldValue,
                    startIndex,
                    compOptions);

                if (foundIndex < 0)
                {
                    output.Append(input.Substring(startIndex));
                    break;
                }

                output.Append(input.Substring(
                    startIndex,
                    foundIndex - startIndex));
                output.Append(newValue);

                startIndex = foundIndex + oldValueLength;
                useCount++;
                // After count replacements, the untouched rest is copied. For "aXbXc", "X", "--"
                // and count 1 the result is "a--bXc".
                if (useCount == count)
                {
                    output.Append(input.Substring(startIndex));
                    break;
                }
            } while (startIndex < inputLength);

            // When the last match ends exactly at the end of the input, the loop condition fails
            // and there is no remainder to append.
            return output.ToString();
        }

        //StringReplaceI(文字列置換) - カルチャが不変カルチャ
        public static string StringReplace(
            string input,
            string oldValue,
            string newValue,
            int count,
            bool ignoreCase)
        {
            // Both branches use ordinal comparison, so no culture rules apply. IgnoreCase only
            // changes letter case matching.
            if (ignoreCase)
                return StringReplace(
                    input,
                    oldValue,
                    newValue,
                    count,
                    CultureInfo.InvariantCulture.CompareInfo,
                    CompareOptions.OrdinalIgnoreCase);
            else
                return StringReplace(
                    input,
                    oldValue,
                    newValue,
                    count,
                    CultureInfo.InvariantCulture.CompareInfo,
                    CompareOptions.Ordinal);
        }
    }
    //GrepInfo Grep情報
    public class GrepInfo
    {
        public string Path { get; set; }
        /// <summary>
        /// One KWICInfo per hit in this file. Its offsets point into the text extracted from Path.
        /// </summary>
        public List<KWICInfo> MatchInfo;

        //コンストラクタ
        public GrepInfo(string path, List<KWICInfo> matchInfo)
        {
            this.Path = path;
            this.MatchInfo = matchInfo;
        }
    }
    //KWICInfo KWIC情報
    public class KWICInfo
    {
        /// <summary>
        /// A match together with the text before and after it, its start Offset in the extracted
        /// text, and its LineNumber.
        /// </summary>
        public string PreString { get; set; }
        public string MatchString { get; set; }
        public string PostString { get; set; }
        public int Offset { get; set; }
        public int LineNumber { get; set; }

        //コンストラクタ
        public KWICInfo(string preString, string matchString, string postString, int offset, int linenumber)
        {
            this.PreString = preString;
            this.MatchString = matchString;
            this.PostString = postString;
            this.Offset = offset;
            this.LineNumber = linenumber;
        }
    }
    //LineInfo 行の位置情報
    public class LineInfo
    {
        /// <summary>
        /// Start and length of one line inside the re-read text, with no line-break characters
        /// included.
        /// </summary>
        public int Offset { get; set; }
        public int Length { get; set; }

        //コンストラクタ
        public LineInfo(int offset, int length)
        {
            this.Offset = offset;
            this.Length = length;
        }
    }

    class GrepList
    {
        /// <summary>
        /// Writes a grep listing: a separator line, then the file's full path or name, then each
        /// matched line. With overlap &gt; 0, up to overlap lines before and after each matched
        /// line are added too. This is an async void method, so the caller is not told when writing
        /// finishes or whether it failed.
        /// </summary>
        public static async void MakeGrepList(Searcher searcher, string outpath, Encoding encoding, string separator, int overlap, bool grepLineNum, bool grepFullPath, bool grepExtension)
        {
            // Files inside archives are extracted under the user's roaming application data
            // folder, in a folder named after the archive file.
            string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\KWICFinder4\\Temp";
            List<GrepInfo> gList = searcher.GetGrepInfo();
            using (StreamWriter sw = new StreamWriter(outpath, false, encoding))
            foreach (GrepInfo ginfo in gList)
            {
                sw.WriteLine(separator);
                if (grepFullPath)
                {
                    sw.WriteLine(ginfo.Path);
                }
                else
                {
                    // grepExtension only matters when the full path is not printed.
                    if (grepExtension)
                        sw.WriteLine(Path.GetFileName(ginfo.Path));
                    else
                        sw.WriteLine(Path.GetFileNameWithoutExtension(ginfo.Path));
                }

                string text = null;
                string filepath = ginfo.Path;
                char[] del = { '|' };
                // A path in the form "archive|entry" names an entry inside an archive. The entry
                // is extracted and read from disk as "Temp\<archive name>\<entry>", with '/'
                // turned into '\'.
                string[] zips = filepath.Split(del);
                string zipEntry = null;
                if (zips.Length>1)
                {
                    filepath = zips[0];
                    zipEntry = zips[1];
                }
                if (zipEntry != null && zipEntry.Length > 0)
                {
                    //zip内の抽出
                    string lpath = Path.GetFileName(filepath);
                    if (!Directory.Exists(tempPath + "\\" + lpath))
                    {
                        Directory.CreateDirectory(tempPath + "\\" + lpath);
                    }
                    Archiver.Extract(filepath, zipEntry, tempPath + "\\" + lpath);
                    filepath = tempPath + "\\" + lpath + "\\" + zipEntry.Replace('/', '\\');
                }


                //ファイルの読込
                string ext = Path.GetExtension(filepath.ToLower());
                char[] delimiter = { ',' };
                string[] iFilterExtList = searcher.GetSearchOptions().iFilterExt.Split(delimiter);
                var filter = searcher.GetFilter(ext);
                if (filter!=null)
                {
                    text = await Task.Run(() => searcher.GetTextExtFilter(filepath, filter));
                }
                else if (Array.IndexOf(iFilterExtList, ext) > -1)
                {
                    text = await Task.Run(() => searcher.GetTextIFilter(filepath));
                }
                else if (Array.IndexOf(searcher.docExtList, ext) > -1 || searcher.GetSearchOptions().HTMLRemoveTag && Array.IndexOf(searcher.htmlExtList, ext) > -1)
                {
                    text = await Task.Run(() => searcher.xdoc2txt(filepath));
                }
                else
                {
                    Encoding encode = Encoding.ASCII;
                    // A null result becomes "", so the offset lookups below work on an empty
                    // string.
                    text = await Task.Run(()=> Searcher.GetText(filepath, Form1.GetCodePage(), ref encode));
                    if (text == null)
                    {
                        text = "";
                    }
                }
                //行番号と行を取得
                //テキストは並び順を保証するためにソート
                SortedDictionary<int, LineInfo> grepLines = new SortedDictionary<int, LineInfo>();
                // MatchInfo offsets are used as indexes into text, so the text must come out
                // exactly as the search produced it. The reader chosen above must therefore follow
                // the same order: extension filter, IFilter list, document list, then plain text.
                foreach (KWICFinder4.KWICInfo kitem in ginfo.MatchInfo)
                {
                    // Each line is measured once, however many matches it holds. The
                    // SortedDictionary keeps the lines in line-number order, whatever order the
                    // matches and context lines were added in.
                    if (!grepLines.ContainsKey(kitem.LineNumber))
                    {
                        //行の先頭オフセットを取得
                        int iStart = kitem.Offset;
                        while (iStart > 0 && text[iStart] != '\r' && text[iStart] != '\n')
                        {
                            iStart--;
                        }
                        // Steps past the line break that stopped the scan. At offset 0 with a
                        // non-break character the line starts at 0.
                        if (text[iStart] == '\r' || text[iStart] == '\n')
                        {
                            iStart++;
                        }
                        //行の末尾オフセットを取得
                        int iEnd = iStart;
                        while (iEnd < text.Length && text[iEnd] != '\r' && text[iEnd] != '\n')
                        {
                            iEnd++;
                        }
                        // The line number is the key. A context line added earlier for a nearby
                        // match is not added again, because of the ContainsKey checks.
                        grepLines.Add(kitem.LineNumber, new LineInfo(iStart, iEnd - iStart));
                        //指定された前行を取得する。
                        if (overlap > 0)
                        {
                            //前行分
                            int lineNumber = kitem.LineNumber;
                            // Walks back one line per pass. In "L1\r\nL2\r\nL3" with a match in L3
                            // at offset 8 and overlap 1, preIndex steps over '\n' at 7 and '\r' at
                            // 6 to 5, so indexEnd is 6. The scan back stops at the '\n' at 3 and
                            // moves to 4, adding "L2" as (4, 2). The loop then ends because the
                            // line count is used up.
                            int preIndex = iStart;
                            // The loop stops at the first line of the text or once overlap lines
                            // have been taken, whichever comes first.
                            while (lineNumber > 0 && (lineNumber > kitem.LineNumber - overlap && preIndex > 0))
                            {
                                //行末の除去
                                preIndex--;
                                if (text[preIndex] == '\n')
                                {
                                    preIndex--;
                                }
                                if (preIndex >= 0 && text[preIndex] == '\r')
                                {
                                    preIndex--;
                                }
                                int indexEnd = preIndex + 1;
                                while (preIndex > 0 && text[preIndex] != '\r' && text[preIndex] != '\n')
                                {
                                    preIndex--;
                                }
                                // The line starts after its line break, or at the start of the text.
                                if (preIndex < 0 || text[preIndex] == '\r' || text[preIndex] == '\n')
                                {
                                    preIndex++;
                                }

                                lineNumber--;

                                if (!grepLines.ContainsKey(lineNumber))
                                {
                                    grepLines.Add(lineNumber, new LineInfo(preIndex, indexEnd - preIndex));
                                }
                            }
                            //後ろ行分
                            preIndex = iEnd;
                            lineNumber = kitem.LineNumber;
                            while (preIndex < text.Length && lineNumber < kitem.LineNumber + overlap)
                            {
                                //行末の除去
                                if (text[preIndex] == '\r')
                                {
                                    preIndex++;
                                }
                                if (text[preIndex] == '\n')
                                {
                                    preIndex++;
                                }
                                int indexEnd = preIndex;
                                while (indexEnd < text.Length && text[indexEnd] != '\r' && text[indexEnd] != '\n')
                                {
                                    indexEnd++;
                                }
                                lineNumber++;
                                if (!grepLines.ContainsKey(lineNumber))
                                {
                                    grepLines.Add(lineNumber, new LineInfo(preIndex, indexEnd - preIndex));
                                }
                                preIndex = indexEnd;
                            }
                        }
                    }
                }
                //grepLinesをファイルに出力
                int bef = -1;
                foreach (KeyValuePair<int, LineInfo> kvp in grepLines)
                {
                    int num = kvp.Key;
                    LineInfo li = kvp.Value;
                    if (overlap > 0 && bef > -1 && (num-bef)>1)
                    {
                        sw.WriteLine("--");
                    }
                    string lineText = text.Substring(li.Offset, li.Length);
                    if (grepLineNum == true)
                        sw.Write(num.ToString() + " : ");
                    sw.WriteLine(lineText);
                    bef = num;
                }
            }
        }
        /// <summary>
        /// Writes a tab-separated KWIC table: a header from resources (the literal two-character
        /// sequence "\t" becomes a tab), then one row per match with directory, file name, line,
        /// offset, before-text, match and after-text. Processing stops at the first GrepInfo whose
        /// MatchInfo is null.
        /// </summary>
        public static void MakeKWICList(Searcher searcher, string outpath, Encoding encoding, bool bPrevWord)
        {
            List<GrepInfo> gList = searcher.GetGrepInfo();
            StreamWriter sw = new StreamWriter(outpath, false, encoding);
            if (bPrevWord)
            {
                sw.WriteLine(Properties.Resources.headerString1.Replace("\\t", "\t"));
            }
            else
            {
                sw.WriteLine(Properties.Resources.headerString.Replace("\\t", "\t"));
            }
            foreach (GrepInfo ginfo in gList)
            {
                if (ginfo.MatchInfo == null)
                {
                    break;
                }
                foreach (KWICFinder4.KWICInfo kitem in ginfo.MatchInfo)
                {
                    try
                    {
                        System.IO.FileInfo fileInfo = new System.IO.FileInfo(ginfo.Path);
                        string dir = fileInfo.DirectoryName;
                        string fname = fileInfo.Name;
                        string prestring = kitem.PreString;
                        string matchstring = "";
                        // With bPrevWord, the end of PreString is split off as an extra column.
                        // The code first steps back over the run of characters that share the last
                        // character's Searcher.xctype value.
                        if (bPrevWord && kitem.PreString.Length > 0)
                        {
                            int pindex = kitem.PreString.Length - 1;
                            int ctype = Searcher.xctype(kitem.PreString, pindex);

                            while (pindex > 0 && ctype == Searcher.xctype(kitem.PreString, pindex - 1))
                            {
                                pindex--;
                            }
                            //Hiragana,Katakana,Numberのみ連接
                            if (ctype == 1 || ctype == 2 || ctype == 3)
                            {
                                while (pindex > 0 && 3 == Searcher.xctype(kitem.PreString, pindex - 1))
                                {
                                    pindex--;
                                }
                            }
                            //漢字
                            else if (ctype == 4 && pindex > 0)
                            {
                                //漢字の時は漢字は除外
                                ctype = Searcher.xctype(kitem.PreString, pindex - 1);
                                while (pindex > 0 && ctype == Searcher.xctype(kitem.PreString, pindex - 1))
                                {
                                    pindex--;
                                }
                            }
                            matchstring = kitem.PreString.Substring(pindex);
                            prestring = kitem.PreString.Substring(0, pindex);
                        }

                        if (bPrevWord)
                        {
                            // In this mode the PreString column holds only the part before the
                            // split-off word, and that word gets its own column.
                            string outStr = dir + "\t" + fname + "\t" + kitem.LineNumber.ToString() + "\t" + kitem.Offset.ToString() + "\t" + prestring + "\t" + matchstring + "\t" + kitem.MatchString + "\t" + kitem.PostString;
                            sw.WriteLine(outStr);
                        }
                        else
                        {
                            string outStr = dir + "\t" + fname + "\t" + kitem.LineNumber.ToString() + "\t" + kitem.Offset.ToString() + "\t" + kitem.PreString + "\t" + kitem.MatchString + "\t" + kitem.PostString;
                            sw.WriteLine(outStr);
                        }
                    }
                    catch (System.Exception)
                    {
                    }
                }
            }
            sw.Close();
        }
        /// <summary>
        /// Writes a separator per file, then one "path(line):text" line for each match. Unlike the
        /// grep listing, a line with several matches appears several times. The path printed is the
        /// stored one, including any "|entry" part, not the temp file that was read.
        /// </summary>
        public static async void MakeTags(Searcher searcher, string outpath, Encoding encoding, string separator)
        {
            string tempPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\KWICFinder4\\Temp";
            List<GrepInfo> gList = searcher.GetGrepInfo();
            using (StreamWriter sw = new StreamWriter(outpath, false, encoding))
            foreach (GrepInfo ginfo in gList)
            {
                sw.WriteLine(separator);
                string text = null;
                string filepath = ginfo.Path;
                char[] del = { '|' };
                string[] zips = filepath.Split(del);
                string zipEntry = null;
                if (zips.Length > 1)
                {
                    filepath = zips[0];
                    zipEntry = zips[1];
                }
                // Archive entries are extracted and read the same way as in MakeGrepList, so
                // offsets line up with the search text.
                if (zipEntry != null && zipEntry.Length > 0)
                {
                    //zip内の抽出
                    string lpath = Path.GetFileName(filepath);
                    if (!Directory.Exists(tempPath + "\\" + lpath))
                    {
                        Directory.CreateDirectory(tempPath + "\\" + lpath);
                    }
                    Archiver.Extract(filepath, zipEntry, tempPath + "\\" + lpath);
                    filepath = tempPath + "\\" + lpath + "\\" + zipEntry.Replace('/', '\\');
                }

                //ファイルの読込
                string ext = Path.GetExtension(filepath.ToLower());
                char[] delimiter = { ',' };
                string[] iFilterExtList = searcher.GetSearchOptions().iFilterExt.Split(delimiter);
                var filter = searcher.GetFilter(ext);
                if (filter != null)
                {
                    text = await Task.Run(() => searcher.GetTextExtFilter(filepath, filter));
                }
                else if (Array.IndexOf(iFilterExtList, ext) > -1)
                {
                    text = await Task.Run(() => searcher.GetTextIFilter(filepath));
                }
                else if (Array.IndexOf(searcher.docExtList, ext) > -1 || searcher.GetSearchOptions().HTMLRemoveTag && Array.IndexOf(searcher.htmlExtList, ext) > -1)
                {
                    text = await Task.Run(() => searcher.xdoc2txt(filepath));
                }
                else
                {
                    Encoding encode = Encoding.ASCII;
                    text = await Task.Run(() => Searcher.GetText(filepath, Form1.GetCodePage(), ref encode));
                    if (text == null)
                    {
                        text = "";
                    }
                }

                //行番号と行を取得
                foreach (KWICFinder4.KWICInfo kitem in ginfo.MatchInfo)
                {
                    //行の先頭オフセットを取得
                    int iStart = kitem.Offset;
                    while (iStart > 0 && text[iStart] != '\r' && text[iStart] != '\n')
                    {
                        iStart--;
                    }
                    if (text[iStart] == '\r' || text[iStart] == '\n')
                    {
                        iStart++;
                    }
                    //行の末尾オフセットを取得
                    int iEnd = kitem.Offset;
                    while (iEnd < text.Length && text[iEnd] != '\r' && text[iEnd] != '\n')
                    {
                        iEnd++;
                    }
                    string lineText = text.Substring(iStart, iEnd - iStart);
                    sw.WriteLine(ginfo.Path + "(" + kitem.LineNumber.ToString() + "):" + lineText);
                }
            }
        }
    }
}
