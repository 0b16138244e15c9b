/*
 * Logs rows of measurement values into an Excel worksheet through COM interop, one row per call,
 * keeping its own write position in actRow and actCol and a running number in Nr. WriteDataString,
 * WriteData and PU23_WriteDataString each stamp the row with Nr and/or the time of day, put every
 * flagged value to the right of those columns, and then move down one row. When no application is
 * held, or a write fails with one particular HResult, the user is asked, in the language from
 * run.ini, whether to open Excel through OpenExcel, and refusing sets Open.DontOpen. SetRow moves
 * the write position and CloseExcel quits the application.
 */
using Excel=Microsoft.Office.Interop.Excel;
using System.Windows;


namespace WpfApplication1
{
    /// <summary>
    /// Holds one flag that the write methods set to true when the user answers Cancel to the prompt
    /// to open Excel; no shown code sets it back to false.
    /// </summary>
    public class DoNotOpen
    {
        bool _dontopen;
        public bool DontOpen 
        {
            get { return _dontopen ;}
            set { _dontopen = value; }
        }
    }

    public partial class ExcelTransfer
    {
        public int LanguageFlag;
        /// <summary>
        /// Recreated at the start of every write method; its message arrays are indexed 0 for
        /// Deutsch and 1 for Englisch, matching the run.ini checks.
        /// </summary>
        ExcelTransfer_Language Language;

        /// <summary>
        /// Public, so callers can read whether the user declined to open Excel.
        /// </summary>
        public DoNotOpen Open = new DoNotOpen();

        /// <summary>
        /// A null value means no Excel is held: every write method then prompts instead of writing,
        /// and any exception in the outer write block sets it back to null.
        /// </summary>
        public Excel.Application myExcelApplication;
        Excel.Workbook myExcelWorkbook;
        Excel.Worksheet myExcelWorkSheet;

        /// <summary>
        /// Read again for each message, so the LANGUAGE/START entry decides the language of every
        /// prompt. Any value other than Deutsch or Englisch shows no message at all, and a prompt
        /// skipped this way neither opens Excel nor sets DontOpen.
        /// </summary>
        IniFile RunIni = new IniFile("run.ini");
        /// <summary>
        /// Row of the next write; it starts at 2 and is reset to 2 whenever the outer try of a
        /// write method fails.
        /// </summary>
        public int actRow = 2;
        /// <summary>
        /// Column of the first cell of each row; only SetRow changes it, and all data columns are
        /// counted from it.
        /// </summary>
        public int actCol = 1;
        /// <summary>
        /// Running number for the first column; it grows by one per row that writes it and is not
        /// reset when Excel is lost or reopened.
        /// </summary>
        public int Nr      = 1;

        /// <summary>
        /// Quits the held application and swallows any exception that Quit throws;
        /// myExcelApplication keeps its value afterwards.
        /// </summary>
        public void CloseExcel()
        {
            try
            {
                if (myExcelApplication != null) 
                {
                    myExcelApplication.Quit();
                }
            }
            catch (System.Exception ex)
            {
                string message = ex.Message;
            }
        }

        /// <summary>
        /// Sets where the next row goes; each successful write then moves down one row from here
        /// and keeps this column.
        /// </summary>
        public void SetRow(int row, int col)
        {
           actRow = row;
           actCol = col;
        }

        /// <summary>
        /// Writes one row: Nr in actCol, the time as H:M:S without leading zeros (9:05:03 gives
        /// "9:5:3") in actCol+1, and Data[i] in actCol+i+2 only where DataNew[i] is true, so
        /// unflagged cells keep their old contents. With actCol 1 and three values, the data goes
        /// to columns 3, 4 and 5. DataNew must be at least as long as Data; a missing flag throws
        /// inside the inner try and shows the write-error message for that index instead.
        /// </summary>
        public void WriteDataString(string[] Data, bool[] DataNew, string[] NewHeader)
        {
            Language = new ExcelTransfer_Language();

            System.DateTime Time_Now = System.DateTime.Now;
            int iHour = Time_Now.Hour;
            int iMinute = Time_Now.Minute;
            int iSecond = Time_Now.Second;

            if (myExcelApplication != null)
            {
                try
                {
                    // Nr is increased right after its cell is written, so if the time cell then
                    // throws, this number is used up even though the outer catch resets actRow to
                    // 2.
                    myExcelWorkSheet.Cells[actRow, actCol] = Nr;  Nr++;
                    myExcelWorkSheet.Cells[actRow, actCol + 1] = iHour.ToString() + ":" + iMinute.ToString() + ":" + iSecond.ToString();

                    for (int i = 0; i < Data.Length; i++)
                    {
                        // Per-cell try: a failing value shows a message and the loop goes on with
                        // the next index, and the row is still advanced afterwards.
                        try
                        {
                            if (DataNew[i])
                            { 
                                myExcelWorkSheet.Cells[actRow, (actCol + i + 2)] = Data[i];
                            }
                        }
                        catch
                        {
                            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                            {
                                MessageBox.Show(Language.msgBErrorWrite[0]);
                            }
                            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                            {
                                MessageBox.Show(Language.msgBErrorWrite[1]);
                            }
                        }
                    }
                    // Reached only when the Nr and time cells were written; an exception there
                    // skips this step and goes to the outer catch.
                    actRow = actRow + 1;
                }
                                    
                catch (System.Exception ex)
                {
                    string message = ex.Message;

                    // Only this HResult leads to the prompt. myExcelApplication is cleared first,
                    // so if the user cancels, later calls find it null and prompt again from the
                    // else branch below.
                    if (ex.HResult == -2147221080)
                    {
                        myExcelApplication = null;
                        if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                        {
                            if (MessageBox.Show(Language.msgBExcelDO[0], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                // OpenExcel receives NewHeader along with three arguments of 1;
                                // actRow is set to 2 after it returns, whatever OpenExcel did with
                                // the position.
                                OpenExcel(1, 1, 1, NewHeader);
                            }
                            else
                            {
                                this.Open.DontOpen = true;
                            }
                        }
                        else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                        {
                            if (MessageBox.Show(Language.msgBExcelDO[1], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                OpenExcel(1, 1, 1, NewHeader);
                            }
                            else
                            {
                                this.Open.DontOpen = true;
                            }
                        }
                        actRow = 2;
                    }

                    else
                    {
                        // Any other exception drops the application reference without a message
                        // and restarts at row 2, so the next call shows the prompt.
                        myExcelApplication = null;
                        actRow = 2;
                    }
                }
            }
            else
            {
                // No application is held: this call's Data is not written. The user is asked, and
                // only NewHeader is passed to OpenExcel.
                if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                {
                    if (MessageBox.Show(Language.msgBExcelDO[0], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        OpenExcel(1, 1, 1, NewHeader);
                    }
                    else
                    {
                        this.Open.DontOpen = true;
                    }
                }
                else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                {
                    if (MessageBox.Show(Language.msgBExcelDO[1], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        OpenExcel(1, 1, 1, NewHeader);
                    }
                    else
                    {
                        this.Open.DontOpen = true;
                    }
                }
            }
        }

        /// <summary>
        /// Variant whose leading columns follow NewHeader: k counts how many of Nr and time were
        /// written, and Data[i] goes to actCol+i+k. Header {"Nr","Time",...} gives k = 2 and the
        /// same layout as WriteDataString; {"Time",...} gives k = 1 with the time in actCol; a
        /// first entry that is neither leaves k = 0, so the data starts in actCol. An empty
        /// NewHeader throws at NewHeader[0] and ends in the outer catch.
        /// </summary>
        public void PU23_WriteDataString(string[] Data, bool[] DataNew, string[] NewHeader)
        {
            Language = new ExcelTransfer_Language();

            System.DateTime Time_Now = System.DateTime.Now;
            int iHour = Time_Now.Hour;
            int iMinute = Time_Now.Minute;
            int iSecond = Time_Now.Second;

            int k = 0;

            if (myExcelApplication != null)
            {
                try
                {
                    if (NewHeader[0] == "Nr")
                    {
                        // Nr only advances when the header asks for it, so rows written without
                        // "Nr" leave the count unchanged.
                        myExcelWorkSheet.Cells[actRow, actCol] = Nr; k++;
                        Nr++;
                    }
                    else if (NewHeader[0] == "Time")
                    {
                        myExcelWorkSheet.Cells[actRow, actCol] = iHour.ToString() + ":" + iMinute.ToString() + ":" + iSecond.ToString();
                        k++;
                    }

                    // Guards the index 1 access; a "Time" here is added after whatever index 0
                    // produced, even after a first "Time".
                    if (NewHeader.Length > 1)
                    {
                        if (NewHeader[1] == "Time")
                        {
                            myExcelWorkSheet.Cells[actRow, (actCol + 1)] = iHour.ToString() + ":" + iMinute.ToString() + ":" + iSecond.ToString();
                            k++;
                        }
                    }

                    for (int i = 0; i < Data.Length; i++)
                    {
                        try
                        {
                            if (DataNew[i])
                            {
                                // A false DataNew[i] leaves its column untouched, so each value's
                                // column is fixed by its index, not by how many values are
                                // flagged.
                                myExcelWorkSheet.Cells[actRow, (actCol + i + k)] = Data[i];
                            }
                        }
                        catch
                        {
                            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                            {
                                MessageBox.Show(Language.msgBErrorWrite[0]);
                            }
                            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                            {
                                MessageBox.Show(Language.msgBErrorWrite[1]);
                            }
                        }
                    }
                    actRow = actRow + 1;
                }

                catch (System.Exception ex)
                {
                    string message = ex.Message;

                    // Same recovery as in WriteDataString: prompt for this HResult, otherwise drop
                    // the reference, and reset to row 2 either way.
                    if (ex.HResult == -2147221080)
                    {
                        myExcelApplication = null;
                        if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                        {
                            if (MessageBox.Show(Language.msgBExcelDO[0], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                OpenExcel(1, 1, 1, NewHeader);
                            }
                            else
                            {
                                this.Open.DontOpen = true;
                            }
                        }
                        else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                        {
                            if (MessageBox.Show(Language.msgBExcelDO[1], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                OpenExcel(1, 1, 1, NewHeader);
                            }
                            else
                            {
                                this.Open.DontOpen = true;
                            }
                        }
                        actRow = 2;
                    }

                    else
                    {
                        myExcelApplication = null;
                        actRow = 2;
                    }
                }
            }
            else
            {
                if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                {
                    if (MessageBox.Show(Language.msgBExcelDO[0], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        OpenExcel(1, 1, 1, NewHeader);
                    }
                    else
                    {
                        this.Open.DontOpen = true;
                    }
                }
                else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                {
                    if (MessageBox.Show(Language.msgBExcelDO[1], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        OpenExcel(1, 1, 1, NewHeader);
                    }
                    else
                    {
                        this.Open.DontOpen = true;
                    }
                }
            }
        }

        /// <summary>
        /// Same layout and recovery as WriteDataString, but the values are doubles, so Excel
        /// receives numbers rather than text.
        /// </summary>
        public void WriteData(double[] Data, bool[] DataNew, string[] NewHeader)
        {
            Language = new ExcelTransfer_Language();

            System.DateTime Time_Now = System.DateTime.Now;
            int iHour = Time_Now.Hour;
            int iMinute = Time_Now.Minute;
            int iSecond = Time_Now.Second;

            if (myExcelApplication != null)
            {
                try
                {
                    myExcelWorkSheet.Cells[actRow, actCol] = Nr; Nr++;
                    myExcelWorkSheet.Cells[actRow, actCol + 1] = iHour.ToString() + ":" + iMinute.ToString() + ":" + iSecond.ToString();

                    for (int i = 0; i < Data.Length; i++)
                    {
                        try
                        {
                            if (DataNew[i])
                            {
                                myExcelWorkSheet.Cells[actRow, (actCol + i + 2)] = Data[i];
                            }
                        }
                        catch
                        {
                            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                            {
                                MessageBox.Show(Language.msgBErrorWrite[0]);
                            }
                            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                            {
                                MessageBox.Show(Language.msgBErrorWrite[1]);
                            }
                        }
                    }
                    actRow = actRow + 1;
                }
                catch (System.Exception ex)
                {
                    string message = ex.Message;

                    if (ex.HResult == -2147221080)
                    {
                        myExcelApplication = null;
                        if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                        {
                            if (MessageBox.Show(Language.msgBExcelDO[0], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                OpenExcel(1, 1, 1, NewHeader);
                            }
                            else
                            {
                                this.Open.DontOpen = true;
                            }
                        }
                        else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                        {
                            if (MessageBox.Show(Language.msgBExcelDO[1], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                            {
                                OpenExcel(1, 1, 1, NewHeader);
                            }
                            else
                            {
                                this.Open.DontOpen = true;
                            }
                        }
                        actRow = 2;
                    }

                    else
                    {
                        myExcelApplication = null;
                        actRow = 2;
                    }
                }
            }
            else
            {
                if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
                {
                    if (MessageBox.Show(Language.msgBExcelDO[0], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        OpenExcel(1, 1, 1, NewHeader);
                    }
                    else
                    {
                        this.Open.DontOpen = true;
                    }
                }
                else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                {
                    if (MessageBox.Show(Language.msgBExcelDO[1], "Warning", System.Windows.MessageBoxButton.OKCancel) == MessageBoxResult.OK)
                    {
                        OpenExcel(1, 1, 1, NewHeader);
                    }
                    else
                    {
                        this.Open.DontOpen = true;
                    }
                }
            }
        }
    }
}
