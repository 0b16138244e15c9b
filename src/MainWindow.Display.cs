/*
 * Keeps the main window's display in step with the connected device. ChangeLanguage relabels the
 * controls from per-language string collections that share one language index, and a tooltip
 * handler formats the device's type, serial number and firmware when the tooltip opens. The
 * dispatcher timer tick is the live path: it replays a pending foot-switch press, redraws the dial
 * scale, turns the text of lbMeas and the min/max labels into rotations of three needles, and
 * turns the raw values of channels 0 and 4 into bar widths. scale_view_faktor, offset, mMin, mMax
 * and mOverallAngle are shared by the tick, RenderTicks and the two scale buttons, so needle
 * angles and tick labels come from the same mapping. ComPortNames looks up serial port names for a
 * USB vendor/product pair in the registry, and ResizeWindow fits the window height to its visible
 * panels.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Media;
using System.Windows.Shapes;

using System.Threading;
using System.Globalization;
using System.IO.Ports;
using System.Windows.Threading;
using Timer = System.Timers.Timer;
using ElapsedEventArgs = System.Timers.ElapsedEventArgs;
using Microsoft.Win32;
using System.Windows.Markup;
using System.Runtime.InteropServices;
using System.Windows.Media.Animation;
using System.Windows.Media.TextFormatting;
using System.Text.RegularExpressions;
using Newtonsoft.Json;
using Newtonsoft.Json.Converters;
using Microsoft.Win32.SafeHandles;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>


    public partial class MainWindow : Window
    {

        /// <summary>
        /// Each Language member is indexed by the language number, and IDXLanguage picks the same
        /// position from all of them. Every collection used here must have an entry at that index;
        /// otherwise the lookup throws and relabelling stops part-way, leaving earlier controls in
        /// the new language and later ones in the old. Example: with IDXLanguage 1, every control
        /// gets the second entry of its collection.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            tbTabMessen.Text = Language.tbTabMessen[IDXLanguage];
            btnSelect.Content = Language.btnSelect[IDXLanguage];
            tbTabSettings.Text = Language.tbTabSettings[IDXLanguage];

            TabPU36SettingsGeneral.Header = Language.TabPU36SettingsGeneral[IDXLanguage];
            rbtnDigMessmittelMFP.Content = Language.rbtnDigMessmittelMFP[IDXLanguage];
            tbDigitMess.Text = Language.tbDigitMess[IDXLanguage];
            lbTypDigit.Content = Language.lbTypDigit[IDXLanguage];
            btnDigVal.Content = Language.btnDigVal[IDXLanguage];
            rbtnExtTriggerMFP.Content = Language.rbtnExtTriggerMFP[IDXLanguage];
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
            gbExport.Header = Language.gbExport[IDXLanguage];
            cBX1.Content = Language.cBX1[IDXLanguage];
            cBX1_Min.Content = Language.cBX1_Min[IDXLanguage];
            cBX1_Max.Content = Language.cBX1_Max[IDXLanguage];
            cBA.Content = Language.cBA[IDXLanguage];
            cBA_Min.Content = Language.cBA_Min[IDXLanguage];
            cBA_Max.Content = Language.cBA_Max[IDXLanguage];
            cBY1.Content = Language.cBY1[IDXLanguage];
            cBY1_Min.Content = Language.cBY1_Min[IDXLanguage];
            cBY1_Max.Content = Language.cBY1_Max[IDXLanguage];
            cBY2.Content = Language.cBY2[IDXLanguage];
            cBY2_Min.Content = Language.cBY2_Min[IDXLanguage];
            cBY2_Max.Content = Language.cBY2_Max[IDXLanguage];
            lbNameTemp.Content = Language.lbNameTemp[IDXLanguage];
            lbDigitExport.Content = Language.lbDigitExport[IDXLanguage];
            cBDigital.Content = Language.cBDigital[IDXLanguage];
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
            btnDebug.Content = Language.btnDebug[IDXLanguage];
            btnLissayou.Content = Language.btnLissayou[IDXLanguage];

            btnDTM.Content = Language.btnDTM[IDXLanguage];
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
            gbProbevalue.Header = Language.gbProbevalue[IDXLanguage];
            lbInnenmessung.Content = Language.lbInnenmessung[IDXLanguage];
            gbProbevalue.Header = Language.lbProbeValueX1[IDXLanguage];
            lbAussenmessung.Content = Language.lbAussenmessung[IDXLanguage];
            lbProbeValue2X1.Content = Language.lbProbeValue2X1[IDXLanguage];
            tbAdjustmentX1.Text = Language.tbAdjustmentX1[IDXLanguage];
            lbPasswortAdj.Content = Language.lbPasswortAdj[IDXLanguage];
            btnOpenAdjX1.Content = Language.btnOpenAdjX1[IDXLanguage];


            lbNameY1TB.Content = Language.lbNameY1TB[IDXLanguage];
            lbPresetY1.Content = Language.lbPresetY1[IDXLanguage];
            tbBerechnungY1.Text = Language.tbBerechnungY1[IDXLanguage];
            lbCoeffY1.Content = Language.lbCoeffY1[IDXLanguage];
            tbBordersY1.Text = Language.tbBordersY1[IDXLanguage];
            lbLowerBorderY1.Content = Language.lbLowerBorderY1[IDXLanguage];
            lbUpperBorderY1.Content = Language.lbUpperBorderY1[IDXLanguage];
            tbDefGridY1.Text = Language.tbDefGridY1[IDXLanguage];
            tbRefPointY1.Text = Language.tbRefPointY1[IDXLanguage];
            lbRefPntY1.Content = Language.lbRefPntY1[IDXLanguage];

            lbNameY2TB.Content = Language.lbNameY2TB[IDXLanguage];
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

            lbNameATB.Content = Language.lbNameATB[IDXLanguage];
            tbBerechnungA.Text = Language.tbBerechnungA[IDXLanguage];
            lbCoeffA.Content = Language.lbCoeffA[IDXLanguage];
            tbBordersA.Text = Language.tbBordersA[IDXLanguage];
            lbLowerBorderA.Content = Language.lbLowerBorderA[IDXLanguage];
            lbUpperBorderA.Content = Language.lbUpperBorderY1[IDXLanguage];

            lbDeviceInformation.Content = Language.lbDeviceInformation[IDXLanguage] ;
            lbDeviceName.Content = Language.lbDeviceName[IDXLanguage];
            lbSerialnumber.Content = Language.lbSerialnumber[IDXLanguage];
            lbFirmwareVersion.Content = Language.lbFirmwareVersion[IDXLanguage];
            lbPrograminformation.Content = Language.lbPrograminformation[IDXLanguage];
            lbVersion.Content = Language.lbVersion[IDXLanguage];
            tbRights.Text = Language.tbRights[IDXLanguage];
            tbImpressum.Text = Language.tbImpressum[IDXLanguage];
            //--------------------------
            cbiExtTrigger.Content = Language.cbiExtTrigger[IDXLanguage];
            cbiMan.Content = Language.cbiMan[IDXLanguage];
            cbiKeyboard.Content = Language.cbiKeyboard[IDXLanguage];
            cbiTimer.Content = Language.cbiTimer[IDXLanguage];

            lbMeas.ToolTip = Language.ttlbMeas[IDXLanguage];
            btnSetZeroX1.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage];
            // The normal and the CAL zero button of X1 share one tooltip text.
            btnSetZeroX1CAL.ToolTip = Language.ttbtnSetZeroX1[IDXLanguage];
            btnSetRefX1.ToolTip = Language.ttbtnSetRefX1[IDXLanguage];
            btnClrX1.ToolTip = Language.ttbtnClrX1[IDXLanguage];
            btnPreShortX1.ToolTip = Language.ttbtnPreShortX1[IDXLanguage];
            btnChX1Dis.ToolTip = Language.ttbtnChX1Dis[IDXLanguage];
            btnSelect.ToolTip = Language.ttbtnSelect[IDXLanguage];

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

            btnScaleDown.ToolTip = Language.ttbtnScaleDown[IDXLanguage];
            btnScaleUp.ToolTip = Language.ttbtnScaleUp[IDXLanguage];

            btnSetZeroA.ToolTip = Language.ttbtnSetZeroA[IDXLanguage];
            btnClrA.ToolTip = Language.ttbtnClrA[IDXLanguage];
            btnChADis.ToolTip = Language.ttbtnChADis[IDXLanguage];

            lbConStateColor.ToolTip = Language.ttlbConStateColor[IDXLanguage];

            rbtnExcelMod.ToolTip = Language.ttrbtnExcelMod[IDXLanguage];
            rbtnExcelMan.ToolTip = Language.ttrbtnExcelMan[IDXLanguage];

            tbKalibrierung.Text = Language.tbKalibrierung[IDXLanguage];

            lbCoeffGain.Content = Language.lbCoeffGain[IDXLanguage];
            btnSetCoeffChA.Content = Language.btnSetCoeffChA[IDXLanguage];
            lbStepGain.Content = Language.lbStepGain[IDXLanguage];
            btnSaveCoeffChA.Content = Language.btnSaveCoeffChA[IDXLanguage];

            gbISTValueCal.Header = Language.gbISTValueCal[IDXLanguage];

            gbISTValueCHX.Header = Language.gbISTValueCHX[IDXLanguage];

            //---------------------------

            rbtnTemperatur.Content = Language.rbtnTemperatur[IDXLanguage];
            rbtnService.Content = Language.rbtnService[IDXLanguage];
            rbtnFactory.Content = Language.rbtnFactory[IDXLanguage];

            rbtnDefinitionMFP.Content = Language.rbtnDefinitionMFP[IDXLanguage];
            rbtnResolutionMFP.Content = Language.rbtnResolutionMFP[IDXLanguage];
            rbtnGridMFP.Content = Language.rbtnGridMFP[IDXLanguage];
            rbtnProbeValue1MFP.Content = Language.rbtnProbeValue1MFP[IDXLanguage];
            rbtnProbeValue2MFP.Content = Language.rbtnProbeValue2MFP[IDXLanguage];
            rbtnAdjustmentMFP.Content = Language.rbtnAdjustmentMFP[IDXLanguage];

            rbtnDefinitionY1.Content = Language.rbtnDefinitionY1[IDXLanguage];
            rbtnResolutionY1.Content = Language.rbtnResolutionY1[IDXLanguage];
            rbtnGridY1.Content = Language.rbtnGridY1[IDXLanguage];

            rbtnDefinitionY2.Content = Language.rbtnDefinitionY2[IDXLanguage];
            rbtnResolutionY2.Content = Language.rbtnResolutionY2[IDXLanguage];
            rbtnGridY2.Content = Language.rbtnGridY2[IDXLanguage];

            rbtnDefinitionA.Content = Language.rbtnDefinitionA[IDXLanguage];
            rbtnResolutionA.Content = Language.rbtnResolutionA[IDXLanguage];
            rbtnCalibrationA.Content = Language.rbtnCalibrationA[IDXLanguage];

            rbtnMX1.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMX1.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMX1.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHX1.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILX1.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeX1.Content = Language.rbtnGaugeX1[IDXLanguage];

            // The unit radio buttons of Y1, Y2 and A reuse the X1 unit texts, so editing rbtnMX1
            // and its siblings in Language relabels all four channels at once.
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

            rbtnMA.Content = Language.rbtnMX1[IDXLanguage];
            rbtnMMA.Content = Language.rbtnMMX1[IDXLanguage];
            rbtnUMA.Content = Language.rbtnUMX1[IDXLanguage];
            rbtnINCHA.Content = Language.rbtnINCHX1[IDXLanguage];
            rbtnMILA.Content = Language.rbtnMILX1[IDXLanguage];
            rbtnGaugeA.Content = Language.rbtnGaugeX1[IDXLanguage];
            btnReduceChA.ToolTip = Language.ttbtnReduceChA[IDXLanguage];
            btnRiseChA.ToolTip = Language.ttbtnRiseChA[IDXLanguage];

            // Command Listview TK
            if (IDXLanguage == 0)Bezeichnung = "Name";
            else Bezeichnung = "Name";

            // Index 0 selects the header text "Wert" and any other index selects "Value".
            if (IDXLanguage == 0) Value = "Wert";
            else Value = "Value";

            // Only the first entry of TK_Liste is renamed. Items.Refresh makes lvListTK re-read
            // its items, so the new name shows without the list being rebuilt.
            TK_Liste[0].Bezeichnung = Language.TKlistID0[IDXLanguage];
            lvListTK.Items.Refresh();

            btnAdjOk.Content = Language.btnAdjOk[IDXLanguage];

            // The insert button's caption depends on the probe-value mode, and the normal and
            // insert modes read different text collections. A mode not listed here leaves the
            // caption as it was.
            switch (ProbeValueStat)
            {
                case _PVmodus.normal:
                    btnAdjInsert.Content = Language.btnAdjInsert[IDXLanguage];
                    break;

                case _PVmodus.insert:
                    btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                    break;
            }

            btnAdjEdit.Content = Language.btnAdjEdit[IDXLanguage];
            btnAdjDelete.Content = Language.btnAdjDelete[IDXLanguage];
        }

        /*-------------------------------- Tooltip Device und Program --------------------------------*/
        #region Tooltip Device und Program Information

        private void NameDevice_ToolTipOpening(object sender,ToolTipEventArgs e)
        {
            // The tooltip is built each time it opens, so it shows MFP2.DeviceInformation as it is
            // at that moment. The \t and \n split the three fields into aligned lines.
            lbNameDevice.ToolTip = String.Format("TYP\t: {0}\nSNR\t: {1}\nFW\t: {2}", 
                                                 MFP2.DeviceInformation.Kennung, 
                                                 MFP2.DeviceInformation.Seriennummer,
                                                 MFP2.DeviceInformation.FWversion);
        }

        #endregion
        /*--------------------------------------------------------------------------------------------*/

        private List<String> ComPortNames(String VID, String PID)
        {
            // VID and PID are inserted into the pattern as regex text. The unescaped '.' between
            // them matches any single character, so VID "0403" with PID "6001" matches a key named
            // VID_0403&PID_6001. The ^ anchors only the start, and case is ignored.
            var re = new Regex(String.Format("^VID_{0}.PID_{1}", VID, PID), RegexOptions.IgnoreCase);
            var comports = new List<String>();
            // The walk goes Enum\<bus>\<device id>\<instance>\Device Parameters, whose PortName
            // value holds the port name. Only device-id keys that match the pattern are opened
            // further.
            var rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");
            foreach (var s3 in rk.GetSubKeyNames())
            {
                var rk2 = rk.OpenSubKey(s3);
                foreach (var s in rk2.GetSubKeyNames())
                {
                    if (re.Match(s).Success)
                    {
                        var rk3 = rk2.OpenSubKey(s);
                        foreach (string s2 in rk3.GetSubKeyNames())
                        {
                            var rk4 = rk3.OpenSubKey(s2);
                            if (rk4 != null) rk4 = rk4.OpenSubKey("Device Parameters");
                            // Each instance key with a PortName adds one entry. A device listed
                            // under several instances or buses therefore yields several entries,
                            // possibly with the same name. No match at all returns an empty list.
                            if (rk4 != null && rk4.GetValue("PortName") != null) comports.Add((string)rk4.GetValue("PortName"));
                        }
                    }
                }
            }
            return comports;
        }

        /*-------------------------------- Dispatcher Timer --------------------------------*/
        //
        //          TIMER ZUM AKTUALISIEREN DER MESSWERTE TIMER INTERVALL 0.1S (Dispatcher)
        //
        /*----------------------------------------------------------------------------------*/
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // The timer is halted for the whole pass and restarted at its end, so the next
            // interval is counted from when this pass finishes.
            dispatcherTimer.Stop();
            #region
            /* Änderung Fußschalter Vers_1.7.5.16
             */
            if (MFP2.Foot[0].newVal == true)
            {
                // A pending foot-switch press is replayed as the X1 value canvas's mouse-down
                // handler with null event args, but only while SendData is set. The flag is
                // cleared in either case, so a press made while SendData is null is dropped rather
                // than kept for later.
                if (SendData != null)
                {
                    cvValX1_MouseDown(sender, null);
                }
                MFP2.Foot[0].newVal = false;
            }
            #endregion
            /*---------------------------------------------------------------------------------*/

            RenderTicks();

            // Winkel und Skala berechnen für die Zeigerinstrumente

            double messw = 0;
            // These stay 0 when lbMeas shows one of the status texts below. The needles are then
            // placed as for a reading of 0.
            double mMaxValue = 0;
            double mMinValue = 0;

            if (MFP2.Kanal[0].Messwert != null)
            {
                try
                {
                    //----------------------------------
                    //getMinMax
                    if ((Convert.ToString(lbMeas.Content) != "no Device")
                        && (Convert.ToString(lbMeas.Content) != "Error")
                        && (Convert.ToString(lbMeas.Content) != "error")
                        && (Convert.ToString(lbMeas.Content) != "Out of Range")
                        && (Convert.ToString(lbMeas.Content) != "Missing Probe"))
                    {
                        // The needle values are read back from the label texts, not from the
                        // channel. The live value is lbMeas times the channel's Coeff, minus
                        // offset, while the min and max labels only have offset subtracted.
                        // Example: lbMeas "0.25", Coeff 2 and offset 0.1 give messw 0.4.
                        mMaxValue = Convert.ToDouble(lbMaxX1.Content) - offset;
                        mMinValue = Convert.ToDouble(lbMinX1.Content) - offset;
                        messw = Convert.ToDouble(lbMeas.Content);
                        messw = MFP2.Kanal[0].Coeff * messw;
                        messw -= offset;

                    }
                    else
                    {
                        messw = 0;
                    }


                    // The dial spreads mOverallAngle degrees over mMax - mMin tick steps, and a
                    // value sits at tick position messw * scale_view_faktor + 30, the tick
                    // RenderTicks labels with messw + offset. Subtracting half the span centres
                    // the dial. Example with mOverallAngle 60, mMin 0 and mMax 60: messw 0.5 at
                    // factor 10 sits at position 35, which is 35 - 30 = 5 degrees.
                    winkel = (mOverallAngle) / (mMax - mMin) * ((messw * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    //--automatische Auflösung für den Zeiger
                    //Zeiger im Bereich von + - 31,2°
                    while (scale_view_faktor != 1)
                    {
                        // Auto-ranging, first pass: while the needle would go past ±31.2 degrees,
                        // the factor is divided by 10, down to 1, which zooms the dial out. In the
                        // example above, messw 5 at factor 10 gives position 80 and 50 degrees, so
                        // the factor drops to 1, giving position 35 and 5 degrees.
                        if (Math.Abs(winkel) > 31.2f)
                        {
                            scale_view_faktor = scale_view_faktor / 10;
                            winkel = (mOverallAngle) / (mMax - mMin) * ((messw * scale_view_faktor) + 30) - (mOverallAngle / 2);
                        }
                        else break;
                    }
                    while (scale_view_faktor != 1000)
                    {
                        // Second pass: while the needle stays inside ±3.12 degrees, the factor is
                        // multiplied by 10, up to 1000, which zooms in on small readings. In the
                        // example, messw 0.001 at factor 10 gives 0.01 degrees, then 0.1 at 100
                        // and 1.0 at 1000, where the loop stops.
                        if (Math.Abs(winkel) < 3.12f)
                        {
                            scale_view_faktor = scale_view_faktor * 10;
                            winkel = (mOverallAngle) / (mMax - mMin) * ((messw * scale_view_faktor) + 30) - (mOverallAngle / 2);
                        }
                        else break;
                    }

                    // At factor 1 a large reading can still lie beyond the band, so the live
                    // needle is clamped to ±31.2 degrees.
                    if (winkel > 31.2f) winkel = 31.2f;
                    if (winkel < -31.2f) winkel = -31.2f;

                    RotateTransform Zeigerrotation = new RotateTransform(winkel);
                    cvZeiger.RenderTransform = Zeigerrotation;
                    //Drehung max
                    winkel_max = (mOverallAngle) / (mMax - mMin) * ((mMaxValue * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    // The max and min needles use the same mapping and the factor just chosen, but
                    // are clamped to ±32 degrees instead.
                    if (winkel_max > 32)
                        winkel_max = 32;
                    else if (winkel_max < -32)
                        winkel_max = -32;
                    //Drehung min
                    winkel_min = (mOverallAngle) / (mMax - mMin) * ((mMinValue * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    if (winkel_min > 32)
                        winkel_min = 32;
                    else if (winkel_min < -32)
                        winkel_min = -32;
                    RotateTransform Zeigerrotation_max = new RotateTransform(winkel_max);
                    cvZeiger_Max.RenderTransform = Zeigerrotation_max;
                    RotateTransform Zeigerrotation_min = new RotateTransform(winkel_min);
                    cvZeiger_Min.RenderTransform = Zeigerrotation_min;
                }
                catch
                {
                }
            }

            //messwert bargraph x1
            if (MFP2.Kanal[0].Messwert != null)
            {
                // The X1 bar uses the raw channel value rather than the label text. It is only
                // updated when MFP2.Open() returns 0.
                try
                {
                    // messwert holen
                    if (MFP2 != null && MFP2.Open() == 0)
                    {
                        // A value of exactly 0 matches neither branch below, so both rectangles
                        // keep the widths from the last pass.
                        curVal = Convert.ToDouble(MFP2.Kanal[0].Messwert);
                        //messwert > 0
                        if (curVal > 0)
                        {
                            double multiplicator;
                            // A full bar of Length stands for basVal, and at one basVal or more
                            // the bar wraps to show only the remainder. Example with basVal 10 and
                            // Length 200: curVal 4 gives 80, while curVal 25 gives multiplicator
                            // 2, remainder 5 and length 100.
                            multiplicator = Math.Floor(curVal / basVal);

                            if (multiplicator > 0) // Überlauf auf x2 dann passt das nicht...
                            {
                                double remainder;
                                remainder = curVal - (basVal * multiplicator);

                                actLength = (remainder * Length) / basVal;
                            }
                            else actLength = (curVal * Length) / basVal;
                            rectleft.Width = 0;
                            rectright.Width = actLength;
                        }
                        else if (curVal < 0)
                        {
                            double negtiveVal;
                            negtiveVal = curVal * -1;

                            double multiplicator;
                            multiplicator = Math.Floor(negtiveVal / basVal);
                            if (multiplicator > 0) // Überlauf auf x2 dann passt das nicht...
                            {
                                double remainder;
                                remainder = negtiveVal - (basVal * multiplicator);
                                actLength = (remainder * Length) / basVal;
                            }
                            else actLength = (negtiveVal * Length) / basVal;
                            rectright.Width = 0;
                            rectleft.Width = actLength;
                            // Negative values are mirrored into the left rectangle. Its left
                            // margin becomes Length - actLength so its right edge stays at Length
                            // and the bar grows leftwards; actLength 80 with Length 200 gives a
                            // margin of 120.
                            rectleft.Margin = new Thickness(-1 * (actLength - Length), 0, 0, 0);

                        }
                    }
                }
                catch
                {
                }
            }

            //messwert bargraph ChA
            if (MFP2.Kanal[4].Messwert != null)
            {
                try
                {
                    // messwert holen
                    if (MFP2 != null && MFP2.Open() == 0)
                    {
                        // curVal and actLength are the same fields the X1 bar just used, so they
                        // now hold channel 4's values.
                        curVal = Convert.ToDouble(MFP2.Kanal[4].Messwert);
                        //messwert > 0
                        if (curVal > 0)
                        {
                            double multiplicator;
                            multiplicator = Math.Floor(curVal / basVal);

                            // Unlike the X1 bar, this bar saturates: at one basVal or more it is
                            // drawn at full Length instead of wrapping. With basVal 10, curVal 25
                            // gives Length.
                            if (multiplicator > 0) actLength = Length;
                            else actLength = (curVal * Length) / basVal;
                            rectleftChA.Width = 0;
                            rectrightChA.Width = actLength;
                        }
                        else if (curVal < 0)
                        {
                            double negtiveVal;
                            negtiveVal = curVal * -1;
                            double multiplicator;
                            multiplicator = Math.Floor(negtiveVal / basVal);
                            if (multiplicator > 0) actLength = Length;
                            else actLength = (negtiveVal * Length) / basVal;
                            rectrightChA.Width = 0;
                            rectleftChA.Width = actLength;
                            // The negative side is mirrored in the same way as the X1 bar.
                            rectleftChA.Margin = new Thickness(-1 * (actLength - Length), 0, 0, 0);
                        }
                    }
                }
                catch
                {
                }
            }
            // Dispatcher wieder starten
            dispatcherTimer.Start();
            //---------------------------------------


        }
        //ticks werden für die Instrumente berechnet und visualisiert
        private void RenderTicks()
        {

            // Rebuilds the whole dial scale on every call. All children of Ticks are removed, and
            // one line per integer step from mMin to mMax is added, plus labels on some of them.
            // It returns early while Ticks is null.
            if (Ticks == null) return;
            RotateTransform rotate;
            TextBlock textBlock;
            TranslateTransform translate;
            Line lin;
            Ticks.Children.Clear();
            for (double i = mMin; i <= mMax; i++)
            {
                // Each tick uses the needle's angle formula with i in place of the needle position
                // and is rotated about the centre of Ticks. That centre comes from ActualWidth and
                // ActualHeight, which are 0 until the canvas has been laid out.
                rotate = new RotateTransform(((mOverallAngle) / (mMax - mMin)) * i - (mOverallAngle / 2), Ticks.ActualWidth / 2, Ticks.ActualHeight / 2);
                textBlock = new TextBlock();
                
                // The label is the value at this tick, (i - 30) / scale_view_faktor + offset,
                // formatted with the current culture. Example: i 50 at factor 100 with offset 0
                // shows 0.2; tick 30 always shows offset itself.
                textBlock.Text = String.Format("{0}", (((i - 30) / scale_view_faktor) + offset));

                // The label's anchor is a point 10 units above LineYMax on the vertical centre
                // line, rotated with the tick. The translate then centres the text on that point
                // using its measured size.
                Point p = rotate.Transform(new Point(Ticks.ActualWidth / 2, LineYMax - 10));
                Size size = CalculateTextSize(textBlock.Text, textBlock.FontSize);
                translate = new TranslateTransform();
                translate.X = p.X - size.Width / 2;
                translate.Y = p.Y - size.Height / 2;
                textBlock.RenderTransform = translate;
                textBlock.Foreground = Brushes.White;
                textBlock.FontWeight = FontWeight;
                lin = new Line();
                // && binds tighter than ||, so a tick is major (thickness 3, labelled) when it is
                // a multiple of 20 more than 10 steps below mMax, or is mMax itself. With mMax 65,
                // tick 60 is therefore not major and falls to the multiple-of-10 case. Multiples
                // of 10 get a long thin line and a label, multiples of 5 a mid-length line and a
                // label, and all others a short line without a label.
                if (i % 20 == 0 && mMax - i > 10 || i == mMax)
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMax;
                    lin.StrokeThickness = 3;
                    Ticks.Children.Add(textBlock);
                }
                else if (i % 10 == 0)
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMax;
                    lin.StrokeThickness = 1;
                    Ticks.Children.Add(textBlock);
                }
                else if (i % 5 == 0)
                {
                    lin.Y1 = LineYStart;
                    lin.Y2 = LineYMid;
                    lin.StrokeThickness = 1;
                    Ticks.Children.Add(textBlock);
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
                lin.RenderTransform = rotate;
                Ticks.Children.Add(lin);
            }
        }

        /// <summary>
        /// Measures the text with FormattedText at size tFontSize, using the window's font family,
        /// style, weight and stretch and the current culture. RenderTicks uses the returned width
        /// and height to centre each label on its anchor.
        /// </summary>
        private Size CalculateTextSize(string tString, double tFontSize)
        {
            Typeface TF = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
            FormattedText FT = new FormattedText(tString, CultureInfo.CurrentCulture, FlowDirection.LeftToRight, TF, tFontSize, this.Foreground);
            return new Size(FT.Width, FT.Height);
        }

        /// <summary>
        /// Steps the zoom up one decade, 1 to 10 to 100 to 1000 and back to 1, and resets any other
        /// value to 1. Only the scale is redrawn here. The next timer pass can change the factor
        /// again if the needle then lies outside the 3.12 to 31.2 degree band.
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
                default: scale_view_faktor = 1;
                    break;
            }
           
                RenderTicks();
            
        }

        /// <summary>
        /// Reverse cycle: 1000 to 100 to 10 to 1, with 1 wrapping round to 1000. Any other value
        /// resets to 1, and the timer's auto-ranging can override the choice as with the up button.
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
                default: scale_view_faktor = 1;
                    break;
            }

                RenderTicks();
           
        }
        /// <summary>
        /// Methode zum Anpassen des Hauptfenster 
        /// ausgeblendete Dialoge werden hierdurch mit ausgeblendet. 
        /// </summary>
        private void ResizeWindow()
        {
            // The height is a base of 135 plus the Height of each listed panel that is Visible;
            // Hidden and Collapsed panels add nothing. Example: with only the X1 control visible
            // at Height 100, the window becomes 235 high.
            double newHeight = 135;
            if (cvAnalogBar_A.Visibility == Visibility.Visible) newHeight = newHeight + cvAnalogBar_A.Height;
            if (cvDigitalControl_X1.Visibility == Visibility.Visible) newHeight = newHeight + cvDigitalControl_X1.Height;
            if (cvDigitalControl_Y1.Visibility == Visibility.Visible) newHeight = newHeight + cvDigitalControl_Y1.Height;
            if (cvDigitalControl_Y2.Visibility == Visibility.Visible) newHeight = newHeight + cvDigitalControl_Y2.Height;
            if (cvAnalogBar_Dallavel.Visibility == Visibility.Visible) newHeight = newHeight + cvAnalogBar_Dallavel.Height;
            Height = newHeight;


        }

        private void btnSetZero_Click(object sender, RoutedEventArgs e)
        {


        }

        /// <summary>
        /// The device command is sent first. Then the locally tracked extremes and offset flag of
        /// channel IG_Channel are reset, and lbDZ_A is made visible.
        /// </summary>
        private void btnSetZeroA_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("PRE,4,0");
            // Max and Min are set to opposite extremes rather than to the current value. Any later
            // reading between -99999 and 99999 is therefore both larger than Max and smaller than
            // Min.
            MFP2.Kanal[IG_Channel].Max = -99999;
            MFP2.Kanal[IG_Channel].Min = 99999;
            MFP2.Kanal[IG_Channel].Offset = true;
            MFP2.Kanal[IG_Channel].Offset = true;
            lbDZ_A.Visibility = Visibility.Visible;

        }

    }
}
