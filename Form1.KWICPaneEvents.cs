/*
 * Handles events from the folder tree and the KWIC result pane: refreshing the file list when
 * folders are checked, opening or editing a hit's file, and loading a selected hit's text into the
 * text pane with its matches highlighted. A hit path of the form "archive|entry" names an entry
 * inside an archive, which each handler extracts under m_TempPath into a subfolder named after the
 * archive file, but only after IsPathInsideFolder confirms the target stays inside that subfolder.
 * The open and edit handlers set m_curTextFile and m_curArcPath, the same fields the select
 * handler compares to decide whether to reload.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading.Tasks;
using System.Diagnostics;
using System.Windows.Forms;

using System.IO;
using Microsoft.Win32;	// レジストリ
using IFilterTextReader;


namespace KWICFinder4
{
    public partial class Form1 : Form
    {
		/////////////////////////
		// 選択フォルダ変更
        private void explorerPane_AfterCheck(object sender, TreeViewEventArgs e)
        {
            // The list is rebuilt only when m_ShowWhenCheckedFolder is set; otherwise checking a
            // folder changes the selection without refreshing the list.
            if (m_ShowWhenCheckedFolder)
            {
				// チェックされたフォルダから一覧を作成
                m_ListPane.showListItems(GetSelectedPaths(), isListExtFilter());
            }
        }

		// EditorPane
        private void KWICPane_OpenFile(string path)
        {
			string org_path = null;
			string arcpath = null;
			char[] delimiterChars1 = { '|' }; 
			// A plain path has no '|' and yields one element, so it is opened as is; with more
			// than one '|', only the first two parts are used.
			string[] arr = path.Split(delimiterChars1);

			if (arr.Length > 1) {
				org_path = arr[0];
				arcpath = arr[1];

				m_curTextFile = org_path;
				m_curArcPath = arcpath;

				// 一時フォルダに抽出
				string dir = System.IO.Path.GetFileName(m_curTextFile);
				// For archive C:\a\data.zip and entry docs/x.txt, the target is
				// m_TempPath\data.zip\docs\x.txt; slashes become backslashes so the entry maps to
				// nested folders.
				path = m_TempPath + @"\" + dir + @"\" + arcpath.Replace('/', '\\');
				// An entry name that climbs out with '..' resolves outside the archive's temp
				// folder, and then nothing is extracted or opened.
				if (!IsPathInsideFolder(m_TempPath + @"\" + dir, path)) {
					return;
				}
				// An entry already extracted by an earlier call is reused rather than extracted
				// again.
				if (!System.IO.File.Exists(path)) {
					if (!System.IO.Directory.Exists(m_TempPath + @"\" + dir)) {
						System.IO.Directory.CreateDirectory(m_TempPath + @"\" + dir);
					}
					// 一時フォルダに抽出
					Archiver.Extract(m_curTextFile, arcpath, m_TempPath + @"\" + dir);
				}
			}

			// 関連づけられたプログラムで自由に開く
			try {
				// The file opens in the program associated with its extension; any failure to
				// start is swallowed.
				new Process { StartInfo = { FileName = path, UseShellExecute = true } }.Start();
			}catch (System.Exception) {
				// ファイル拡張子が無い。
			}
		}
		
		// EditorPane
        private void KWICPane_EditFile(string path, int line)
        {
			string org_path = null;
			string arcpath = null;
			char[] delimiterChars1 = { '|' }; 
			string[] arr = path.Split(delimiterChars1);

			if (arr.Length > 1) {
				org_path = arr[0];
				arcpath = arr[1];

				m_curTextFile = org_path;
				m_curArcPath = arcpath;

				// 一時フォルダに抽出
				string dir = System.IO.Path.GetFileName(m_curTextFile);
				path = m_TempPath + @"\" + dir + @"\" + arcpath.Replace('/', '\\');
				if (!IsPathInsideFolder(m_TempPath + @"\" + dir, path)) {
					return;
				}
				if (!System.IO.File.Exists(path)) {
					if (!System.IO.Directory.Exists(m_TempPath + @"\" + dir)) {
						System.IO.Directory.CreateDirectory(m_TempPath + @"\" + dir);
					}
					// 一時フォルダに抽出
					Archiver.Extract(m_curTextFile, arcpath, m_TempPath + @"\" + dir);
				}
			}

            // Document and figure files go to their associated program instead of the text editor,
            // so line is not used for them; the path is lowercased to match the extension lists.
            string ext = System.IO.Path.GetExtension(path.ToLower());
            if (Array.IndexOf(g_searcher.docExtList, ext) > -1 || Array.IndexOf(g_searcher.figExtList, ext) > -1) {
				try {
					new Process { StartInfo = { FileName = path, UseShellExecute = true } }.Start();
				}catch (System.Exception) {
					// ファイル拡張子が無い。
				}
				return;
            }
            else {
                string param = "";
                if (m_editorOpt.Length > 0) {
                    // With options "-n%d %f", line 12 and path p, the result is "-n12 "p"": the path
                    // is quoted, so one with spaces stays one argument.
                    param = m_editorOpt.Replace("%d", line.ToString()).Replace("%f", "\"" + path + "\"");
                }
                // Without %f the quoted path is appended after a space, even when the options are
                // empty.
                if (!m_editorOpt.Contains("%f")) param += " \"" + path + "\"";
				try {
					// A failure to start m_editorPath is ignored, so nothing opens.
					System.Diagnostics.Process.Start(m_editorPath, param);
				}catch (System.Exception) {
					// 設定されていない場合の対処。
				}
            }

		}

		// パスがフォルダ内に収まっているか
		private static bool IsPathInsideFolder(string folder, string path)
		{
			try {
				// The separator is trimmed and re-added so the root ends with exactly one; without
				// it, folder C:\t\a would also accept C:\t\ab\x.txt. GetFullPath resolves '..'
				// before the prefix test, and case is ignored as in Windows paths.
				string root = Path.GetFullPath(folder).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				return Path.GetFullPath(path).StartsWith(root, StringComparison.OrdinalIgnoreCase);
			} catch (System.Exception) {
				// A path that GetFullPath cannot resolve counts as outside.
				return false;
			}
		}

		///////////////////////
		// KWICの行選択
		private async void KWICPane_SelectItem(string path, int pos, int len)
		{
			// org_path keeps the full composite form, which is what GrepInfo.Path is compared
			// against later.
			string org_path = path;
			string subpath = null;
			char[] delimiterChars1 = { '|' }; 
			string[] arr = path.Split(delimiterChars1);

			if (arr.Length > 1) {
				path = arr[0];
				subpath = arr[1];
			}

			// The document is read and shown only when the selection moves to another file or
			// entry; another hit in the same document goes straight to the selection at the end.
			if (m_curTextFile != path || m_curArcPath != subpath) {
				// ファイル名をステータスへ
				m_curTextFile = path;
				m_curArcPath = subpath;
				toolStripStatusLabel1.Text = m_curTextFile;	// ステータスに表示

				if (subpath != null && subpath.Length > 0) {
					// 一時フォルダに抽出
					string dir = System.IO.Path.GetFileName(m_curTextFile);
					string extractPath = m_TempPath + @"\" + dir + @"\" + subpath.Replace('/', '\\');
					if (!IsPathInsideFolder(m_TempPath + @"\" + dir, extractPath)) {
						return;
					}
					if (!System.IO.Directory.Exists(m_TempPath + @"\" + dir)) {
						System.IO.Directory.CreateDirectory(m_TempPath + @"\" + dir);
					}
					// Unlike the open and edit handlers, the entry is extracted again even if the
					// file already exists.
					Archiver.Extract(m_curTextFile, subpath, m_TempPath + @"\" + dir);	// 常に一時フォルダに書き換え

					path = extractPath;
				}

				// ファイルの読み出し 
				string doc = null;
				// enc matters only for the raw read, where GetText can replace it with the
				// detected encoding; the converter branches set it to null, which clears the
				// encoding shown in the status bar.
				System.Text.Encoding enc = System.Text.Encoding.ASCII;
				string ext = Path.GetExtension(path.ToLower());

				// ここで、IFilterを使って良い形式のEditorへ引き込む
				char[] delimiterChars = { ',' };
				// The ext filter is tried first, then IFilter for extensions in the
				// comma-separated iFilterExt list, then xdoc2txt; only files matched by none are
				// read as raw text.
				string[] arr_ifltext = g_searchOptions.iFilterExt.Split(delimiterChars);
				string filter = g_searcher.GetFilter(ext);
				if (filter != null) {
					// ExtFilterを使ったテキスト変換
					doc = await Task.Run(() => {
						return g_searcher.GetTextExtFilter(path, filter); 
					});
					enc = null;
				} else if (Array.IndexOf(arr_ifltext, ext) > -1) {
					// IFilterを使ったテキスト変換
					doc = await Task.Run(() => {
						return g_searcher.GetTextIFilter(path); 
					});
					enc = null;
                } else if (Array.IndexOf(g_searcher.docExtList, ext) > -1 || g_searchOptions.HTMLRemoveTag && Array.IndexOf(g_searcher.htmlExtList, ext) > -1) {
                    // xdoc2txtを使ったテキスト変換
                    doc = await Task.Run(() => {
                        return g_searcher.xdoc2txt(path);
                    });
                    enc = null;
                }
				else {
					// バイナリからエンコードを推定してテキスト変換
					doc = await Task.Run(() => {
						return Searcher.GetText(path, m_CodePage, ref enc);
					});
                    if (doc == null)
                    {
                        // A failed raw read shows an empty document instead of passing null on.
                        doc = "";
                    }
                }

				// A file selected while this one was read has taken its place.
				if (m_curTextFile != arr[0] || m_curArcPath != subpath) {
					// arr[0] holds this call's file even without '|', since Split then returns the
					// whole string; the newer selection displays its own document, so this stale
					// text is dropped.
					return;
				}

				// TextPaneにテキストを表示する。
				WriteDocument(doc, (int)m_MaxText, m_WordWrap, path, enc, true);	// フォルダは含まず。　

                // ReadOnlyの設定
                if (m_TextPane != null) {
                    toolStripDropDownButton3.Text = (m_TextPane.GetReadOnly() ? "ReadOnly" : "Editable");
                }

                // エンコードをメニュー（ボトムステータス）に表示
                toolStripDropDownButton2.Text = (enc==null ? "" : enc.EncodingName);
                // ファイルサイズをステータスに表示
                toolStripStatusLabel4.Text = (doc==null ? "0 Bytes" : FormatFileSize(doc.Length));

				// htmlファイルを表示
				if (Array.IndexOf(g_searcher.htmlExtList, ext) > -1) {
					// HTML files are also rendered in the web pane; for other files the pane is
					// navigated to an empty address to clear it.
					m_WebPane.Navigate(path);	// ファイル表示
				}else{
					m_WebPane.Navigate("");	// クリアーしておく
				}

				// KWICの実現
				List<GrepInfo> grepInfo = g_searcher.GetGrepInfo();
				foreach (GrepInfo gi in grepInfo) {
					// Only the first grep result whose path equals the full composite path has its
					// matches highlighted.
					if (gi.Path.Equals(org_path)) {
						// テキストのパターンマッチをハイライトして見せる。
						if (m_TextPane!=null) {
							m_TextPane.Highlight(gi.MatchInfo, m_highlightColor);
						}
						break;
					}
				}
			}

			if (m_TextPane != null) {
                if (!m_TextPane.Visible) {
                    m_TextPane.Activate();
                }
                // This runs whether or not the document was reloaded, passing the hit's pos and
                // len to the text pane.
                m_TextPane.Selection(pos, len);
            }
		}

	}
}
