using Excel = Microsoft.Office.Interop.Excel;
using System.Windows;
using Microsoft.Win32;

namespace WpfApplication1
{
    public partial class ExcelTransfer
    {
        /// <summary>
        /// Mode 1 (automatic) opens a visible Excel with a new workbook, writes the header into
        /// row "row" from column "col" on, and the data follows in the rows below it. Mode 2
        /// (manual) opens an existing file that the user picks; no header is written and the data
        /// starts at the given row and column. Any other mode opens nothing.
        /// </summary>
        public void OpenExcel(int mode, int row, int col, string[] header)
        {
            if (mode == 2)
            {
                OpenExistingExcel(row, col);
                return;
            }
            if (mode != 1)
            {
                ShowMessage(new ExcelTransfer_Language().msgInvMode);
                return;
            }

            myExcelApplication = new Excel.Application();
            myExcelApplication.Visible = true;
            myExcelWorkbook = myExcelApplication.Workbooks.Add();
            myExcelWorkSheet = (Excel.Worksheet)myExcelWorkbook.ActiveSheet;

            for (int i = 0; i < header.Length; i++)
            {
                myExcelWorkSheet.Cells[row, col + i] = header[i];
            }
            actRow = row + 1;
            actCol = col;
        }

        /// <summary>
        /// Mode 2: the user picks the Excel file. Cancel opens nothing; a file that can't be
        /// opened shows msgBOpenFail and leaves Excel unopened.
        /// </summary>
        private void OpenExistingExcel(int row, int col)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Filter = "Excel (*.xlsx;*.xlsm;*.xls)|*.xlsx;*.xlsm;*.xls";

            if (dlg.ShowDialog() == true)
            {
                Excel.Application application = new Excel.Application();
                try
                {
                    myExcelWorkbook = application.Workbooks.Open(dlg.FileName);
                }
                catch
                {
                    application.Quit();
                    ShowMessage(new ExcelTransfer_Language().msgBOpenFail);
                    return;
                }
                application.Visible = true;
                myExcelApplication = application;
                myExcelWorkSheet = (Excel.Worksheet)myExcelWorkbook.ActiveSheet;

                actRow = row;
                actCol = col;
            }
        }

        /// <summary>
        /// Shows the message in the language of [START] LANGUAGE, as the write methods do.
        /// </summary>
        private void ShowMessage(string[] message)
        {
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                MessageBox.Show(message[0]);
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                MessageBox.Show(message[1]);
            }
        }
    }
}
