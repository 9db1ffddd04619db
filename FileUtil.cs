using System;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// File operations of the list and tree panes. On Windows they go through the shell (its
    /// progress, confirmation and error dialogs, and the recycle bin); elsewhere System.IO does
    /// the same work and an error is shown in a message box.
    /// </summary>
    public static class FileUtil
    {
        private const uint FO_MOVE = 0x0001;
        private const uint FO_COPY = 0x0002;
        private const uint FO_DELETE = 0x0003;
        private const ushort FOF_ALLOWUNDO = 0x0040;

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEOPSTRUCT
        {
            public IntPtr hwnd;
            public uint wFunc;
            public string pFrom;
            public string pTo;
            public ushort fFlags;
            public bool fAnyOperationsAborted;
            public IntPtr hNameMappings;
            public string lpszProgressTitle;
        }

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern int SHFileOperation(ref SHFILEOPSTRUCT lpFileOp);

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern bool SHObjectProperties(IntPtr hwnd, uint shopObjectType, string pszObjectName, string pszPropertyPage);

        private const int ASSOCSTR_EXECUTABLE = 2;

        [DllImport("shlwapi.dll", CharSet = CharSet.Unicode)]
        private static extern int AssocQueryString(int flags, int str, string pszAssoc, string pszExtra, StringBuilder pszOut, ref uint pcchOut);

        /// <summary>
        /// The clipboard format Explorer reads to tell a cut from a copy.
        /// </summary>
        private const string PreferredDropEffect = "Preferred DropEffect";

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// The program registered to open .txt files, or "" when there is none.
        /// </summary>
        public static string GetDefaultTextEditorExePath()
        {
            if (!IsWindows) return "";
            uint length = 1024;
            StringBuilder sb = new StringBuilder((int)length);
            if (AssocQueryString(0, ASSOCSTR_EXECUTABLE, ".txt", "open", sb, ref length) != 0)
                return "";
            return sb.ToString();
        }

        /// <summary>
        /// Shows the properties of a file or folder. objectType is the shell's SHOP_ value
        /// (2 = a file path).
        /// </summary>
        public static bool ObjectProperties(uint objectType, string path)
        {
            if (IsWindows)
            {
                return SHObjectProperties(IntPtr.Zero, objectType, path, null);
            }

            FileSystemInfo info;
            if (Directory.Exists(path))
                info = new DirectoryInfo(path);
            else if (File.Exists(path))
                info = new FileInfo(path);
            else
                return false;

            StringBuilder sb = new StringBuilder();
            sb.AppendLine(info.Name);
            sb.AppendLine(Path.GetDirectoryName(info.FullName));
            if (info is FileInfo)
                sb.AppendLine(((FileInfo)info).Length.ToString("N0") + " bytes");
            sb.AppendLine("Created: " + info.CreationTime.ToString());
            sb.AppendLine("Modified: " + info.LastWriteTime.ToString());
            sb.AppendLine("Accessed: " + info.LastAccessTime.ToString());
            sb.AppendLine("Attributes: " + info.Attributes.ToString());
            MessageBox.Show(sb.ToString(), info.Name);
            return true;
        }

        /// <summary>
        /// Puts the files on the clipboard to be pasted as copies.
        /// </summary>
        public static void CopyFiles(string[] files)
        {
            SetFileDropList(files, DragDropEffects.Copy);
        }

        /// <summary>
        /// Puts the files on the clipboard to be moved when pasted.
        /// </summary>
        public static void CutFiles(string[] files)
        {
            SetFileDropList(files, DragDropEffects.Move);
        }

        private static void SetFileDropList(string[] files, DragDropEffects effect)
        {
            DataObject data = new DataObject(DataFormats.FileDrop, files);
            data.SetData(PreferredDropEffect, new MemoryStream(BitConverter.GetBytes((int)effect)));
            Clipboard.SetDataObject(data, true);
        }

        /// <summary>
        /// Copies the clipboard's files into the folder, or moves them there when they were cut.
        /// After a move the clipboard is emptied, since its files are no longer where it says.
        /// </summary>
        public static void PasteFiles(string destDir)
        {
            IDataObject data = Clipboard.GetDataObject();
            if (data == null || !data.GetDataPresent(DataFormats.FileDrop)) return;
            string[] files = (string[])data.GetData(DataFormats.FileDrop);

            bool move = false;
            MemoryStream effect = data.GetData(PreferredDropEffect) as MemoryStream;
            if (effect != null)
            {
                byte[] bytes = effect.ToArray();
                move = bytes.Length >= 4 && (BitConverter.ToInt32(bytes, 0) & (int)DragDropEffects.Move) != 0;
            }

            foreach (string file in files)
            {
                string destFullPath = Path.Combine(destDir, Path.GetFileName(file));
                if (move)
                    SHFileOperationMove(file, destFullPath);
                else
                    SHFileOperationCopy(file, destFullPath);
            }

            if (move) Clipboard.Clear();
        }

        /// <summary>
        /// Deletes a file or a folder with everything in it; on Windows to the recycle bin.
        /// Returns 0 on success.
        /// </summary>
        public static int SHFileOperationDelete(string path)
        {
            if (IsWindows) return ShellOperation(FO_DELETE, path, null);
            try
            {
                if (Directory.Exists(path))
                    Directory.Delete(path, true);
                else
                    File.Delete(path);
                return 0;
            }
            catch (Exception ex)
            {
                return ShowError(ex);
            }
        }

        /// <summary>
        /// Moves a file or folder to destPath, the full path it is to have. Returns 0 on success.
        /// </summary>
        public static int SHFileOperationMove(string srcPath, string destPath)
        {
            if (IsWindows) return ShellOperation(FO_MOVE, srcPath, destPath);
            try
            {
                if (Directory.Exists(srcPath))
                    Directory.Move(srcPath, destPath);
                else
                    File.Move(srcPath, destPath);
                return 0;
            }
            catch (Exception ex)
            {
                return ShowError(ex);
            }
        }

        /// <summary>
        /// Copies a file, or a folder with everything in it, to destPath, the full path the copy
        /// is to have. An existing file is not overwritten. Returns 0 on success.
        /// </summary>
        public static int SHFileOperationCopy(string srcPath, string destPath)
        {
            if (IsWindows) return ShellOperation(FO_COPY, srcPath, destPath);
            try
            {
                if (Directory.Exists(srcPath))
                    CopyDirectory(srcPath, destPath);
                else
                    File.Copy(srcPath, destPath);
                return 0;
            }
            catch (Exception ex)
            {
                return ShowError(ex);
            }
        }

        private static void CopyDirectory(string srcDir, string destDir)
        {
            if (Path.GetFullPath(destDir).StartsWith(Path.GetFullPath(srcDir) + Path.DirectorySeparatorChar))
                throw new IOException("The destination folder is inside the source folder: " + destDir);
            Directory.CreateDirectory(destDir);
            foreach (string file in Directory.GetFiles(srcDir))
            {
                File.Copy(file, Path.Combine(destDir, Path.GetFileName(file)));
            }
            foreach (string dir in Directory.GetDirectories(srcDir))
            {
                CopyDirectory(dir, Path.Combine(destDir, Path.GetFileName(dir)));
            }
        }

        private static int ShellOperation(uint func, string from, string to)
        {
            SHFILEOPSTRUCT op = new SHFILEOPSTRUCT();
            op.wFunc = func;
            // Both lists end with an extra NUL, as the shell requires.
            op.pFrom = from + "\0\0";
            op.pTo = (to == null) ? null : to + "\0\0";
            op.fFlags = FOF_ALLOWUNDO;
            return SHFileOperation(ref op);
        }

        internal static int ShowError(Exception ex)
        {
            MessageBox.Show(ex.Message, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
            return -1;
        }

        /// <summary>
        /// Writes a shortcut file at linkPath that points to targetPath.
        /// </summary>
        public static void MakeShortCut(string linkPath, string targetPath)
        {
            IWshRuntimeLibrary.WshShell shell = new IWshRuntimeLibrary.WshShell();
            IWshRuntimeLibrary.IWshShortcut shortcut = (IWshRuntimeLibrary.IWshShortcut)shell.CreateShortcut(linkPath);
            shortcut.TargetPath = targetPath;
            shortcut.Save();
        }
    }
}
