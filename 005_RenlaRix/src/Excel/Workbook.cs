/*
 * Wraps Excel automation objects held as plain object references and reaches every member through
 * late-bound InvokeMember calls, so no Excel interop types are needed at compile time. Navigation
 * runs Workbooks to Workbook to Worksheets to Worksheet to Range to Interior, each getter wrapping
 * the returned object in a new wrapper without caching, so every read makes a fresh call. Range
 * also turns zero-based column and row numbers into A1-style addresses through ParseColNum. Only
 * the two Close methods release their wrapped object explicitly.
 */
using System;
using System.Reflection;
using System.Text;

namespace RenlaRix.Excel
{
    /// <summary>
    /// Workbooks
    /// </summary>
    public class Workbooks
    {
        /// <summary>
        /// Every member calls through this reference, so a null constructor argument makes each
        /// call throw NullReferenceException.
        /// </summary>
        private object workbooks = null;

        public Workbook Add()
        {
            return new Workbook(this.workbooks.GetType().InvokeMember("Add", BindingFlags.InvokeMethod, null, this.workbooks, null));
        }

        public Workbook Open(string fileName)
        {
            // Only the file name is passed; Excel's defaults apply to the other Open parameters.
            return new Workbook(this.workbooks.GetType().InvokeMember("Open", BindingFlags.InvokeMethod, null, this.workbooks, new object[]{fileName}));
        }

        public void Close()
        {
            // Close must come before the release, because once ReleaseComObject runs the wrapper
            // can no longer be used, and any later call on this instance throws.
            this.workbooks.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, this.workbooks, null);
            if (System.Runtime.InteropServices.Marshal.IsComObject(this.workbooks))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.workbooks);
            // Passing true makes GetTotalMemory wait for a garbage collection, which lets
            // unreferenced wrappers around other Excel objects be finalized.
            GC.GetTotalMemory(true);
        }

        public Workbooks(object _workbooks)
        {
            workbooks = _workbooks;
        }
    }

    /// <summary>
    /// Workbook
    /// </summary>
    public class Workbook
    {
        private object workbook = null;

        public void Save()
        {
            this.workbook.GetType().InvokeMember("Save", BindingFlags.InvokeMethod, null, this.workbook, null);
        }

        public void SaveAs(string fileName)
        {
            // The file format is left to Excel's default for SaveAs, since only the name is
            // passed.
            this.workbook.GetType().InvokeMember("SaveAs", BindingFlags.InvokeMethod, null, this.workbook, new object[]{fileName});
        }

        public void Close()
        {
            // Uses the same close-then-release order as Workbooks.Close, with the same effect on
            // later calls.
            this.workbook.GetType().InvokeMember("Close", BindingFlags.InvokeMethod, null, this.workbook, null);
            if (System.Runtime.InteropServices.Marshal.IsComObject(this.workbook))
                System.Runtime.InteropServices.Marshal.ReleaseComObject(this.workbook);
            GC.GetTotalMemory(true);
        }

        /// <summary>
        /// Worksheets
        /// </summary>
        public Worksheets Worksheets
        {
            // Each read creates a new Worksheets wrapper over a newly fetched collection.
            get { return new Worksheets(this.workbook.GetType().InvokeMember("Worksheets", BindingFlags.GetProperty, null, this.workbook, null)); }
        }

        public Workbook(object _workbook)
        {
            workbook = _workbook;
        }

    }

    /// <summary>
    /// Worksheets
    /// </summary>
    public class Worksheets
    {
        private object worksheets = null;

        public Worksheet get_Worksheet(int index)
        {
            // The index goes to Excel unchanged, and Excel counts sheets from 1, unlike the
            // zero-based numbers taken by Range.Cell, Row, Column and Region.
            return new Worksheet(this.worksheets.GetType().InvokeMember("Item", BindingFlags.GetProperty, null, this.worksheets, new object[]{index}));
        }

        public Worksheets(object _worksheets)
        {
            worksheets = _worksheets;
        }

    }

    /// <summary>
    /// Worksheet
    /// </summary>
    public class Worksheet
    {
        private object worksheet = null;

        public Range get_Range(string range)
        {
            // The argument is an A1-style address, for example "B3" or "A1:C5".
            return new Range(this.worksheet.GetType().InvokeMember("Range", BindingFlags.GetProperty, null, this.worksheet, new object[]{range}));
        }

        public Worksheet(object _worksheet)
        {
            worksheet = _worksheet;
        }

        public Range Cells
        {
            // With no arguments, Cells covers the whole sheet, so addresses given to its indexer
            // match sheet addresses.
            get { return new Range(this.worksheet.GetType().InvokeMember("Cells", BindingFlags.GetProperty, null, this.worksheet, new object[] { })); }
        }
    }


    /// <summary>
    /// Interior
    /// </summary>
    public class Interior
    {
        private object interior = null;

        public Interior(object _interior)
        {
            interior = _interior;
        }

        public object ColorIndex
        {
            get { return this.interior.GetType().InvokeMember("ColorIndex", BindingFlags.GetProperty, null, this.interior, null); }
            set { this.interior.GetType().InvokeMember("ColorIndex", BindingFlags.SetProperty, null, this.interior, new object[]{value}); }
        }

        public object Pattern
        {
            get { return this.interior.GetType().InvokeMember("Pattern", BindingFlags.GetProperty, null, this.interior, null); }
            set { this.interior.GetType().InvokeMember("Pattern", BindingFlags.SetProperty, null, this.interior, new object[]{value}); }
        }
    }

    /// <summary>
    /// Range
    /// </summary>
    public class Range
    {
        private object range = null;
        /// <summary>
        /// Interior
        /// </summary>
        public Interior Interior
        {
            get { return new Interior(this.range.GetType().InvokeMember("Interior", BindingFlags.GetProperty, null, this.range, null)); }
        }        
        
        /// <summary>
        /// Value
        /// </summary>
        public object Value2
        {
            // Despite the wrapper's name, both accessors go to Excel's Value property.
            get { return this.range.GetType().InvokeMember("Value", BindingFlags.GetProperty, null, this.range, null); }
            set { this.range.GetType().InvokeMember("Value", BindingFlags.SetProperty, null, this.range, new object[]{value}); }
        }

        /// <summary>
        /// Text
        /// </summary>
        public object Text
        {
            get { return this.range.GetType().InvokeMember("Text", BindingFlags.GetProperty, null, this.range, null); }
            set { this.range.GetType().InvokeMember("Text", BindingFlags.SetProperty, null, this.range, new object[]{value}); }
        }

        /// <summary>
        /// Formula
        /// </summary>
        public object  Formula
        {
            get { return this.range.GetType().InvokeMember("Formula", BindingFlags.GetProperty, null, this.range, null); }
            set { this.range.GetType().InvokeMember("Formula", BindingFlags.SetProperty, null, this.range, new object[]{value}); }
        }

        public object NumberFormat
        {
            get { return this.range.GetType().InvokeMember("NumberFormat", BindingFlags.GetProperty, null, this.range, null); }
            set { this.range.GetType().InvokeMember("NumberFormat", BindingFlags.SetProperty, null, this.range, new object[]{value}); }
        }

        public Range(object _range)
        {
            range = _range;
        }

        /// <summary>
        /// Excel resolves the address relative to this range's top-left cell.
        /// </summary>
        public Range this[string sRange]
        {
            get
            {
                return new Range(this.range.GetType().InvokeMember("Range", BindingFlags.GetProperty, null,
                              this.range, new object[] { sRange }));
            }
        }

        public void Merge()
        {
            this.range.GetType().InvokeMember("Merge", BindingFlags.InvokeMethod, null, this.range, null);
        }

        public Range Cell(int Left, int Top)
        {
            // Cell(0, 0) gives "A1"; Cell(27, 4) gives "AB" plus "5", so "AB5".
            return this[string.Format("{0}{1}", ParseColNum(Left), (Top + 1).ToString())];
        }

        public Range Column(int Left)
        {
            // Column(2) builds "C:C", the whole third column.
            return this[string.Format("{0}:{0}", ParseColNum(Left))];
        }

        public Range Row(int Top)
        {
            // Row(0) builds "1:1", since rows are shifted from zero-based to Excel's one-based
            // numbers.
            return this[string.Format("{0}:{0}", (Top + 1).ToString())];
        }

        public Range Region(int Left, int Top, int Right, int Bottom)
        {
            // Region(0, 0, 2, 4) builds "A1:C5".
            return this[string.Format("{0}{1}:{2}{3}", ParseColNum(Left), (Top + 1).ToString(), ParseColNum(Right), (Bottom + 1).ToString())];
        }

        public static string ParseColNum(int ColNum)
        {
            System.Text.StringBuilder sb = new StringBuilder();
            int col = 26;
            int val = ColNum;
            // col is the count of names with lev + 1 letters; the names with fewer letters are
            // taken off val, leaving lev as the letter count minus one and val as the place among
            // the names of that length: 0 to 25 are "A" to "Z", 26 to 701 "AA" to "ZZ".
            int lev = 0;

            // The loop is skipped for any ColNum below 26, including negatives, which go straight
            // to the single-letter branch. For 27, one pass leaves val 1 and lev 1.
            while (val >= col)
            {
                val -= col;
                col *= 26;
                lev++;
            }

            for (int i = lev; i >= 0; i--)
            {
                if (i == 0)
                {
                    // Only the last letter is appended here; by this point val is the remainder
                    // left over by the higher letters.
                    sb.Append((char)(65 + val % 26));
                }
                else
                {
                    int d = int.Parse(Math.Pow(26, i).ToString());
                    // d is 26 to the power i; every letter counts from 'A' = 0, so the index is
                    // zero-based: 0 gives "A", 25 gives "Z", 26 gives "AA", 51 gives "AZ", 676
                    // gives "ZA" and 702 gives "AAA".
                    sb.Append((char)(65 + val / d));

                    // Subtracting the value of the appended letter leaves the remainder for the
                    // next lower letter. For 27 with d = 26, cs is 0, so val stays 1 and the last
                    // letter is 'B'.
                    int cs = val / d;
                    val -= cs * d;
                }
            }

            return sb.ToString();
        }
    }
}
