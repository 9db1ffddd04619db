// Stands in for xdoc2txt.exe (a Windows document-to-text program): writes a document's text to
// standard output as UTF-8.
// Usage: xdoc2txt [-p] [-f] [-a] [-s] [-r] file   (the flags are those of DocumentOptions)
using System;
using System.IO;
using System.Text;

namespace Xdoc2txt
{
    static class Program
    {
        public static int Main(string[] args)
        {
            DocumentOptions options = new DocumentOptions();
            string path = null;
            foreach (string arg in args)
            {
                switch (arg)
                {
                    case "-p": options.PDFPageNum = true; break;
                    case "-f": options.PDFFillParagraph = true; break;
                    case "-a": options.XLSCellAddr = true; break;
                    case "-s": options.XLSSingleLine = true; break;
                    case "-r": options.HTMLRemoveTag = true; break;
                    default: path = arg; break;
                }
            }
            if (path == null)
            {
                Console.Error.WriteLine("usage: xdoc2txt [-p] [-f] [-a] [-s] [-r] file");
                return 1;
            }

            try
            {
                byte[] bytes = new UTF8Encoding(false).GetBytes(DocumentText.Extract(path, options));
                using (Stream stdout = Console.OpenStandardOutput())
                {
                    stdout.Write(bytes, 0, bytes.Length);
                }
                return 0;
            }
            catch (Exception ex)
            {
                Console.Error.WriteLine(path + ": " + ex.Message);
                return 1;
            }
        }
    }
}
