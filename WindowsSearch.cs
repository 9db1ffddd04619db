/*
 * Queries the Windows Search index through its OLE DB provider for items matching a content
 * keyword, a folder and a file-name fragment, and returns their paths ranked by relevance. Search
 * joins the given conditions with AND into one WHERE clause, passing each string through
 * EscapeLiteral first. It then reads one URL column per row and strips the file scheme prefix.
 */
using System;
using System.Collections.Generic;
using System.Data.OleDb;
using System.Text;

namespace KWICFinder4 {
    class WindowsSearch {
        public List<string> Search(string keyword, int maxCount, string directory,bool subdir, string filename)
        {
            var rs = new List<string>();
            // Without a keyword or file name no query runs and the list stays empty; a directory
            // alone is not enough.
            if (keyword.Length > 0 || filename.Length>0)
            {
                using (var cnn = new OleDbConnection("Provider=Search.CollatorDSO;Extended Properties='Application=Windows';"))
                {
                    try
                    {
                        cnn.Open();
                        var topstr = "";
                        // Zero or negative maxCount omits TOP so every match is returned; 50 gives
                        // "SELECT TOP 50 System.ItemURL ...".
                        if (maxCount > 0)
                        {
                            topstr = " TOP " + maxCount.ToString();
                        }
                        var kwstr = "";
                        if (keyword.Length > 0)
                        {
                            // The keyword sits in a double-quoted wildcard phrase inside a
                            // single-quoted literal, so both quote kinds are doubled: it's becomes
                            // Contains('"*it''s*"').
                            kwstr = String.Format("Contains('\"*{0}*\"') ", EscapeLiteral(keyword).Replace("\"", "\"\""));
                        }
                        if (directory != null)
                        {
                            if (kwstr.Length > 0)
                            {
                                kwstr += " AND";
                            }
                            // SCOPE matches the folder and everything beneath it, DIRECTORY only
                            // its direct contents.
                            if (subdir)
                            {
                                kwstr += " SCOPE = '" + EscapeLiteral(directory) + "'";
                            }
                            else
                            {
                                kwstr += " DIRECTORY = '" + EscapeLiteral(directory) + "'";
                            }
                        }
                        if (filename != null && filename.Length > 0)
                        {
                            if (kwstr.Length > 0)
                            {
                                kwstr += " AND";
                            }
                            kwstr += " System.FileName LIKE '%"+EscapeLiteral(filename)+"%'";
                        }
                        var cmd = new OleDbCommand();
                        cmd.Connection = cnn;
                        cmd.CommandText = "SELECT" + topstr + " System.ItemURL FROM systemindex WHERE "+kwstr+" ORDER BY Rank DESC";                        
                        OleDbDataReader reader = cmd.ExecuteReader();                        
                        while (reader.Read()){
                            string path = reader.GetString(0);
                            // The longer prefix is removed first, so "file:C:/docs/a.txt" becomes
                            // "C:/docs/a.txt".
                            path = path.Replace("file:///","").Replace("file:","");
                            rs.Add(path);
                        }
                        reader.Close();
                    }
                    finally
                    {
                        cnn.Close();
                    }
                }
            }
            return rs;
        }

        /// <summary>
        /// Doubles single quotes so the value stays inside a quoted query literal; null becomes an
        /// empty string.
        /// </summary>
        private static string EscapeLiteral(string value)
        {
            if (value == null)
            {
                return "";
            }
            return value.Replace("'", "''");
        }
    }
}
