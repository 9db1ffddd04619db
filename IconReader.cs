using System;
using System.Drawing;
using System.IO;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// Reads the icons the shell shows for folders and file types. Where shell32 is absent
    /// (Mono off Windows) the icons come from the Windows Forms assembly's own images.
    /// </summary>
    public static class IconReader
    {
        public enum IconSize
        {
            Large = 0,
            Small = 1
        }

        public enum FolderType
        {
            Open = 0,
            Closed = 1
        }

        [StructLayout(LayoutKind.Sequential, CharSet = CharSet.Unicode)]
        private struct SHFILEINFO
        {
            public IntPtr hIcon;
            public int iIcon;
            public uint dwAttributes;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 260)]
            public string szDisplayName;
            [MarshalAs(UnmanagedType.ByValTStr, SizeConst = 80)]
            public string szTypeName;
        }

        private const uint SHGFI_ICON = 0x000000100;
        private const uint SHGFI_LARGEICON = 0x000000000;
        private const uint SHGFI_SMALLICON = 0x000000001;
        private const uint SHGFI_OPENICON = 0x000000002;
        private const uint SHGFI_USEFILEATTRIBUTES = 0x000000010;
        private const uint FILE_ATTRIBUTE_DIRECTORY = 0x00000010;
        private const uint FILE_ATTRIBUTE_NORMAL = 0x00000080;

        [DllImport("shell32.dll", CharSet = CharSet.Unicode)]
        private static extern IntPtr SHGetFileInfo(string pszPath, uint dwFileAttributes, ref SHFILEINFO psfi, uint cbFileInfo, uint uFlags);

        [DllImport("user32.dll")]
        private static extern bool DestroyIcon(IntPtr hIcon);

        private static bool IsWindows
        {
            get { return Environment.OSVersion.Platform == PlatformID.Win32NT; }
        }

        /// <summary>
        /// The icon of a folder, closed or open.
        /// </summary>
        public static Icon GetFolderIcon(string path, IconSize size, FolderType folderType)
        {
            if (!IsWindows)
            {
                return FrameworkIcon(size == IconSize.Small ? "16_folder.png" : "folder.png", size);
            }
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES;
            if (folderType == FolderType.Open) flags |= SHGFI_OPENICON;
            flags |= (size == IconSize.Small) ? SHGFI_SMALLICON : SHGFI_LARGEICON;
            return ShellIcon(path, FILE_ATTRIBUTE_DIRECTORY, flags);
        }

        /// <summary>
        /// The icon of a file's type, found from its name alone: the file need not exist, so
        /// archive entries get their type's icon too.
        /// </summary>
        public static Icon GetFileIcon(string name, IconSize size)
        {
            if (!IsWindows)
            {
                return FrameworkIcon("text-x-generic.png", size);
            }
            uint flags = SHGFI_ICON | SHGFI_USEFILEATTRIBUTES;
            flags |= (size == IconSize.Small) ? SHGFI_SMALLICON : SHGFI_LARGEICON;
            return ShellIcon(name, FILE_ATTRIBUTE_NORMAL, flags);
        }

        private static Icon ShellIcon(string path, uint attributes, uint flags)
        {
            SHFILEINFO info = new SHFILEINFO();
            SHGetFileInfo(path, attributes, ref info, (uint)Marshal.SizeOf(info), flags);
            if (info.hIcon == IntPtr.Zero) return null;
            // The handle belongs to the shell's call, so the icon is copied before it is freed.
            Icon icon = (Icon)Icon.FromHandle(info.hIcon).Clone();
            DestroyIcon(info.hIcon);
            return icon;
        }

        private static Icon FrameworkIcon(string resourceName, IconSize size)
        {
            int pixels = (size == IconSize.Small) ? 16 : 32;
            using (Stream stream = typeof(Form).Assembly.GetManifestResourceStream(resourceName))
            using (Image image = Image.FromStream(stream))
            using (Bitmap bitmap = new Bitmap(image, pixels, pixels))
            {
                return Icon.FromHandle(bitmap.GetHicon());
            }
        }
    }
}
