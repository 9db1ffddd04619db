using System.IO;
using System.IO.Compression;
using System.Linq;

namespace KWICFinder4
{
    /// <summary>
    /// Reads .zip archives: the list of their entries, and one entry written out to a folder.
    /// </summary>
    public static class Archiver
    {
        /// <summary>
        /// The entries of an archive, folders ("a/b/") included. Their names, sizes and times stay
        /// readable after the archive is closed.
        /// </summary>
        public static ZipArchiveEntry[] ExtractFiles(string archive)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                return zip.Entries.ToArray();
            }
        }

        /// <summary>
        /// Writes the entry named entry ("sub/x.txt") to destDir\sub\x.txt, replacing a file
        /// already there. A folder entry or a name the archive lacks writes nothing.
        /// </summary>
        public static void Extract(string archive, string entry, string destDir)
        {
            using (ZipArchive zip = ZipFile.OpenRead(archive))
            {
                ZipArchiveEntry e = zip.GetEntry(entry);
                if (e == null || e.Name.Length == 0)
                {
                    return;
                }
                string target = Path.Combine(destDir, entry);
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                e.ExtractToFile(target, true);
            }
        }
    }
}
