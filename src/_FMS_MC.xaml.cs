/*
 * Window event handlers that send text commands to the device through RALVIDOR_Motion.SetCommand,
 * store settings through RunIni.Write and drive the Excel export and the digital control panels.
 * LanguageFlag selects the entry in each Language message array, so every message box here follows
 * the current language. Several handlers check RALVIDOR_Motion for null first, because WPF can
 * raise TextChanged and ValueChanged before that object is assigned. The connect tab handler is
 * also called directly with null arguments to refresh its labels after a language change.
 */
using System;
using System.IO.Ports;
using System.Windows.Input;

using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Animation;


using System.Security.Cryptography;

using System.Threading;
using Microsoft.Win32;

namespace WpfApplication1
{
    public partial class RALVIDOR_MC : Window
    {
        /// <summary>
        /// btnTransmit.IsEnabled holds the mode. Disabled means the timed mode is running, so a
        /// click stops dispatcherTimer, clears the three text boxes, unlocks manual sending and
        /// clears MesswertFlag. Enabled means manual mode, so a click locks manual sending, sets
        /// the flag and then starts the timer.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            if (btnTransmit.IsEnabled == false)
            {
                dispatcherTimer.Stop();
                tbTransmit.Clear();
                tbSend.Clear();
                
                tbReceive.Clear();
                tbReceive.ScrollToHome();
                tbReceive.IsEnabled = true;
                btnTransmit.IsEnabled = true;
                tbTransmit.IsEnabled = true;
                btnClearReceive.IsEnabled = true;    

                this.RALVIDOR_Motion.Messwertflag.MesswertFlag = false;

            }
            else
            {
                btnTransmit.IsEnabled = false;
                tbTransmit.IsEnabled = false;
                btnClearReceive.IsEnabled = false;

                this.RALVIDOR_Motion.Messwertflag.MesswertFlag = true;
                dispatcherTimer.Start();
            }
        }

        /// <summary>
        /// Return acts as the connect button, then moves focus on to tbJoyMin. Handled = true stops
        /// the key from reaching further routed handlers.
        /// </summary>
        private void tbPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.btnConPC_Click(sender, new RoutedEventArgs());
                this.tbJoyMin.Focus();
                e.Handled = true;
            }
        }

        private void tbAdjX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.btnOpenAdjX1_Click(sender, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Reconnects the device on a double-click, with a fixed 500 ms pause on the calling thread
        /// between Close and Open.
        /// </summary>
        private void lbConStateColor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            RALVIDOR_Motion.Close();
            Thread.Sleep(500);
            RALVIDOR_Motion.Open();
        }

        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            // Only stores "0" under RUN and START. Nothing in the window changes.
            RunIni.Write("RUN", "0", "START");
        }

        /// <summary>
        /// The reset command "RS" is sent only when the text matches exactly and the user answers
        /// Yes. A No shows msgBNoChange. Any other text does nothing and shows no message.
        /// </summary>
        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {
            if (tbPCFactory.Text == "1234")
            {
                if (MessageBox.Show(Language.msgBReset[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes) RALVIDOR_Motion.SetCommand("RS");
                else MessageBox.Show(Language.msgBNoChange[LanguageFlag]);
            }
           
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 repeats what clicking the X1 value canvas does, passing null for the mouse
            // arguments. It does nothing unless KeyEvent is set and Excel1 exists.
            if (e.Key == System.Windows.Input.Key.F9 && this.KeyEvent && Excel1 != null) this.cvValX1_MouseDown(sender, null);
        }

        /// <summary>
        /// Return sends the line and keeps focus in the box, ready for the next command.
        /// </summary>
        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                this.btnTransmit_Click(sender, new RoutedEventArgs());
                this.tbTransmit.Focus();
                e.Handled = true;
            }
        }


        /// <summary>
        /// Sets the window height to 620 and builds the version label from the executing assembly's
        /// version. The language handlers call it with null arguments to refresh these labels.
        /// </summary>
        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {

            this.Height = (double)620;
              int VersionKennung;
              int RevisionKennung;
              int BuildKennung;
              int TimeStampRevision;

              VersionKennung = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Major;
              RevisionKennung = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Minor;
              BuildKennung = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Build;
              TimeStampRevision = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.Revision;

              // Only the version label and its tooltip depend on RALVIDOR_Motion here. Without it, the
              // height change is still applied.
              if (RALVIDOR_Motion != null)
              {
                  
                  lbKennung.Content = RALVIDOR_Motion.DeviceInformation.Kennung;
                  lbSnr.Content = RALVIDOR_Motion.DeviceInformation.Seriennummer;
                  lbFiV.Content = RALVIDOR_Motion.DeviceInformation.FWversion;
                  // For version 1.2 with Build 5 and Revision 1800, the label ends in "Version 1.2
                  // [Build 5 - Revision 1800] ".
                  lbVersion.Content = "FMS Connect - PU41motion  Version " + VersionKennung.ToString() + "." + RevisionKennung.ToString() + "  [Build " + BuildKennung.ToString() + " - Revision " + TimeStampRevision.ToString() + "] ";
                  #region ToolTip für Labelversion erzeugen
                  // Treats Build as whole days and Revision as two-second steps after the base
                  // day. Build 5 and Revision 1800 give 5 days plus 3600 seconds, one hour. Date
                  // and time are formatted in the current culture's short patterns.
                  DateTime DateTime1 = new DateTime(2000, 01, 01).Add(new TimeSpan(BuildKennung * TimeSpan.TicksPerDay +
                                                                        2 * TimeStampRevision * TimeSpan.TicksPerSecond));
                  string parsedDate = DateTime1.ToShortDateString();
                  string parsedTime = DateTime1.ToShortTimeString();
                  ToolTip Tip = new ToolTip();
                  Tip.Content =  "created: " + parsedDate + " " + parsedTime;
                  lbVersion.ToolTip = Tip;
                  #endregion

              }
        }

       

        private void tbNameT1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skips TextChanged events raised while RALVIDOR_Motion is still null. Index 0 is T1, and
            // the name is saved on every keystroke.
            if (RALVIDOR_Motion != null)
            {
                RALVIDOR_Motion.Temperatur[0].Name = this.tbNameT1.Text;
                RunIni.Write("NAME", this.tbNameT1.Text, "TEMPt1");
            }
        }

        /// <summary>
        /// Works like the T1 handler, with index 1 and key TEMPt2. The T3 handler uses index 2 and
        /// TEMPt3.
        /// </summary>
        private void tbNameT2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (RALVIDOR_Motion != null)
            {
                RALVIDOR_Motion.Temperatur[1].Name = this.tbNameT2.Text;
                RunIni.Write("NAME", this.tbNameT2.Text, "TEMPt2");
            }
        }

        private void tbNameT3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (RALVIDOR_Motion != null)
            {
                RALVIDOR_Motion.Temperatur[2].Name = this.tbNameT3.Text;
                RunIni.Write("NAME", this.tbNameT3.Text, "TEMPt3");
            }
        }

        /// <summary>
        /// Saves the choice, switches texts with ChangeLanguage(0) and refreshes the connect tab.
        /// LanguageFlag is set last, so it still holds the old value while those two calls run.
        /// </summary>
        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is bool?, so only a checked state passes. Null and false skip everything.
            if (this.rbtnDeutsch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Deutsch", "START");
                ChangeLanguage(0);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 0;
            }

               
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
            if (this.rbtnEnglisch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Englisch", "START");
                ChangeLanguage(1);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 1;
            }
        }

        private void btnError_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnError1_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Sends IPCLE with argument 0.
        /// </summary>
        private void btnSetIPCLE1_Click(object sender, RoutedEventArgs e)
        {
            this.RALVIDOR_Motion.SetCommand("IPCLE,0");
        }

        /// <summary>
        /// Sends IPCLE with argument 1. btnSetIPCLE2 sends the same string.
        /// </summary>
        private void btnSetIPCLE_Click(object sender, RoutedEventArgs e)
        {
            this.RALVIDOR_Motion.SetCommand("IPCLE,1");
        }

        private void btnSetIPCLE2_Click(object sender, RoutedEventArgs e)
        {
            this.RALVIDOR_Motion.SetCommand("IPCLE,1");
        }

        /// <summary>
        /// The first field selects the axis, 0 for X1 and 1 for X2. The last field is 1 when
        /// checked and 0 for unchecked or null.
        /// </summary>
        private void tglbtnRegelungX1_Click(object sender, RoutedEventArgs e)
        {
            if (this.tglbtnRegelungX1.IsChecked == true)
            {
                this.RALVIDOR_Motion.SetCommand("IPISR,0,1");
            }
            else
            {
                this.RALVIDOR_Motion.SetCommand("IPISR,0,0");
            }
        }

        private void tglbtnRegelungX2_Click(object sender, RoutedEventArgs e)
        {
            if (this.tglbtnRegelungX2.IsChecked == true)
            {
                this.RALVIDOR_Motion.SetCommand("IPISR,1,1");
            }
            else
            {
                this.RALVIDOR_Motion.SetCommand("IPISR,1,0");
            }
        }

        private void btnSetIPRateX1_Click(object sender, RoutedEventArgs e)
        {
            double rate = 0;
            rate = Convert.ToDouble(cbInterpolationsrateX1.Text);
            this.RALVIDOR_Motion.SetCommand(string.Format("IPIPR,0,{0}", rate));
        }

        private void btnSetIPRateX2_Click(object sender, RoutedEventArgs e)
        {
            double rate = 0;
            rate = Convert.ToDouble(this.cbInterpolationsrateX2.Text);
            this.RALVIDOR_Motion.SetCommand(string.Format("IPIPR,1,{0}", rate));
        }

        private void btnDTM_Click(object sender, RoutedEventArgs e)
        {

        }

        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {
            // Mode 1 starts at row 1, column 1, with these eight column headers.
            string[] excelspalte = {"Nummer","Zeit","Messsystem","Inkremental","Digital",
                                                                            "T1","T2","T3"};
            this.Excel1.OpenExcel(1, 1, 1, excelspalte);
        }

        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ToInt16 accepts only whole numbers from -32768 to 32767. Anything else, or a
                // failure inside OpenExcel, lands in the catch and shows msgBErrorExcelConfig.
                // Mode 2 uses eight empty headers.
                int row = (int)Convert.ToInt16(tbExcAdrRow.Text);
                int col = (int)Convert.ToInt16(tbExcAdrCol.Text);
                string[] excelspalte = { "","","","","","","",""};
                Excel1.OpenExcel(2, row, col, excelspalte);
            }
            catch
            {
                MessageBox.Show(this.Language.msgBErrorExcelConfig[LanguageFlag]);
            }


        }

        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Each tick takes one reading the same way F9 does. The timer stops itself once
        /// Excel1.Open.DontOpen becomes true.
        /// </summary>
        private void ExcelTimer_Tick(object sender, EventArgs e)
            {
                if (Excel1 != null)
                {
                    cvValX1_MouseDown(sender, null);
                }
                if (Excel1.Open.DontOpen == true) ExcelTimer.Stop();
            }

        /// <summary>
        /// The column is parsed before the row. Any parse error or exception from SetRow shows
        /// msgBNoDezimal and leaves the position unchanged.
        /// </summary>
        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
        {
            int row = 0;
            int col = 0;
            try
            {
                col = (int)Convert.ToInt16(tbExcAdrCol.Text);
                row = (int)Convert.ToInt16(tbExcAdrRow.Text);
                Excel1.SetRow(row, col);
            }
            catch
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
         
        }

        /// <summary>
        /// N0 rounds to whole numbers and adds the culture's group separator, so 1234.6 shows as
        /// "1,235" under en-US. The border is set to white.
        /// </summary>
        private void sliderSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            if (RALVIDOR_Motion != null)
            {

                var color = (Brush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                lbSliderSpeed.Content = string.Format("{0:N0}", sliderSpeed.Value);
                lbSliderSpeed.BorderBrush = color;
            }
        }

        /// <summary>
        /// With "1,235" in the label, removing the separator gives the command "sp14,0,1235".
        /// </summary>
        private void btnSetSliderSpeed_Click(object sender, RoutedEventArgs e)
        {
            // Content already holds the N0 text. A format on a string is ignored, so the command
            // carries the label text without its group separators.
            string cmd = string.Format("sp14,0,{0:N0}", Convert.ToString(this.lbSliderSpeed.Content).Replace(System.Globalization.CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
            this.RALVIDOR_Motion.SetCommand(cmd);
        }

        private void TabRALVIDORCali_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Checked: hides the X2, Y1 and Y2 control canvases, unchecks their toggles and shows the
        /// Dallavel analog bar. The device is loaded only when IsOpen() returns 0. The second check
        /// runs after that load, so a load that succeeds in the same click goes straight on to
        /// channel setup.
        /// </summary>
        private void tglbtnDallavelEn_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnDallavelEn.IsChecked == true)
            {
                cvDigitalControl_X2.Visibility = Visibility.Collapsed;
                cvDigitalControl_Y1.Visibility = Visibility.Collapsed;
                cvDigitalControl_Y2.Visibility = Visibility.Collapsed;
                cvAnalogBar_Dallavel.Visibility = Visibility.Visible;
                tglbtnX2En.IsChecked = false;
                tglbtnY1En.IsChecked = false;
                tglbtnY2En.IsChecked = false;
                lbX2Enabled.Content = "not enabled";
                lbY1Enabled.Content = "not enabled";
                lbY2Enabled.Content = "not enabled";
                DigCrtl = true;
                if (Dallavel.IsOpen() == 0) Dallavel.LoadDallavelUSB();
                // The three labels are passed by ref, so SetChannel_Dallavel receives the fields
                // themselves.
                if (Dallavel.IsOpen() == 1) Dallavel.SetChannel_Dallavel(ref lbMeasA, ref lbMin1, ref lbMax1);
            }
            else
            {
                // Unchecked: hides all four canvases, including the analog bar, and closes
                // Dallavel. Only the Y2 label is reset here.
                cvDigitalControl_X2.Visibility = Visibility.Collapsed;
                cvDigitalControl_Y1.Visibility = Visibility.Collapsed;
                cvDigitalControl_Y2.Visibility = Visibility.Collapsed;
                cvAnalogBar_Dallavel.Visibility = Visibility.Collapsed;                
                lbY2Enabled.Content = "not enabled";
                DigCrtl = false;
                Dallavel.Close();
            }
        }

        private void btnSetZeroA_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnClrA_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Hides the same canvases as the unchecked toggle branch, but leaves Dallavel open and the
        /// toggle states as they are. It also resets ChEn.SelCh to 0.
        /// </summary>
        private void btnChADis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_X2.Visibility = Visibility.Collapsed;
            cvDigitalControl_Y1.Visibility = Visibility.Collapsed;
            cvDigitalControl_Y2.Visibility = Visibility.Collapsed;
            cvAnalogBar_Dallavel.Visibility = Visibility.Collapsed;
            lbY2Enabled.Content = "not enabled";
            DigCrtl = false;
            RALVIDOR_Motion.ChEn.SelCh = 0;

        }



       
    }//Class
    

}//namespace
