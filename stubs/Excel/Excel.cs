// Stand-in for Excel automation ("Excel.Application"): only the members that the late-bound
// wrappers of RenlaRix.Excel call by name. The workbook keeps one sheet in memory and SaveAs
// writes it as a real .xls through NPOI (HSSF): values, merged regions, number format and fill.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using NPOI.HSSF.UserModel;
using NPOI.SS.UserModel;
using NPOI.SS.Util;

namespace Excel
{
    [ProgId("Excel.Application")]
    public class Application
    {
        public Workbooks Workbooks { get; } = new Workbooks();

        /// <summary>
        /// Quit does nothing in this stub, while Excel's Application.Quit shuts the Excel instance
        /// down.
        /// </summary>
        public void Quit()
        {
        }
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }
    }

    public class Workbook
    {
        private readonly Worksheet sheet = new Worksheet();

        public Sheets Worksheets
        {
            get { return new Sheets(sheet); }
        }

        public void SaveAs(string fileName)
        {
            HSSFWorkbook book = new HSSFWorkbook();
            ISheet output = book.CreateSheet("Лист1");
            Dictionary<string, ICellStyle> styles = new Dictionary<string, ICellStyle>();
            foreach (KeyValuePair<long, CellData> pair in sheet.Data)
            {
                int row = (int)(pair.Key >> 32);
                int col = (int)(pair.Key & 0xFFFFFFFF);
                CellData data = pair.Value;
                ICell cell = (output.GetRow(row) ?? output.CreateRow(row)).CreateCell(col);
                if (data.Value != null)
                    cell.SetCellValue(Convert.ToString(data.Value));
                string key = data.NumberFormat + "|" + data.ColorIndex + "|" + data.Pattern;
                ICellStyle style;
                if (!styles.TryGetValue(key, out style))
                {
                    style = book.CreateCellStyle();
                    if (data.NumberFormat != null)
                        style.DataFormat = book.CreateDataFormat().GetFormat(Convert.ToString(data.NumberFormat));
                    if (data.ColorIndex != null)
                    {
                        // Excel's colour index n is palette entry n + 7
                        style.FillForegroundColor = (short)(Convert.ToInt32(data.ColorIndex) + 7);
                        style.FillPattern = Convert.ToInt32(data.Pattern ?? 1) == 1 ? FillPattern.SolidForeground : FillPattern.NoFill;
                    }
                    styles[key] = style;
                }
                cell.CellStyle = style;
            }
            foreach (int[] area in sheet.Merged)
                output.AddMergedRegion(new CellRangeAddress(area[1], area[3], area[0], area[2]));
            using (FileStream file = new FileStream(fileName, FileMode.Create, FileAccess.Write))
                book.Write(file);
        }

        /// <summary>
        /// Close does nothing here; in Excel it closes the workbook.
        /// </summary>
        public void Close()
        {
        }
    }

    public class Sheets
    {
        private readonly Worksheet sheet;

        public Sheets(Worksheet sheet)
        {
            this.sheet = sheet;
        }

        /// <summary>
        /// The workbook has one sheet, number 1
        /// </summary>
        public Worksheet this[int index]
        {
            get
            {
                // Only index 1 is accepted, while Excel's Worksheets also takes a sheet name or
                // the number of any existing sheet.
                if (index != 1)
                    throw new ArgumentOutOfRangeException("index");
                return sheet;
            }
        }
    }

    public class CellData
    {
        public object Value;
        public object NumberFormat;
        public object ColorIndex;
        public object Pattern;
    }

    public class Worksheet
    {
        internal readonly Dictionary<long, CellData> Data = new Dictionary<long, CellData>();
        internal readonly List<int[]> Merged = new List<int[]>();

        /// <summary>
        /// Every cell of the sheet
        /// </summary>
        public CellRange Cells
        {
            get { return new CellRange(this, 0, 0, 255, 65535); }
        }

        internal CellData At(int col, int row)
        {
            long key = ((long)row << 32) | (uint)col;
            CellData data;
            if (!Data.TryGetValue(key, out data))
                Data[key] = data = new CellData();
            return data;
        }
    }

    /// <summary>
    /// A block of cells, columns and rows counted from 0
    /// </summary>
    public class CellRange
    {
        internal readonly Worksheet sheet;
        internal readonly int left, top, right, bottom;

        public CellRange(Worksheet sheet, int left, int top, int right, int bottom)
        {
            this.sheet = sheet;
            this.left = Math.Min(left, right);
            this.right = Math.Max(left, right);
            this.top = Math.Min(top, bottom);
            this.bottom = Math.Max(top, bottom);
        }

        /// <summary>
        /// An A1 address ("B3" or "A1:C5"), taken from the top-left cell of this range
        /// </summary>
        [IndexerName("Range")]
        public CellRange this[string address]
        {
            get
            {
                string[] corners = address.Split(':');
                int[] first = Parse(corners[0]);
                int[] last = Parse(corners[corners.Length - 1]);
                return new CellRange(sheet, left + first[0], top + first[1], left + last[0], top + last[1]);
            }
        }

        private static int[] Parse(string cell)
        {
            int col = 0;
            int i = 0;
            for (; i < cell.Length && char.IsLetter(cell[i]); i++)
                col = col * 26 + (char.ToUpperInvariant(cell[i]) - 'A' + 1);
            return new int[] { col - 1, int.Parse(cell.Substring(i)) - 1 };
        }

        internal void Each(Action<CellData> set)
        {
            for (int row = top; row <= bottom; row++)
                for (int col = left; col <= right; col++)
                    set(sheet.At(col, row));
        }

        /// <summary>
        /// The value of the top-left cell; setting writes every cell
        /// </summary>
        public object Value
        {
            // For a block of several cells Excel's Value returns a two-dimensional array; this
            // stub gives only the top-left cell's value.
            get { return sheet.At(left, top).Value; }
            set { Each(c => c.Value = value); }
        }

        public object NumberFormat
        {
            get { return sheet.At(left, top).NumberFormat; }
            set { Each(c => c.NumberFormat = value); }
        }

        public Interior Interior
        {
            get { return new Interior(this); }
        }

        public void Merge()
        {
            sheet.Merged.Add(new int[] { left, top, right, bottom });
        }
    }

    public class Interior
    {
        private readonly CellRange range;

        internal Interior(CellRange range)
        {
            this.range = range;
        }

        public object ColorIndex
        {
            get { return range.sheet.At(range.left, range.top).ColorIndex; }
            set { range.Each(c => c.ColorIndex = value); }
        }

        public object Pattern
        {
            get { return range.sheet.At(range.left, range.top).Pattern; }
            set { range.Each(c => c.Pattern = value); }
        }
    }
}
