/*
 * Main window for a measuring device on a serial port. The constructor restores settings from
 * run.ini, finds and opens the port through Dev_Com_IKFD (MFP2) and, once connected, starts a 100
 * ms timer. Each tick the timer parses the readings shown in the X1 labels and moves a gauge
 * needle, the max/min marks and a linear bar. Handlers send text commands through MFP2.SetCommand
 * and share the Max/Min sentinels, the display offset and the probe-constant list TK_Liste, which
 * mirrors run.ini. Spreadsheet export through ExcelTransfer relies on ReadPar having set idx,
 * Transfer and HeaderCheckBox before any row is written.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Microsoft.Win32;
using System.Threading;
using System.Text.RegularExpressions;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Reflection;
using System.Globalization;
using System.IO;
using WpfApplication1.Security;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für IKF_D.xaml
    /// </summary>
    public partial class IKF_D : Window
    {
            
        /// <summary>
        /// Window-open flags; the constructor sets WF.Temperatur to false.
        /// </summary>
        public struct Windowflag
        {
            public bool Temperatur;
        }
        public Temperatur TempMan;
        public TrendX1 Trend;
        public PasswordBox Password;
        public Keyboard Key;
        public Messart Mess;
        public Stuetzpunktkorrektur_IKF_D Adj;
        public SinCos_PUx Lissajous;
        private Error _error;
        private Dev_Com_IKFD MFP2;
        /// <summary>
        /// Resolution labels indexed by decimal places: DefaultRes[n] shows n digits after the
        /// separator, so Res 4 displays "0,0000". The resolution buttons find the current step by
        /// comparing lbResX1's text with these strings, so the label must always hold one of them,
        /// or the buttons change nothing.
        /// </summary>
        public string[] DefaultRes = new string[] { "0", "0,0", "0,00", "0,000", "0,0000", "0,00000", "0,000000" };
        private ExcelTransfer SendData;
        public bool ExcelOpen = false;
        public int actRow = 2;
        public int actCol = 1;
        /// <summary>
        /// basVal and Length scale the linear bar: the reading is taken modulo basVal and mapped
        /// onto 0..Length pixels, so each basVal of travel fills the bar once and then it starts
        /// over.
        /// </summary>
        public double basVal = 0.5;
        public double Length = 325;
        private double winkel = 0;
        private double winkel_max = 0;
        private double winkel_min = 0;
        /// <summary>
        /// Index of the last configured export column, -1 when none. ReadPar sets it, and
        /// cvValX1_MouseDown and rbtnExcelMod_Click size their arrays from it.
        /// </summary>
        public int idx = -1;
        /// <summary>
        /// HeaderCheckBox holds the column titles packed in checked order. Transfer marks by fixed
        /// position which columns are checked: 0 Nr, 1 Time, 2 X1, 3 Min, 4 Max, 5 keyboard/digital
        /// field.
        /// </summary>
        public string[] HeaderCheckBox = new string[16];
        public bool[] Transfer = new bool[16];
        /// <summary>
        /// When true, F9 in window_KeyDown writes an export row; ReadPar sets it only for trigger
        /// index 1.
        /// </summary>
        public bool KeyEvent = false;
        private DispatcherTimer ExcelTimer = new DispatcherTimer();
        public int apt = 0;
        public DTM DTMConfig;
        /// <summary>
        /// curVal is the last raw reading and actLength the bar width derived from it in the timer
        /// tick.
        /// </summary>
        public double curVal = 0;
        public double actLength = 0;
        /// <summary>
        /// run.ini holds the persisted settings: START (language, window mode, COM port, start-menu
        /// flag), CHX1 (channel name, enable, resolution), CHA (resolution of channel 4),
        /// MEASUREMENT (mode) and PCONST (probe-constant entries).
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");
        /// <summary>
        /// Subtracted from the gauge reading and added to the tick labels. btnStartIC/OC set it
        /// from the displayed value; zeroing, clearing and choosing "Normalmessung" reset it to 0.
        /// </summary>
        public double offset = 0;
        private framePUx Language;
        private DispatcherTimer dispatcherTimer;
        public int LanguageFlag = 0;
        /// <summary>
        /// Probe-constant list. Entry 0 is the fixed default (value "0", not changeable); entries
        /// 1..10 mirror TK00..TK09 in PCONST. After ManuelLvListTK exactly one entry has Aktiv set.
        /// </summary>
        List<TK_Klasse> TK_Liste = new List<TK_Klasse>();
        public Windowflag WF;
        /// <summary>
        /// Editor state of the probe-value list: normal, or insert/edit while the overlay
        /// gbPVoverlay is shown. No handler in this class assigns delete.
        /// </summary>
        enum _PVmodus
        { 
            normal,
            insert,
            edit,
            delete
        }

        private _PVmodus ProbeValueStat = _PVmodus.normal;
        /// <summary>
        /// Follows the list view's SelectedIndex (-1 when nothing is selected); apply, edit and
        /// delete act on this entry.
        /// </summary>
        private int ProbeValueSelIndex = 0;

        /// <summary>
        /// Rebuilds TK_Liste from run.ini: the fixed default first, then up to ten PCONST slots.
        /// Returns true only when all ten slots were present.
        /// </summary>
        private Boolean TK_Ten_Read()
        {
            TK_Liste.Clear();
            // The default entry is active and not changeable, so edit and delete stay hidden for
            // it and btnAdjDelete never removes it.
            TK_Liste.Add(new TK_Klasse() { Bezeichnung = "OHNE", Value = "0", Aktiv=true, Changeable = false }); // Default

            for (int i = 0; i < 10; i++)
            {
                // "-1" is the marker for a missing key; slot names run TK00..TK09.
                string ltkn = RunIni.ReadDefault(string.Format("TK0{0}_NAME", i), "PCONST", "-1");
                string ltkv = RunIni.ReadDefault(string.Format("TK0{0}_VALUE", i), "PCONST", "-1");
                // A slot counts as present when either its name or its value exists. The first
                // slot with both missing ends reading with false, so a gap hides every later slot.
                // Example: TK00 and TK01 set, TK02 missing gives three list entries and returns
                // false.
                if ((ltkn != "-1") || (ltkv != "-1"))
                {
                    TK_Liste.Add(new TK_Klasse() { Bezeichnung = ltkn, Value = ltkv, Aktiv = false, Changeable = true });
                }
                else
                {
                    return false;
                }
            }
            // The selection goes back to the default entry after a reload.
            ProbeValueSelIndex = 0;
            return true;
        }

        /// <summary>
        /// Writes TK_Liste (except the default entry) back to PCONST and returns how many list
        /// entries it accounted for, or -1 on an exception.
        /// </summary>
        private int TK_RefreshFileEntry()
        {
            int i = 0;
            try
            {
                // Deleting the whole section first removes keys of entries that no longer exist,
                // so a deleted entry doesn't come back on the next TK_Ten_Read.
                RunIni.DeleteSection("PCONST");
                if (TK_Liste.Count > 0)
                {
                    // Starts at 1 to skip the fixed default. List index i goes to slot i-1, so
                    // entries shift down after a deletion: removing entry 2 writes former entry 3
                    // as TK01.
                    for (i = 1; i<TK_Liste.Count; i++)
                    {
                        // Only ten slots exist (TK00..TK09); a longer list stops at i = 11.
                        if (i > 10) break;
                        RunIni.Write(string.Format("TK0{0}_NAME", i-1), TK_Liste[i].Bezeichnung , "PCONST");
                        RunIni.Write(string.Format("TK0{0}_VALUE", i-1), TK_Liste[i].Value, "PCONST");
                    }
                }
                // For lists of up to 11 entries the returned i equals TK_Liste.Count, which
                // callers compare to detect a mismatch. Example: 4 entries write TK00..TK02 and
                // return 4; 12 entries return 11.
                return i;
            }
            catch
            {
                return -1;
            }
        }

        public IKF_D()
        {
            // InitializeComponent must run first, because every later step touches named controls.
            InitializeComponent();

            Language = new framePUx();

            // Binding context is the window itself, so XAML bindings resolve against its public
            // members.
            this.DataContext = this;

            // The probe constants are read before ChangeLanguage, which renames TK_Liste[0] and
            // needs the list to be filled. The list view binds to the same List instance, so later
            // changes show after Items.Refresh.
            TK_Ten_Read();
            lvListTK.ItemsSource = TK_Liste;

            //Sprache einlesen
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                // "Deutsch" selects language index 0 and "Englisch" index 1; a missing or other
                // value also falls back to index 0.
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

            //Startkoordinaten einlesen
            switch (RunIni.Read("SMODE", "START"))
            {
                // SMODE "1" centres the window; "0" or any other value places it at the top-left
                // corner of the work area.
                case "1":
                    this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    break;
                

                case "0":
                default:
                    Left = SystemParameters.WorkArea.Left;
                    Top = SystemParameters.WorkArea.Top;
                    break;
            }


            //Programmname
            this.Title = "RALVIDOR Connect - IKF-USB Interface ";
            // The version label shows the assembly version; a later language switch replaces it
            // through ChangeLanguage and TabRALVIDORConnect_GotFocus.
            lbVersion.Content = "[V " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "]";

            // Channel X1 starts enabled and the keyboard panel disabled; the CHX1/EN check further
            // down may disable X1 again.
            tglbtnX1En.IsChecked = true;
            lbX1Enabled.Content = "Enabled";

            tglbtnKeyEn.IsChecked = false;
            lbX1Enabled1.Content = "Disabled";

            // All settings sub-panels start hidden; the radio-button handlers show one at a time.
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpDefinitionKey.Visibility = Visibility.Hidden;
            cvMotionmanager.Visibility = Visibility.Hidden;

            // Overflow labels start enabled; the connected branch hides them.
            lbMinusOverflow.IsEnabled = true;
            lbPlusOverflow.IsEnabled = true;
            lbTolLowerX1.Visibility = Visibility.Visible;
            lbTolUpperX1.Visibility = Visibility.Visible;
            gbPVoverlay.Visibility =  Visibility.Hidden;
            tbPV1X1.Visibility = Visibility.Hidden;

            // Restores the measurement mode by calling the click handler directly, which also
            // rewrites MEASUREMENT/MODE. Mode 0 calls btnSetTKVal1X1_Click too, but MFP2 is still
            // null here, so that call leaves the device alone.
            switch(RunIni.Read("MODE", "MEASUREMENT"))
            {
                case "0":
                    rbtnMessart_NO.IsChecked = true;
                    rbtnMessart_NO_Click(null, null);
                    break;
                case "1":
                    rbtnMessart_IC.IsChecked = true;
                    rbtnMessart_IC_Click(null, null);
                    break;
                case "2":
                    rbtnMessart_OC.IsChecked = true;
                    rbtnMessart_OC_Click(null, null);
                    break;
                default:
                    rbtnMessart_NO.IsChecked = true;
                    rbtnMessart_NO_Click(null, null);
                    break;
            }

            // The language radio buttons are synced with LanguageFlag from the step above.
            switch (LanguageFlag)
            {
                case 0:
                    rbtnDeutsch.IsChecked = true;
                    break;
                case 1:
                    rbtnEnglisch.IsChecked = true;
                    break;
                default:
                    rbtnDeutsch.IsChecked = true;
                    break;
            }

            WF.Temperatur = false;

            gridMain.Visibility = Visibility.Visible;

            // The first render runs before layout, so Ticks.ActualWidth may still be 0; the timer
            // re-renders on every tick with the real size.
            RenderTicks();

            String COMPort = "";

            // Candidate ports are those whose registry entry matches the given USB vendor and
            // product ids; the first match is used unless run.ini names a port.
            List<String> temp = ComPortNames("0483", "5740");
            if (temp.Count > 0)
            {
                COMPort = temp[0];  
            }

            // The device object is created only after the mode switch above, which is why that
            // switch saw MFP2 null. Messwertflag stays false until the connected branch sets it
            // true.
            MFP2 = new Dev_Com_IKFD();
            MFP2.SetDeviceTyp(Dev_Com_IKFD._RALVIDOR_DEVICE_TYP_PUx.TypIKF_D);
            MFP2.PUx_Messwertflag.PUx_Messwertflag = false;
            SendData = new ExcelTransfer();

            // The stored channel name goes to the editor, the label and the device channel.
            NameX1.Text = RunIni.Read("NAME", "CHX1");
            lbNameX1.Content = RunIni.Read("NAME", "CHX1");
            MFP2._Mess_PUx_Kanal[0].Name = NameX1.Text;
            // EN "0" in CHX1 hides the X1 canvas via btnChX1Dis_Click, which also rewrites EN.
            if (RunIni.Read("EN", "CHX1") == "0")
            {
                btnChX1Dis_Click(null, null);
            }

            string lastCOMPUorin = "";
            // A stored COMPORT overrides the registry result and becomes the only candidate.
            lastCOMPUorin = RunIni.Read("COMPORT", "START");
            if(lastCOMPUorin != "")
            {
                COMPort = lastCOMPUorin;
                temp.Clear();
                temp.Add(COMPort);
            }

            lbCOMPort.Content = COMPort;
            MFP2.SetDevPort(COMPort);
            // Appending "test" always makes the list longer than one entry, so the retry loop
            // below runs even with a single real candidate.
            temp.Add("test");

            


            // If the first Open returns 1, each iteration calls Open on the current port and, only
            // when that returns nonzero, switches to candidate i. The loop stops at the first Open
            // returning 0 or at a null candidate, a registry instance without PortName. A port set
            // in iteration i is tried by the Open of iteration i+1.
            if (MFP2.Open() == 1)
            {
                if (temp.Count > 1)
                {
                    for (int i = 0; i < temp.Count; i++)
                    {
                        if (MFP2.Open() != 0)
                        {
                            if (temp[i] != null)
                            {
                                COMPort = temp[i];
                                lbCOMPort.Content = COMPort;
                                MFP2.SetDevPort(COMPort);
                            }
                            else
                            {
                                break;
                            }
                        }
                        else
                        {                           
                            break;
                        }
                    }
                }
            }
                        
            
            // Passes the X1 labels to MFP2 by reference; the tick handler parses lbMeas, lbMaxX1
            // and lbMinX1 back as numbers.
            MFP2.SetChannelX1(ref lbMeas, ref lbMaxX1,  ref lbMinX1,  ref lbMinX1, ref lbMaxX1);
            MFP2.SetDebugTB(ref tbSend, ref tbReceive);
            
            // The connected branch sets up the status display, resolution, timers and measurement;
            // the else branch only shows the disconnected state.
            if (MFP2.IsOpen() == 1)
            {
                MFP2.SetConStateLabel(ref lbConStateColor, ref lbConState);
                lbConState.Content = "connected";
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                // The gauge and bar update every 100 ms.
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                

                SolidColorBrush DarkGreen = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                lbConStateColor.Background = DarkGreen;
                lbCOMPort.Content = COMPort;
                lbNameDevice.Content = "IKF D";


                ToolTip toolTipWindow = new ToolTip();
                toolTipWindow.Content = ("Not shown");
                lbNameDevice.ToolTip = toolTipWindow;
                lbNameDevice.ToolTipOpening += NameDevice_ToolTipOpening;

                // Sends the "i?" command. Both resolutions default to "4"; the value must be 0..6,
                // because it indexes DefaultRes, and a value outside that range throws in the
                // constructor.
                MFP2.SetCommand("i?");
                MFP2._Mess_PUx_Kanal[0].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX1", "4"));
                MFP2._Mess_PUx_Kanal[4].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHA", "4"));                
                lbResX1.Content = DefaultRes[MFP2._Mess_PUx_Kanal[0].Res];            

                this.tbPeriodeX1.Text = "8";

                // The export handler is attached only here, so without a connection a timer
                // trigger ticks without writing rows.
                ExcelTimer.Tick += new EventHandler(ExcelTimer_Tick);


                // Messwertflag is set only after the labels, resolution and timers are set up.
                MFP2.PUx_Messwertflag.PUx_Messwertflag = true;

                if(null != (Object)dispatcherTimer)
                {
                    dispatcherTimer.Start();
                }


                

                // Ticks are re-rendered now that the connection state is set.
                RenderTicks();

                lbPlusOverflow.Visibility = Visibility.Hidden;
                lbMinusOverflow.Visibility = Visibility.Hidden;
            }
            else
            {
                lbConState.Content = "not connected";
                SolidColorBrush Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                lbConStateColor.Background = Red;
                lbCOMPort.Content = "no COM-Port";
                lbNameDevice.Content = "no Device";
            }

            // Preset with five decimals, e.g. 2.5 gives "2.50000" with the current culture's
            // separator. Both branches reach this line.
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2._Mess_PUx_Kanal[0].Preset);

            // licence runs last, so its enable/disable decisions override the defaults set above.
            ResizeWindow();
            licence();

        }

        /// <summary>
        /// Turns licence characters from config.bin into IsEnabled states. Strings 0..7 come from
        /// section BEN; the first seven are evaluated character by character into 36 slots, and
        /// selected slots drive tabs and radio buttons. Without config.bin the settings tab is
        /// disabled.
        /// </summary>
        public void licence()
        {
            if (File.Exists("config.bin"))
            {
                IniFile iniConfigs = new IniFile("config.bin");
                string[] Licence= new string[8];
                // Keys "0".."7" are read, but only strings 0..6 are evaluated below.
                for (int i = 0; i < 8; i++)
                {
                    Licence[i] = iniConfigs.Read(Convert.ToString(i), "BEN");
                }
                     
                    // One slot per licence character, 36 in total: the seven strings give
                    // 8+7+7+4+4+3+3 characters in order. The loop overwrites every initial value,
                    // and only slots 0, 4 and 6..14 are applied to controls.
                    object[] art = new object[]{
                        this.TabPU36SettingsGeneral.IsEnabled, //0
                        null,
                        null,
                        null,
                        this.rbtnExcelMFP.IsEnabled, //4

                        null,
                        this.rbtnService.IsEnabled,
                        this.rbtnFactory.IsEnabled,
                        this.TabPU36SettingsX1.IsEnabled, 
                        this.rbtnDefinitionMFP.IsEnabled, //9
                        
                        this.rbtnResolutionMFP.IsEnabled,
                        this.rbtnGridMFP.IsEnabled, 
                        this.rbtnProbeValue1MFP.IsEnabled, 
                        this.rbtnProbeValue2MFP.IsEnabled, 
                        this.rbtnAdjustmentMFP.IsEnabled, //14
                        //15
                        null,
                        null,
                        null,
                        null,
                        null,
                        //20
                        null,
                        null,
                        null,
                        null,
                        null,
                        //25
                        null,
                        null,
                        null,
                        null,
                        null,
                        //30
                        null,
                        null,
                        null,
                        null,
                        null,
                        //35
                        null
                    };

                    int index = 0;
                    // count runs across all strings, so string 1 starts at slot 8 and string 3 at
                    // slot 22.
                    int count = 0;
                    for (int i = 0; i < 7; i++)
                    {
                        char[] licences = Licence[i].ToCharArray();
                        // Characters per string: string 0 has 8, strings 1-2 have 7, 3-4 have 4,
                        // 5-6 have 3. Each string must be at least that long, or indexing throws
                        // out of licence. Example: string 0 = "10000000" enables
                        // TabPU36SettingsGeneral (slot 0) and disables rbtnExcelMFP (4),
                        // rbtnService (6) and rbtnFactory (7).
                        switch (i)
                        {
                            case 0:
                                index = 8;
                                break;
                            case 1:
                            case 2:
                                index = 7;
                                break;
                            case 3:
                            case 4:
                                index = 4;
                                break;
                            case 5:
                            case 6:
                                index = 3;
                                break;
                            default:
                                break;
                        }
                        for (int j = 0; j < index; j++)
                        {
                            // Only the character '1' enables; any other character disables.
                            if(licences[j] == '1')
                            {
                                art[count] = true;
                            }
                            else
                            {
                                art[count] = false;
                            }
                            count++;
                        }
                    }

                    // Unboxing is valid because the loop has stored a bool in every slot up to 35.
                    this.TabPU36SettingsGeneral.IsEnabled = (bool)art[0];
                    this.rbtnExcelMFP.IsEnabled = (bool)art[4];
                    this.rbtnService.IsEnabled = (bool)art[6];
                    this.rbtnFactory.IsEnabled = (bool)art[7];
                    this.TabPU36SettingsX1.IsEnabled = (bool)art[8];
                    this.rbtnDefinitionMFP.IsEnabled = (bool)art[9];
                    this.rbtnResolutionMFP.IsEnabled = (bool)art[10];
                    this.rbtnGridMFP.IsEnabled = (bool)art[11];
                    this.rbtnProbeValue1MFP.IsEnabled = (bool)art[12];
                    this.rbtnProbeValue2MFP.IsEnabled = (bool)art[13];
                    this.rbtnAdjustmentMFP.IsEnabled = (bool)art[14];

                    return;
            }


            // Without config.bin the message is shown and the whole settings tab is disabled.
            System.Windows.MessageBox.Show(Language.msgBLicence[LanguageFlag]);
            TabPU36Settings.IsEnabled = false;
            return;

        }

        /// <summary>
        /// Copies the localized strings at index IDXLanguage (0 German, 1 English) from the
        /// framePUx arrays onto the controls. It only assigns text, so it can run again on every
        /// language switch.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            tbTabMessen.Text = Language.tbTabMessen[IDXLanguage];
            btnSelect.Content = Language.btnSelect[IDXLanguage];
            tbTabSettings.Text = Language.tbTabSettings[IDXLanguage];
            TabPU36SettingsGeneral.Header = Language.TabPU36SettingsGeneral[IDXLanguage];
            tbDigitMess.Text = Language.tbDigitMess[IDXLanguage];
            lbTypDigit.Content = Language.lbTypDigit[IDXLanguage];
            btnDigVal.Content = Language.btnDigVal[IDXLanguage];

            rbtnExcelMFP.Content = Language.rbtnExcelMFP[IDXLanguage];
            tbHinweisExcel.Text = Language.tbHinweisExcel[IDXLanguage];
            rbtnExcelMod.Content = Language.rbtnExcelMod[IDXLanguage];
            rbtnExcelMan.Content = Language.rbtnExcelMan[IDXLanguage];
            tbTrigger.Text = Language.tbTrigger[IDXLanguage];
            lbTyp1.Content = Language.lbTyp1[IDXLanguage];
            lbTimeStep.Content = Language.lbTimeStep[IDXLanguage];
            tbZeilenadresse.Text = Language.tbZeilenadresse[IDXLanguage];
            lbSpalte.Content = Language.lbSpalte[IDXLanguage];
            lbZeile.Content = Language.lbZeile[IDXLanguage];
            tbHinweisExport.Text = Language.tbHinweisExport[IDXLanguage];
            gbExport.Header = Language.gbExport[IDXLanguage];
            cBX1.Content = Language.cBX1[IDXLanguage];
            cBX1_Min.Content = Language.cBX1_Min[IDXLanguage];
            cBX1_Max.Content = Language.cBX1_Max[IDXLanguage];
            lbMeasData.Content = Language.lbMeasData[IDXLanguage];
            cBNr.Content = Language.cBNr[IDXLanguage];
            cBTime.Content = Language.cBTime[IDXLanguage];
            lbDigitExport.Content = Language.lbDigitExport[IDXLanguage];
            cBDigital.Content = Language.cBDigital[IDXLanguage];

            tbServiceMode.Text = Language.tbServiceMode[IDXLanguage];            
            lbPasswort.Content = Language.lbPasswort[IDXLanguage];            
            btnConPC.Content = Language.btnConPC[IDXLanguage];
            tbServiceMode1.Text = Language.tbServiceMode1[IDXLanguage];
            lbInterpolationX1.Content = Language.lbInterpolationX1[IDXLanguage];
            btnDebug.Content = Language.btnDebug[IDXLanguage];
            btnLissayou.Content = Language.btnLissayou[IDXLanguage];
            tbFactory.Text = Language.tbFactory[IDXLanguage];
            lbPassFactory.Content = Language.lbPassFactory[IDXLanguage];            
            btnConFactory.Content = Language.btnConFactory[IDXLanguage];
            tbStartmenu.Text = Language.tbStartmenu[IDXLanguage];
            btnShowStartMenu.Content = Language.btnShowStartMenu[IDXLanguage];
            lbNameX1TB.Content = Language.lbNameX1TB[IDXLanguage];
            lbPresetX1.Content = Language.lbPresetX1[IDXLanguage];
            tbBerechnungX1.Text = Language.tbBerechnungX1[IDXLanguage];
            lbCoeffX1.Content = Language.lbCoeffX1[IDXLanguage];
            tbBordersX1.Text = Language.tbBordersX1[IDXLanguage];
            lbLowerBorderX1.Content = Language.lbLowerBorderX1[IDXLanguage];
            lbUpperBorderX1.Content = Language.lbUpperBorderX1[IDXLanguage];
            tbDefGridX1.Text = Language.tbDefGridX1[IDXLanguage];
            lbGridX1.Content = Language.lbGridX1[IDXLanguage];
            tbRefPointX1.Text = Language.tbRefPointX1[IDXLanguage];
            lbRefPntX1.Content = Language.lbRefPntX1[IDXLanguage];

            rbtnMessart_NO.Content = Language.rbtnMessart_NO[IDXLanguage];
            rbtnMessart_IC.Content = Language.rbtnMessart_IC[IDXLanguage];
            rbtnMessart_OC.Content = Language.rbtnMessart_OC[IDXLanguage];

            lbAussenmessung_Copy.Content = Language.lbAussenmessung_Copy[IDXLanguage];

            lbInnenmessung.Content = Language.lbInnenmessung[IDXLanguage];

            gbProbevalue.Header = Language.lbProbeValueX1[IDXLanguage];
            lbAussenmessung.Content = Language.lbAussenmessung[IDXLanguage];
            lbProbeValue2X1.Content = Language.lbProbeValue2X1[IDXLanguage];
            tbAdjustmentX1.Text = Language.tbAdjustmentX1[IDXLanguage];
            lbPasswortAdj.Content = Language.lbPasswortAdj[IDXLanguage];
            btnOpenAdjX1.Content = Language.btnOpenAdjX1[IDXLanguage];

            lbDeviceInformation.Content = Language.lbDeviceInformation[IDXLanguage];
            lbDeviceName.Content = Language.lbDeviceName[IDXLanguage];
            lbSerialnumber.Content = Language.lbSerialnumber[IDXLanguage];
            lbFirmwareVersion.Content = Language.lbFirmwareVersion[IDXLanguage];
            lbPrograminformation.Content = Language.lbPrograminformation[IDXLanguage];
            lbVersion.Content = Language.lbVersion[IDXLanguage];
            tbRights.Text = Language.tbRights[IDXLanguage];
            tbImpressum.Text = Language.tbImpressum[IDXLanguage];

            cbiExtTrigger.Content = Language.cbiExtTrigger[IDXLanguage];
            cbiMan.Content = Language.cbiMan[IDXLanguage];
            cbiKeyboard.Content = Language.cbiKeyboard[IDXLanguage];
            cbiTimer.Content = Language.cbiTimer[IDXLanguage];

            lbMeas.ToolTip = Language.ttlbMeas[IDXLanguage];
            btnSetZeroX1.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage];
            btnSetRefX1.ToolTip = Language.ttbtnSetRefX1[IDXLanguage];
            btnClrX1.ToolTip = Language.ttbtnClrX1[IDXLanguage];
            btnPreShortX1.ToolTip = Language.ttbtnPreShortX1[IDXLanguage];
            btnChX1Dis.ToolTip = Language.ttbtnChX1Dis[IDXLanguage];
            btnSelect.ToolTip = Language.ttbtnSelect[IDXLanguage];
            lbConStateColor.ToolTip = Language.ttlbConStateColor[IDXLanguage];
            rbtnExcelMod.ToolTip = Language.ttrbtnExcelMod[IDXLanguage];
            rbtnExcelMan.ToolTip = Language.ttrbtnExcelMan[IDXLanguage];

            rbtnService.Content = Language.rbtnService[IDXLanguage];
            rbtnFactory.Content = Language.rbtnFactory[IDXLanguage];

            rbtnDefinitionMFP.Content = Language.rbtnDefinitionMFP[IDXLanguage]; 
            rbtnResolutionMFP.Content = Language.rbtnResolutionMFP[IDXLanguage]; 
            rbtnGridMFP.Content = Language.rbtnGridMFP[IDXLanguage]; 
            rbtnProbeValue1MFP.Content = Language.rbtnProbeValue1MFP[IDXLanguage]; 
            rbtnProbeValue2MFP.Content = Language.rbtnProbeValue2MFP[IDXLanguage]; 
            rbtnAdjustmentMFP.Content = Language.rbtnAdjustmentMFP[IDXLanguage];

            rbtnMX1.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMX1.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMX1.Content = Language.rbtnUMX1[IDXLanguage];

            rbtnINCHX1.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILX1.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeX1.Content = Language.rbtnGaugeX1[IDXLanguage];

            NameKeyboard.Text = Language.NameKeyboard[IDXLanguage];
            lbNameDevice1.Content = Language.NameKeyboard[IDXLanguage];
            TabPU36SettingsKeyboard.Header = Language.NameKeyboard[IDXLanguage];

            rbtnDefinitionKey.Content = Language.rbtnDefinitionMFP[IDXLanguage];
            lbNameX1TB1.Content = Language.lbNameX1TB[IDXLanguage];

            // Renames the fixed default probe entry. TK_Liste is a plain List that raises no
            // change notifications, so the list view needs Items.Refresh to show the new name.
            TK_Liste[0].Bezeichnung = Language.TKlistID0[IDXLanguage];
            lvListTK.Items.Refresh();

            btnAdjOk.Content = Language.btnAdjOk[IDXLanguage];
            // The insert button text depends on the editor state; in edit state the text stays as
            // it is.
            switch (ProbeValueStat)
            {
                case _PVmodus.normal:
                    btnAdjInsert.Content = Language.btnAdjInsert[IDXLanguage];
                    break;
                case _PVmodus.insert:
                    btnAdjInsert.Content = Language.btnAdjInsert_V1[IDXLanguage];
                    break;
            }
            btnAdjEdit.Content = Language.btnAdjEdit[IDXLanguage];
            btnAdjDelete.Content = Language.btnAdjDelete[IDXLanguage];
        }

        /// <summary>
        /// Replaces the placeholder tooltip with the current firmware version each time it is about
        /// to open, so it reflects the latest PUx_DeviceInformation.
        /// </summary>
        void NameDevice_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            this.lbNameDevice.ToolTip = String.Format("FW\t: {0}", this.MFP2.PUx_DeviceInformation.FWversion);
        }

        /// <summary>
        /// Collects the PortName values of all device instances whose id starts with the given
        /// vendor and product ids.
        /// </summary>
        private List<String> ComPortNames(String VID, String PID)
        {
            // Case-insensitive and anchored at the start; the unescaped '.' matches any single
            // separator between the vendor and product parts.
            var reg = new Regex(string.Format("^VID_{0}.PID_{1}", VID, PID), RegexOptions.IgnoreCase);
            List<string> temp = new System.Collections.Generic.List<string>();
            var rk1 = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            // Walks Enum three levels deep: enumerator, device id (filtered by the regex),
            // instance. Each instance's Device Parameters/PortName is added and may be null when
            // the value is absent. Order follows the registry's subkey order, and the constructor
            // uses the first entry.
            foreach (String s3 in rk1.GetSubKeyNames())
            {
                RegistryKey rk2 = rk1.OpenSubKey(s3);
                foreach (String s in rk2.GetSubKeyNames())
                {
                    if (reg.Match(s).Success)
                    {
                        RegistryKey rk3 = rk2.OpenSubKey(s);
                        foreach (String s2 in rk3.GetSubKeyNames())
                        {

                            RegistryKey rk4 = rk3.OpenSubKey(s2).OpenSubKey("Device Parameters");
                            temp.Add((String)rk4.GetValue("PortName"));
                        }
                    }
                }
            }
            return temp;
        }

        /// <summary>
        /// Timer tick: redraws the scale, then moves the gauge needle and max/min marks from the
        /// label values and sizes the linear bar from the raw reading. Errors in either block are
        /// swallowed, so one bad reading leaves the previous display.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {

            // Ticks are drawn first, using the scale factor left by the previous tick's
            // auto-ranging.
            RenderTicks();

            double val = 0;
            double valmax = 0;
            double valmin = 0;


            if(MFP2._Mess_PUx_Kanal[0].Messwert != null)
            {
                try
                {                    
                    // These status texts in lbMeas mean there is no valid number; the needle then
                    // goes to val = 0, the centre.
                    if (Convert.ToString(lbMeas.Content) != "no Device" && Convert.ToString(lbMeas.Content) != "Error" && Convert.ToString(lbMeas.Content) != "error" && Convert.ToString(lbMeas.Content) != "Out of Range" && Convert.ToString(lbMeas.Content) != "Missing Probe")
                    {
                        // Max and Min are shifted by offset but not multiplied by Coeff, unlike
                        // the current reading.
                        valmax = Convert.ToDouble(lbMaxX1.Content) - (double)offset;
                        valmin = Convert.ToDouble(lbMinX1.Content) - (double)offset;
                        val = Convert.ToDouble(lbMeas.Content);
                        // Example: display 0,0123 with Coeff 1 and offset 0 gives val 0.0123.
                        val = MFP2._Mess_PUx_Kanal[0].Coeff * val;
                        val = val - (double)offset;
                    }
                    else
                    {
                        val = 0;
                    }

                    // Angle = 62/60 × (val × factor + 30) − 31, so val 0 sits at 0°. Example: val
                    // 0.005 at factor 1000 gives 62/60 × 35 − 31 ≈ 5.17°.
                    winkel = ((mOverallAngle / (mMax - mMin)) * ((val * scale_view_faktor) + 30)) - (mOverallAngle / 2);
                    // Auto-range down: while the needle would pass ±31.2° the factor shrinks
                    // tenfold. Example: val 0.05 at 1000 gives about 51.7°, and at 100 about
                    // 5.17°.
                    while ((Math.Abs(winkel) > 31.2f) && (scale_view_faktor > 1))
                    {
                        scale_view_faktor = scale_view_faktor / 10;
                        winkel = ((mOverallAngle / (mMax - mMin)) * ((val * scale_view_faktor) + 30)) - (mOverallAngle / 2); ;
                    }
                    // Auto-range up: while the needle would stay within ±3.12° the factor grows
                    // tenfold, up to 1000. Example: val 0.0001 at 1000 gives about 0.10°, and the
                    // loop stops at 1000.
                    while ((Math.Abs(winkel) < 3.12f) && (scale_view_faktor != 1000))
                    {
                        scale_view_faktor = scale_view_faktor * 10;
                        winkel = ((mOverallAngle / (mMax - mMin)) * ((val * scale_view_faktor) + 30)) - (mOverallAngle / 2); ;
                    }

                    // The needle is clamped to ±31.2°, just inside the ±31° scale ends.
                    if(winkel > 31.2f)
                    {
                        winkel = 31.2f;
                    }
                    if(winkel < -31.2f)
                    {
                        winkel = -31.2f;
                    }

                    RotateTransform rotateTransform = new RotateTransform(winkel);
                    cvZeiger.RenderTransform = rotateTransform;

                    // The max/min marks use the same mapping and factor but are clamped to ±32°.
                    winkel_max = ((mOverallAngle / (mMax - mMin)) * ((valmax * scale_view_faktor) + 30)) - (mOverallAngle / 2);
                    if (winkel_max > 32)
                    {
                        winkel_max = 32;
                    }
                    else if (winkel_max < -32)
                    {
                        winkel_max = -32;
                    }

                    winkel_min = ((mOverallAngle / (mMax - mMin)) * ((valmin * scale_view_faktor) + 30)) - (mOverallAngle / 2);
                    if (winkel_min > 32)
                    {
                        winkel_min = 32;
                    }
                    else if (winkel_min < -32)
                    {
                        winkel_min = -32;
                    }

                    RotateTransform rotateTransformMax = new RotateTransform(winkel_max);
                    cvZeiger_Max.RenderTransform = rotateTransformMax;

                    RotateTransform rotateTransformMin = new RotateTransform(winkel_min);
                    cvZeiger_Min.RenderTransform = rotateTransformMin;
                }
                catch
                {
                }
            }

            // Linear bar: positive readings grow rectright from the left edge, negative ones grow
            // rectleft toward the right edge.
            if (MFP2._Mess_PUx_Kanal[0].Messwert != null)
            {
                try
                {
                    // The bar is updated only when MFP2.Open() returns 0, and it uses the raw
                    // Messwert, not the label.
                    if (( null != MFP2) && (MFP2.Open() == 0))
                    {
                        curVal = Convert.ToDouble(MFP2._Mess_PUx_Kanal[0].Messwert);

                        if (curVal > 0)
                        {
                            // Keeps only the part above whole multiples of basVal. Example: 1.2
                            // with basVal 0.5 gives TestCond 2, remainder 0.2 and width 0.2 × 325
                            // / 0.5 = 130; 0.3 gives width 195.
                            double TestCond = Math.Floor(curVal / basVal);

                            if (TestCond > 0)
                            {
                                double Sum = curVal - (basVal * TestCond);
                                actLength = (Sum * Length) / basVal;
                            }
                            else
                            {
                                actLength = (curVal * Length) / basVal;
                            }


                            rectleft.Width = 0;
                            rectright.Width = actLength;

                        }
                        else if (curVal < 0)
                        {
                            // Negative values use the magnitude, e.g. -0.3 gives width 195.
                            double curVal1 = curVal * -1;
                            double TestCond = Math.Floor(curVal1 / basVal);

                            if (TestCond > 0)
                            {
                                double Sum = curVal1 - (basVal * TestCond);
                                actLength = (Sum * Length) / basVal;
                            }
                            else
                            {
                                actLength = (curVal1 * Length) / basVal;
                            }

                            rectright.Width = 0;
                            rectleft.Width = actLength;
                            // The margin moves the left bar so its right end stays at Length:
                            // width 195 gives left margin 325 − 195 = 130.
                            rectleft.Margin = new Thickness((-1) * (actLength - Length), 0, 0, 0);


                        }

                    }
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// Gauge scale: readings are multiplied by this before they are mapped to ticks, so one
        /// tick step equals 1/scale_view_faktor units. The values in use are 1, 10, 100 and 1000.
        /// </summary>
        private int scale_view_faktor = 1000;
        /// <summary>
        /// Total sweep of the gauge in degrees, centred on 0 (−31° to +31°).
        /// </summary>
        private double mOverallAngle = 62;

        /// <summary>
        /// Tick positions run 0..60; tick 30 is the centre and stands for the offset value.
        /// </summary>
        private double mMax = 60;
        private double mMin = 0; 


        /// <summary>
        /// Tick lines all start at y 40; long ticks end at 25, medium at 30 and short at 35. Labels
        /// are anchored at LineYMax − 10.
        /// </summary>
        private double LineYStart = 40;
        private double LineYMax = 25;
        private double LineYMid = 30;
        private double LineYMin = 35;

        /// <summary>
        /// Rebuilds all tick lines and labels from mMin to mMax, one per unit step, rotated about
        /// the centre of Ticks. Labels depend on scale_view_faktor and offset, so this has to run
        /// again whenever either changes.
        /// </summary>
        private void RenderTicks()
        {
            // Rendert Striche.
            if (null == (Object)Ticks)
                return;

            // Clearing first is needed because the scale is rebuilt on every timer tick.
            Ticks.Children.Clear();
            for (double i = mMin; (i <= mMax); i += 1)
            {
                // Tick i sits at 62/60 × i − 31 degrees: i = 0 at −31°, i = 30 at 0°, i = 60 at
                // +31°.
                RotateTransform rotateTransform = new RotateTransform((mOverallAngle / (mMax - mMin) * i) - (mOverallAngle / 2), Ticks.ActualWidth / 2, Ticks.ActualHeight / 2);
                TextBlock txtBlock = new TextBlock();
                // Label = (i − 30) / factor + offset. Example: i = 40, factor 1000, offset 0 shows
                // 0.01.
                txtBlock.Text = String.Format("{0}", (((i -30)/scale_view_faktor) + (double)this.offset));
                // The label anchor is rotated with the tick and centred using the measured text
                // size.
                Point LablePosition = rotateTransform.Transform(new Point(Ticks.ActualWidth / 2, LineYMax-10));
                Size LableSize = CalculateTextSize(txtBlock.Text, txtBlock.FontSize);
                TranslateTransform tempTrans = new TranslateTransform();
                tempTrans.X = LablePosition.X - (LableSize.Width / 2);
                tempTrans.Y = LablePosition.Y - (LableSize.Height / 2);
                txtBlock.RenderTransform = tempTrans;
                txtBlock.Foreground = Brushes.White;
                txtBlock.FontWeight = this.FontWeight;


                Line line = new Line();
                // Thick labelled ticks at 0, 20 and 40 (the 60 − i > 10 test excludes 50) plus the
                // end tick 60; 10, 30 and 50 get thin long labelled ticks; other multiples of 5
                // get medium labelled ticks; all others are short without a label.
                if ((i % 20 == 0 && mMax-i>10) || i == mMax)
                {
                    //Jede 2te zehn, eine nicht bei den beiden enden

                        line.Y1 = LineYStart;
                        line.Y2 = LineYMax;
                        line.StrokeThickness = 3;
                        Ticks.Children.Add(txtBlock);

                }
                else if (i % 10 == 0)
                {
                    //Jede zehnte

                        line.Y1 = LineYStart;
                        line.Y2 = LineYMax;
                        line.StrokeThickness = 1;
                        Ticks.Children.Add(txtBlock);

                }
                else if (i % 5 == 0)
                {
                    //Jede fünfte

                        line.Y1 = LineYStart;
                        line.Y2 = LineYMid;
                        line.StrokeThickness = 1;
                        Ticks.Children.Add(txtBlock);

                }
                else
                {
                    //Rest

                        line.Y1 = LineYStart;
                        line.Y2 = LineYMin;
                        line.StrokeThickness = 1;

                }
                line.Stroke = Brushes.White;
                line.X1 = Ticks.ActualWidth / 2;
                line.X2 = Ticks.ActualWidth / 2;
                
                line.RenderTransform = rotateTransform;
                Ticks.Children.Add(line);
            }
        }
        // Zur berechnung der größe von Anzeige Strings
        private Size CalculateTextSize(string tString, double tFontSize)
        {
            // Measures with the window's own font settings, so the labels can be centred on their
            // anchor points.
            Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
            FormattedText ft = new FormattedText(tString, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, tFontSize, this.Foreground);
            return new Size(ft.Width, ft.Height);
        }

        /// <summary>
        /// Cycles the scale 1 → 10 → 100 → 1000 → 1; any other value resets to 1. The next tick's
        /// auto-ranging may change the factor again.
        /// </summary>
        private void btnScaleUp_Click(object sender, RoutedEventArgs e)
        {
            
            switch (scale_view_faktor)
            {
                case 1:
                    scale_view_faktor = 10;
                    break;
                case 10:
                    scale_view_faktor = 100;
                    break;
                case 100:
                    scale_view_faktor = 1000;
                    break;
                case 1000:
                    scale_view_faktor = 1;
                    break;
                default:
                    scale_view_faktor = 1;
                    break;
            }
            RenderTicks();
        }

        /// <summary>
        /// Cycles the scale the other way, 1000 → 100 → 10 → 1 → 1000; any other value resets to 1.
        /// </summary>
        private void btnScaleDown_Click(object sender, RoutedEventArgs e)
        {
            switch (scale_view_faktor)
            {
                case 1:
                    scale_view_faktor = 1000;

                    break;
                case 10:
                    scale_view_faktor = 1;
                    break;
                case 100:
                    scale_view_faktor = 10;
                    break;
                case 1000:
                    scale_view_faktor = 100;
                    break;
                default:
                    scale_view_faktor = 1;
                    break;
            }
            RenderTicks();
        }

        /// <summary>
        /// Window height is 135 plus the height of each visible channel canvas (X1 and the
        /// keyboard/motion canvas).
        /// </summary>
        private void ResizeWindow()
        {
            double WindowsHight = 135;

            if (cvDigitalControl_X1.Visibility == Visibility.Visible)
            {
                WindowsHight = WindowsHight + cvDigitalControl_X1.Height;
            }

            if (cvMotionmanager.Visibility == Visibility.Visible)
            {
                WindowsHight = WindowsHight + cvMotionmanager.Height;
            }

            this.Height = WindowsHight;
        }

        private void btnSetZero_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Sets the X1 reference to the preset. If the channel reports an error, the user is first
        /// offered the "IPCLE" command; the preset command is sent either way.
        /// </summary>
        private void btnSetRefX1_Click(object sender, RoutedEventArgs e)
        {
            String command = "";

           


            if (MFP2._Mess_PUx_Kanal[0].Error)
            {
                if (System.Windows.MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                
                    MFP2.SetCommand("IPCLE");     
                }
            }

            
            command = Convert.ToString(MFP2._Mess_PUx_Kanal[0].Preset);
            // The device expects a dot separator. Example: Preset 12,5 in a German culture becomes
            // "PRE,12.5".
            command = "PRE," + command.Replace(",",".");
            MFP2.SetCommand(command);

            // ±99999 sentinels make the next reading replace both Max and Min.
            MFP2._Mess_PUx_Kanal[0].Max = -99999;
            MFP2._Mess_PUx_Kanal[0].Min = 99999;
            MFP2._Mess_PUx_Kanal[0].Offset = true;

            this.lbDZ_X1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Zeroes X1: with a channel error and user consent it sends "IPCLE" instead of "ZER",
        /// never both. If the user declines, nothing is sent, but Max/Min and offset are still
        /// reset.
        /// </summary>
        private void btnSetZeroX1_Click(object sender, RoutedEventArgs e)
        {
            if (MFP2._Mess_PUx_Kanal[0].Error)
            {
                if (System.Windows.MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("IPCLE");
                }
            }
            else
            {                
                MFP2.SetCommand("ZER");
            }

            MFP2._Mess_PUx_Kanal[0].Max = -99999;
            MFP2._Mess_PUx_Kanal[0].Min = 99999;
            offset = 0;

            MFP2._Mess_PUx_Kanal[0].Offset = true;

            this.lbDZ_X1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Clears the zero/preset with "DZS", resets Max/Min and offset and hides the lbDZ_X1
        /// marker.
        /// </summary>
        private void btnClrX1_Click(object sender, RoutedEventArgs e)
        {           
            MFP2.SetCommand("DZS");

            MFP2._Mess_PUx_Kanal[0].Max = -99999;
            MFP2._Mess_PUx_Kanal[0].Min = 99999;
            offset = 0;

            MFP2._Mess_PUx_Kanal[0].Offset = false;

            this.lbDZ_X1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Hides the X1 canvas, shrinks the window and stores EN = 0 so the channel stays hidden on
        /// the next start.
        /// </summary>
        private void btnChX1Dis_Click(object sender, RoutedEventArgs e)
        {
            
            cvDigitalControl_X1.Visibility = Visibility.Hidden;
            ResizeWindow();
            
            tglbtnX1En.IsChecked = false;
            lbX1Enabled.Content = "Disabled";
            RunIni.Write("EN", "0", "CHX1");

        }

        /// <summary>
        /// Toggles the X1 canvas and persists EN; unlike btnChX1Dis_Click it doesn't call
        /// ResizeWindow.
        /// </summary>
        private void tglbtnX1En_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnX1En.IsChecked == true)
            {
                cvDigitalControl_X1.Visibility = Visibility.Visible;                
                lbX1Enabled.Content = "Enabled";
                RunIni.Write("EN", "1", "CHX1");
            }
            else
            {
                cvDigitalControl_X1.Visibility = Visibility.Hidden;
                lbX1Enabled.Content = "Disabled";
                RunIni.Write("EN", "0", "CHX1");
            }
        }

        private void rbtnProbeValue1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void rbtnProbeValue2_Click(object sender, RoutedEventArgs e)
        {

        }

        private void TabX1_GotFocus(object sender, RoutedEventArgs e)
        {

        }

        private void rbtnResolutionX1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Opens one on-screen keyboard preloaded with the preset. A new one is created only when
        /// none exists or the previous one has been closed (IsLoaded false), so a second click
        /// doesn't open a duplicate.
        /// </summary>
        private void btnPreShortX1_Click(object sender, RoutedEventArgs e)
        {
            if (Key == null)
            {
                Key = new Keyboard();                
                Key.Wert = (Double)MFP2._Mess_PUx_Kanal[0].Preset;
                Key.Result = false;
                Key.Closed += new EventHandler(frmKeyPreX1_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else
            {
                if (!Key.IsLoaded)
                {
                    Key = new Keyboard();
                    Key.Wert = (Double)MFP2._Mess_PUx_Kanal[0].Preset;
                    Key.Result = false;
                    Key.Closed += new EventHandler(frmKeyPreX1_closing);
                    Key.Topmost = true;
                    Key.Show();
                }  
            }
        }

        private void frmKeyPreX1_closing(object sender, EventArgs e)
        {
            // The preset changes only when the keyboard confirmed; the button text is refreshed in
            // both cases.
            if (Key.Result == true)
            {
                MFP2._Mess_PUx_Kanal[0].Preset = (Double)Key.Wert;
            }

            Key.Closed -= new EventHandler(frmKeyPreX1_closing);
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2._Mess_PUx_Kanal[0].Preset);

        }

        /// <summary>
        /// Lowers the resolution by one decimal place; at 0 it stays at 0. The label string
        /// identifies the current step.
        /// </summary>
        private void btnResMinusX1_Click(object sender, RoutedEventArgs e)
        {
            string act = "";
            act = Convert.ToString(lbResX1.Content);

            if (act == DefaultRes[6])
            {
                lbResX1.Content = DefaultRes[5];
                MFP2._Mess_PUx_Kanal[0].Res = 5;
            }
            else if (act == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[4];
                MFP2._Mess_PUx_Kanal[0].Res = 4;
            }
            else if (act == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[3];
                MFP2._Mess_PUx_Kanal[0].Res = 3;
            }
            else if (act == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[2];
                MFP2._Mess_PUx_Kanal[0].Res = 2;
            }
            else if (act == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[1];
                MFP2._Mess_PUx_Kanal[0].Res = 1;
            }
            else if (act == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[0];
                MFP2._Mess_PUx_Kanal[0].Res = 0;
            }

            // Written even at the end of the range, so run.ini always holds the current step.
            RunIni.Write("RES", Convert.ToString(MFP2._Mess_PUx_Kanal[0].Res),"CHX1");
        }

        /// <summary>
        /// Raises the resolution by one decimal place; at 6 it stays at 6.
        /// </summary>
        private void btnResPlusX1_Click(object sender, RoutedEventArgs e)
        {
            string act = "";
            act = Convert.ToString(lbResX1.Content);

            if (act == DefaultRes[0])
            {
                lbResX1.Content = DefaultRes[1];
                MFP2._Mess_PUx_Kanal[0].Res = 1;
            }
            else if (act == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[2];
                MFP2._Mess_PUx_Kanal[0].Res = 2;
            }
            else if (act == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[3];
                MFP2._Mess_PUx_Kanal[0].Res = 3;
            }
            else if (act == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[4];
                MFP2._Mess_PUx_Kanal[0].Res = 4;
            }
            else if (act == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[5];
                MFP2._Mess_PUx_Kanal[0].Res = 5;
            }
            else if (act == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[6];
                MFP2._Mess_PUx_Kanal[0].Res = 6;
            }

            RunIni.Write("RES", Convert.ToString(MFP2._Mess_PUx_Kanal[0].Res), "CHX1");
        }

        /// <summary>
        /// Writes one export row through SendData. Array sizes come from idx set by ReadPar, so
        /// ReadPar must run first. Only X1 (Transfer 2), Min (3), Max (4) and the target-position
        /// text (5) produce data; checked Nr/Time columns add headers but leave trailing data slots
        /// null with newData false.
        /// </summary>
        private void cvValX1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            string[] Header = new string[idx + 1];

            int a = -1;
            for (int i = 0; i < Transfer.Length; i++)
            {
                if (Transfer[i] == true)
                {
                    a = a + 1;
                    // Header entries are copied in checked order; HeaderCheckBox is already
                    // packed, so index a matches.
                    Header[a] = HeaderCheckBox[a];
                }
            }

            String[] writeData = new String[idx + 1];
            Boolean[] newData = new Boolean[idx + 1];
            int j = -1;

            
            try
            {
                // Each column has its own try, so a failure skips only that column. X1 prefers a
                // new foot-switch value from MFP2.Foot over the displayed reading.
                if (Transfer[2] == true)
                {
                    j = j + 1;
                    if (MFP2.Foot.newVal == true)
                    {
                        // Commas become dots so the spreadsheet receives a culture-neutral number
                        // text.
                        writeData[j] = Convert.ToString(MFP2.Foot.Val).Replace(",", ".");
                        newData[j] = true;
                    }
                    else
                    {
                        writeData[j] = Convert.ToString(lbMeas.Content).Replace(",", ".");
                        newData[j] = true;
                    }
                }
            }
            catch { }

            try
            {
                if (Transfer[3] == true)
                {
                    j = j + 1;
                    writeData[j] = Convert.ToString(lbMinX1.Content).Replace(",", ".");
                    newData[j] = true;
                }
            }
            catch { }

            try
            {
                if (Transfer[4] == true)
                {
                    j = j + 1;
                    writeData[j] = Convert.ToString(lbMaxX1.Content).Replace(",", ".");
                                        
                    newData[j] = true;
                }
            }
            catch { }

            try
            {
                if (Transfer[5] == true)
                {
                    j = j + 1;
                    writeData[j] = Convert.ToString(tbTargetPosition1.Text).Replace(",", ".");                                        
                    newData[j] = true;
                }
            }
            catch { }


            SendData.PU23_WriteDataString(writeData, newData, Header);

        }

        /// <summary>
        /// Opens the service menu. A time-derived code or Check.CheckEntry grants full access
        /// (debug and interpolation-rate setting); the master password grants a reduced menu with
        /// both disabled. Any other input shows an error.
        /// </summary>
        private void btnConPC_Click(object sender, RoutedEventArgs e)
        {
            DateTime now = System.DateTime.Now;
            RALVIDOR_check_entry Check = new RALVIDOR_check_entry();

            // The expected code is built from fields of the current local date and time, including
            // the minute, so it changes every minute.
            if(tbPC.Text == ( Convert.ToString(now.DayOfWeek).Substring(0, 1) + Convert.ToString(now.Day) + Convert.ToString(now.Hour) + Convert.ToString(now.Month) + Convert.ToString(now.Minute) ))
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;

                // Reads the interpolation rate and selects the matching combo item; an unknown or
                // empty answer selects index 7, the same as "2000".
                String ipr = MFP2.GetSettings("IPIPR,?");

                switch(ipr)
                {
                    case "100":
                        cbInterpolationsrateX1.SelectedIndex = 0;
                        break;
                    case "200":
                        cbInterpolationsrateX1.SelectedIndex = 1;
                        break;
                    case "400":
                        cbInterpolationsrateX1.SelectedIndex = 2;
                        break;
                    case "500":
                        cbInterpolationsrateX1.SelectedIndex = 3;
                        break;
                    case "800":
                        cbInterpolationsrateX1.SelectedIndex = 4;
                        break;
                    case "1000":
                        cbInterpolationsrateX1.SelectedIndex = 5;
                        break;
                    case "1600":
                        cbInterpolationsrateX1.SelectedIndex = 6;
                        break;
                    case "2000":
                        cbInterpolationsrateX1.SelectedIndex = 7;
                        break;
                    default:
                        cbInterpolationsrateX1.SelectedIndex = 7;
                        break;
                }
            }
            else if (tbPC.Text == Constants.MasterPassword)
            {
                // Reduced access: the menu opens with debug and rate setting disabled.
                System.Windows.MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);

                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = false;
                btnSetIPRateX1.IsEnabled = false;

            }
            else if (Check.CheckEntry(new String[] { "AST" }, new String[] { "*" }, new String[] { "AZ", "FZ", "BF", "JG", "MD", "AL", "FL", "LM", "JUH", "RM", "SH", "MT1" }))
            {
                // Same full access and rate query as the time-code branch.
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;

                String ipr = MFP2.GetSettings("IPIPR,?");

                switch (ipr)
                {

                    case "100":
                        cbInterpolationsrateX1.SelectedIndex = 0;
                        break;
                    case "200":
                        cbInterpolationsrateX1.SelectedIndex = 1;
                        break;
                    case "400":
                        cbInterpolationsrateX1.SelectedIndex = 2;
                        break;
                    case "500":
                        cbInterpolationsrateX1.SelectedIndex = 3;
                        break;
                    case "800":
                        cbInterpolationsrateX1.SelectedIndex = 4;
                        break;
                    case "1000":
                        cbInterpolationsrateX1.SelectedIndex = 5;
                        break;
                    case "1600":
                        cbInterpolationsrateX1.SelectedIndex = 6;
                        break;
                    case "2000":
                        cbInterpolationsrateX1.SelectedIndex = 7;
                        break;
                    default:
                        cbInterpolationsrateX1.SelectedIndex = 7;
                        break;
                }
            }
            else
            {
                System.Windows.MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
            }
            // Focus goes back to the service radio button after every attempt.
            rbtnService.Focus();
        }

        private void btnDigVal_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Opens a new Lissajous view on each click and hands it the shared device object after it
        /// is shown.
        /// </summary>
        private void btnLissayou_Click(object sender, RoutedEventArgs e)
        {
            Lissajous = new SinCos_PUx();
            Lissajous.Topmost = true;
            Lissajous.Show();
            Lissajous.SetDevice(ref MFP2);
        }

        /// <summary>
        /// The adjustment window opens only with the master password; the password box is cleared
        /// afterwards, and a wrong entry does nothing.
        /// </summary>
        private void btnOpenAdjX1_Click(object sender, RoutedEventArgs e)
        {
            if (tbAdjX1.Text == Constants.MasterPassword)
            {
                Adj = new Stuetzpunktkorrektur_IKF_D();
                Adj.Topmost = true;
                MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
                Adj.SetDevice(ref MFP2);
                Adj.Show();
                tbAdjX1.Text = "";
            }
        }

        /// <summary>
        /// After a confirmed master password, sends the grid period from tbPeriodeX1 as
        /// "GRID,&lt;value&gt;" followed by "DTS".
        /// </summary>
        private void frmPasswordGridX1_closing(object sender, EventArgs e)
        {
            if (Password.Result == true)
            {
                if (Password.Wert == Constants.MasterPassword)
                {
                    string cmd = "";

                    try
                    {
                        // The parse only validates; the command uses the text with commas turned
                        // into dots, e.g. "8,5" gives "GRID,8.5". Invalid text resets the field to
                        // "8" and shows a message.
                        double targetPos = Convert.ToDouble(tbPeriodeX1.Text);
                        cmd = tbPeriodeX1.Text.Replace(",", ".");
                        cmd = String.Format("GRID,{0}", cmd);
                        MFP2.SetCommand(cmd);
                        MFP2.SetCommand("DTS");


                    }
                    catch
                    {
                        this.tbPeriodeX1.Text = "8";
                        System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }

            Password.Closed -= new EventHandler(frmKeyPreX1_closing);
        }

        /// <summary>
        /// Opens one password dialog for the grid setting; a new one is created only when none
        /// exists or the previous one has closed.
        /// </summary>
        private void btnSetGridX1_Click(object sender, RoutedEventArgs e)
        {
            if (Password == null)
            {
                Password = new PasswordBox();

                Password.Result = false;
                Password.Closed += new EventHandler(frmPasswordGridX1_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else
            {
                if (!Password.IsLoaded)
                {
                    Password = new PasswordBox();

                    Password.Result = false;
                    Password.Closed += new EventHandler(frmPasswordGridX1_closing);
                    Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    Password.Topmost = true;
                    Password.Show();
                }
            }
        }

        /// <summary>
        /// The same button applies, confirms an insert, or confirms an edit, depending on
        /// ProbeValueStat.
        /// </summary>
        private void btnSetTKVal1X1_Click(object sender, RoutedEventArgs e)
        {
            switch (ProbeValueStat)
            {
                case _PVmodus.normal:
                    if (MFP2 != null)
                    {
                        // Marks the selected list entry active and loads its value into TKVal; the
                        // following lines then set TKState from the mode radio buttons and replace
                        // TKVal with tbPV1X1's value.
                        ManuelLvListTK(lvListTK, ProbeValueSelIndex);

                        if (rbtnMessart_NO.IsChecked == true)
                        {
                            MFP2._Mess_PUx_Kanal[0].TKState = 0;
                        }
                        if (rbtnMessart_IC.IsChecked == true)
                        {
                            MFP2._Mess_PUx_Kanal[0].TKState = 1;
                        }
                        if (rbtnMessart_OC.IsChecked == true)
                        {
                            MFP2._Mess_PUx_Kanal[0].TKState = 2;
                        }
                        // Parsed with the current culture and without a try, so invalid text
                        // throws out of the handler.
                        MFP2._Mess_PUx_Kanal[0].TKVal = Convert.ToDouble(tbPV1X1.Text);
                        cbCalcX1_SelectionChanged(sender, null);
                    }
                    break;

                case _PVmodus.insert:
                    {
                        gbPVoverlay.Visibility = Visibility.Hidden;
                        btnAdjDelete.Visibility = Visibility.Visible;
                        btnAdjEdit.Visibility = Visibility.Visible;
                        ProbeValueStat = _PVmodus.normal;
                        btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];

                        // The new entry is appended at the end and becomes the selection.
                        TK_Liste.Add(new TK_Klasse() { Bezeichnung = tbPVBezeichnung.Text, Value = tbPVWert.Text, Aktiv = false, Changeable = true });

                        // The file write must account for the whole list; a mismatch such as more
                        // than 11 entries shows an info box.
                        if (TK_RefreshFileEntry() != TK_Liste.Count)
                        {
                            System.Windows.MessageBox.Show("Listentry File != List", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        }

                        lvListTK.Items.Refresh();
                        lvListTK.SelectedIndex = lvListTK.Items.Count - 1;
                    }
                    break;

                case _PVmodus.edit:
                    {
                        gbPVoverlay.Visibility = Visibility.Hidden;
                        btnAdjDelete.Visibility = Visibility.Visible;
                        btnAdjEdit.Visibility = Visibility.Visible;
                        ProbeValueStat = _PVmodus.normal;
                        btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                        // The insert button is hidden once the list holds 11 entries (default plus
                        // ten slots), matching the ten ini slots.
                        if (TK_Liste.Count < 11) { btnAdjInsert.Visibility = Visibility.Visible; }
                        else btnAdjInsert.Visibility = Visibility.Hidden;

                        // The name is written via the view's selection and the value via
                        // ProbeValueSelIndex; lvListTK_SelectionChanged_1 keeps both the same.
                        TK_Liste[lvListTK.SelectedIndex].Bezeichnung = tbPVBezeichnung.Text;
                        TK_Liste[ProbeValueSelIndex].Value = tbPVWert.Text;

                        if (TK_RefreshFileEntry() != TK_Liste.Count)
                        {
                            System.Windows.MessageBox.Show("Listentry File != List", "Info", System.Windows.MessageBoxButton.OK, System.Windows.MessageBoxImage.Information);
                        }

                        lvListTK.Items.Refresh();
                        lvListTK.SelectedIndex = lvListTK.Items.Count - 1;
                    }
                    break;
            }
        }

        /// <summary>
        /// Applies tbPV2X1 as probe value with TKState 2, then refreshes the channel caption.
        /// Invalid text throws from Convert.
        /// </summary>
        private void btnSetTKVal2X1_Click(object sender, RoutedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2._Mess_PUx_Kanal[0].TKState = 2;
                MFP2._Mess_PUx_Kanal[0].TKVal = Convert.ToDouble(tbPV2X1.Text);
                cbCalcX1_SelectionChanged(sender, null);
            }
        }

        /// <summary>
        /// Recomputes the X1 calculation type and caption from cbCalcX1.
        /// </summary>
        private void cbCalcX1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1);       
        }

        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Shows one general-settings panel and hides the others; the handlers below do the same
        /// for their own panel.
        /// </summary>
        private void rbtnDigMessmittelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Visible;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        private void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Visible;
        }

        private void rbtnExtTriggerMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Clears the factory password box whenever the factory panel is opened.
        /// </summary>
        private void rbtnFactory_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Visible;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            this.tbPCFactory.Text = "";
        }

        /// <summary>
        /// Clears the service code box whenever the service panel is opened.
        /// </summary>
        private void rbtnService_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Visible;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            this.tbPC.Text = "";
        }

        /// <summary>
        /// Hides every general-settings panel.
        /// </summary>
        private void rbtnTemperature(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Shows one X1 sub-panel and hides the other five; the handlers below follow the same
        /// pattern.
        /// </summary>
        private void rbtnProbeValue1MFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Visible;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }

        private void rbtnProbeValue2MFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue2X1.Visibility = Visibility.Visible;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }

        private void rbtnResolutionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Visible;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Clears the adjustment password box whenever the panel is shown.
        /// </summary>
        private void rbtnAdjustmentMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Visible;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            tbAdjX1.Text = "";
        }

        private void rbtnDefinitionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Besides showing the grid panel, reads the current grid period and reference-point state
        /// from the device.
        /// </summary>
        private void rbtnGridMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Visible;
            dpAdjustmentX1.Visibility = Visibility.Hidden;            
            dpDefinitionX1.Visibility = Visibility.Hidden;

            try
            {
                // The device answers with a dot separator, hence the invariant parse; the text box
                // then shows it in the current culture. Any failure leaves the fields unchanged.
                double periode = Convert.ToDouble(Convert.ToString(MFP2.GetSettings("GRID,?")), CultureInfo.InvariantCulture);
                tbPeriodeX1.Text = Convert.ToString(periode);

                // REF "1" means the reference point is on; any other answer shows off.
                if (MFP2.GetSettings("REF,?") == "1")
                {
                    this.tglbtnRefPntX1.IsChecked = true;
                    this.lbRefPntX1.Content = Language.RefOn[LanguageFlag];
                }
                else
                {
                    this.tglbtnRefPntX1.IsChecked = false;
                    this.lbRefPntX1.Content = Language.RefOff[LanguageFlag];
                }

            }
            catch
            {

            }
        }

        /// <summary>
        /// Stores the coefficient and, in multiply mode (index 2), updates the caption, e.g. "X1 *
        /// 2".
        /// </summary>
        private void tbCoeffX1_TextChanged(object sender, TextChangedEventArgs e)
        {            
            try
            {
                MFP2._Mess_PUx_Kanal[0].Coeff = Convert.ToDouble(tbCoeffX1.Text);

                if (this.cbCalcX1.SelectedIndex == 2)
                {
                    this.lbNameDeviceX1.Content = MFP2._Mess_PUx_Kanal[0].Name + " * " + Convert.ToString(MFP2._Mess_PUx_Kanal[0].Coeff);
                }
            }
            catch
            {
                // Resetting the text re-enters this handler with "1", which parses, so the
                // coefficient becomes 1.
                tbCoeffX1.Text = "1";
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }

        }

        /// <summary>
        /// Stores the preset; invalid text resets to "0", which re-enters and parses. The button
        /// text follows in both cases.
        /// </summary>
        private void tbPresetX1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                MFP2._Mess_PUx_Kanal[0].Preset = Convert.ToDouble(tbPresetX1.Text);
            }
            catch
            {
                tbPresetX1.Text = "0";
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2._Mess_PUx_Kanal[0].Preset);
        }

        /// <summary>
        /// Switches the reference point with "REF,1" or "REF,0", followed by "DTS".
        /// </summary>
        private void tglbtnRefPntX1_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntX1.IsChecked == true)
            {
                MFP2.SetCommand("REF,1");
                lbRefPntX1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                MFP2.SetCommand("REF,0");
                lbRefPntX1.Content = Language.RefOff[LanguageFlag];
            }
            MFP2.SetCommand("DTS");
        }

        /// <summary>
        /// Toggles debug mode, keyed on btnTransmit's state. Entering clears the text boxes,
        /// enables manual transmit and clears Messwertflag; leaving disables transmit and sets the
        /// flag again.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            if (this.btnTransmit.IsEnabled == false)
            {
                tbTransmit.Clear();
                tbSend.Clear();
                tbReceive.IsEnabled = true;                
                tbReceive.Clear();
                tbReceive.ScrollToHome();              
                this.tbReceive.IsEnabled = true;
                this.btnTransmit.IsEnabled = true;
                this.tbTransmit.IsEnabled = true;
                this.btnClearReceive.IsEnabled = true;
                MFP2.PUx_Messwertflag.PUx_Messwertflag = false;
            }
            else
            {
                this.btnTransmit.IsEnabled = false;
                this.tbTransmit.IsEnabled = false;
                this.btnClearReceive.IsEnabled = false;
                MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
            }
        }

        /// <summary>
        /// Sends the typed text as one command and stores its first comma-separated token as the
        /// debug command, e.g. "GRID,8" gives cmd "GRID".
        /// </summary>
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            if (tbTransmit.Text != "")
            {
                String[] tempCmd = tbTransmit.Text.Split(',');
                MFP2.PUx_Debug.cmd = tempCmd[0];
                MFP2.PUx_Debug.DebugFlag = true;
                MFP2.SetCommand(tbTransmit.Text);
            }
        }

        private void DTMInit(String ChType)
        {            
        }

        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();
        }

        private void TabPU36_GotFocus(object sender, RoutedEventArgs e)
        {
            ResizeWindow();
            MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
        }

        private void tbPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnConPC_Click(sender, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        private void btnSetIPCLE1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("IPCLE,0");
        }

        private void btnSetIPCLE2_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("IPCLE,1");
        }

        private void btnSetIPRateX1_Click(object sender, RoutedEventArgs e)
        {
            double wert = 0;
            wert = Convert.ToDouble(cbInterpolationsrateX1.Text);
            MFP2.SetCommand(String.Format("IPIPR,{0}",wert));
        }

        /// <summary>
        /// Same rate as the X1 button, but sent as "IPIPR,1,&lt;rate&gt;".
        /// </summary>
        private void btnSetIPRateX2_Click(object sender, RoutedEventArgs e)
        {
            double wert = 0;
            wert = Convert.ToDouble(cbInterpolationsrateX1.Text);
            MFP2.SetCommand(String.Format("IPIPR,1,{0}", wert));
        }

        /// <summary>
        /// Double-clicking the status colour reconnects: close, wait 500 ms on the UI thread,
        /// reopen.
        /// </summary>
        private void lbConStateColor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MFP2.Close();
            Thread.Sleep(500);
            MFP2.Open();
        }

        /// <summary>
        /// Sets the channel's CalcType from the combo (0 plain, 1 negated, 2 times Coeff) and
        /// builds the caption; probe modes 1 and 2 wrap it in the inner/outer formula when TKVal
        /// isn't 0. Example: index 2, Coeff 2, TKState 1, TKVal 1.5 gives "Innenmessung = (X1 * 2)
        /// + Tasterkonstante (1,5 mm)" in a German culture.
        /// </summary>
        void verrechnung(int channel, String Kanalbezeichnung, Label text, ComboBox Calc)
        {
            if (MFP2 != null)
            {
                switch (Calc.SelectedIndex)
                {
                    case 0:
                        MFP2._Mess_PUx_Kanal[channel].CalcType = 0;
                        text.Content = MFP2._Mess_PUx_Kanal[channel].Name;
                        break;
                    case 1:
                        MFP2._Mess_PUx_Kanal[channel].CalcType = 1;
                        text.Content = "(-" + MFP2._Mess_PUx_Kanal[channel].Name + ")";
                        break;
                    case 2:
                        MFP2._Mess_PUx_Kanal[channel].CalcType = 2;
                        text.Content = MFP2._Mess_PUx_Kanal[channel].Name + " * " + Convert.ToString(MFP2._Mess_PUx_Kanal[channel].Coeff);
                        break;
                    // Any other index, including -1 with no selection, keeps the previous CalcType
                    // and caption.
                    default:
                        break;
                }

                if (MFP2._Mess_PUx_Kanal[channel].TKState == 1)
                {
                    if (MFP2._Mess_PUx_Kanal[0].TKVal != 0)
                    {
                        text.Content = "Innenmessung = (" + text.Content?.ToString() + ") + Tasterkonstante (" + Convert.ToString(MFP2._Mess_PUx_Kanal[channel].TKVal, CultureInfo.CurrentCulture) + " mm)";
                    }
                }
                else if (MFP2._Mess_PUx_Kanal[channel].TKState == 2)
                {
                    if (MFP2._Mess_PUx_Kanal[0].TKVal != 0)
                    {
                        text.Content = "Außenmessung = (" + text.Content?.ToString() + ") - Tasterkonstante (" + Convert.ToString(MFP2._Mess_PUx_Kanal[channel].TKVal, CultureInfo.CurrentCulture) + " mm)";
                    }
                }

            }
        }

        /// <summary>
        /// Pulls the measurement settings from the UI into MFP2 and the export state: unit,
        /// tolerances, spreadsheet trigger and export columns. It runs when the measuring tab is
        /// selected and before the export window opens.
        /// </summary>
        public void ReadPar()
        {
            string sUnitAccuracy = "{0:N4}";
            Int16 exTrigger;
            // Unit codes 1..6 are m, mm, µm, inch, thou, µinch; with no unit radio checked, the
            // unit stays unchanged.
            if(rbtnMX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 1;
                lbUnitMinX1.Content = "m";
                lbUnitMaxX1.Content = "m";
            }
            else if (rbtnMMX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 2;
                lbUnitMinX1.Content = "mm";
                lbUnitMaxX1.Content = "mm";
            }
            else if (rbtnUMX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 3;
                lbUnitMinX1.Content = "µm";
                lbUnitMaxX1.Content = "µm";
            }
            else if (rbtnINCHX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 4;
                lbUnitMinX1.Content = "inch";
                lbUnitMaxX1.Content = "inch";
            }
            else if (rbtnMILX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 5;
                lbUnitMinX1.Content = "thou";
                lbUnitMaxX1.Content = "thou";
            }
            else if (rbtnGaugeX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 6;
                lbUnitMinX1.Content = "µinch";
                lbUnitMaxX1.Content = "µinch";
            }

            try
                {
                    MFP2._Mess_PUx_Kanal[0].LTolerance = Convert.ToDouble(tbLTX1.Text);
                    MFP2._Mess_PUx_Kanal[0].UTolerance = Convert.ToDouble(tbUTX1.Text);

                    // The format follows the channel resolution. Example: Res 3 turns "0,1" into
                    // "0,100" in a German culture.
                    sUnitAccuracy = "{0" + ":N" + Convert.ToString(MFP2._Mess_PUx_Kanal[0].Res) + "}";
                    tbLTX1.Text = String.Format(sUnitAccuracy, Convert.ToDouble(tbLTX1.Text));
                    tbUTX1.Text = String.Format(sUnitAccuracy, Convert.ToDouble(tbUTX1.Text));
                }
                catch
                {
                    // Unparsable tolerances fall back to ±999999, which effectively disables the
                    // limits.
                    MFP2._Mess_PUx_Kanal[0].LTolerance = -999999;
                    MFP2._Mess_PUx_Kanal[0].UTolerance = 999999;
                }

            // Trigger index 0 manual, 1 F9 key, 2 timer, 3 stop. Every branch stops the timer
            // first, so only the timer branch leaves it running.
            exTrigger = (Int16)this.cbExcelTrigger.SelectedIndex;
            if (SendData != null)
            {
                // DontOpen is cleared so a new export run can start; ExcelTimer_Tick stops the
                // timer once it turns true.
                SendData.Open.DontOpen = false;
            }
            switch (exTrigger)
            {
                case 0: //man
                    this.ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
                case 1: //key
                    this.ExcelTimer.Stop();
                    KeyEvent = true;
                    break;
                case 2: //time
                    try
                    {
                        this.ExcelTimer.Stop();
                        // tbTimeSpan is in whole seconds and has to fit Int16; invalid text shows
                        // a message and switches the trigger back to manual.
                        this.ExcelTimer.Interval = new TimeSpan(0, 0, 0, Convert.ToInt16(tbTimeSpan.Text), 0);
                        ExcelTimer.Start();
                    }
                    catch
                    {
                        System.Windows.MessageBox.Show(Language.msgBTimeStep[LanguageFlag]);
                        this.cbExcelTrigger.SelectedIndex = 0;
                    }
                    KeyEvent = false;
                    break;
                case 3:
                    this.ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
                default:
                    break;
            }

            this.cbCalcX1_SelectionChanged(null, null);

            // Rebuilds the column list: idx counts checked boxes from -1 and HeaderCheckBox is
            // packed in that order. Example: Nr and X1 checked give idx 1 and headers "Nr" and the
            // channel name.
            if (MFP2 != null)
            {
                idx = -1;
                if (this.cBNr.IsChecked == true)
                {
                    idx = idx + 1;
                    HeaderCheckBox[idx] = "Nr";
                    Transfer[0] = true;
                }
                else
                {
                    Transfer[0] = false;
                }

                if (this.cBTime.IsChecked == true)
                {
                    idx = idx + 1;
                    HeaderCheckBox[idx] = "Time";
                    Transfer[1] = true;
                }
                else
                {
                    Transfer[1] = false;
                }

                if (this.cBX1.IsChecked == true)
                {
                    idx = idx + 1;
                    HeaderCheckBox[idx] = MFP2._Mess_PUx_Kanal[0].Name;
                    Transfer[2] = true;
                }
                else
                {
                    Transfer[2] = false;
                }

                if (this.cBX1_Min.IsChecked == true)
                {
                    idx = idx + 1;
                    HeaderCheckBox[idx] = "Min " + MFP2._Mess_PUx_Kanal[0].Name;
                    Transfer[3] = true;
                }
                else
                {
                    Transfer[3] = false;
                }

                if (this.cBX1_Max.IsChecked == true)
                {
                    idx = idx + 1;
                    HeaderCheckBox[idx] = "Max " + MFP2._Mess_PUx_Kanal[0].Name;
                    Transfer[4] = true;
                }
                else
                {
                    Transfer[4] = false;
                }

                if (this.cBDigital.IsChecked == true)
                {
                    idx = idx + 1;
                    HeaderCheckBox[idx] = NameKeyboard.Text;
                    Transfer[5] = true;
                }
                else
                {
                    Transfer[5] = false;
                }
            }
        }

        /// <summary>
        /// Selecting the measuring tab (index 0) turns measurement on and reapplies ReadPar; the
        /// other tabs change nothing here.
        /// </summary>
        private void TabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if(MFP2 != null)
            {
                int ActIndex = TabMainMenu.SelectedIndex;

                switch (ActIndex)
                {
                    case 0: //messen

                        MFP2.PUx_Messwertflag.PUx_Messwertflag = true;

                        ReadPar();

                        break;
                    case 1: //settings
                        break;
                    case 2: //about
                        break;
                    default:
                        break;
                }
            }            
        }

        private void cbChannelC2X1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1);
        }

        private void lbNameDevice1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MFP2.LogPriNow();
        }

        private void btnTrend_Click(object sender, RoutedEventArgs e)
        {
            Trend = new TrendX1();
            Trend.Topmost = true;
            Trend.Show();
        }

        private void btnTrend_1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The settings tab enlarges the window to 740 and pauses measurement; TabPU36_GotFocus
        /// resumes it.
        /// </summary>
        private void TabPU36Settings_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Height = 740;
            MFP2.PUx_Messwertflag.PUx_Messwertflag = false;
        }

        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            
        }

        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnTransmit_Click(sender, new RoutedEventArgs());
                tbTransmit.Focus();
                e.Handled = true;
            }
        }

        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            RunIni.Write("RUN", "0", "START");
        }

        /// <summary>
        /// When the factory code matches and the user confirms, sends the reset command "RS";
        /// declining shows a no-change message, and a wrong code does nothing.
        /// </summary>
        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {                     
            if(tbPCFactory.Text == "1234")
            {
                if (System.Windows.MessageBox.Show(Language.msgBReset[LanguageFlag], "Warning", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("RS");
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.msgBNoChange[LanguageFlag]);
                }
            }   
        }

        /// <summary>
        /// Timer-triggered export: writes one row per interval and stops the timer once SendData
        /// reports DontOpen.
        /// </summary>
        private void ExcelTimer_Tick(object sender, EventArgs e)
        {
            if (SendData != null)            
                cvValX1_MouseDown(sender, null);

            if (SendData.Open.DontOpen == true)
            {
                ExcelTimer.Stop();

            }
        }

        /// <summary>
        /// Refreshes the settings, then opens the spreadsheet in mode 1 with two fixed leading
        /// columns plus the configured ones. Example: Nr and X1 checked give idx 1, a length of 4
        /// and headers Nummer, Zeit, Nr, X1.
        /// </summary>
        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {
            ReadPar();

            String[] Header = new String[idx + 3];
            int a = 1;
            Header[0] = "Nummer";
            Header[1] = "Zeit";
            for (int i = 0; i < Transfer.Length; i++)
            {
                if (Transfer[i] == true)
                {
                    a = a + 1;
                    Header[a] = HeaderCheckBox[a - 2];
                }
            }

            SendData.OpenExcel(1, 1, 1, Header);

        }

        /// <summary>
        /// Opens the spreadsheet in mode 2 at the given row and column with nine empty headers;
        /// non-numeric or out-of-range Int16 input shows a configuration error.
        /// </summary>
        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {

            try
            {
                int row = Convert.ToInt16(tbExcAdrRow.Text);
                int col = Convert.ToInt16(tbExcAdrCol.Text);
                String[] Test = new String[] {"","","","","","","","",""};

                SendData.OpenExcel(2, row, col, Test);
            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBErrorExcelConfig[LanguageFlag]);
            }
        }

        /// <summary>
        /// F9 writes a row only when the key trigger is active.
        /// </summary>
        private void window_KeyDown(object sender, KeyEventArgs e)
        {
            if ((e.Key == System.Windows.Input.Key.F9) && (KeyEvent == true) && (SendData != null))
            {
                cvValX1_MouseDown(sender, null);
            }
        }

        /// <summary>
        /// Return in the adjustment password box acts like the open button.
        /// </summary>
        private void tbAdjX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnOpenAdjX1_Click(sender, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        private void btnDTM_Click(object sender, RoutedEventArgs e)
        {
            
        }

        /// <summary>
        /// Shows an error when the text isn't a number. For empty text the Substring call throws
        /// and the catch swallows it, so no message appears.
        /// </summary>
        private void tbPV2X1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double test;
                if (double.TryParse(tbPV2X1.Text, out test) == false)
                {
                    String removeThis = tbPV2X1.Text.Substring(0, tbPV2X1.Text.Length - 1);
                    System.Windows.MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {
            }
        }

        private void tbPV1X1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double test;
                if (double.TryParse(tbPV1X1.Text, out test) == false)
                {
                    String removeThis = tbPV1X1.Text.Substring(0, tbPV1X1.Text.Length - 1);
                    System.Windows.MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Skipped until MFP2 exists; then the name goes to the tab header, the device channel and
        /// the label, and is saved to CHX1.
        /// </summary>
        private void NameX1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                TabPU36SettingsX1.Header = NameX1.Text;
                MFP2._Mess_PUx_Kanal[0].Name = NameX1.Text;
                lbNameX1.Content = MFP2._Mess_PUx_Kanal[0].Name;
                RunIni.Write("NAME", NameX1.Text, "CHX1");
            }
        }

        private void tbNameT1_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void tbNameT2_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void tbNameT3_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        /// <summary>
        /// Opens the measurement-type dialog on the shared TK_Liste; its result is applied in
        /// frmMess_closing.
        /// </summary>
        private void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            Mess = new Messart();
            Mess.Result = false;
            Mess.Closed += new EventHandler(frmMess_closing);
            Mess.TKL = TK_Liste;
            Mess.ViewTKlist();
            Mess.Show();
        }

        /// <summary>
        /// On a confirmed choice, sets start buttons and needle marks for outer, inner or normal
        /// measurement, activates the chosen probe entry and refreshes the caption. Normal
        /// measurement also clears offset.
        /// </summary>
        private void frmMess_closing(object sender, EventArgs e)
        {
            if (Mess.Result == true)
            {
                if (Mess.Wert == "Aussenmessung")
                {
                    this.btnStartOC.Visibility = Visibility.Visible;
                    this.btnStartIC.Visibility = Visibility.Hidden;
                    this.cvZeiger_Max.Visibility = Visibility.Hidden;
                    this.cvZeiger_Min.Visibility = Visibility.Visible;
                }
                else if (Mess.Wert == "Innenmessung")
                {
                    this.btnStartIC.Visibility = Visibility.Visible;
                    this.btnStartOC.Visibility = Visibility.Hidden;
                    this.cvZeiger_Min.Visibility = Visibility.Hidden;
                    this.cvZeiger_Max.Visibility = Visibility.Visible;
                }
                else if (Mess.Wert == "Normalmessung")
                {
                    this.btnStartIC.Visibility = Visibility.Hidden;
                    this.btnStartOC.Visibility = Visibility.Hidden;
                    this.cvZeiger_Min.Visibility = Visibility.Visible;
                    this.cvZeiger_Max.Visibility = Visibility.Visible;
                    offset = 0;
                }
                ManuelLvListTK(lvListTK, Mess.TKLindex);
                this.verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1);
            }
            Mess.Closed -= new EventHandler(frmMess_closing);

        }

        /// <summary>
        /// About tab: sets height 615 and fills device identity, firmware and version; the build
        /// time is derived from the Build and Revision parts of the assembly version.
        /// </summary>
        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Height = 615;

            int Major;
            int Minor;
            int Build;
            int Revision;

            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            Major = ver.Major;
            Minor = ver.Minor;
            Build = ver.Build;
            Revision = ver.Revision;

            if (MFP2 != null)
            {
                lbKennung.Content = MFP2.PUx_DeviceInformation.Kennung;
                lbSnr.Content = MFP2.PUx_DeviceInformation.Seriennummer;
                lbFiV.Content = MFP2.PUx_DeviceInformation.FWversion;
                lbVersion.Content = ("RALVIDOR Connect - IKF D  Version " + Major + "." + Minor + "  [Build " + Build+ " - Revision " +Revision+ "] ");

                DateTime compile = new DateTime(2000, 1, 1).Add(new System.TimeSpan(
                    TimeSpan.TicksPerDay * ver.Build + // days since 1 January 2000
                    TimeSpan.TicksPerSecond * 2 * ver.Revision)); // seconds since midnight, (multiply by 2 to get original)
                // Date and time are formatted in the current culture.
                string created = compile.ToShortDateString();
                string time = compile.ToShortTimeString();

                ToolTip toolTipWindow = new ToolTip();
                toolTipWindow.Content = ("created: " + created + " " + time);
                lbVersion.ToolTip = toolTipWindow;
            }
        }

        /// <summary>
        /// Tares the inner measurement: offset becomes the displayed value rounded to two decimals
        /// (12.3456 gives 12.35) and Max/Min restart. Unparsable display text leaves everything
        /// unchanged.
        /// </summary>
        private void btnStartIC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                offset = Math.Round(Convert.ToDouble(lbMeas.Content),2);
                MFP2._Mess_PUx_Kanal[0].Max = -99999;
                MFP2._Mess_PUx_Kanal[0].Min = 99999;
            }
            catch
            {
            }

        }

        /// <summary>
        /// Same taring as btnStartIC_Click, for the outer measurement.
        /// </summary>
        private void btnStartOC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                offset = Math.Round(Convert.ToDouble(lbMeas.Content),2);
                MFP2._Mess_PUx_Kanal[0].Max = -99999;
                MFP2._Mess_PUx_Kanal[0].Min = 99999;
            }
            catch
            {
            }
        }

        /// <summary>
        /// Persists the language, relabels the window and refreshes the about texts.
        /// </summary>
        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnDeutsch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Deutsch", "START");
                ChangeLanguage(0);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 0;
            }
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
             if (rbtnEnglisch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Englisch", "START");
                ChangeLanguage(1);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 1;
            }
        }

        /// <summary>
        /// Closes the open child windows, drops MFP2 and ends the process with exit code 0.
        /// </summary>
        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if ((TempMan != null) && (TempMan.IsLoaded == true))
                TempMan.Close();
            if ((Key != null) && (Key.IsLoaded == true))
                Key.Close();
            if ((Adj != null) && (Adj.IsLoaded == true))
                Adj.Close();
            if ((DTMConfig != null) && (DTMConfig.IsLoaded == true))
                DTMConfig.Close();
            if ((Mess != null) && (Mess.IsLoaded == true))
                Mess.Close();
            if ((Lissajous != null) && (Lissajous.IsLoaded == true))
                Lissajous.Close();
            if ((_error != null) && (_error.IsLoaded == true))
                _error.Close();

            MFP2 = null;

            Environment.Exit(0);
        }

        private void btnError1_Click(object sender, RoutedEventArgs e)
        {
            _error = new Error();
            _error.Topmost = true;
            _error.Show();
        }

        /// <summary>
        /// Normal mode hides both probe illustrations, persists MODE 0 and reapplies the probe
        /// value through btnSetTKVal1X1_Click.
        /// </summary>
        private void rbtnMessart_NO_Click(object sender, RoutedEventArgs e)
        {
            this.lbInnenmessung.Visibility = Visibility.Hidden;
            this.imgInnenmessung.Visibility = Visibility.Hidden;

            this.lbAussenmessung_Copy.Visibility = Visibility.Hidden;            
            this.imgAussenmessung.Visibility = Visibility.Hidden;

            RunIni.Write("MODE","0","MEASUREMENT");
            this.gbProbevalue.IsEnabled = true;
            this.btnSetTKVal1X1_Click(sender, e);
        }

        /// <summary>
        /// Inner mode shows the inner illustration and persists MODE 1; the probe value isn't
        /// reapplied here.
        /// </summary>
        private void rbtnMessart_IC_Click(object sender, RoutedEventArgs e)
        {
            this.lbInnenmessung.Visibility = Visibility.Visible;
            this.imgInnenmessung.Visibility = Visibility.Visible;

            this.lbAussenmessung_Copy.Visibility = Visibility.Hidden;
            this.imgAussenmessung.Visibility = Visibility.Hidden;

            RunIni.Write("MODE", "1", "MEASUREMENT");
            this.gbProbevalue.IsEnabled = true;
        }

        /// <summary>
        /// Outer mode shows the outer illustration and persists MODE 2.
        /// </summary>
        private void rbtnMessart_OC_Click(object sender, RoutedEventArgs e)
        {
            this.lbInnenmessung.Visibility = Visibility.Hidden;
            this.imgInnenmessung.Visibility = Visibility.Hidden;

            this.lbAussenmessung_Copy.Visibility = Visibility.Visible;
            this.imgAussenmessung.Visibility = Visibility.Visible;

            RunIni.Write("MODE", "2", "MEASUREMENT");
            this.gbProbevalue.IsEnabled = true;
        }

        /// <summary>
        /// In normal state opens the overlay prefilled with "NAME"/"0.000" and switches to insert;
        /// in insert or edit state the same button cancels back to normal.
        /// </summary>
        private void btnAdjInsert_Click(object sender, RoutedEventArgs e)
        {
            switch (ProbeValueStat)
            {
                case _PVmodus.normal:
                    tbPVBezeichnung.Text = "NAME";
                    tbPVWert.Text = "0.000";
                    gbPVoverlay.Visibility = Visibility.Visible;
                    btnAdjDelete.Visibility = Visibility.Hidden; 
                    btnAdjEdit.Visibility = Visibility.Hidden;
                    ProbeValueStat = _PVmodus.insert;
                    btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                    break;

                case _PVmodus.insert:
                    gbPVoverlay.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                    break;

                case _PVmodus.edit:
                    gbPVoverlay.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                    if (TK_Liste.Count < 11) { btnAdjInsert.Visibility = Visibility.Visible; }
                    else btnAdjInsert.Visibility = Visibility.Hidden;
                    break;
            }
        }

        private void lvListTK_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// A left double-click activates the clicked probe entry.
        /// </summary>
        private void lvListTK_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            object selectedItem = (sender as System.Windows.Controls.ListView).SelectedItem;
            System.Windows.Controls.ListView lv = sender as System.Windows.Controls.ListView;
            
            if ((e.ChangedButton == System.Windows.Input.MouseButton.Left) && (selectedItem != null))
            {
                ManuelLvListTK(sender, lv.SelectedIndex);
            }
        }

        /// <summary>
        /// Makes entry ItemIndex the only active one and loads its value into TKVal. Values are
        /// parsed invariant, so "0.500" gives 0.5. ItemIndex must be a valid index, and sender must
        /// be the list view.
        /// </summary>
        private void ManuelLvListTK(object sender, Int32 ItemIndex)
        {
            System.Windows.Controls.ListView lv = sender as System.Windows.Controls.ListView;
            TK_Klasse tmptk;

            for (int l = 0; l < TK_Liste.Count; l++)
            {
                TK_Liste[l].Aktiv = false;
            }
            tmptk = TK_Liste[ItemIndex];
            tmptk.Aktiv = true;
            TK_Liste[ItemIndex] = tmptk;
            lv.Items.Refresh();
            MFP2._Mess_PUx_Kanal[0].TKVal = Convert.ToDouble(tmptk.Value, System.Globalization.CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Edit and delete appear only for changeable entries; insert appears while the list has
        /// fewer than 11 entries. The index is stored even when it is -1.
        /// </summary>
        private void lvListTK_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            Int32 lm_selIndex = (sender as System.Windows.Controls.ListView).SelectedIndex;

            if (lm_selIndex >= 0)
            {
                if (TK_Liste[lm_selIndex].Changeable == true)
                {
                    btnAdjEdit.Visibility = Visibility.Visible;
                    btnAdjDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    btnAdjEdit.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Hidden;
                }
                if (TK_Liste.Count < 11) { btnAdjInsert.Visibility = Visibility.Visible; }
                else btnAdjInsert.Visibility = Visibility.Hidden;
            }
            ProbeValueSelIndex = lm_selIndex;
        }

        /// <summary>
        /// Removes the selected entry unless it is the fixed default, rewrites PCONST and selects
        /// the default again.
        /// </summary>
        private void btnAdjDelete_Click(object sender, RoutedEventArgs e)
        {
            if (ProbeValueSelIndex >= 0)
            {
                TK_Klasse lm_TK = TK_Liste[ProbeValueSelIndex];

                if (lm_TK.Changeable == true)
                {
                    TK_Liste.Remove(lm_TK);
                }

                if (TK_RefreshFileEntry() != TK_Liste.Count)
                {
                    System.Windows.MessageBox.Show("Listentry File != List", "Info", System.Windows.MessageBoxButton.OK , System.Windows.MessageBoxImage.Information);
                }

                lvListTK.Items.Refresh();
                lvListTK.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Opens the overlay with the selected entry's name and value for editing, or closes it
        /// when already in edit state; the default entry can't be edited.
        /// </summary>
        private void btnAdjEdit_Click(object sender, RoutedEventArgs e)
        {
            if (ProbeValueSelIndex >= 0)
            {
                TK_Klasse lm_TK = TK_Liste[ProbeValueSelIndex];

                if (lm_TK.Changeable == true)
                {

                    switch (ProbeValueStat)
                    {
                        case _PVmodus.normal:
                            tbPVBezeichnung.Text = lm_TK.Bezeichnung;
                            tbPVWert.Text = lm_TK.Value;
                            gbPVoverlay.Visibility = Visibility.Visible;
                            btnAdjDelete.Visibility = Visibility.Hidden;
                            btnAdjEdit.Visibility = Visibility.Hidden;
                            ProbeValueStat = _PVmodus.edit;
                            btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                            btnAdjInsert.Visibility = Visibility.Visible;
                            break;

                        case _PVmodus.edit:
                            gbPVoverlay.Visibility = Visibility.Hidden;
                            btnAdjDelete.Visibility = Visibility.Visible;
                            btnAdjEdit.Visibility = Visibility.Visible;
                            ProbeValueStat = _PVmodus.normal;
                            btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                            break;
                    }

                }
            }          
            
        }

        private void btnOpenTemp_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The keyboard channel name goes to its tab header and label; it isn't persisted.
        /// </summary>
        private void NameKeyboard_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                TabPU36SettingsKeyboard.Header = NameKeyboard.Text;
                lbNameDevice1.Content = NameKeyboard.Text;
            }
        }

        /// <summary>
        /// Toggles the keyboard/motion canvas without resizing the window.
        /// </summary>
        private void tglbtnKeyEn_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnKeyEn.IsChecked == true)
            {
                cvMotionmanager.Visibility = Visibility.Visible;
                lbX1Enabled1.Content = "Enabled";
            }
            else
            {
                cvMotionmanager.Visibility = Visibility.Hidden;
                lbX1Enabled1.Content = "Disabled";
            }
        }

        /// <summary>
        /// Hides the keyboard/motion canvas and shrinks the window to fit.
        /// </summary>
        private void btnChKeyDis_Click(object sender, RoutedEventArgs e)
        {
            cvMotionmanager.Visibility = Visibility.Hidden;
            ResizeWindow();

            tglbtnKeyEn.IsChecked = false;
            lbX1Enabled1.Content = "Disabled";
        }

        private void rbtnDefinitionKey_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionKey.Visibility = Visibility.Visible;
        }

        private void btnSetZeroX1_ContextMenuClosing(object sender, ContextMenuEventArgs e)
        {

        }

        /// <summary>
        /// Return in the target-position box writes an export row including that text.
        /// </summary>
        private void tbTargetPosition1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                cvValX1_MouseDown(null, null);
            }
        }

        /// <summary>
        /// Moves the spreadsheet write position; both fields must parse as Int16, otherwise a
        /// message is shown. SetRow receives the row first, then the column.
        /// </summary>
        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
        {
            int actrow = 0;
            int actcol = 0;

            try
            {
                actcol = Convert.ToInt16(tbExcAdrCol.Text);
                actrow = Convert.ToInt16(this.tbExcAdrRow.Text);

                this.SendData.SetRow(actrow, actcol);
            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
    }
}
