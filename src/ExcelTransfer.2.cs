using Excel = Microsoft.Office.Interop.Excel;

namespace WpfApplication1
{
    public partial class ExcelTransfer
    {
        /// <summary>
        /// Opens a visible Excel with a new workbook. Mode 1 (automatic) writes the header into
        /// row "row" from column "col" on, and the data follows in the rows below it. Mode 2
        /// (manual) writes no header; the data starts at the given row and column.
        /// </summary>
        public void OpenExcel(int mode, int row, int col, string[] header)
        {
            myExcelApplication = new Excel.Application();
            myExcelApplication.Visible = true;
            myExcelWorkbook = myExcelApplication.Workbooks.Add();
            myExcelWorkSheet = (Excel.Worksheet)myExcelWorkbook.ActiveSheet;

            actRow = row;
            actCol = col;
            if (mode == 1)
            {
                for (int i = 0; i < header.Length; i++)
                {
                    myExcelWorkSheet.Cells[row, col + i] = header[i];
                }
                actRow = row + 1;
            }
        }
    }
}
