/*
 * WPF window for editing a per-channel correction table of support points. The table is held in
 * four parallel arrays and moves between a connected Dev_Com_PU4x device, a .dat file and a
 * ListView. Rows come from the device through btnAdjRead_Click and the polling ReadTimer_Tick,
 * which ends in WriteData, or from btnLoadFile_Click. The edit, insert, delete and OK buttons
 * change the arrays, and calcCorrTable then rebuilds the deviation and coefficient columns and
 * redraws the list. btnSend_Click writes the rows back with a bounded wait per row, and the enable
 * and disable buttons switch the correction and report it through ReadCorrStatus. Masternum, the
 * arrays and _ch are shared by all handlers, which use the device supplied by SetDevice, while
 * MeasureTimer shows the live value of channel 0.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using Microsoft.Win32;
using System.Media;
using System.Windows.Input;
using System.Windows.Threading;
using System.Globalization;
using WpfApplication1;


namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für Stuetzpunktkorrektur.xaml
    /// </summary>
    public partial class Stuetzpunktkorrektur : Window
    {
        /// <summary>
        /// Index of the last used row, so the table holds Masternum + 1 rows; 0 means one row, and
        /// WriteData sets it to AdjTable.Num - 1.
        /// </summary>
        int Masternum;
        /// <summary>
        /// Last reply to the ipk query; ReadCorrStatus compares it with "1" and "0".
        /// </summary>
        string CorrActive = "";
        /// <summary>
        /// Channel 0 to 3 copied from cbChannelAdj by readCh; any other selection leaves the
        /// previous value in place.
        /// </summary>
        int _ch;
        /// <summary>
        /// Parallel arrays indexed by row: ArraySoll, ArrayIst, their difference times 1000 and the
        /// segment coefficient. Their fixed length of 300 bounds how many rows can be loaded, read
        /// or inserted; a higher index throws.
        /// </summary>
        double[] ArraySoll = new double[300];
        double[] ArrayIst = new double[300];
        double[] ArrayDiff = new double[300];
        double[] ArrayCoeff = new double[300];

        /// <summary>
        /// WdtTimer counts 100 ms ticks while btnSend_Click waits for a row, ReadTimer drives the
        /// read-back polling and MeasureTimer refreshes the live value. All of them tick on the UI
        /// dispatcher.
        /// </summary>
        DispatcherTimer WdtTimer = new DispatcherTimer();
        DispatcherTimer ReadTimer = new DispatcherTimer();
        DispatcherTimer SettingTimer = new DispatcherTimer();
        DispatcherTimer MeasureTimer = new DispatcherTimer();


        /// <summary>
        /// ReadTimer ticks spent waiting for the current row; reset after each received row and
        /// compared with 40.
        /// </summary>
        int apt;
        double AbweichungVal;
        /// <summary>
        /// Watchdog tick count for the row being sent; btnSend_Click gives up at 10.
        /// </summary>
        int wdt;
        IniFile RunIni = new IniFile("run.ini");
        frameAdjustment Language;
        Dev_Com_PU4x Device;
        /// <summary>
        /// Index into the Language text arrays used by every message box: 1 when run.ini says
        /// Englisch, otherwise 0.
        /// </summary>
        public int LanguageFlag;

        
        public Stuetzpunktkorrektur()

        {
            InitializeComponent();
            Language = new frameAdjustment();
            // Any START value other than the two known names falls back to index 0.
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
            

            cbChannelAdj.SelectedIndex = 0;
            rbtnRelativPos.IsChecked = true;
            ReadTimer.Tick += new EventHandler(ReadTimer_Tick);
            gbAdjCorrPoints.Visibility = Visibility.Hidden;
            WdtTimer.Tick += new EventHandler(WdtTimer_Tick);
            WdtTimer.Interval = new TimeSpan(0, 0, 0, 0, 100); //10 Hz
            MeasureTimer.Tick += new EventHandler(MeasureTimer_Tick);
            MeasureTimer.Interval = new TimeSpan(0, 0, 0, 0, 100); //10 Hz
            // Only MeasureTimer starts here; its ticks do nothing until SetDevice supplies an open
            // device.
            MeasureTimer.Start();
        }
                
        /// <summary>
        /// Keeps the passed device for all later commands and, if it is not null, shows its
        /// correction state at once.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;

            if (Device != null)
            {
                ReadCorrStatus();
            }
        }

        

        /// <summary>
        /// Copies the texts for the given index into the title and each labelled control; the index
        /// must be valid in every Language array.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            // Titel im Form ändern
            this.Stützpunktkorrektur.Title = Language.Stützpunktkorrektur[IDXLanguage];

            gbControl.Header = Language.gbControl[IDXLanguage];
            btnAdjOk.Content = Language.btnAdjOk[IDXLanguage];
            btnAdjEdit.Content = Language.btnAdjEdit[IDXLanguage];
            btnAdjInsert.Content = Language.btnAdjInsert[IDXLanguage];
            btnAdjDelete.Content = Language.btnAdjDelete[IDXLanguage];
            gbAdjCorrPoints.Header = Language.gbAdjCorrPoints[IDXLanguage];
            lbSollwert.Content = Language.lbSollwert[IDXLanguage];
            lbIstwert.Content = Language.lbIstwert[IDXLanguage];

            gbKorrekturtabelle.Header = Language.gbKorrekturtabelle[IDXLanguage];
            gvcNumber.Header = Language.gvcNumber[IDXLanguage];
            gvcSollwert.Header = Language.gvcSollwert[IDXLanguage];
            gvcIstwert.Header = Language.gvcIstwert[IDXLanguage];
            gvcAbweichung.Header = Language.gvcAbweichung[IDXLanguage];
            gvcCoeff.Header = Language.gvcCoeff[IDXLanguage];

            gbKorrektControl.Header = Language.gbKorrektControl[IDXLanguage];
            btnAdjRead.Content = Language.btnAdjRead[IDXLanguage];
            btnLoadFile.Content = Language.btnLoadFile[IDXLanguage];
            btnSend.Content = Language.btnSend[IDXLanguage];
            btnEnable.Content = Language.btnEnable[IDXLanguage];
            btnDisable.Content = Language.btnDisable[IDXLanguage];




            
            gbISTValue.Header = Language.gbISTValue[IDXLanguage];


            gbDriveStatus.Header = Language.gbDriveStatus[IDXLanguage];
            lbESOAdj.Content = Language.lbESOAdj[IDXLanguage];
            lbESUAdj.Content = Language.lbESUAdj[IDXLanguage];

            gbTest.Header = Language.gbTest[IDXLanguage];
            btnSetDrive.Content = Language.btnSetDrive[IDXLanguage];
            rbtnRelativPos.Content = Language.rbtnRelativPos[IDXLanguage];
            rbtnAbsolutPos.Content = Language.rbtnAbsolutPos[IDXLanguage];
        }



        /// <summary>
        /// Clears two flags of motor status 0 and then drops the device, after which the null
        /// checks in the timer handlers skip all device access. Device must still be set when this
        /// is called.
        /// </summary>
        public void ClearDevice()
        {
            Device.MOT_Status[0].ClearLB_ELup();
            Device.MOT_Status[0].ClearLB_ELdown();
            Device = null;
        }

        /// <summary>
        /// Queries the correction state of the selected channel with ipk,&lt;channel&gt; and shows
        /// it as border colours on the two status labels: "1" marks lbESOAdj active, "0" marks
        /// lbESUAdj with the error brush, and any other reply leaves both passive.
        /// </summary>
        public void ReadCorrStatus()
        {
            
            string com = "";
            
            // A selection outside 0 to 3 leaves the command empty.
            switch (this.cbChannelAdj.SelectedIndex)
            {
                case 0:
                    com = "ipk,0";
                    break;
                case 1:
                    com = "ipk,1";
                    break;
                case 2:
                    com = "ipk,2";
                    break;
                case 3:
                    com = "ipk,3";
                    break;
            }

            SolidColorBrush ActColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
            SolidColorBrush passivColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
            SolidColorBrush ErrorColor = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");


            // Without a device the labels keep their current colours.
            if (Device != null)
            {
                CorrActive = Device.GetSettings(com);

                if (CorrActive == "1")
                {
                    lbESOAdj.BorderBrush = ActColor;
                    lbESUAdj.BorderBrush = passivColor;
                }
                else if (CorrActive == "0")
                {
                    lbESOAdj.BorderBrush = passivColor;
                    lbESUAdj.BorderBrush = ErrorColor;
                }
                else
                {
                    lbESOAdj.BorderBrush = passivColor;
                    lbESUAdj.BorderBrush = passivColor;
                }
            }
            

        }

        /// <summary>
        /// Every 100 ms, shows the measured value of channel 0 only, whichever channel is selected,
        /// and only while the device reports open.
        /// </summary>
        private void MeasureTimer_Tick(object sender, EventArgs e)
        {
            double MDAValue;
            string m_output = "";

            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    MDAValue = Convert.ToDouble(Device.Kanal[0].Messwert);
                    // Res gives the decimals: values 0 to 6 round and format with group
                    // separators, e.g. 1234.56789 with Res 2 shows 1,234.57 in an en-US culture,
                    // while any other Res leaves the label empty.
                    switch (Device.Kanal[0].Res)
                    {
                        case 0: MDAValue = Math.Round((MDAValue), 0);
                            m_output = String.Format("{0:N0}", MDAValue);
                            break;
                        case 1: MDAValue = Math.Round((MDAValue), 1);
                            m_output = String.Format("{0:N1}", MDAValue);
                            break;
                        case 2: MDAValue = Math.Round((MDAValue), 2);
                            m_output = String.Format("{0:N2}", MDAValue);
                            break;
                        case 3: MDAValue = Math.Round((MDAValue), 3);
                            m_output = String.Format("{0:N3}", MDAValue);
                            break;
                        case 4: MDAValue = Math.Round((MDAValue), 4);
                            m_output = String.Format("{0:N4}", MDAValue);
                            break;
                        case 5: MDAValue = Math.Round((MDAValue), 5);
                            m_output = String.Format("{0:N5}", MDAValue);
                            break;
                        case 6: MDAValue = Math.Round((MDAValue), 6);
                            m_output = String.Format("{0:N6}", MDAValue);
                            break;
                    }


                    lbValueAdj.Content = m_output;
                }
            }
        }

        /// <summary>
        /// Recomputes deviation and coefficient for rows 0 to Masternum from ArraySoll and ArrayIst
        /// and rebuilds the list from scratch; callers change the arrays and Masternum first.
        /// </summary>
        public void calcCorrTable()
        {
            var item = lvAdjTable;
            item.Items.Clear();

            for (int i = 0; i <= Masternum; i++)
            {
                // Deviation is ArraySoll minus ArrayIst scaled by 1000 and rounded to two places,
                // e.g. 10 and 10.02 give -20.
                ArrayDiff[i] = Math.Round((ArraySoll[i] - ArrayIst[i]) * 1000, 2);
                
                if (i != Masternum)
                {
                    // Coefficient of the segment to the next row: ArrayIst step over ArraySoll
                    // step, e.g. ArraySoll 0 to 10 and ArrayIst 0 to 10.02 give 1.002. Equal
                    // neighbouring ArraySoll values make the double division yield infinity or NaN
                    // rather than throw.
                    ArrayCoeff[i] = Math.Round((ArrayIst[i + 1] - ArrayIst[i]) / (ArraySoll[i + 1] - ArraySoll[i]), 6);
                }
                else
                {
                    // The last row has no following segment and gets coefficient 1.
                    ArrayCoeff[i] = 1;
                }
                    
            }

            for (int i = 0; i <= Masternum; i++)
            {
                item.Items.Add(new MyItem()
                {
                    Nr = i + 1,
                    Sollwert = String.Format("{0:N5}", ArraySoll[i]),
                    Istwert = String.Format("{0:N5}", ArrayIst[i]),
                    Abweichung = String.Format("{0:N2}", ArrayDiff[i]),
                    Koeffizient = String.Format("{0:N6}", ArrayCoeff[i])
                }//myitem
                    );
            }//for




        }

        /// <summary>
        /// Stores the two text boxes into the selected row and recomputes the table. No selection
        /// or unparsable text raises an exception that ends in the no-point message.
        /// </summary>
        private void btnAdjOk_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            gbAdjCorrPoints.Visibility = Visibility.Hidden;
            var item = (MyItem)lvAdjTable.SelectedItems[0];

            // Nr is one-based, so row Nr maps to index Nr - 1.
            int nBez = Convert.ToInt16(item.Nr);
            item.Sollwert = tbSollwert.Text;
            ArraySoll[nBez - 1] = Convert.ToDouble(item.Sollwert);
            item.Istwert = tbIstwert.Text;
            ArrayIst[nBez - 1] = Convert.ToDouble(item.Istwert);

            calcCorrTable();
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Opens the edit panel filled with the selected row's values; the arrays only change when
        /// OK is pressed.
        /// </summary>
        private void btnAdjEdit_Click(object sender, RoutedEventArgs e)
        {
                try
        {
            var item = (MyItem)lvAdjTable.SelectedItems[0];
            gbAdjCorrPoints.Visibility = Visibility.Visible;
            tbIstwert.Text = item.Istwert;
            tbSollwert.Text = item.Sollwert;
            }

            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Makes room for a new row before the selected one by duplicating it, then opens the edit
        /// panel with its values so OK can overwrite the slot at the selected position.
        /// </summary>
        private void btnAdjInsert_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                var item = (MyItem)lvAdjTable.SelectedItems[0];
                int nBez = Convert.ToInt16(item.Nr) - 1;
                


                gbAdjCorrPoints.Visibility = Visibility.Visible;
                tbSollwert.Text = item.Sollwert;
                tbIstwert.Text = item.Istwert;

                // Example: Masternum 2 and row Nr 2 selected (nBez 1) give Masternum 3, then index
                // 3 takes 2 and 2 takes 1, so indices 1 and 2 hold equal values.
                Masternum = Masternum + 1;

                // Index 0 is skipped because it has no predecessor; inserting before row 1 leaves
                // index 0 unchanged and copies it into index 1.
                for (int i = Masternum; i >= nBez; i--)
                {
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
        /// Removes the selected row by shifting every later row down by one, then recomputes the
        /// table.
        /// </summary>
        private void btnAdjDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
            var item = (MyItem)lvAdjTable.SelectedItems[0];
            int nBez = Convert.ToInt16(item.Nr) - 1;
            

            lvAdjTable.Items.Clear();

            Masternum = Masternum - 1;

                // Example: Masternum 3 and row Nr 2 selected (nBez 1) give Masternum 2, then index
                // 1 takes 2 and 2 takes 3, so three rows remain.
                for (int i = nBez; i < Masternum + 1; i++)
                {
                    ArraySoll[i] = ArraySoll[i+1];
                    ArrayIst[i] = ArrayIst[i+1];
                }
            calcCorrTable();
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Sends the position text to motor 0; the relative and absolute radio buttons are not read
        /// here.
        /// </summary>
        private void btnSetDrive_Click(object sender, RoutedEventArgs e)
        {
            string m_input;
            int Motor = 0; //Rohrauswahl; immer 1. Rohr -> MOt_Stat[0]

            // Dots become commas, so 1.5 is sent as 1,5.
            m_input = tbAdjPos.Text.Replace(".", ",");
            
            Device.MotorPositionUp(Motor, m_input);
        }

        private void rbtnRelativPos_Click(object sender, RoutedEventArgs e)
        {

        }

        private void rbtnAbsolutPos_Click(object sender, RoutedEventArgs e)
        {

        }



        /// <summary>
        /// Starts reading the correction table of the selected channel back from the device;
        /// ReadTimer_Tick then fetches the rows one at a time.
        /// </summary>
        private void btnAdjRead_Click(object sender, RoutedEventArgs e)
        {
            this.readCh();

            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    // Resets the row counter and requests row 0 with ipt,<channel>,0; Anfrage
                    // marks a pending request for the tick handler.
                    Device.AdjTable.Num = 0;
                    ReadCorrStatus();
                    string com = "ipt," + _ch.ToString() + ",0";
                    Device.SetCommand(com);
                    Device.AdjTable.Error = false;
                    Device.AdjTable.Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Anfrage;
                    Mouse.OverrideCursor = Cursors.Wait;
                    // Polls every 50 ms; apt counts the ticks spent waiting for one row.
                    ReadTimer.Interval = new TimeSpan(0, 0, 0, 0, 50);
                    ReadTimer.Start();
                    apt = 0;
                }

                else
                {
                    MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
                }
            }

            else
            {
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
            }
        }

        /// <summary>
        /// Fills the list with the rows read from the device, using the coefficients read with them
        /// rather than recomputing them, and sets Masternum from the row count. With no rows it
        /// shows a message and resets Masternum to 0.
        /// </summary>
        public void WriteData()
        {
            lvAdjTable.Items.Clear();

            if (Device.AdjTable.Num > 0)
            {
                for (int i = 0; i < Device.AdjTable.Num; i++)
                {
                    // Same deviation rule as calcCorrTable: difference times 1000, two decimals.
                    AbweichungVal = Math.Round((ArraySoll[i] - ArrayIst[i]) * 1000, 2);
                    
                    lvAdjTable.Items.Add(new MyItem()
                    {
                        Nr = i + 1, 
                        Sollwert = String.Format("{0:N5}", ArraySoll[i]), 
                        Istwert = String.Format("{0:N5}", ArrayIst[i]), 
                        Abweichung = String.Format("{0:N2}", AbweichungVal), 
                        Koeffizient = String.Format("{0:N6}", ArrayCoeff[i])
                    });
                }

                MessageBox.Show(Language.msgBNumberOf[LanguageFlag] + Convert.ToString(Device.AdjTable.Num));
                Masternum = Device.AdjTable.Num - 1;
            }

            else
            {
                MessageBox.Show(Language.msgBNoSave[LanguageFlag]);
                Masternum = 0;
            }

            ReadCorrStatus();
        }
        
        /// <summary>
        /// Polling step of the read-back. The timer is stopped at entry and restarted only by
        /// branches that continue, so ticks never overlap; a closed or missing device ends the read
        /// with a message.
        /// </summary>
        void ReadTimer_Tick(object sender, EventArgs e)
        {
            if (Device != null)
            {
                if (Device.IsOpen() == 1)
                {
                    ReadTimer.Stop();

                    // Gelesen means a row arrived. It is stored at index AdjTable.Num unless its
                    // value is 1000 or its actual value is 0, the same pair btnSend_Click writes
                    // into the row after the last one.
                    if (Device.AdjTable.Refresh == Dev_Com_PU4x._RALVIDORConnect_State.Gelesen)
                    {
                        if (Device.AdjTable.Value != 1000 && Device.AdjTable.RealVal != 0)
                        {
                            ArrayCoeff[Device.AdjTable.Num] = Device.AdjTable.Coeff;
                            ArraySoll[Device.AdjTable.Num] = Device.AdjTable.Value;
                            ArrayIst[Device.AdjTable.Num] = Device.AdjTable.RealVal;
                        }
                        // Fehler marks the stored row as handled, so the next tick falls into the
                        // last branch and requests row Num + 1.
                        Device.AdjTable.Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Fehler;
                        apt = 0;
                        ReadTimer.Start();
                    }

                    else if (Device.AdjTable.Refresh == Dev_Com_PU4x._RALVIDORConnect_State.Anfrage)
                    {
                        // An error flag on a pending request ends the read and lists whatever rows
                        // were collected.
                        if (Device.AdjTable.Error == true)
                        {
                            ReadTimer.Stop();

                            Mouse.OverrideCursor = null;
                            Device.AdjTable.Refresh = Dev_Com_PU4x._RALVIDORConnect_State.OK;

                            WriteData();
                        }
                        else if (apt >= 40)
                        {
                            // After 40 ticks of 50 ms, about two seconds without an answer, the
                            // read ends the same way.
                            ReadTimer.Stop();

                            Mouse.OverrideCursor = null;
                            Device.AdjTable.Refresh = Dev_Com_PU4x._RALVIDORConnect_State.OK;

                            WriteData();
                        }
                        else
                        {
                            // Still waiting: count the tick and poll again.
                            apt = apt + 1;
                            ReadTimer.Start();
                        }
                    }

                    else
                    {
                        // Requests the next row, e.g. ipt,2,5 after row 4 on channel 2, and marks
                        // it pending.
                        string commd = "ipt," + Convert.ToString(_ch) + "," + Convert.ToString(Device.AdjTable.Num + 1);
                        Device.SetCommand(commd);
                        Device.AdjTable.Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Anfrage;
                        ReadTimer.Start();
                    }
                }

                else
                {
                    ReadTimer.Stop();
                    Mouse.OverrideCursor = null;
                    MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
                }


                

                    
                }


            else
            {
                ReadTimer.Stop();
                Mouse.OverrideCursor = null;
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
            }
        }

        /// <summary>
        /// Switches correction on for the selected channel with spk1,&lt;channel&gt; and shows the
        /// new state.
        /// </summary>
        private void btnEnable_Click(object sender, RoutedEventArgs e)
        {
            if (Device == null)
            {
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
                return;
            }
            this.readCh();
            Device.SetCommand("spk1" + "," + _ch.ToString());
            ReadCorrStatus();
        }

        /// <summary>
        /// Clicking the status label acts like the enable button.
        /// </summary>
        private void lbESOAdj_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnEnable_Click(null, null);
        }

        /// <summary>
        /// Switches correction off with spk0,&lt;channel&gt;; if the user answers Yes,
        /// cpt,&lt;channel&gt; is also sent before the state is shown again.
        /// </summary>
        private void btnDisable_Click(object sender, RoutedEventArgs e)
        {
            this.readCh();
            Device.SetCommand("spk0" + "," + _ch.ToString());
            

            if (MessageBox.Show(Language.msgBDelete[LanguageFlag], "Question", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                Device.SetCommand("cpt" + "," + _ch.ToString());
            }

            
                     
            
            ReadCorrStatus();
            
        }

        /// <summary>
        /// Clicking the status label acts like the disable button.
        /// </summary>
        private void lbESUAdj_MouseDown(object sender, MouseButtonEventArgs e)
        {
            btnDisable_Click(null, null);
        }

        /// <summary>
        /// Loads rows from a .dat file read as an ini file, whose sections are named 0, 1, 2 and
        /// onward, each with a W11 entry of semicolon-separated fields. Reading stops at the first
        /// missing section.
        /// </summary>
        private void btnLoadFile_Click(object sender, RoutedEventArgs e)
        {
            int j = 0;
            int key = 0;
            string wxval;
            string[] wax = new string[300];

            
          
                OpenFileDialog dlg = new OpenFileDialog();
                dlg.Filter = "Messreihen (*.dat)|*.dat";

                if (dlg.ShowDialog() == true)
                {
                    IniFile inh = new IniFile(dlg.FileName);

                    while (inh.ReadDefault(Convert.ToString(key), "W11", "noVal") != "noVal")
                    {
                        wxval = inh.ReadDefault(Convert.ToString(key), "W11", "noVal");
                        wax[j] = wxval;
                        string[] wcx = (wax[j]).Split(';');

                        // When the first actual value is above 0, an extra row of zeros is placed
                        // at index 0, so the table starts at the origin.
                        if ((j == 0) && (Math.Round(Convert.ToDouble(wcx[4].Replace(",", "."), CultureInfo.InvariantCulture), 6) > 0))
                        {
                            ArraySoll[j] = 0;
                            ArrayIst[j] = 0;
                            j = j + 1;
                        }

                        // Field 5 goes to ArraySoll and field 4 to ArrayIst, with commas turned
                        // into dots and parsed invariantly, e.g. "12,5" becomes 12.5.
                        ArraySoll[j] = Math.Round(Convert.ToDouble(wcx[5].Replace(",", "."), CultureInfo.InvariantCulture), 6);
                        ArrayIst[j] = Math.Round(Convert.ToDouble(wcx[4].Replace(",", "."), CultureInfo.InvariantCulture), 6);
                        j = j + 1;
                        key = key + 1;
                    }

                    // With fewer than two rows there is no step to extrapolate and the table is
                    // left as it was, though the arrays may already hold the new rows.
                    if (j < 2)
                    {
                        return;
                    }
                    // Adds one row beyond the last, moved on by the last ArrayIst step, e.g.
                    // ArrayIst 9.98 and 19.97 with ArraySoll 20 give ArraySoll 29.99 and ArrayIst
                    // 29.96, so the final segment's coefficient comes out as 1.
                    ArraySoll[j] = ArrayIst[j - 1] - ArrayIst[j - 2] + ArraySoll[j - 1];
                    ArrayIst[j] = ArrayIst[j - 1] - ArrayIst[j - 2] + ArrayIst[j - 1];

                    // Masternum points at the extrapolated row, so the table shows j + 1 rows.
                    Masternum = j;

                    calcCorrTable();
                    
                }
        }

        /// <summary>
        /// Copies the combo index into _ch for the command strings; indices outside 0 to 3 leave it
        /// unchanged.
        /// </summary>
        public void readCh()
        {
            switch (cbChannelAdj.SelectedIndex)
            {
                case 0:
                    this._ch = 0;
                    break;
                case 1:
                    this._ch = 1;
                    break;
                case 2:
                    this._ch = 2;
                    break;
                case 3:
                    this._ch = 3;
                    break;

            }
        }

        /// <summary>
        /// Writes rows 0 to Masternum plus one extra row to the selected channel, one spt command
        /// at a time, waiting for each acknowledgement. spts,&lt;channel&gt; follows only when
        /// every row succeeded.
        /// </summary>
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
            string strSend = "";
            Boolean error = false;
            if (Device.IsOpen() == 1)
            {
                this.readCh();
                for (int i = 0; i <= Masternum + 1; i++)
                {
                    Mouse.OverrideCursor = Cursors.Wait;
                    if (i < Masternum)
                    {
                        // Fields are channel, row, coefficient with six decimals, then ArraySoll
                        // and ArrayIst with five, commas turned into dots so the device always
                        // gets dot decimals.
                        strSend = "spt" + "," + _ch.ToString() + "," + Convert.ToString(i) + "," + String.Format("{0:F6}", ArrayCoeff[i]).Replace(",", ".") + "," + String.Format("{0:F5}", ArraySoll[i]).Replace(",", ".") + "," + String.Format("{0:F5}", ArrayIst[i]).Replace(",", ".");
                    }
                    else if (i == Masternum)
                    {
                        // The last real row always goes with coefficient 1.
                        strSend = "spt" + "," + _ch.ToString() + "," + Convert.ToString(i) + "," + "1.000000" + "," + String.Format("{0:F5}", ArraySoll[i]).Replace(",", ".") + "," + String.Format("{0:F5}", ArrayIst[i]).Replace(",", ".");
                    }
                    else
                    {
                        // The extra row carries 1000 and 0, the pair the read-back skips.
                        strSend = "spt" + "," + _ch.ToString() + "," + Convert.ToString(i) + "," + "1.000000" + "," + "1000.000000" + "," + "0.000000";
                    }

                    Device.AdjTable.Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Gesendet;
                    Device.SetCommand(strSend);
                    wdt = 0;
                    // The wait ends on OK, on Fehler, or after 10 WdtTimer ticks of 100 ms.
                    // DoEvents keeps the dispatcher running, and without it the timer could never
                    // tick.
                    WdtTimer.Start();
                    while (Device.AdjTable.Refresh != Dev_Com_PU4x._RALVIDORConnect_State.OK && Device.AdjTable.Refresh != Dev_Com_PU4x._RALVIDORConnect_State.Fehler && wdt < 10)
                    {
                        DoEvents.Do();
                    }
                    WdtTimer.Stop();
                    if (Device.AdjTable.Refresh == Dev_Com_PU4x._RALVIDORConnect_State.Fehler || wdt >= 10)
                    {
                        error = true;
                        // Sets i so the loop's increment passes its bound and no later rows are
                        // sent.
                        i = Masternum + 1;
                        MessageBox.Show(Language.msgBErrorTransfer[LanguageFlag]);
                    }

                }

                if (!error)
                {
                    Device.SetCommand("spts" + "," + _ch.ToString());
                }
                Mouse.OverrideCursor = null;






            }

            else
            {
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
            }

        }

        /// <summary>
        /// Row shown in lvAdjTable; all columns except Nr hold preformatted text.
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
        /// Runs the dispatcher work queued so far, so UI, timers and device state can advance
        /// inside the blocking wait in btnSend_Click.
        /// </summary>
        static public class DoEvents
        {
            public static void Do()
            {
                // ExitFrame is queued at Background priority and clears Continue, which makes
                // PushFrame return once it has run.
                var frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
                Dispatcher.PushFrame(frame);
            }

            public static object ExitFrame(object f)
            {
                ((DispatcherFrame)f).Continue = false;

                return null;
            }
        }

        /// <summary>
        /// Advances the watchdog count read by btnSend_Click.
        /// </summary>
        void WdtTimer_Tick(object sender, EventArgs e)
        {
            wdt = wdt + 1;
        }

        /// <summary>
        /// Changing the channel clears the list and shows that channel's state, but the arrays and
        /// Masternum are kept as they are.
        /// </summary>
        private void cbChannelAdj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            lvAdjTable.Items.Clear();
            ReadCorrStatus();
        }

        
    }
}
