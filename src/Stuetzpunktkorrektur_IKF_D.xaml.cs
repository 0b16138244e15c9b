/*
 * Shows and edits a device's correction table of target (Soll) and actual (Ist) point pairs,
 * switches its correction mode and shows its live measured value. The table comes from the device
 * by polling a timer-driven request loop, from a .dat file, or from manual row edits;
 * calcCorrTable derives deviation and coefficient from the pairs. btnEnable sends the rows back
 * one at a time and waits for each reply. The four parallel arrays and Masternum are shared by
 * every path and must stay consistent with each other. Device replies land in fields of Device,
 * which this code reads after a timed wait.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO.Ports;
using InteractiveDataDisplay.WPF;


namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for Stuetzpunktkorrektur_IKF_D.xaml
    /// </summary>
    public partial class Stuetzpunktkorrektur_IKF_D : Window
    {
        /// <summary>
        /// Index of the last valid slot in the arrays, not a count: a table of three points has
        /// Masternum 2, and loops run to Masternum inclusive.
        /// </summary>
        private int Masternum;
        private int _ch;
        private string CorrActive = "";
        /// <summary>
        /// Parallel arrays: slot i of each holds the same point. Their fixed size of 300 caps the
        /// table length.
        /// </summary>
        private double[] ArraySoll = new double[300];
        private double[] ArrayIst = new double[300];
        private double[] ArrayDiff = new double[300];
        private double[] ArrayCoeff = new double[300];
        /// <summary>
        /// Number of ReadTimer ticks spent waiting for the current point's reply; it is reset after
        /// each point is stored.
        /// </summary>
        private int apt;
        private double AbweichungVal;
        private DispatcherTimer WdtTimer = new DispatcherTimer();
        private DispatcherTimer ReadTimer = new DispatcherTimer();
        private DispatcherTimer SettingTimer = new DispatcherTimer();
        private DispatcherTimer MeasureTimer = new DispatcherTimer();
        /// <summary>
        /// Incremented by every WdtTimer tick (100 ms), so it measures elapsed time for wait and
        /// for the send loop in btnEnable, which share it.
        /// </summary>
        private int wdt;
        /// <summary>
        /// Points stored during a device read; WriteData lists this many rows.
        /// </summary>
        private int counter;

        /// <summary>
        /// The mouse handlers compare a label's BorderBrush with these instances by reference, so
        /// ReadCorrStatus must assign these exact objects.
        /// </summary>
        private SolidColorBrush aBrush_Green;
        private SolidColorBrush aBrush_White;
        private SolidColorBrush aBrush_Red;
        private SolidColorBrush aBrush_Blue;

        private IniFile RunIni = new IniFile("run.ini");

        private frameAdjustment_PUx Language;
        /// <summary>
        /// 0 or 1, used as the index into every text array of Language, including message boxes.
        /// </summary>
        public int LanguageFlag ;



        private Dev_Com_IKFD Device;



        /// <summary>
        /// One row of lvAdjTable. Nr is 1-based, so the handlers subtract 1 to reach the array
        /// slot. The values are preformatted strings, which btnAdjOk parses back with the current
        /// culture.
        /// </summary>
        public class MyItem
        {
            public int Nr { get; set; }
            public string Sollwert { get; set; }
            public string Istwert { get; set; }
            public string Abweichung { get; set; }
            public string Koeffizient { get; set; }
        }



        /// <summary>
        /// Picks the language from the START/LANGUAGE entry of run.ini: "Deutsch" gives 0,
        /// "Englisch" gives 1, and anything else, including a missing entry, falls back to 0. It
        /// wires the timers, starts only MeasureTimer, and hides the point edit panel until a row
        /// is edited or inserted.
        /// </summary>
        public Stuetzpunktkorrektur_IKF_D()
        {

            InitializeComponent();
            Language = new frameAdjustment_PUx();
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
                LanguageFlag = 0;
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                ChangeLanguage(1);
                LanguageFlag = 1;
            }
            else
            {
                ChangeLanguage(0);
                LanguageFlag = 0;
            }


            ReadTimer.Tick += new EventHandler(ReadTimer_Tick);
            gbAdjCorrPoints.Visibility = Visibility.Hidden;
            WdtTimer.Tick += new EventHandler(WdtTimer_Tick);
            // One WdtTimer tick is 100 ms, so wait(5) blocks for about half a second.
            WdtTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            MeasureTimer.Tick += new EventHandler(MeasureTimer_Tick);
            MeasureTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            // The measured value starts refreshing at once; its tick does nothing until a device
            // is set and open.
            MeasureTimer.Start();

            aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
            aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
            aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
            aBrush_Blue = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF008DD2");
        }

        /// <summary>
        /// Keeps the caller's device object and, if it is not null, loads the correction state and
        /// linear factor. Each load blocks for about 500 ms in wait.
        /// </summary>
        public void SetDevice(ref Dev_Com_IKFD _xDev)
        {
            this.Device = _xDev;

            if (Device != null)
            {
                ReadCorrStatus();
                ReadLinFact();
            }
        }

        /// <summary>
        /// Sets every caption from the Language tables at the given index; an index other than 0 or
        /// 1 depends on the size of those tables.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            this.Stuetzpunktkorrektur_IKFD.Title = Language.Stützpunktkorrektur[IDXLanguage];
           
            gbControl.Header = Language.gbControl[IDXLanguage];
            btnAdjOk.Content = Language.btnAdjOk[IDXLanguage];
            btnAdjEdit.Content = Language.btnAdjEdit[IDXLanguage];
            btnAdjInsert.Content = Language.btnAdjInsert[IDXLanguage];
            btnAdjDelete.Content = Language.btnAdjDelete[IDXLanguage];
            gbAdjCorrPoints.Header= Language.gbAdjCorrPoints[IDXLanguage];
            lbSollwert.Content= Language.lbSollwert[IDXLanguage];
            lbIstwert.Content= Language.lbIstwert[IDXLanguage];
           
            gbKorrekturtabelle.Header = Language.gbKorrekturtabelle[IDXLanguage];
            gvcNumber.Header = Language.gvcNumber[IDXLanguage];
            gvcSollwert.Header = Language.gvcSollwert[IDXLanguage];
            gvcIstwert.Header = Language.gvcIstwert[IDXLanguage];
            gvcAbweichung.Header = Language.gvcAbweichung[IDXLanguage];
            gvcCoeff.Header = Language.gvcCoeff[IDXLanguage];
            
            gbKorrektControl.Header= Language.gbKorrektControl[IDXLanguage];
            btnAdjRead.Content = Language.btnAdjRead[IDXLanguage];
            btnLoadFile.Content = Language.btnLoadFile[IDXLanguage];
            btnEnable.Content = Language.btnEnable[IDXLanguage];
            btnDisable.Content = Language.btnDisable[IDXLanguage];

            gbISTValue.Header = Language.gbISTValue[IDXLanguage];
            gbDriveStatus.Header = Language.gbDriveStatus[IDXLanguage];
            lbESOAdj.Content = Language.lbESOAdj[IDXLanguage];
            lbESUAdj.Content = Language.lbESUAdj[IDXLanguage];
            btnLinear.Content = Language.btnLinear[IDXLanguage];
            gbLinFactor.Header = Language.gbLinFactor[IDXLanguage];
            lbLinearAdj.Content = Language.lbLinearAdj[IDXLanguage];

        }

        /// <summary>
        /// After this, handlers that check Device for null report that no device is present.
        /// </summary>
        public void ClearDevice()
        {
            this.Device = null;
        }

        /// <summary>
        /// Sends the status query, waits about 500 ms for the reply to be stored on channel 0, then
        /// shows the mode by border colour. Breakpoint correction turns ESO green, no correction
        /// turns ESU red, linear turns the linear label green, and any other state leaves all three
        /// blue.
        /// </summary>
        public void ReadCorrStatus()
        {
            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    Device.SetCommand("cor,?");
                }
            }
            // The wait runs even without a device and pumps the dispatcher, so other handlers and
            // timer ticks can run during it.
            wait(5);
            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    if (Device._Mess_PUx_Kanal[0].Cor_State == Dev_Com_IKFD._Correction_State.bp_cor)
                    {
                        lbESOAdj.BorderBrush = aBrush_Green;
                        lbESUAdj.BorderBrush = aBrush_Blue;
                        lbLinearAdj.BorderBrush = aBrush_Blue;
                    }
                    else if (Device._Mess_PUx_Kanal[0].Cor_State == Dev_Com_IKFD._Correction_State.no_cor)
                    {
                        lbESOAdj.BorderBrush = aBrush_Blue;
                        lbESUAdj.BorderBrush = aBrush_Red;
                        lbLinearAdj.BorderBrush = aBrush_Blue;
                    }
                    else if (Device._Mess_PUx_Kanal[0].Cor_State == Dev_Com_IKFD._Correction_State.lin_cor)
                    {
                        lbESOAdj.BorderBrush = aBrush_Blue;
                        lbESUAdj.BorderBrush = aBrush_Blue;
                        lbLinearAdj.BorderBrush = aBrush_Green;
                    }
                    else
                    {
                        lbESOAdj.BorderBrush = aBrush_Blue;
                        lbESUAdj.BorderBrush = aBrush_Blue;
                        lbLinearAdj.BorderBrush = aBrush_Blue;
                    }
                }
            }
        }

        /// <summary>
        /// Queries the linear factor, waits about 500 ms, then shows channel 0's factor with six
        /// decimals.
        /// </summary>
        public void ReadLinFact()
        {
            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    Device.SetCommand("lin,?");
                }
            }
            wait(5);
            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    // Assigning Text raises tbLinearfactor_TextChanged, which writes the same
                    // value back into LinFact.
                    tbLinearfactor.Text = string.Format("{0:N6}", Device._Mess_PUx_Kanal[0].LinFact);
                }
            }
        }

        /// <summary>
        /// Every 100 ms, formats channel 0's measured value with as many decimals as its Res field
        /// gives.
        /// </summary>
        private void MeasureTimer_Tick(object sender, EventArgs e)
        {
            double _val;
            string tmp = "";

            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    _val = Convert.ToDouble(Device._Mess_PUx_Kanal[0].Messwert);
                    // Res 0 to 6 selects the decimals; for example, Res 3 turns 12.34567 into
                    // "12.346". Any other Res leaves tmp empty, and the label is blanked.
                    switch (Device._Mess_PUx_Kanal[0].Res)
                    {
                        case 0:
                            _val = Math.Round(_val, 0);
                            tmp = string.Format("{0:N0}", _val);
                            break;
                        case 1:
                            _val = Math.Round(_val, 1);
                            tmp = string.Format("{0:N1}", _val);
                            break;
                        case 2:
                            _val = Math.Round(_val, 2);
                            tmp = string.Format("{0:N2}", _val);
                            break;
                        case 3:
                            _val = Math.Round(_val, 3);
                            tmp = string.Format("{0:N3}", _val);
                            break;
                        case 4:
                            _val = Math.Round(_val, 4);
                            tmp = string.Format("{0:N4}", _val);
                            break;
                        case 5:
                            _val = Math.Round(_val, 5);
                            tmp = string.Format("{0:N5}", _val);
                            break;
                        case 6:
                            _val = Math.Round(_val, 6);
                            tmp = string.Format("{0:N6}", _val);
                            break;
                    }
                    lbValueAdj.Content = tmp;
                }
            }
        }

        /// <summary>
        /// Rebuilds the list from slots 0 to Masternum and recomputes the deviation and coefficient
        /// of each point from the Soll and Ist arrays.
        /// </summary>
        public void calcCorrTable()
        {

            lvAdjTable.Items.Clear();
            for (int i = 0; i <= Masternum; i++)
            {
                // The deviation is scaled by 1000 and rounded to two places, so Soll 10 and Ist
                // 10.02 give -20.00.
                ArrayDiff[i] = Math.Round((ArraySoll[i] - ArrayIst[i]) * 1000, 2);
                if (i != Masternum)
                {
                    // The coefficient is the slope of the actual values over the target values up
                    // to the next point. With Soll 0 and 10 and Ist 0 and 10.02 it is 1.002. Equal
                    // neighbouring targets give infinity or NaN, since this is double division.
                    ArrayCoeff[i] = Math.Round((ArrayIst[i + 1] - ArrayIst[i]) / (ArraySoll[i + 1] - ArraySoll[i]), 6);
                }
                else
                {
                    // The last point has no successor, so its coefficient is fixed at 1, as
                    // btnEnable also sends for it.
                    ArrayCoeff[i] = 1;
                }
            }
            for (int i = 0; i <= Masternum; i++)
            {
                lvAdjTable.Items.Add(new MyItem { Nr = i + 1, Sollwert = string.Format("{0:N5}", ArraySoll[i]), Istwert = string.Format("{0:N5}", ArrayIst[i]), Abweichung = string.Format("{0:N2}", ArrayDiff[i]), Koeffizient = string.Format("{0:N6}", ArrayCoeff[i]) });
            }
        }




        /// <summary>
        /// Writes the edit boxes into the selected row's slot (Nr - 1) and recalculates. With no
        /// selection, SelectedItems[0] throws; a text that does not parse in the current culture
        /// also throws; both show the no-point message.
        /// </summary>
        private void btnAdjOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                gbAdjCorrPoints.Visibility = Visibility.Hidden;
                // The panel is hidden first, so it closes even when the update fails.
                MyItem myitem = (MyItem)lvAdjTable.SelectedItems[0];

                int index = Convert.ToInt16(myitem.Nr);
                myitem.Sollwert = tbSollwert.Text;
                ArraySoll[index - 1] = Convert.ToDouble(myitem.Sollwert);
                myitem.Istwert = tbIstwert.Text;
                ArrayIst[index - 1] = Convert.ToDouble(myitem.Istwert);

                calcCorrTable();
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Copies the selected row into the edit boxes and shows the panel; the arrays change only
        /// when OK is pressed.
        /// </summary>
        private void btnAdjEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem myitem = (MyItem)lvAdjTable.SelectedItems[0];
                gbAdjCorrPoints.Visibility = Visibility.Visible;


                tbIstwert.Text = myitem.Istwert;
                tbSollwert.Text = myitem.Sollwert;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Makes room for a new point at the selected row by shifting that slot and all above it up
        /// by one. The list is not rebuilt, so the selection keeps its old Nr, and OK then writes
        /// the edit boxes into the freed slot.
        /// </summary>
        private void btnAdjInsert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem myitem = (MyItem)lvAdjTable.SelectedItems[0];
                gbAdjCorrPoints.Visibility = Visibility.Visible;
                tbSollwert.Text = myitem.Sollwert;
                tbIstwert.Text = myitem.Istwert;

                // Worked example: with Masternum 2 and row 2 selected, index is 1. Masternum
                // becomes 3, and the loop copies slot 2 to 3, slot 1 to 2 and slot 0 to 1. The
                // selected point moves up, and slot 1 holds a copy until OK replaces it.
                int index = Convert.ToInt16(myitem.Nr) - 1;
                Masternum = Masternum + 1;
                // The loop runs downward so that each slot is copied before it is overwritten.
                for (int i = Masternum; i >= index; i--)
                {
                    // When inserting at row 1 the loop reaches i = 0; skipping it avoids reading
                    // slot -1.
                    if (i != 0)
                    {
                        ArraySoll[i] = ArraySoll[i - 1];
                        ArrayIst[i] = ArrayIst[i - 1];
                    }
                }
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Removes the selected point by shifting every later slot down by one, shrinking
        /// Masternum, and rebuilding the list. For example, Masternum 3 with row 2 selected copies
        /// slots 2 and 3 into 1 and 2.
        /// </summary>
        private void btnAdjDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem myitem = (MyItem)lvAdjTable.SelectedItems[0];
                int index = Convert.ToInt16(myitem.Nr) - 1;
                lvAdjTable.Items.Clear();
                Masternum = Masternum - 1;
                for (int i = index; i < Masternum + 1; i++)
                {
                    ArraySoll[i] = ArraySoll[i + 1];
                    ArrayIst[i] = ArrayIst[i + 1];
                }
                calcCorrTable();
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Starts reading the device table: it requests point 0, marks the request as pending and
        /// lets ReadTimer poll every 50 ms. The wait cursor stays until ReadTimer ends the read.
        /// </summary>
        private void btnAdjRead_Click(object sender, RoutedEventArgs e)
        {
            counter = 0;


            if (Device != null && Device.IsOpen() == 1)
            {
                // Num is reset so the timer's follow-up requests (Num + 1) start from this read
                // and not from an earlier one.
                Device.PUx_AdjTable.Num = 0;

                // The status is refreshed before the read, because WriteData reports the table
                // according to Cor_State.
                ReadCorrStatus();

                string command = "ipt,0";

                Device.SetCommand(command);
                Device.PUx_AdjTable.Error = false;
                Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.Anfrage;
                Mouse.OverrideCursor = Cursors.Wait;
                ReadTimer.Interval = new TimeSpan(0, 0, 0, 0, 50);
                ReadTimer.Start();
                // apt counts polls for the current point, so each point gets 40 ticks of 50 ms,
                // about 2 s.
                apt = 0;
            }
            else
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);

        }

        /// <summary>
        /// Lists the points collected by ReadTimer, reports the correction mode and sets Masternum
        /// to the last stored slot. The coefficients shown are the ones read from the device, not
        /// recomputed; ArrayDiff is left unchanged.
        /// </summary>
        public void WriteData()
        {

            lvAdjTable.Items.Clear();
            // Num is the last index the device reported. Only when it is above zero are the
            // collected rows listed; otherwise Masternum falls back to 0.
            if (Device.PUx_AdjTable.Num > 0)
            {
                for (int Index = 0; Index < counter; Index++)
                {
                    // Same scaling as in calcCorrTable: (Soll - Ist) × 1000, rounded to two
                    // places.
                    AbweichungVal = Math.Round((ArraySoll[Index] - ArrayIst[Index]) * 1000, 2);

                    lvAdjTable.Items.Add(new MyItem { Nr = Index + 1, Sollwert = string.Format("{0:N5}", ArraySoll[Index]), Istwert = string.Format("{0:N5}", ArrayIst[Index]), Abweichung = string.Format("{0:N2}", AbweichungVal), Koeffizient = string.Format("{0:N6}", ArrayCoeff[Index]) });

                }

                switch (Device._Mess_PUx_Kanal[0].Cor_State)
                {
                    case Dev_Com_IKFD._Correction_State.no_cor: MessageBox.Show(Language.msgBnoCor[LanguageFlag]);
                        break;
                    case Dev_Com_IKFD._Correction_State.lin_cor: MessageBox.Show(Language.msgBlinCor[LanguageFlag]  + string.Format("{0:N6}", Device._Mess_PUx_Kanal[0].LinFact));
                        break;
                    case Dev_Com_IKFD._Correction_State.bp_cor: MessageBox.Show(Language.msgBNumberOf[LanguageFlag] + counter.ToString());
                        break;
                }
                // Assumes the stored points fill slots 0 to counter - 1 without gaps.
                Masternum = counter - 1;
            }
            else
            {
                MessageBox.Show(Language.msgBNoSave[LanguageFlag]);
                Masternum = 0;
            }
            // Runs after the message box closes, so the colours show the state at that time.
            ReadCorrStatus();
        }

        /// <summary>
        /// Runs the read loop through the states of Refresh. Gelesen stores a point and moves on.
        /// Anfrage means a reply is still outstanding. Any other state requests the next index,
        /// until Num becomes 65535. The timer is stopped on entry and restarted only by the
        /// branches that continue, so a finishing branch leaves it stopped.
        /// </summary>
        private void ReadTimer_Tick(object sender, EventArgs e)
        {
            if (Device != null && Device.IsOpen() == 1)
            {
                ReadTimer.Stop();
                if (Device.PUx_AdjTable.Refresh == Dev_Com_IKFD._RALVIDORConnect_State_PUx.Gelesen)
                {

                    // A row with target 1000 and actual 0 is the filler row that btnEnable appends
                    // after the last point, so it is not stored.
                    if (Device.PUx_AdjTable.Value != 1000 || Device.PUx_AdjTable.RealVal != 0)
                    {

                        // Num 65535 ends the table and is never used as an array index.
                        if (Device.PUx_AdjTable.Num != 65535)
                        {
                            // Points go into the slot numbered by the device, not by counter.
                            ArrayCoeff[Device.PUx_AdjTable.Num] = Device.PUx_AdjTable.Coeff;
                            ArraySoll[Device.PUx_AdjTable.Num] = Device.PUx_AdjTable.Value;
                            ArrayIst[Device.PUx_AdjTable.Num] = Device.PUx_AdjTable.RealVal;
                            counter = counter + 1;
                        }
                    }
                    // Fehler here only routes the next tick to the request branch, which asks for
                    // Num + 1.
                    Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.Fehler;
                    apt = 0;
                    ReadTimer.Start();
                }
                else if (Device.PUx_AdjTable.Refresh == Dev_Com_IKFD._RALVIDORConnect_State_PUx.Anfrage)
                {
                    // A device error or 40 unanswered polls ends the read with what has been
                    // collected so far.
                    if (Device.PUx_AdjTable.Error == true)
                    {
                        ReadTimer.Stop();

                        Mouse.OverrideCursor = null;

                        Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.OK;
                        WriteData();
                    }
                    else if (apt >= 40)
                    {
                        ReadTimer.Stop();

                        Mouse.OverrideCursor = null;

                        Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.OK;
                        WriteData();
                    }
                    else
                    {
                        apt = apt + 1;
                        ReadTimer.Start();
                    }

                }
                else
                {
                    // Requests the point after the last one reported and waits for its reply in
                    // the Anfrage branch.
                    if (Device.PUx_AdjTable.Num != 65535)
                    {
                        Device.SetCommand("ipt," + Convert.ToString(Device.PUx_AdjTable.Num + 1));
                        
                        Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.Anfrage;
                        ReadTimer.Start();
                    }
                    else
                    {
                        ReadTimer.Stop();

                        Mouse.OverrideCursor = null;

                        Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.OK;
                        WriteData();
                    }
                }
            }
            else
            {
                // The device was closed or cleared mid-read, so the loop stops and the cursor is
                // restored.
                ReadTimer.Stop();
                Mouse.OverrideCursor = null;
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
            }
        }
           /// <summary>
           /// Replaces the device table with the local points and turns on breakpoint correction.
           /// It sends cpt and cor,2, then one spt row per point plus a filler row, each awaited
           /// before the next, then spts only if every row was acknowledged, and finally DTS.
           /// </summary>
           private void btnEnable_Click(object sender, RoutedEventArgs e)
        {
            if (Device == null)
            {
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
                return;
            }
            Device.SetCommand("cpt");
            Device.SetCommand("cor,2");
            // Blocks about 500 ms after the two commands before the rows are sent.
            wait(5);

            String tmp1 = "";
            bool Stop = false;
            if (Device.IsOpen() == 1)
            {
                // The bound includes Masternum + 1 for the filler row; Masternum 2 sends four
                // rows, numbered 0 to 3.
                for (int Index = 0; Index <= Masternum + 1; Index++)

                {

                    Mouse.OverrideCursor = Cursors.Wait;
                    // Rows before the last carry the coefficient stored in ArrayCoeff, so
                    // calcCorrTable or a device read must have filled it first.
                    if (Index < Masternum)
                    {
                        // The F formats follow the current culture, so a decimal comma is replaced
                        // because the device command needs a dot.
                        tmp1 = "spt," + Convert.ToString(Index) + "," + string.Format("{0:F6}", ArrayCoeff[Index]).Replace(",", ".") + "," + string.Format("{0:F5}", ArraySoll[Index]).Replace(",", ".") + "," + string.Format("{0:F5}", ArrayIst[Index]).Replace(",", ".");
                    }
                    else if (Index == Masternum)
                    {
                        // The last point gets coefficient 1, the same value calcCorrTable gives
                        // it.
                        tmp1 = "spt," + Convert.ToString(Index) + ",1.000000," + string.Format("{0:F5}", ArraySoll[Index]).Replace(",", ".") + "," + string.Format("{0:F5}", ArrayIst[Index]).Replace(",", ".");
                    }
                    else
                    {
                        // This filler row (1000, 0) is exactly what ReadTimer skips when the table
                        // is read back.
                        tmp1 = "spt," + Convert.ToString(Index) + ",1.000000,1000.000000,0.000000";
                    }

                    // Gesendet marks the row as sent; the device object is expected to move
                    // Refresh to OK or Fehler when the reply arrives.
                    Device.PUx_AdjTable.Refresh = Dev_Com_IKFD._RALVIDORConnect_State_PUx.Gesendet;
                    Device.SetCommand(tmp1);
                    wdt = 0;
                    WdtTimer.Start();
                    // Pumps the dispatcher until a reply arrives or wdt reaches 10, which is about
                    // 1 s of WdtTimer ticks.
                    while (Device.PUx_AdjTable.Refresh != Dev_Com_IKFD._RALVIDORConnect_State_PUx.OK && Device.PUx_AdjTable.Refresh != Dev_Com_IKFD._RALVIDORConnect_State_PUx.Fehler && wdt < 10)
                    {
                        DoEvents.Do();
                    }
                    WdtTimer.Stop();
                    // An error reply, or a timeout without OK, stops the transfer.
                    if (Device.PUx_AdjTable.Refresh == Dev_Com_IKFD._RALVIDORConnect_State_PUx.Fehler || (Device.PUx_AdjTable.Refresh != Dev_Com_IKFD._RALVIDORConnect_State_PUx.OK && wdt >= 10))
                    {
                        Stop = true;
                        // Setting Index to Masternum + 1 lets the loop's increment push it past
                        // the bound, so no further rows are sent.
                        Index = Masternum + 1;
                        MessageBox.Show(Language.msgBErrorTransfer[LanguageFlag]);
                    }
                }
                if (!Stop) Device.SetCommand("spts");
                Mouse.OverrideCursor = null;
            }
            else
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);

            // DTS is sent in every branch, even when the device was not open.
            Device.SetCommand("DTS");

            ReadCorrStatus();


        }

        /// <summary>
        /// Toggles breakpoint correction. If the ESO border is green (aBrush_Green, breakpoint
        /// state) it sends cor,0; otherwise it sends cor,2, as btnEnable does. Each path is
        /// followed by DTS and a status refresh.
        /// </summary>
        private void lbESOAdj_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (lbESOAdj.BorderBrush == aBrush_Green)
            {
                Device.SetCommand("cor,0");
                Device.SetCommand("DTS");
                ReadCorrStatus();
            }
            else
            {
                Device.SetCommand("cor,2");
                Device.SetCommand("DTS");
                ReadCorrStatus();
            }
        }

        /// <summary>
        /// Sends cor,0 and DTS, then asks whether to clear the table as well; only Yes sends cpt,
        /// the same command btnEnable uses before writing.
        /// </summary>
        private   void btnDisable_Click(object sender, RoutedEventArgs e)
        {
            Device.SetCommand("cor,0");
            Device.SetCommand("DTS");
            // The question is asked after correction has already been switched off, so No still
            // leaves it off.
            MessageBoxResult result = MessageBox.Show(Language.msgBDelete[LanguageFlag], "Question", MessageBoxButton.YesNo);
            if (result == MessageBoxResult.Yes)
                Device.SetCommand("cpt");
            ReadCorrStatus();

        }

        /// <summary>
        /// Sends cor,0 and DTS without asking anything, then refreshes the colours.
        /// </summary>
        private void lbESUAdj_MouseDown(object sender, MouseButtonEventArgs e)
        {
            Device.SetCommand("cor,0");
            Device.SetCommand("DTS");
            ReadCorrStatus();

        }

        /// <summary>
        /// Every edit is parsed with the current culture and stored as channel 0's linear factor;
        /// nothing is sent until btnLinear is pressed.
        /// </summary>
        private void tbLinearfactor_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (Device == null)
                return;
            try
            {
                Device._Mess_PUx_Kanal[0].LinFact = Convert.ToDouble(tbLinearfactor.Text );
            }
            catch
            {
                // Restoring the old text raises this handler again, this time with a value that
                // parses.
                tbLinearfactor.Text = string.Format("{0:N6}", Device._Mess_PUx_Kanal[0].LinFact);
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// Toggles linear correction in the same way as lbESOAdj_MouseDown, using cor,1 instead of
        /// cor,2.
        /// </summary>
        private void lbLinearAdj_MouseDown(object sender, MouseButtonEventArgs e)
        {
            if (lbLinearAdj.BorderBrush == aBrush_Green)
            {
                Device.SetCommand("cor,0");
                Device.SetCommand("DTS");
                ReadCorrStatus();
            }
            else
            {
                Device.SetCommand("cor,1");
                Device.SetCommand("DTS");
                ReadCorrStatus();
            }

        }

        /// <summary>
        /// Switches to linear correction and sends the typed factor, then reads the factor and the
        /// state back so the display shows what the device holds.
        /// </summary>
        private void btnLinear_Click(object sender, RoutedEventArgs e)
        {
            Device.SetCommand("cor,1");
            // The factor is sent with a dot as decimal separator, whichever culture it was typed
            // in.
            Device.SetCommand("lin," + tbLinearfactor.Text.Replace(',', '.'));
            Device.SetCommand("DTS");
            ReadLinFact();
            ReadCorrStatus();

        }

        /// <summary>
        /// Loads points from a .dat file read as INI section W11, adds an origin point if the first
        /// actual value is above zero, appends one extrapolated point, and recalculates the table.
        /// </summary>
        private void btnLoadFile_Click(object sender, RoutedEventArgs e)
        {
            string text = "";
            string[] times = new string[300];
            int c = 0;
            int key = 0;


            OpenFileDialog openFileDialog1 = new OpenFileDialog();

            openFileDialog1.Filter = "Messreihen (*.dat)|*.dat";

            if (openFileDialog1.ShowDialog() == true)
            {

                IniFile MyIni = new IniFile(openFileDialog1.FileName);


                // The keys "0", "1", "2" and so on of [W11] are read until one is missing. They
                // have their own counter, so with the origin point in front key 0 goes to slot 1.
                while (MyIni.ReadDefault(Convert.ToString(key), "W11", "noVal") != "noVal")
                {
                    text = MyIni.ReadDefault(Convert.ToString(key), "W11", "noVal");
                    times[c] = text;


                    string[] words = times[c].Split(';');

                    // The origin is inserted only before the first row; c then moves ahead of key
                    // for the rest of the file.
                    if ((c == 0) && (Math.Round(Convert.ToDouble(words[4].Replace(",", "."), CultureInfo.InvariantCulture), 6) > 0))
                    {
                        ArraySoll[c] = 0;
                        ArrayIst[c] = 0;
                        c++;
                    }


                    // Field 5 is the target and field 4 the actual value. A comma is turned into a
                    // dot and the value is parsed with the invariant culture.
                    ArraySoll[c] = Math.Round(Convert.ToDouble(words[5].Replace(",", "."), CultureInfo.InvariantCulture), 6);
                    ArrayIst[c] = Math.Round(Convert.ToDouble(words[4].Replace(",", "."), CultureInfo.InvariantCulture), 6);

                    c++;
                    key++;
                }
                // At least two points are needed for the extrapolation. With fewer, the method
                // returns with the loaded slots overwritten but Masternum unchanged.
                if (c < 2)
                    return;
                // The last actual step is added to both the last target and the last actual value.
                // With Ist 9.98 and 19.97 the step is 9.99, so the new Ist is 29.96 and the new
                // Soll is the last Soll plus 9.99.
                ArraySoll[c] = (ArrayIst[c - 1] - ArrayIst[c -2]) + ArraySoll[c - 1];
                ArrayIst[c] = (ArrayIst[c - 1] - ArrayIst[c - 2]) + ArrayIst[c - 1];
                // c now indexes the extrapolated point, which becomes the last slot.
                Masternum = c;

                calcCorrTable();
            }
        }

        private void WdtTimer_Tick(object sender, EventArgs e)
        {
            wdt++;
        }

        /// <summary>
        /// Blocks the caller for wait × 100 ms while pumping the dispatcher, so WdtTimer ticks and
        /// UI events keep running. It resets the wdt that btnEnable also uses.
        /// </summary>
        public void wait(int wait)
        {
            wdt = 0;
            WdtTimer.Start();
            while (wdt < wait) { DoEvents.Do(); }
            WdtTimer.Stop();
        }

        /// <summary>
        /// Pushes a nested dispatcher frame and queues ExitFrame at Background priority. The frame
        /// therefore lasts until the dispatcher reaches that callback, running pending input,
        /// rendering and timer work before returning to the caller.
        /// </summary>
        public static class DoEvents
        {
            public static void Do()
            {
                DispatcherFrame frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
                                          new DispatcherOperationCallback(ExitFrame), frame);
                Dispatcher.PushFrame(frame);
            }

            /// <summary>
            /// Clearing Continue ends the frame pushed by Do, so PushFrame returns.
            /// </summary>
            public static object ExitFrame(object f)
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }

        }
    }


}
