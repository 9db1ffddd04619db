/*
 * Checks how Form1 turns documents into text: HTML shown in the web and text panes, Office,
 * OpenDocument and PDF files searched and shown through Searcher, and a slow external filter whose
 * late result must not replace a newer selection. Each test writes its input files with Doc into a
 * temp folder and starts a Form1. It then either drives the form's handlers by name or calls the
 * form's Searcher directly after giving it options through SearcherOf. Text loading is
 * asynchronous, so checks on the text pane wait through Pump until the expected text shows. Doc
 * builds minimal zip-based documents, and a PDF with its cross-reference table, by hand.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using Xunit;

namespace KWICFinder4.Tests
{
    public class DocumentTextTests
    {
        [Fact]
        public void SelectingAnHtmlFileShowsItsTextAndAddressAndBackForwardStepThroughThePages()
        {
            string dir = App.TempDir();
            string page = Doc.Write(dir, "page.html", "<html><body><p>Welcome to <b>zanzibar</b> &amp; more</p></body></html>");
            string other = Doc.Write(dir, "other.html", "<p>The other page</p>");
            Form1 form = App.Start();
            try
            {
                // The web pane's control carries the address of the page it shows as its Text, and
                // the checks compare that with the file's URI.
                Control web = App.Field<WebPane2>(form, "m_WebPane").GetWebBrowser();
                // Tag removal is on, so the text pane shows the page's text with the tags stripped
                // and &amp; turned into &.
                App.Field<SearchOptions>(form, "g_searchOptions").HTMLRemoveTag = true;
                Select(form, page, "Welcome to zanzibar & more");
                Assert.Equal(new Uri(page).ToString(), web.Text);

                Select(form, other, "The other page");
                // Back returns to page and Forward to other, stepping through the pages selected
                // so far.
                App.Call(form, "goBackToolStripButton_Click", null, EventArgs.Empty);
                Assert.Equal(new Uri(page).ToString(), web.Text);
                App.Call(form, "goForwardToolStripButton_Click", null, EventArgs.Empty);
                Assert.Equal(new Uri(other).ToString(), web.Text);

                // Text > Remove HTML tag off: the file is shown as it is.
                App.Call(form, "removeHTMLTagToolStripMenuItem1_Click", null, EventArgs.Empty);
                Select(form, page, "<b>zanzibar</b>");
            }
            finally
            {
                // Tag removal is switched back on whatever the test did.
                App.Field<SearchOptions>(form, "g_searchOptions").HTMLRemoveTag = true;
                form.Close();
            }
        }

        [Fact]
        public void SearchFindsWordsInsideDocumentsAndSelectingAHitShowsTheDocumentText()
        {
            string dir = App.TempDir();
            // Only the first paragraph has the search word. The second shows that selecting the
            // hit loads the whole document.
            string docx = Doc.Docx(dir, "report.docx", "The quarterly budget for zanzibar", "Second paragraph");
            Doc.Xlsx(dir, "sales.xlsx", "zanzibar office");
            Doc.Pdf(dir, "manual.pdf", new[] { "The zanzibar manual" });
            Doc.Write(dir, "page.html", "<p>Welcome to <b>zanzibar</b></p>");
            Form1 form = App.Start();
            try
            {
                // The patterns cover all four files, with *.htm* matching page.html.
                Searcher searcher = SearcherOf(form, new SearchOptions { ExtPat = "*.docx;*.xlsx;*.pdf;*.htm*" });
                searcher.Find(new List<string> { dir }, "zanzibar", 0);

                // One entry per file name, each holding that file's only hit; Single throws if a
                // file had more than one.
                Dictionary<string, KWICInfo> hits = searcher.GetGrepInfo().ToDictionary(g => Path.GetFileName(g.Path), g => g.MatchInfo.Single());
                Assert.Equal(new[] { "manual.pdf", "page.html", "report.docx", "sales.xlsx" }, hits.Keys.OrderBy(k => k));
                // PreString and PostString are the context left and right of the hit, e.g. budget
                // for just before zanzibar in the docx.
                Assert.EndsWith("budget for ", hits["report.docx"].PreString);
                Assert.StartsWith(" office", hits["sales.xlsx"].PostString);
                Assert.StartsWith(" manual", hits["manual.pdf"].PostString);
                Assert.EndsWith("Welcome to ", hits["page.html"].PreString);

                KWICInfo hit = hits["report.docx"];
                App.Call(form, "KWICPane_SelectItem", docx, hit.Offset, hit.MatchString.Length);
                Pump(() => TextOf(form).Contains("Second paragraph"));
                // Each paragraph ends in a line break. Line breaks are made \n before comparing,
                // whatever the text control uses.
                Assert.Equal("The quarterly budget for zanzibar\nSecond paragraph\n", TextOf(form).Replace("\r\n", "\n"));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void AFileSelectedWhileTheOneBeforeIsStillConvertedIsTheOneThatStaysShown()
        {
            string dir = App.TempDir();
            // An external filter that waits two seconds and then prints the file, so its text
            // arrives late. chmod makes it runnable, so this test needs a Unix shell.
            string filter = Doc.Write(dir, "slow.sh", "#!/bin/sh\nsleep 2\ncat \"$1\"\n");
            System.Diagnostics.Process.Start("chmod", "+x " + filter).WaitForExit();
            string newer = Doc.Write(dir, "newer.txt", "newer text");
            Form1 form = App.Start();
            try
            {
                // Files ending in .slow are now read through the script; newer.txt goes through no
                // filter and shows at once.
                App.Field<Dictionary<string, string>>(form, "g_filter")[".slow"] = filter;
                // The older file's text comes in after the newer one's and must not replace it.
                Action newerStays = () =>
                {
                    // First wait for the newer text, then keep pumping for three seconds, past the
                    // script's two-second sleep, so the older file's text has come in before the
                    // check.
                    Pump(() => TextOf(form) == "newer text");
                    DateTime converted = DateTime.Now.AddSeconds(3);
                    App.PumpUntil(() => DateTime.Now > converted);
                    Assert.Equal("newer text", TextOf(form));
                    // The status label must name the newer file too, not only the text pane.
                    Assert.Equal(newer, App.Field<ToolStripStatusLabel>(form, "toolStripStatusLabel1").Text);
                };
                // The same race is run twice, once from the list pane and once from the KWIC pane,
                // each time with a fresh .slow file.
                App.Call(form, "listPane_SelectItem", Doc.Write(dir, "a.slow", "older text"));
                App.Call(form, "listPane_SelectItem", newer);
                newerStays();
                App.Call(form, "KWICPane_SelectItem", Doc.Write(dir, "b.slow", "older text"), 0, 1);
                App.Call(form, "KWICPane_SelectItem", newer, 0, 1);
                newerStays();
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void FilesOfTheIFilterListAreReadThroughFilterReader()
        {
            string dir = App.TempDir();
            string odt = Doc.Odt(dir, "notes.odt", "Open document zanzibar");
            Form1 form = App.Start();
            try
            {
                // Listing .odt in iFilterExt sends it through GetTextIFilter. The search finds the
                // word there, and GetTextIFilter gives the paragraph with a trailing newline.
                Searcher searcher = SearcherOf(form, new SearchOptions { ExtPat = "*.odt", iFilterExt = ".odt,.ods,.odp" });
                searcher.Find(new List<string> { dir }, "zanzibar", 0);

                Assert.Equal(odt, searcher.GetGrepInfo().Single().Path);
                Assert.Equal("Open document zanzibar\n", searcher.GetTextIFilter(odt));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void TheConversionOptionsReachXdoc2txt()
        {
            string dir = App.TempDir();
            string xlsx = Doc.Xlsx(dir, "cells.xlsx", "two\nlines");
            string pdf = Doc.Pdf(dir, "pages.pdf", new[] { "first line", "goes on" }, new[] { "page two" });
            Form1 form = App.Start();
            try
            {
                SearchOptions options = new SearchOptions();
                Searcher searcher = SearcherOf(form, options);
                // Default options: cells of a row are joined by a tab, and the line break inside
                // C1 is kept. Each PDF text line ends in \n, and each page is followed by an empty
                // line.
                Assert.Equal("Region\ttwo\nlines\n", searcher.xdoc2txt(xlsx));
                Assert.Equal("first line\ngoes on\n\npage two\n\n", searcher.xdoc2txt(pdf));

                // The searcher keeps this same options object, as the changed outputs below show.
                options.XLSCellAddr = options.XLSSingleLine = options.PDFPageNum = options.PDFFillParagraph = true;
                // CacheClear is called before converting the same two files again, so the new
                // outputs come from the new options.
                App.Call(form, "CacheClear");
                // Cell addresses are prefixed, and the line break in C1 becomes a space: two,
                // newline, lines turns into two lines.
                Assert.Equal("[A1]Region\t[C1]two lines\n", searcher.xdoc2txt(xlsx));
                // Each page is headed by its number, and the two lines of page 1 are joined into
                // one paragraph.
                Assert.Equal("[Page 1]\nfirst line goes on\n\n[Page 2]\npage two\n\n", searcher.xdoc2txt(pdf));
            }
            finally
            {
                form.Close();
            }
        }

        [Fact]
        public void ADocumentThatCannotBeReadGivesNoText()
        {
            string dir = App.TempDir();
            // Plain text under document names, so neither is a zip archive.
            string docx = Doc.Write(dir, "broken.docx", "not a zip");
            string odt = Doc.Write(dir, "broken.odt", "not a zip");
            Form1 form = App.Start();
            try
            {
                Searcher searcher = SearcherOf(form, new SearchOptions());
                // An unreadable docx or odt, and a file that does not exist, all give an empty
                // string rather than an exception.
                Assert.Equal("", searcher.xdoc2txt(docx));
                Assert.Equal("", searcher.GetTextIFilter(odt));
                Assert.Equal("", searcher.xdoc2txt(Path.Combine(dir, "missing.pdf")));
            }
            finally
            {
                form.Close();
            }
        }

        // Form1's searcher, given the options with Form1's filters as its search workers give them.
        private static Searcher SearcherOf(Form1 form, SearchOptions options)
        {
            Searcher searcher = App.Field<Searcher>(form, "g_searcher");
            searcher.SetSearchOptions(options, App.Field<Dictionary<string, string>>(form, "g_filter"));
            return searcher;
        }

        // Selects the file in the list and waits for its text to show.
        private static void Select(Form1 form, string path, string shown)
        {
            App.Call(form, "listPane_SelectItem", path);
            Pump(() => TextOf(form).Contains(shown));
        }

        private static void Pump(Func<bool> done)
        {
            // The condition is checked again after App.PumpUntil returns, so the test fails here
            // if it still does not hold.
            App.PumpUntil(done);
            Assert.True(done());
        }

        private static string TextOf(Form1 form)
        {
            object pane = App.Field<object>(form, "m_TextPane");
            // m_TextPane is not always a TextPane: a TextPane shows its text in azukiControl1, any
            // other pane in textBox1.
            Control box = pane is TextPane ? App.Field<Control>(pane, "azukiControl1") : App.Field<Control>(pane, "textBox1");
            return box.Text;
        }
    }

    /// <summary>
    /// Documents written for the tests: Office Open XML and OpenDocument parts in a zip, a PDF with
    /// Helvetica text lines per page.
    /// </summary>
    static class Doc
    {
        public static string Write(string dir, string name, string text)
        {
            string path = Path.Combine(dir, name);
            File.WriteAllText(path, text);
            return path;
        }

        /// <summary>
        /// partsAndTexts alternates entry names and their texts; with an odd count the last name
        /// has no text, and indexing it throws. ZipArchiveMode.Create makes a new file, so the name
        /// must not exist yet in dir.
        /// </summary>
        public static string Zip(string dir, string name, params string[] partsAndTexts)
        {
            string path = Path.Combine(dir, name);
            using (ZipArchive zip = ZipFile.Open(path, ZipArchiveMode.Create))
            {
                for (int i = 0; i < partsAndTexts.Length; i += 2)
                {
                    // Each entry is written through a UTF-8 StreamWriter and closed before the
                    // next one is created, since an archive in Create mode allows only one open
                    // entry at a time.
                    using (StreamWriter w = new StreamWriter(zip.CreateEntry(partsAndTexts[i]).Open()))
                    {
                        w.Write(partsAndTexts[i + 1]);
                    }
                }
            }
            return path;
        }

        public static string Docx(string dir, string name, params string[] paragraphs)
        {
            // Each paragraph becomes one w:p with a single run. The text is put in as-is, so it
            // must be valid XML content.
            return Zip(dir, name, "word/document.xml", "<w:document xmlns:w=\"http://schemas.openxmlformats.org/wordprocessingml/2006/main\"><w:body>"
                + string.Concat(paragraphs.Select(p => "<w:p><w:r><w:t>" + p + "</w:t></w:r></w:p>")) + "</w:body></w:document>");
        }

        // One row: "Region" in A1 (a shared string), the given string item in C1.
        public static string Xlsx(string dir, string name, string item, bool itemIsXml = false)
        {
            // The sheet's two cells point at shared strings by index: A1 at 0 (Region) and C1 at 1
            // (the item). With itemIsXml, the item is put inside si as raw XML instead of in one t
            // element.
            const string ns = "xmlns=\"http://schemas.openxmlformats.org/spreadsheetml/2006/main\"";
            return Zip(dir, name,
                "xl/sharedStrings.xml", "<sst " + ns + "><si><t>Region</t></si><si>" + (itemIsXml ? item : "<t>" + item + "</t>") + "</si></sst>",
                "xl/worksheets/sheet1.xml", "<worksheet " + ns + "><sheetData><row r=\"1\"><c r=\"A1\" t=\"s\"><v>0</v></c><c r=\"C1\" t=\"s\"><v>1</v></c></row></sheetData></worksheet>");
        }

        public static string Odt(string dir, string name, string paragraph)
        {
            // Only content.xml is written, holding a single text:p paragraph.
            return Zip(dir, name, "content.xml", "<office:document-content xmlns:office=\"urn:oasis:names:tc:opendocument:xmlns:office:1.0\" xmlns:text=\"urn:oasis:names:tc:opendocument:xmlns:text:1.0\"><office:body><office:text><text:p>"
                + paragraph + "</text:p></office:text></office:body></office:document-content>");
        }

        public static string Pdf(string dir, string name, params string[][] pages)
        {
            List<string> objects = new List<string>();
            // Object numbers follow list order from 1: catalog 1, pages 2, font 3, then page i at
            // 4 + 2i and its content stream at 5 + 2i. With two pages, Kids is [4 0 R 6 0 R] and
            // the contents are 5 and 7.
            objects.Add("<< /Type /Catalog /Pages 2 0 R >>");
            objects.Add("<< /Type /Pages /Kids [" + string.Join(" ", pages.Select((p, i) => (4 + 2 * i) + " 0 R")) + "] /Count " + pages.Length + " >>");
            objects.Add("<< /Type /Font /Subtype /Type1 /BaseFont /Helvetica >>");
            for (int i = 0; i < pages.Length; i++)
            {
                // Text starts at 72 720 in 12-point F1 with a leading of 14. Each line is shown
                // with Tj, and T* moves to the next. A line must not hold unbalanced parentheses
                // or backslashes, which have meaning inside a PDF string.
                string body = "BT /F1 12 Tf 72 720 Td 14 TL " + string.Concat(pages[i].Select(l => "(" + l + ") Tj T* ")) + "ET";
                objects.Add("<< /Type /Page /Parent 2 0 R /MediaBox [0 0 612 792] /Resources << /Font << /F1 3 0 R >> >> /Contents " + (5 + 2 * i) + " 0 R >>");
                // Length counts characters, which equal bytes only because the file is written as
                // ASCII.
                objects.Add("<< /Length " + body.Length + " >>\nstream\n" + body + "\nendstream");
            }
            StringBuilder pdf = new StringBuilder("%PDF-1.4\n");
            List<int> offsets = new List<int>();
            for (int i = 0; i < objects.Count; i++)
            {
                // Each offset is taken before its obj header is appended, so it is the byte
                // position where that object starts.
                offsets.Add(pdf.Length);
                pdf.Append(i + 1).Append(" 0 obj\n").Append(objects[i]).Append("\nendobj\n");
            }
            int xref = pdf.Length;
            // Entry 0 is the free-list head. Every entry is exactly 20 bytes (ten-digit offset,
            // space, five-digit generation, space, type, space, newline), which is why the offsets
            // are padded with D10.
            pdf.Append("xref\n0 ").Append(objects.Count + 1).Append("\n0000000000 65535 f \n");
            foreach (int offset in offsets)
            {
                pdf.Append(offset.ToString("D10")).Append(" 00000 n \n");
            }
            // Size counts entry 0 too, and startxref gives the byte offset where xref begins.
            pdf.Append("trailer\n<< /Size ").Append(objects.Count + 1).Append(" /Root 1 0 R >>\nstartxref\n").Append(xref).Append("\n%%EOF\n");
            string path = Path.Combine(dir, name);
            // Encoding.ASCII writes one byte per character with no byte order mark, which keeps
            // the recorded offsets and lengths exact.
            File.WriteAllText(path, pdf.ToString(), Encoding.ASCII);
            return path;
        }
    }
}
