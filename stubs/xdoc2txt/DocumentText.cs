// Part of the stand-in for xdoc2txt.exe (a Windows document-to-text program): the text of a
// document. Office Open XML and OpenDocument files are read from their XML parts; PDF, RTF and
// the older Office formats are handed on to Debian's pdftotext, catdoc, xls2csv and catppt;
// anything else is read as text, HTML and XML with their tags removed when asked.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Xml;
using System.Xml.Linq;

namespace Xdoc2txt
{
    /// <summary>
    /// Extract picks a reader by the file's extension, compared in lower case, and returns the
    /// document's whole text as one string. The zipped XML formats are read part by part through
    /// Parts, which orders numbered parts such as slides and worksheets by name length and then by
    /// name. Both spreadsheet paths turn each row into pairs of cell address and value and pass
    /// them to AppendRow, the only place that applies the cell-address and single-line options.
    /// XlsText builds each address itself, from the cell's column position and a running row count,
    /// while it parses the converter's quoted output. Each external converter is started through
    /// Run, which reads all of the converter's standard output and then waits for it to exit. The
    /// spreadsheet namespace is the only state shared across calls; everything else lives within
    /// each call.
    /// </summary>
    public static class DocumentText
    {
        private static readonly XNamespace Sheet = "http://schemas.openxmlformats.org/spreadsheetml/2006/main";

        public static string Extract(string path, DocumentOptions options)
        {
            switch (Path.GetExtension(path).ToLowerInvariant())
            {
                case ".docx":
                case ".docm":
                    return PartsText(path, "word/document.xml", false);
                case ".pptx":
                case ".pptm":
                    return PartsText(path, "ppt/slides/slide", false);
                case ".odt":
                case ".ods":
                case ".odp":
                    return PartsText(path, "content.xml", true);
                case ".xlsx":
                case ".xlsm":
                    return XlsxText(path, options);
                case ".pdf":
                    return PdfText(path, options);
                case ".doc":
                case ".rtf":
                case ".wri":
                    return Run("catdoc", "-d utf-8 -w", path);
                case ".ppt":
                    return Run("catppt", "-d utf-8", path);
                case ".xls":
                    return XlsText(path, options);
                default:
                    return MarkupText(path, options);
            }
        }

        /// <summary>
        /// The parts whose names start with prefix, in number order (slide2.xml before slide10.xml).
        /// </summary>
        private static IEnumerable<ZipArchiveEntry> Parts(ZipArchive zip, string prefix)
        {
            return zip.Entries.Where(e => e.FullName.StartsWith(prefix, StringComparison.Ordinal) && e.FullName.EndsWith(".xml", StringComparison.Ordinal))
                .OrderBy(e => e.FullName.Length).ThenBy(e => e.FullName, StringComparer.Ordinal);
        }

        /// <summary>
        /// Office Open XML keeps the text in t elements (w:t, a:t), OpenDocument in its paragraphs.
        /// A paragraph ends with a line break; tabs and line breaks are kept.
        /// </summary>
        private static string PartsText(string path, string prefix, bool openDocument)
        {
            StringBuilder sb = new StringBuilder();
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                foreach (ZipArchiveEntry entry in Parts(zip, prefix))
                {
                    using (XmlReader reader = XmlReader.Create(entry.Open()))
                    {
                        Stack<string> elements = new Stack<string>();
                        while (reader.Read())
                        {
                            switch (reader.NodeType)
                            {
                                case XmlNodeType.Element:
                                    string parent = elements.Count > 0 ? elements.Peek() : "";
                                    if (reader.LocalName == "tab" && parent != "tabs" && parent != "tabLst")
                                    {
                                        sb.Append('\t');
                                    }
                                    else if (reader.LocalName == "br" || reader.LocalName == "cr" || reader.LocalName == "line-break")
                                    {
                                        sb.Append('\n');
                                    }
                                    else if (openDocument && reader.LocalName == "s")
                                    {
                                        string count = reader.GetAttribute("c", reader.NamespaceURI);
                                        sb.Append(' ', count == null ? 1 : int.Parse(count));
                                    }
                                    if (!reader.IsEmptyElement)
                                    {
                                        elements.Push(reader.LocalName);
                                    }
                                    else if (reader.LocalName == "p" || openDocument && reader.LocalName == "h")
                                    {
                                        sb.Append('\n');
                                    }
                                    break;
                                case XmlNodeType.EndElement:
                                    elements.Pop();
                                    if (reader.LocalName == "p" || openDocument && reader.LocalName == "h")
                                    {
                                        sb.Append('\n');
                                    }
                                    break;
                                case XmlNodeType.Text:
                                case XmlNodeType.CDATA:
                                case XmlNodeType.SignificantWhitespace:
                                    if (openDocument || elements.Count > 0 && elements.Peek() == "t")
                                    {
                                        sb.Append(reader.Value);
                                    }
                                    break;
                            }
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// Each worksheet row on a line of its own, cells from the shared strings or the cell itself.
        /// </summary>
        private static string XlsxText(string path, DocumentOptions options)
        {
            StringBuilder sb = new StringBuilder();
            using (ZipArchive zip = ZipFile.OpenRead(path))
            {
                List<string> shared = new List<string>();
                ZipArchiveEntry sharedStrings = zip.GetEntry("xl/sharedStrings.xml");
                if (sharedStrings != null)
                {
                    using (Stream stream = sharedStrings.Open())
                    {
                        foreach (XElement si in XDocument.Load(stream).Root.Elements(Sheet + "si"))
                        {
                            shared.Add(CellString(si));
                        }
                    }
                }
                foreach (ZipArchiveEntry entry in Parts(zip, "xl/worksheets/sheet"))
                {
                    using (Stream stream = entry.Open())
                    {
                        foreach (XElement row in XDocument.Load(stream).Descendants(Sheet + "row"))
                        {
                            List<KeyValuePair<string, string>> cells = new List<KeyValuePair<string, string>>();
                            foreach (XElement c in row.Elements(Sheet + "c"))
                            {
                                string type = (string)c.Attribute("t");
                                string value = (string)c.Element(Sheet + "v");
                                if (type == "s" && value != null)
                                {
                                    value = shared[int.Parse(value)];
                                }
                                else if (type == "inlineStr")
                                {
                                    value = CellString(c.Element(Sheet + "is"));
                                }
                                cells.Add(new KeyValuePair<string, string>((string)c.Attribute("r"), value));
                            }
                            AppendRow(sb, cells, options);
                        }
                    }
                }
            }
            return sb.ToString();
        }

        /// <summary>
        /// The text runs of a string item, without its phonetic reading (rPh).
        /// </summary>
        private static string CellString(XElement item)
        {
            return string.Concat(item.Descendants(Sheet + "t").Where(t => t.Parent.Name != Sheet + "rPh").Select(t => t.Value));
        }

        /// <summary>
        /// xls2csv -q 3 quotes every cell and doubles the quotes inside; a cell may hold line breaks.
        /// Its sheets end with a form feed.
        /// </summary>
        private static string XlsText(string path, DocumentOptions options)
        {
            StringBuilder sb = new StringBuilder();
            foreach (string sheet in Run("xls2csv", "-d utf-8 -q 3", path).Split('\f'))
            {
                List<KeyValuePair<string, string>> cells = new List<KeyValuePair<string, string>>();
                StringBuilder cell = new StringBuilder();
                bool quoted = false;
                int row = 1;
                for (int i = 0; i < sheet.Length; i++)
                {
                    char c = sheet[i];
                    if (quoted)
                    {
                        if (c != '"')
                        {
                            cell.Append(c);
                        }
                        else if (i + 1 < sheet.Length && sheet[i + 1] == '"')
                        {
                            cell.Append('"');
                            i++;
                        }
                        else
                        {
                            quoted = false;
                        }
                    }
                    else if (c == '"')
                    {
                        quoted = true;
                    }
                    else if (c == ',' || c == '\n')
                    {
                        cells.Add(new KeyValuePair<string, string>(ColumnName(cells.Count) + row, cell.ToString()));
                        cell.Clear();
                        if (c == '\n')
                        {
                            AppendRow(sb, cells, options);
                            cells.Clear();
                            row++;
                        }
                    }
                    else if (c != '\r')
                    {
                        cell.Append(c);
                    }
                }
                if (cell.Length > 0 || cells.Count > 0)
                {
                    cells.Add(new KeyValuePair<string, string>(ColumnName(cells.Count) + row, cell.ToString()));
                    AppendRow(sb, cells, options);
                }
            }
            return sb.ToString();
        }

        private static string ColumnName(int index)
        {
            string name = "";
            for (int n = index + 1; n > 0; n = (n - 1) / 26)
            {
                name = (char)('A' + (n - 1) % 26) + name;
            }
            return name;
        }

        /// <summary>
        /// A row's non-empty cells on one line, tab-separated; with XLSCellAddr each after its
        /// address, with XLSSingleLine the line breaks inside a cell written as spaces.
        /// </summary>
        private static void AppendRow(StringBuilder sb, List<KeyValuePair<string, string>> cells, DocumentOptions options)
        {
            List<string> texts = new List<string>();
            foreach (KeyValuePair<string, string> cell in cells)
            {
                if (string.IsNullOrEmpty(cell.Value))
                {
                    continue;
                }
                string text = options.XLSSingleLine ? Regex.Replace(cell.Value, @"\r\n|\r|\n", " ") : cell.Value;
                texts.Add(options.XLSCellAddr ? "[" + cell.Key + "]" + text : text);
            }
            if (texts.Count > 0)
            {
                sb.Append(string.Join("\t", texts)).Append('\n');
            }
        }

        /// <summary>
        /// pdftotext ends every page with a form feed, which is dropped.
        /// </summary>
        private static string PdfText(string path, DocumentOptions options)
        {
            string[] pages = Run("pdftotext", "-enc UTF-8", path, "-").Split('\f');
            StringBuilder sb = new StringBuilder();
            for (int i = 0; i < pages.Length; i++)
            {
                if (i == pages.Length - 1 && pages[i].Length == 0)
                {
                    break;
                }
                if (options.PDFPageNum)
                {
                    sb.Append("[Page ").Append(i + 1).Append("]\n");
                }
                // Filling joins the lines of each paragraph (paragraphs end at a blank line): with a
                // space between two ASCII characters, directly otherwise, as Japanese has no spaces.
                sb.Append(!options.PDFFillParagraph ? pages[i] : Regex.Replace(pages[i], @"(?<=(\S))[ \t]*\n[ \t]*(?=(\S))",
                    m => m.Groups[1].Value[0] < 0x80 && m.Groups[2].Value[0] < 0x80 ? " " : ""));
            }
            return sb.ToString();
        }

        /// <summary>
        /// What a converter writes, read as UTF-8.
        /// </summary>
        private static string Run(string program, string arguments, string path, string output = "")
        {
            // The caller's paths may be written with backslashes; the converter needs them as the system writes them.
            path = path.Replace('\\', Path.DirectorySeparatorChar);
            ProcessStartInfo psi = new ProcessStartInfo(program, arguments + " \"" + path + "\" " + output);
            psi.UseShellExecute = false;
            psi.CreateNoWindow = true;
            psi.RedirectStandardOutput = true;
            psi.StandardOutputEncoding = Encoding.UTF8;
            using (Process process = Process.Start(psi))
            {
                string text = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return text;
            }
        }

        private static string MarkupText(string path, DocumentOptions options)
        {
            string text = ReadMarkup(path);
            if (!options.HTMLRemoveTag)
            {
                return text;
            }
            text = Regex.Replace(text, @"<!--.*?-->|<(script|style)\b.*?</\1\s*>", "", RegexOptions.Singleline | RegexOptions.IgnoreCase);
            text = Regex.Replace(text, @"<[^>]*>", "");
            return WebUtility.HtmlDecode(text);
        }

        /// <summary>
        /// The encoding comes from a byte order mark, else from the charset or encoding named near
        /// the start of the file, else UTF-8.
        /// </summary>
        private static string ReadMarkup(string path)
        {
            byte[] bytes = File.ReadAllBytes(path);
            Encoding encoding = new UTF8Encoding(false);
            Match named = Regex.Match(Encoding.ASCII.GetString(bytes, 0, Math.Min(bytes.Length, 2048)), @"(?:charset|encoding)\s*=\s*[""']?([\w.:-]+)", RegexOptions.IgnoreCase);
            if (named.Success)
            {
                try
                {
                    encoding = Encoding.GetEncoding(named.Groups[1].Value);
                }
                catch (ArgumentException)
                {
                }
            }
            using (StreamReader reader = new StreamReader(new MemoryStream(bytes), encoding, true))
            {
                return reader.ReadToEnd();
            }
        }
    }
}
