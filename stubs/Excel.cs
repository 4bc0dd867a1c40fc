// Stand-in for Excel's interop: Excel and COM cannot run here. Only the members that the program
// calls, reading the real workbook (.xlsx or .xls) through ExcelDataReader.
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using ExcelDataReader;

namespace Microsoft.Office.Interop.Excel
{
    public enum XlPlatform
    {
        xlWindows = 2
    }

    public class Application
    {
        public bool Visible;
        public string Version = "16.0";
        public Workbooks Workbooks = new Workbooks();
    }

    public class Workbooks
    {
        /// <summary>
        /// Reads the whole workbook at filename, read-only; throws when it cannot be read. The other
        /// arguments make no difference here.
        /// </summary>
        public Workbook Open(string filename, object updateLinks, object readOnly, object format, object password, object writeResPassword, object ignoreReadOnlyRecommended, object origin, object delimiter, object editable, object notify, object converter, object addToMru)
        {
            Workbook book = new Workbook();
            using (FileStream stream = File.Open(filename, FileMode.Open, FileAccess.Read, FileShare.ReadWrite))
            using (IExcelDataReader reader = ExcelReaderFactory.CreateReader(stream))
            {
                do
                {
                    Worksheet sheet = new Worksheet();
                    sheet.Name = reader.Name;
                    while (reader.Read())
                    {
                        object[] row = new object[reader.FieldCount];
                        reader.GetValues(row);
                        sheet.rows.Add(row);
                    }
                    book.Sheets.sheets.Add(sheet);
                } while (reader.NextResult());
            }
            return book;
        }
    }

    public class Workbook
    {
        public Sheets Sheets = new Sheets();

        public Sheets Worksheets
        {
            get { return Sheets; }
        }

        public void Close(object saveChanges, object filename, object routeWorkbook)
        {
        }
    }

    public class Sheets
    {
        internal List<Worksheet> sheets = new List<Worksheet>();

        public int Count
        {
            get { return sheets.Count; }
        }

        /// <summary>
        /// 1-based, as in Excel; throws for an index outside the workbook.
        /// </summary>
        public object this[int index]
        {
            get { return sheets[index - 1]; }
        }
    }

    public class Worksheet
    {
        public string Name;
        internal List<object[]> rows = new List<object[]>();

        /// <summary>
        /// 1-based; a cell outside the used range is empty.
        /// </summary>
        public Range this[int row, int column]
        {
            get
            {
                object value = null;
                if (row <= rows.Count && column <= rows[row - 1].Length)
                {
                    value = rows[row - 1][column - 1];
                }
                return new Range(System.Convert.ToString(value, CultureInfo.InvariantCulture));
            }
        }

        public Worksheet Cells
        {
            get { return this; }
        }
    }

    public class Range
    {
        public string Text;

        public Range(string text)
        {
            Text = text;
        }
    }
}
