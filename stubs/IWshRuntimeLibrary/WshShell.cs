// Stands in for the Windows Script Host Object Model (COM interop IWshRuntimeLibrary):
// WshShell.CreateShortcut and IWshShortcut.TargetPath/Save, reading and writing the shell link
// (.lnk) file itself in the MS-SHLLINK binary format. Only the link's target path is kept: a
// header and a LinkInfo structure (local path, or network share and path suffix).
using System;
using System.IO;
using System.Text;

namespace IWshRuntimeLibrary
{
    public interface IWshShortcut
    {
        string TargetPath { get; set; }
        void Save();
    }

    public class WshShell
    {
        /// <summary>
        /// Opens the shortcut at pathLink: its target is read when the file exists, and Save
        /// writes the file.
        /// </summary>
        public object CreateShortcut(string pathLink)
        {
            return new WshShortcut(pathLink);
        }
    }

    internal class WshShortcut : IWshShortcut
    {
        private const int HeaderSize = 0x4C;
        private static readonly Guid LinkClsid = new Guid("00021401-0000-0000-C000-000000000046");

        private const uint HasLinkTargetIDList = 0x1;
        private const uint HasLinkInfo = 0x2;
        private const uint IsUnicode = 0x80;
        private const uint ForceNoLinkInfo = 0x100;

        private const uint VolumeIDAndLocalBasePath = 0x1;
        private const uint CommonNetworkRelativeLinkAndPathSuffix = 0x2;

        private const int LinkInfoHeaderSize = 0x24;
        private const int CommonNetworkRelativeLinkHeaderSize = 0x1C;
        private const uint DriveFixed = 3;
        private const uint SwShowNormal = 1;

        private readonly string _fullName;

        public string TargetPath { get; set; }

        public WshShortcut(string fullName)
        {
            _fullName = fullName;
            TargetPath = File.Exists(fullName) ? ReadTargetPath(File.ReadAllBytes(fullName)) : "";
        }

        /// <summary>
        /// Writes the link with its target made a full path, as the shell stores it.
        /// </summary>
        public void Save()
        {
            string target = string.IsNullOrEmpty(TargetPath) ? "" : Path.GetFullPath(TargetPath);
            File.WriteAllBytes(_fullName, Write(target));
        }

        private static string ReadTargetPath(byte[] data)
        {
            if (data.Length < HeaderSize || BitConverter.ToUInt32(data, 0) != HeaderSize)
                throw new InvalidDataException("Not a shell link file.");
            uint flags = BitConverter.ToUInt32(data, 20);
            int pos = HeaderSize;
            if ((flags & HasLinkTargetIDList) != 0)
                pos += 2 + BitConverter.ToUInt16(data, pos);
            if ((flags & HasLinkInfo) == 0 || (flags & ForceNoLinkInfo) != 0)
                return "";

            int info = pos;
            uint infoHeaderSize = BitConverter.ToUInt32(data, info + 4);
            uint infoFlags = BitConverter.ToUInt32(data, info + 8);
            bool unicode = infoHeaderSize >= LinkInfoHeaderSize;

            string suffix = unicode && BitConverter.ToUInt32(data, info + 32) != 0
                ? ReadUnicode(data, info + (int)BitConverter.ToUInt32(data, info + 32))
                : ReadAnsi(data, info + (int)BitConverter.ToUInt32(data, info + 24));

            if ((infoFlags & VolumeIDAndLocalBasePath) != 0)
            {
                string basePath = unicode && BitConverter.ToUInt32(data, info + 28) != 0
                    ? ReadUnicode(data, info + (int)BitConverter.ToUInt32(data, info + 28))
                    : ReadAnsi(data, info + (int)BitConverter.ToUInt32(data, info + 16));
                return basePath + suffix;
            }
            if ((infoFlags & CommonNetworkRelativeLinkAndPathSuffix) != 0)
            {
                int net = info + (int)BitConverter.ToUInt32(data, info + 20);
                uint netNameOffset = BitConverter.ToUInt32(data, net + 8);
                string netName = netNameOffset > 0x14
                    ? ReadUnicode(data, net + (int)BitConverter.ToUInt32(data, net + 20))
                    : ReadAnsi(data, net + (int)netNameOffset);
                return suffix.Length > 0 ? netName + @"\" + suffix : netName;
            }
            return "";
        }

        private static byte[] Write(string target)
        {
            Encoding ansi = Encoding.Default;
            MemoryStream ms = new MemoryStream();
            BinaryWriter w = new BinaryWriter(ms);

            // ShellLinkHeader: only the size, class id, flags and show command are set; the
            // target's attributes, times and size are left zero, as the format allows.
            w.Write((uint)HeaderSize);
            w.Write(LinkClsid.ToByteArray());
            w.Write(HasLinkInfo | IsUnicode);
            w.Write(new byte[4 + 8 + 8 + 8 + 4 + 4]);
            w.Write(SwShowNormal);
            w.Write(new byte[2 + 2 + 4 + 4]);

            // LinkInfo. A UNC path "\\server\share\rest" is stored as the share's net name and
            // the suffix "rest"; any other path as a local base path with an empty suffix.
            string netName = null;
            string basePath = target;
            string suffix = "";
            if (target.StartsWith(@"\\"))
            {
                int share = target.IndexOf('\\', 2);
                int rest = share < 0 ? -1 : target.IndexOf('\\', share + 1);
                netName = rest < 0 ? target : target.Substring(0, rest);
                suffix = rest < 0 ? "" : target.Substring(rest + 1);
            }

            byte[] body;
            uint infoFlags;
            int bodyStart = LinkInfoHeaderSize;
            int volumeOrNetOffset = bodyStart;
            int basePathOffset = 0, suffixOffset, basePathUnicodeOffset = 0, suffixUnicodeOffset;
            MemoryStream bs = new MemoryStream();
            BinaryWriter b = new BinaryWriter(bs);
            if (netName == null)
            {
                infoFlags = VolumeIDAndLocalBasePath;
                // VolumeID: size, drive type, serial number, label offset, empty label.
                b.Write((uint)17);
                b.Write(DriveFixed);
                b.Write((uint)0);
                b.Write((uint)16);
                b.Write((byte)0);
                basePathOffset = bodyStart + (int)bs.Length;
                WriteAnsi(b, ansi, basePath);
            }
            else
            {
                infoFlags = CommonNetworkRelativeLinkAndPathSuffix;
                byte[] netAnsi = ansi.GetBytes(netName + "\0");
                byte[] netUnicode = Encoding.Unicode.GetBytes(netName + "\0");
                b.Write((uint)(CommonNetworkRelativeLinkHeaderSize + netAnsi.Length + netUnicode.Length));
                b.Write((uint)0);
                b.Write((uint)CommonNetworkRelativeLinkHeaderSize);
                b.Write((uint)0);
                b.Write((uint)0);
                b.Write((uint)(CommonNetworkRelativeLinkHeaderSize + netAnsi.Length));
                b.Write((uint)0);
                b.Write(netAnsi);
                b.Write(netUnicode);
            }
            suffixOffset = bodyStart + (int)bs.Length;
            WriteAnsi(b, ansi, suffix);
            if (netName == null)
            {
                basePathUnicodeOffset = bodyStart + (int)bs.Length;
                b.Write(Encoding.Unicode.GetBytes(basePath + "\0"));
            }
            suffixUnicodeOffset = bodyStart + (int)bs.Length;
            b.Write(Encoding.Unicode.GetBytes(suffix + "\0"));
            body = bs.ToArray();

            w.Write((uint)(LinkInfoHeaderSize + body.Length));
            w.Write((uint)LinkInfoHeaderSize);
            w.Write(infoFlags);
            w.Write((uint)(netName == null ? volumeOrNetOffset : 0));
            w.Write((uint)basePathOffset);
            w.Write((uint)(netName == null ? 0 : volumeOrNetOffset));
            w.Write((uint)suffixOffset);
            w.Write((uint)basePathUnicodeOffset);
            w.Write((uint)suffixUnicodeOffset);
            w.Write(body);

            // No StringData; the ExtraData section is only its terminal block.
            w.Write((uint)0);
            w.Flush();
            return ms.ToArray();
        }

        private static void WriteAnsi(BinaryWriter b, Encoding ansi, string s)
        {
            b.Write(ansi.GetBytes(s + "\0"));
        }

        private static string ReadAnsi(byte[] data, int offset)
        {
            int end = Array.IndexOf(data, (byte)0, offset);
            return Encoding.Default.GetString(data, offset, end - offset);
        }

        private static string ReadUnicode(byte[] data, int offset)
        {
            int end = offset;
            while (data[end] != 0 || data[end + 1] != 0) end += 2;
            return Encoding.Unicode.GetString(data, offset, end - offset);
        }
    }
}
