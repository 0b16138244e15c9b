/*
 * Event handlers for the device window's service controls, all working through the shared device
 * object MFP2. A console box either sends typed text to the device as a raw command, or matches a
 * fixed '#' keyword and sends a preset batch of "EEPW" register writes, sometimes followed by the
 * DTM setup routine. Other handlers switch measurement polling on and off, pick the UI language,
 * log readings to Excel, send interpolation and speed settings, and open the joystick, error and
 * DTM windows. LanguageFlag indexes every Language message array used here, and Excel1, the timers
 * and the toggle states are shared fields that several handlers read.
 */
using System;
using InteractiveDataDisplay.WPF;


using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using Excel = Microsoft.Office.Interop.Excel;



using System.Threading;
using System.Diagnostics;
using System.Globalization;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für MFP.xaml
    /// </summary>
    public partial class MFP : System.Windows.Window
    {
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            // Empty input sends nothing. Keywords must match exactly, so any other text, including
            // an unknown word starting with '#', falls through and is sent to the device
            // unchanged.
            if (tbTransmit.Text != "")
            {
                if (tbTransmit.Text == "#JOY")
                {
                    // Each preset branch follows the same pattern: log a line, move the caret to
                    // the end and scroll, show the language-specific confirmation, then return so
                    // the keyword itself is never sent as a raw command.
                    tbReceive.Text += "#JOY: Window Show!\r";

                    tbReceive.SelectionStart = tbReceive.Text.Length;
                    tbReceive.ScrollToEnd();

                    // Each use of the keyword creates a new Joystick window and points frmJoystick
                    // at it, replacing any earlier reference. The window receives the same MFP2
                    // instance by ref.
                    frmJoystick = new Joystick();
                    frmJoystick.SetDevice(ref MFP2);
                    frmJoystick.Show();

                    return;
                }
                else if (tbTransmit.Text == "#PU41motion")
                {

                    // The writes go out one after another in this order. Only the keyword matching
                    // above decides which register image is written.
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
                    
                    tbReceive.Text += "PU41motion konfiguriert\r";

                    tbReceive.SelectionStart = tbReceive.Text.Length;
                    tbReceive.ScrollToEnd();
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);

                    return;
                }
                else if (tbTransmit.Text == "#Drehrichtung")
                {

                    // This preset and #SET-BMG both end by writing 0 to register 0050 after their
                    // other writes.
                    MFP2.SetReg("EEPW,02FC,0102015E"); // X1 Drehrichtung
                    MFP2.SetReg("EEPW,045C,0102015E"); // X2 Drehrichtung
                    MFP2.SetReg("EEPW,05BC,0102015E"); // Y1 Drehrichtung
                    MFP2.SetReg("EEPW,02AC,0002050A"); // 42 X2proCnt
                    MFP2.SetReg("EEPW,040C,0002050A"); // 42 Y1proCnt
                    MFP2.SetReg("EEPW,056C,0002050A"); // 42 Y2proCnt
                    MFP2.SetReg("EEPW,034C,0102015E"); // 41 X1 Drehrichtung
                    MFP2.SetReg("EEPW,04AC,0102015E"); // 41 X2 Drehrichtung
                    MFP2.SetReg("EEPW,060C,0102015E"); // 41 Y1 Drehrichtung
                    
                    MFP2.SetReg("EEPW,0050,0");

                    tbReceive.Text += "Drehrichtung auf Standard geändert\r";

                    tbReceive.SelectionStart = tbReceive.Text.Length;
                    tbReceive.ScrollToEnd();
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);

                    return;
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
                    // DTM initialisation runs only after all the register writes above have been
                    // issued. The "Dallavel" key selects the PU41 routine.
                    DTMInit("Dallavel");
                    

                    tbReceive.Text += "PU41 konfiguriert\r";

                    tbReceive.SelectionStart = tbReceive.Text.Length;
                    tbReceive.ScrollToEnd();
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);

                    return;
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
                    // The "RALVIDOR" key selects the PU42 routine, after the register image has
                    // been written.
                    DTMInit("RALVIDOR");

                    tbReceive.Text += "PU42 konfiguriert\r";

                    tbReceive.SelectionStart = tbReceive.Text.Length;
                    tbReceive.ScrollToEnd();
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);

                    return;
                }
                else if (tbTransmit.Text == "#DTM-INIT")
                {
                    // This runs the PU41 routine on its own, with no register writes before it and
                    // no log line or confirmation afterwards.
                    DTMInit("Dallavel");
                    return;
                }
                else if (tbTransmit.Text == "#SET-BMG")
                {
                    // These register values are sent exactly as written, followed by a write of 0
                    // to 0050 as in #Drehrichtung.
                    MFP2.SetReg("EEPW,0070,00000011");
                    MFP2.SetReg("EEPW,0350,447A0000");
                    MFP2.SetReg("EEPW,0354,09C407D0");
                    MFP2.SetReg("EEPW,007C,77371042");
                    MFP2.SetReg("EEPW,032C,09640DAC");
                    MFP2.SetReg("EEPW,0074,47AE147B");
                    MFP2.SetReg("EEPW,0078,3F947AE1");
                    MFP2.SetReg("EEPW,0050,0");

                    tbReceive.Text += "BMG Einstellungen konfiguriert\r";

                    tbReceive.SelectionStart = tbReceive.Text.Length;
                    tbReceive.ScrollToEnd();
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);

                    return;
                }
                


                // The command name is the text before the first comma, for example "EEPR,0020"
                // gives "EEPR". Text without a comma is used whole, since Split always returns at
                // least one element.
                string[] SplitCmd = tbTransmit.Text.Split(',');
                // The debug name and flag are set on MFP2 before the command is sent, so they are
                // already in place when the command goes out.
                MFP2.Debug.cmd = SplitCmd[0];
                MFP2.Debug.DebugFlag = true;
                MFP2.SetCommand(tbTransmit.Text);
            }
        }

        /// <summary>
        /// Any key other than the two known ones falls back to the PU41 routine. A new DTM_Modul is
        /// created for each call and bound to MFP2, then ClearDevice is called and the reference
        /// dropped once the routine returns. The wait cursor stays up for the whole call.
        /// </summary>
        private void DTMInit(string ChType)
        {
            Mouse.OverrideCursor = Cursors.Wait;
            DTM_Modul DTM = new DTM_Modul();
            DTM.SetDevice(ref MFP2);

            switch (ChType)
            {
                case "Dallavel":
                    DTM.DTM_FirstINIT_PU41();
                    break;
                case "RALVIDOR":
                    DTM.DTM_FirstINIT_PU42();
                        break;
                default:
                        DTM.DTM_FirstINIT_PU41();
                        break;
            }

            DTM.ClearDevice();
            DTM = null;
            Mouse.OverrideCursor = null; 
        }

        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();
        }

        /// <summary>
        /// The enabled state of btnTransmit serves as the mode flag. While it is enabled, the click
        /// locks manual entry, sets MesswertFlag and starts polling. Otherwise it stops the timer,
        /// clears the three text boxes, re-enables manual entry and clears MesswertFlag.
        /// </summary>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            if (btnTransmit.IsEnabled == false)
            {

                // The timer is stopped before the boxes are cleared and MesswertFlag is reset.
                dispatcherTimer.Stop();
                tbTransmit.Clear();
                tbSend.Clear();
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
                dispatcherTimer.Start();
            }

            return;
        }

        /// <summary>
        /// Pressing Enter runs the same code as the connect button and then moves focus on to
        /// tbJoyMin. Setting Handled keeps the Enter key from being processed any further.
        /// </summary>
        private void tbPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnConPC_Click(sender, new RoutedEventArgs());
                tbJoyMin.Focus();
                e.Handled = true;
            }
        }

        private void tbAdjX1_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnOpenAdjX1_Click(sender, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// A double-click reconnects by closing, then reopening after 500 ms. The sleep runs on the
        /// UI thread, so the window stops responding for that half second.
        /// </summary>
        private void lbConStateColor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MFP2.Close();

            System.Threading.Thread.Sleep(500);

            MFP2.Open();
        }

        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            // Writes the pair RUN and "0" under START in RunIni. Nothing else in the window
            // changes.
            RunIni.Write("RUN", "0", "START");
        }

        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {
            // The reset goes through only when the factory box holds this fixed code and the user
            // answers Yes. A wrong code does nothing and shows no message.
            if (tbPCFactory.Text == "1234")
            {
                if (MessageBox.Show(Language.msgBReset[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("RS");
                }
                else
                    MessageBox.Show(Language.msgBNoChange[LanguageFlag]);
            }
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 acts only while KeyEvent is true and an Excel target exists. It takes a reading
            // the same way a click on the canvas does.
            if (e.Key == System.Windows.Input.Key.F9 && KeyEvent == true)
            {
                if (Excel1 != null)
                {
                    // The mouse event argument passed here is null, so cvValX1_MouseDown must not
                    // read it. The Excel timer relies on this as well.
                    cvValX1_MouseDown(sender, null);
                }
            }
        }

        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter sends the console text, then focus goes back to the box so the next
                // command can be typed straight away.
                btnTransmit_Click(sender, new RoutedEventArgs());
                tbTransmit.Focus();
                e.Handled = true;
            }
        }

        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {
            // Also called directly, with null arguments, from the language buttons to refresh the
            // labels. Neither argument is read.
            this.Height = 620;
           

            Version Ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;
            int Major = Ver.Major;
            int Minor = Ver.Minor;
            int Build = Ver.Build;
            int Revision = Ver.Revision;

            // The device labels and the version label are filled only once MFP2 exists. Until then
            // the tab shows whatever the labels already held.
            if (this.MFP2 != null)
            {
                lbKennung.Content = MFP2.DeviceInformation.Kennung;
                lbSnr.Content = MFP2.DeviceInformation.Seriennummer;
                lbFiV.Content = MFP2.DeviceInformation.FWversion;
                
                
                lbVersion.Content = "RALVIDOR Connect - PU41motion  Version " + Major + "." + Minor + "  [Build " + Build + " - Revision " + Revision + "] ";
                
                // The build number counts days and the revision counts two-second steps. For
                // example, a revision of 1800 adds 3600 seconds, which is one hour after midnight.
                DateTime dtVersion = new DateTime(2000, 1, 1).Add(new TimeSpan(
                    TimeSpan.TicksPerDay * Ver.Build + // days since 1 January 2000
                    TimeSpan.TicksPerSecond * 2 * Ver.Revision)); // seconds since midnight

                string ShortAsmBuildDate = dtVersion.ToShortDateString();
                string ShortAsmBuildTime = dtVersion.ToShortTimeString();

                ToolTip tt = new ToolTip();

                tt.Content = "created: " + ShortAsmBuildDate + " " + ShortAsmBuildTime;
                lbVersion.ToolTip = tt;
            }
        }

        private void tbNameT1_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Skipped while MFP2 is null, so no name is stored before the device object exists.
            // Each box maps to its own slot: T1 is index 0, T2 is 1 and T3 is 2.
            if (MFP2 != null)
            {
                MFP2.Temperatur[0].Name = tbNameT1.Text;
                // The name is written to RunIni on every keystroke, so the stored value always
                // tracks the box.
                RunIni.Write("NAME", tbNameT1.Text, "TEMPt1");
            }
        }

        private void tbNameT2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[1].Name = tbNameT2.Text;
                RunIni.Write("NAME", tbNameT2.Text, "TEMPt2");
            }
        }

        private void tbNameT3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[2].Name = tbNameT3.Text;
                RunIni.Write("NAME", tbNameT3.Text, "TEMPt3");
            }
        }

        
       

      
        
        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            // ChangeLanguage and the label refresh run before LanguageFlag is updated. Anything in
            // them that indexes by LanguageFlag still sees the previous language.
            if (rbtnDeutsch.IsChecked == true)
            {
                // Flag 0 is German. This stays in step with the index used for every Language
                // message array.
                RunIni.Write("LANGUAGE", "Deutsch", "START");
                ChangeLanguage( 0);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 0;
            }
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnEnglisch.IsChecked == true)
            {
                // Flag 1 is English.
                RunIni.Write("LANGUAGE", "Englisch", "START");
                ChangeLanguage( 1);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 1;
            }
        }

        private void btnError_Click(object sender, RoutedEventArgs e)
        {
            // A new error window is created per click, as in btnError1.
            Error _error = new Error();
            _error.SetDevice(ref MFP2);
            _error.Show();
        }

        private void btnError1_Click(object sender, RoutedEventArgs e)
        {
            // Unlike btnError, this stores the new window in the _error field and keeps it above
            // other windows.
            _error = new Error();
            _error.SetDevice(ref MFP2);
            _error.Topmost = true;
            _error.Show();
        }

        private void btnSetIPCLE1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("IPCLE,0");
        }

        private void btnSetIPCLE_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("IPCLE,1");
        }

        private void btnSetIPCLE2_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("IPCLE,1");
        }

        private void tglbtnRegelungX1_Click(object sender, RoutedEventArgs e)
        {
            // The checked state maps directly to the last argument, 1 or 0. Axis index 0 is used
            // for X1.
            if(tglbtnRegelungX1.IsChecked == true)
            MFP2.SetCommand("IPISR,0,1");
            else
            MFP2.SetCommand("IPISR,0,0");
        }

        private void tglbtnRegelungX2_Click(object sender, RoutedEventArgs e)
        {
            // Same as the X1 toggle, but with axis index 1.
            if (tglbtnRegelungX2.IsChecked == true)
                MFP2.SetCommand("IPISR,1,1");
            else
                MFP2.SetCommand("IPISR,1,0");
        }

        private void btnSetIPRateX1_Click(object sender, RoutedEventArgs e)
        {
            Double IPRate = 0;
            // Parsing uses the current culture. The command is formatted with the invariant
            // culture, so a fractional rate is written with a decimal point inside the
            // comma-separated command.
            if (!Double.TryParse(cbInterpolationsrateX1.Text, out IPRate))
            {
                // Text that is not a number under the current culture stops the handler here, and
                // nothing is sent. For example, "2,5" under a German culture parses to 2.5 and is
                // sent as "IPIPR,0,2.5".
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                return;
            }
            MFP2.SetCommand(String.Format(CultureInfo.InvariantCulture, "IPIPR,0,{0}", IPRate));
        }

        private void btnSetIPRateX2_Click(object sender, RoutedEventArgs e)
        {
            Double IPRate = 0;
            // Sends the rate for axis index 1 as IPIPR,1 followed by the value.
            IPRate = Convert.ToDouble(cbInterpolationsrateX2.Text);
            MFP2.SetCommand(String.Format("IPIPR,1,{0}", IPRate));
        }

        private void btnDTM_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new topmost DTM window bound to MFP2 and stores it in
            // DTMConfig.
            DTMConfig = new DTM();
            DTMConfig.SetDevice(ref MFP2);
            DTMConfig.Topmost = true;
            DTMConfig.Show();
        }

        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {
            // Mode 1 starts at row 1, column 1 and passes these eight column headings, in this
            // order.
            string[] ExcelEntryName = new string[8];
            ExcelEntryName[0] = "Nummer"; ExcelEntryName[1] = "Zeit"; ExcelEntryName[2] = "Messsystem"; ExcelEntryName[3] = "Inkremental"; ExcelEntryName[4] = "Digital"; ExcelEntryName[5] = "T1"; ExcelEntryName[6] = "T2"; ExcelEntryName[7] = "T3";
            Excel1.OpenExcel(1, 1, 1, ExcelEntryName);
        }

        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {
            // Mode 2 starts at the row and column typed by the user and passes eight empty
            // headings.
            int ExelRow, ExcelColumn;
            string[] ExcelEntryName = new string[8];
            ExcelEntryName[0] = ""; ExcelEntryName[1] = ""; ExcelEntryName[2] = ""; ExcelEntryName[3] = ""; ExcelEntryName[4] = ""; ExcelEntryName[5] = ""; ExcelEntryName[6] = ""; ExcelEntryName[7] = "";
            try
            {
                // Convert.ToInt16 throws on text that is not a number or lies outside the Int16
                // range, for example 40000. The catch below turns any such failure into the
                // configuration message, and nothing is opened.
                ExelRow = Convert.ToInt16(tbExcAdrRow.Text);
                ExcelColumn = Convert.ToInt16(tbExcAdrCol.Text);
                Excel1.OpenExcel(2, ExelRow, ExcelColumn, ExcelEntryName);
            }
            catch
            {
                MessageBox.Show( Language.msgBErrorExcelConfig[LanguageFlag]);
            }
        }

        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void ExcelTimer_Tick(object sender, EventArgs e)
        {
            // Every tick takes one reading, just as the F9 key does.
            if (Excel1 != null)
            {
                cvValX1_MouseDown(sender, null);
            }

            // The stop check runs after the reading, so the tick that finds DontOpen set still
            // triggers one more reading before the timer stops.
            if (Excel1 != null && Excel1.Open.DontOpen == true)
            {
                ExcelTimer.Stop();
            }

        }

        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
        {
            int ExelRow = 0, ExcelColumn = 0;
            try
            {
                // Parsing follows the same rules as rbtnExcelMan. Any failure here, including a
                // bad row or column, shows the decimal-number message instead.
                ExcelColumn = Convert.ToInt16(tbExcAdrCol.Text);
                ExelRow = Convert.ToInt16(tbExcAdrRow.Text);
                Excel1.SetRow(ExelRow, ExcelColumn);
            }
            catch
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void sliderSpeed_ValueChanged(object sender, RoutedPropertyChangedEventArgs<double> e)
        {
            // Skipped while MFP2 is null. The label shows the value rounded with group separators,
            // for example 12345.6 becomes "12,346" under an English culture. The border is set to
            // an opaque white brush.
            if (MFP2 != null)
            {
                System.Windows.Media.SolidColorBrush Highlight = (System.Windows.Media.SolidColorBrush)new System.Windows.Media.BrushConverter().ConvertFrom("#ffffffff");
                lbSliderSpeed.Content = string.Format("{0:N0}", sliderSpeed.Value);
                lbSliderSpeed.BorderBrush = Highlight;
            }
        }

        private void btnSetSliderSpeed_Click(object sender, RoutedEventArgs e)
        {
            // The command is built from the label rather than the slider. The current culture's
            // group separator is stripped, so "12,346" becomes "12346" and the command is
            // "sp14,0,12346". The N0 format has no effect on a string argument, so the digits are
            // passed through as they are.
            string ValString = String.Format("sp14,0,{0:N0}", Convert.ToString(lbSliderSpeed.Content).Replace(CultureInfo.CurrentCulture.NumberFormat.NumberGroupSeparator, ""));
            MFP2.SetCommand(ValString);

        }

        private void tglbtnDallavelEn_Click(object sender, RoutedEventArgs e)
        {
            // Turning this mode on hides the X2, Y1 and Y2 digital panels, shows the analog bar,
            // and unchecks and relabels the three axis toggles.
            if (tglbtnDallavelEn.IsChecked == true)
            {
                cvDigitalControl_X2.Visibility = System.Windows.Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = System.Windows.Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = System.Windows.Visibility.Hidden;
                cvAnalogBar_Dallavel.Visibility = System.Windows.Visibility.Visible;

                tglbtnX2En.IsChecked = false;
                tglbtnY1En.IsChecked = false;
                tglbtnY2En.IsChecked = false;
                lbX2Enabled.Content = "not enabled";
                lbY1Enabled.Content = "not enabled";
                lbY2Enabled.Content = "not enabled";

                DigCrtl = true;

                // The USB connection is loaded only when it is not yet open. IsOpen is then
                // checked again, so the labels are bound only if the connection actually opened. A
                // failed load leaves them unbound.
                if (Dallavel.IsOpen() == 0)
                    Dallavel.LoadDallavelUSB();

                if (Dallavel.IsOpen() == 1)
                {
                    Dallavel.SetChannel_Dallavel(ref lbMeasA, ref lbMin1, ref lbMax1);
                }
            }
            else
            {
                // Turning the mode off hides all four panels, clears DigCrtl and closes the
                // connection. Of the three axis labels, only Y2 is reset here.
                cvDigitalControl_X2.Visibility = System.Windows.Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = System.Windows.Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = System.Windows.Visibility.Hidden;
                cvAnalogBar_Dallavel.Visibility = System.Windows.Visibility.Hidden;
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
        /// Hides the same panels as switching the mode off and clears DigCrtl. Instead of closing
        /// the connection, it sets the selected channel on MFP2 back to 0.
        /// </summary>
        private void btnChADis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_X2.Visibility = System.Windows.Visibility.Hidden;
            cvDigitalControl_Y1.Visibility = System.Windows.Visibility.Hidden;
            cvDigitalControl_Y2.Visibility = System.Windows.Visibility.Hidden;
            cvAnalogBar_Dallavel.Visibility = System.Windows.Visibility.Hidden;
            lbY2Enabled.Content = "not enabled";
            DigCrtl = false;
            MFP2.ChEn.SelCh = 0;
        }
    }
}
