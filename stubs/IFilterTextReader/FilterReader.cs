// Stands in for IFilterTextReader.FilterReader (a text reader over the Windows IFilter of a file's
// type): the text comes from the same extraction the xdoc2txt stand-in writes, tags removed.
using System.IO;
using Xdoc2txt;

namespace IFilterTextReader
{
    public class FilterReader : StringReader
    {
        public FilterReader(string fileName)
            : base(DocumentText.Extract(fileName, new DocumentOptions { HTMLRemoveTag = true }))
        {
        }
    }
}
