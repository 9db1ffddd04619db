/*
 * Sends each File and Edit menu click to one of the form's own operations, so most handlers only
 * forward to methods such as DoSearch, DoPrint or SaveEnvironment. Save, Save As and Cut act on
 * m_TextPane only when it exists and is not read-only. The three export handlers share one path:
 * they return at once when g_searcher has no grep results, write a UTF-8 text file under
 * m_AppDataPath through GrepList, and then open that file with its shell-associated program.
 */
using System;
using System.Text;
using System.Windows.Forms;
using System.IO;
using System.IO.Compression;
using System.Xml.Serialization;

namespace KWICFinder4
{
	public partial class Form1 : Form
	{
		/// <summary>
		/// 保存
		/// </summary>
		private void saveToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// The null check comes first so GetReadOnly is never called on a missing pane, and a
			// read-only pane ignores the command without any message.
			if (m_TextPane!=null && !m_TextPane.GetReadOnly()) 	{
				m_TextPane.Save();
			}
		}
		/// <summary>
		/// 別名で保存
		/// </summary>
		private void saveAsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (m_TextPane!=null && !m_TextPane.GetReadOnly()) 	{
				m_TextPane.SaveAs();
			}
		}
		/// <summary>
		/// 検索
		/// </summary>
		private void searchToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DoSearch();
		}
		/// <summary>
		/// 検索中止
		/// </summary>
		private void stopToolStripMenuItem_Click(object sender, EventArgs e)
		{
			g_searcher.Stop();
		}
		/// <summary>
		/// Grep & Replace
		/// </summary>
		private void grepAndReplaceToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DoGrepAndReplace();
		}
		/// <summary>
		/// 印刷
		/// </summary>
		private void printToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DoPrint();
		}
		/// <summary>
		/// 印刷プレビュー
		/// </summary>
		private void previewToolStripMenuItem_Click(object sender, EventArgs e)
		{
			DoPreview();
		}
		/// <summary>
		/// 終了
		/// </summary>
		private void exitToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Close goes through the form's normal closing sequence, so any FormClosing handling
			// still runs.
			Close();
		}
		/// <summary>
		/// 環境を保存
		/// </summary>
		private void saveEnvironmentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			SaveEnvironment();
		}
		/// <summary>
		/// 環境を読み込む
		/// </summary>
		private void restoreEnvironmentToolStripMenuItem_Click(object sender, EventArgs e)
		{
			RestoreEnvironment();
		}
		/// <summary>
		/// KWICリスト作成
		/// </summary>
		private void kwicListToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// With no results the method writes nothing and opens nothing.
			if (g_searcher.GetGrepInfo().Count==0) {
				return;
			}

			// The file name is fixed, so every KWIC export targets the same path.
			var filepath = m_AppDataPath+"\\kwic.txt";
			GrepList.MakeKWICList(g_searcher, filepath, Encoding.UTF8, m_KWICPrevWord);
			// The file is opened only if it exists after the export call, and UseShellExecute lets
			// Windows choose the program registered for .txt files. Any failure to launch is
			// caught and ignored, so the command simply shows nothing.
			if (File.Exists(filepath)==true) {
				try {
					var process = new System.Diagnostics.Process() {
						StartInfo = { FileName = filepath, UseShellExecute = true }
					};
					process.Start();
				}
				catch (Exception) {
				}
			}
		}
		/// <summary>
		/// Grepリスト作成
		/// </summary>
		private void grepListToolStripMenuItem_Click_1(object sender, EventArgs e)
		{
			if (g_searcher.GetGrepInfo().Count==0) {
				return;
			}

			var filepath = m_AppDataPath+"\\grep.txt";
			// The grep options stored on the form are passed straight through, so the list follows
			// whatever settings are current at the time of the click.
			GrepList.MakeGrepList(g_searcher, filepath, Encoding.UTF8, m_GrepSeparator, m_GrepOverlap, m_GrepLineNum, m_GrepFullPath, m_GrepExtension);
			if (File.Exists(filepath)==true) {
				try {
					var process = new System.Diagnostics.Process() {
						StartInfo = { FileName = filepath, UseShellExecute = true }
					};
					process.Start();
				}
				catch (Exception) {
				}
			}
		}
		/// <summary>
		/// タグ出力
		/// </summary>
		private void tagsToolStripMenuItem_Click(object sender, EventArgs e)
		{
			if (g_searcher.GetGrepInfo().Count==0) {
				return;
			}

			var filepath = m_AppDataPath+"\\tags.txt";
			// Tag output reuses m_GrepSeparator but none of the other grep options.
			GrepList.MakeTags(g_searcher, filepath, Encoding.UTF8, m_GrepSeparator);
			if (File.Exists(filepath)==true) {
				try {
					var process = new System.Diagnostics.Process() {
						StartInfo = { FileName = filepath, UseShellExecute = true }
					};
					process.Start();
				}
				catch (Exception) {
				}
			}
		}
		/// <summary>
		/// Cut
		/// </summary>
		private void cutToolStripMenuItem_Click(object sender, EventArgs e)
		{
			// Unlike Save and Save As, Cut also requires the pane to be visible.
			if (m_TextPane!=null&&
				m_TextPane.Visible==true&&
				m_TextPane.GetReadOnly()!=true) {
				m_TextPane.Cut();
			}
		}
	}
}
