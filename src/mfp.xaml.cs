/*
 * Sets up the device window at startup: it reads run.ini for the language, window placement, an
 * optional fixed COM port, temperature names and channel resolutions, then connects to the device
 * through MFP2. ComPortNames walks the registry for ports whose device key matches a
 * vendor/product ID pair, and the constructor tries each candidate with MFP2.Open until one
 * returns 0. If the port is open, labels, textboxes and sliders are handed to MFP2 by reference
 * and device information registers are requested; otherwise the window only shows a disconnected
 * status. ChangeLanguage fills every visible text from the framePU41motion arrays at the chosen
 * index, so Language must be set before it is called.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using Microsoft.Win32;
using System.IO.Ports;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace WpfApplication1
{
    public partial class MFP : Window
    {
        Error _error = new Error();
        /// <summary>
        /// Display templates for 0 to 6 decimal places, indexed by a channel's Res value. For
        /// example, Res 4 (the run.ini default) selects "0,0000" and Res 2 selects "0,00". Res must
        /// stay within 0–6 or the lookup in the constructor throws IndexOutOfRangeException.
        /// </summary>
        public string[] DefaultRes = new string[] { "0", "0,0", "0,00", "0,000", "0,0000", "0,00000", "0,000000" };
        public int actRow = 2, actCol = 1;
        /// <summary>
        /// Timer for the Excel transfer; the constructor only attaches ExcelTimer_Tick to it and
        /// neither sets an Interval nor calls Start.
        /// </summary>
        private System.Windows.Threading.DispatcherTimer ExcelTimer = new System.Windows.Threading.DispatcherTimer();

        private System.Windows.Threading.DispatcherTimer TimerDiag = new System.Windows.Threading.DispatcherTimer();

        /// <summary>
        /// Every startup setting the constructor reads (language, window mode, COM port,
        /// temperature names, resolutions) comes from this one file.
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");

        /// <summary>
        /// Step order matters here: InitializeComponent must run before any named control is
        /// touched, Language must be assigned before ChangeLanguage indexes its arrays, and MFP2
        /// must be created and typed before the port loop calls SetDevPort and Open.
        /// </summary>
        public MFP()
        {
            InitializeComponent();

            Title = "RALVIDOR Connect - PU41 motion";
            Language = new framePU41motion();

            // Maps the stored language name to an index: "Deutsch" gives 0, "Englisch" gives 1,
            // and anything else, including a missing entry, falls back to 0. LanguageFlag is set
            // after ChangeLanguage, and the radio button switch further down reads it.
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

            // Window mode "1" centres the window on screen; "0", an empty value or any other value
            // pins it to the top-left corner of the work area, which excludes the taskbar.
            switch (RunIni.Read("SMODE", "START"))
            {
                case "1":
                    WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    break;

                case "0":
                default:
                    Left = SystemParameters.WorkArea.Left;
                    Top = SystemParameters.WorkArea.Top;
                    break;
            }


            // Every optional settings, service and per-channel panel starts hidden, together with
            // the digital control canvases for X2, Y1 and Y2.
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpProbeValue1X2.Visibility = Visibility.Hidden;
            dpProbeValue2X2.Visibility = Visibility.Hidden;
            dpResolutionX2.Visibility = Visibility.Hidden;
            dpGridX2.Visibility = Visibility.Hidden;
            dpResolutionY1.Visibility = Visibility.Hidden;
            dpGridY1.Visibility = Visibility.Hidden;
            dpResolutionY2.Visibility = Visibility.Hidden;
            dpGridY2.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            cvDigitalControl_X2.Visibility = Visibility.Hidden;
            cvDigitalControl_Y1.Visibility = Visibility.Hidden;
            cvDigitalControl_Y2.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpDefinitionX2.Visibility = Visibility.Hidden;
            dpDefinitionY1.Visibility = Visibility.Hidden;
            dpDefinitionY2.Visibility = Visibility.Hidden;

            
 
            hsize = 395;
            // The window height is taken from hsize rather than from the XAML layout.
            this.Height = hsize;

            

            // Shows the active language in the radio buttons. The constructor only ever sets
            // LanguageFlag to 0 or 1, and the default branch matches index 0.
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

            String ComPort = "";
            List<string> ComPortNames;

            // Any exception while reading the registry is caught and leaves an empty candidate
            // list. Startup then goes on without an auto-detected port, unless run.ini supplies a
            // fixed one.
            try
            {
                //Suche nach Comport
                //
                ComPortNames = this.ComPortNames("0D1D", "F004");

                //Vergeben des neuen Comport
                //
                if (ComPortNames.Count > 0)
                {
                    // Compares the registry matches with the port names the system reports right
                    // now. This only logs and sets ComPort to the last match; when the list is not
                    // empty, the connection loop below overwrites ComPort anyway.
                    foreach (String s in SerialPort.GetPortNames())
                        if (ComPortNames.Contains(s))
                        {
                            Console.WriteLine("My PU41motion port is " + s);
                            ComPort = s;
                        }
                }
                else
                {
                    Console.WriteLine("No COM ports found");
                }
            }
            catch
            {
                ComPort = "";
                ComPortNames = new List<string>();            
            }


            MFP2 = new Dev_Com_PU4x();

            // The device type must be set on the new Dev_Com_PU4x before it is given a port and
            // opened.
            MFP2.SetDeviceTyp(Dev_Com_PU4x._RALVIDOR_DEVICE_TYP.TypMFP2);
            

            String fix = "";
            fix = RunIni.Read("COMPORT", "START");

            // A non-empty COMPORT setting replaces the detected candidates entirely. For example,
            // "COM7" turns the list into just ["COM7"], so only that port is tried, even if
            // detection found others.
            if (fix != "")
            {
                ComPort = fix;
                ComPortNames.Clear();
                ComPortNames.Add(ComPort);
            }

            // The do-while runs its body at least once, calls Open on the current candidate and
            // moves i forward. It stops when Open returns 0, when the list is used up, or when the
            // next entry is null. Trace: for ["COM3","COM5"], if COM3 returns nonzero then i=1 and
            // COM5 is tried; if that returns 0, the loop ends. For an empty list the body does
            // nothing and i<0 ends the loop with no Open call. A null first entry also leaves i
            // unchanged, and the condition exits on that null.
            int i = 0, state = 0;
            do
            {
                if (ComPortNames.Count != 0)
                    if (ComPortNames[i] != null)
                    {
                        ComPort = ComPortNames[i];
                        lbCOMPort.Content = ComPort;
                        MFP2.SetDevPort(ComPort);
                        state = MFP2.Open();
                        i++;
                    }
            }
            while (i < ComPortNames.Count && (state != 0 && ComPortNames[i] != null));

            // Setze Benennung Temperaturen
            tbNameT1.Text = RunIni.Read("NAME", "TEMPt1");
            // Temperature names go both into the textboxes and into MFP2.Temperatur[0..2], whether
            // or not a device is connected, so MFP2.Temperatur must hold at least three entries.
            MFP2.Temperatur[0].Name = tbNameT1.Text;

            tbNameT2.Text = RunIni.Read("NAME", "TEMPt2");
            MFP2.Temperatur[1].Name = tbNameT2.Text;

            tbNameT3.Text = RunIni.Read("NAME", "TEMPt3");
            MFP2.Temperatur[2].Name = tbNameT3.Text;
 

      
            // Only the Tick handler is wired here. The Excel transfer helper and the
            // Dev_Com_Dallavel_USB object are created in both the connected and the disconnected
            // case.
            ExcelTimer.Tick += new EventHandler(ExcelTimer_Tick);
            Excel1 = new ExcelTransfer();
            Dallavel = new Dev_Com_Dallavel_USB();

            // Reflects the device object's positioning mode in the radio buttons. Only the two
            // listed values check a button; any other value leaves both unchecked.
            switch (MFP2.PosiArt)
            {
                case Dev_Com_PU4x._PosArt.Absolut:
                    rbtnAbsolutPos1.IsChecked = true;
                    break;

                case Dev_Com_PU4x._PosArt.Realtiv:
                    rbtnRelativPos1.IsChecked = true;
                    break;
            }




            // Same mapping for the motion type: speed checks the high velocity button and exactly
            // checks the high accuracy button. Other values leave both unchecked.
            switch (MFP2.PosiTyp)
            {
                case Dev_Com_PU4x._PosTyp.speed:
                    rbtnHighVel.IsChecked = true;
                    break;

                case Dev_Com_PU4x._PosTyp.exactly:
                    rbtnHighAccu.IsChecked = true;
                    break;
            }

            

            // The branch depends only on IsOpen() returning 1 after the loop. ComPort then holds
            // the last port that was tried, which is the one Open accepted if any did.
            if (MFP2.IsOpen() == 1)
            {
                // Setze Verbindendstatus
                MFP2.SetConStateLabel(ref lbConStateColor, ref lbConState);
                // The status text and colour are written directly here, after SetConStateLabel has
                // been given the same two labels by reference.
                lbConState.Content = "connected";
                var convert1 = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                lbConStateColor.Background = convert1;

                lbCOMPort.Content = ComPort;
                lbNameDevice.Content = "PU41 motion";

                // The placeholder tooltip is only there so that ToolTipOpening fires;
                // NameDevice_ToolTipOpening replaces it with device details every time the tooltip
                // is about to open.
                System.Windows.Controls.ToolTip ToolTipName = new System.Windows.Controls.ToolTip();
                ToolTipName.Content = "Not shown";
                lbNameDevice.ToolTip = ToolTipName;
                lbNameDevice.ToolTipOpening += NameDevice_ToolTipOpening;

                // DeviceInformation
                //
                MFP2.SetCommand("REGR,0x0000");
                MFP2.SetCommand("REGR,0x0004");
                MFP2.SetCommand("REGR,0x0008");

                // Passes label, textbox, slider and button references to MFP2 so the device object
                // can update them itself. Only channel X1 gets its measurement, min/max and border
                // labels here.
                MFP2.SetChannelX1(ref lbMeas, ref lbMaxX1, ref lbMinX1, ref lbBorderMinX1, ref lbBorderMaxX1);
                MFP2.SetDebugTB(ref tbSend, ref tbReceive);
                MFP2.SetDriveLabel(ref lbDriveState);
                MFP2.MOT_Status[0].SetSliderSpeedLabel(ref lbSliderSpeed);
                MFP2.MOT_Status[0].SetSliderSpeed(ref sliderSpeed);
                MFP2.MOT_Status[0].SetSliderSpeedBTN(ref btnSetSliderSpeed);

                // Each channel's resolution comes from run.ini, with "4" as the fallback when no
                // value is stored. The value must be an integer from 0 to 6 for the DefaultRes
                // lookups that follow.
                MFP2.Kanal[0].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX1", "4"));
                MFP2.Kanal[1].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX2", "4"));
                MFP2.Kanal[2].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHY1", "4"));
                MFP2.Kanal[3].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHY2", "4"));

                // Shows the template for each channel's resolution. For example, Res 4 gives
                // "0,0000" and Res 0 gives "0".
                lbResX1.Content = DefaultRes[MFP2.Kanal[0].Res];
                lbResX2.Content = DefaultRes[MFP2.Kanal[1].Res];
                lbResY1.Content = DefaultRes[MFP2.Kanal[2].Res];
                lbResY2.Content = DefaultRes[MFP2.Kanal[3].Res];

                // Default Drehzahl / Elektronische Übersetzung
                //

                tbPeriodeX1.Text = "0,008";
                // The period fields start with fixed values: 0,008 for both X channels and 0,020
                // for both Y channels. They are written with a decimal comma like the DefaultRes
                // templates.
                tbPeriodeX2.Text = "0,008";
                tbPeriodeY1.Text = "0,020";
                tbPeriodeY2.Text = "0,020";


                // Anzeige Temperaturgrenzen
                //
                tbT1LB.Text = Convert.ToString(MFP2.Temperatur[0].LBorder);
                // Convert.ToString formats the border values with the current culture, so the
                // decimal separator follows the system settings.
                tbT1UB.Text = Convert.ToString(MFP2.Temperatur[0].UBorder);
                tbT2LB.Text = Convert.ToString(MFP2.Temperatur[1].LBorder);
                tbT2UB.Text = Convert.ToString(MFP2.Temperatur[1].UBorder);
                tbT3LB.Text = Convert.ToString(MFP2.Temperatur[2].LBorder);
                tbT3UB.Text = Convert.ToString(MFP2.Temperatur[2].UBorder);

                // End / Startpunkt Übersetzung
                //
                MFP2.MOT_Status[0].SetLB_ELup(ref lbUEL);
                MFP2.MOT_Status[0].SetLB_ELdown(ref lbOEL);
            }


            else
            {
                // In the disconnected branch no control references are passed to MFP2, so the
                // measurement, drive and slider labels keep their XAML defaults.
                lbConState.Content = "not connected";
                var convert1 = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                lbConStateColor.Background = convert1;

                lbCOMPort.Content = "no COM-Port";
                lbNameDevice.Content = "no Device";
            }

            // Runs in both branches, so the preset values come from the MFP2 object even without a
            // device. "{0:N5}" gives five decimals with group separators in the current culture:
            // 1234.5 shows as "1.234,50000" under German settings and as "1,234.50000" under
            // English (US) settings.
            btnPreShortX1.Content = String.Format("{0:N5}", MFP2.Kanal[0].Preset);
            btnPreShortX2.Content = String.Format("{0:N5}", MFP2.Kanal[1].Preset);
            btnPreShortY1.Content = String.Format("{0:N5}", MFP2.Kanal[2].Preset);
            btnPreShortY2.Content = String.Format("{0:N5}", MFP2.Kanal[3].Preset);
            tbPresetX1.Text = String.Format("{0:N5}", MFP2.Kanal[0].Preset);

            //Ermitteln der anzuzeigenden digitalen Messmittelschnittstellen
            cmbDigitalDevice.Items.Clear();
            // The combo box lists every Bezeichnung of MFP2.DigitalDevice.Digitalinterface in
            // array order, and index 0 preselects the first one.
            for (int X = 0; X < MFP2.DigitalDevice.Digitalinterface.Count(); X++)
                cmbDigitalDevice.Items.Add(MFP2.DigitalDevice.Digitalinterface[X].Bezeichnung);

            cmbDigitalDevice.SelectedIndex = 0;

            // This 200 ms timer gets its Tick handler and Interval here, but it is not started in
            // this constructor.
            dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);

            // licence() runs last, after all controls, timers and the device object have been set
            // up.
            licence();
        }

        /// <summary>
        /// Builds the tooltip again on each opening from MFP2.DeviceInformation as three
        /// tab-aligned lines (TYP, SNR, FW). Because this happens each time, the values shown are
        /// the current ones, not those from startup. The tooltip is set to a plain string, which
        /// WPF displays inside a default ToolTip.
        /// </summary>
        private void NameDevice_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            lbNameDevice.ToolTip = DateTime.Now.ToShortTimeString();
            lbNameDevice.ToolTip = String.Format("TYP\t: {0}\nSNR\t: {1}\nFW\t: {2}", MFP2.DeviceInformation.Kennung, MFP2.DeviceInformation.Seriennummer, MFP2.DeviceInformation.FWversion);
        }

        /// <summary>
        /// IDXLanguage indexes parallel arrays in framePU41motion; the constructor uses 0 for
        /// German and 1 for English. Every array used here needs an entry at that index. The method
        /// only rewrites texts, headers and tooltips and does not change any device state, so it
        /// can run again to switch languages.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            tbTabMessen.Text = Language.tbTabMessen[IDXLanguage];
            rbtnAbsolutPos1.Content = Language.rbtnAbsolutPos1[IDXLanguage];
            rbtnRelativPos1.Content = Language.rbtnRelativPos1[IDXLanguage];
            lbNameDevice_Copy1.Content = Language.lbNameDevice_Copy1[IDXLanguage];

            tbTabSettings.Text = Language.tbTabSettings[IDXLanguage];
            TabPU36SettingsGeneral.Header = Language.TabPU36SettingsGeneral[IDXLanguage];
            TabMFPSettingsX1.Header = Language.TabMFPSettingsX1[IDXLanguage];
            TabMFPSettingsX2.Header = Language.TabMFPSettingsX2[IDXLanguage];
            TabMFPSettingsY1.Header = Language.TabMFPSettingsY1[IDXLanguage];
            TabMFPSettingsY2.Header = Language.TabMFPSettingsY2[IDXLanguage];
            tbBetriebsmodiMotor.Text = Language.tbBetriebsmodiMotor[IDXLanguage];
            rbtnHighAccu.Content = Language.rbtnHighAccu[IDXLanguage];
            rbtnHighVel.Content = Language.rbtnHighVel[IDXLanguage];
            lbVelocity.Content = Language.lbVelocity[IDXLanguage];
            lbAcceleration.Content = Language.lbAcceleration[IDXLanguage];
            lbTolerancePos.Content = Language.lbTolerancePos[IDXLanguage];
            btnSetVel.Content = Language.btnSetVel[IDXLanguage];
            btnSetAcc.Content = Language.btnSetAcc[IDXLanguage];
            btnSetAccuracy.Content = Language.btnSetAccuracy[IDXLanguage];
            lbDelay.Content = Language.lbDelay[IDXLanguage];
            btnSetSliderSpeed.Content = Language.btnSetSliderSpeed[IDXLanguage];
            lbSliderSpeed_Fast.Content = Language.lbSliderSpeed_Fast[IDXLanguage];
            lbSliderSpeed_Acurate.Content = Language.lbSliderSpeed_Acurate[IDXLanguage];

            rbtnDigMessmittelMFP.Content = Language.rbtnDigMessmittelMFP[IDXLanguage];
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
            btnSetExcelRow.Content = Language.btnSetExcelRow[IDXLanguage];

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
            lbX1ErrorDelete.Content = Language.lbX1ErrorDelete[IDXLanguage];
            lbX2ErrorDelete.Content = Language.lbX2ErrorDelete[IDXLanguage];
            lbRegelungX1.Content = Language.lbRegelungX1[IDXLanguage];
            lbRegelungX2.Content = Language.lbRegelungX2[IDXLanguage];
            lbInterpolationX1.Content = Language.lbInterpolationX1[IDXLanguage];
            lbInterpolationX2.Content = Language.lbInterpolationX2[IDXLanguage];
            btnDTM.Content = Language.btnDTM[IDXLanguage];
            lbCurrJoy.Content = Language.lbCurrJoy[IDXLanguage];
            btnSetJoystick.Content = Language.btnSetJoystick[IDXLanguage];
            btnDebug.Content = Language.btnDebug[IDXLanguage];
            btnLissayou.Content = Language.btnLissayou[IDXLanguage];
            btnMotorparameter.Content = Language.btnMotorparameter[IDXLanguage];

            tbFactory.Text = Language.tbFactory[IDXLanguage];
            lbPassFactory.Content = Language.lbPassFactory[IDXLanguage];
            btnConFactory.Content = Language.btnConFactory[IDXLanguage];

            tbStartmenu.Text = Language.tbStartmenu[IDXLanguage];
            btnShowStartMenu.Content = Language.btnShowStartMenu[IDXLanguage];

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

            tbAdjustmentX1.Text = Language.tbAdjustmentX1[IDXLanguage];
            lbPasswortAdj.Content = Language.lbPasswortAdj[IDXLanguage];
            btnOpenAdjX1.Content = Language.btnOpenAdjX1[IDXLanguage];

            //Kanalessetzung X2

            lbPresetX2.Content = Language.lbPresetX2[IDXLanguage];
            tbBerechnungX2.Text = Language.tbBerechnungX2[IDXLanguage];
            lbCoeffX2.Content = Language.lbCoeffX2[IDXLanguage];

            tbBordersX2.Text = Language.tbBordersX2[IDXLanguage];
            lbLowerBorderX2.Content = Language.lbLowerBorderX2[IDXLanguage];
            lbUpperBorderX2.Content = Language.lbUpperBorderX2[IDXLanguage];

            tbDefGridX2.Text = Language.tbDefGridX2[IDXLanguage];
            lbGridX2.Content = Language.lbGridX2[IDXLanguage];

            tbRefPointX2.Text = Language.tbRefPointX2[IDXLanguage];
            lbRefPntX2.Content = Language.lbRefPntX2[IDXLanguage];
            lbResetErrX2.Content = Language.lbResetErrX2[IDXLanguage];

            //Kanalessetzung Y1
            lbPresetY1.Content = Language.lbPresetY1[IDXLanguage];
            tbBerechnungY1.Text = Language.tbBerechnungY1[IDXLanguage];
            lbCoeffY1.Content = Language.lbCoeffY1[IDXLanguage];

            tbBordersY1.Text = Language.tbBordersY1[IDXLanguage];
            lbLowerBorderY1.Content = Language.lbLowerBorderY1[IDXLanguage];
            lbUpperBorderY1.Content = Language.lbUpperBorderY1[IDXLanguage];

            tbDefGridY1.Text = Language.tbDefGridY1[IDXLanguage];
            lbGridY1.Content = Language.lbGridY1[IDXLanguage];

            tbRefPointY1.Text = Language.tbRefPointY1[IDXLanguage];
            lbRefPntY1.Content = Language.lbRefPntY1[IDXLanguage];

            //Kanalessetzung Y2

            lbPresetY2.Content = Language.lbPresetY2[IDXLanguage];
            tbBerechnungY2.Text = Language.tbBerechnungY2[IDXLanguage];
            lbCoeffY2.Content = Language.lbCoeffY2[IDXLanguage];

            tbBordersY2.Text = Language.tbBordersY2[IDXLanguage];
            lbLowerBorderY2.Content = Language.lbLowerBorderY2[IDXLanguage];
            lbUpperBorderY2.Content = Language.lbUpperBorderY2[IDXLanguage];

            tbDefGridY2.Text = Language.tbDefGridY2[IDXLanguage];
            lbGridY2.Content = Language.lbGridY2[IDXLanguage];

            tbRefPointY2.Text = Language.tbRefPointY2[IDXLanguage];
            lbRefPntY2.Content = Language.lbRefPntY2[IDXLanguage];

            //Impressum
            lbDeviceInformation.Content = Language.lbDeviceInformation[IDXLanguage];
            lbDeviceName.Content = Language.lbDeviceName[IDXLanguage];
            lbSerialnumber.Content = Language.lbSerialnumber[IDXLanguage];
            lbFirmwareVersion.Content = Language.lbFirmwareVersion[IDXLanguage];
            lbPrograminformation.Content = Language.lbPrograminformation[IDXLanguage];
            lbVersion.Content = Language.lbVersion[IDXLanguage];
            tbRights.Text = Language.tbRights[IDXLanguage];
            tbImpressum.Text = Language.tbImpressum[IDXLanguage];

            // Messbetriebsart
            cbiExtTrigger.Content = Language.cbiExtTrigger[IDXLanguage];
            cbiMan.Content = Language.cbiMan[IDXLanguage];
            cbiKeyboard.Content = Language.cbiKeyboard[IDXLanguage];
            cbiTimer.Content = Language.cbiTimer[IDXLanguage];


            // Tooltips
            lbMeas.ToolTip = Language.ttlbMeas[IDXLanguage];
            btnSetZeroX1.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage];
            btnSetRefX1.ToolTip = Language.ttbtnSetRefX1[IDXLanguage];
            btnClrX1.ToolTip = Language.ttbtnClrX1[IDXLanguage];
            btnPreShortX1.ToolTip = Language.ttbtnPreShortX1[IDXLanguage];
            rbtnRelativPos1.ToolTip = Language.ttrbtnRelativPos1[IDXLanguage];
            rbtnAbsolutPos1.ToolTip = Language.ttrbtnAbsolutPos1[IDXLanguage];
            tbTargetPosition1.ToolTip = Language.tttbTargetPosition1[IDXLanguage];
            btnScaleDown1.ToolTip = Language.ttbtnScaleDown1[IDXLanguage];
            btnScaleUp1.ToolTip = Language.ttbtnScaleUp1[IDXLanguage];
            btnMotionStop1.ToolTip = Language.ttbtnMotionStop1[IDXLanguage];

            btnSetZeroX2.ToolTip = Language.ttbtnSetZeroX2[IDXLanguage];
            btnSetRefX2.ToolTip = Language.ttbtnSetRefX2[IDXLanguage];
            btnClrX2.ToolTip = Language.ttbtnClrX2[IDXLanguage];
            btnChX2Dis.ToolTip = Language.ttbtnChX2Dis[IDXLanguage];
            btnPreShortX2.ToolTip = Language.ttbtnPreShortX2[IDXLanguage];

            btnSetZeroY1.ToolTip = Language.ttbtnSetZeroY1[IDXLanguage];
            btnSetRefY1.ToolTip = Language.ttbtnSetRefY1[IDXLanguage];
            btnClrY1.ToolTip = Language.ttbtnClrY1[IDXLanguage];
            btnChY1Dis.ToolTip = Language.ttbtnChY1Dis[IDXLanguage];
            btnPreShortY1.ToolTip = Language.ttbtnPreShortY1[IDXLanguage];

            btnSetZeroY2.ToolTip = Language.ttbtnSetZeroY2[IDXLanguage];
            btnSetRefY2.ToolTip = Language.ttbtnSetRefY2[IDXLanguage];
            btnClrY2.ToolTip = Language.ttbtnClrY2[IDXLanguage];
            btnChY2Dis.ToolTip = Language.ttbtnChY2Dis[IDXLanguage];
            btnPreShortY2.ToolTip = Language.ttbtnPreShortY2[IDXLanguage];

            lbConStateColor.ToolTip = Language.ttlbConStateColor[IDXLanguage];
            rbtnExcelMod.ToolTip = Language.ttrbtnExcelMod[IDXLanguage];
            rbtnExcelMan.ToolTip = Language.ttrbtnExcelMan[IDXLanguage];
            rbtnMotorparameterMFP.Content = Language.rbtnMotorparameterMFP[IDXLanguage];
            rbtnTemperatur.Content = Language.rbtnTemperatur[IDXLanguage];
            rbtnService.Content = Language.rbtnService[IDXLanguage];
            rbtnFactory.Content = Language.rbtnFactory[IDXLanguage];
            rbtnDefinitionMFP.Content = Language.rbtnDefinitionMFP[IDXLanguage];
            rbtnResolutionMFP.Content = Language.rbtnResolutionMFP[IDXLanguage];
            rbtnGridMFP.Content = Language.rbtnGridMFP[IDXLanguage];
            rbtnAdjustmentMFP.Content = Language.rbtnAdjustmentMFP[IDXLanguage];

            rbtnDefinitionX2.Content = Language.rbtnDefinitionX2[IDXLanguage];
            rbtnResolutionX2.Content = Language.rbtnResolutionX2[IDXLanguage];
            rbtnGridX2.Content = Language.rbtnGridX2[IDXLanguage];

            rbtnDefinitionY1.Content = Language.rbtnDefinitionY1[IDXLanguage];
            rbtnResolutionY1.Content = Language.rbtnResolutionY1[IDXLanguage];
            rbtnGridY1.Content = Language.rbtnGridY1[IDXLanguage];

            rbtnDefinitionY2.Content = Language.rbtnDefinitionY2[IDXLanguage];
            rbtnResolutionY2.Content = Language.rbtnResolutionY2[IDXLanguage];
            rbtnGridY2.Content = Language.rbtnGridY2[IDXLanguage];

            rbtnMX1.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMX1.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMX1.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHX1.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILX1.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeX1.Content = Language.rbtnGaugeX1[IDXLanguage];

            // The unit radio buttons of X2, Y1 and Y2 reuse the X1 text arrays, so all four
            // channels always show identical unit names.
            rbtnMX2.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMX2.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMX2.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHX2.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILX2.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeX2.Content = Language.rbtnGaugeX1[IDXLanguage];

            rbtnMY1.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMY1.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMY1.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHY1.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILY1.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeY1.Content = Language.rbtnGaugeX1[IDXLanguage];

            rbtnMY2.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMY2.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMY2.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHY2.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILY2.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeY2.Content = Language.rbtnGaugeX1[IDXLanguage];





        }

        /// <summary>
        /// Returns the PortName of every registry device instance whose key name matches the given
        /// vendor and product IDs. Any registry exception goes to the caller, which in the
        /// constructor is caught by the try block around this call.
        /// </summary>
        private List<string> ComPortNames(String VID, String PID)
        {
            // The pattern is anchored only at the start and "." matches any single character, so a
            // key such as "VID_xxxx&PID_yyyy&MI_00" also matches when xxxx and yyyy are the given
            // IDs. The match ignores case.
            Regex regex = new Regex(string.Format("^VID_{0}.PID_{1}", VID, PID), RegexOptions.IgnoreCase);
            List<string> comports = new List<string>();
            RegistryKey rk1 = Registry.LocalMachine;
            // Opened read-only; the walk goes Enum → enumerator (for example USB) → device ID key
            // → instance key → "Device Parameters".
            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");

            foreach (String s3 in rk2.GetSubKeyNames())
            {
                RegistryKey rk3 = rk2.OpenSubKey(s3);
                foreach (String s in rk3.GetSubKeyNames())
                {
                    if (regex.Match(s).Success)
                    {
                        // A matching device ID can have several instance subkeys, and each one
                        // adds its own entry, so the list can hold several ports or repeated
                        // names.
                        RegistryKey rk4 = rk3.OpenSubKey(s);
                        foreach (String s2 in rk4.GetSubKeyNames())
                        {
                            RegistryKey rk5 = rk4.OpenSubKey(s2);
                            RegistryKey rk6 = rk5.OpenSubKey("Device Parameters");
                            // An instance without a "Device Parameters" key is skipped. An
                            // instance without a PortName value adds null, which ends the
                            // connection loop at that entry.
                            if (rk6 == null)
                                continue;
                            comports.Add((string)rk6.GetValue("PortName"));
                        }
                    }
                }
            }
            // The list follows the registry enumeration order and is not checked against the ports
            // present right now; the constructor's connection loop tries the entries in this
            // order.
            return comports;
        }        

    }

}
