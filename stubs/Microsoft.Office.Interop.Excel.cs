// Stand-in for the Excel application (Microsoft Excel over COM), a host program that is not here.
// It holds only what ExcelTransfer uses: an application with a new or opened workbook, its
// worksheet, and the worksheet's cells, which keep the values written to them. No file content is
// read, and nothing is shown or saved.
using System.Collections;
using System.Collections.Generic;

namespace Microsoft.Office.Interop.Excel
{
    public class Application
    {
        public bool Visible { get; set; }
        public Workbooks Workbooks { get; } = new Workbooks();

        public void Quit()
        {
            Visible = false;
        }
    }

    public class Workbooks
    {
        public Workbook Add()
        {
            return new Workbook();
        }

        /// <summary>
        /// Fails, as Excel does, for a file that isn't there. The file's content is not read: the
        /// workbook's sheet starts empty and keeps the cells written to it, as with Add.
        /// </summary>
        public Workbook Open(string Filename)
        {
            if (!System.IO.File.Exists(Filename))
            {
                throw new System.IO.FileNotFoundException("The file could not be found.", Filename);
            }
            return new Workbook();
        }
    }

    public class Workbook
    {
        public object ActiveSheet { get; } = new Worksheet();
    }

    public class Worksheet
    {
        public Range Cells { get; } = new CellRange();
    }

    /// <summary>All cells of a worksheet, indexed by row and column from 1.</summary>
    internal class CellRange : Range
    {
        private readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public object this[object RowIndex, object ColumnIndex]
        {
            get { object v; return values.TryGetValue(RowIndex + "," + ColumnIndex, out v) ? v : null; }
            set { values[RowIndex + "," + ColumnIndex] = value; }
        }

        public Borders Borders { get { return null; } }
        public Font Font { get { return null; } }
        public object ColumnWidth { get; set; }
        public object HorizontalAlignment { get; set; }

        public IEnumerator GetEnumerator()
        {
            return values.Values.GetEnumerator();
        }
    }
}
