/*
 * Keeps up to ten recent file paths, newest first, in a UTF-8 text file under the user's
 * application-data folder. Every change writes the whole list and rebuilds the parent menu's
 * drop-down, which ends in a separator and a Clear list item. The owner supplies the handlers:
 * onClick gets the clicked item, whose text is the path, and onClear runs after the list is
 * emptied.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// Recent files under a menu item, newest first, kept in the application's data folder.
    /// </summary>
    public class MRUManager
    {
        private const int MaxFiles = 10;

        private ToolStripMenuItem m_parent;
        private Action<object, EventArgs> m_onClick;
        private Action<object, EventArgs> m_onClear;
        private string m_path;
        private List<string> m_files = new List<string>();

        public MRUManager(ToolStripMenuItem parent, string appName, Action<object, EventArgs> onClick, Action<object, EventArgs> onClear)
        {
            m_parent = parent;
            m_onClick = onClick;
            m_onClear = onClear;
            m_path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), appName, "recent.dat");

            if (File.Exists(m_path))
            {
                // Blank lines are skipped; a missing file leaves the list empty, and the menu then
                // shows only the separator and Clear list.
                foreach (string line in File.ReadAllLines(m_path, Encoding.UTF8))
                {
                    if (line.Length > 0)
                    {
                        m_files.Add(line);
                    }
                }
            }
            RefreshMenu();
        }

        public void AddRecentFile(string path)
        {
            // Matching ignores case, so a path already listed moves to the top instead of
            // appearing twice; with ten entries and a new path the list reaches eleven, and
            // RemoveRange(10, 1) drops the oldest.
            m_files.RemoveAll(f => string.Equals(f, path, StringComparison.OrdinalIgnoreCase));
            m_files.Insert(0, path);
            if (m_files.Count > MaxFiles)
            {
                m_files.RemoveRange(MaxFiles, m_files.Count - MaxFiles);
            }
            Save();
            RefreshMenu();
        }

        public void RemoveRecentFile(string path)
        {
            m_files.RemoveAll(f => string.Equals(f, path, StringComparison.OrdinalIgnoreCase));
            Save();
            RefreshMenu();
        }

        private void Save()
        {
            // The folder is created first because the write fails when it is missing.
            Directory.CreateDirectory(Path.GetDirectoryName(m_path));
            File.WriteAllLines(m_path, m_files, Encoding.UTF8);
        }

        private void RefreshMenu()
        {
            // The whole drop-down is cleared and rebuilt, so anything else placed in it is removed
            // too.
            m_parent.DropDownItems.Clear();
            foreach (string file in m_files)
            {
                ToolStripMenuItem item = new ToolStripMenuItem(file);
                item.Click += (sender, e) => m_onClick(sender, e);
                m_parent.DropDownItems.Add(item);
            }
            m_parent.DropDownItems.Add(new ToolStripSeparator());
            ToolStripMenuItem clear = new ToolStripMenuItem("Clear list");
            clear.Click += Clear_Click;
            m_parent.DropDownItems.Add(clear);
        }

        private void Clear_Click(object sender, EventArgs e)
        {
            m_files.Clear();
            Save();
            RefreshMenu();
            m_onClear(sender, e);
        }
    }
}
