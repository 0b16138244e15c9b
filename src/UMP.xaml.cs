/*
 * Drives a serial measuring device from one window. The constructor picks the UI language from
 * run.ini, places the window and finds the COM port: first the registry scan by USB IDs, then a
 * run.ini override. It opens the port through MFP2, hands it the display labels and applies
 * licence flags from config.bin. Settings panels are shown one at a time, and most settings reach
 * the device as text commands through MFP2.SetCommand. Selecting the first main tab runs ReadPar,
 * which fixes units, tolerances, the trigger mode and the export columns (idx, HeaderCheckBox,
 * Transfer). cvValX1_MouseDown then uses that state to pass one row to SendData whenever F9,
 * Enter, ExcelTimer or the foot-switch poll fires.
 */
namespace WpfApplication1
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.IO;
    using System.IO.Ports;
    using System.Linq;
    using System.Reflection;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Input;
    using System.Windows.Media;
    using System.Windows.Media.Animation;
    using System.Windows.Threading;
    using Microsoft.Win32;

    /// <summary>
    /// Interaktionslogik für UMP.xaml
    /// </summary>
    public partial class UMP : Window
    {
        /// <summary>
        /// Holds a single flag; within this class it is only written, by the constructor, which
        /// sets WF.Temperatur to false.
        /// </summary>
        public struct Windowflag
        {
            public bool Temperatur;
        }

        /// <summary>
        /// TempMan, Key, Lissajous and Digit are child windows that Window_Closing closes if they
        /// are still loaded; Key also carries the preset value back to this window through its Wert
        /// and Result members.
        /// </summary>
        public Temperatur TempMan;
        public Keyboard Key;
        public PasswordBox Password;
        /// <summary>
        /// Receives every export row built by cvValX1_MouseDown. It is created in the constructor,
        /// so the null checks before sending pass once construction has finished.
        /// </summary>
        public ExcelTransfer SendData;
        public SinCos Lissajous;
        private DigVal Digit;
        /// <summary>
        /// Window height in pixels. The constructor starts it at 505 and ResizeWindow rebuilds it
        /// from a base of 135 plus the heights of the visible canvases.
        /// </summary>
        private double hsize;
        /// <summary>
        /// Device connection through which every command, the measurement flag PUx_Messwertflag and
        /// the per-channel data in _Mess_PUx_Kanal pass. Window_Closing sets it to null, and
        /// several handlers test it for null before they use it.
        /// </summary>
        private Dev_Com_IKFD MFP2;
        private bool DigCrtl;
        public bool ExcelOpen;
        /// <summary>
        /// ReadPar sets this to true only for trigger mode 1. Window_KeyDown sends an export row on
        /// F9 only while it is true.
        /// </summary>
        public bool KeyEvent;
        
        /// <summary>
        /// Resolution captions indexed by the number of decimal places, 0 to 6, written with a
        /// comma separator. lbResX1 always shows one of these strings, and the Res buttons step by
        /// comparing its text with neighbouring entries, so the label and the channel's Res stay
        /// paired (Res 3 goes with "0,000").
        /// </summary>
        public string[] DefaultRes = new string[] {"0", "0,0", "0,00", "0,000", "0,0000", "0,00000", "0,000000"};
        public int actRow = 2;
        public int actCol = 1;

        /// <summary>
        /// Index of the last filled slot in HeaderCheckBox, which is the number of export columns
        /// chosen minus one. ReadPar resets it to -1 and increments it once per checked box, and
        /// cvValX1_MouseDown sizes its arrays as idx + 1. Example: with Nr and X1 checked, idx is 1
        /// and the arrays have two elements.
        /// </summary>
        public int idx = -1;
        /// <summary>
        /// Column headers packed from index 0 in checkbox order (Nr, Time, X1, Min, Max, keyboard
        /// name). Only the first idx + 1 entries are meaningful after ReadPar.
        /// </summary>
        public string[] HeaderCheckBox = new string[16];
        /// <summary>
        /// Enable flags at fixed positions: 0 Nr, 1 Time, 2 X1 value, 3 X1 minimum, 4 X1 maximum, 5
        /// keyboard input. ReadPar writes slots 0 to 5 and the rest stay false.
        /// </summary>
        public bool[] Transfer = new bool[16];

        /// <summary>
        /// Polls every 100 ms in trigger mode 3. Each tick checks MFP2.Foot.newVal and sends a row
        /// when it is set.
        /// </summary>
        private DispatcherTimer dispatcherTimer;
        /// <summary>
        /// Periodic export timer for trigger mode 2. ReadPar sets its interval in whole seconds
        /// from tbTimeSpan and then starts it.
        /// </summary>
        private DispatcherTimer ExcelTimer = new DispatcherTimer();

        /// <summary>
        /// Settings file that the constructor reads and that is written back when the language, a
        /// channel name or the X1 resolution changes. Read takes (key, section) and Write takes
        /// (key, value, section), as the calls in this class show.
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");
        /// <summary>
        /// Text tables in which each member is an array indexed by language, 0 for German and 1 for
        /// English.
        /// </summary>
        private frameUMP Language;
        /// <summary>
        /// 0 selects German and 1 English. It is the index into every Language array, including the
        /// message box texts.
        /// </summary>
        public int LanguageFlag;

        public Windowflag WF;

        /// <summary>
        /// The order of steps matters here. LanguageFlag is set before licence() can show a
        /// message. The port is opened before the labels and channel settings are handed to MFP2.
        /// licence() runs last, so its enabled states override anything the earlier steps left.
        /// </summary>
        public UMP()
        {
            this.InitializeComponent();
            this.Title = "RALVIDOR Connect - UMP3";

            Language = new frameUMP();

            // Only the exact values Deutsch and Englisch are recognised; any other value falls
            // through to German.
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
                // Default Deutsch
                ChangeLanguage(0);
                LanguageFlag = 0;
            }

            // Startmessung?
            if (RunIni.Read("SMODE", "START") == "1")
            {
                // SMODE=1 in the START section centres the window. Otherwise the window is placed
                // at the top-left corner of the desktop work area, which excludes the taskbar.
                this.WindowStartupLocation = WindowStartupLocation.CenterScreen;
            }
            else
            {
                Rect workingArea = SystemParameters.WorkArea;
                this.Left = workingArea.Left;
                this.Top = workingArea.Top;
            }

            // All settings panels start hidden; the radio-button handlers below show one panel at
            // a time.
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;

            // Starting height, used until a tab focus handler resizes the window.
            this.hsize = 505;
            this.Height = hsize;

            // Mirrors LanguageFlag onto the language radio buttons. Setting IsChecked in code does
            // not raise Click, so rbtnDeutsch_Click and rbtnEnglisch_Click do not run here and
            // run.ini is not rewritten.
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

            String port = "";
            // Collects the PortName of every registry device whose ID starts with VID_0483 and
            // PID_5740. The first match becomes the default port; if nothing matches, port stays
            // empty.
            List<String> names = ComPortNames("0483", "5740");
            if (names.Count != 0)
            {
                port = names[0];
            }

            // The measurement flag is cleared during setup. It is set true again when the
            // measuring tab is selected or gets focus.
            MFP2 = new Dev_Com_IKFD();
            MFP2.SetDeviceTyp(WpfApplication1.Dev_Com_IKFD._RALVIDOR_DEVICE_TYP_PUx.TypIKF_D);
            MFP2.PUx_Messwertflag.PUx_Messwertflag = false;

            string portFromIni = "";
            portFromIni = RunIni.Read("COMPORT", "START");  // Eintrag des COM-Ports aus der Konfigurationsdatei

            // A non-empty COMPORT entry replaces the scan result and becomes the only candidate.
            // The fallback loop below therefore does not run, because it needs more than one name.
            if (portFromIni != "")
            {
                port = portFromIni;     // Ist ein COM-Port im run.ini angegeben, so wird dieser überschrieben
                names.Clear();
                names.Add(port);        // Der COM-Port aus der run.ini wird als einziger Port an die Liste angefügt
            }

            // Diplay COM-Port
            lbCOMPort.Content = port;

            // MFP connecten
            MFP2.SetDevPort(port);

            // Wenn der COM-Port nicht geöffnet werden kann und mehr als ein COM-Port in der Registry angelegt sind
            // wird versucht die anderen COM-Ports zu öffnen
            if (MFP2.Open() == 1 && names.Count > 1)
            {
                // Alle COM-Ports aus der Registry werden getestet 
                for ( int i = 0 ; i < names.Count ; i++ )
                {
                    // Open() returning 0 counts as success and 1 as failure, while IsOpen()
                    // returns 1 when the port is open. Each pass retries the current port and then
                    // switches to names[i]. Example with A failing, B and C listed: pass 0 retries
                    // A, pass 1 tries A and sets B, pass 2 tries B and sets C, and the Open()
                    // after the loop tries C.
                    if( MFP2.Open() == 0)   break;  // Konnte der COM-Port geöffnet werden, so wird die Schleife unterhalb verlassen
                    if( names[i] == null ) break;   // Wird die letzte COM-Port bereits getestet, so wird die Schleife verlassen
                    port = names[i];
                    lbCOMPort.Content = port;
                    MFP2.SetDevPort(port);

                }
                if (MFP2.IsOpen() != 1) MFP2.Open();   // Zuletzt gesetzten COM-Port ebenfalls öffnen
            }



            // Text Kanalbezeichnung X1
            NameX1.Text = RunIni.Read("NAME", "CHX1");
            // The same NAME/CHX1 entry feeds the tab header, two labels and the channel 0 name.
            // NameX1_TextChanged keeps them in step later and writes the name back.
            this.TabMFPSettingsX1.Header = RunIni.Read("NAME", "CHX1");
            this.lbNameX1.Content = RunIni.Read("NAME", "CHX1"); 
            this.lbNameDeviceX1.Content = RunIni.Read("NAME", "CHX1");
            MFP2._Mess_PUx_Kanal[0].Name = RunIni.Read("NAME", "CHX1");

            // Text Kanalbezeichnung X2
            this.lbNameDevice1.Content = RunIni.Read("NAME", "CHX2");
            // The second channel's name (CHX2) labels the keyboard-input tab and export column and
            // becomes the channel 1 name. NameKeyboard_TextChanged keeps these in step.
            TabPU36SettingsKeyboard.Header = RunIni.Read("NAME", "CHX2");
            this.lbDigitExport.Content = RunIni.Read("NAME", "CHX2");
            this.NameKeyboard.Text = RunIni.Read("NAME", "CHX2");
            MFP2._Mess_PUx_Kanal[1].Name = RunIni.Read("NAME", "CHX2");

            // initialize ExcelTransfer     

            MFP2.PUx_PosiTyp = WpfApplication1.Dev_Com_IKFD._PosTyp_PUx.speed;
            // The tick handler is attached only once, here. ReadPar only changes the interval and
            // starts or stops the timer.
            this.ExcelTimer.Tick += new EventHandler(ExcelTimer_Tick);

            SendData = new ExcelTransfer();

            
            this.dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            this.dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            // The interval is fixed at 100 ms. The timer is not started here; only ReadPar starts
            // it, in trigger mode 3.
            this.dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);

            // entsprechendes Rechenensymbol und Preset-Feld anzeigen
            switch (MFP2.PUx_PosiArt)
            {
                // Shows the device object's initial positioning mode on the radio buttons. Their
                // Click handlers write later changes back to PUx_PosiArt.
                case Dev_Com_IKFD._PosArt_PUX.Absolut:
                    this.rbtnAbsolutPos1.IsChecked = true;
                    break;
                case Dev_Com_IKFD._PosArt_PUX.Realtiv:
                    this.rbtnRelativPos1.IsChecked = true;
                    break;
            }

            if (MFP2.IsOpen() == 1) // Der COM-Port konnte geöffnet werden
            {
                // These Set... calls pass controls by ref so MFP2 can update them itself. The
                // hand-over happens only when the port is open, so after a failed open these
                // labels are only set once below.
                MFP2.SetConStateLabel(ref lbConStateColor, ref lbConState);
                this.lbConState.Content = "connected";
                var bc = new BrushConverter();
                lbConStateColor.Background = (Brush)bc.ConvertFrom("#FF00DC60");
                this.lbCOMPort.Content = port;
                this.lbNameDevice.Content = "UMP 3";
                // ToolTipOpening fires only when a tooltip is present, so a placeholder is set
                // first. NameDevice_ToolTipOpening then replaces it with the firmware version each
                // time it opens.
                ToolTip mynewTP1 = new ToolTip();
                mynewTP1.Content = "Not shown";
                lbNameDevice.ToolTip = mynewTP1;
                lbNameDevice.ToolTipOpening += NameDevice_ToolTipOpening;

                MFP2.SetCommand("i?");
                MFP2.SetChannelX1(ref lbMeas, ref lbMaxX1, ref lbMinX1, ref lbBorderMinX1, ref lbBorderMaxX1);
                MFP2.SetDebugTB(ref tbSend, ref tbReceive);
                MFP2.SetDriveLabel(ref lbDriveState);
                // Resolution is read per channel with a default of 4 decimal places. lbResX1 shows
                // the matching DefaultRes entry; Res 4, for example, shows "0,0000".
                MFP2._Mess_PUx_Kanal[0].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX1", "4"));      
                MFP2._Mess_PUx_Kanal[1].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX2", "4"));
                lbResX1.Content = DefaultRes[MFP2._Mess_PUx_Kanal[0].Res];
              
                MFP2.PUx_MOT_Status[0].SetLB_ELup(ref lbUEL);
                MFP2.PUx_MOT_Status[0].SetLB_ELdown(ref lbOEL);

                // Applies the calculation mode currently selected in cbCalcX1 to channel 0 and its
                // name label.
                verrechnung(0, "X1", this.lbNameDeviceX1, cbCalcX1);
            }
            else
            {
                // With no open port, none of the label hand-over above happens; only the status
                // fields are filled.
                this.lbConState.Content = "not connected";
                var bc = new BrushConverter();
                lbConStateColor.Background = (Brush)bc.ConvertFrom("#FFDE0000");
                this.lbCOMPort.Content = "no COM-Port";
                this.lbNameDevice.Content = "no Device";
            }
            // N5 shows five decimals: a preset of 1.5 appears as 1.50000, with separators taken
            // from the current culture.
            this.btnPreShortX1.Content = string.Format("{0:N5}",   MFP2._Mess_PUx_Kanal[0].Preset);
            this.tbPresetX1.Text = string.Format("{0:N5}", MFP2._Mess_PUx_Kanal[0].Preset);


            // Runs last so the licence flags decide which settings controls stay enabled.
            licence();
        }

        // Show Firmware Version in MFP Tooltip
        private void NameDevice_ToolTipOpening(object sender, System.Windows.Controls.ToolTipEventArgs e)
        {
            lbNameDevice.ToolTip = DateTime.Now.ToShortTimeString();
            // Reads the firmware version from MFP2 each time the tooltip opens, so it shows the
            // device information MFP2 holds at that moment.
            lbNameDevice.ToolTip = string.Format("FW\t: {0}", MFP2.PUx_DeviceInformation.FWversion);
        }

        /// <summary>
        /// Copies the texts for one language index into every labelled control. Callers in this
        /// class pass only 0 or 1. The inner braces only group the assignments.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {


            // X1
            tbTabMessen.Text = Language.tbTabMessen[IDXLanguage];

            // UMP
            tbTabSettings.Text = Language.tbTabSettings[IDXLanguage];

            {
                TabPU36SettingsGeneral.Header = Language.TabPU36SettingsGeneral[IDXLanguage];
                rbtnMotorparameterMFP.Content = Language.rbtnMotorparameterMFP[IDXLanguage];
                tbBetriebsmodiMotor.Text = Language.tbBetriebsmodiMotor[IDXLanguage];
                
                
                lbVelocity.Content = Language.lbVelocity[IDXLanguage];
                btnSetVel.Content = Language.btnSetVel[IDXLanguage];

                lbMicrosteps.Content = Language.lbMicrosteps[IDXLanguage];
                lbCurrent.Content = Language.lbCurrent[IDXLanguage];
                lbAutoOff.Content = Language.lbAutoOff[IDXLanguage];
                lbStep_p2.Content = Language.lbStep_p2[IDXLanguage];
                lbInitDrive.Content = Language.lbInitDrive[IDXLanguage];

                btnSetMicrosteps.Content = Language.btnSetMicrosteps[IDXLanguage];
                btnSetCur.Content = Language.btnSetCur[IDXLanguage];
                btnSetAutoOff.Content = Language.btnSetAutoOff[IDXLanguage];
                btnSetStep_p2.Content = Language.btnSetStep_p2[IDXLanguage];
                btnSetInitDrive.Content = Language.btnSetInitDrive[IDXLanguage];
      




                rbtnDigMessmittelMFP.Content= Language.rbtnDigMessmittelMFP[IDXLanguage];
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
                cBDigital.Content = Language.cBDigital[IDXLanguage];

                tbServiceMode.Text = Language.tbServiceMode[IDXLanguage];
                lbPasswort.Content = Language.lbPasswort[IDXLanguage];
                btnConPC.Content = Language.btnConPC[IDXLanguage];
                tbServiceMode1.Text = Language.tbServiceMode1[IDXLanguage];
                btnDebug.Content = Language.btnDebug[IDXLanguage];

                tbFactory.Text = Language.tbFactory[IDXLanguage];
                lbPassFactory.Content = Language.lbPassFactory[IDXLanguage];
                btnConFactory.Content = Language.btnConFactory[IDXLanguage];

                tbSperre.Text = Language.tbSperre[IDXLanguage];
                lbPassCode.Content = Language.lbPassCode[IDXLanguage];
                btnPassCode.Content = Language.btnPassCode[IDXLanguage];

                tbStartmenu.Text = Language.tbStartmenu[IDXLanguage];
                btnShowStartMenu.Content = Language.btnShowStartMenu[IDXLanguage];
            }

            // X1
            {
                lbPresetX1.Content = Language.lbPresetX1[IDXLanguage];
            
                tbBerechnungX1.Text = Language.tbBerechnungX1[IDXLanguage];

                tbBordersX1.Text = Language.tbBordersX1[IDXLanguage];
                lbLowerBorderX1.Content = Language.lbLowerBorderX1[IDXLanguage];
                lbUpperBorderX1.Content = Language.lbUpperBorderX1[IDXLanguage];

                lbNameX1TB1.Content = Language.lbNameX1TB1[IDXLanguage];
               
            }

            // Keyboard
            {
                this.lbNameKey.Content = Language.lbNameKey[IDXLanguage];
            }
            
      

            // General
            {
                lbDeviceInformation.Content = Language.lbDeviceInformation[IDXLanguage];
                lbDeviceName.Content = Language.lbDeviceName[IDXLanguage];
                lbSerialnumber.Content = Language.lbSerialnumber[IDXLanguage];
                lbFirmwareVersion.Content = Language.lbFirmwareVersion[IDXLanguage];

                lbPrograminformation.Content = Language.lbPrograminformation[IDXLanguage];
                lbVersion.Content = Language.lbVersion[IDXLanguage];
                tbRights.Text = Language.tbRights[IDXLanguage];
                tbImpressum.Text = Language.tbImpressum[IDXLanguage];


              
            }

            // Tooltips
            {
                // These are the trigger combo texts. ReadPar acts on cbExcelTrigger.SelectedIndex,
                // not on these texts, so translating them does not change behaviour.
                cbiExtTrigger.Content = Language.cbiExtTrigger[IDXLanguage];
                cbiMan.Content = Language.cbiMan[IDXLanguage];
                cbiKeyboard.Content = Language.cbiKeyboard[IDXLanguage];
                cbiTimer.Content = Language.cbiTimer[IDXLanguage];

                lbMeas.ToolTip = Language.ttlbMeas[IDXLanguage];

                btnSetZeroX1.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage]; 
                btnSetRefX1.ToolTip = Language.ttbtnSetRefX1[IDXLanguage]; 
                btnClrX1.ToolTip = Language.ttbtnClrX1[IDXLanguage]; 
                btnPreShortX1.ToolTip = Language.ttbtnPreShortX1[IDXLanguage]; 

                lbConStateColor.ToolTip = Language.ttlbConStateColor[IDXLanguage]; 
                rbtnExcelMod.ToolTip = Language.ttrbtnExcelMod[IDXLanguage]; 
                rbtnExcelMan.ToolTip = Language.ttrbtnExcelMan[IDXLanguage]; 
            }

            rbtnMotorparameterMFP.Content = Language.rbtnMotorparameterMFP[IDXLanguage];
            rbtnService.Content = Language.rbtnService[IDXLanguage];

            rbtnDefinitionMFP.Content = Language.rbtnDefinitionMFP[IDXLanguage];
            rbtnResolutionMFP.Content = Language.rbtnResolutionMFP[IDXLanguage];


                // Unit radio button captions; ReadPar maps whichever is checked to Unit 1 to 6.
                rbtnMX1.Content = Language.rbtnMX1[IDXLanguage];
                rbtnMMX1.Content = Language.rbtnMMX1[IDXLanguage];
                rbtnUMX1.Content = Language.rbtnUMX1[IDXLanguage];
                rbtnINCHX1.Content = Language.rbtnINCHX1[IDXLanguage];
                rbtnMILX1.Content = Language.rbtnMILX1[IDXLanguage];
                rbtnGaugeX1.Content = Language.rbtnGaugeX1[IDXLanguage];

            
        }

        #region Licensing 

        /// <summary>
        /// Walks HKLM\SYSTEM\CurrentControlSet\Enum three levels deep: enumerator, then device ID
        /// matched against the pattern, then each instance. An instance's Device Parameters subkey
        /// supplies PortName. Results keep registry order, and several instances can match the same
        /// IDs, which is why the constructor tries the names in turn.
        /// </summary>
        private List<String> ComPortNames(String VID, String PID)
        {
            // The dot between the VID and PID parts matches any single character, such as the & in
            // IDs of the form VID_xxxx&PID_yyyy. IgnoreCase also accepts lower-case key names.
            var _rx = new Regex(string.Format("^VID_{0}.PID_{1}", VID, PID), RegexOptions.IgnoreCase);
            List<string> comports = new List<string>();
            RegistryKey rk1 = Registry.LocalMachine;

            RegistryKey rk2 = rk1.OpenSubKey(
              "SYSTEM\\CurrentControlSet\\Enum");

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
                        
                            // Instances without a Device Parameters key are skipped. GetValue
                            // returns null when PortName is absent, and that null goes into the
                            // list; the constructor's loop stops when it reaches one.
                            RegistryKey rk5 = rk4.OpenSubKey(s2).OpenSubKey("Device Parameters");
                            if (rk5 != null)
                                comports.Add((string)rk5.GetValue("PortName"));
                        }
                    }
                }
            }

            return comports;
        }
        /// <summary>
        /// Without config.bin, a message is shown and the settings tab is disabled. With it, keys 0
        /// to 7 of section GEN are read and the first seven are decoded. Each character is one
        /// enable flag: entry 0 gives 8 flags, entries 1 and 2 give 7 each, entries 3 and 4 give 4,
        /// and entries 5 and 6 give 3, which fills all 36 slots of licenceINI in order.
        /// </summary>
        public void licence()
        {
            if (File.Exists("config.bin"))
            {
                // read config file
                IniFile _config = new IniFile("config.bin");
                String[] String_Array = new String[8];

                for (int cnt = 0; cnt < 8; cnt++)
                {
                    // Keys are the digits "0" to "7"; the eighth value is read but not decoded
                    // below.
                    String_Array[cnt] = _config.Read(Convert.ToString(cnt), "GEN");
                }

                // The starting values are overwritten, because the decode loop fills all 36 slots
                // (8+7+7+4+4+3+3). Only slots 0, 1, 2, 4, 6, 8, 9 and 10 are applied to controls
                // afterwards.
                object[] licenceINI = new object[36]{
                    this.TabPU36Settings.IsEnabled,
                    this.rbtnMotorparameterMFP.IsEnabled,
                    this.rbtnDigMessmittelMFP.IsEnabled,
                    null,
                    this.rbtnExcelMFP.IsEnabled,
                    null,
                    this.rbtnService.IsEnabled,
                    null,
                    this.TabMFPSettingsX1.IsEnabled,
                    this.rbtnDefinitionMFP.IsEnabled,
                    this.rbtnResolutionMFP.IsEnabled,
                    null, null, null, null, null, null, null,
                    null, null, null, null, null, null, null,
                    null, null, null, null, null, null, null,
                    null, null, null, null
                };


                // Decode

                int StringPointer = 0, Helpi = 0;

                for (int cnt = 0; cnt < 7; cnt++)
                {
                    char[] tmp = String_Array[cnt].ToCharArray();

                    switch (cnt)
                    {
                        case 0:
                            StringPointer = 8;
                            break;
                        case 1:
                        case 2:
                            StringPointer = 7;
                            break;
                        case 3:
                        case 4:
                            StringPointer = 4;
                            break;
                        case 5:
                        case 6:
                            StringPointer = 3;
                            break;
                    }

                    // Only the character '1' enables; any other character gives false. Example:
                    // entry 0 = "11101010" sets slots 0, 1, 2, 4 and 6 true. That enables
                    // TabPU36Settings and the motor, digital, export and service buttons, and
                    // leaves slots 3, 5 and 7 false.
                    for (int subcnt = 0; subcnt < StringPointer; subcnt++)
                    {


                        if (tmp[subcnt] == '1')
                        {
                            licenceINI[Helpi] = true;
                        }
                        else
                        {
                            licenceINI[Helpi] = false;
                        }
                        // Helpi is not reset between entries, so entry 1 starts at slot 8, entry 2
                        // at slot 15 and entry 3 at slot 22.
                        Helpi++;
                    }
                }

                
                // Slots 8 to 10 come from the first three characters of entry 1 and switch the X1
                // tab and its definition and resolution buttons.
                TabPU36Settings.IsEnabled = (bool)licenceINI[0];
                rbtnMotorparameterMFP.IsEnabled = (bool)licenceINI[1];
                rbtnDigMessmittelMFP.IsEnabled = (bool)licenceINI[2];
                rbtnExcelMFP.IsEnabled = (bool)licenceINI[4];
                rbtnService.IsEnabled = (bool)licenceINI[6];
                TabMFPSettingsX1.IsEnabled = (bool)licenceINI[8];
                rbtnDefinitionMFP.IsEnabled = (bool)licenceINI[9];
                rbtnResolutionMFP.IsEnabled = (bool)licenceINI[10];
            }
            else
            {
               // The message follows LanguageFlag, which the constructor sets before it calls
               // licence().
               MessageBox.Show(Language.msgBLicence[LanguageFlag]);
                // Deactivate
                this.TabPU36Settings.IsEnabled = false;
            }
        }
        #endregion

        #region DispatcherTimer_Handler
        /// <summary>
        /// In trigger mode 3 each pending foot-switch value sends one row. newVal is cleared only
        /// after the send because cvValX1_MouseDown reads it to choose MFP2.Foot.Val over the
        /// displayed measurement; clearing it first would export the label text instead.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
           
            if (MFP2.Foot.newVal == true)
            {
                if(SendData != null)
                    cvValX1_MouseDown( sender, null);
               
              
                MFP2.Foot.newVal = false;
            }
        }

        #endregion

        #region Resize Window

        /// <summary>
        /// Adds the height of each canvas whose Visibility is Visible to a base of 135; hidden
        /// canvases add nothing. Example: if only cvKeyboard is visible and it is 200 high, the
        /// window becomes 335.
        /// </summary>
        private void ResizeWindow()
        {
            hsize = 135;

            if (cvMotionmanager.Visibility == System.Windows.Visibility.Visible) hsize += cvMotionmanager.Height;
            if (cvDigitalControl_X1.Visibility == System.Windows.Visibility.Visible) hsize += cvDigitalControl_X1.Height;
            if (DigCrtl) hsize += cvDigitalControl_X1.Height;
            if (cvKeyboard.Visibility == System.Windows.Visibility.Visible) hsize += cvKeyboard.Height;

            this.Height = hsize;
        }

        #endregion

        #region MFP X1

        private void btnSetZeroX1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("ZER");
        }

        private void btnClrX1_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Measurement polling is switched off while two commands go out. The first writes the X1
        /// preset with a dot separator, so 12,5 becomes dc,1MT=12.5; the second is 1PRESET. The 100
        /// ms pauses space the commands, and polling is switched back on at the end whichever tab
        /// is showing.
        /// </summary>
        private void btnSetRefX1_Click(object sender, RoutedEventArgs e)
        {

            string cmd = "";
            MFP2.PUx_Messwertflag.PUx_Messwertflag = false;
            cmd = "dc,1MT=" + Convert.ToString(MFP2._Mess_PUx_Kanal[0].Preset).Replace(",", ".");
            Thread.Sleep(100);
            MFP2.SetCommand(cmd);
            cmd = "1PRESET";
            Thread.Sleep(100);
            MFP2.SetCommand(cmd);
            MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
        }

        #endregion

        #region Einstellungen UMP

        // Motorparametersetup
        private void rbtnMotorparameterMFP_Click(object sender, RoutedEventArgs e)
        {           
            // Each panel handler shows its own dock panel and hides the others. A new panel must
            // be added to every handler and to the constructor's initial hiding.
            dpMotorparameter.Visibility = Visibility.Visible;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;

            // MotorParameter holen
            this.tbVelocity.Text = MFP2.GetSettings("s2,?");
            // The values read with s2, s6, s7 and s3 go straight into the text boxes. They use the
            // same numbers as the set commands of btnSetVel_Click, btnSetCur_Click,
            // btnSetAutoOff_Click and btnSetStep_p2_Click.
            this.tbCurrent.Text = MFP2.GetSettings("s6,?");
            this.tbAutoOff.Text = MFP2.GetSettings("s7,?");
            this.tbStep_p2.Text = MFP2.GetSettings("s3,?");

            // A reply of 0 to 8 selects the same combo index. Any other reply selects index 6, the
            // same fallback btnSetMicrosteps_Click uses.
            switch (MFP2.GetSettings("s5,?"))
            {
                case "0":
                    cbMicrosteps.SelectedIndex = 0;
                    break;
                case "1":
                    cbMicrosteps.SelectedIndex = 1;
                    break;
                case "2":
                    cbMicrosteps.SelectedIndex = 2;
                    break;
                case "3":
                    cbMicrosteps.SelectedIndex = 3;
                    break;
                case "4":
                    cbMicrosteps.SelectedIndex = 4;
                    break;
                case "5":
                    cbMicrosteps.SelectedIndex = 5;
                    break;
                case "6":
                    cbMicrosteps.SelectedIndex = 6;
                    break;
                case "7":
                    cbMicrosteps.SelectedIndex = 7;
                    break;
                case "8":
                    cbMicrosteps.SelectedIndex = 8;
                    break;
                default:
                    cbMicrosteps.SelectedIndex = 6;
                    break;
            }

        }

        private void rbtnDigMessmittelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Visible;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
        }

        private void rbtnExtTriggerMFP_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Visible;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
        }

        private void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Visible;
            dpFactory.Visibility = Visibility.Hidden;
        }

        // Service-Menu
        private void rbtnService_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Visible;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;

            // The service code box is emptied each time the panel opens.
            tbPC.Text = "";
        }

        /// <summary>
        /// Hides every settings panel without showing another one.
        /// </summary>
        private void rbtnTemperature(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
        }

        private void rbtnFactory_Click(object sender, RoutedEventArgs e)
        {
            dpFactory.Visibility = Visibility.Visible;
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        // Resolution
        private void rbtnResolutionMFP_Click(object sender, RoutedEventArgs e)
        {
            // The X1 resolution and definition panels toggle against each other, independently of
            // the settings panels above.
            this.dpDefinitionX1.Visibility = Visibility.Hidden;
            this.dpResolutionX1.Visibility = Visibility.Visible;
        }

        // Definition
        private void rbtnDefinitionMFP_Click(object sender, RoutedEventArgs e)
        {
            this.dpResolutionX1.Visibility = Visibility.Hidden;
            this.dpDefinitionX1.Visibility = Visibility.Visible;
        }

        // Auto Off
        private void btnSetAutoOff_Click(object sender, RoutedEventArgs e)
        {
            // Accepts whole numbers from 1 to 32 and sends the box text as s7,<text>; "12", for
            // example, sends s7,12. An out-of-range number, or text Convert.ToUInt16 rejects
            // (decimals, letters, negatives, values over 65535), resets the box to 60 and shows
            // the matching message.
            UInt16 Setget = 0;
            string outp = "";
            try
            {
                Setget = Convert.ToUInt16(tbAutoOff.Text);
                if (Setget >= 1 && (Setget) <= 32)
                {
                    outp = Convert.ToString(tbAutoOff.Text);
                    outp = "s7," + outp;
                    MFP2.SetCommand(outp);
                }
                else
                {
                    tbAutoOff.Text = "60";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                tbAutoOff.Text = "60";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        // Current
        private void btnSetCur_Click(object sender, RoutedEventArgs e)
        {
            // Same pattern as Auto Off: whole numbers from 1 to 32 are sent as s6,<text>, and
            // anything else resets the box to 6 with a message.
            UInt16 Setget = 0;
            string outp = "";
            try
            {
                Setget = Convert.ToUInt16(tbCurrent.Text);
                if (Setget >= 1 && (Setget) <= 32)
                {
                    outp = Convert.ToString(tbCurrent.Text);
                    outp = "s6," + outp;
                    MFP2.SetCommand(outp);
                }
                else
                {
                    tbCurrent.Text = "6";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                tbCurrent.Text = "6";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        // Velocity
        private void btnSetVel_Click(object sender, RoutedEventArgs e)
        {
            // Whole numbers from 1 to 100 are sent as s2,<text>. Out-of-range or unparsable input
            // resets the box to 5.
            UInt16 Setget = 0;
            string outp = "";
            try
            {
                Setget = Convert.ToUInt16(tbVelocity.Text);
                if (Setget >= 1 && (Setget) <= 100)
                {
                    outp = Convert.ToString(tbVelocity.Text);
                    outp = "s2," + outp.Replace(",", ".");
                    MFP2.SetCommand(outp);
                }
                else
                {
                    tbVelocity.Text = "5";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                tbVelocity.Text = "5";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        // Step_2
        private void btnSetStep_p2_Click(object sender, RoutedEventArgs e)
        {
            // Parsed as a double with the current culture and accepted between -10 and 50
            // inclusive. The text is sent with commas turned into dots, so "2,5" becomes s3,2.5.
            // Failure resets the box to "1,0".
            double Setget = 0;
            string outp = "";
            try
            {
                Setget = Convert.ToDouble(tbStep_p2.Text);
                if (Setget >= -10 && (Setget) <= 50)
                {
                    outp = Convert.ToString(tbStep_p2.Text);
                    outp = "s3," + outp.Replace(",", ".");
                    MFP2.SetCommand(outp);
                }
                else
                {
                    tbStep_p2.Text = "1,0";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                this.tbStep_p2.Text = "1,0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void btnSetMicrosteps_Click(object sender, RoutedEventArgs e)
        {
            // Index 0 to 8 sends s5,<index>. No selection (-1) or any other index sends s5,6.
            switch (cbMicrosteps.SelectedIndex)
            {
                case 0:
                    MFP2.SetCommand("s5,0");
                    break;
                case 1:
                    MFP2.SetCommand("s5,1");
                    break;
                case 2:
                    MFP2.SetCommand("s5,2");
                    break;
                case 3:
                    MFP2.SetCommand("s5,3");
                    break;
                case 4:
                    MFP2.SetCommand("s5,4");
                    break;
                case 5:
                    MFP2.SetCommand("s5,5");
                    break;
                case 6:
                    MFP2.SetCommand("s5,6");
                    break;
                case 7:
                    MFP2.SetCommand("s5,7");
                    break;
                case 8:
                    MFP2.SetCommand("s5,8");
                    break;
                default:
                    MFP2.SetCommand("s5,6");
                    break;
            }
        }

        private void btnSetInitDrive_Click(object sender, RoutedEventArgs e)
        {
            // Motor-In Serie anschließen (Motor an X1)
            MFP2.MotorInit();
        }

        // Service-Zugang prüfen
        private void btnConPC_Click(object sender, RoutedEventArgs e)
        {
            // Three checks are tried in order. A time-based day code and the Entry.CheckEntry test
            // both open the service menu with debug enabled; Constants.MasterPassword opens it
            // with btnDebug disabled after a notice. The day code uses the first letter of the
            // English weekday name, then unpadded numbers: Tuesday the 5th at 09:07 in March gives
            // T5937.
            DateTime now = DateTime.Now;
            WpfApplication1.Security.RALVIDOR_check_entry Entry = new WpfApplication1.Security.RALVIDOR_check_entry();

            // Tagescode: Wochentag, Tag, Stunde, Monat, Minute
            if (tbPC.Text == Convert.ToString(now.DayOfWeek).Substring(0, 1) + Convert.ToString(now.Day) + Convert.ToString(now.Hour) + Convert.ToString(now.Month) + Convert.ToString(now.Minute))
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
            }
            else if (tbPC.Text == Constants.MasterPassword)
            {
                MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = false;
            }
            else if (Entry.CheckEntry(new string[] { "AST" }, new string[] { "*" }, new string[] { "UA", "UB", "UC", "UD", "UE", "UF", "UG", "UH", "UJ", "UK", "UL", "UM" }))
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
            }
            else
            {
                MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
            }

            // Focus returns to the service radio button whatever the outcome.
            rbtnService.Focus();
        }

        private void btnMotorparameter_Click(object sender, RoutedEventArgs e)
        {
            // Each click opens a new MotorConfig window; there is no check for an instance that is
            // already open.
            MotorConfig Config = new MotorConfig();
            Config.Topmost = true;
            Config.Show();
        }

        #endregion

        #region Device Digital 

        // Digitalmessmittel
        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {

        }

        // Digitalen Wert holen
        private void btnDigVal_Click(object sender, RoutedEventArgs e)
        {
            // Keeps at most one DigVal window open: a new one is created only if none exists or
            // the last one was closed, since a closed window is no longer loaded. Before it opens,
            // the selected interface's Index is sent, so an entry with Index 3 sends e30,3.
            if (Digit == null)
            {
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand(string.Format("e30,{0}", MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index));
                Digit = new DigVal();

                // Window Anzeige ist immer oben
                Digit.Topmost = true;
                Digit.Show();
            }
            else
            {
                if (!Digit.IsLoaded)
                {
                    MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                    MFP2.SetCommand(string.Format("e30,{0}", MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index));
                    Digit = new DigVal();

                    // Window Anzeige ist immer oben
                    Digit.Topmost = true;
                    Digit.Show();
                }
            }
        }

        private void btnOpenTemp_Click(object sender, RoutedEventArgs e)
        {
        }

        #endregion

        #region Keyboard (Vorwahl & Txt-Input-field)

        /// <summary>
        /// Same single-instance pattern as btnDigVal_Click. The keyboard starts with the current X1
        /// preset and Result false; frmKeyPreX1_closing decides whether the value is kept.
        /// </summary>
        private void btnPreShortX1_Click(object sender, RoutedEventArgs e)
        {
            if (Key == null)
            {
                Key = new Keyboard();
                Key.Wert = MFP2._Mess_PUx_Kanal[0].Preset;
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
                    Key.Wert = MFP2._Mess_PUx_Kanal[0].Preset;
                    Key.Result = false;
                    Key.Closed += new EventHandler(frmKeyPreX1_closing);
                    Key.Topmost = true;
                    Key.Show();
                }
            }


        }

        /// <summary>
        /// X1 Preset
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmKeyPreX1_closing(object sender, EventArgs e)
        {
            // Wert is copied only when Result is true, so closing without confirming keeps the old
            // preset. The handler then detaches itself and refreshes the button with N5
            // formatting.
            if (Key.Result)
            {
                MFP2._Mess_PUx_Kanal[0].Preset = Key.Wert;
            }

            Key.Closed -= new EventHandler(frmKeyPreX1_closing);
            this.btnPreShortX1.Content = string.Format("{0:N5}",  MFP2._Mess_PUx_Kanal[0].Preset);
        }

        /// <summary>
        /// X1 Vorwahl
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbPresetX1_TextChanged(object sender, TextChangedEventArgs e)
        {

            // Parses on every change using the current culture. Unparsable text, including an
            // empty box, resets the box to 0 and shows a message. That reset raises TextChanged
            // again, which parses 0 and sets the preset to 0.
            try
            {
                
                MFP2._Mess_PUx_Kanal[0].Preset = Convert.ToDouble(tbPresetX1.Text);
            }
            catch
            {
                tbPresetX1.Text = "0";
                 MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }

            this.btnPreShortX1.Content = string.Format("{0:N5}",  MFP2._Mess_PUx_Kanal[0].Preset);
        }



        #endregion

        /// <summary>
        /// Closes any child window that is still loaded and drops MFP2. Environment.Exit(0) then
        /// ends the process, so this handler never cancels the close and no code runs after it.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Geöffenete Fenster auch schließen
            if (TempMan != null)
            {
                if (TempMan.IsLoaded)
                    TempMan.Close();
            }
            if (Key != null)
            {
                if (Key.IsLoaded)
                    Key.Close();
            }

            if (Digit != null)
            {
                if (Digit.IsLoaded)
                    Digit.Close();
            }

            if (Lissajous != null)
            {
                if (Lissajous.IsLoaded)
                    Lissajous.Close();
            }

            MFP2 = null;
            Environment.Exit(0);
        }

        /// <summary>
        /// Updates channel 0 locally through verrechnung, then sends the mode as
        /// dc,1FM=&lt;index&gt;. Indices 0 to 3 pass through; anything else, such as -1 for no
        /// selection, sends 0. verrechnung is called before the null test but checks MFP2 itself.
        /// </summary>
        private void cbCalcX1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
                verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1);

                if (MFP2 != null)
                {
                    switch (cbCalcX1.SelectedIndex)
                    {
                        case 0:
                            MFP2.SetCommand("dc,1FM=0");
                            break;
                        case 1:
                            MFP2.SetCommand("dc,1FM=1");
                            break;
                        case 2:
                            MFP2.SetCommand("dc,1FM=2");
                            break;
                        case 3:
                            MFP2.SetCommand("dc,1FM=3");
                            break;
                        default:
                            MFP2.SetCommand("dc,1FM=0");
                            break;

                    }
                }
        }

        /// <summary>
        /// Only index 0, the measuring tab, has an effect: polling is switched on and ReadPar
        /// rebuilds its settings from the controls. SelectionChanged is a bubbling routed event, so
        /// selection changes in nested selectors also reach this handler while tab 0 is selected.
        /// </summary>
        private void tabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                switch (tabMainMenu.SelectedIndex)
                {
                    // Beim ansehen der Messwerte wird der Messwertflag gesetzt
                    case 0:
                        MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
                        ReadPar();
                  
                        break;
                }
            }
            
        }

        /// <summary>
        /// Copies the settings controls into working state in one pass: unit, tolerances, trigger
        /// mode and export columns. It must run before cvValX1_MouseDown, which relies on the idx,
        /// HeaderCheckBox and Transfer values built here.
        /// </summary>
        public void ReadPar()
        {
            int t = 0;

            // Units are numbered m 1, mm 2, µm 3, inch 4, thou 5, µinch 6. If no button is
            // checked, Unit and the unit labels keep their earlier values.
            if (rbtnMX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 1;
                lbUnitMinX1.Content = "m";
                lbUnitMaxX1.Content = "m";

            }
            else if (this.rbtnMMX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 2;
                lbUnitMinX1.Content = "mm";
                lbUnitMaxX1.Content = "mm";
            }
            else if (this.rbtnUMX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 3;
                lbUnitMinX1.Content = "µm";
                lbUnitMaxX1.Content = "µm";
            }
            else if (this.rbtnINCHX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 4;
                lbUnitMinX1.Content = "inch";
                lbUnitMaxX1.Content = "inch";
            }
            else if (this.rbtnMILX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 5;
                lbUnitMinX1.Content = "thou";
                lbUnitMaxX1.Content = "thou";
            }
            else if (this.rbtnGaugeX1.IsChecked == true)
            {
                MFP2._Mess_PUx_Kanal[0].Unit = 6;
                lbUnitMinX1.Content = "µinch";
                lbUnitMaxX1.Content = "µinch";
            }

            // Tolleranzgrenzen X1
            try
            {
                // If either box fails to parse, both limits become -999999 and 999999. A valid
                // lower limit is therefore replaced too when only the upper one is bad.
                this.MFP2._Mess_PUx_Kanal[0].LTolerance = Convert.ToDouble(tbLTX1.Text);
                this.MFP2._Mess_PUx_Kanal[0].UTolerance = Convert.ToDouble(tbUTX1.Text);
            }
            catch
            {
                this.MFP2._Mess_PUx_Kanal[0].LTolerance = -999999f;
                this.MFP2._Mess_PUx_Kanal[0].UTolerance = 999999f;
            }

            // Trigger index: 0 none, 1 F9 key, 2 periodic ExcelTimer, 3 foot-switch polling
            // through dispatcherTimer. Each case stops the timers it does not use, so at most one
            // automatic trigger runs.
            t = this.cbExcelTrigger.SelectedIndex;

            if (SendData != null)
            {
                // Reset on each ReadPar; ExcelTimer_Tick stops the periodic export as soon as
                // SendData.Open.DontOpen reads true.
                SendData.Open.DontOpen = false;
            }

            switch (t)
            {
                case 0:
                    ExcelTimer.Stop();
                    dispatcherTimer.Stop();
                    KeyEvent = false;
                    break;
                case 1:
                    ExcelTimer.Stop();
                    dispatcherTimer.Stop();
                    KeyEvent = true;
                    break;
                case 2:
                    dispatcherTimer.Stop();
                    try
                    {
                        ExcelTimer.Stop();
                        // The interval is whole seconds from tbTimeSpan, so "5" gives 5 s. Text
                        // that is not a number, does not fit Int16 or is negative shows a message
                        // and switches the combo back to index 0.
                        ExcelTimer.Interval = new TimeSpan(0, 0, 0, Convert.ToInt16(tbTimeSpan.Text), 0);
                        ExcelTimer.Start();
                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBTimeStep[LanguageFlag]);
                        this.cbExcelTrigger.SelectedIndex = 0;
                    }
                    KeyEvent = false;
                    break;
                case 3:
                    ExcelTimer.Stop();
                    KeyEvent = false;

                    dispatcherTimer.Start();
                    break;
                default:
                    ExcelTimer.Stop();
                    dispatcherTimer.Stop();
                    KeyEvent = false;
                    break;
            }

            if (MFP2 != null)
            {
                // Headers are packed from index 0 in the fixed order Nr, Time, X1, Min X1, Max X1,
                // keyboard name, while Transfer keeps fixed slots. Example: Time and Max checked
                // gives HeaderCheckBox {"Time", "Max <name>"}, idx 1, and Transfer[1] and
                // Transfer[4] true.
                idx = -1;
                if (cBNr.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Nr";
                    Transfer[0] = true;
                }
                else
                    Transfer[0] = false;

                if (cBTime.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Time";
                    Transfer[1] = true;
                }
                else
                    Transfer[1] = false;

                if (cBX1.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2._Mess_PUx_Kanal[0].Name;
                    Transfer[2] = true;
                }
                else
                    Transfer[2] = false;

                if (cBX1_Min.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Min " + MFP2._Mess_PUx_Kanal[0].Name;
                    Transfer[3] = true;
                }
                else
                    Transfer[3] = false;

                if (cBX1_Max.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Max " + MFP2._Mess_PUx_Kanal[0].Name;
                    Transfer[4] = true;
                }
                else
                    Transfer[4] = false;

                if (cBDigital.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = NameKeyboard.Text;
                    Transfer[5] = true;
                }
                else
                    Transfer[5] = false;

            }
        }

        /// <summary>
        /// Steps down one decimal place by matching the label text against DefaultRes: "0,000"
        /// becomes "0,00" and Res 2. At "0" nothing matches, so Res stays 0 and the same value is
        /// written again.
        /// </summary>
        private void btnResMinusX1_Click(object sender, RoutedEventArgs e)
        {
            string tmp = "";
            tmp = Convert.ToString(this.lbResX1.Content);

            if (tmp == DefaultRes[6])
            {
                this.lbResX1.Content = this.DefaultRes[5];
                this.MFP2._Mess_PUx_Kanal[0].Res = 5;
            }


            else if (tmp == DefaultRes[5])
            {
                this.lbResX1.Content = this.DefaultRes[4];
                this.MFP2._Mess_PUx_Kanal[0].Res = 4;
            }
            else if (tmp == DefaultRes[4])
            {
                this.lbResX1.Content = this.DefaultRes[3];
                this.MFP2._Mess_PUx_Kanal[0].Res = 3;
            }
            else if (tmp == DefaultRes[3])
            {
                this.lbResX1.Content = this.DefaultRes[2];
                this.MFP2._Mess_PUx_Kanal[0].Res = 2;
            }
            else if (tmp == DefaultRes[2])
            {
                this.lbResX1.Content = this.DefaultRes[1];
                this.MFP2._Mess_PUx_Kanal[0].Res = 1;
            }
            else if (tmp == DefaultRes[1])
            {
               this.lbResX1.Content = this.DefaultRes[0];
                this.MFP2._Mess_PUx_Kanal[0].Res = 0;
            }


            // Written under the key the constructor reads, so the chosen resolution survives a
            // restart. Nothing is sent to the device here.
            RunIni.Write("RES", Convert.ToString(this.MFP2._Mess_PUx_Kanal[0].Res), "CHX1");
            
        }

        /// <summary>
        /// Mirror of btnResMinusX1_Click: one decimal place more per click. At "0,000000" nothing
        /// matches, so Res stays at 6.
        /// </summary>
        private void btnResPlusX1_Click(object sender, RoutedEventArgs e)
        {
            string tmp = "";
            tmp = Convert.ToString(this.lbResX1.Content);
             if (tmp == DefaultRes[0])
            {
                this.lbResX1.Content = this.DefaultRes[1];
                this.MFP2._Mess_PUx_Kanal[0].Res = 1;
            }
            else if (tmp == DefaultRes[1])
            {
                this.lbResX1.Content = this.DefaultRes[2];
                this.MFP2._Mess_PUx_Kanal[0].Res = 2;

            }
            else if (tmp == DefaultRes[2])
            {
                 this.lbResX1.Content = this.DefaultRes[3];
                 this.MFP2._Mess_PUx_Kanal[0].Res = 3;
            }
            else if (tmp == DefaultRes[3])
            {
                this.lbResX1.Content = this.DefaultRes[4];
                this.MFP2._Mess_PUx_Kanal[0].Res = 4;
            }
            else if (tmp == DefaultRes[4])
            {
                this.lbResX1.Content = this.DefaultRes[5];
                 this.MFP2._Mess_PUx_Kanal[0].Res = 5;
            }
            else if (tmp == DefaultRes[5])
            {
                 this.lbResX1.Content = this.DefaultRes[6];
                this.MFP2._Mess_PUx_Kanal[0].Res = 6;
            }

            RunIni.Write("RES", Convert.ToString(this.MFP2._Mess_PUx_Kanal[0].Res), "CHX1");
        }

        #region Excel Export
        /// <summary>
        /// Builds one export row and passes it to SendData. e is never read, so the timer, key and
        /// foot-switch paths pass null. Array sizes come from idx, so ReadPar must have run; with
        /// no column checked, idx is -1 and every array is empty.
        /// </summary>
        public void cvValX1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            string[] HChBox = new string[this.idx + 1];
            int j = -1;

            // Counts the true Transfer slots and copies that many headers from the front of
            // HeaderCheckBox. ReadPar packed them densely, so this copies entries 0 to idx.
            for (int i = 0; i < this.Transfer.Length; i++)
            {
                if (this.Transfer[i])
                {
                    j++;
                    HChBox[j] = HeaderCheckBox[j];
                }
            }

            string[] Content = new string[this.idx + 1];
            bool[] flag = new bool[this.idx + 1];
            // This local counts filled Content slots and hides the field of the same name, which
            // above only sized the arrays.
            int idx = -1;

            try
            {
                if (Transfer[2] == true)
                {
                    idx++;
                    // When a foot-switch value is pending, its Val is exported instead of the
                    // lbMeas text. Commas become dots, so 12,345 is sent as 12.345.
                    if (MFP2.Foot.newVal)
                    {
                        Content[idx] = Convert.ToString(MFP2.Foot.Val).Replace(",", ".");
                        flag[idx] = true;

                    }
                    else
                    {
                        Content[idx] = Convert.ToString(this.lbMeas.Content).Replace(",",".");
                        flag[idx] = true;
                    }
                }
            }
            catch { }

            // Each column has its own try, so a failure in one column keeps the entries already
            // filled. Content is filled from position 0 by the X1, minimum, maximum and keyboard
            // columns in that order. Any trailing slots stay null with flag false.
            try
            {
                if (Transfer[3] == true)
                {
                    idx++;
                    Content[idx] = Convert.ToString(this.lbMinX1.Content).Replace(",", ".");
                    flag[idx] = true;
                }
            }
            catch { }

            try
            {
                if (Transfer[4] == true)
                {
                    idx++;
                    Content[idx] = Convert.ToString(this.lbMaxX1.Content).Replace(",", ".");
                    flag[idx] = true;
                }
            }
            catch { }

            try
            {
                if (Transfer[5] == true)
                {
                    idx++;
                    // The keyboard column exports whatever text is in tbKeyboardInput, with commas
                    // turned into dots.
                    Content[idx] = Convert.ToString(this.tbKeyboardInput.Text).Replace(",", ".");
                    flag[idx] = true;
                }
            }
            catch { }

                // Content, flag and HChBox are parallel arrays, each of length idx + 1.
                this.SendData.PU23_WriteDataString(Content, flag, HChBox);
        }

        #endregion

        /// <summary>
        /// Sends the text from the debug box unchanged; an empty box sends nothing.
        /// </summary>
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            if (tbTransmit.Text != "")
            {
                string[] tmp = new string[1];
                 tmp = tbTransmit.Text.Split(',');
                MFP2.SetCommand(tbTransmit.Text);
            }
        }

        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();

        }

        /// <summary>
        /// Uses btnTransmit's enabled state as the mode switch. Entering debug mode clears the
        /// debug boxes, enables manual sending and stops measurement polling. Leaving disables
        /// manual sending and switches polling back on.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            if (btnTransmit.IsEnabled == false)
            {
                tbTransmit.Clear();
                tbSend.Clear();
                tbReceive.Clear();
                tbReceive.ScrollToHome();
                tbReceive.IsEnabled = true;
                btnTransmit.IsEnabled = true;
                tbTransmit.IsEnabled = true;
                btnClearReceive.IsEnabled = true;
                MFP2.PUx_Messwertflag.PUx_Messwertflag = false;
            }
            else
            {
                btnTransmit.IsEnabled = false;
                tbTransmit.IsEnabled = false;
                btnClearReceive.IsEnabled = false;
                MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
            }
        }

        /// <summary>
        /// Enter in the service code box runs the same check as the button. Handled stops further
        /// processing of the key.
        /// </summary>
        private void tbPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnConPC_Click(sender, new System.Windows.RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Double-clicking the status colour reconnects: close, wait half a second, then open again
        /// on the port MFP2 already holds.
        /// </summary>
        private void lbConStateColor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
                MFP2.Close();
                System.Threading.Thread.Sleep(500);
                MFP2.Open();
        }

        /// <summary>
        /// F9 sends a row only in trigger mode 1, as set by ReadPar through KeyEvent.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.F9)
            {
                if (KeyEvent == true && SendData != null)
                {
                     cvValX1_MouseDown(sender, null);
                }
        }
        }

        #region Excel

        #region RadioButton Transfer

        /// <summary>
        /// Mode 1 starts at row 1, column 1 with fixed German headers. This local array hides the
        /// HeaderCheckBox field, which stays unchanged.
        /// </summary>
        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {

             string[] HeaderCheckBox = {"Nummer", "Zeit", "Messsystem", "Inkremental", "Digital", "T1", "T2", "T3"};
           SendData.OpenExcel(1, 1, 1, HeaderCheckBox);
        }

        /// <summary>
        /// Mode 2 uses the row and column typed in and eight empty headers. Non-numbers, values
        /// outside Int16 or any exception from OpenExcel end in the message box.
        /// </summary>
        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                int Row = Convert.ToInt16(tbExcAdrRow.Text);
                int Col = Convert.ToInt16(tbExcAdrCol.Text);

                string[] HeaderCheckBox = {"", "", "", "","","","",""};

                SendData.OpenExcel(2, Row, Col, HeaderCheckBox);
            }
            catch
            {
                MessageBox.Show(Language.msgBErrorExcelConfig[LanguageFlag]);
            }
        }

        #endregion

        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        }

        /// <summary>
        /// Sends one row per tick and stops the timer once SendData reports DontOpen.
        /// </summary>
        private void ExcelTimer_Tick(object sender, EventArgs e)
        {
            if (SendData != null)
                cvValX1_MouseDown(sender, null);

            if(SendData.Open.DontOpen)
                ExcelTimer.Stop();
        }

        #endregion

        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            // Writes RUN=0 to the START section of run.ini; this window itself never reads that
            // key.
            RunIni.Write("RUN", "0", "START");
        }

        /// <summary>
        /// Enter sends the command and keeps focus in the input box, so several commands can be
        /// typed in a row.
        /// </summary>
        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnTransmit_Click(sender, new System.Windows.RoutedEventArgs());
                tbTransmit.Focus();
                e.Handled = true;
            }
        }

        #region Motor Stuff
        // Einzelnes Schritt vor-sprung
        private void btnScaleUp_Click(object sender, RoutedEventArgs e)
        {
            // Passes channel index 0 and the raw target text to MFP2; MotorPositionUp and
            // MotorPositionDown interpret the text.
            string tmp;
            int Index = 0;

            tmp = tbTargetPosition1.Text;

            MFP2.MotorPositionUp(Index, tmp);
        }

        // Einzelnes Schritt zurück-sprung
        private void btnScaleDown_Click(object sender, RoutedEventArgs e)
        {
            string tmp;
            int Index = 0;

            tmp = tbTargetPosition1.Text;

            MFP2.MotorPositionDown(Index, tmp);
        }

        // Relativ-Bewegung
        private void rbtnRelativPos1_Click(object sender, RoutedEventArgs e)
        {
            // Only changes the mode held in MFP2; nothing is sent to the device here.
            MFP2.PUx_PosiArt = Dev_Com_IKFD._PosArt_PUX.Realtiv;
        }

        private void rbtnAbsolutPos1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.PUx_PosiArt = Dev_Com_IKFD._PosArt_PUX.Absolut;
        }

        // Motorposition Stop
        private void btnMotionStop1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.MotorStop();
        }

        private void rbtnHighVel_Click(object sender, RoutedEventArgs e)
        {
            MFP2.PUx_PosiTyp = Dev_Com_IKFD._PosTyp_PUx.speed;
        }

        #endregion

        #region MFP X2

        /// <summary>
        /// If channel 1 reports an error, the user is asked before IPCLE,1 is sent; otherwise
        /// e02,1,0.0 sets the value to zero.
        /// </summary>
        private void btnSetZeroX2_Click(object sender, RoutedEventArgs e)
        {
            if (this.MFP2._Mess_PUx_Kanal[1].Error)
            {
                if (MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    this.MFP2.SetCommand("IPCLE,1");
                }
            }
            else
            {
                this.MFP2.SetCommand("e02,1,0.0");
            }

            // Max starts very low and Min very high, so the next reading replaces both.
            this.MFP2._Mess_PUx_Kanal[1].Max = -99999f;
            this.MFP2._Mess_PUx_Kanal[1].Min = 99999f;
        }

         private void btnClrX2_Click(object sender, RoutedEventArgs e)
        {
            this.MFP2.SetCommand("e03,1,0.0");
            this.MFP2._Mess_PUx_Kanal[1].Max = -99999f;
            this.MFP2._Mess_PUx_Kanal[1].Min = 99999f;
        }

        /// <summary>
        /// Sends the channel 1 preset with a dot separator, so 2,5 becomes e02,1,2.5, then resets
        /// the extremes the same way as zeroing.
        /// </summary>
        private void btnSetRefX2_Click(object sender, RoutedEventArgs e)
        {
            string outp = "";
            outp = Convert.ToString(this.MFP2._Mess_PUx_Kanal[1].Preset);
            outp = "e02,1," + outp.Replace(",", ".");
            MFP2.SetCommand(outp);
            this.MFP2._Mess_PUx_Kanal[1].Max = -99999f;
            this.MFP2._Mess_PUx_Kanal[1].Min = 99999f;
        }

        #endregion

        /// <summary>
        /// Settings tab: polling is switched off and the window gets a fixed height of 835.
        /// </summary>
        private void TabMFPSettings_GotFocus(object sender, RoutedEventArgs e)
        {
            MFP2.PUx_Messwertflag.PUx_Messwertflag = false;
             this.Height = 835;
        }

        /// <summary>
        /// Measuring tab: the height comes from the visible canvases and polling is switched back
        /// on.
        /// </summary>
        private void TabMFPMessen_GotFocus(object sender, RoutedEventArgs e)
        {
            this.ResizeWindow();
            MFP2.PUx_Messwertflag.PUx_Messwertflag = true;
        }

        /// <summary>
        /// Each click opens a new SinCos window; Window_Closing closes only the one this field last
        /// refers to.
        /// </summary>
        private void btnLissayou_Click(object sender, RoutedEventArgs e)
        {
           Lissajous = new SinCos();
           Lissajous.Topmost = true;
           Lissajous.Show();
        }

        
        private void btnSetIPCLE_Click(object sender, RoutedEventArgs e)
        {
          this.MFP2.SetCommand("IPCLE,1");
        }

        /// <summary>
        /// The window height is fixed at 620. Device data and the version line are filled only when
        /// MFP2 exists. With Revision 21600, for example, the build time is 21600 × 2 = 43200
        /// seconds after midnight, i.e. 12:00 on the build day.
        /// </summary>
        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {
            this.Height = 620;

            Version version = Assembly.GetExecutingAssembly().GetName().Version;

            int Major = version.Major;
            int Minor = version.Minor;
            int Build = version.Build;
            int Revision = version.Revision;

            if (MFP2 != null)
            {
                // DIP
                this.lbKennung.Content = MFP2.PUx_DeviceInformation.Kennung;
                // Serien-Nr
                this.lbSnr.Content = MFP2.PUx_DeviceInformation.Seriennummer;

                // Firmware-Version
                this.lbFiV.Content = MFP2.PUx_DeviceInformation.FWversion;

                this.lbVersion.Content = "RALVIDOR Connect - PU41motion  Version " +
                 Major.ToString() + "." + Minor.ToString() + "  [Build " + Build.ToString() + " - Revision " + Revision.ToString() + "] ";

                // Build: Tage seit 1.1.2000, Revision: Sekunden seit Mitternacht / 2
               DateTime buildDate = new DateTime(2000, 1, 1).Add(new TimeSpan(TimeSpan.TicksPerDay * version.Build + TimeSpan.TicksPerSecond * 2 * version.Revision));
                string buildDateString = buildDate.ToShortDateString();
                string buildTimeString = buildDate.ToShortTimeString();


                // The date and time in the tooltip use the current culture's short formats.
                ToolTip mynewTP1 = new ToolTip();
                mynewTP1.Content = "created: " + buildDateString + " " + buildTimeString;
                lbVersion.ToolTip = mynewTP1;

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

        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            if (this.rbtnDeutsch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Deutsch", "START");


                ChangeLanguage(0);
                // ChangeLanguage overwrites lbVersion.Content with the translated caption. Calling
                // the about-tab handler directly puts the version string back, and also sets the
                // height to 620.
                TabRALVIDORConnect_GotFocus(null, null);
                this.LanguageFlag = 0;
            }
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
            if (this.rbtnEnglisch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Englisch", "START");


                ChangeLanguage(1);
                TabRALVIDORConnect_GotFocus(null, null);
                this.LanguageFlag = 1;
            }
        }

    /// <summary>
    /// Only toggles the keyboard canvas and its label; the window height catches up the next time
    /// the measuring tab gets focus.
    /// </summary>
    private void tglbtnKeyEn_Click(object sender, RoutedEventArgs e)
        {
             if (this.tglbtnKeyEn.IsChecked == true)
             {
                 cvKeyboard.Visibility = Visibility.Visible;
                 this.lbKeyEnabled.Content = "Enabled";
                 
             }
             else
             {
                cvKeyboard.Visibility = System.Windows.Visibility.Hidden;
                this.lbKeyEnabled.Content = "Disabled";
                        
             }
        }

        /// <summary>
        /// Unlike the toggle, this resizes at once and unchecks the toggle so both controls agree.
        /// </summary>
        private void btnChKeyDis_Click(object sender, RoutedEventArgs e)
        {
             cvKeyboard.Visibility = System.Windows.Visibility.Hidden;
             ResizeWindow();
            this.tglbtnKeyEn.IsChecked = false;
            this.lbKeyEnabled.Content = "Disabled";
            
        }

        /// <summary>
        /// Every keystroke updates the tab header, the label and the channel 1 name and writes
        /// NAME/CHX2 to run.ini. ReadPar picks up the new name as the keyboard column header on its
        /// next run.
        /// </summary>
        private void NameKeyboard_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                this.TabPU36SettingsKeyboard.Header = this.NameKeyboard.Text;
                MFP2._Mess_PUx_Kanal[1].Name = this.NameKeyboard.Text;
                this.lbNameDevice1.Content = this.NameKeyboard.Text;
                RunIni.Write("NAME", NameKeyboard.Text, "CHX2");

            }
        }

        private void rbtnDefinitionKey_Click(object sender, RoutedEventArgs e)
        {
            this.dpDefinitionKey.Visibility = Visibility.Visible;
        }

      

        /// <summary>
        /// Enter sends a row whatever the trigger mode, unlike F9, which needs mode 1.
        /// </summary>
        private void tbKeyboardInput_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                cvValX1_MouseDown(null, null); 
                
            }
        }

        /// <summary>
        /// When the factory code matches the fixed text, s6,6 (the current command, value 6) is
        /// sent, followed by RS. A wrong code does nothing and shows no message.
        /// </summary>
        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {
            if (tbPCFactory.Text == "1234")
            {
                MFP2.SetCommand("s6,6");
                MFP2.SetCommand("RS");              
            }           
        }

        /// <summary>
        /// An empty box sends only dc,UNLOCK. Otherwise a number up to 999999 is sent as
        /// dc,PASS=&lt;text&gt; followed by dc,UNLOCK, so 4711 sends dc,PASS=4711. Larger numbers
        /// reset the box to 0000; non-numbers and negatives reach the catch and also reset it.
        /// </summary>
        private void btnPassCode_Click(object sender, RoutedEventArgs e)
        {
            UInt32 Setget = 0;
            string outp = "";
            
            if (tbPassCode.Text == "")
            {
                MFP2.SetCommand("dc,UNLOCK");
            }
            else 
            {
                try
                {
                    Setget = Convert.ToUInt32(tbPassCode.Text);
                    if (Setget >= 0 && (Setget) <= 999999)
                    {
                        outp = Convert.ToString(tbPassCode.Text);
                        outp = "dc,PASS=" + outp;
                        MFP2.SetCommand(outp);
                        MFP2.SetCommand("dc,UNLOCK");
                    }
                    else
                    {
                        tbPassCode.Text = "0000";
                        MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                    }
                }
                catch
                {
                    tbPassCode.Text = "0000";
                    MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                }
            }
        }


        /// <summary>
        /// Every keystroke updates the X1 tab header, the channel 0 name and the name label and
        /// writes NAME/CHX1 to run.ini.
        /// </summary>
        private void NameX1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                this.TabMFPSettingsX1.Header = this.NameX1.Text;
                this.MFP2._Mess_PUx_Kanal[0].Name = this.NameX1.Text;
                this.lbNameDeviceX1.Content = this.MFP2._Mess_PUx_Kanal[0].Name;
                RunIni.Write("NAME", NameX1.Text, "CHX1");

            }
        }


        /// <summary>
        /// Maps the combo index to the channel's CalcType and sets its label. Indices 0 and 1 show
        /// the plain name; 2 and 3 both set CalcType 2 and show (-name). Any other index, such as
        /// -1, changes nothing.
        /// </summary>
        private void verrechnung(int channel, string Kanalbezeichnung, Label text, ComboBox Calc)
         {
                if (MFP2 != null)
                {
                     switch (Calc.SelectedIndex)
                     {
                          case 0:
                             this.MFP2._Mess_PUx_Kanal[channel].CalcType = 0;
                            text.Content = MFP2._Mess_PUx_Kanal[channel].Name;
                            break;
                         case 1:
                             this.MFP2._Mess_PUx_Kanal[channel].CalcType = 1;
                              text.Content = MFP2._Mess_PUx_Kanal[channel].Name;
                              break;
                          case 2:
                              this.MFP2._Mess_PUx_Kanal[channel].CalcType = 2;
                              text.Content = "(-" + MFP2._Mess_PUx_Kanal[channel].Name + ")";
                              break;
                         case 3:
                             this.MFP2._Mess_PUx_Kanal[channel].CalcType = 2;
                             text.Content = "(-" + MFP2._Mess_PUx_Kanal[channel].Name + ")";
                             break;
                      }
                }
          }

        /// <summary>
        /// SetRow receives the row first and the column second, although the column box is parsed
        /// first. Any parse error shows a message and nothing is sent.
        /// </summary>
        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
         {
                int y = 0;
                int x = 0;
 
                try
                {
                      x = Convert.ToInt16(tbExcAdrCol.Text) ;
                      y = Convert.ToInt16(tbExcAdrRow.Text);
                      SendData.SetRow(y, x);

                }
                catch
                {
                    MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                }
            }

       
    }
}
