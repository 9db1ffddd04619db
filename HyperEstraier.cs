/*
 * Drives the estcmd.exe tool in the hyperestraier folder beside the executable to search, gather,
 * optimize and purge an index database. Each operation builds a command line and passes it to
 * ExecCommand. Search and Gather first write that line to a Shift_JIS batch file in the per-user
 * data folder. Search sends its output to result.txt there and turns it into local file paths. The
 * maintenance commands can log to log.txt in the same folder. These working files are overwritten
 * by each call.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Web;
using System.Windows.Forms;

namespace KWICFinder4
{
	class HyperEstraier
	{
		public delegate void OutputDataReceivedHandler(object sender, DataReceivedEventArgs e);
		public event OutputDataReceivedHandler OutputDataReceivedDelegate;

		public delegate void EchoDelegateHandler(string mess);
		public event EchoDelegateHandler EchoDelegate;

		private string m_commandPath;
		/// <summary>
		/// Per-user folder named by Constants.PROGNAME; it holds the batch, result and log files.
		/// </summary>
		private string m_AppDataPath;

		public HyperEstraier()
		{
			//実行ファイルがあるフォルダのパスを取得する ＋ "\\hyperestraier"
			this.m_commandPath = Path.Combine(Path.GetDirectoryName(Application.ExecutablePath), "hyperestraier");
			//アプリケーションデータフォルダのパスを取得する ＋ "\\" + プログラム名
			this.m_AppDataPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + "\\" + Constants.PROGNAME;
		}


		#region HyperEstraierによる検索

		/// <summary>
		/// A maxCount of zero or less leaves out the -max option. The result comes from parsing
		/// result.txt, which is rewritten on every call.
		/// </summary>
		public List<string> Search(string db, string keyword, int maxCount)
		{
			string strmax = "";
			if (maxCount > 0)
			{
				strmax = " -max " + maxCount.ToString();
			}

			// estcmd検索
			string exeString = "\"" + this.m_commandPath + "\\estcmd.exe\" search -vu" + strmax + " -ic " + "CP932" + "  \"" + db + "\" " + QuoteKeyword(keyword) + " > \"" + this.m_AppDataPath + "\\result.txt\"";

			// 検索コマンドを記録したバッチファイルを作成
			StreamWriter bat = new StreamWriter(this.m_AppDataPath + "\\search.bat", false, Encoding.GetEncoding("shift_jis"));
			// The batch is written in Shift_JIS so its bytes match the CP932 encoding passed to
			// estcmd with -ic.
			bat.WriteLine(exeString);
			bat.Close();

			// 検索実行
			ExecCommand.Execute("\"" + this.m_AppDataPath + "\\search.bat\"");

			// 結果取得
			return GetResult(this.m_AppDataPath + "\\result.txt");
		}

		// バッチファイル内でキーワードがコマンドとして解釈されないよう引用符で囲む
		private static string QuoteKeyword(string keyword)
		{
			if (string.IsNullOrEmpty(keyword))
			{
				return keyword;
			}
			// For example, 100% becomes "100%%", which cmd reads back as 100%.
			return "\"" + keyword.Replace("\"", "").Replace("%", "%%") + "\"";
		}

		private List<string> GetResult(string path)
		{
			// ファイルリスト用変数
			List<string> filePathList = new List<string>();

			// ファイル読込
			string str;
			int s = 0;
			StreamReader sr = new StreamReader(path);
			while ((str = sr.ReadLine()) != null)
			{
				// Lines before the second separator are header. Each later line is read as a
				// tab-separated pair whose second field is a URI.
				if (str.StartsWith("--------["))
				{
					s++;
				}
				else if (s >= 2)
				{
					//URI
					string[] atts = str.Split('\t');
					if (atts.Length != 2)
					{
						// The first later line without exactly two fields ends the list.
						break;
					}
					string filepath = HttpUtility.UrlDecode(atts[1], Encoding.GetEncoding(932));
					filepath = filepath.Replace("file:///", "").Replace("file://", "\\\\").Replace("|", ":").Replace("/", "\\");

					//URIを覚えておく
					filePathList.Add(filepath);
				}
			}
			sr.Close();

			// 件数返す
			return filePathList;
		}

		#endregion

		#region インデックス作成

		/// <summary>
		/// All directories go into one batch file that runs once, with one gather line per
		/// directory. lang defaults to ja, and -ic is left out when encoding is null or empty.
		/// </summary>
		public void Gather(string db, string[] dirs, int maxSize, string sufs, Boolean createNoWindow, string lang, string encoding)
		{
			if (createNoWindow)
			{
				// ログファイル初期化
				if (File.Exists(this.m_AppDataPath + "\\log.txt"))
				{
					// Each gather line appends with >>, so the log is cleared once before they
					// run.
					File.Delete(this.m_AppDataPath + "\\log.txt");
				}
			}

			StreamWriter bat = new StreamWriter(this.m_AppDataPath + "\\estcmd.bat", false, Encoding.GetEncoding("shift_jis"));

			string encStr = "";
			if (encoding != null && encoding.Length > 0)
			{
				encStr = " -ic " + encoding;
			}

			string langStr = " -il ja";
			if (lang != null && lang.Length > 0)
			{
				langStr = " -il " + lang;
			}

			foreach (string dir in dirs)
			{
				// データベース形式適用
				string exeString = "\"" + this.m_commandPath + "\\estcmd.exe\" gather -cl" + " -lt " + maxSize.ToString()
					+ " -fx " + sufs
					+ " T@estxfilt" + langStr + encStr
					+ " -pc " + "CP932" + " -sd -cm \"" + db + "\" \"" + dir + "\"";
				if (createNoWindow)
				{
					exeString += " >> \"" + this.m_AppDataPath + "\\log.txt\"";	// ログ記録
				}
				bat.WriteLine(exeString);
				if (!createNoWindow)
				{
					// Keeps the visible console open after each directory.
					bat.WriteLine("pause");
				}

				// コールバック
				if (EchoDelegate != null)
				{
					EchoDelegate(exeString);
				}
			}

			bat.Close();

			// 実行
			ExecCommand.ExecuteConsole("\"" + this.m_AppDataPath + "\\estcmd.bat\"", createNoWindow);
		}

		/// <summary>
		/// Runs without a batch file. The &gt; redirect overwrites log.txt, unlike Gather, which
		/// appends.
		/// </summary>
		public void Optimize(string db, Boolean createNoWindow)
		{
			// データベース形式適用
			string exeString = "\"" + this.m_commandPath + "\\estcmd.exe\" optimize "
							+ " \"" + db + "\"";
			if (createNoWindow)
			{
				exeString += " > \"" + this.m_AppDataPath + "\\log.txt\"";	// ログ記録
			}

			// コールバック
			if (EchoDelegate != null)
			{
				EchoDelegate(exeString);
			}

			ExecCommand.ExecuteConsole(exeString, createNoWindow);
		}

		public void Purge(string db, Boolean createNoWindow)
		{
			// データベース形式適用
			string exeString = "\"" + this.m_commandPath + "\\estcmd.exe\" purge "
							+ " -cl \"" + db + "\"";
			if (createNoWindow)
			{
				exeString += " > \"" + this.m_AppDataPath + "\\log.txt\"";	// ログ記録
			}

			// コールバック
			if (EchoDelegate != null)
			{
				EchoDelegate(exeString);
			}

			ExecCommand.ExecuteConsole(exeString, createNoWindow);
		}

		private void OutputDataReceived(object sender, DataReceivedEventArgs e)
		{
			if (OutputDataReceivedDelegate != null)
			{
				OutputDataReceivedDelegate(sender, e);
			}
		}

		#endregion

	}
}
