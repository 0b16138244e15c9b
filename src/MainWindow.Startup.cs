/*
 * Sets up the main window at startup. The constructor reads run.ini for language, window position,
 * measurement mode, channel names and enable flags, and the COM port. It picks a serial port from
 * the candidates returned by ComPortNames, creates the device object, ties the window's labels to
 * its channels and tries to open the port. Only when the port is open does it read device
 * registers, attach the timer handlers and start the 100 ms measurement timer. After that,
 * licence() enables or disables the settings tabs from config.bin. The TK list is loaded from and
 * written back to the PCONST section of run.ini, and a double-click activates one entry and pushes
 * its value into channel 0.
 */
using System;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Shapes;
using System.Windows.Threading;
using Path = System.IO.Path;
using System.Windows;
using InteractiveDataDisplay.WPF;
using System.Collections.Generic;
using Microsoft.Win32;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// Indexed by a channel's Res value, so Res must lie in 0..6; for example Res 4 gives
        /// "0,0000", four digits after the decimal comma. A stored resolution outside that range
        /// throws when it is indexed further down.
        /// </summary>
        public string[] DefaultRes = new string[]  // for resolution of each LVDT
        {
            "0",
            "0,0",
            "0,00",
            "0,000",
            "0,0000",
            "0,00000",
            "0,000000"
        };

        public int actRow = 2;  //number of actual row 1=Measurement and 2=Presetting
        public int actCol = 1;  //number of actual column for every channel (1=X1, 2=Y1, 3=Y2, 4=A)
        public double basVal = 0.5;  //offset of the low measurement value (for values in range from 0 to 0.5)
        public double Length = 325; //length of roller

        public int idx = -1;  //wird dazu genutzt um in die richtige Spalte im Excel-File zu schreiben
        public string[] HeaderCheckBox = new string[17];
        public bool[] Transfer = new bool[17];

        private string Bezeichnung = "Name";
        private string Value = "Wert";




        // Channel B / IG channel index
        private Int32 IG_Channel = 4;

        /// <summary>
        /// Its Tick handler is attached only in the connected branch of the constructor. No
        /// interval is set and it is not started here.
        /// </summary>
        private DispatcherTimer ExcelTimer = new DispatcherTimer();

        /// <summary>
        /// Like ExcelTimer, its Tick handler is attached only when the device is connected at
        /// startup.
        /// </summary>
        private DispatcherTimer CalibrateChA = new DispatcherTimer();


        /// <summary>
        /// All run.ini access goes through this object. Read and ReadDefault take the key first and
        /// the section second; Write takes key, value, section.
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");

        /// <summary>
        /// Bound to lvListTK as its ItemsSource. Index 0 is always the fixed "OHNE" entry added by
        /// TK_Ten_Read; the stored entries follow it.
        /// </summary>
        List<TK_Klasse> TK_Liste = new List<TK_Klasse>();

        /// <summary>
        /// Pro Durchmesser gibt es einen eigenen Winkel: vorher 51.597, jetzt ist 62deg für WL-E gut!
        /// </summary>
        private double mOverallAngle = 62;
        private double mMax = 60;
        private double LineYStart = 40;
        private double LineYMax = 25;
        private double LineYMid = 30;
        private double LineYMin = 35;
        private int scale_view_faktor = 1000; //Value change scale in view from mm to um or en
        /// <summary>
        /// Every step after InitializeComponent relies on the named controls it creates. licence()
        /// runs last, so its IsEnabled settings override anything set earlier.
        /// </summary>
        public MainWindow()
        {
            InitializeComponent();

            // Must be set before ChangeLanguage and licence(), which read localized texts from it.
            Language = new framePU41();

            // Lets XAML bindings resolve against the window's own public members.
            this.DataContext = this;

            // A plain List<T> raises no change notifications, so the list is bound first, filled
            // by TK_Ten_Read and then redrawn with Items.Refresh.
            lvListTK.ItemsSource = TK_Liste;

            TK_Ten_Read();
            lvListTK.Items.Refresh();

            // "Deutsch" maps to 0 and "Englisch" to 1; any other value, including a missing key,
            // falls back to German. LanguageFlag later indexes localized message arrays and
            // selects the language radio button.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                this.ChangeLanguage(0);
                this.LanguageFlag = 0;
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                this.ChangeLanguage(1);
                this.LanguageFlag = 1;
            }
            else
            {
                this.ChangeLanguage(0);
                this.LanguageFlag = 0;
            }

            // Only SMODE "1" centres the window; any other value puts it in the top-left corner of
            // the work area, which excludes the taskbar.
            switch (RunIni.Read("SMODE", "START"))
            {
                case "1":
                    this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    break;
                default:
                    this.Left = SystemParameters.WorkArea.Left;
                    this.Top = SystemParameters.WorkArea.Top;
                    break;
            }

            // Window Title
            this.Title = "RALVIDOR Connect - PU41";
            // Window Version
            this.lbVersion.Content = "[V " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "]";

            //TabItem  Einstellungen
            this.tglbtnX1En.IsChecked = true;
            // All four channels start enabled; the EN keys read further down may switch individual
            // channels off again.
            this.lbX1Enabled.Content = "Enabled";

            this.tglbtnY1En.IsChecked = true;
            this.lbY1Enabled.Content = "Enabled";

            this.tglbtnY2En.IsChecked = true;
            this.lbY2Enabled.Content = "Enabled";

            this.tglbtnAEn.IsChecked = true;
            this.lbAEnabled.Content = "Enabled";

            //Scalingfaktor-Reset
            this.ChannelA.coeff = 1;

            //Dig Messmittel Option
            this.dpDigMessmittel.Visibility = Visibility.Collapsed;

            //Externe Trigger Option
            this.dpExtTrigger.Visibility = Visibility.Collapsed;

            //Service Option
            this.dpService.Visibility = Visibility.Collapsed;

            //Servicemenü Option
            this.dpServiceMenu.Visibility = Visibility.Collapsed;

            //Werksmenü Option
            this.dpFactory.Visibility = Visibility.Collapsed;

            //Temeratur Option
            this.dpTemperature.Visibility = Visibility.Collapsed;
            //Excel Transfer Option
            this.dpExcelTransfer.Visibility = Visibility.Collapsed;
            //ProbeValue Setting X1 Option
            this.dpProbeValue1X1.Visibility = Visibility.Collapsed;
            this.dpProbeValue2X1.Visibility = Visibility.Collapsed;
            this.dpResolutionX1.Visibility = Visibility.Collapsed;
            this.dpGridX1.Visibility = Visibility.Collapsed;
            this.dpAdjustmentX1.Visibility = Visibility.Collapsed;
            this.dpDefinitionX1.Visibility = Visibility.Collapsed;
            //ProbeValue Setting Y1 Option
            this.dpResolutionY1.Visibility = Visibility.Collapsed;
            this.dpGridY1.Visibility = Visibility.Collapsed;
            this.dpDefinitionY1.Visibility = Visibility.Collapsed;
            //ProbeValue Setting Y2 Option
            this.dpResolutionY2.Visibility = Visibility.Collapsed;
            this.dpGridY2.Visibility = Visibility.Collapsed;
            this.dpDefinitionY2.Visibility = Visibility.Collapsed;
            //ProbeValue Setting A Option
            this.dpResolutionA.Visibility = Visibility.Collapsed;
            this.dpDefinitionA.Visibility = Visibility.Collapsed;
            //Kalibrieren
            this.cvChAInfo.Visibility = Visibility.Collapsed;
            this.dpCalibration.Visibility = Visibility.Collapsed;
            this.cvChBInfo.Visibility = Visibility.Collapsed;

            //Overlay Infos
            this.lbMinusOverflow.IsEnabled = true;
            this.lbPlusOverflow.IsEnabled = true;
            this.lbTolLowerX1.Visibility = Visibility.Visible;
            this.lbTolUpperX1.Visibility = Visibility.Visible;

            //Overlay ProbeValue
            this.gbPVoverlay.Visibility = Visibility.Collapsed;
            this.tbPV1X1.Visibility = Visibility.Collapsed;


            // The click handlers are called directly with null sender and args, so they must not
            // use either. An unknown MODE value selects the same mode as "0".
            switch (RunIni.Read("MODE", "MEASUREMENT"))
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
            // Brings the language radio buttons in line with the flag chosen above; the default
            // branch is never reached, because the flag is only ever 0 or 1.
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

            this.gridMain.Visibility = Visibility.Visible;

            // Draws the ticks once without a device; it is called again after a successful
            // connection.
            RenderTicks();


            // Each system port that is also in the candidate list overwrites strPort, so the last
            // match in GetPortNames order wins. Any exception leaves an empty port and an empty,
            // non-null list, which keeps the ports.Clear() and ports.Count calls below from
            // failing.
            String strPort = "";
            List<string> ports;
            try
            {
                ports = ComPortNames("0D1D", "F005");
                if (ports.Count > 0)
                {
                    foreach (String port in SerialPort.GetPortNames())
                    {
                        if (ports.Contains(port))
                        {
                            Console.WriteLine("My PU41 port is " + port);
                            strPort = port;
                        }
                    }
                }
                else
                    Console.WriteLine("No COM ports found");
            }
            catch
            {
                strPort = "";
                ports = new List<string>();
            }

            // The device object exists whether or not a port was found, so the later MFP2 accesses
            // work even when nothing is connected.
            MFP2 = new Dev_Com_PU4x();
            MFP2.SetDeviceTyp(Dev_Com_PU4x._RALVIDOR_DEVICE_TYP.TypPU36);

            // Kept false while the device is being configured and set to true just before the
            // measurement timer starts.
            MFP2.Messwertflag.MesswertFlag = false;

            SendData = new ExcelTransfer();


            Dallavel = new Dev_Com_Dallavel_USB();//Verbindung zu Tesakopf

            //Messkanal X1/Anzeifeelement

            NameX1.Text = RunIni.Read("NAME", "CHX1");
            // Each name goes into the edit box, the display label and the device channel. The
            // channels use Kanal indices 0, 2, 3 and 4; index 1 is not named here.
            lbNameX1.Content = RunIni.Read("NAME", "CHX1");
            MFP2.Kanal[0].Name = NameX1.Text;

            NameY1.Text = RunIni.Read("NAME", "CHY1");
            lbNameY1.Content = RunIni.Read("NAME", "CHY1");
            MFP2.Kanal[2].Name = NameY1.Text;

            NameY2.Text = RunIni.Read("NAME", "CHY2");
            lbNameY2.Content = RunIni.Read("NAME", "CHY2");
            MFP2.Kanal[3].Name = NameY2.Text;

            NameA.Text = RunIni.Read("NAME", "CHA");
            lbNameA.Content = RunIni.Read("NAME", "CHA");
            MFP2.Kanal[4].Name = NameA.Text;

            //Temperatureingabe parametrieren
            tbNameT1.Text = RunIni.Read("NAME", "TEMPt1");
            cBT1.Content = RunIni.Read("NAME", "TEMPt1");
            MFP2.Temperatur[0].Name = tbNameT1.Text;

            tbNameT2.Text = RunIni.Read("NAME", "TEMPt2");
            cBT2.Content = RunIni.Read("NAME", "TEMPt2");
            MFP2.Temperatur[1].Name = tbNameT2.Text;

            tbNameT3.Text = RunIni.Read("NAME", "TEMPt3");
            cBT3.Content = RunIni.Read("NAME", "TEMPt3");
            MFP2.Temperatur[2].Name = tbNameT3.Text;

            // A channel is disabled only when its EN value is exactly "0", by running the same
            // handler as its disable button.
            if (RunIni.Read("EN", "CHX1") == "0")
                btnChX1Dis_Click(null, null);

            if (RunIni.Read("EN", "CHY1") == "0")
                btnChY1Dis_Click(null, null);

            if (RunIni.Read("EN", "CHY2") == "0")
                btnChY2Dis_Click(null, null);

            if (RunIni.Read("EN", "CHA") == "0")
                btnChADis_Click(null, null);

            // The Dallavel channel is enabled only for exactly "1". The other channels are disabled
            // only for exactly "0", so a missing key leaves them enabled.
            if (RunIni.Read("EN", "CHA_T") == "1")
            {//Dallavel Kanal During Startup is enabled bzw. initialised
                this.tglbtnDallavelEn.IsChecked = true;
                tglbtnDallavelEn_Click(null, null); //<-- enable Channel
            }
            else
            {//Dallavel Kanal During Startup is disabled 
                this.tglbtnDallavelEn.IsChecked = false;
                this.btnChDallavelDis_Click(null, null);
            }

            // A non-empty COMPORT entry replaces the detected port and cuts the candidate list
            // down to that single port, so the retry loop below does not run.
            string strComPortBox;
            strComPortBox = "";
            strComPortBox = RunIni.Read("COMPORT", "START");
            if (strComPortBox != "")
            {
                strPort = strComPortBox;
                ports.Clear();
                ports.Add(strPort);
            }
            lbCOMPort.Content = strPort;
            MFP2.SetDevPort(strPort);
            // When the first Open returns 1 and there are several candidates, the loop calls Open
            // again on each pass and stops as soon as it returns 0 or it meets a null entry.
            // Otherwise it moves the device to the next candidate in list order.
            if (MFP2.Open() == 1)
            {
                if (ports.Count > 1)
                {
                    for (int devPort = 0; devPort < ports.Count; devPort++)
                    {
                        if (MFP2.Open() == 0 || ports[devPort] == null)
                            break;
                        strPort = ports[devPort];
                        lbCOMPort.Content = strPort;
                        MFP2.SetDevPort(strPort);
                    }
                }
            }

            MFP2.SetChannelX1(ref this.lbMeas, ref this.lbMaxX1, ref this.lbMinX1, ref this.lbMinX1, ref this.lbMaxX1); // dunno why 2 * min [self connect: measure and extremum x1]
            MFP2.SetSecondChannel("Y1", ref this.lbMeasY1, ref this.lbMaxY1, ref this.lbMinY1, ref this.lbMinY1, ref this.lbMaxY1);
            MFP2.SetSecondChannel("Y2", ref this.lbMeasY2, ref this.lbMaxY2, ref this.lbMinY2, ref this.lbMinY2, ref this.lbMaxY2);
            // IG_Channel is 4 from its field initializer; 5 routes the second display to channel
            // B, and every other value routes it to A.
            switch (IG_Channel)
            {
                case 4: //IgA                    
                    MFP2.SetSecondChannel("A", ref this.lbMeas1, ref this.lbMax1, ref this.lbMin1, ref this.lbMin1, ref this.lbMax1);
                    lbNameDevice1.Content = "Kanal A";
                    break;

                case 5:// IgB
                    MFP2.SetSecondChannel("B", ref this.lbMeas1, ref this.lbMax1, ref this.lbMin1, ref this.lbMin1, ref this.lbMax1);
                    lbNameDevice1.Content = "Kanal B";
                    break;

                default:
                    MFP2.SetSecondChannel("A", ref this.lbMeas1, ref this.lbMax1, ref this.lbMin1, ref this.lbMin1, ref this.lbMax1);
                    lbNameDevice1.Content = "Kanal A";
                    break;
            }
            MFP2.SetDebugTB(ref tbSend, ref tbReceive);

            MFP2.SetChannelALabel(ref lbChA);
            MFP2.SetChannelBLabel(ref lbChB);
            // All register access, timer setup and resolution loading depend on the port being
            // open; otherwise only the red "not connected" state is shown.
            if (MFP2.IsOpen() == 1)
            {
                MFP2.SetConStateLabel(ref lbConStateColor, ref lbConState);

                this.lbConState.Content = "connected";

                // The timer is created and its Tick handler attached here, so a failed connection
                // leaves dispatcherTimer unassigned by this constructor.
                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);

                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);//100ms Messtakt
                var bc = new BrushConverter();
                SolidColorBrush brush = (SolidColorBrush)bc.ConvertFrom("#ff00dc60");
                lbConStateColor.Background = brush;
                lbCOMPort.Content = strPort;
                lbNameDevice.Content = "PU41";
                var PU41TT = new ToolTip();
                PU41TT.Content = "Not shown";
                lbNameDevice.ToolTip = PU41TT;
                // The placeholder text lets the tooltip open; the ToolTipOpening handler runs each
                // time it opens.
                lbNameDevice.ToolTipOpening += NameDevice_ToolTipOpening;

                // Sends three register read commands to the device during connection setup.
                MFP2.SetCommand("REGR,0x0000");
                MFP2.SetCommand("REGR,0x0004");
                MFP2.SetCommand("REGR,0x0008");


                // Missing keys default to "4". A non-numeric entry makes Convert.ToInt16 throw,
                // and the result must be 0..6 because it indexes DefaultRes on the next lines.
                MFP2.Kanal[0].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX1", "4")); //Set default value
                MFP2.Kanal[2].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHY1", "4"));
                MFP2.Kanal[3].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHY2", "4"));
                MFP2.Kanal[4].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHA", "4"));


                lbResX1.Content = DefaultRes[MFP2.Kanal[0].Res]; //results in the default resolution
                lbResY1.Content = DefaultRes[MFP2.Kanal[2].Res];
                lbResY2.Content = DefaultRes[MFP2.Kanal[3].Res];
                // lbResY3 shows the resolution of channel A, which is Kanal[4].
                lbResY3.Content = DefaultRes[MFP2.Kanal[4].Res];

                // The period texts use a decimal comma, like the DefaultRes strings.
                tbPeriodeX1.Text = "0,008";
                tbPeriodeY1.Text = "0,0002";
                tbPeriodeY2.Text = "0,005";

                tbT1LB.Text = Convert.ToString(MFP2.Temperatur[0].LBorder);
                tbT1UB.Text = Convert.ToString(MFP2.Temperatur[0].UBorder);

                tbT2LB.Text = Convert.ToString(MFP2.Temperatur[1].LBorder);
                tbT2UB.Text = Convert.ToString(MFP2.Temperatur[1].UBorder);

                tbT3LB.Text = Convert.ToString(MFP2.Temperatur[2].LBorder);
                tbT3UB.Text = Convert.ToString(MFP2.Temperatur[2].UBorder);

                // Attached once, because the constructor runs once per window; adding them again
                // would make each tick run its handler twice.
                ExcelTimer.Tick += new EventHandler(ExcelTimer_Tick);
                CalibrateChA.Tick += new EventHandler(CalibrateChA_Tick);

                // Reads the DZS registers while MesswertFlag is still false, before the
                // measurement timer starts.
                DZS();

                MFP2.Messwertflag.MesswertFlag = true;

                // The timer starts only after MesswertFlag is true and every channel label has
                // been wired.
                if (dispatcherTimer != null)
                    dispatcherTimer.Start();
                RenderTicks();
                // The overflow labels are handed to the ADC status object, then hidden until it
                // shows them.
                MFP2.ADC_A_Status.SetLB_OF(ref lbPlusOverflow);
                MFP2.ADC_A_Status.SetLB_UF(ref lbMinusOverflow);
                this.lbPlusOverflow.Visibility = Visibility.Hidden;
                this.lbMinusOverflow.Visibility = Visibility.Hidden;
            }
            else
            {
                this.lbConState.Content = "not connected";
                var bc = new BrushConverter();
                SolidColorBrush brush = (SolidColorBrush)bc.ConvertFrom("#ffde0000");
                lbConStateColor.Background = brush;
                this.lbCOMPort.Content = "no COM-Port";
                this.lbNameDevice.Content = "no Device";
            }

            // Runs connected or not; N5 prints each preset with five decimals in the current
            // culture.
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2.Kanal[0].Preset);//show Preset value
            btnPreShortY1.Content = string.Format("{0:N5}", MFP2.Kanal[2].Preset);
            btnPreShortY2.Content = string.Format("{0:N5}", MFP2.Kanal[3].Preset);

            cmbDigitalDevice.Items.Clear();
            // Fills the combo with the name of each digital interface and selects the first one.
            for (int i = 0; i < MFP2.DigitalDevice.Digitalinterface.Count(); i++)
            {
                cmbDigitalDevice.Items.Add(MFP2.DigitalDevice.Digitalinterface[i].Bezeichnung);
            }
            cmbDigitalDevice.SelectedIndex = 0;

            ResizeWindow();
            licence();
        }
        /// <summary>
        /// Queries four registers, one per channel, and shows that channel's DZ marker when the
        /// reply is anything other than "00000000". Markers are only ever made visible here, never
        /// hidden.
        /// </summary>
        public void DZS()
        {
            if (MFP2.GetSettings("REGR,0068") != "00000000") //Bit 3 DZS ChX1
            {
                lbDZ_X1.Visibility = Visibility.Visible;
            }
            if (MFP2.GetSettings("REGR,00E8") != "00000000")//Bit 3 DZS ChY1
                lbDZ_Y1.Visibility = Visibility.Visible;
            if (MFP2.GetSettings("REGR,0118") != "00000000")//Bit 3 DZS CHY2
                lbDZ_Y2.Visibility = Visibility.Visible;
            if (MFP2.GetSettings("REGR,0148") != "00000000")//Bit 3 DZS CHA
                lbDZ_A.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// config.bin is read as an ini file: keys "0" to "7" in section BEN each hold a string of
        /// '1'/other characters, one per tab or option. A missing file shows a localized message
        /// and disables the whole settings tab.
        /// </summary>
        public void licence() //Enable tabs according to config.bin
        {
            if (System.IO.File.Exists("config.bin"))
            {
                IniFile config = new IniFile("config.bin");
                string[] configTabs = new string[8];

                //Every Tabs configuration will be stored in a string value from config.bin
                for (int intTemp = 0; intTemp < 8; intTemp++)
                {
                    configTabs[intTemp] = config.Read(Convert.ToString(intTemp), "BEN");
                }

                //intylize all TabItems as bool array
                object[] Tab = new object[36];
                Tab[0] = this.TabPU36SettingsGeneral.IsEnabled;
                Tab[1] = null;
                Tab[2] = this.rbtnDigMessmittelMFP.IsEnabled;
                Tab[3] = this.rbtnExtTriggerMFP.IsEnabled;
                Tab[4] = this.rbtnExcelMFP.IsEnabled;
                Tab[5] = this.rbtnTemperatur.IsEnabled;
                Tab[6] = this.rbtnService.IsEnabled;
                Tab[7] = this.rbtnFactory.IsEnabled;
                Tab[8] = this.TabPU36SettingsX1.IsEnabled;
                Tab[9] = this.rbtnDefinitionMFP.IsEnabled;
                Tab[10] = this.rbtnResolutionMFP.IsEnabled;
                Tab[11] = this.rbtnGridMFP.IsEnabled;
                Tab[12] = this.rbtnProbeValue1MFP.IsEnabled;
                Tab[13] = this.rbtnProbeValue2MFP.IsEnabled;
                Tab[14] = this.rbtnAdjustmentMFP.IsEnabled;
                {
                    Tab[15] = null;
                    Tab[16] = null;
                    Tab[17] = null;
                    Tab[18] = null;
                    Tab[19] = null;
                    Tab[20] = null;
                    Tab[21] = null;
                }
                Tab[22] = this.TabPU36SettingsY1.IsEnabled;
                Tab[23] = this.rbtnDefinitionY1.IsEnabled;
                Tab[24] = this.rbtnResolutionY1.IsEnabled;
                Tab[25] = this.rbtnGridY1.IsEnabled;
                Tab[26] = this.TabPU36SettingsY2.IsEnabled;
                Tab[27] = this.rbtnDefinitionY2.IsEnabled;
                Tab[28] = this.rbtnResolutionY2.IsEnabled;
                Tab[29] = this.rbtnGridY2.IsEnabled;
                Tab[30] = this.TabPU36SettingsA.IsEnabled;
                Tab[31] = this.rbtnDefinitionA.IsEnabled;
                Tab[32] = this.rbtnResolutionA.IsEnabled;
                {
                    Tab[33] = null;
                    Tab[34] = null;
                    Tab[35] = null;
                }

                //Seach configurations in configTabs with intTemp and write configTabs to bool Array Tab in right sequence. intCnt2 is incremented up to 35 as effect of that.
                int intCnt2 = 0;
                int intCnt = 0;
                // Strings 0..6 supply 8, 7, 7, 4, 4, 3 and 3 characters: 36 in total, filling
                // Tab[0..35] in order. Every slot therefore ends up a bool and the casts below
                // never meet null. Example: string 0 "10110111" gives General on, slot 1 off,
                // DigMessmittel on, ExtTrigger on, Excel off, and Temperatur, Service and Factory
                // on. A string shorter than its count throws IndexOutOfRangeException.
                for (int tempVar = 0; tempVar < 7; tempVar++)
                {
                    char[] stringBinary = configTabs[tempVar].ToCharArray();

                    switch (tempVar)
                    {
                        case 0:
                            intCnt = 8;
                            break;

                        case 1:
                        case 2:
                            intCnt = 7;
                            break;

                        case 3:
                        case 4:
                            intCnt = 4;
                            break;

                        case 5:
                        case 6:
                            intCnt = 3;
                            break;
                    }

                    for (int intForVar = 0; intForVar < intCnt; intForVar++)
                    {
                        // Only the character '1' enables; any other character disables.
                        if (stringBinary[intForVar] == '1')
                        {
                            Tab[intCnt2] = true;
                        }
                        else
                        {
                            Tab[intCnt2] = false;
                        }
                        intCnt2++;
                    }
                }

                //Set right bools for all TabItems
                this.TabPU36SettingsGeneral.IsEnabled = (Boolean)Tab[0];
                this.rbtnDigMessmittelMFP.IsEnabled = (Boolean)Tab[2];
                this.rbtnExtTriggerMFP.IsEnabled = (Boolean)Tab[3];
                this.rbtnExcelMFP.IsEnabled = (Boolean)Tab[4];
                this.rbtnTemperatur.IsEnabled = (Boolean)Tab[5];
                this.rbtnService.IsEnabled = (Boolean)Tab[6];
                this.rbtnFactory.IsEnabled = (Boolean)Tab[7];
                this.TabPU36SettingsX1.IsEnabled = (Boolean)Tab[8];
                this.rbtnDefinitionMFP.IsEnabled = (Boolean)Tab[9];
                this.rbtnResolutionMFP.IsEnabled = (Boolean)Tab[10];
                this.rbtnGridMFP.IsEnabled = (Boolean)Tab[11];
                this.rbtnProbeValue1MFP.IsEnabled = (Boolean)Tab[12];
                this.rbtnProbeValue2MFP.IsEnabled = (Boolean)Tab[13];
                this.rbtnAdjustmentMFP.IsEnabled = (Boolean)Tab[14];
                //empty fields 15 to 21
                this.TabPU36SettingsY1.IsEnabled = (Boolean)Tab[22];
                this.rbtnDefinitionY1.IsEnabled = (Boolean)Tab[23];
                this.rbtnResolutionY1.IsEnabled = (Boolean)Tab[24];
                this.rbtnGridY1.IsEnabled = (Boolean)Tab[25];
                this.TabPU36SettingsY2.IsEnabled = (Boolean)Tab[26];
                this.rbtnDefinitionY2.IsEnabled = (Boolean)Tab[27];
                this.rbtnResolutionY2.IsEnabled = (Boolean)Tab[28];
                this.rbtnGridY2.IsEnabled = (Boolean)Tab[29];
                this.TabPU36SettingsA.IsEnabled = (Boolean)Tab[30];
                this.rbtnDefinitionA.IsEnabled = (Boolean)Tab[31];
                this.rbtnResolutionA.IsEnabled = (Boolean)Tab[32];
            }
            else //Errormessage and disable settings if config is missing.
            {
                // LanguageFlag indexes the localized message, so it must already be set.
                System.Windows.MessageBox.Show(this.Language.msgBLicence[this.LanguageFlag]);
                this.TabPU36Settings.IsEnabled = false;
            }
        }
        /// <summary>
        /// Rebuilds the list: first the fixed "OHNE" entry (value "0", active, not changeable),
        /// then TK00..TK09 from PCONST. A missing key reads as "-1", so an entry is added when
        /// either its name or its value exists. At the first index where both are missing it
        /// returns false, and the selection is not reset to row 0 in that case.
        /// </summary>
        private bool TK_Ten_Read()
        {
            this.TK_Liste.Clear();
            this.TK_Liste.Add(new TK_Klasse { Bezeichnung = "OHNE", Value = "0", Aktiv = true, Changeable = false });
            for (int i = 0; i < 10; i++)
            {
                string tk_name = RunIni.ReadDefault("TK0" + i + "_NAME", "PCONST", "-1");
                string tk_value = RunIni.ReadDefault("TK0" + i + "_VALUE", "PCONST", "-1");
                if ((tk_name != "-1") || (tk_value != "-1"))
                {
                    this.TK_Liste.Add(new TK_Klasse { Bezeichnung = tk_name, Value = tk_value, Aktiv = false, Changeable = true });
                }
                else
                {
                    return false;
                }
            }
            this.ProbeValueSelIndex = 0;
            lvListTK.SelectedIndex = 0;
            return true;
        }

        /// <summary>
        /// Clears PCONST and writes list entries 1..10 as TK00..TK09, skipping the fixed entry 0.
        /// It returns the loop index where writing stopped. For example, OHNE plus three entries
        /// writes TK00..TK02 and returns 4; with twelve or more entries the loop breaks at p = 11.
        /// An empty list returns 0, and any exception returns -1, possibly after the section has
        /// already been deleted.
        /// </summary>
        private int TK_RefreshFileEntry()
        {
            int p = 0;
            try
            {
                this.RunIni.DeleteSection("PCONST");

                // Check over TKs

                if (this.TK_Liste.Count > 0)
                {
                    p = 1;
                    for (; p < this.TK_Liste.Count; p++)
                    {
                        //max. 10 TK's
                        if (p > 10)
                            break;
                        this.RunIni.Write("TK0" + (p - 1) + "_NAME", this.TK_Liste[p].Bezeichnung, "PCONST");
                        this.RunIni.Write("TK0" + (p - 1) + "_VALUE", this.TK_Liste[p].Value, "PCONST");
                    }
                }

                return p;
            }
            catch
            {
                return -1;
            }
        }


        //#################ListView-Funktionen#########################
        private void lvListTK_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Redraws the rows so that templates bound to Aktiv and the selection show current
            // values.
            this.lvListTK.Items.Refresh();
        }

        private void lvListTK_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Acts only on a left-button double-click with a selected row.
            if ((sender as ListView).SelectedItem != null && e.ChangedButton == MouseButton.Left)
            {
                this.ManuelLvListTK(sender, ((sender as ListView).SelectedIndex));
            }
        }
        //####################################################
        private void ManuelLvListTK(object sender, int ItemIndex)
        {
            var _ThisLB = sender as ListView;
            for (int i = 0; i < this.TK_Liste.Count; i++)
            {
                this.TK_Liste[i].Aktiv = false;
            }
            var item = this.TK_Liste[ItemIndex];
            item.Aktiv = true;
            this.TK_Liste[ItemIndex] = item;
            _ThisLB.Items.Refresh();
            this.tbPV1X1.Text = Convert.ToDouble(item.Value, System.Globalization.CultureInfo.InvariantCulture).ToString("N3");
            this.MFP2.Kanal[0].TKVal = Convert.ToDouble(item.Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
