// STAND-IN for Excel (a host program whose interop assembly is not served; README).
// Only the members that TTR_Report's export calls. A sheet keeps its cell values and merges;
// formatting is taken and kept aside; SaveAs writes a real .xlsx through ClosedXML.
// Border, Borders, Interior and PageSetup stand in TTR_Report's Excel.cs: their members are reached
// dynamically, as with Excel's own embedded interop types.
using System;
using System.Collections;
using System.Collections.Generic;
using ClosedXML.Excel;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlBordersIndex { xlInsideHorizontal = 12, xlInsideVertical = 11, xlDiagonalDown = 5, xlDiagonalUp = 6, xlEdgeBottom = 9, xlEdgeLeft = 7, xlEdgeRight = 10, xlEdgeTop = 8 }
    public enum XlHAlign { xlHAlignCenter = -4108, xlHAlignLeft = -4131, xlHAlignRight = -4152, xlHAlignGeneral = 1 }
    public enum XlVAlign { xlVAlignCenter = -4108, xlVAlignTop = -4160, xlVAlignBottom = -4107 }

    public class Application
    {
        public Workbooks Workbooks { get; }
        public _Worksheet ActiveSheet { get; private set; }
        public bool Visible { get; set; }
        // Excel processes started and not quit
        public static int Running;

        public Application()
        {
            Workbooks = new Workbooks(this);
            // Only counts instances here, while Excel's Application starts an Excel process; Quit
            // here only lowers the count.
            Running++;
        }

        internal void NewSheet()
        {
            ActiveSheet = new _Worksheet();
        }

        public void Quit()
        {
            Running--;
        }
    }

    public class Workbooks
    {
        readonly Application application;

        internal Workbooks(Application application)
        {
            this.application = application;
        }

        /// <summary>
        /// Returns nothing and just replaces ActiveSheet, unlike Excel, where Workbooks.Add returns
        /// the new Workbook.
        /// </summary>
        public void Add(object Template = null)
        {
            application.NewSheet();
        }
    }

    public class _Worksheet
    {
        internal readonly Dictionary<Tuple<int, int>, object> Values = new Dictionary<Tuple<int, int>, object>();
        internal readonly List<Range> Merges = new List<Range>();
        public readonly dynamic PageSetup = new Format();

        // The whole sheet, as cells, rows and columns.
        public Range Cells { get { return new Range(this, 1, 1, 1048576, 16384, Range.Mode.Cells); } }
        public Range Range { get { return Cells; } }
        public Range Rows { get { return new Range(this, 1, 1, 1048576, 16384, Range.Mode.Rows); } }
        public Range Columns { get { return new Range(this, 1, 1, 1048576, 16384, Range.Mode.Columns); } }

        public Range get_Range(object Cell1, object Cell2)
        {
            return Cells[Cell1, Cell2];
        }

        /// <summary>
        /// Only cell values and merges are written; formatting, widths, alignment and page setup
        /// set on the stub are not saved, unlike Excel.
        /// </summary>
        public void SaveAs(string Filename)
        {
            using (XLWorkbook workbook = new XLWorkbook())
            {
                IXLWorksheet sheet = workbook.Worksheets.Add("Sheet1");
                foreach (KeyValuePair<Tuple<int, int>, object> cell in Values)
                {
                    if (cell.Value != null)
                        sheet.Cell(cell.Key.Item1, cell.Key.Item2).Value = cell.Value;
                }
                foreach (Range merge in Merges)
                    sheet.Range(merge.Row, merge.Column, merge.LastRow, merge.LastColumn).Merge();
                workbook.SaveAs(Filename);
            }
        }
    }

    // A rectangle of a sheet, seen as cells, rows or columns (what its indexer and enumerator give).
    public class Range : IEnumerable
    {
        public enum Mode { Cells, Rows, Columns }

        readonly _Worksheet sheet;
        readonly Mode mode;
        public readonly int Row, Column, LastRow, LastColumn;
        public readonly dynamic Font = new Format(), Interior = new Format(), Borders = new Format();
        public object NumberFormat, ColumnWidth, RowHeight, HorizontalAlignment, VerticalAlignment;

        public Range(_Worksheet sheet, int row, int column, int lastRow, int lastColumn, Mode mode)
        {
            this.sheet = sheet;
            Row = row; Column = column; LastRow = lastRow; LastColumn = lastColumn;
            this.mode = mode;
        }

        public Range Cells { get { return new Range(sheet, Row, Column, LastRow, LastColumn, Mode.Cells); } }
        public Range Rows { get { return new Range(sheet, Row, Column, LastRow, LastColumn, Mode.Rows); } }
        public Range Columns { get { return new Range(sheet, Row, Column, LastRow, LastColumn, Mode.Columns); } }

        // [cell1, cell2]: the rectangle between two ranges; otherwise a cell, row or column by its number (or column letter).
        public dynamic this[object RowIndex, object ColumnIndex = null]
        {
            get
            {
                Range first = RowIndex as Range, last = ColumnIndex as Range;
                if (first != null && last != null)
                    return new Range(sheet, Math.Min(first.Row, last.Row), Math.Min(first.Column, last.Column), Math.Max(first.LastRow, last.LastRow), Math.Max(first.LastColumn, last.LastColumn), Mode.Cells);
                int index = Number(RowIndex);
                bool single = ColumnIndex == null || ColumnIndex is System.Reflection.Missing;
                if (mode == Mode.Rows)
                    return new Range(sheet, Row + index - 1, Column, Row + index - 1, LastColumn, Mode.Cells);
                if (mode == Mode.Columns)
                    return new Range(sheet, Row, Column + index - 1, LastRow, Column + index - 1, Mode.Cells);
                if (single)
                {
                    int width = LastColumn - Column + 1;
                    return new Range(sheet, Row + (index - 1) / width, Column + (index - 1) % width, Row + (index - 1) / width, Column + (index - 1) % width, Mode.Cells);
                }
                int column = Column + Number(ColumnIndex) - 1;
                return new Range(sheet, Row + index - 1, column, Row + index - 1, column, Mode.Cells);
            }
            set
            {
                Range cell = this[RowIndex, ColumnIndex];
                cell.Value = value;
            }
        }

        static int Number(object index)
        {
            string letters = index as string;
            if (letters == null)
                return Convert.ToInt32(index);
            int number = 0;
            foreach (char c in letters.ToUpperInvariant())
                number = number * 26 + (c - 'A' + 1);
            return number;
        }

        public object Value
        {
            get
            {
                object value;
                sheet.Values.TryGetValue(Tuple.Create(Row, Column), out value);
                return value;
            }
            set
            {
                if (value is DBNull)
                    value = null;
                string text = value as string;
                if (text != null)
                    value = text.Replace("\0", "").TrimStart('\'');   //a leading ' marks text; no NUL in a cell
                sheet.Values[Tuple.Create(Row, Column)] = value;
            }
        }

        public void Merge()
        {
            sheet.Merges.Add(this);
        }

        /// <summary>
        /// Does nothing here; Excel's AutoFit resizes rows or columns to fit their contents.
        /// </summary>
        public void AutoFit()
        {
        }

        public IEnumerator GetEnumerator()
        {
            int count = mode == Mode.Rows ? LastRow - Row + 1 : mode == Mode.Columns ? LastColumn - Column + 1 : (LastRow - Row + 1) * (LastColumn - Column + 1);
            for (int i = 1; i <= count; i++)
                yield return this[i];
        }
    }

    // Formatting (font, interior, borders, page setup): its settings are kept, not written.
    public class Format : System.Dynamic.DynamicObject
    {
        readonly Dictionary<string, object> settings = new Dictionary<string, object>();

        public override bool TrySetMember(System.Dynamic.SetMemberBinder binder, object value)
        {
            settings[binder.Name] = value;
            return true;
        }

        public override bool TryGetMember(System.Dynamic.GetMemberBinder binder, out object result)
        {
            settings.TryGetValue(binder.Name, out result);
            return true;
        }

        public Format this[XlBordersIndex Index]
        {
            // Every edge gives the same object here, so settings made for one border edge apply to
            // all, unlike Excel's separate Border per edge.
            get { return this; }
        }
    }
}
