/*
 * Builds the main device window: it picks the interface language and window position from run.ini,
 * collapses every optional panel, and then looks for the device's serial port. Candidate ports
 * come from a registry scan by USB vendor and product id and are kept only if they exist now. A
 * COMPORT entry in run.ini replaces the scan result. The ports are tried in turn until one opens,
 * and the UI labels, sliders and debug boxes are then passed by ref to the device object so it can
 * update them. ChangeLanguage copies the strings at one language index from the object in Language
 * onto the controls, so that object must exist before ChangeLanguage runs.
 */
using InteractiveDataDisplay.WPF;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Linq;
using System.Security.Cryptography;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Threading;

namespace WpfApplication1
{
	/// <summary>
	/// Dev_RALVIDOR_MC.xaml 的交互逻辑
	/// </summary>
	public partial class RALVIDOR_MC : Window
	{
		Error _error = new Error();

		// 实用变量
		public string[] DefaultRes = { "0", "0,0", "0,00", "0,000", "0,0000", "0,00000", "0,000000" };
		public int actRow = 2; // Markierung Excel
		public int actCol = 1;
		/// <summary>
		/// Only its Tick handler is attached in the constructor; no interval is set and it is not
		/// started there.
		/// </summary>
		DispatcherTimer ExcelTimer = new DispatcherTimer();
		DispatcherTimer TimerDiag = new DispatcherTimer();
		/// <summary>
		/// The LANGUAGE, SMODE, COMPORT and RES settings are all read through this one instance
		/// during construction.
		/// </summary>
		IniFile RunIni = new IniFile("run.ini");

		public RALVIDOR_MC()
		{
			InitializeComponent();

			Title = "RALVIDOR Connect - PU41 motion";

			// Must come before the first ChangeLanguage call, because every line there indexes
			// arrays on this object.
			Language = new framePU41motion();

			// Any value other than "Deutsch" or "Englisch", including a missing entry, falls back
			// to index 0. LanguageFlag keeps the same index for the radio buttons further down.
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

			// Only "1" centres the window; "0", a missing entry or any other value pins it to the
			// top-left corner of the work area, which excludes the taskbar.
			switch (RunIni.Read("SMODE", "START"))
			{
				case "1":
					WindowStartupLocation = WindowStartupLocation.CenterScreen;
					break;
				case "0":
				default:
					this.Left = SystemParameters.WorkArea.Left;
					this.Top = SystemParameters.WorkArea.Top;
					break;
			}

			// Every optional panel and the X2, Y1 and Y2 control canvases start collapsed, so the
			// window opens showing only the base layout at the height set below.
			dpMotorparameter.Visibility = Visibility.Collapsed;
			dpDigMessmittel.Visibility = Visibility.Collapsed;
			dpExtTrigger.Visibility = Visibility.Collapsed;
			dpExcelTransfer.Visibility = Visibility.Collapsed;
			dpService.Visibility = Visibility.Collapsed;
			dpServiceMenu.Visibility = Visibility.Collapsed;
			dpFactory.Visibility = Visibility.Collapsed;
			dpProbeValue1X1.Visibility = Visibility.Collapsed;
			dpProbeValue2X1.Visibility = Visibility.Collapsed;
			dpResolutionX1.Visibility = Visibility.Collapsed;
			dpGridX1.Visibility = Visibility.Collapsed;
			dpProbeValue1X2.Visibility = Visibility.Collapsed;
			dpProbeValue2X2.Visibility = Visibility.Collapsed;
			dpResolutionX2.Visibility = Visibility.Collapsed;
			dpGridX2.Visibility = Visibility.Collapsed;
			dpResolutionY1.Visibility = Visibility.Collapsed;
			dpGridY1.Visibility = Visibility.Collapsed;
			dpResolutionY2.Visibility = Visibility.Collapsed;
			dpGridY2.Visibility = Visibility.Collapsed;
			dpTemperature.Visibility = Visibility.Collapsed;
			cvDigitalControl_X2.Visibility = Visibility.Collapsed;
			cvDigitalControl_Y1.Visibility = Visibility.Collapsed;
			cvDigitalControl_Y2.Visibility = Visibility.Collapsed;

			dpAdjustmentX1.Visibility = Visibility.Collapsed;
			dpDefinitionX1.Visibility = Visibility.Collapsed;
			dpDefinitionX2.Visibility = Visibility.Collapsed;
			dpDefinitionY1.Visibility = Visibility.Collapsed;
			dpDefinitionY2.Visibility = Visibility.Collapsed;

			// The height is also kept in hsize, so the starting height is available outside the
			// constructor.
			hsize = 395;
			Height = hsize;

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

			string comport = "";
			List<string> xPorts;
			try
			{
				// Any exception from the registry scan, such as a missing subkey, lands in the
				// catch below and leaves no port and an empty list.
				xPorts = ComPortNames("0483", "374B");
				// The registry also lists devices that were connected once and are now unplugged,
				// so only names that SerialPort reports right now are kept. The null check removes
				// instances that have no PortName value.
				xPorts = xPorts.Where(p => p != null && SerialPort.GetPortNames().Contains(p)).ToList();
				if (xPorts.Count > 0)
				{
					// When several ports match, comport ends up as the last matching name in
					// GetPortNames order. The loop below sets comport again from the list.
					foreach (string sport in SerialPort.GetPortNames())
					{
						if (xPorts.Contains(sport) == true)
						{
							Console.WriteLine("My PU41motion port is " + sport);
							comport = sport;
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
				comport = "";
				xPorts = new List<string>();
			}

			RALVIDOR_Motion = new Dev_Com_RALVIDOR_MC();
			RALVIDOR_Motion.SetDeviceTyp(Dev_Com_RALVIDOR_MC._RALVIDOR_DEVICE_TYP.TypMFP2);

			string comt = "";
			string comport1 = "COMPORT";
			string comport2 = "START";
			// A non-empty COMPORT entry discards the discovered list and leaves that single port
			// as the only candidate, even if it was not found by the scan.
			comt = RunIni.Read(comport1, comport2);
			if (comt != "")
			{
				comport = comt;
				xPorts.Clear();
				xPorts.Add(comport);
			}

			// Tries the candidates in list order and stops at the first one whose Open returns 0.
			// With [COM3, COM5], a nonzero result on COM3 moves i to 1 and COM5 is tried. An empty
			// list runs the body zero times, and the condition exits because i < 0 fails.
			// Short-circuit evaluation keeps xPorts[i] from being read once i reaches Count.
			int i = 0;
			int j = 0;
			do
			{
				if ((xPorts.Count > 0) && (xPorts[i] != null))
				{
					comport = xPorts[i];
					// The label shows the port being tried, so after a failed run it shows the
					// last one attempted.
					lbCOMPort.Content = comport;

					RALVIDOR_Motion.SetDevPort(comport);
					j = RALVIDOR_Motion.Open();
					i++;
				}
			} while ((i < xPorts.Count) && (j != 0) && (xPorts[i] != null));

			ExcelTimer.Tick += ExcelTimer_Tick;

			Excel1 = new ExcelTransfer();

			Dallavel = new Dev_Com_Dallavel_USB();
			// The radio buttons show the mode the device object already holds; a value outside
			// these cases leaves both buttons unchecked.
			switch (RALVIDOR_Motion.PosiArt)
			{
				case Dev_Com_RALVIDOR_MC._PosArt.Absolut:
					rbtnAbsolutPos1.IsChecked = true;
					break;
				case Dev_Com_RALVIDOR_MC._PosArt.Realtiv:
					rbtnRelativPos1.IsChecked = true;
					break;
			}
			switch (RALVIDOR_Motion.PosiTyp)
			{
				case Dev_Com_RALVIDOR_MC._PosTyp.speed:
					rbtnHighVel.IsChecked = true;
					break;
				case Dev_Com_RALVIDOR_MC._PosTyp.exactly:
					rbtnHighAccu.IsChecked = true;
					break;
			}

			// The connected branch wires the device object to the controls; in the other branch
			// only the status labels change.
			if (RALVIDOR_Motion.IsOpen() == 1)
			{
				// The labels are handed over by ref so the device object can update them later;
				// the text and colour set just after give the initial connected look.
				RALVIDOR_Motion.SetConStateLabel(ref lbConStateColor, ref lbConState);
				lbConState.Content = "connected";
				var bc = new BrushConverter();
				lbConStateColor.Background = (Brush)bc.ConvertFrom("#ff00dc60");
				lbCOMPort.Content = comport;
				lbNameDevice.Content = "PU41 motion";

				// WPF raises ToolTipOpening only when ToolTip is not null, so this placeholder is
				// what makes the handler below run.
				ToolTip tt = new ToolTip();
				tt.Content = "Not shown"; ;
				lbNameDevice.ToolTip = tt;

				// Add some event
				lbNameDevice.ToolTipOpening += new ToolTipEventHandler(NameDevice_ToolTipOpening);
				// These register reads are sent before any labels or text boxes are bound to the
				// device object.
				RALVIDOR_Motion.SetCommand("REGR,0x0000");
				RALVIDOR_Motion.SetCommand("REGR,0x0004");
				RALVIDOR_Motion.SetCommand("REGR,0x0008");
				// The X1 measurement, min/max and border labels are passed by ref, so the device
				// object writes readings straight into them.
				RALVIDOR_Motion.SetChannelX1(ref lbMeas, ref lbMaxX1, ref lbMinX1, ref lbBorderMinX1, ref lbBorderMaxX1);
				RALVIDOR_Motion.SetDebugTB(ref tbSend, ref tbReceive);

				RALVIDOR_Motion.SetDriveLabel(ref lbDriveState);
				// The slider, its label and its button all go to motor status entry 0, so the
				// speed controls act on that entry only.
				RALVIDOR_Motion.MOT_Status[0].SetSliderSpeedLabel(ref lbSliderSpeed);
				RALVIDOR_Motion.MOT_Status[0].SetSliderSpeed(ref sliderSpeed);
				RALVIDOR_Motion.MOT_Status[0].SetSliderSpeedBTN(ref btnSetSliderSpeed);

				// Each channel falls back to "4" when its RES key is missing. A non-numeric entry
				// makes Convert.ToInt16 throw FormatException. The value read here is used right
				// away as an index into DefaultRes.
				RALVIDOR_Motion.Kanal[0].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX1", "4"));
				RALVIDOR_Motion.Kanal[1].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHX2", "4"));
				RALVIDOR_Motion.Kanal[2].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHY1", "4"));
				RALVIDOR_Motion.Kanal[3].Res = Convert.ToInt16(RunIni.ReadDefault("RES", "CHY2", "4"));

				lbResX1.Content = DefaultRes[RALVIDOR_Motion.Kanal[0].Res];
				lbResX2.Content = DefaultRes[RALVIDOR_Motion.Kanal[1].Res];
				lbResY1.Content = DefaultRes[RALVIDOR_Motion.Kanal[2].Res];
				lbResY2.Content = DefaultRes[RALVIDOR_Motion.Kanal[3].Res];

				// The starting period texts use a comma as decimal separator, like DefaultRes:
				// 0,008 for X1 and X2, and 0,020 for Y1 and Y2.
				tbPeriodeX1.Text = "0,008";
				tbPeriodeX2.Text = "0,008";
				tbPeriodeY1.Text = "0,020";
				tbPeriodeY2.Text = "0,020";
				RALVIDOR_Motion.MOT_Status[0].SetLB_ELup(ref lbUEL);
				RALVIDOR_Motion.MOT_Status[0].SetLB_ELdown(ref lbOEL);
			}
			else
			{
				lbConState.Content = "not connected";
				var bc = new BrushConverter();
				lbConStateColor.Background = (Brush)bc.ConvertFrom("#ffde0000");
				lbCOMPort.Content = "no COM-Port";
				lbNameDevice.Content = "no Device";
			}

			// Runs whether or not the port opened, so Kanal must already hold four entries after
			// the Dev_Com_RALVIDOR_MC constructor alone. N5 gives five decimals with the current
			// culture's separators.
			btnPreShortX1.Content = string.Format("{0:N5}", RALVIDOR_Motion.Kanal[0].Preset);
			btnPreShortX2.Content = string.Format("{0:N5}", RALVIDOR_Motion.Kanal[1].Preset);
			btnPreShortY1.Content = string.Format("{0:N5}", RALVIDOR_Motion.Kanal[2].Preset);
			btnPreShortY2.Content = string.Format("{0:N5}", RALVIDOR_Motion.Kanal[3].Preset);

			// Only X1 has its preset text box filled here; the other channels show their preset on
			// the short buttons only.
			tbPresetX1.Text = string.Format("{0:N5}", RALVIDOR_Motion.Kanal[0].Preset);

			cmbDigitalDevice.Items.Clear();
			// The combo lists one entry per digital interface, in the device object's order, so a
			// selected index can be used as an index into Digitalinterface.
			for (int k = 0; k < RALVIDOR_Motion.DigitalDevice.Digitalinterface.Count(); k++)
			{
				cmbDigitalDevice.Items.Add(RALVIDOR_Motion.DigitalDevice.Digitalinterface[k].Bezeichnung);
			}
			cmbDigitalDevice.SelectedIndex = 0;

			// A 200 ms interval is set and the Tick handler attached, but the timer is not started
			// in the constructor.
			dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
			dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
			dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);

			licence();

		}

		// Add NewToolTipOpening
		private void NameDevice_ToolTipOpening(object sender, ToolTipEventArgs e)
		{
			lbNameDevice.ToolTip = DateTime.Now.ToShortTimeString();
			// The text is rebuilt each time the tooltip opens, so it shows the device type, serial
			// number and firmware held at that moment. The handler stays attached to the label, so
			// it also runs after ToolTip has become a string.
			lbNameDevice.ToolTip = string.Format("TYP\t: {0}\nSNR\t: {1}\nFW\t: {2}", RALVIDOR_Motion.DeviceInformation.Kennung, RALVIDOR_Motion.DeviceInformation.Seriennummer, RALVIDOR_Motion.DeviceInformation.FWversion);
		}

		/// <summary>
		/// IDXLanguage indexes every string array on Language; the constructor uses 0 for German
		/// and 1 for English. Each array needs at least IDXLanguage + 1 entries, or the assignment
		/// throws.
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
			// Komentare ändern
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
			// The unit buttons on X2, Y1 and Y2 reuse the X1 arrays, so one set of unit strings
			// labels all four channels.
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
		/// Returns the PortName value of every registry device instance whose hardware key matches
		/// the given vendor and product id. The list can contain null entries and duplicates, and
		/// may include devices that are not plugged in, so the caller filters it.
		/// </summary>
		private List<string> ComPortNames(String VID, String PID)
		{
			// With "0483" and "374B" the pattern becomes ^VID_0483.PID_374B. The dot matches any
			// single character, such as the '&' in "VID_0483&PID_374B". Only the start is
			// anchored, so keys with extra suffixes after the PID also match. IgnoreCase allows
			// lower-case hex.
			String pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);
			Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);
			List<string> comports = new List<string>();
			// Enum is walked three levels deep: bus enumerator, then hardware id, then device
			// instance, whose "Device Parameters" subkey holds PortName.
			RegistryKey rk1 = Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
			foreach (String s3 in rk1.GetSubKeyNames())
			{
				RegistryKey rk2 = rk1.OpenSubKey(s3);
				foreach (String s in rk2.GetSubKeyNames())
				{
					if (_rx.Match(s).Success)
					{
						RegistryKey rk3 = rk2.OpenSubKey(s);
						foreach (String s2 in rk3.GetSubKeyNames())
						{
							// If an instance has no "Device Parameters" subkey, OpenSubKey returns
							// null and the next line throws NullReferenceException. The
							// constructor's catch then drops the whole result.
							RegistryKey rk4 = rk3.OpenSubKey(s2).OpenSubKey("Device Parameters");
							// GetValue returns null when PortName is missing, which is why the
							// caller removes null entries.
							comports.Add((string)rk4.GetValue("PortName"));
						}
					}
				}
			}
			return comports;
		}
	}
}
