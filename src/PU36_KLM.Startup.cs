/*
 * Sets up the measuring window when it is constructed. It reads run.ini for language, window
 * position, measurement mode, channel names, enable flags, serial port and resolution, then looks
 * for the device's serial port by two USB identifier strings unless a port is configured. If the
 * device object opens, it binds display labels to it, sends initial register reads, attaches timer
 * handlers and starts a 100 ms polling timer. Otherwise it only shows a "not connected" state. DZS
 * checks two device registers and reveals markers, licence enables or disables settings controls
 * from flags in config.bin, and ChangeLanguage copies one language column of the text pack into
 * every control.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Linq;
using System.Reflection;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Threading;
using Microsoft.Win32;
using Color = System.Windows.Media.Color;
using ColorConverter = System.Windows.Media.ColorConverter;
using MessageBox = System.Windows.MessageBox;
using System.Runtime.InteropServices.ComTypes;
using Newtonsoft.Json;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für PU36_KLM.xaml
    /// </summary>
    public partial class PU36_KLM
    {

        /// <summary>
        /// Format masks indexed by a channel's Res value, which is the number of decimal places
        /// with a comma separator: Res 4 selects "0,0000". Valid indices are 0 to 6, and any larger
        /// Res read from run.ini throws when used at the resolution labels.
        /// </summary>
        public string[] DefaultRes = { "0", "0,0", "0,00", "0,000", "0,0000", "0,00000", "0,000000" };

        public int actRow = 2; // Start Tabelle
        public int actCol = 1;

        public double basVal = 0.5; // calibration reference basis value for linearity

        public double Length = 325; // client window size

        public int idx = -1;   // Indize für AjdEdit und AdjDelete

        public string[] HeaderCheckBox = new string[16];
        public bool[] Transfer = new bool[16];

        
        /// <summary>
        /// Selects which second channel is bound to the lbMeas1/lbMax1/lbMin1 labels in the
        /// constructor: 4 binds "A", 5 binds "B", and any other value falls back to "A".
        /// </summary>
        int IG_Channel = 4;
        

        /// <summary>
        /// The Tick handlers for this timer and CalibrateChA are attached in the constructor only
        /// when the device opened successfully.
        /// </summary>
        DispatcherTimer ExcelTimer = new DispatcherTimer(); // Generates signal for socket data transfer
        DispatcherTimer CalibrateChA = new DispatcherTimer(); // Generates signal for PU36 Channel A calibration

        /// <summary>
        /// Every setting read here is compared against exact strings, so an absent or misspelled
        /// entry falls through to each switch's default or else branch.
        /// </summary>
        private readonly IniFile RunIni = new IniFile("run.ini");

        /// <summary>
        /// Bound as the ItemsSource of lvListTK. A plain List raises no change notifications, so
        /// every edit is followed by lvListTK.Items.Refresh() to make the view show it.
        /// </summary>
        List<TK_Klasse> TK_Liste = new List<TK_Klasse>();

        double mOverallAngle = 62;
        double mMax = 60;
        double LineYStart = 40;
        double LineYMax = 25;
        double LineYMid = 30;
        double LineYMin = 35;
        int scale_view_faktor = 1000;

        /// <summary>
        /// The order of the steps matters: the language pack must exist before ChangeLanguage,
        /// TK_Liste must be filled before ChangeLanguage writes its first entry, the port must be
        /// chosen before MFP2.SetDevPort/Open, and licence runs last so its enable flags override
        /// everything set earlier.
        /// </summary>
        public PU36_KLM()
        {
            InitializeComponent();
            // Must be assigned before ChangeLanguage and licence, which index its string arrays.
            Language = new framePU41();
            // Makes XAML bindings resolve against this window instance.
            DataContext = this;
            this.lvListTK.ItemsSource = TK_Liste;
            // Fills TK_Liste before ChangeLanguage runs, because ChangeLanguage writes TK_Liste[0]
            // and would throw on an empty list.
            TK_Ten_Read();
            lvListTK.Items.Refresh();

            // Only "Deutsch" or "Englisch" are recognised; any other value, including a missing
            // entry, selects German (index 0). LanguageFlag keeps the chosen index for later
            // lookups such as the licence message.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch") { ChangeLanguage(0); LanguageFlag = 0; }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch") { ChangeLanguage(1); LanguageFlag = 1; }
            else { ChangeLanguage(0); LanguageFlag = 0; }

            // "1" centres the window and "0" pins it to the top-left corner of the work area; any
            // other value keeps the default placement from XAML.
            switch (RunIni.Read("SMODE", "START"))
            {
                case "1": WindowStartupLocation = WindowStartupLocation.CenterScreen; break;
                case "0": this.Left = SystemParameters.WorkArea.Left; this.Top = SystemParameters.WorkArea.Top; break;
            }

            Title = "RALVIDOR Connect - PU41";
            // Set after ChangeLanguage, which also writes lbVersion, so the assembly version is
            // what the label shows at startup.
            lbVersion.Content = "[V " + Assembly.GetExecutingAssembly().GetName().Version.ToString() + "]";

            // Both channels start as enabled here; the EN flags read further down can switch them
            // off again through the disable handlers.
            tglbtnX1En.IsChecked = true;
            lbX1Enabled.Content = "Enabled";
            tglbtnAEn.IsChecked = true;
            lbAEnabled.Content = "Enabled";

            ChannelA.coeff = 1;

            

            // Every settings sub-panel and the channel info canvases start collapsed; only
            // gridMain is made visible below.
            dpDigMessmittel.Visibility = Visibility.Collapsed;
            dpExtTrigger.Visibility = Visibility.Collapsed;
            dpService.Visibility = Visibility.Collapsed;
            dpServiceMenu.Visibility = Visibility.Collapsed;
            dpFactory.Visibility = Visibility.Collapsed;
            dpTemperature.Visibility = Visibility.Collapsed;
            dpExcelTransfer.Visibility = Visibility.Collapsed;

            dpProbeValue1X1.Visibility = Visibility.Collapsed;
            dpProbeValue2X1.Visibility = Visibility.Collapsed;
            dpResolutionX1.Visibility = Visibility.Collapsed;
            dpGridX1.Visibility = Visibility.Collapsed;
            dpAdjustmentX1.Visibility = Visibility.Collapsed;
            dpDefinitionX1.Visibility = Visibility.Collapsed;

            dpResolutionA.Visibility = Visibility.Collapsed;
            dpDefinitionA.Visibility = Visibility.Collapsed;

            cvChAInfo.Visibility = Visibility.Collapsed;
            dpCalibration.Visibility = Visibility.Collapsed;
            cvChBInfo.Visibility = Visibility.Collapsed;

            lbMinusOverflow.IsEnabled = true;
            lbPlusOverflow.IsEnabled = true;
            lbTolLowerX1.Visibility = Visibility.Visible;
            lbTolUpperX1.Visibility = Visibility.Visible;
            gbPVoverlay.Visibility = Visibility.Collapsed;
            tbPV1X1.Visibility = Visibility.Collapsed;

            // Setting IsChecked from code does not raise Click, so the matching Click handler is
            // called directly with null arguments to apply the mode. Each handler therefore has to
            // accept a null sender and null event args.
            switch (RunIni.Read("MODE", "MEASUREMENT"))
            {
                case "0": rbtnMessart_NO.IsChecked = true; rbtnMessart_NO_Click(null, null); break;
                case "1": rbtnMessart_IC.IsChecked = true; rbtnMessart_IC_Click(null, null); break;
                case "2": rbtnMessart_OC.IsChecked = true; rbtnMessart_OC_Click(null, null); break;
                default: rbtnMessart_NO.IsChecked = true; rbtnMessart_NO_Click(null, null); break;
            }

            // Only the radio button state is synchronised here; checking it from code raises no
            // Click, so the language is not applied a second time.
            switch (LanguageFlag)
            {
                case 0: rbtnDeutsch.IsChecked = true; break;
                case 1: rbtnEnglisch.IsChecked = true; break;
                default: rbtnDeutsch.IsChecked = true; break;
            }

            WF.Temperatur = false;

            gridMain.Visibility = Visibility.Visible;
            RenderTicks();

            // Stays empty when no matching port is present, and then reaches SetDevPort as an
            // empty string unless run.ini names a port.
            string COMPort1 = "";
            List<string> Comportliste;

            // Find COM-Port
            #region COM POrt finden
            try
            {
                // Every currently present port name that appears in the identifier-filtered list
                // is accepted in turn, so with several matches the last one in GetPortNames order
                // wins.
                Comportliste = ComPortNames("0D1D", "F005");

                if (Comportliste.Count > 0)
                {
                    foreach (string s in SerialPort.GetPortNames())
                    {
                        if (Comportliste.Contains(s))
                        {
                            Console.WriteLine(@"My PU41 port is " + s);
                            COMPort1 = s;
                        }
                    }
                }
                else
                {
                    Console.WriteLine(@"No COM ports found");
                }
            }
            catch
            {
                COMPort1 = "";
                // Ensures Comportliste is assigned on every path, which the later Clear and Add
                // calls on it rely on.
                Comportliste = new List<string>();
            }
            #endregion

            // The device object is created only after the port search, and its measurement flag
            // stays false until the connected branch has finished its setup.
            MFP2 = new Dev_Com_PU4x();
            MFP2.SetDeviceTyp(Dev_Com_PU4x._RALVIDOR_DEVICE_TYP.TypPU36);
            MFP2.Messwertflag.MesswertFlag = false;


            SendData = new ExcelTransfer();
            Dallavel = new Dev_Com_Dallavel_USB();
            
            // In this file, Kanal index 0 is channel X1 and index 4 is channel A, matching the
            // resolution reads below; Temperatur indices 0 to 2 hold T1 to T3. Each name goes to
            // the text box, the display label and the device record.
            NameX1.Text = RunIni.Read("NAME", "CHX1");
            lbNameX1.Content = RunIni.Read("NAME", "CHX1");
            MFP2.Kanal[0].Name = NameX1.Text;

            NameA.Text = RunIni.Read("NAME", "CHA");
            lbNameA.Content = RunIni.Read("NAME", "CHA");
            MFP2.Kanal[4].Name = NameA.Text;

            tbNameT1.Text = RunIni.Read("NAME", "TEMPt1");
            cBT1.Content = RunIni.Read("NAME", "TEMPt1");
            MFP2.Temperatur[0].Name = tbNameT1.Text;

            tbNameT2.Text = RunIni.Read("NAME", "TEMPt2");
            cBT2.Content = RunIni.Read("NAME", "TEMPt2");
            MFP2.Temperatur[1].Name = tbNameT2.Text;

            tbNameT3.Text = RunIni.Read("NAME", "TEMPt3");
            cBT3.Content = RunIni.Read("NAME", "TEMPt3");
            MFP2.Temperatur[2].Name = tbNameT3.Text;

            // Only an explicit "0" disables a channel, so a missing entry leaves it enabled. The
            // Dallavel input is enabled only on "1"; anything else runs the disable handler.
            if (RunIni.Read("EN", "CHX1") == "0") { btnChX1Dis_Click(null, null); }
            if (RunIni.Read("EN", "CHA") == "0") { btnChADis_Click(null, null); }
            if (RunIni.Read("EN", "CHA_T") == "1") { tglbtnDallavelEn.IsChecked = true; tglbtnDallavelEn_Click(null, null); }
            else
            {
                tglbtnDallavelEn.IsChecked = false; btnChDallavelDis_Click(null, null);
            }



            //**********************
            // Display COM-Port
            //**********************

            string s1 = "";

            // A non-empty COMPORT entry replaces the auto-detected port and reduces the candidate
            // list to that single name, for example "COM7" gives COMPort1 "COM7" and the list
            // ["COM7"].
            s1 = RunIni.Read("COMPORT", "START");

            // Do not evaluate the comport number
            if (s1 != "")
            {
                COMPort1 = s1;
                Comportliste.Clear();
                Comportliste.Add(COMPort1);
            }

            lbCOMPort.Content = COMPort1;
            MFP2.SetDevPort(COMPort1);

            Comportliste.Add("test");
           
            if ( (MFP2.Open() == 1) && ( Comportliste.Count > 1 ))
            {
                int c1 = 0;
                for (  ; c1 < Comportliste.Count;)
                {
                    if ((MFP2.Open() == 0) || (Comportliste[c1] == null))
                    {
                        break;
                    }

                    COMPort1 = Comportliste[c1];
                    lbCOMPort.Content = COMPort1;
                    MFP2.SetDevPort(COMPort1);

                    c1++;
                }
            }

            
            MFP2.SetChannelX1(ref lbMeas, ref lbMaxX1, ref lbMinX1, ref lbMinX1, ref lbMaxX1);
            // IG_Channel is initialised to 4, so the "A" branch is taken unless the field is
            // changed before this point.
            switch (IG_Channel)
            {
                case 4: MFP2.SetSecondChannel("A", ref lbMeas1, ref lbMax1, ref lbMin1, ref lbMin1, ref lbMax1);
                    lbNameDevice1.Content = "Kanal A";
                    break;
                case 5: MFP2.SetSecondChannel("B", ref lbMeas1, ref lbMax1, ref lbMin1, ref lbMin1, ref lbMax1);
                    lbNameDevice1.Content = "Kanal B";
                    break;
                default: MFP2.SetSecondChannel("A", ref lbMeas1, ref lbMax1, ref lbMin1, ref lbMin1, ref lbMax1);
                    lbNameDevice1.Content = "Kanal A";
                    break;
            }

            MFP2.SetDebugTB(ref tbSend, ref tbReceive);

            MFP2.SetChannelALabel(ref lbChA);
            MFP2.SetChannelBLabel(ref lbChB);

            // Everything that talks to the device or starts timers is inside this branch, so
            // without a connection no polling occurs and the resolution and temperature fields
            // keep their XAML contents.
            if (MFP2.IsOpen() == 1)
            {
                MFP2.SetConStateLabel(ref lbConStateColor, ref lbConState);
                lbConState.Content = "connected";

                dispatcherTimer = new DispatcherTimer();
                dispatcherTimer.Tick += dispatcherTimer_Tick;
                // 100 ms gives roughly ten ticks per second; the timer is only started further
                // down, after DZS and after the measurement flag is set.
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);


                var bc = new BrushConverter();
                // The connection indicator gets a fixed ARGB color here; the not-connected branch
                // sets a different one.
                lbConStateColor.Background = (Brush)bc.ConvertFrom("#ff00dc60");

                lbCOMPort.Content = COMPort1;

                lbNameDevice.Content = "PU41";
                var tt = new ToolTip { Content = "Not shown" };
                lbNameDevice.ToolTip = tt;
                lbNameDevice.ToolTipOpening += NameDevice_ToolTipOpening;

                MFP2.SetCommand("REGR,0x0000");
                MFP2.SetCommand("REGR,0x0004"); 
                MFP2.SetCommand("REGR,0x0008"); 

                // Falls back to "4" when the entry is absent. Convert.ToInt16 throws on
                // non-numeric text, and the result indexes DefaultRes, so it must be 0 to 6: "3"
                // shows "0,000".
                MFP2.Kanal[0].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX1", "4")); // Auflösung lesen
                MFP2.Kanal[4].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHA", "4")); // Auflösung lesen

                lbResX1.Content = DefaultRes[MFP2.Kanal[0].Res];
                lbResY3.Content = DefaultRes[MFP2.Kanal[4].Res];


                tbPeriodeX1.Text = "0,008";


                tbT1LB.Text = Convert.ToString(MFP2.Temperatur[0].LBorder);
                tbT1UB.Text = Convert.ToString(MFP2.Temperatur[0].UBorder);
                tbT2LB.Text = Convert.ToString(MFP2.Temperatur[1].LBorder);
                tbT2UB.Text = Convert.ToString(MFP2.Temperatur[1].UBorder);
                tbT3LB.Text = Convert.ToString(MFP2.Temperatur[2].LBorder);
                tbT3UB.Text = Convert.ToString(MFP2.Temperatur[2].UBorder);

                // These Tick handlers are attached only on a successful connection; the timers'
                // intervals and starts are not set in this constructor.
                ExcelTimer.Tick += ExcelTimer_Tick;
                CalibrateChA.Tick += CalibrateChA_Tick;

                // Reads the two registers before polling starts, so the markers are already
                // correct when the first tick arrives.
                DZS();

                // Set before the timer starts so the first tick already sees measurement enabled.
                MFP2.Messwertflag.MesswertFlag = true;
                if(dispatcherTimer != null) { dispatcherTimer.Start(); }

                RenderTicks();

                // The overflow labels are handed to the ADC status object and then hidden, so they
                // only appear once that object shows them.
                MFP2.ADC_A_Status.SetLB_OF(ref lbPlusOverflow);
                MFP2.ADC_A_Status.SetLB_UF(ref lbMinusOverflow);
                lbPlusOverflow.Visibility = Visibility.Hidden;
                lbMinusOverflow.Visibility = Visibility.Hidden;
            }
            else
            {
                lbConState.Content = "not connected";
                var bc = new BrushConverter();
                lbConStateColor.Background = (Brush)bc.ConvertFrom("#ffde0000");

                lbCOMPort.Content = "no COM-Port";
                lbNameDevice.Content = "no Device";
            }

            // "N5" formats with five decimal places and the current culture's separators, for
            // example 1.5 gives "1,50000" under a German culture.
            btnPreShortX1.Content = MFP2.Kanal[0].Preset.ToString("N5");


            cmbDigitalDevice.Items.Clear();

            // Lists every digital interface by its Bezeichnung and then preselects the first one.
            for (int i1 = 0; i1 < MFP2.DigitalDevice.Digitalinterface.Count(); i1++)
            {
                cmbDigitalDevice.Items.Add(MFP2.DigitalDevice.Digitalinterface[i1].Bezeichnung);
            }

            cmbDigitalDevice.SelectedIndex = 0;

            // licence is called last so that its enable flags are applied on top of all the
            // control states set above.
            ResizeWindow();
            licence();
        }


        /// <summary>
        /// Any response other than exactly eight zeros, including an empty or malformed one, shows
        /// the marker. Nothing here hides a marker, so once shown it stays visible until other code
        /// changes it.
        /// </summary>
        public void DZS()
        {
            if (MFP2.GetSettings("REGR,0068") != "00000000") { lbDZ_X1.Visibility = Visibility.Visible; }
            if (MFP2.GetSettings("REGR,0148") != "00000000") { lbDZ_A.Visibility = Visibility.Visible; }
        }

        /// <summary>
        /// Each config.bin entry "0".."6" under BEN is a string of '1'/'0' characters, and rows are
        /// consumed with lengths 8, 7, 7, 4, 4, 3 and 3, which fills all 36 slots of objs in
        /// sequence. Row 0 covers slots 0 to 7, row 1 slots 8 to 14, row 5 slots 30 to 32. Example:
        /// row 0 "10111111" sets slot 0 true (General tab) and slot 1 false. Any character other
        /// than '1' counts as false, and a row shorter than its length throws.
        /// </summary>
        public void licence()
        {
            if (File.Exists("config.bin"))
            {
                IniFile ini = new IniFile("config.bin");

                string[] ben = new string[8];
                for (int i = 0; i < 8; i++)
                {
                    ben[i] = ini.Read(Convert.ToString(i), "BEN");
                }

                // Every slot is overwritten by the flag loop below, so the initial contents of
                // this array never reach the controls; only the positions matter.
                object[] objs = new object[36] { TabPU36SettingsGeneral.IsEnabled, null, rbtnDigMessmittelMFP.IsEnabled, 
                    rbtnExtTriggerMFP.IsEnabled, rbtnExcelMFP.IsEnabled, rbtnTemperatur.IsEnabled, rbtnService.IsEnabled, rbtnFactory.IsEnabled, 
                    TabPU36SettingsX1.IsEnabled, rbtnDefinitionMFP.IsEnabled,  rbtnResolutionMFP.IsEnabled,                     
                    rbtnGridMFP.IsEnabled, rbtnProbeValue1MFP.IsEnabled, rbtnProbeValue2MFP.IsEnabled, rbtnAdjustmentMFP.IsEnabled, 
                    null, null, null, null, null, null, null,                    
                    null, null, null, null, null, null, null, null,
                     TabPU36SettingsA.IsEnabled, rbtnDefinitionA.IsEnabled, rbtnResolutionA.IsEnabled, null,                      
                    null, null
                };

                int num = 0;
                int num2 = 0;

                for (int i = 0; i < 7; i++)
                {
                    char[] chr = ben[i].ToCharArray();
                
                    switch (i)
                    {
                        case 0: num = 8; break;
                        case 1: num = 7; break;
                        case 2: num = 7; break;
                        case 3: num = 4; break;
                        case 4: num = 4; break;
                        case 5: num = 3; break;
                        case 6: num = 3; break;
                    }

                    for (int n = 0; n < num; n++)
                    {
                        if (chr[n] == '1') { objs[num2] = true; }
                        else { objs[num2] = false; }

                        num2++;
                    }
                }


                // Only slots 0, 2 to 14 and 30 to 32 are applied to controls; the remaining flags
                // are parsed but change nothing here.
                TabPU36SettingsGeneral.IsEnabled = (bool)objs[0];

                rbtnDigMessmittelMFP.IsEnabled = (bool)objs[2];
                rbtnExtTriggerMFP.IsEnabled = (bool)objs[3];
                rbtnExcelMFP.IsEnabled = (bool)objs[4];
                rbtnTemperatur.IsEnabled = (bool)objs[5];
                rbtnService.IsEnabled = (bool)objs[6];
                rbtnFactory.IsEnabled = (bool)objs[7];

                TabPU36SettingsX1.IsEnabled = (bool)objs[8];

                rbtnDefinitionMFP.IsEnabled = (bool)objs[9];
                rbtnResolutionMFP.IsEnabled = (bool)objs[10];
                rbtnGridMFP.IsEnabled = (bool)objs[11];
                rbtnProbeValue1MFP.IsEnabled = (bool)objs[12];
                rbtnProbeValue2MFP.IsEnabled = (bool)objs[13];
                rbtnAdjustmentMFP.IsEnabled = (bool)objs[14];

                // Kanal A
                TabPU36SettingsA.IsEnabled = (bool)objs[30];
                rbtnDefinitionA.IsEnabled = (bool)objs[31];
                rbtnResolutionA.IsEnabled = (bool)objs[32];

            }
            else
            {
                // Without config.bin the whole settings tab is disabled, after a message shown in
                // the current language.
                System.Windows.MessageBox.Show(Language.msgBLicence[LanguageFlag]);
                TabPU36Settings.IsEnabled = false;
            }
        }


        // Automatischer Umsetzen der Texte der Bedienoberfläche in ein anderes Language--Pack(z.B: in English)
        private void ChangeLanguage(int IDXLanguage)
        {
            // Tab "Messen"
            tbTabMessen.Text = Language.tbTabMessen[IDXLanguage];
            // Index 0 is German and 1 is English, as set by the constructor; every Language member
            // is an array indexed this way, and an index past its length throws.
            btnSelect.Content = Language.btnSelect[IDXLanguage];

            // Tab "Einstellungen"
            tbTabSettings.Text = Language.tbTabSettings[IDXLanguage];

            // General
            TabPU36SettingsGeneral.Header = Language.TabPU36SettingsGeneral[IDXLanguage];
            rbtnDigMessmittelMFP.Content = Language.rbtnDigMessmittelMFP[IDXLanguage];
            tbDigitMess.Text = Language.tbDigitMess[IDXLanguage];
            lbTypDigit.Content = Language.lbTypDigit[IDXLanguage];
            btnDigVal.Content = Language.btnDigVal[IDXLanguage];
            rbtnExtTriggerMFP.Content = Language.rbtnExtTriggerMFP[IDXLanguage];
            tbDescriptionPrintMode.Text = Language.tbDescriptionPrintMode[IDXLanguage];
            tbExternerTrigger.Text = Language.tbExternerTrigger[IDXLanguage];

            // Excel    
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


            // Excel Export
            gbExport.Header = Language.gbExport[IDXLanguage];
            cBX1.Content = Language.cBX1[IDXLanguage];
            cBX1_Min.Content = Language.cBX1_Min[IDXLanguage];
            cBX1_Max.Content = Language.cBX1_Max[IDXLanguage];
            cBA.Content = Language.cBA[IDXLanguage];
            cBA_Min.Content = Language.cBA_Min[IDXLanguage];
            cBA_Max.Content = Language.cBA_Max[IDXLanguage];
            lbNameTemp.Content = Language.lbNameTemp[IDXLanguage];
            lbDigitExport.Content = Language.lbDigitExport[IDXLanguage];
            cBDigital.Content = Language.cBDigital[IDXLanguage];

            // Temperatur   
            rbtnTemperatur.Content = Language.rbtnTemperatur[IDXLanguage];
            tbHinweisTemperature.Text = Language.tbHinweisTemperature[IDXLanguage];
            lbLowerT1.Content = Language.lbLowerT1[IDXLanguage];
            lbLowerT2.Content = Language.lbLowerT2[IDXLanguage];
            lbLowerT3.Content = Language.lbLowerT3[IDXLanguage];
            lbUpperT1.Content = Language.lbUpperT1[IDXLanguage];
            lbUpperT2.Content = Language.lbUpperT2[IDXLanguage];
            lbUpperT3.Content = Language.lbUpperT3[IDXLanguage];
            btnOpenTemp.Content = Language.btnOpenTemp[IDXLanguage];

            // Service    
            rbtnService.Content = Language.rbtnService[IDXLanguage];
            tbServiceMode.Text = Language.tbServiceMode[IDXLanguage];
            lbPasswort.Content = Language.lbPasswort[IDXLanguage];
            btnConPC.Content = Language.btnConPC[IDXLanguage];
            lbFehlercodes.Content = Language.lbFehlercodes[IDXLanguage];
            tbServiceMode1.Text = Language.tbServiceMode1[IDXLanguage];
            lbX1ErrorDelete.Content = Language.lbX1ErrorDelete[IDXLanguage];
            lbX2ErrorDelete.Content = Language.lbX2ErrorDelete[IDXLanguage];
            lbRegelungX1.Content = Language.lbRegelungX1[IDXLanguage];
            lbRegelungX2.Content = Language.lbRegelungX2[IDXLanguage];
            lbInterpolationX1.Content = Language.lbInterpolationX1[IDXLanguage];
            lbInterpolationX2.Content = Language.lbInterpolationX2[IDXLanguage];
            btnDebug.Content = Language.btnDebug[IDXLanguage];
            btnLissayou.Content = Language.btnLissayou[IDXLanguage];
            btnDTM.Content = Language.btnDTM[IDXLanguage];

            // Factory    
            rbtnFactory.Content = Language.rbtnFactory[IDXLanguage];
            tbFactory.Text = Language.tbFactory[IDXLanguage];
            lbPassFactory.Content = Language.lbPassFactory[IDXLanguage];
            btnConFactory.Content = Language.btnConFactory[IDXLanguage];
            tbStartmenu.Text = Language.tbStartmenu[IDXLanguage];
            btnShowStartMenu.Content = Language.btnShowStartMenu[IDXLanguage];

            // Work area 1
            rbtnDefinitionMFP.Content = Language.rbtnDefinitionMFP[IDXLanguage];
            lbNameX1TB.Content = Language.lbNameX1TB[IDXLanguage];
            lbPresetX1.Content = Language.lbPresetX1[IDXLanguage];
            tbBerechnungX1.Text = Language.tbBerechnungX1[IDXLanguage];
            lbCoeffX1.Content = Language.lbCoeffX1[IDXLanguage];
            tbBordersX1.Text = Language.tbBordersX1[IDXLanguage];
            lbLowerBorderX1.Content = Language.lbLowerBorderX1[IDXLanguage];
            lbUpperBorderX1.Content = Language.lbUpperBorderX1[IDXLanguage];

            rbtnResolutionMFP.Content = Language.rbtnResolutionMFP[IDXLanguage];
            rbtnGridMFP.Content = Language.rbtnGridMFP[IDXLanguage];
            tbDefGridX1.Text = Language.tbDefGridX1[IDXLanguage];
            lbGridX1.Content = Language.lbGridX1[IDXLanguage];
            tbRefPointX1.Text = Language.tbRefPointX1[IDXLanguage];
            lbRefPntX1.Content = Language.lbRefPntX1[IDXLanguage];

            rbtnProbeValue1MFP.Content = Language.rbtnProbeValue1MFP[IDXLanguage];
            rbtnMessart_NO.Content = Language.rbtnMessart_NO[IDXLanguage];
            rbtnMessart_IC.Content = Language.rbtnMessart_IC[IDXLanguage];
            rbtnMessart_OC.Content = Language.rbtnMessart_OC[IDXLanguage];
            lbAussenmessung_Copy.Content = Language.lbAussenmessung_Copy[IDXLanguage];
            lbInnenmessung.Content = Language.lbInnenmessung[IDXLanguage];
            gbProbevalue.Header = Language.lbProbeValueX1[IDXLanguage];
            lbAussenmessung.Content = Language.lbAussenmessung[IDXLanguage];
            rbtnProbeValue2MFP.Content = Language.rbtnProbeValue2MFP[IDXLanguage];
            lbProbeValue2X1.Content = Language.lbProbeValue2X1[IDXLanguage];

            rbtnAdjustmentMFP.Content = Language.rbtnAdjustmentMFP[IDXLanguage];
            tbAdjustmentX1.Text = Language.tbAdjustmentX1[IDXLanguage];
            lbPasswortAdj.Content = Language.lbPasswortAdj[IDXLanguage];
            btnOpenAdjX1.Content = Language.btnOpenAdjX1[IDXLanguage];

            // Work area A
            rbtnDefinitionA.Content = Language.rbtnDefinitionA[IDXLanguage];
            lbNameATB.Content = Language.lbNameATB[IDXLanguage];
            tbBerechnungA.Text = Language.tbBerechnungA[IDXLanguage];
            lbCoeffA.Content = Language.lbCoeffA[IDXLanguage];
            tbBordersA.Text = Language.tbBordersA[IDXLanguage];
            lbLowerBorderA.Content = Language.lbLowerBorderA[IDXLanguage];
            lbUpperBorderA.Content = Language.lbUpperBorderY1[IDXLanguage];

            rbtnResolutionA.Content = Language.rbtnResolutionA[IDXLanguage];
            rbtnCalibrationA.Content = Language.rbtnCalibrationA[IDXLanguage];

            // Tab Info

            // Device Info  
            lbDeviceInformation.Content = Language.lbDeviceInformation[IDXLanguage];
            lbDeviceName.Content = Language.lbDeviceName[IDXLanguage];
            lbSerialnumber.Content = Language.lbSerialnumber[IDXLanguage];
            lbFirmwareVersion.Content = Language.lbFirmwareVersion[IDXLanguage];

            // Program Info           
            lbPrograminformation.Content = Language.lbPrograminformation[IDXLanguage];
            lbVersion.Content = Language.lbVersion[IDXLanguage];
            tbRights.Text = Language.tbRights[IDXLanguage];
            tbImpressum.Text = Language.tbImpressum[IDXLanguage];

            cbiExtTrigger.Content = Language.cbiExtTrigger[IDXLanguage];
            cbiMan.Content = Language.cbiMan[IDXLanguage];
            cbiKeyboard.Content = Language.cbiKeyboard[IDXLanguage];
            cbiTimer.Content = Language.cbiTimer[IDXLanguage];

            // Tooltips
            lbMeas.ToolTip = Language.ttlbMeas[IDXLanguage];
            btnSetZeroX1.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage];
            btnSetZeroX1CAL.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage];
            btnSetRefX1.ToolTip = Language.ttbtnSetRefX1[IDXLanguage];
            btnClrX1.ToolTip = Language.ttbtnClrX1[IDXLanguage];
            btnPreShortX1.ToolTip = Language.ttbtnPreShortX1[IDXLanguage];
            btnChX1Dis.ToolTip = Language.ttbtnChX1Dis[IDXLanguage];
            btnSelect.ToolTip = Language.ttbtnSelect[IDXLanguage];
            btnScaleDown.ToolTip = Language.ttbtnScaleDown[IDXLanguage];
            btnScaleUp.ToolTip = Language.ttbtnScaleUp[IDXLanguage];
            btnSetZeroA.ToolTip = Language.ttbtnSetZeroA[IDXLanguage];
            btnClrA.ToolTip = Language.ttbtnClrA[IDXLanguage];
            btnChADis.ToolTip = Language.ttbtnChADis[IDXLanguage];
            lbConStateColor.ToolTip = Language.ttlbConStateColor[IDXLanguage];
            rbtnExcelMod.ToolTip = Language.ttrbtnExcelMod[IDXLanguage];
            rbtnExcelMan.ToolTip = Language.ttrbtnExcelMan[IDXLanguage];

            // Calibration channel A
            tbKalibrierung.Text = Language.tbKalibrierung[IDXLanguage];
            lbCoeffGain.Content = Language.lbCoeffGain[IDXLanguage];
            btnSetCoeffChA.Content = Language.btnSetCoeffChA[IDXLanguage];
            lbStepGain.Content = Language.lbStepGain[IDXLanguage];
            btnSaveCoeffChA.Content = Language.btnSaveCoeffChA[IDXLanguage];
            gbISTValueCal.Header = Language.gbISTValueCal[IDXLanguage];
            gbISTValueCHX.Header = Language.gbISTValueCHX[IDXLanguage];

            rbtnMX1.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMX1.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMX1.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHX1.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILX1.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeX1.Content = Language.rbtnGaugeX1[IDXLanguage];

            // The channel A unit buttons reuse the X1 unit strings, so both channels always show
            // identical unit captions.
            rbtnMA.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMA.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMA.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHA.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILA.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeA.Content = Language.rbtnGaugeX1[IDXLanguage];

            btnReduceChA.ToolTip = Language.ttbtnReduceChA[IDXLanguage];
            btnRiseChA.ToolTip = Language.ttbtnRiseChA[IDXLanguage];


            // Requires TK_Liste to have at least one entry; the Refresh is needed because the List
            // does not notify the bound ListView of the change.
            TK_Liste[0].Bezeichnung = Language.TKlistID0[IDXLanguage];

            lvListTK.Items.Refresh();

            // Calibration-Dialog (Linearity)
            btnAdjOk.Content = Language.btnAdjOk[IDXLanguage];

            // The insert button caption depends on the current probe-value mode; a mode other than
            // normal or insert leaves the caption as it was.
            switch (ProbeValueStat)
            {
                case _PVmodus.normal: btnAdjInsert.Content = Language.btnAdjInsert[IDXLanguage]; break;
                case _PVmodus.insert: btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag]; break;
            }

            btnAdjEdit.Content = Language.btnAdjEdit[IDXLanguage];
            btnAdjDelete.Content = Language.btnAdjDelete[IDXLanguage];

        }
    }
}
