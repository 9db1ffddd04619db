using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Compression;

namespace KWICFinder4
{
    /// <summary>
    /// Describes an entry tree as a node format.
    /// </summary>
    class ZipTreeNode
    {
        /// <summary>
        /// The Node list of folder.
        /// </summary>
        public List<ZipTreeNode> Nodes { get; set; }
        /// <summary>
        /// The name of file or folder.
        /// </summary>
        public string Text { get; set; }
        /// <summary>
        /// The relative path name.
        /// </summary>
        public string FullName { get; set; }
        /// <summary>
        /// byte length
        /// </summary>
        public long Length { get; set; }
        /// <summary>
        /// byte length of compressed.
        /// </summary>
        public long CompressedLength { get; set; }
        /// <summary>
        /// date and time of last update.
        /// </summary>
        public DateTimeOffset LastWriteTime { get; set; }

        /// <summary>
        /// It is a constructor that does not correspond to the entry.
        /// </summary>
        public ZipTreeNode()
        {
            Nodes = new List<ZipTreeNode>();
            Text = "";
            FullName = "";
        }

        /// <summary>
        /// It is a constructor that takes a value.
        /// </summary>
        /// <param name="text"> The name of file or folder.</param>
        /// <param name="fullName">the relative path name.</param>
        /// <param name="length"> The byte of original length.</param>
        /// <param name="compressedLength">The byte of compressed length.</param>
        /// <param name="lastWriteTime">The date and time of last update.</param>
        public ZipTreeNode(string text, string fullName, long length, long compressedLength, DateTimeOffset lastWriteTime)
        {
            Nodes = new List<ZipTreeNode>();
            Text = text;
            FullName = fullName;
            Length = length;
            CompressedLength = compressedLength;
            LastWriteTime = lastWriteTime;
        }

        /// <summary>
        /// It is a constructor that obtains a node tree from the entry array.
        /// </summary>
        /// <param name="files">Archive entries.</param>
        public ZipTreeNode(ZipArchiveEntry[] files)
        {
            // Entry names use "/" as separator; each segment is found or added at its depth, so
            // entries sharing a prefix share folder nodes.
            Nodes = new List<ZipTreeNode>();
            foreach (var file in files)
            {
                var toks = file.FullName.Split('/');
                var nodes = this.Nodes;
                var pre = "";
                var deps = 0;
                foreach (var tok in toks)
                {
                    // An empty segment comes from a trailing "/", so a folder entry such as "a/b/"
                    // stops after its named parts.
                    if (tok.Length == 0)
                    {
                        break;
                    }
                    int i = 0;
                    for (i = 0; i < nodes.Count; i++)
                    {
                        // Matching is case-insensitive on the folder path, so "A/x" and "a/y" end
                        // up under one folder node.
                        if (nodes[i].FullName.Equals(pre + tok + "/", StringComparison.OrdinalIgnoreCase))
                        {
                            break;
                        }
                    }
                    // An existing node is reused and its details are left unchanged, even when
                    // this entry is the last segment.
                    if (i < nodes.Count)
                    {
                        nodes = nodes[i].Nodes;
                    }
                    else
                    {
                        ZipTreeNode node;
                        // Every segment before the last is a folder with zero sizes and a default
                        // time; only the last segment gets the entry's own data.
                        if (deps < toks.Length - 1)
                        {
                            // Folder nodes keep a trailing "/" in FullName, which is what the
                            // lookup above compares against.
                            node = new ZipTreeNode(tok, pre + tok + "/", 0, 0, new DateTimeOffset());
                        }
                        else
                        {
                            node = new ZipTreeNode(tok, file.FullName, file.Length, file.CompressedLength, file.LastWriteTime);
                        }
                        nodes.Add(node);
                        nodes = node.Nodes;
                    }
                    pre = pre + tok + "/";
                    deps++;
                }
            }
        }
    }
}
