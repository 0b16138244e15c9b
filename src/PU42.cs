/*
 * Runs the main window for a two-channel gauge device on a serial port. The constructor reads
 * run.ini, finds the device's port in the registry, opens the link, and only on success starts a
 * 100 ms timer. Each tick turns the displayed reading into a needle angle and redraws the dial
 * scale. User choices such as the channel mode (A+B, A−B, A, B), unit, tolerances and export
 * columns are pushed into the shared device object MFP2 and saved back to run.ini. ReadPar builds
 * the column layout, and cvMesswert_MouseDown writes one spreadsheet record when called from the
 * dial timer, the export timer or the F9 handler. Settings panels are swapped by visibility, and a
 * password opens the calibration panel, where per-channel coefficients are changed with DTF
 * commands.
 */
using InteractiveDataDisplay.WPF;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using WpfApplication1.Security;

namespace WpfApplication1
{
    public partial class PU42 : Window
    {
        #region - GLOBAL VARIABLE -

        #region Windows
        /// <summary>
        /// Flags for auxiliary windows; Temperatur is only ever set to false, in the constructor.
        /// </summary>
        public struct Windowflag
        {
            public bool Temperatur;
        }

        public Windowflag WF;

        /// <summary>
        /// Temperature window, created by btnOpenTemp_Click only when none exists or the previous
        /// one has closed (IsLoaded false); it is closed together with the main window.
        /// </summary>
        public Temperatur TempMan;

        public TrendX1 Trend;

        public Keyboard Key;

        /// <summary>
        /// Calibration password dialog; its Result and Wert properties are read in
        /// frmPasswordGridX1_closing once it has closed.
        /// </summary>
        public PasswordBox Password;

        /// <summary>
        /// Most recently opened error window; each error button click replaces the reference, so
        /// only the last one is closed in window_Closing.
        /// </summary>
        private Error _error;

        /// <summary>
        /// Digital gauge window; btnDigVal_Click keeps at most one open at a time.
        /// </summary>
        private DigVal Digit;

        #endregion

        #region Screen parameter

        /// <summary>
        /// Stored window height, set to 330 at the end of the constructor.
        /// </summary>
        private double hsize;

        #endregion
        /// <summary>
        /// Device link shared with every child window through SetDevice(ref ...). Its Kanal array
        /// holds the channels, with index 4 as A and 5 as B. It also holds the Temperatur entries,
        /// the Foot state and the command interface.
        /// </summary>
        private Dev_Com_PU4x MFP2;

        #region Excel Transfer
        /// <summary>
        /// Spreadsheet exporter created in the constructor; every record built by
        /// cvMesswert_MouseDown ends up here.
        /// </summary>
        private ExcelTransfer SendData;

        /// <summary>
        /// Label texts for the resolution steps, where the array index equals the Res value given
        /// to the channel: "0,00" is index 2. The resolution buttons compare the label with these
        /// exact strings, so the label must always hold one of them for a step to work.
        /// </summary>
        public string[] DefaultRes = new string[7]
        {
              "0",
              "0,0",
              "0,00",
              "0,000",
              "0,0000",
              "0,00000",
              "0,000000"
        };

        /// <summary>
        /// Export column titles, packed from position 0 in checkbox order by ReadPar; only the
        /// first nine positions can ever be filled.
        /// </summary>
        public string[] HeaderCheckBox = new string[16];

        /// <summary>
        /// Export flags at fixed slots: 0 number, 1 time, 2 channel, 3 reading, 4 min, 5 max, 6 to
        /// 8 temperatures T1 to T3; the remaining slots stay false.
        /// </summary>
        public bool[] Transfer = new bool[16];

        public bool ExcelOpen = false;
        public int actRow = 2;
        public int actCol = 1;
        /// <summary>
        /// Dial sweep in degrees. With mMin 0 and mMax 40, each scale unit spans 62 / 40 = 1.55
        /// degrees, and unit 20 sits at 0 degrees, the centre of the dial.
        /// </summary>
        private double mOverallAngle = 62.0;
        /// <summary>
        /// Top of the internal 0..40 scale. Unit 20 is the zero reading, so the labels run from −20
        /// to +20, divided by scale_view_faktor.
        /// </summary>
        private double mMax = 40.0;
        private double mMin;

        /// <summary>
        /// Radial tick positions in canvas units before rotation: every tick starts at LineYStart
        /// and ends at LineYMax (long), LineYMid (medium) or LineYMin (short).
        /// </summary>
        private double LineYStart = 40.0;

        private double LineYMax = 25.0;

        private double LineYMid = 30.0;

        private double LineYMin = 35.0;

        /// <summary>
        /// Position of the last filled header; −1 means no export column is selected, and the
        /// record arrays in cvMesswert_MouseDown are sized idx + 1.
        /// </summary>
        public int idx = -1;

        #endregion
        /// <summary>
        /// Last needle angle in degrees, clamped to ±31.2.
        /// </summary>
        private double winkel = 0.0;

        /// <summary>
        /// True only while export trigger index 1 is selected; window_KeyDown then writes a record
        /// on F9.
        /// </summary>
        public bool KeyEvent = false;

        /// <summary>
        /// DTM configuration window; btnDTM_Click creates a new one on every click.
        /// </summary>
        public DTM DTMConfig;

        /// <summary>
        /// Tick counter for the periodic status register reads in dispatcherTimer_Tick.
        /// </summary>
        public int apt = 0;

        /// <summary>
        /// String tables indexed by LanguageFlag, with 0 for German and 1 for English.
        /// </summary>
        private framePU42 Language;

        public int LanguageFlag = 0;

        public _default[] DefaultSettings;

        /// <summary>
        /// Per-channel settings, of which only coeff is used here: the calibration coefficient read
        /// and written with DTF,0 for A and DTF,1 for B.
        /// </summary>
        public _default ChannelA;
        public _default ChannelB;

        /// <summary>
        /// Kanal index used by the single-channel settings: 4 for A, 5 for B. Only rbtnA_Click and
        /// rbtnB_Click change it, so in A+B and A−B mode it keeps the last single channel chosen,
        /// which starts as A.
        /// </summary>
        private int IG_Channel = 4;

        /// <summary>
        /// 100 ms UI timer that drives the dial; it is created and started only when the port
        /// opened.
        /// </summary>
        private DispatcherTimer dispatcherTimer;

        /// <summary>
        /// Settings file, accessed as Read(key, section) and Write(key, value, section); keys live
        /// in sections such as START and TEMPt1 to TEMPt3.
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");

        /// <summary>
        /// Channel setup record: probe type, electrical parameters and the calibration coefficient.
        /// </summary>
        public struct _default
        {
            public _Tastertyp Tastertyp;
            public double sense;

            public int offset;

            public int amp;

            public int freq;

            public double coeff;

            public int phaseSek;

            public int phasePri;
        }

        /// <summary>
        /// Probe type choices stored in _default.Tastertyp.
        /// </summary>
        public enum _Tastertyp
        {
            RALVIDOR,
            Dallavel,
            Mahr,
            Solatron,
            Marposs
        }

        /// <summary>
        /// Export timer for trigger index 2; ReadPar sets its interval in whole seconds from
        /// tbTimeSpan.
        /// </summary>
        private DispatcherTimer ExcelTimer = new DispatcherTimer();

        /// <summary>
        /// Timer that copies the live reading into the calibration panel every 50 ms; it is started
        /// only after a correct calibration password.
        /// </summary>
        private DispatcherTimer CalibrateChA = new DispatcherTimer();

        #endregion

        #region - KONSTRUKTOREN -

        /// <summary>
        /// Builds the window in order: language, position, panels, dial, port discovery, then
        /// device open. Only when the port is open does it read device registers, start the dial
        /// timer, restore the saved channel mode and apply the panels through ReadPar. Without a
        /// device the window stays in its "not connect" state with no timer running. licence() runs
        /// last and can disable settings tabs.
        /// </summary>
        public PU42()
        {
            InitializeComponent();

            #region Language
            Language = new framePU42();
            // The LANGUAGE key of section START picks German (0) or English (1); a missing or
            // unknown value falls back to German.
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
            #endregion
            #region Windows Position
            // SMODE "1" centres the window. "0", an empty value or any other value puts it at the
            // top-left corner of the work area, which excludes the taskbar.
            string sMode = RunIni.Read("SMODE", "START");
            switch (sMode)
            {
                case "0":
                default:
                    var screen = SystemParameters.WorkArea;
                    this.Left = screen.Left;
                    screen = SystemParameters.WorkArea;
                    this.Top = screen.Top;
                    break;
                case "1":
                    WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    break;
            }

            #endregion
            this.Title = "RALVIDOR Connect - PU42";
            // Channel A starts shown. The coefficient step buttons start disabled, because only
            // the single-channel modes enable them.
            tglbtnAEn.IsChecked = true;
            lbAEnabled.Content = "Enabled";
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpResolutionA.Visibility = Visibility.Hidden;
            dpDefinitionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
            btnReduceChA.IsEnabled = false;
            btnRiseChA.IsEnabled = false;
            btnSetCoeffChA.IsEnabled = false;
            lbMinusOverflow.IsEnabled = true;
            lbPlusOverflow.IsEnabled = true;
            // Syncs the language radio buttons with the flag read above; any value other than 1
            // selects German.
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

            // First dial draw. RenderTicks returns at once while Ticks is null. Before layout, the
            // canvas size is 0, so ticks are placed around the origin until a timer tick redraws
            // them.
            RenderTicks();

            string myPort = "";
            List<string> myPorts;
            try
            {
                // Collects registry port names of devices whose enum key carries these VID and PID
                // values.
                myPorts = ComPortNames("0D1D", "F006");

                if (myPorts.Count > 0)
                {

                    // Keeps only names that are present as serial ports right now; if several
                    // match, the last one listed wins.
                    foreach (String s in SerialPort.GetPortNames())
                    {
                        if (myPorts.Contains(s))
                        {
                            Console.WriteLine("My PU42 port is " + s);
                            myPort = s;
                        }
                    }

                }
                else
                {
                    Console.WriteLine("No COM ports found");
                }
            }
            catch
            {
                // A registry failure leaves no discovered port and an empty list, so only the
                // COMPORT setting below can still supply a real port.
                myPort = "";
                myPorts = new List<string>();
            }

            MFP2 = new Dev_Com_PU4x();
            MFP2.SetDeviceTyp(Dev_Com_PU4x._RALVIDOR_DEVICE_TYP.TypPU23);
            MFP2.Messwertflag.MesswertFlag = false;

            #region Send Data
            SendData = new ExcelTransfer();
            ExcelTimer.Tick += ExcelTimer_Tick;

            string sComport = "";
            // A non-empty COMPORT value in section START overrides discovery and becomes the only
            // candidate.
            sComport = RunIni.Read("COMPORT", "START");
            if (sComport != "")
            {
                myPort = sComport;
                myPorts.Clear();
                myPorts.Add(myPort);
            }
            #endregion

            lbCOMPort.Content = myPort;
            MFP2.SetDevPort(myPort);

            // Adding an extra entry makes the count exceed one whenever a single port is known, so
            // the retry loop below runs even then.
            myPorts.Add("test");

            // If the first Open returns 1, the candidates are walked in order. Each pass calls
            // Open again and stops on 0; otherwise it selects the next entry as the port, so a
            // port chosen in one pass is opened in the next. With [COM5, extra], pass 0 retries
            // the current port and on failure picks COM5; pass 1 opens COM5 and stops on 0, or
            // else picks the extra entry.
            if (MFP2.Open() == 1 && myPorts.Count > 1)
            {
                for (int i = 0; i < myPorts.Count; i++)
                {
                    if (MFP2.Open() == 0)
                    {
                        break;
                    }
                    if (myPorts[i] != null)
                    {
                        myPort = myPorts[i];
                        lbCOMPort.Content = myPort;
                        MFP2.SetDevPort(myPort);
                    }
                    else
                    {
                        break;
                    }
                }
            }

            // Temperature names come from run.ini and are copied into the device object, where
            // export headers and the temperature window pick them up.
            tbNameT1.Text = RunIni.Read("NAME", "TEMPt1");
            MFP2.Temperatur[0].Name = tbNameT1.Text;
            tbNameT2.Text = RunIni.Read("NAME", "TEMPt2");
            MFP2.Temperatur[1].Name = tbNameT2.Text;
            tbNameT3.Text = RunIni.Read("NAME", "TEMPt3");
            MFP2.Temperatur[2].Name = tbNameT3.Text;

            //Kanal B initialisieren

            switch (IG_Channel)
            {
                // IG_Channel still holds its initial 4 here, so this case binds the measurement,
                // max and min labels to channel A.
                case 4: //init A
                    MFP2.SetSecondChannel(
                    "A",
                    ref lbMeas1,
                    ref lbMax1,
                    ref lbMin1,
                    ref lbMin1,
                    ref lbMax1
                    );
                    lbNameDevice1.Content = "Kanal A";
                    break;
                case 5:
                    MFP2.SetSecondChannel(
                    "B",
                    ref lbMeas1,
                    ref lbMax1,
                    ref lbMin1,
                    ref lbMin1,
                    ref lbMax1
                    );
                    lbNameDevice1.Content = "Kanal B";
                    break;
                default:
                    MFP2.SetSecondChannel(
                    "A",
                    ref lbMeas1,
                    ref lbMax1,
                    ref lbMin1,
                    ref lbMin1,
                    ref lbMax1
                    );
                    lbNameDevice1.Content = "Kanal A";
                    break;
            }
            MFP2.SetDebugTB(ref tbSend, ref tbReceive);

            // Everything below needs an open port; otherwise only the connection labels are set.
            if (MFP2.IsOpen() == 1)
            {
                MFP2.SetConStateLabel(ref lbConStateColor,
                                      ref lbConState);

                lbConState.Content = "connected";
                SolidColorBrush scb = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                lbConStateColor.Background = scb;
                lbCOMPort.Content = myPort;
                lbNameDevice.Content = "PU42";
                ToolTip t = new ToolTip();
                t.Content = "Not shown";
                lbNameDevice.ToolTip = t;
                // The tooltip is rebuilt from device information each time it opens, so it always
                // shows current values instead of the initial text.
                lbNameDevice.ToolTipOpening += NameDevice_ToolTipOpening;

                // Reads three device registers. The lines after them show Kanal[4].Res and the six
                // temperature borders as the device object holds them.
                MFP2.SetCommand("REGR,0x0000");
                MFP2.SetCommand("REGR,0x0004");
                MFP2.SetCommand("REGR,0x0008");
                lbResY3.Content = DefaultRes[MFP2.Kanal[4].Res];
                tbT1LB.Text = Convert.ToString(MFP2.Temperatur[0].LBorder);
                tbT1UB.Text = Convert.ToString(MFP2.Temperatur[0].UBorder);
                tbT2LB.Text = Convert.ToString(MFP2.Temperatur[1].LBorder);
                tbT2UB.Text = Convert.ToString(MFP2.Temperatur[1].UBorder);
                tbT3LB.Text = Convert.ToString(MFP2.Temperatur[2].LBorder);
                tbT3UB.Text = Convert.ToString(MFP2.Temperatur[2].UBorder);

                //Taktung Ã¼ber den Dispatcher Timer
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);

                // Only the handler is attached here; frmPasswordGridX1_closing sets the interval
                // and starts the timer.
                CalibrateChA.Tick += new EventHandler(CalibrateChA_Tick);

                // Both channels use 2 decimals and unit code 3, which ReadPar maps to µm.
                MFP2.Kanal[4].Res = 2;
                MFP2.Kanal[4].Unit = 3;
                MFP2.Kanal[5].Res = 2;
                MFP2.Kanal[5].Unit = 3;

                // Restores the mode saved by the mode handlers (0 A+B, 1 A−B, 2 A, 3 B). Calling
                // the handler with null arguments sends the mode to the device, sets the step
                // buttons and saves the key again. The radio is checked afterwards so the panel
                // matches.
                string sActCHannel = RunIni.Read("activeChannel", "START");
                switch (sActCHannel)
                {
                    case "0":
                        rbtnAplusB_Click(null, null);
                        rbtnAplusB.IsChecked = true;
                        break;
                    case "1":
                        rbtnAminusB_Click(null, null);
                        rbtnAminusB.IsChecked = true;
                        break;
                    case "2":
                        rbtnA_Click(null, null);
                        rbtnA.IsChecked = true;
                        break;
                    case "3":
                        rbtnB_Click(null, null);
                        rbtnB.IsChecked = true;
                        break;
                    default:
                        rbtnAplusB_Click(null, null);
                        rbtnAplusB.IsChecked = true;
                        break;
                }

                // Shows the zero-offset indicator when the device already holds an offset from an
                // earlier session.
                DZS();

                MFP2.Messwertflag.MesswertFlag = false;
                dispatcherTimer.Start();
                RenderTicks();

                // The overflow and underflow labels of both ADCs go to the device status objects
                // and start hidden.
                MFP2.ADC_A_Status.SetLB_OF(ref lbPlusOverflow);
                MFP2.ADC_A_Status.SetLB_UF(ref lbMinusOverflow);
                MFP2.ADC_B_Status.SetLB_OF(ref lbPlusOverflow_Copy);
                MFP2.ADC_B_Status.SetLB_UF(ref lbMinusOverflow_Copy);
                lbPlusOverflow.Visibility = Visibility.Hidden;
                lbMinusOverflow.Visibility = Visibility.Hidden;
                lbPlusOverflow_Copy.Visibility = Visibility.Hidden;
                lbMinusOverflow_Copy.Visibility = Visibility.Hidden;

                // Applies unit, tolerances, export trigger and export columns from the current
                // control states.
                ReadPar();
            }
            else
            {
                lbConState.Content = "not connect";
                SolidColorBrush scb = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                lbConStateColor.Background = scb;
                lbCOMPort.Content = "no COM-Port";
                lbNameDevice.Content = "no Device";
            }

            cmbDigitalDevice.Items.Clear();

            // Fills the digital gauge list from the device's interface table. Index 0 is
            // preselected so btnDigVal_Click starts with a valid selection.
            for (int i = 0; i < MFP2.DigitalDevice.Digitalinterface.Count(); i++)
            {
                cmbDigitalDevice.Items.Add(MFP2.DigitalDevice.Digitalinterface[i].Bezeichnung);
            }
            cmbDigitalDevice.SelectedIndex = 0;

            hsize = 330;
            this.Height = hsize;

            // Reads the feature file and may disable parts of the settings tab.
            licence();
        }
        #endregion

        #region - EIGENSCHAFTEN -
        #endregion

        #region - METHODEN -
        /// <summary>
        /// Reads register 0148. Any answer other than eight zeros, including an empty or error
        /// reply, shows the zero-offset indicator; this matches btnSetZeroA_Click and
        /// btnClrA_Click.
        /// </summary>
        public void DZS()
        {
            if (MFP2.GetSettings("REGR,0148") != "00000000")
            {
                lbDZ_A.Visibility = Visibility.Visible;
            }
            else
            {
                lbDZ_A.Visibility = Visibility.Hidden;
            }
        }

        /// <summary>
        /// Turns flag strings from config.bin into IsEnabled states. Keys "0" to "6" of section SEN
        /// are read in order, and 8, 7, 7, 4, 4, 3 and 3 characters are taken from them. That gives
        /// 36 flags for the 36 slots of myFeature, so every slot is a bool before the casts below.
        /// Each string must be at least that long. Without the file, the whole settings tab is
        /// disabled after a message.
        /// </summary>
        public void licence()
        {
            if (System.IO.File.Exists("config.bin"))
            {
                IniFile LIC = new IniFile("config.bin");
                string[] BarrFeature = new string[8];
                for (int i = 0; i < 8; i++)
                {
                    BarrFeature[i] = LIC.Read(Convert.ToString(i), "SEN");
                }

                // The comments give slot positions. Only slots 0, 2, 4 to 7 and 30 to 32 are
                // applied below, and the loop replaces every initial value placed here.
                object[] myFeature = new object[]{
                                                TabPU36SettingsGeneral.IsEnabled,       //0
                                                null,                           //1
                                                rbtnDigMessmittelMFP.IsEnabled,         //2
                                                null,                           //3
                                                rbtnExcelMFP.IsEnabled,         //4
                                                rbtnTemperatur.IsEnabled,       //5
                                                rbtnService.IsEnabled,          //6
                                                rbtnFactory.IsEnabled,          //7
                                                null,                           //8
                                                null, null, null, null, null, null, null,//9-15
                                                null, null, null, null, null, null, null,//16-22
                                                null, null, null, null, null, null, null,//23-29
                                                TabPU36SettingsA.IsEnabled,         //30
                                                rbtnDefinitionA.IsEnabled,          //31
                                                rbtnResolutionA.IsEnabled,          //32
                                                null, null, null,//33-35
                                                 };

                int stopper = 0;

                int actchar = 0;

                // Mapping example: key 0 fills slots 0 to 7, key 1 slots 8 to 14, key 2 slots 15
                // to 21, key 3 slots 22 to 25, key 4 slots 26 to 29, key 5 slots 30 to 32 and key
                // 6 slots 33 to 35. So the first three characters of key 5 control the channel A
                // tab, definition and resolution.
                for (int j = 0; j < 7; j++)
                {
                    char[] Feature = BarrFeature[j].ToCharArray();
                    switch (j)
                    {
                        case 0:
                            stopper = 8;
                            break;
                        case 1:
                        case 2:
                            stopper = 7;
                            break;
                        case 3:
                        case 4:
                            stopper = 4;
                            break;
                        case 5:
                        case 6:
                            stopper = 3;
                            break;
                    }
                    for (int i = 0; i < stopper; i++)
                    {
                        // Only the character '1' enables a feature; any other character disables
                        // it.
                        if (Feature[i] == '1')
                        {
                            myFeature[actchar] = true;
                        }
                        else
                        {
                            myFeature[actchar] = false;
                        }
                        actchar++;
                    }
                }

                TabPU36SettingsGeneral.IsEnabled = (bool)myFeature[0];
                rbtnDigMessmittelMFP.IsEnabled = (bool)myFeature[2];
                rbtnExcelMFP.IsEnabled = (bool)myFeature[4];
                rbtnTemperatur.IsEnabled = (bool)myFeature[5];
                rbtnService.IsEnabled = (bool)myFeature[6];
                rbtnFactory.IsEnabled = (bool)myFeature[7];
                TabPU36SettingsA.IsEnabled = (bool)myFeature[30];
                rbtnDefinitionA.IsEnabled = (bool)myFeature[31];
                rbtnResolutionA.IsEnabled = (bool)myFeature[32];

            }
            else
            {
                MessageBox.Show(Language.msgBLicence[LanguageFlag]);
                TabPU36Settings.IsEnabled = false;
            }


        }

        #region Change Language
        /// <summary>
        /// Sets every visible text from the framePU42 tables, using IDXLanguage directly as the
        /// table index; elsewhere in this class 0 means German and 1 English.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            tbTabMessen.Text = Language.tbTabMessen[IDXLanguage];
            tbTabSettings.Text = Language.tbTabSettings[IDXLanguage];
            TabPU36SettingsGeneral.Header = Language.TabPU36SettingsGeneral[IDXLanguage];
            rbtnDigMessmittelMFP.Content = Language.rbtnDigMessmittelMFP[IDXLanguage];
            tbDigitMess.Text = Language.tbDigitMess[IDXLanguage];
            lbTypDigit.Content = Language.lbTypDigit[IDXLanguage];
            btnDigVal.Content = Language.btnDigVal[IDXLanguage];
            tbDescriptionPrintMode.Text = Language.tbDescriptionPrintMode[IDXLanguage];
            tbExternerTrigger.Text = Language.tbExternerTrigger[IDXLanguage];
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
            btnSetExcelRow.Content = Language.btnSetExcelRow[IDXLanguage];
            tbHinweisExport.Text = Language.tbHinweisExport[IDXLanguage];
            lbMeasData.Content = Language.lbMeasData[IDXLanguage];
            gbExport.Header = Language.gbExport[IDXLanguage];
            cBNr.Content = Language.cBNr[IDXLanguage];
            cBName.Content = Language.cBName[IDXLanguage];
            cBTime.Content = Language.cBTime[IDXLanguage];
            lbNameA.Content = Language.lbNameA[IDXLanguage];
            cBA.Content = Language.cBA[IDXLanguage];
            cBA_Min.Content = Language.cBA_Min[IDXLanguage];
            cBA_Max.Content = Language.cBA_Max[IDXLanguage];
            lbNameTemp.Content = Language.lbNameTemp[IDXLanguage];
            tbHinweisTemperature.Text = Language.tbHinweisTemperature[IDXLanguage];
            lbLowerT1.Content = Language.lbLowerT1[IDXLanguage];
            lbLowerT2.Content = Language.lbLowerT2[IDXLanguage];
            lbLowerT3.Content = Language.lbLowerT3[IDXLanguage];
            lbUpperT1.Content = Language.lbUpperT1[IDXLanguage];
            lbUpperT2.Content = Language.lbUpperT2[IDXLanguage];
            lbUpperT3.Content = Language.lbUpperT3[IDXLanguage];
            btnOpenTemp.Content = Language.btnOpenTemp[IDXLanguage];
            tbServiceMode.Text = Language.tbServiceMode[IDXLanguage];
            lbPasswort.Content = Language.lbPasswort[IDXLanguage];
            btnConPC.Content = Language.btnConPC[IDXLanguage];
            tbServiceMode1.Text = Language.tbServiceMode1[IDXLanguage];
            lbFehlercodes.Content = Language.lbFehlercodes[IDXLanguage];
            btnDebug.Content = Language.btnDebug[IDXLanguage];
            btnDTM.Content = Language.btnDTM[IDXLanguage];
            tbFactory.Text = Language.tbFactory[IDXLanguage];
            lbPassFactory.Content = Language.lbPassFactory[IDXLanguage];
            btnConFactory.Content = Language.btnConFactory[IDXLanguage];
            tbStartmenu.Text = Language.tbStartmenu[IDXLanguage];
            btnShowStartMenu.Content = Language.btnConFactory[IDXLanguage];
            TabPU36SettingsA.Header = Language.TabPU36SettingsA[IDXLanguage];
            tbBerechnungA.Text = Language.tbBerechnungA[IDXLanguage];
            lbCoeffA.Content = Language.lbCoeffA[IDXLanguage];
            tbBordersA.Text = Language.tbBordersA[IDXLanguage];
            lbLowerBorderA.Content = Language.lbLowerBorderA[IDXLanguage];
            lbUpperBorderA.Content = Language.lbUpperBorderA[IDXLanguage];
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
            btnScaleDown.ToolTip = Language.ttbtnScaleDown[IDXLanguage];
            btnScaleUp.ToolTip = Language.ttbtnScaleUp[IDXLanguage];
            btnSetZeroA.ToolTip = Language.ttbtnSetZeroA[IDXLanguage];
            btnClrA.ToolTip = Language.ttbtnClrA[IDXLanguage];
            lbConStateColor.ToolTip = Language.ttlbConStateColor[IDXLanguage];
            rbtnExcelMod.ToolTip = Language.ttrbtnExcelMod[IDXLanguage];
            rbtnExcelMan.ToolTip = Language.ttrbtnExcelMan[IDXLanguage];
            tbKalibrierung.Text = Language.tbKalibrierung[IDXLanguage];
            lbCoeffGain.Content = Language.lbCoeffGain[IDXLanguage];
            btnSetCoeffChA.Content = Language.btnSetCoeffChA[IDXLanguage];
            lbStepGain.Content = Language.lbStepGain[IDXLanguage];
            btnSaveCoeffChA.Content = Language.btnSaveCoeffChA[IDXLanguage];
            gbISTValueCal.Header = Language.gbISTValueCal[IDXLanguage];
            rbtnTemperatur.Content = Language.rbtnTemperatur[IDXLanguage];
            rbtnService.Content = Language.rbtnService[IDXLanguage];
            rbtnFactory.Content = Language.rbtnFactory[IDXLanguage];
            rbtnDefinitionA.Content = Language.rbtnDefinitionA[IDXLanguage];
            rbtnResolutionA.Content = Language.rbtnResolutionA[IDXLanguage];
            rbtnCalibrationA.Content = Language.rbtnCalibrationA[IDXLanguage];
            rbtnMA.Content = Language.rbtnMA[IDXLanguage];
            rbtnMMA.Content = Language.rbtnMMA[IDXLanguage];
            rbtnUMA.Content = Language.rbtnUMA[IDXLanguage];
            rbtnINCHA.Content = Language.rbtnINCHA[IDXLanguage];
            rbtnMILA.Content = Language.rbtnMILA[IDXLanguage];
            rbtnGaugeA.Content = Language.rbtnGaugeA[IDXLanguage];
            btnReduceChA.ToolTip = Language.ttbtnReduceChA[IDXLanguage];
            btnRiseChA.ToolTip = Language.ttbtnRiseChA[IDXLanguage];
            rbtnChannelA.ToolTip = Language.ttrbtnChannelA[IDXLanguage];
            rbtnChannelB.ToolTip = Language.ttrbtnChannelB[IDXLanguage];
            rbtnChannelApB.ToolTip = Language.ttrbtnChannelApB[IDXLanguage];
            rbtnChannelAmB.ToolTip = Language.ttrbtnChannelAmB[IDXLanguage];
        }
        #endregion

        #region NameDevice_ToolTipOpening
        /// <summary>
        /// Replaces the tooltip with type, serial number and firmware as tab-aligned lines, read
        /// from the device object when the tooltip opens.
        /// </summary>
        private void NameDevice_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            lbNameDevice.ToolTip = string.Format("TYP\t: {0}\nSNR\t: {1}\nFW\t: {2}", MFP2.DeviceInformation.Kennung, MFP2.DeviceInformation.Seriennummer, MFP2.DeviceInformation.FWversion);
        }
        #endregion

        #region Fuction ComparPort
        /// <summary>
        /// Walks HKLM\SYSTEM\CurrentControlSet\Enum one enumerator key at a time. Subkeys whose
        /// names start with VID_&lt;VID&gt;, any one character and PID_&lt;PID&gt; (case ignored)
        /// are opened, and each instance's Device Parameters\PortName is collected. A matching key
        /// such as "VID_0D1D&amp;PID_F006" yields one name per instance, including devices not
        /// attached now, so the caller filters the list. A missing subkey makes OpenSubKey return
        /// null, which then throws; the constructor catches it.
        /// </summary>
        private List<string> ComPortNames(String VID, String PID)
        {
            // The unescaped dot accepts whatever single separator stands between the VID and PID
            // parts.
            String pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
            List<string> comports = new List<string>();

            RegistryKey rk1 = Registry.LocalMachine;
            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            foreach (String s3 in rk2.GetSubKeyNames())
            {
                RegistryKey rk3 = rk2.OpenSubKey(s3);
                foreach (String s in rk3.GetSubKeyNames())
                {
                    if (_rx.Match(s).Success)
                    {
                        RegistryKey rk4 = rk3.OpenSubKey(s);
                        foreach (String s2 in rk4.GetSubKeyNames())
                        {
                            RegistryKey rk5 = rk4.OpenSubKey(s2).OpenSubKey("Device Parameters");
                            comports.Add((string)rk5.GetValue("PortName"));
                        }
                    }
                }
            }
            return comports;
        }
        #endregion

        #region TIMER

        #region Analog
        /// <summary>
        /// Runs every 100 ms once connected. It exports a record for a new flagged value, redraws
        /// the scale, polls status registers and rotates the needle to the reading shown in
        /// lbMeas1.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // A new value flagged in Foot[0] writes one record before the flag is cleared. The
            // order matters, because cvMesswert_MouseDown reads this flag to take Foot[0].Val
            // instead of the label.
            if (MFP2.Foot[0].newVal)
            {
                if (SendData != null)
                {
                    cvMesswert_MouseDown(sender, null);
                }
                MFP2.Foot[0].newVal = false;
            }
            // Redrawn on every tick so the ticks follow canvas size changes once layout has run.
            RenderTicks();
            double messVal = 0;

            if (MFP2.Kanal[4].Messwert != null)
            {
                try
                {
                    // Status texts shown in place of a number put the needle at 0. Otherwise the
                    // label is parsed in the current culture and multiplied by the channel A
                    // coefficient from tbCoeffA.
                    if (Convert.ToString(lbMeas1.Content) != "no Device"
                        && Convert.ToString(lbMeas1.Content) != "Error"
                        && Convert.ToString(lbMeas1.Content) != "error"
                        && Convert.ToString(lbMeas1.Content) != "Out of Range"
                        && Convert.ToString(lbMeas1.Content) != "Missing Probe")
                    {
                        messVal = Convert.ToDouble(lbMeas1.Content);
                        messVal = MFP2.Kanal[4].Coeff * messVal;
                    }
                    else
                    {
                        messVal = 0;
                    }
                    //zweiter statusabruf f³r OF/UF
                    if (apt > 10)
                    {
                        // apt counts 0 to 11, so the two status registers are read on every 12th
                        // tick, about every 1.2 s. A tick that throws before this point neither
                        // reads nor counts.
                        MFP2.SetCommand("REGR,2038");
                        MFP2.SetCommand("REGR,2058");
                        apt = 0;
                    }
                    else
                    {
                        apt++;
                    }

                    // winkel = 62 / 40 × (messVal × scale_view_faktor + 20) − 31. With factor 1, 0
                    // gives 0°, 10 gives 1.55 × 30 − 31 = 15.5°, and 20 gives 31° at the scale
                    // end. With factor 10 the ends are reached at ±2.
                    winkel = mOverallAngle / (mMax - mMin) * ((messVal * scale_view_faktor) + 20) - mOverallAngle / 2;
                    // Clamped just past the ±31° scale ends, so out-of-range readings pin the
                    // needle at the edge.
                    if (winkel > 31.200000762939453) { winkel = 31.200000762939453; }
                    if (winkel < -31.200000762939453) { winkel = -31.200000762939453; }
                    System.Windows.Media.RotateTransform trans = new System.Windows.Media.RotateTransform((winkel));
                    this.cvZeiger.RenderTransform = trans;
                }
                catch
                {

                }
            }
        }

        /// <summary>
        /// Rebuilds the whole scale on each call. It draws one line per unit from mMin to mMax (41
        /// lines for 0..40), each rotated about the canvas centre by 1.55 × i − 31 degrees, and
        /// adds labels at multiples of 5.
        /// </summary>
        private void RenderTicks()
        {
            // Ticks is null until the XAML tree exists, so early calls do nothing.
            if (Ticks == null)
                return;

            Ticks.Children.Clear();

            for (double i = mMin; i <= mMax; i += 1)
            {
                // Same angle mapping as the needle, so ticks and needle agree; for example, i = 30
                // gives 15.5°.
                var trans = new RotateTransform(mOverallAngle / (mMax - mMin) * i - mOverallAngle / 2, Ticks.ActualWidth / 2, Ticks.ActualHeight / 2);
                var text = new TextBlock();
                // Each label is the unit's distance from the centre unit 20, divided by the scale
                // factor; i = 25 with factor 100 reads 0.05.
                text.Text = string.Format("{0}", (i - 20) / scale_view_faktor);

                // The label anchor lies 10 units beyond the long tick end and turns with the tick;
                // the text is then centred on it by half its measured size.
                var topmiddle = trans.Transform(new Point(Ticks.ActualWidth / 2, LineYMax - 10));

                Size size = CalculateTextSize(text.Text, text.FontSize);
                var transfromat = new TranslateTransform();
                transfromat.X = topmiddle.X - (size.Width / 2);
                transfromat.Y = topmiddle.Y - (size.Height / 2);
                text.RenderTransform = transfromat;
                text.Foreground = Brushes.White;
                text.FontWeight = FontWeight;

                var lin = new Line();
                // Long thick ticks at 0, 20 and 40; 40 is caught by i == mMax because 40 − 40 > 10
                // is false. Long thin ticks fall at 10 and 30, medium ticks at other multiples of
                // 5 and short ticks elsewhere. Only the first three kinds get a label.
                if ((i % 20 == 0 && mMax - i > 10) || i == mMax)
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMax;
                    lin.StrokeThickness = 3;
                    Ticks.Children.Add(text);
                }
                else if (i % 10 == 0)
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMax;
                    lin.StrokeThickness = 1;
                    Ticks.Children.Add(text);
                }
                else if (i % 5 == 0)
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMid;
                    lin.StrokeThickness = 1;
                    Ticks.Children.Add(text);
                }
                else
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMin;
                    lin.StrokeThickness = 1;
                }

                lin.Stroke = Brushes.White;
                lin.X1 = Ticks.ActualWidth / 2;
                lin.X2 = Ticks.ActualWidth / 2;
                lin.RenderTransform = trans;
                Ticks.Children.Add(lin);

            }
        }

        /// <summary>
        /// Measures text in the window's own font, so RenderTicks can centre labels that are drawn
        /// with the same font weight.
        /// </summary>
        private Size CalculateTextSize(string tString, double tFontSize)
        {
            Typeface typeface = new Typeface(FontFamily, FontStyle, FontWeight, FontStretch);
            FormattedText formattedText = new FormattedText(tString, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, tFontSize, Foreground);
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Dial magnification: readings are multiplied by it before the angle mapping, so 1, 10 and
        /// 100 show ranges of ±20, ±2 and ±0.2.
        /// </summary>
        private int scale_view_faktor = 1;
        /// <summary>
        /// Cycles 1 → 10 → 100 → 1, and an unexpected value resets to 1; the scale is redrawn at
        /// once rather than on the next tick.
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
                    scale_view_faktor = 1;
                    break;
                default:
                    scale_view_faktor = 1;
                    break;
            }
            RenderTicks();
        }

        /// <summary>
        /// Cycles the other way, 1 → 100 → 10 → 1.
        /// </summary>
        private void btnScaleDown_Click(object sender, RoutedEventArgs e)
        {
            switch (scale_view_faktor)
            {
                case 1:
                    scale_view_faktor = 100;
                    break;
                case 10:
                    scale_view_faktor = 1;
                    break;
                case 100:
                    scale_view_faktor = 10;
                    break;
                default:
                    scale_view_faktor = 1;
                    break;
            }
            RenderTicks();
        }

        /// <summary>
        /// Leaves the window at a height of 330.
        /// </summary>
        private void ResizeWindow()
        {
            double ysize = 140;
            if (cvAnalogBar_A.Visibility == Visibility.Visible)
            {
                ysize += cvAnalogBar_A.Height;
            }
            ysize = 330;
            this.Height = ysize;
        }

        /// <summary>
        /// Sends a zero preset to the selected channel, or to both in the combined modes. It then
        /// resets min/max tracking of the IG_Channel entry to ±99999, so the next reading replaces
        /// both, and marks the entry as offset.
        /// </summary>
        private void btnSetZeroA_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnA.IsChecked == true)
            {
                MFP2.SetCommand("PRE,4,0");
            }
            else if (rbtnB.IsChecked == true)
            {
                MFP2.SetCommand("PRE,5,0");
            }
            else
            {
                MFP2.SetCommand("PRE,4,0");
                MFP2.SetCommand("PRE,5,0");
            }
            MFP2.Kanal[IG_Channel].Max = -99999;
            MFP2.Kanal[IG_Channel].Min = 99999;
            MFP2.Kanal[IG_Channel].Offset = true;

            lbDZ_A.Visibility = Visibility.Visible;

        }

        /// <summary>
        /// Steps the resolution one decimal finer by matching the label text against DefaultRes. At
        /// six decimals, or with an unknown label, nothing changes. The new Res goes to the
        /// IG_Channel entry, so in combined modes it affects the last single channel chosen.
        /// </summary>
        private void btnResAPlus_Click(object sender, RoutedEventArgs e)
        {
            string ActRes = "";
            ActRes = System.Convert.ToString(lbResY3.Content);
            if (ActRes == DefaultRes[0])
            {
                lbResY3.Content = DefaultRes[1];
                MFP2.Kanal[IG_Channel].Res = 1;
            }
            else if (ActRes == DefaultRes[1])
            {
                lbResY3.Content = DefaultRes[2];
                MFP2.Kanal[IG_Channel].Res = 2;
            }
            else if (ActRes == DefaultRes[2])
            {
                lbResY3.Content = DefaultRes[3];
                MFP2.Kanal[IG_Channel].Res = 3;
            }
            else if (ActRes == DefaultRes[3])
            {
                lbResY3.Content = DefaultRes[4];
                MFP2.Kanal[IG_Channel].Res = 4;
            }
            else if (ActRes == DefaultRes[4])
            {
                lbResY3.Content = DefaultRes[5];
                MFP2.Kanal[IG_Channel].Res = 5;
            }
            else if (ActRes == DefaultRes[5])
            {
                lbResY3.Content = DefaultRes[6];
                MFP2.Kanal[IG_Channel].Res = 6;
            }

        }

        /// <summary>
        /// One decimal coarser, stopping at zero decimals; an unknown label text leaves everything
        /// unchanged.
        /// </summary>
        private void btnResAMinus_Click(object sender, RoutedEventArgs e)
        {
            string ActRes = "";
            ActRes = System.Convert.ToString(lbResY3.Content);
            if (ActRes == DefaultRes[6])
            {
                lbResY3.Content = DefaultRes[5];
                MFP2.Kanal[IG_Channel].Res = 5;
            }
            else if (ActRes == DefaultRes[5])
            {
                lbResY3.Content = DefaultRes[4];
                MFP2.Kanal[IG_Channel].Res = 4;
            }
            else if (ActRes == DefaultRes[4])
            {
                lbResY3.Content = DefaultRes[3];
                MFP2.Kanal[IG_Channel].Res = 3;
            }
            else if (ActRes == DefaultRes[3])
            {
                lbResY3.Content = DefaultRes[2];
                MFP2.Kanal[IG_Channel].Res = 2;
            }
            else if (ActRes == DefaultRes[2])
            {
                lbResY3.Content = DefaultRes[1];
                MFP2.Kanal[IG_Channel].Res = 1;
            }
            else if (ActRes == DefaultRes[1])
            {
                lbResY3.Content = DefaultRes[0];
                MFP2.Kanal[IG_Channel].Res = 0;
            }
        }

        /// <summary>
        /// Hides channel A's bar and updates the toggle and its label to match.
        /// </summary>
        private void btnChADis_Click(object sender, RoutedEventArgs e)
        {
            cvAnalogBar_A.Visibility = Visibility.Hidden;
            ResizeWindow();
            tglbtnAEn.IsChecked = false;
            lbAEnabled.Content = "Disabled";
        }

        /// <summary>
        /// Shows or hides channel A's bar from the toggle state and keeps the label text in step.
        /// </summary>
        private void tglbtnAEn_Click(object sender, RoutedEventArgs e)
        {

            if (tglbtnAEn.IsChecked == true)
            {
                cvAnalogBar_A.Visibility = Visibility.Visible;
                ResizeWindow();
                lbAEnabled.Content = "Enabled";
            }
            else
            {
                cvAnalogBar_A.Visibility = Visibility.Hidden;
                ResizeWindow();
                lbAEnabled.Content = "Disabled";
            }



        }

        #endregion

        #endregion

        #region EREIGNISSE
        #region Page Messung

        #endregion

        #region Page Einstellungen

        #region Subseite A Tab 1

        #region Widgets

        #region Service Menu
        /// <summary>
        /// Opens the service menu. The full-access code is built from the current local time: the
        /// first letter of the English weekday name, then day, hour, month and minute, each without
        /// leading zeros. A Tuesday, day 5, hour 14, month 3, minute 7 gives "T" + "5" + "14" + "3"
        /// + "7" = "T51437". That code enables the debug and DTM buttons; the master password opens
        /// the menu with both disabled.
        /// </summary>
        private void btnConPC_Click(object sender, RoutedEventArgs e)
        {
            DateTime systemtime = DateTime.Now;
            RALVIDOR_check_entry RALVIDOR = new RALVIDOR_check_entry();


            if (tbPC.Text == (Convert.ToString(systemtime.DayOfWeek).Substring(0, 1) + Convert.ToString(systemtime.Day) + Convert.ToString(systemtime.Hour) + Convert.ToString(systemtime.Month) + Convert.ToString(systemtime.Minute)))
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;

                btnDebug.IsEnabled = true;
                btnDTM.IsEnabled = true;
            }
            else if (tbPC.Text == Constants.MasterPassword)
            {
                MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = false;
                btnDTM.IsEnabled = false;

            }
            else if (System.Environment.UserDomainName == "AST")
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
                btnDTM.IsEnabled = true;
            }
            else
            {
                MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
            }
            // Moves focus away from the code box, whatever the outcome.
            rbtnService.Focus();
        }

        #region Temperatur
        /// <summary>
        /// Opens at most one gauge window, creating a new one only when none exists or the previous
        /// one has been closed. Before opening, the selected interface's Index is sent with command
        /// e30 and remembered as AktListIndex.
        /// </summary>
        private void btnDigVal_Click(object sender, RoutedEventArgs e)
        {
            if (Digit == null)
            {
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand(string.Format("e30,{0}", MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index));
                Digit = new DigVal();
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }
            else if (!Digit.IsLoaded)
            {
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand(string.Format("e30,{0}", MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index));
                Digit = new DigVal();
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }

        }

        /// <summary>
        /// Validates all six temperature borders first, parsed in the current culture. Each box
        /// that fails is reset to 19 (lower) or 21 (upper), written to the device and flagged. Only
        /// if all six parse does the temperature window open, once at a time.
        /// </summary>
        private void btnOpenTemp_Click(object sender, RoutedEventArgs e)
        {
            #region
            bool error = false;
            try
            {
                MFP2.Temperatur[0].LBorder = Convert.ToDouble(tbT1LB.Text);
            }
            catch
            {
                tbT1LB.Text = "19";
                error = true;
                MFP2.Temperatur[0].LBorder = 19;
            }
            try
            {
                MFP2.Temperatur[0].UBorder = Convert.ToDouble(tbT1UB.Text);
            }
            catch
            {
                tbT1UB.Text = "21";
                error = true;
                MFP2.Temperatur[0].UBorder = 21;
            }
            try
            {
                MFP2.Temperatur[1].LBorder = Convert.ToDouble(tbT2LB.Text);
            }
            catch
            {
                tbT2LB.Text = "19";
                error = true;
                MFP2.Temperatur[1].LBorder = 19;
            }
            try
            {
                MFP2.Temperatur[1].UBorder = Convert.ToDouble(tbT2UB.Text);
            }
            catch
            {
                tbT2UB.Text = "21";
                error = true;
                MFP2.Temperatur[1].UBorder = 21;
            }
            try
            {
                MFP2.Temperatur[2].LBorder = Convert.ToDouble(tbT3LB.Text);
            }
            catch
            {
                tbT3LB.Text = "19";
                error = true;
                MFP2.Temperatur[2].LBorder = 19;
            }
            try
            {
                MFP2.Temperatur[2].UBorder = Convert.ToDouble(tbT3UB.Text);
            }
            catch
            {
                tbT3UB.Text = "21";
                error = true;
                MFP2.Temperatur[2].UBorder = 21;
            }
            #endregion
            if (error)
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
            }
            else
            {
                #region
                if (TempMan == null)
                {
                    TempMan = new Temperatur();
                    TempMan.SetDevice(ref MFP2);
                    TempMan.Topmost = true;
                    TempMan.Show();
                }
                else if (!TempMan.IsLoaded)
                {
                    TempMan = new Temperatur();
                    TempMan.SetDevice(ref MFP2);
                    TempMan.Topmost = true;
                    TempMan.Show();
                }
                #endregion
            }
        }

        #endregion
        #region Excel Data Transmission
        private void btnSetTKVal1X1_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSetTKVal2X1_Click(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #endregion

        #endregion

        #region Auswahlmen³

        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {
        }
        #region Navigate del Menu Ausw³ge
        /// <summary>
        /// Each menu button shows its own panel and hides the other six, so exactly one of these
        /// seven panels is visible.
        /// </summary>
        private void rbtnDigMessmittelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Visible;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        private void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Visible;

        }

        private void rbtnExtTriggerMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Visible;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        private void rbtnFactory_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Visible;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // Clears any earlier code entry each time the panel opens.
            tbPCFactory.Text = "";
        }

        private void rbtnService_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Visible;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // Clears any earlier code entry each time the panel opens.
            tbPC.Text = "";
        }

        private void rbtnTemperature(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Visible;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }
        #endregion

        #endregion

        #region Subseite A Tab 2

        #region Widgets

        #region Definition
        /// <summary>
        /// Shows the definition panel and copies the checked unit into both tolerance unit labels;
        /// with no unit checked, the labels keep their text.
        /// </summary>
        private void rbtnDefinitionA_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
            dpDefinitionA.Visibility = Visibility.Visible;
            if (rbtnMA.IsChecked == true)
            {
                lbUT.Content = "m";
                lbLT.Content = "m";
            }
            else if (rbtnMMA.IsChecked == true)
            {
                lbUT.Content = "mm";
                lbLT.Content = "mm";
            }
            else if (rbtnUMA.IsChecked == true)
            {
                lbUT.Content = "µm";
                lbLT.Content = "µm";
            }
            else if (rbtnINCHA.IsChecked == true)
            {
                lbUT.Content = "inch";
                lbLT.Content = "inch";
            }
            else if (rbtnMILA.IsChecked == true)
            {
                lbUT.Content = "mil";
                lbLT.Content = "mil";
            }
            else if (rbtnGaugeA.IsChecked == true)
            {
                lbUT.Content = "gauge";
                lbLT.Content = "gauge";
            }
        }

        #region Calibration
        private void rbtnResolutionA_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionA.Visibility = Visibility.Visible;
            dpDefinitionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
        }

        #region Calibration Password check from here
        /// <summary>
        /// Opens the password dialog unless one is already open; its Closed event runs
        /// frmPasswordGridX1_closing.
        /// </summary>
        private void rbtnCalibrationA_Click(object sender, RoutedEventArgs e)
        {
            if (Password == null)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += frmPasswordGridX1_closing;
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else if (!Password.IsLoaded)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += frmPasswordGridX1_closing;
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
        }

        /// <summary>
        /// Runs when the dialog closes and continues only if it was confirmed and the entry equals
        /// the master password. It then starts the 50 ms copy timer, shows the calibration panel
        /// and mirrors the channel mode. Both coefficients are read from the device with DTF,n,? in
        /// invariant culture, falling back to 1.0. The text box shows the selected single channel's
        /// coefficient, or 1 in combined modes.
        /// </summary>
        private void frmPasswordGridX1_closing(object sender, EventArgs e)
        {
            if (Password.Result)
            {
                if (Password.Wert == Constants.MasterPassword)
                {
                    try
                    {
                        if (CalibrateChA != null)
                        {
                            // The interval is set again on every successful entry; Start on a
                            // running timer keeps the single timer going.
                            CalibrateChA.Interval = new TimeSpan(0, 0, 0, 0, 50);
                        }
                        CalibrateChA.Start();

                        dpResolutionA.Visibility = Visibility.Hidden;
                        dpDefinitionA.Visibility = Visibility.Hidden;
                        dpCalibration.Visibility = Visibility.Visible;

                        if (rbtnA.IsChecked == true)
                        {
                            rbtnChannelA.IsChecked = true;
                        }
                        else if (rbtnB.IsChecked == true)
                        {
                            rbtnChannelB.IsChecked = true;
                        }
                        else if (rbtnAplusB.IsChecked == true)
                        {
                            rbtnChannelApB.IsChecked = true;
                        }
                        else if (rbtnAminusB.IsChecked == true)
                        {
                            rbtnChannelAmB.IsChecked = true;
                        }

                        try
                        {
                            // The device answers with a point decimal, so invariant culture is
                            // used here, while the text box below shows the value in the current
                            // culture.
                            ChannelA.coeff = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            ChannelA.coeff = 1.0;
                        }

                        try
                        {
                            ChannelB.coeff = Convert.ToDouble(MFP2.GetSettings("DTF,1,?"), System.Globalization.CultureInfo.InvariantCulture);
                        }
                        catch
                        {
                            ChannelB.coeff = 1.0;
                        }

                        if (rbtnChannelA.IsChecked == true)
                        {
                            tbCoeffChA.Text = Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else if (rbtnChannelB.IsChecked == true)
                        {
                            tbCoeffChA.Text = Convert.ToString(ChannelB.coeff, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        else
                        {
                            tbCoeffChA.Text = "1";
                        }

                        cbRiseChA.SelectedItem = cBi100n;
                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
        }

        #endregion
        #endregion

        #endregion

        #endregion

        #region Extra SeldaNia

        #endregion

        #region Extra hauptmen³tabs

        #endregion

        #region Debug

        /// <summary>
        /// Toggles the debug console, using the send button's state as the switch. Turning it on
        /// clears all boxes, enables the controls and clears MesswertFlag; turning it off disables
        /// them and sets the flag again.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            if (!btnTransmit.IsEnabled)
            {
                tbTransmit.Clear();
                tbSend.Clear();
                tbReceive.IsEnabled = true;
                tbReceive.Clear();
                tbReceive.ScrollToHome();
                tbReceive.IsEnabled = true;
                btnTransmit.IsEnabled = true;
                tbTransmit.IsEnabled = true;
                btnClearReceive.IsEnabled = true;
                MFP2.Messwertflag.MesswertFlag = false;
            }
            else
            {
                btnTransmit.IsEnabled = false;
                tbTransmit.IsEnabled = false;
                btnClearReceive.IsEnabled = false;
                MFP2.Messwertflag.MesswertFlag = true;
            }
        }

        /// <summary>
        /// Keyword entries write fixed register sets with SetReg; two of them then run the DTM
        /// first-time setup for their device type, and #DTM-INIT runs only the setup. Any other
        /// text is sent as a raw command, with its first comma field stored in Debug.cmd and
        /// DebugFlag set. Empty text does nothing.
        /// </summary>
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            if (tbTransmit.Text != "")
            {
                if (tbTransmit.Text == "#PU41motion")
                {
                    MFP2.SetReg("EEPW,0000,A1014000");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F004");
                    MFP2.SetReg("EEPW,0028,31425550");
                    MFP2.SetReg("EEPW,002C,746F6D20");
                    MFP2.SetReg("EEPW,0030,006E6F69");
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");
                    MFP2.SetReg("EEPW,0260,00010003");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#PU41")
                {
                    MFP2.SetReg("EEPW,0000,00054210");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F005");
                    MFP2.SetReg("EEPW,0028,31425550");
                    MFP2.SetReg("EEPW,002C,00000000");
                    MFP2.SetReg("EEPW,0030,00000000");
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");
                    MFP2.SetReg("EEPW,0260,00000000");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");
                    DTMInit("Dallavel");
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#PU42")
                {
                    MFP2.SetReg("EEPW,0000,00044211");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F006");
                    MFP2.SetReg("EEPW,0028,32425550");
                    MFP2.SetReg("EEPW,002C,00000000");
                    MFP2.SetReg("EEPW,0030,00000000");
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");
                    MFP2.SetReg("EEPW,0260,00000000");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");
                    DTMInit("RALVIDOR");
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#DTM-INIT")
                {
                    DTMInit("Dallavel");
                }
                else
                {
                    string[] cmdsplit = tbTransmit.Text.Split(',');
                    MFP2.Debug.cmd = cmdsplit[0];
                    MFP2.Debug.DebugFlag = true;
                    MFP2.SetCommand(tbTransmit.Text);
                }
            }
        }

        /// <summary>
        /// Shows the wait cursor while a temporary DTM_Modul runs its first-time setup on MFP2. The
        /// #PU42 keyword's type selects DTM_FirstINIT_PU42; every other type string runs
        /// DTM_FirstINIT_PU41.
        /// </summary>
        private void DTMInit(string ChType)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            DTM_Modul DTM_Opt = new DTM_Modul();
            DTM_Opt.SetDevice(ref MFP2);
            switch (ChType)
            {
                case "Dallavel":
                    DTM_Opt.DTM_FirstINIT_PU41();
                    break;
                case "RALVIDOR":
                    DTM_Opt.DTM_FirstINIT_PU42();
                    break;
                default:
                    DTM_Opt.DTM_FirstINIT_PU41();
                    break;
            }

            DTM_Opt.ClearDevice();
            DTM_Opt = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();
        }
        #endregion

        #region ToOpen Page
        /// <summary>
        /// GotFocus is a bubbling routed event, so this runs whenever focus enters the tab or any
        /// control inside it. Each time it resizes the window and sets MesswertFlag.
        /// </summary>
        private void TabPU36_GotFocus(object sender, RoutedEventArgs e)
        {
            ResizeWindow();
            MFP2.Messwertflag.MesswertFlag = true;

        }
        #endregion

        #region

        #endregion

        #region
        /// <summary>
        /// Enter in the code box runs the check and marks the key handled, so it goes no further.
        /// </summary>
        private void tbPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnConPC_Click(sender, new RoutedEventArgs());
                btnDebug.Focus();
                e.Handled = true;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Reconnects by closing, waiting half a second and opening again; the wait runs on the UI
        /// thread, so the window does not respond during it.
        /// </summary>
        private void lbConStateColor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MFP2.Close();
            Thread.Sleep(500);
            MFP2.Open();
        }
        #endregion

        #region
        private void cbChannelC2A_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }
        #endregion

        #region
        /// <summary>
        /// Pushes the settings panels into the device and export state. It sets unit code 1 to 6
        /// (m, mm, µm, inch, thou, µinch) on the IG_Channel entry, the tolerances, the export
        /// trigger and the packed header list with its fixed-slot flags. It runs at start-up and
        /// whenever tab 0 of the main menu is selected.
        /// </summary>
        public void ReadPar()
        {
            //einträge in Dateninterpretation
            if (rbtnMA.IsChecked == true)
            {
                MFP2.Kanal[IG_Channel].Unit = 1;
                lbUnitMin1.Content = "m";
                lbUnitMax2.Content = "m";
            }
            else if (rbtnMMA.IsChecked == true)
            {
                MFP2.Kanal[IG_Channel].Unit = 2;
                lbUnitMin1.Content = "mm";
                lbUnitMax2.Content = "mm";
            }
            else if (rbtnUMA.IsChecked == true)
            {
                MFP2.Kanal[IG_Channel].Unit = 3;
                lbUnitMin1.Content = "µm";
                lbUnitMax2.Content = "µm";
            }
            else if (rbtnINCHA.IsChecked == true)
            {
                MFP2.Kanal[IG_Channel].Unit = 4;
                lbUnitMin1.Content = "inch";
                lbUnitMax2.Content = "inch";
            }
            else if (rbtnMILA.IsChecked == true)
            {
                MFP2.Kanal[IG_Channel].Unit = 5;
                lbUnitMin1.Content = "thou";
                lbUnitMax2.Content = "thou";
            }
            else if (rbtnGaugeA.IsChecked == true)
            {
                MFP2.Kanal[IG_Channel].Unit = 6;
                lbUnitMin1.Content = "µinch";
                lbUnitMax2.Content = "µinch";
            }

            #region
            // Both tolerances are set together, so one unparsable box resets both to ±99999.
            try
            {
                MFP2.Kanal[IG_Channel].LTolerance = Convert.ToDouble(tbLTA.Text);
                MFP2.Kanal[IG_Channel].UTolerance = Convert.ToDouble(tbUTA.Text);
            }
            catch
            {
                MFP2.Kanal[IG_Channel].LTolerance = -99999;
                MFP2.Kanal[IG_Channel].UTolerance = 99999;
            }
            #endregion

            int SelIDX = cbExcelTrigger.SelectedIndex;
            // Clears DontOpen, which ExcelTimer_Tick checks to stop itself.
            if (SendData != null)
            {
                SendData.Open.DontOpen = false;
            }
            // Trigger index 0 and 3 stop the timer and disable F9, 1 enables F9, and 2 runs
            // ExcelTimer every tbTimeSpan seconds. Text that is not a whole number up to 32767
            // shows an error and falls back to index 0.
            switch (SelIDX)
            {
                case 0:
                    ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
                case 1:
                    ExcelTimer.Stop();
                    KeyEvent = true;
                    break;
                case 2:
                    try
                    {
                        ExcelTimer.Stop();
                        // Example: "5" gives a 5 s interval; stopping first makes a changed
                        // interval take effect from a fresh start.
                        ExcelTimer.Interval = new TimeSpan(0, 0, 0, Convert.ToInt16(tbTimeSpan.Text), 0);
                        ExcelTimer.Start();
                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBTimeStep[LanguageFlag]);
                        cbExcelTrigger.SelectedIndex = 0;
                    }
                    KeyEvent = false;
                    break;
                case 3:
                    ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
            }

            // Headers are packed from position 0 in checkbox order, while Transfer keeps fixed
            // slots. With only the reading and T1 checked, idx ends at 1, the headers are [channel
            // A name, T1 name], and Transfer[3] and Transfer[6] are true.
            idx = -1;
            if (MFP2 != null)
            {
                if (cBNr.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Nr";
                    Transfer[0] = true;
                }
                else
                {
                    Transfer[0] = false;
                }
                if (cBTime.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Time";
                    Transfer[1] = true;
                }
                else
                {
                    Transfer[1] = false;
                }
                if (cBName.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Channel";
                    Transfer[2] = true;
                }
                else
                {
                    Transfer[2] = false;
                }

                if (cBA.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Kanal[4].Name;
                    Transfer[3] = true;
                }
                else
                {
                    Transfer[3] = false;
                }
                if (cBA_Min.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Min " + MFP2.Kanal[4].Name;
                    Transfer[4] = true;
                }
                else
                {
                    Transfer[4] = false;
                }
                if (cBA_Max.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Max " + MFP2.Kanal[4].Name;
                    Transfer[5] = true;
                }
                else
                {
                    Transfer[5] = false;
                }

                if (cBT1.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Temperatur[0].Name;
                    Transfer[6] = true;
                }
                else
                {
                    Transfer[6] = false;
                }
                if (cBT2.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Temperatur[1].Name;
                    Transfer[7] = true;
                }
                else
                {
                    Transfer[7] = false;
                }
                if (cBT3.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Temperatur[2].Name;
                    Transfer[8] = true;
                }
                else
                {
                    Transfer[8] = false;
                }
            }
        }
        #endregion

        #region

        /// <summary>
        /// Writes one record per tick and stops the timer once the exporter has set DontOpen.
        /// </summary>
        private void ExcelTimer_Tick(object sender, EventArgs e)
        {
            if (SendData != null)
            {
                cvMesswert_MouseDown(sender, null);
            }
            if (SendData.Open.DontOpen)
            {
                ExcelTimer.Stop();
            }
        }

        #endregion
        #region

        /// <summary>
        /// SelectionChanged bubbles, so selection changes inside the tab content arrive here too.
        /// Settings are reapplied through ReadPar only while the main tab index is 0.
        /// </summary>
        private void TabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                int MenuIndex = TabMainMenu.SelectedIndex;
                switch (MenuIndex)
                {
                    case 0:
                        MFP2.Messwertflag.MesswertFlag = true;
                        ReadPar();
                        break;
                }
            }
        }
        #endregion
        #region

        private void lbNameDevice1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MFP2.LogPriNow();
        }
        #endregion
        #region

        /// <summary>
        /// The settings tab needs a taller window; because GotFocus bubbles, focus moving inside
        /// the tab sets the height again.
        /// </summary>
        private void TabPU36Settings_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Height = 700;
        }
        #endregion

        #region Excel Trigger
        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }
        #endregion
        #region
        /// <summary>
        /// Enter sends the command line and marks the key handled; focus then moves back to the
        /// service button.
        /// </summary>
        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnTransmit_Click(sender, new RoutedEventArgs());
                rbtnService.Focus();
                e.Handled = true;
            }
        }

        #endregion

        #region
        /// <summary>
        /// Writes RUN = 0 into section START of run.ini; this class never reads that key itself.
        /// </summary>
        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            RunIni.Write("RUN", "0", "START");
        }
        #endregion

        #region
        /// <summary>
        /// When the entered code matches and the user confirms, the device gets the RS command.
        /// Declining shows a no-change message, and a wrong code does nothing.
        /// </summary>
        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {
            if (tbPCFactory.Text == "1234")
            {
                if (MessageBox.Show(Language.msgBReset[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("RS");
                }
                else
                {
                    MessageBox.Show(Language.msgBNoChange[LanguageFlag]);
                }
            }
        }
        #endregion

        #region
        /// <summary>
        /// Opens the spreadsheet in mode 1 at row 1, column 1, with fixed German column titles.
        /// </summary>
        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {
            string[] myHeader = { "Nummer", "Zeit", "Kanal", "Messwert", "T1", "T2", "T3" };
            SendData.OpenExcel(1, 1, 1, myHeader);
        }
        #endregion

        #region
        /// <summary>
        /// Mode 2 starts at the typed row and column, with blank titles. Text that is not a whole
        /// number up to 32767 shows a configuration error instead.
        /// </summary>
        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int row = Convert.ToInt16(tbExcAdrRow.Text);
                int col = Convert.ToInt16(tbExcAdrCol.Text);
                string[] myHeader = { "", "", "", "", "", "", "" };
                SendData.OpenExcel(2, row, col, myHeader);
            }
            catch
            {
                MessageBox.Show(Language.msgBErrorExcelConfig[LanguageFlag]);
            }
        }
        #endregion
        #endregion

        #region Menü PU23
        /// <summary>
        /// F9 writes a record only while trigger index 1 has set KeyEvent and the exporter exists.
        /// </summary>
        private void window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F9 && KeyEvent && SendData != null)
            {
                cvMesswert_MouseDown(sender, null);
            }
        }
        #endregion

        #region Radiobuttons Formverarbeitung

        /// <summary>
        /// Sets the device to MATH,0 and PU42.CMD 0, disables the coefficient step buttons and
        /// saves "0" as activeChannel. The constructor also calls it with null arguments to restore
        /// this mode.
        /// </summary>
        private void rbtnAplusB_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("MATH,0");
            MFP2.PU42.CMD = 0;
            // Whichever radio of the measure/calibration pair is checked checks the other, so both
            // panels show the same mode.
            if (rbtnAplusB.IsChecked == true) { rbtnChannelApB.IsChecked = true; }
            if (rbtnChannelApB.IsChecked == true) { rbtnAplusB.IsChecked = true; }
            btnReduceChA.IsEnabled = false;
            btnRiseChA.IsEnabled = false;
            btnSetCoeffChA.IsEnabled = false;
            RunIni.Write("activeChannel", "0", "START");
        }

        /// <summary>
        /// Same as A+B with MATH,1, and saves "1" as activeChannel.
        /// </summary>
        private void rbtnAminusB_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("MATH,1");
            MFP2.PU42.CMD = 0;
            if (rbtnChannelAmB.IsChecked == true) { rbtnAminusB.IsChecked = true; }
            if (rbtnAminusB.IsChecked == true) { rbtnChannelAmB.IsChecked = true; }
            btnReduceChA.IsEnabled = false;
            btnRiseChA.IsEnabled = false;
            btnSetCoeffChA.IsEnabled = false;
            RunIni.Write("activeChannel", "1", "START");
        }

        /// <summary>
        /// Selects channel A alone: CMD 1, IG_Channel 4, shows ChannelA.coeff, enables the step
        /// buttons and saves "2"; no MATH command is sent.
        /// </summary>
        private void rbtnA_Click(object sender, RoutedEventArgs e)
        {
            MFP2.PU42.CMD = 1;
            IG_Channel = 4;
            if (rbtnA.IsChecked == true) { rbtnChannelA.IsChecked = true; }
            if (rbtnChannelA.IsChecked == true) { rbtnA.IsChecked = true; }
            tbCoeffChA.Text = Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.CurrentCulture);
            btnReduceChA.IsEnabled = true;
            btnRiseChA.IsEnabled = true;
            btnSetCoeffChA.IsEnabled = true;
            RunIni.Write("activeChannel", "2", "START");
        }

        /// <summary>
        /// Selects channel B alone: CMD 2, IG_Channel 5, shows ChannelB.coeff, enables the step
        /// buttons and saves "3".
        /// </summary>
        private void rbtnB_Click(object sender, RoutedEventArgs e)
        {
            MFP2.PU42.CMD = 2;
            IG_Channel = 5;
            if (rbtnB.IsChecked == true) { rbtnChannelB.IsChecked = true; }
            if (rbtnChannelB.IsChecked == true) { rbtnB.IsChecked = true; }
            tbCoeffChA.Text = Convert.ToString(ChannelB.coeff, System.Globalization.CultureInfo.CurrentCulture);
            btnReduceChA.IsEnabled = true;
            btnRiseChA.IsEnabled = true;
            btnSetCoeffChA.IsEnabled = true;
            RunIni.Write("activeChannel", "3", "START");
        }

        /// <summary>
        /// The typed value scales channel A in dispatcherTimer_Tick and sets CalcType 2. Unparsable
        /// text, including an empty box, is replaced by "1"; that raises this handler again, where
        /// it parses.
        /// </summary>
        private void tbCoeffA_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                try
                {
                    MFP2.Kanal[4].Coeff = System.Convert.ToDouble(tbCoeffA.Text);
                    MFP2.Kanal[4].CalcType = 2;
                }
                catch
                {
                    tbCoeffA.Text = "1";
                    MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                }
            }
        }
        #endregion
        #region Click to open DTM control
        /// <summary>
        /// Each click creates a new DTM window bound to the same device object; DTMConfig keeps
        /// only the latest.
        /// </summary>
        private void btnDTM_Click(object sender, RoutedEventArgs e)
        {
            DTMConfig = new DTM();
            DTMConfig.SetDevice(ref MFP2);
            DTMConfig.Topmost = true;
            DTMConfig.Show();
        }
        #endregion
        #region
        /// <summary>
        /// Builds one export record and hands it to SendData. Headers are the first idx + 1 packed
        /// titles. Values are appended from the channel flag (slot 2) onward in slot order, each
        /// step in its own try, so one failure leaves the rest. Decimal commas become points. A
        /// temperature fills its place only while the temperature window is open; otherwise the
        /// entry stays null.
        /// </summary>
        private void cvMesswert_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // All three arrays are sized from idx, so ReadPar must have run; with idx −1 they are
            // empty.
            String[] HeaderArray = new String[idx + 1];
            int ArrayIDX = -1;
            for (int i = 0; i < Transfer.Length; i++)
            {
                if (Transfer[i])
                {
                    ArrayIDX++;
                    HeaderArray[ArrayIDX] = HeaderCheckBox[ArrayIDX];
                }
            }
            String[] ValueArray = new string[idx + 1];
            bool[] isDigit = new bool[idx + 1];
            int ArrayIDX1 = -1;
            try
            {   //Channel
                if (Transfer[2] == true)
                {
                    ArrayIDX1++;
                    if (rbtnAplusB.IsChecked == true)
                    {
                        ValueArray[ArrayIDX1] = "A + B";
                        isDigit[ArrayIDX1] = true;
                    }
                    else if (rbtnAminusB.IsChecked == true)
                    {
                        ValueArray[ArrayIDX1] = "A - B";
                        isDigit[ArrayIDX1] = true;
                    }
                    else if (rbtnA.IsChecked == true)
                    {
                        ValueArray[ArrayIDX1] = "A";
                        isDigit[ArrayIDX1] = true;
                    }
                    else if (rbtnB.IsChecked == true)
                    {
                        ValueArray[ArrayIDX1] = "B";
                        isDigit[ArrayIDX1] = true;
                    }
                }
            }
            catch
            {

            }
            try
            {   //ISTWert
                if (Transfer[3] == true)
                {
                    ArrayIDX1++;
                    // A value flagged in Foot[0] takes precedence over the label. Either way the
                    // label text goes to the clipboard, and the true argument keeps it there after
                    // the program exits.
                    if (MFP2.Foot[0].newVal)
                    {
                        ValueArray[ArrayIDX1] = Convert.ToString(MFP2.Foot[0].Val).Replace(",", ".");
                        isDigit[ArrayIDX1] = true;
                        System.Windows.Clipboard.SetDataObject(lbMeas1.Content, true);
                    }
                    else
                    {
                        ValueArray[ArrayIDX1] = Convert.ToString(lbMeas1.Content).Replace(",", ".");
                        isDigit[ArrayIDX1] = true;
                        System.Windows.Clipboard.SetDataObject(lbMeas1.Content, true);
                    }
                }
            }
            catch
            {

            }
            try
            {   //MinWert
                if (Transfer[4] == true)
                {
                    ArrayIDX1++;
                    ValueArray[ArrayIDX1] = Convert.ToString(lbMin1.Content).Replace(",", ".");
                    isDigit[ArrayIDX1] = true;
                }
            }
            catch
            {

            }
            try
            {   //MaxWert
                if (Transfer[5] == true)
                {
                    ArrayIDX1++;
                    ValueArray[ArrayIDX1] = Convert.ToString(lbMax1.Content).Replace(",", ".");
                    isDigit[ArrayIDX1] = true;
                }
            }
            catch
            {

            }
            try
            {   //T1
                if (Transfer[6] == true)
                {
                    ArrayIDX1++;
                    if (TempMan != null)
                    {
                        if (TempMan.IsLoaded)
                        {
                            ValueArray[ArrayIDX1] = Convert.ToString(TempMan.lbT1Temp.Content).Replace(",", ".");
                            isDigit[ArrayIDX1] = true;
                        }
                    }
                }
            }
            catch
            {

            }
            try
            {   //T2
                if (Transfer[7] == true)
                {
                    ArrayIDX1++;
                    if (TempMan != null)
                    {
                        if (TempMan.IsLoaded)
                        {
                            ValueArray[ArrayIDX1] = Convert.ToString(TempMan.lbT2Temp.Content).Replace(",", ".");
                            isDigit[ArrayIDX1] = true;
                        }
                    }
                }
            }
            catch
            {

            }
            try
            {   //T3
                if (Transfer[8] == true)
                {
                    ArrayIDX1++;
                    if (TempMan != null)
                    {
                        if (TempMan.IsLoaded)
                        {
                            ValueArray[ArrayIDX1] = Convert.ToString(TempMan.lbT3Temp.Content).Replace(",", ".");
                            isDigit[ArrayIDX1] = true;
                        }
                    }
                }
            }
            catch
            {

            }
            SendData.PU23_WriteDataString(ValueArray, isDigit, HeaderArray);
        }
        #endregion
        #region
        /// <summary>
        /// Live update of channel A's lower tolerance; text that does not parse, including an empty
        /// box, sets −999999.
        /// </summary>
        private void tbLTA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[4].LTolerance = Convert.ToDouble(tbLTA.Text);
            }
            catch
            {
                MFP2.Kanal[4].LTolerance = -999999;
            }
        }

        /// <summary>
        /// Live update of channel A's upper tolerance; text that does not parse sets 999999.
        /// </summary>
        private void tbUTA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[4].UTolerance = Convert.ToDouble(tbUTA.Text);
            }
            catch
            {
                MFP2.Kanal[4].UTolerance = 999999;
            }
        }

        /// <summary>
        /// Undoes btnSetZeroA_Click: clears the zero offset on both channels with DZS,4 and DZS,5,
        /// resets min/max of IG_Channel to the ±99999 start values, clears Offset and hides the
        /// indicator.
        /// </summary>
        private void btnClrA_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("DZS,4");
            MFP2.SetCommand("DZS,5");
            MFP2.Kanal[IG_Channel].Max = -99999;
            MFP2.Kanal[IG_Channel].Min = 99999;
            MFP2.Kanal[IG_Channel].Offset = false;
            lbDZ_A.Visibility = Visibility.Hidden;
        }
        #endregion

        #region
        /// <summary>
        /// Sets height 620 and fills in the device and program information. The language handlers
        /// also call it with null arguments to refresh the text after relabelling.
        /// </summary>
        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Height = 620;

            System.Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            int major = ver.Major;
            int minor = ver.Minor;
            int revision = ver.Revision;
            int build = ver.Build;
            if (MFP2 != null)
            {
                lbKennung.Content = MFP2.DeviceInformation.Kennung;
                lbSnr.Content = MFP2.DeviceInformation.Seriennummer;
                lbFiV.Content = MFP2.DeviceInformation.FWversion;
                lbVersion.Content = "RALVIDOR Connect - PU42  Version " + major.ToString() + "." + minor.ToString() + "  [Build " + ver.Build.ToString() + " - Revision " + ver.Revision.ToString() + "] ";
                // Example: Revision 21600 adds 2 × 21600 = 43200 s, placing the time at 12:00;
                // Build adds whole days.
                DateTime vercreate = new DateTime(2000, 1, 1).Add(new TimeSpan(TimeSpan.TicksPerDay * ver.Build + // days since 1 January 2000
                 TimeSpan.TicksPerSecond * 2 * ver.Revision)); // seconds since midnight, (multiply by 2 to get original)
                string verCreiateDay = vercreate.ToShortDateString();
                string verCreiateTime = vercreate.ToShortTimeString();
                ToolTip T = new ToolTip();
                T.Content = "created: " + verCreiateDay + " " + verCreiateTime;
                lbVersion.ToolTip = T;
            }
        }
        #endregion

        #region
        /// <summary>
        /// Each keystroke updates the device name and writes it to run.ini; the null check skips
        /// updates while the device object does not exist.
        /// </summary>
        private void tbNameT1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[0].Name = tbNameT1.Text;
                RunIni.Write("NAME", tbNameT1.Text, "TEMPt1");
            }
        }

        /// <summary>
        /// Same as T1 for the second temperature, stored in section TEMPt2.
        /// </summary>
        private void tbNameT2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[1].Name = tbNameT2.Text;
                RunIni.Write("NAME", tbNameT2.Text, "TEMPt2");
            }
        }

        /// <summary>
        /// Same as T1 for the third temperature, stored in section TEMPt3.
        /// </summary>
        private void tbNameT3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[2].Name = tbNameT3.Text;
                RunIni.Write("NAME", tbNameT3.Text, "TEMPt3");
            }
        }
        #endregion

        #region
        private void rbtnDefinitionA_Checked(object sender, RoutedEventArgs e)
        {
        }
        #endregion

        #region
        /// <summary>
        /// Saves the choice to run.ini, relabels every control, refreshes the information tab and
        /// only then stores LanguageFlag for later messages.
        /// </summary>
        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnEnglisch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Englisch", "START");
                ChangeLanguage(1);	// 0: deutsch, 1: englisch
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 1;
            }
        }

        /// <summary>
        /// German counterpart of rbtnEnglisch_Click, using index 0.
        /// </summary>
        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnDeutsch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Deutsch", "START");
                ChangeLanguage(0);	// 0: deutsch, 1: englisch
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 0;
            }
        }

        /// <summary>
        /// Closes whichever tracked child windows are open and drops MFP2. Environment.Exit(0) then
        /// ends the whole process, including windows not listed here and all timers.
        /// </summary>
        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (TempMan != null)
            {
                if (TempMan.IsLoaded)
                {
                    TempMan.Close();
                }
            }
            if (Key != null)
            {
                if (Key.IsLoaded)
                {
                    Key.Close();
                }
            }
            if (Digit != null)
            {
                if (Digit.IsLoaded)
                {
                    Digit.Close();
                }
            }
            if (DTMConfig != null)
            {
                if (DTMConfig.IsLoaded)
                {
                    DTMConfig.Close();
                }
            }
            if (_error != null)
            {
                if (_error.IsLoaded)
                {
                    _error.Close();
                }
            }
            MFP2 = null;
            System.Environment.Exit(0);
        }
        #endregion

        #region Button Click for WHB Error Window
        /// <summary>
        /// Each click opens a new error window and keeps it in _error; earlier ones stay open until
        /// closed by hand.
        /// </summary>
        private void btnError_Click(object sender, RoutedEventArgs e)
        {
            _error = new Error();
            _error.SetDevice(ref MFP2);
            _error.Topmost = true;
            _error.Show();
        }
        #endregion

        #region Button Click for WHB Error Window
        /// <summary>
        /// Same behaviour as btnError_Click for a second button.
        /// </summary>
        private void btnError1_Click(object sender, RoutedEventArgs e)
        {
            _error = new Error();
            _error.SetDevice(ref MFP2);
            _error.Topmost = true;
            _error.Show();
        }
        #endregion

        #region Calibration Inputs
        /// <summary>
        /// Copies the live reading every 50 ms for the step calculations below.
        /// </summary>
        private void CalibrateChA_Tick(object sender, EventArgs e)
        {
            lbValueChA.Content = lbMeas1.Content;
        }

        /// <summary>
        /// Parses the coefficient in the current culture and sends it in invariant culture; "0,998"
        /// under a German culture becomes DTF,0,0.998. Combined modes send nothing. The save button
        /// is enabled so DTS can store the new value.
        /// </summary>
        private void btnSetCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            double parsedCoeff;
            if (!double.TryParse(tbCoeffChA.Text, out parsedCoeff))
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                return;
            }
            if (rbtnChannelA.IsChecked == true)
            {
                ChannelA.coeff = parsedCoeff;
                MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.InvariantCulture));
                btnSaveCoeffChA.Opacity = 100;
                btnSaveCoeffChA.IsEnabled = true;
            }
            else if (rbtnChannelB.IsChecked == true)
            {
                ChannelB.coeff = parsedCoeff;
                MFP2.SetCommand("DTF,1," + Convert.ToString(ChannelB.coeff, System.Globalization.CultureInfo.InvariantCulture));
                btnSaveCoeffChA.Opacity = 100;
                btnSaveCoeffChA.IsEnabled = true;
            }
        }

        /// <summary>
        /// Sends DTS and greys out the save button until the next coefficient change.
        /// </summary>
        private void btnSaveCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("DTS");
            btnSaveCoeffChA.IsEnabled = false;
            btnSaveCoeffChA.Opacity = 50;
        }

        /// <summary>
        /// Computes a new coefficient from the copied reading h (µm divided by 1000 when the unit
        /// code is 3) and the step t: 0.001, 0.0001, 0.00001, or 0 for any other selection. The two
        /// ripple terms reduce to 2|h| and 2|h + t|, so NewKoeff = coeff × |h| / |h + t|, rounded
        /// to 6 places, with coeff read back from the device. Example: 500 µm, step 0.001, coeff 1
        /// gives 0.5 / 0.501 = 0.998004.
        /// </summary>
        private void btnReduceChA_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnChannelA.IsChecked == true || rbtnChannelB.IsChecked == true)
            {
                try
                {
                    btnReduceChA.IsEnabled = false;
                    double humidity = 0.0;
                    if (rbtnChannelA.IsChecked == true)
                    {
                        if (MFP2.Kanal[IG_Channel].Unit == 3)
                        {
                            humidity = Convert.ToDouble(lbValueChA.Content) / 1000;
                        }
                        else
                        {
                            humidity = Convert.ToDouble(lbValueChA.Content);
                        }
                    }
                    if (rbtnChannelB.IsChecked == true)
                    {
                        if (MFP2.Kanal[5].Unit == 3)
                        {
                            humidity = Convert.ToDouble(lbValueChA.Content) / 1000;
                        }
                        else
                        {
                            humidity = Convert.ToDouble(lbValueChA.Content);
                        }
                    }
                    double half_sub = humidity * -1;

                    double tolerance_input = 0.0;
                    switch (cbRiseChA.SelectedIndex)
                    {
                        case 0: tolerance_input = 0.001;
                            break;
                        case 1: tolerance_input = 0.0001;
                            break;
                        case 2: tolerance_input = 0.00001;
                            break;
                        default: break;
                    }

                    double humidity_down = humidity + tolerance_input;
                    double half_sub_down = humidity_down * -1;

                    double channel_coeff = 0.0;
                    if (rbtnChannelA.IsChecked == true)
                    {
                        channel_coeff = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (rbtnChannelB.IsChecked == true)
                    {
                        channel_coeff = Convert.ToDouble(MFP2.GetSettings("DTF,1,?"), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    double Ripple = Math.Abs(humidity - half_sub);
                    double Ripple_down = Math.Abs(humidity_down - half_sub_down);
                    double NewKoeff = Math.Round(channel_coeff * Ripple / Ripple_down, 6);

                    // The value passes through the text box in the current culture and back, then
                    // goes to the device in invariant culture; the text change also runs
                    // tbCoeffChA_TextChanged.
                    tbCoeffChA.Text = Convert.ToString(NewKoeff);

                    if (rbtnChannelA.IsChecked == true)
                    {
                        ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                        MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else if (rbtnChannelB.IsChecked == true)
                    {
                        ChannelB.coeff = Convert.ToDouble(tbCoeffChA.Text);
                        MFP2.SetCommand("DTF,1," + Convert.ToString(ChannelB.coeff, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    btnSaveCoeffChA.Opacity = 100;
                    btnSaveCoeffChA.IsEnabled = true;
                    btnReduceChA.IsEnabled = true;
                }
                catch
                {
                    MessageBox.Show(Language.msgBCoeffError[LanguageFlag]);
                }
            }
        }

        /// <summary>
        /// Same as btnReduceChA_Click but with h − t, so the coefficient grows for a positive
        /// reading: 0.5 / 0.499 gives 1.002004. Here the unit check always uses the IG_Channel
        /// entry.
        /// </summary>
        private void btnRiseChA_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnChannelA.IsChecked == true || rbtnChannelB.IsChecked == true)
            {
                try
                {
                    btnRiseChA.IsEnabled = false;
                    double humidity = 0.0;
                    if (MFP2.Kanal[IG_Channel].Unit == 3)
                    {
                        humidity = Convert.ToDouble(lbValueChA.Content) / 1000;
                    }
                    else
                    {
                        humidity = Convert.ToDouble(lbValueChA.Content);
                    }
                    double half_sub = humidity * -1;

                    double tolerance_input = 0.0;
                    switch (cbRiseChA.SelectedIndex)
                    {
                        case 0: tolerance_input = 0.001;
                            break;
                        case 1: tolerance_input = 0.0001;
                            break;
                        case 2: tolerance_input = 0.00001;
                            break;
                        default: break;
                    }

                    double humidity_down = humidity - tolerance_input;
                    double half_sub_down = humidity_down * -1;

                    double channel_coeff = 0.0;
                    if (rbtnChannelA.IsChecked == true)
                    {
                        channel_coeff = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    else if (rbtnChannelB.IsChecked == true)
                    {
                        channel_coeff = Convert.ToDouble(MFP2.GetSettings("DTF,1,?"), System.Globalization.CultureInfo.InvariantCulture);
                    }
                    double Ripple = Math.Abs(humidity - half_sub);
                    double Ripple_down = Math.Abs(humidity_down - half_sub_down);
                    double NewKoeff = Math.Round(channel_coeff * Ripple / Ripple_down, 6);

                    tbCoeffChA.Text = Convert.ToString(NewKoeff);
                    
                    if (rbtnChannelA.IsChecked == true)
                    {
                        ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                        MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    else if (rbtnChannelB.IsChecked == true)
                    {
                        ChannelB.coeff = Convert.ToDouble(tbCoeffChA.Text);
                        MFP2.SetCommand("DTF,1," + Convert.ToString(ChannelB.coeff, System.Globalization.CultureInfo.InvariantCulture));
                    }
                    btnSaveCoeffChA.Opacity = 100;
                    btnSaveCoeffChA.IsEnabled = true;
                    btnRiseChA.IsEnabled = true;
                }
                catch
                {
                    MessageBox.Show(Language.msgBCoeffError[LanguageFlag]);
                }
            }
        }

        /// <summary>
        /// Rejects unparsable text by cutting the last character and showing an error. The cut
        /// raises this handler again, so "12ab" shrinks to "12a" and then to "12", with one message
        /// per removed character. An empty box fails TryParse and makes Substring(0, −1) throw; the
        /// catch swallows that, so the box stays empty without a message.
        /// </summary>
        private void tbCoeffChA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double test = 0.0;
                if (!double.TryParse(tbCoeffChA.Text, out test))
                {
                    tbCoeffChA.Text = tbCoeffChA.Text.Substring(0, tbCoeffChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        #endregion

        /// <summary>
        /// The locals hide the actRow and actCol fields, which keep their values; the exporter gets
        /// the parsed row and column through SetRow. Text that is not a whole number up to 32767
        /// shows the number error.
        /// </summary>
        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
        {
            int actRow = 0;
            int actCol = 0;
            try
            {
                actCol = Convert.ToInt16(tbExcAdrCol.Text);
                actRow = Convert.ToInt16(tbExcAdrRow.Text);
                SendData.SetRow(actRow, actCol);
            }
            catch
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        #endregion
        #endregion
        #endregion
        #endregion
    }
}
