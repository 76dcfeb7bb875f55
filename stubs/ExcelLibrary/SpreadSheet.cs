// A stand-in for ExcelLibrary (ExcelLibrary.SpreadSheet), which is not served: working.
// It holds the workbook the caller builds and writes it as an Excel 97-2003 .xls file through
// the served package NPOI (HSSF). Only the members the callers use are here.
using System;
using System.Collections.Generic;
using System.IO;
using NPOI.HSSF.UserModel;

namespace ExcelLibrary.SpreadSheet
{
    public class Workbook
    {
        public List<Worksheet> Worksheets = new List<Worksheet>();

        public void Save(string file)
        {
            var book = new HSSFWorkbook();
            foreach (var worksheet in Worksheets)
            {
                var sheet = book.CreateSheet(worksheet.Name);
                foreach (var entry in worksheet.Cells.Items)
                {
                    var row = sheet.GetRow(entry.Key.Key) ?? sheet.CreateRow(entry.Key.Key);
                    var cell = row.CreateCell(entry.Key.Value);
                    var value = entry.Value?.Value;
                    if (value == null)
                        continue;
                    if (value is string text)
                        cell.SetCellValue(text);
                    else if (value is IConvertible && !(value is char) && !(value is bool) && !(value is DateTime))
                        cell.SetCellValue(Convert.ToDouble(value));
                    else
                        cell.SetCellValue(value.ToString());
                }
            }
            using (var stream = new FileStream(file, FileMode.Create, FileAccess.Write))
            {
                book.Write(stream);
            }
        }
    }

    public class Worksheet
    {
        internal readonly string Name;
        public readonly CellCollection Cells = new CellCollection();

        public Worksheet(string name)
        {
            Name = name;
        }
    }

    public class CellCollection
    {
        internal readonly SortedDictionary<KeyValuePair<int, int>, Cell> Items =
            new SortedDictionary<KeyValuePair<int, int>, Cell>(Comparer<KeyValuePair<int, int>>.Create(
                (a, b) => a.Key != b.Key ? a.Key.CompareTo(b.Key) : a.Value.CompareTo(b.Value)));

        public Cell this[int row, int column]
        {
            get { return Items.TryGetValue(new KeyValuePair<int, int>(row, column), out var cell) ? cell : null; }
            set { Items[new KeyValuePair<int, int>(row, column)] = value; }
        }
    }

    public class Cell
    {
        internal readonly object Value;

        public Cell(object value)
        {
            Value = value;
        }
    }
}
