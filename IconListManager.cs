using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// Keeps a pair of image lists (small and large icons) filled with one icon per file type.
    /// Both lists get each icon at the same index, so one ImageIndex serves every view.
    /// </summary>
    public class IconListManager
    {
        private readonly ImageList _smallImageList;
        private readonly ImageList _largeImageList;
        private readonly Dictionary<string, int> _extensionIndex = new Dictionary<string, int>();

        public IconListManager(ImageList smallImageList, ImageList largeImageList)
        {
            _smallImageList = smallImageList;
            _largeImageList = largeImageList;
        }

        /// <summary>
        /// Returns the image index of the file's type icon, adding the icon to both lists the
        /// first time its extension is seen.
        /// </summary>
        public int AddFileIcon(string filePath)
        {
            string extension = Path.GetExtension(filePath).ToLower();
            int index;
            if (_extensionIndex.TryGetValue(extension, out index))
            {
                return index;
            }

            Icon small = IconReader.GetFileIcon(filePath, IconReader.IconSize.Small);
            Icon large = IconReader.GetFileIcon(filePath, IconReader.IconSize.Large);
            _smallImageList.Images.Add(small);
            _largeImageList.Images.Add(large);

            index = _smallImageList.Images.Count - 1;
            _extensionIndex.Add(extension, index);
            return index;
        }
    }
}
