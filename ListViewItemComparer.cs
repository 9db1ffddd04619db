/*
 * Each comparison reads the two rows' text in the current column and picks that column's mode from
 * ColumnModes. It turns both texts into comparable values through the parse helpers, then flips
 * the sign when the order is Descending. Texts that fail to parse get the type's minimum value, so
 * in ascending order they come first and rank equal with each other.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Windows.Forms;

namespace KWICFinder4
{
    /// <summary>
    /// Sorts ListView rows by the text of one column, read as the column's ComparerMode says.
    /// Setting Column to the column already sorted on reverses the order.
    /// </summary>
    public class ListViewItemComparer : IComparer
    {
        public enum ComparerMode
        {
            /// <summary>Text in culture order.</summary>
            String,
            /// <summary>Text compared from its last character backwards.</summary>
            RString,
            /// <summary>Whole numbers.</summary>
            Integer,
            /// <summary>Dates and times in the current culture's format.</summary>
            DateTime,
            /// <summary>Sizes written as "1,234KB"; an empty cell sorts before every size.</summary>
            KiloByte
        }

        private int _column = 0;
        private SortOrder _order = SortOrder.Ascending;

        /// <summary>
        /// One mode per column, in column order.
        /// </summary>
        public ComparerMode[] ColumnModes { get; set; }

        public int Column
        {
            get { return _column; }
            // A different column always restarts at Ascending. Since _column starts at 0 and
            // _order at Ascending, setting Column = 0 as the first click gives Descending, and
            // setting it to 2 twice gives Ascending then Descending.
            set
            {
                if (_column == value)
                {
                    _order = (_order == SortOrder.Ascending) ? SortOrder.Descending : SortOrder.Ascending;
                }
                else
                {
                    _order = SortOrder.Ascending;
                }
                _column = value;
            }
        }

        public int Compare(object x, object y)
        {
            // Both rows need at least _column + 1 subitems, or the SubItems indexer throws.
            string sx = ((ListViewItem)x).SubItems[_column].Text;
            string sy = ((ListViewItem)y).SubItems[_column].Text;

            ComparerMode mode = ComparerMode.String;
            // Without ColumnModes, or for a column past its end, the text is compared as String.
            if (ColumnModes != null && _column < ColumnModes.Length)
            {
                mode = ColumnModes[_column];
            }

            int result;
            switch (mode)
            {
                case ComparerMode.RString:
                    // Reversing both texts makes endings decide the order. For example, "a.txt"
                    // and "b.doc" become "txt.a" and "cod.b", so the .doc row sorts first.
                    result = string.Compare(Reverse(sx), Reverse(sy));
                    break;
                case ComparerMode.Integer:
                    result = ParseLong(sx).CompareTo(ParseLong(sy));
                    break;
                case ComparerMode.DateTime:
                    result = ParseDate(sx).CompareTo(ParseDate(sy));
                    break;
                case ComparerMode.KiloByte:
                    result = ParseKiloByte(sx).CompareTo(ParseKiloByte(sy));
                    break;
                default:
                    result = string.Compare(sx, sy);
                    break;
            }

            return (_order == SortOrder.Descending) ? -result : result;
        }

        private static string Reverse(string s)
        {
            char[] chars = s.ToCharArray();
            Array.Reverse(chars);
            return new string(chars);
        }

        private static long ParseLong(string s)
        {
            long value;
            // AllowThousands takes group separators, so with a comma separator "1,234" parses as
            // 1234.
            if (long.TryParse(s, NumberStyles.Integer | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out value))
                return value;
            return long.MinValue;
        }

        private static DateTime ParseDate(string s)
        {
            DateTime value;
            if (System.DateTime.TryParse(s, CultureInfo.CurrentCulture, DateTimeStyles.None, out value))
                return value;
            return System.DateTime.MinValue;
        }

        private static long ParseKiloByte(string s)
        {
            // The trim comes first so trailing spaces don't hide the suffix. For example, "
            // 1,234KB " becomes "1,234" and then 1234, while "" fails ParseLong and gives
            // long.MinValue.
            s = s.Trim();
            if (s.EndsWith("KB", StringComparison.OrdinalIgnoreCase))
                s = s.Substring(0, s.Length - 2);
            return ParseLong(s);
        }
    }
}
