/*
 * Handles list-pane, text-pane and toolbar events for the main form. Selecting an item reads it as
 * text on a background task and shows it in the text pane, and shows HTML, images and, when that
 * option is on, PDFs in a web pane. Double-clicking opens folders or zip files as the new list
 * root, follows .lnk shortcuts, and launches other files through the shell. The selection handler
 * keeps the current item in m_curTextFile and m_curArcPath, so a read that finishes late can tell
 * that a newer selection replaced it.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Text;
using System.Threading.Tasks;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace KWICFinder4
{
	public partial class Form1 : Form
	{
		private async void listPane_SelectItem(string path)
		{
			string arcPath = null;
			// An item inside an archive arrives as "archive|entry". For example,
			// "C:\a.zip|doc/x.txt" gives path "C:\a.zip" and arcPath "doc/x.txt".
			string[] spath = path.Split(new char[] { '|' });
			if (spath.Length > 1)
			{
				path = spath[0];
				arcPath = spath[1];
			}
			// Set before any await so the check after the read can compare against the latest
			// selection.
			m_curTextFile = path;
			m_curArcPath = arcPath;

			this.toolStripStatusLabel1.Text = m_curTextFile;

			string text = null;
			if (arcPath != null && arcPath.Length > 0)
			{
				//an archive file is selected
				string fileName = Path.GetFileName(m_curTextFile);
				string extractDir = m_TempPath + @"\" + fileName;
				string entryFullPath = Path.GetFullPath(extractDir + @"\" + arcPath.Replace('/', '\\'));
				// The trailing separator keeps a sibling folder from passing the prefix test.
				// "C:\tmp\a.zip2\x" does not start with "C:\tmp\a.zip\", and an entry such as
				// "../x.txt" resolves outside the folder and returns here.
				string extractFullDir = Path.GetFullPath(extractDir).TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
				if (!entryFullPath.StartsWith(extractFullDir, StringComparison.OrdinalIgnoreCase))
				{
					return;
				}
				if (!Directory.Exists(m_TempPath + @"\" + fileName))
				{
					Directory.CreateDirectory(m_TempPath + @"\" + fileName);
				}
				Archiver.Extract(m_curTextFile, arcPath, m_TempPath + @"\" + fileName);
				// From here on path names the extracted copy, so extension checks and reads use
				// the entry rather than the archive.
				path = m_TempPath + @"\" + fileName + @"\" + arcPath.Replace('/', '\\');
			}

			FileInfo fi = new FileInfo(path);
			string ext = fi.Extension.ToLower();
			// Array.IndexOf needs an exact match, so list entries must have the same lowercase,
			// dotted form as ext (for example ".pdf"). A space after a comma would stop a match.
			string[] iFilterExtlist = g_searchOptions.iFilterExt.Split(new char[] { ',' });

			string[] binaryExtlist = g_searchOptions.excludeBinExt.Split(new char[] { ',' });
			// Binary and zip files show a placeholder, skip any read and clear the encoding and
			// size labels.
			if (Array.IndexOf(binaryExtlist, ext) > -1)
			{
				//discard
				this.WriteDocument("binary file.",
					0,
					this.m_WordWrap,
					null, null, false);

				if (m_TextPane != null)
				{
					this.toolStripDropDownButton3.Text = m_TextPane.GetReadOnly() ? "ReadOnly" : "Editable";
				}

				this.toolStripDropDownButton2.Text = "";
				this.toolStripStatusLabel4.Text = "";

				return;
			}

			if (Array.IndexOf(g_searcher.zipExtList, ext) > -1)
			{
				this.WriteDocument("zip file.",
					0,
					this.m_WordWrap,
					null, null, false);

				if (m_TextPane != null)
				{
					this.toolStripDropDownButton3.Text = m_TextPane.GetReadOnly() ? "ReadOnly" : "Editable";
				}

				this.toolStripDropDownButton2.Text = "";
				this.toolStripStatusLabel4.Text = "";

				return;
			}

			// GetText gets enc by ref and may replace it. The extraction routes set it to null,
			// which leaves the encoding label blank. adjustLF is true for extracted text and false
			// for plain reads.
			Encoding enc = Encoding.ASCII;
			bool adjustLF = true;

			// Extension routes are tried in a fixed order: a configured filter, then iFilter, then
			// the document/HTML extractor, then images, and finally a plain read.
			string filter = g_searcher.GetFilter(ext);
			if (filter != null)
			{//text extraction using environment variable
				text = await Task.Run(() => g_searcher.GetTextExtFilter(path, filter));
				enc = null;
			}
			else if (Array.IndexOf(iFilterExtlist, ext) > -1)
			{//iFilter Text Extration
				text = await Task.Run(() => g_searcher.GetTextIFilter(path));
				enc = null;
			}
			else if (Array.IndexOf(g_searcher.docExtList, ext) > -1 ||
				this.g_searchOptions.HTMLRemoveTag && Array.IndexOf(g_searcher.htmlExtList, ext) > -1)
			{//class extension
				text = await Task.Run(() => g_searcher.xdoc2txt(path));
				enc = null;
			}
			else if (Array.IndexOf(g_searcher.figExtList, ext) > -1)
			{
				// Images get no text; they are shown in the web pane further down.
				text = "";
				enc = null;
			}
			else
			{
				text = await Task.Run(() => Searcher.GetText(path, m_CodePage, ref enc));
				if (text == null) text = "";
				adjustLF = false;
			}
			// An item selected while this one was read has taken its place.
			if (m_curTextFile != spath[0] || m_curArcPath != arcPath)
			{
				return;
			}

			// m_MaxText is cast to int before it is passed as a limit to WriteDocument.
			this.WriteDocument(text,
				(int)this.m_MaxText,
				this.m_WordWrap,
				path, enc, adjustLF);

			if (m_TextPane != null)
			{
				this.toolStripDropDownButton3.Text = m_TextPane.GetReadOnly() ? "ReadOnly" : "Editable";
			}

			this.toolStripDropDownButton2.Text = (enc != null) ? enc.EncodingName : "";
			// The size shown is the character count of the text that was read, not the file's byte
			// size.
			this.toolStripStatusLabel4.Text = (text != null) ? FormatFileSize(text.Length) : "0 Bytes";

			// The web pane is looked up by name and, if none exists, created and docked into the
			// text pane's pane.
			m_WebPane = (WebPane2)FindWebPage("WebPane");
			if (m_WebPane == null)
			{
				m_WebPane = CreateNewWebPage("WebPane");
				m_WebPane.Show(m_TextPane.Pane, null);
			}

			if (Array.IndexOf(g_searcher.htmlExtList, ext) > -1)
			{//display the original
				m_WebPane.Navigate(path);
			}
			else if (Array.IndexOf(g_searcher.figExtList, ext) > -1)
			{
				if (!m_WebPane.Visible)
				{
					this.m_WebPane.Activate();
				}
				this.m_WebPane.Navigate(path);
				this.toolStripDropDownButton3.Text = "";
				this.toolStripDropDownButton2.Text = "";
				this.toolStripStatusLabel4.Text = "";
			}
			else if (ext == ".pdf")
			{
				if (this.m_PDFViewInBrowser)
				{
					if (!m_WebPane.Visible)
					{
						this.m_WebPane.Activate();
					}
					this.m_WebPane.Navigate(path);
				}
			}
			else
			{
				// Other types blank the web pane, and the text pane is activated unless the
				// PDF-in-browser option is set.
				this.m_WebPane.Navigate("");
				if (m_TextPane != null && !this.m_PDFViewInBrowser)
				{
					if (!m_TextPane.Visible)
					{
						m_TextPane.Activate();
					}
				}
			}
		}


		private void listPane_MouseDoubleClick(string path)
		{
			string arcPath = null;
			// Splits "archive|entry" the same way as selection does.
			string[] spath = path.Split(new char[] { '|' });
			if (spath.Length > 1)
			{
				path = spath[0];
				arcPath = spath[1];
			}

			FileInfo fi = new FileInfo(path);
			// The comparison is case-sensitive. An uppercase ".LNK" takes the other branch.
			if (fi.Extension == ".lnk")
			{//when link, replaced by the target
				IWshRuntimeLibrary.WshShell sh = new IWshRuntimeLibrary.WshShell();
				// A shortcut is replaced by its target, and the later checks run on the target.
				path = ((IWshRuntimeLibrary.IWshShortcut)sh.CreateShortcut(path)).TargetPath.ToString();
				fi = new FileInfo(path);
			}

			try
			{
				// Exceptions in this block end the handler without a message. For example, reading
				// Attributes of a path that does not exist throws.
				if ((fi.Attributes & FileAttributes.Directory) == FileAttributes.Directory)
				{
					m_currentRoot = path;
					this.m_ListPane.showListItems(this.GetSelectedPaths(), isListExtFilter());
					addAddressBar(m_currentRoot);
				}
				else if (File.Exists(path))
				{
					if (fi.Extension.ToLower() == ".zip")
					{
						//when archive file is selected
						if (arcPath == null || arcPath.Length <= 0)
						{
							m_currentRoot = path;
							this.m_ListPane.showListItems(this.GetSelectedPaths(), isListExtFilter());
							addAddressBar(m_currentRoot);
						}
					}
					else
					{
						try
						{
							// Any other file opens with its shell association. A launch failure is
							// shown to the user.
							Process p = new Process();
							p.StartInfo.FileName = path;
							p.StartInfo.UseShellExecute = true;
							p.Start();
						}
						catch (Exception ex0)
						{
							FileUtil.ShowError(ex0);
						}
					}
				}
			}
			catch (Exception ex)
			{
			}
		}

		private void textPane_ModifiedChanged(bool modified)
		{
			// The label changes only in editable mode. StartsWith matches both "Editable" and
			// "Editable*", and the asterisk marks unsaved changes.
			if (this.toolStripDropDownButton3.Text.StartsWith("Editable"))
			{
				if (modified)
				{
					this.toolStripDropDownButton3.Text = "Editable*";
				}
				else
				{
					this.toolStripDropDownButton3.Text = "Editable";
				}
			}
		}

		/// <summary>
		/// Main Menu
		/// </summary>
		private void searchToolStripButton_Click(object sender, EventArgs e)
		{
			m_SearchPane.SaveExtPat();
			DoSearch();
		}

		private void stopToolStripButton_Click(object sender, EventArgs e)
		{
			g_searcher.Stop();
			// Stopping re-enables the search button.
			searchToolStripButton.Enabled = true;
		}

		private void printToolStripButton_Click(object sender, EventArgs e)
		{
			DoPrint();
		}

		private void previewToolStripButton_Click(object sender, EventArgs e)
		{
			DoPreview();
		}

		private void goBackToolStripButton_Click(object sender, EventArgs e)
		{
			m_WebPane.GoBack();
		}

		private void goForwardToolStripButton_Click(object sender, EventArgs e)
		{
			m_WebPane.GoForward();
		}

		private void upToolStripButton_Click(object sender, EventArgs e)
		{
			m_ListPane.DoMoveUp();
		}

		private void refreshToolStripButton_Click(object sender, EventArgs e)
		{
			DoRefresh(false);
		}

		private void settingsToolStripButton_Click(object sender, EventArgs e)
		{
			DoSettings();
		}
	}
}
