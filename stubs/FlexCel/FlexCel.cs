// Small working replacement for the FlexCel spreadsheet library, which is not in this repository.
// It holds only the members the plug-ins call and does their work on delimited text files: one sheet
// of cells, rows and columns counted from 1, every cell read as text.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using FlexCel.Core;

namespace FlexCel.Core
{
    public enum ColumnImportType { Text }

    public enum TFileFormats { Text }

    public enum TFlxInsertMode { ShiftRowDown, ShiftRangeRight }

    public class TXlsCellRange
    {
        public TXlsCellRange(int top, int left, int bottom, int right)
        {
            Top = top;
            Left = left;
            Bottom = bottom;
            Right = right;
        }

        public int Top { get; private set; }
        public int Left { get; private set; }
        public int Bottom { get; private set; }
        public int Right { get; private set; }
    }
}

namespace FlexCel.XlsAdapter
{
    public class XlsFile
    {
        private readonly List<List<object>> rows = new List<List<object>>();

        public XlsFile(bool createEmpty)
        {
        }

        /// <summary>Number of rows, up to the last one that holds a cell.</summary>
        public int RowCount
        {
            get { return rows.Count; }
        }

        /// <summary>Number of columns of the widest row.</summary>
        public int ColCount
        {
            get
            {
                int count = 0;
                foreach (List<object> row in rows) count = Math.Max(count, row.Count);
                return count;
            }
        }

        /// <summary>Reads a delimited text file; its first field goes into (firstRow, firstCol).</summary>
        public void Open(string fileName, TFileFormats fileFormat, char delimiter, int firstRow, int firstCol,
            ColumnImportType[] columnFormats, Encoding fileEncoding, bool detectEncodingFromByteOrderMarks)
        {
            string text;
            using (StreamReader reader = new StreamReader(fileName, fileEncoding, detectEncodingFromByteOrderMarks))
            {
                text = reader.ReadToEnd();
            }
            rows.Clear();
            string[] lines = text.Replace("\r\n", "\n").Split('\n');
            int lineCount = lines[lines.Length - 1].Length == 0 ? lines.Length - 1 : lines.Length;
            for (int line = 0; line < lineCount; line++)
            {
                string[] fields = lines[line].Split(delimiter);
                for (int field = 0; field < fields.Length; field++)
                {
                    SetCellValue(firstRow + line, firstCol + field, fields[field]);
                }
            }
        }

        /// <summary>Writes every row as delimited text, each with ColCount fields.</summary>
        public void Save(string fileName, TFileFormats fileFormat, char delimiter, Encoding fileEncoding)
        {
            StringBuilder text = new StringBuilder();
            int colCount = ColCount;
            for (int row = 1; row <= RowCount; row++)
            {
                for (int col = 1; col <= colCount; col++)
                {
                    if (col > 1) text.Append(delimiter);
                    text.Append(Convert.ToString(GetCellValue(row, col), CultureInfo.InvariantCulture));
                }
                text.Append(Environment.NewLine);
            }
            File.WriteAllText(fileName, text.ToString(), fileEncoding);
        }

        /// <summary>The cell's value, or null where the sheet holds no cell.</summary>
        public object GetCellValue(int row, int col)
        {
            CheckCell(row, col);
            if (row > rows.Count || col > rows[row - 1].Count) return null;
            return rows[row - 1][col - 1];
        }

        public void SetCellValue(int row, int col, object value)
        {
            CheckCell(row, col);
            while (rows.Count < row) rows.Add(new List<object>());
            List<object> cells = rows[row - 1];
            while (cells.Count < col) cells.Add(null);
            cells[col - 1] = value;
        }

        /// <summary>Removes the whole rows of the range; the rows below move up.</summary>
        public void DeleteRange(TXlsCellRange cellRange, TFlxInsertMode insertMode)
        {
            int top = Math.Max(cellRange.Top, 1);
            int bottom = Math.Min(cellRange.Bottom, rows.Count);
            if (bottom >= top) rows.RemoveRange(top - 1, bottom - top + 1);
        }

        /// <summary>
        /// Inserts count copies of the range at (destRow, destCol): ShiftRowDown inserts whole rows and
        /// moves the rows below down, ShiftRangeRight inserts cells and moves the cells on their right.
        /// </summary>
        public void InsertAndCopyRange(TXlsCellRange sourceRange, int destRow, int destCol, int count, TFlxInsertMode insertMode)
        {
            CheckCell(destRow, destCol);
            List<List<object>> block = new List<List<object>>();
            for (int row = sourceRange.Top; row <= sourceRange.Bottom; row++)
            {
                List<object> cells = new List<object>();
                for (int col = sourceRange.Left; col <= sourceRange.Right; col++) cells.Add(GetCellValue(row, col));
                block.Add(cells);
            }
            for (int copy = 0; copy < count; copy++)
            {
                for (int index = 0; index < block.Count; index++)
                {
                    if (insertMode == TFlxInsertMode.ShiftRowDown)
                    {
                        List<object> cells = new List<object>(new object[destCol - 1]);
                        cells.AddRange(block[index]);
                        while (rows.Count < destRow - 1) rows.Add(new List<object>());
                        rows.Insert(destRow - 1 + copy * block.Count + index, cells);
                    }
                    else
                    {
                        int row = destRow + index;
                        SetCellValue(row, destCol, GetCellValue(row, destCol));
                        rows[row - 1].InsertRange(destCol - 1, block[index]);
                    }
                }
            }
        }

        private static void CheckCell(int row, int col)
        {
            if (row < 1) throw new ArgumentOutOfRangeException("row", row, "Rows count from 1.");
            if (col < 1) throw new ArgumentOutOfRangeException("col", col, "Columns count from 1.");
        }
    }
}
