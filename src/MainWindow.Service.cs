/*
 * Event handlers on the main window turn user input into text commands for the MFP2 device object
 * and keep its channel entries (Kanal) in step with the window's controls. Text in the transmit
 * box either matches a fixed keyword, which sends a preset series of SetReg strings and may run a
 * DTM_Modul initialisation, or is sent through SetCommand as a raw command with debug tracking
 * switched on. The calculation combo boxes and coefficient boxes go through verrechnung, which
 * stores the calc type and partner channel on a Kanal entry and builds the channel's label text.
 * ReadPar copies units, tolerances, the Excel trigger mode and the export column choice from the
 * controls into MFP2, ExcelTimer, KeyEvent and the HeaderCheckBox/Transfer arrays, and selecting
 * tab 0 of TabMainMenu runs it.
 */
using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media.Effects;
using System.Windows.Markup;
using System.Windows.Threading;
using System.Runtime.Remoting.Contexts;
using Microsoft.Win32;
using Newtonsoft.Json;

namespace WpfApplication1
{
    public partial class MainWindow : Window
    {
        
        /// <summary>
        /// Keywords are matched by exact, case-sensitive string comparison with no trimming. A
        /// trailing space, as in "#PU41 ", matches no keyword, so the text goes to the raw-command
        /// branch. Null or empty text does nothing.
        /// </summary>
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            if (tbTransmit.Text != null && tbTransmit.Text != "")
            {
                if (tbTransmit.Text == "#PU41motion")
                {
                    // The "#PU41motion" preset writes the same list of EEPW strings as "#PU41" and
                    // "#PU42", with its own values, in the order shown. Unlike those two presets,
                    // it does not call DTMInit, and the confirmation message follows the last
                    // write.
                    MFP2.SetReg("EEPW,0000,A1014000");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F004");
                    MFP2.SetReg("EEPW,0028,31425550");
                    MFP2.SetReg("EEPW,002C,746F6D20");
                    MFP2.SetReg("EEPW,0030,006E6F69");

                    // The four entries from 0038 to 0044 are set to zero in every one of the three
                    // presets.
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");

                    // This is the one entry in this group that differs between presets: it is
                    // 00010003 here and 00000000 in "#PU41" and "#PU42".
                    MFP2.SetReg("EEPW,0260,00010003");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");

                    System.Windows.MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#PU41")
                {
                    // The "#PU41" preset calls DTMInit("Dallavel") only after all of its SetReg
                    // calls. The message box therefore appears only once that initialisation has
                    // returned.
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

                    // DTMInit blocks the UI thread and shows the wait cursor while it runs.
                    DTMInit("Dallavel");

                    System.Windows.MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#PU42")
                {
                    // "#PU42" differs from "#PU41" in the values for 0000, 0024 and 0028. It
                    // passes "RALVIDOR" to DTMInit, which selects DTM_FirstINIT_PU42 instead of
                    // the PU41 routine.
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

                    System.Windows.MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#LMS")
                {
                    // "#LMS" and "#LMH" send the same GRID and IPIPR strings through SetReg and
                    // differ only in the last GRID,3 value: 0.005 versus 0.0002. Neither shows a
                    // confirmation message.
                    MFP2.SetReg("GRID,0,0.008");
                    // This is the same text btnSetIPRateX1_Click would produce for a rate of 2000,
                    // but here it goes through SetReg rather than SetCommand.
                    MFP2.SetReg("IPIPR,0,2000");
                    MFP2.SetReg("GRID,2,0.005");
                    MFP2.SetReg("GRID,3,0.005");
                }
                else if (tbTransmit.Text == "#LMH")
                {
                    MFP2.SetReg("GRID,0,0.008");
                    MFP2.SetReg("IPIPR,0,2000");
                    MFP2.SetReg("GRID,2,0.005");
                    MFP2.SetReg("GRID,3,0.0002");
                }
                else if (tbTransmit.Text == "#DTM-INIT")
                {
                    // "#DTM-INIT" runs only the Dallavel-type DTM initialisation, with no register
                    // writes and no message box.
                    DTMInit("Dallavel");

                }
                else
                {
                    // Any other text is treated as a raw command. The part before the first comma
                    // goes into MFP2.Debug.cmd, or the whole text if it has no comma, because
                    // Split then returns a single element. For example, "IPISR,0,1" stores
                    // "IPISR", sets DebugFlag and sends "IPISR,0,1" unchanged.
                    string[] parameters = tbTransmit.Text.Split(',');
                    MFP2.Debug.cmd = parameters[0];
                    MFP2.Debug.DebugFlag = true;
                    MFP2.SetCommand(tbTransmit.Text);
                }
            }

        }
        /// <summary>
        /// Creates a short-lived DTM_Modul, hands it MFP2 by reference, runs one first-init routine
        /// and then releases it. Any ChType other than "RALVIDOR", including "Dallavel" and unknown
        /// strings, runs DTM_FirstINIT_PU41. The work runs synchronously on the calling thread, and
        /// the wait cursor covers its whole duration.
        /// </summary>
        private void DTMInit(string ChType)
        {
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            DTM_Modul dtm = new DTM_Modul();
            // The module gets MFP2 before any routine runs. ClearDevice is called after the
            // routine, before the local reference is dropped.
            dtm.SetDevice(ref MFP2);
            switch (ChType)
            {
                case "Dallavel":
                    dtm.DTM_FirstINIT_PU41();
                    break;
                case "RALVIDOR":
                    dtm.DTM_FirstINIT_PU42();
                    break;
                default:
                    dtm.DTM_FirstINIT_PU41();
                    break;
            }
            dtm.ClearDevice();
            dtm = null;
            // Setting OverrideCursor to null hands cursor control back to the individual elements.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();
        }

        /// <summary>
        /// GotFocus is a bubbling routed event, so this also runs when any child control inside the
        /// tab receives focus. Each time it resizes the window and sets MesswertFlag again.
        /// </summary>
        private void TabPU36_GotFocus(object sender, RoutedEventArgs e)
        {
            ResizeWindow();
            MFP2.Messwertflag.MesswertFlag = true;
        }

        /// <summary>
        /// Enter in the PC text box calls the connect button's handler directly, passing the text
        /// box as sender. It then moves focus to tglbtnRegelungX1, and marking the event handled
        /// stops further processing of the key.
        /// </summary>
        private void tbPC_KeyDown(object sender, System.Windows.Input.KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnConPC_Click(sender, new RoutedEventArgs());
                tglbtnRegelungX1.Focus();
                e.Handled = true;
            }
        }

        private void btnSetIPCLE1_Click(object sender, RoutedEventArgs e)
        {
            // The second field is 0 here and 1 in btnSetIPCLE2_Click, the same index split as the
            // X1/X2 rate and IPISR handlers.
            MFP2.SetCommand("IPCLE,0");
        }

        private void btnSetIPCLE2_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("IPCLE,1");
        }

        private void btnSetIPRateX1_Click(object sender, RoutedEventArgs e)
        {
            double value = 0;

            // Parsing uses the current culture, and non-numeric or empty text shows a message and
            // sends nothing. A value of 2000 is sent as IPIPR,0,2000.
            if (!double.TryParse(cbInterpolationsrateX1.Text, out value))
            {
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                return;
            }
            // string.Format renders the parsed double with the current culture, so 2000 becomes
            // "2000" and fractional values use that culture's decimal separator.
            MFP2.SetCommand(string.Format("IPIPR,0,{0}", value));
        }

        private void btnSetIPRateX2_Click(object sender, RoutedEventArgs e)
        {
            double value = 0;

            // This is the X2 counterpart, index 1, of the rate setter above. The combo box text is
            // converted with the current culture and sent as IPIPR,1,<value>.
            value = Convert.ToDouble(cbInterpolationsrateX2.Text);
            MFP2.SetCommand(string.Format("IPIPR,1,{0}", value));
        }

        private void tglbtnRegelungX1_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing it with true treats an indeterminate
            // (null) state as off and sends IPISR,0,0.
            if (tglbtnRegelungX1.IsChecked == true)
            {
                MFP2.SetCommand("IPISR,0,1");
            }
            else
            {
                MFP2.SetCommand("IPISR,0,0");
            }
        }

        private void tglbtnRegelungX2_Click(object sender, RoutedEventArgs e)
        {
            // Same mapping as for X1, using index 1: checked sends IPISR,1,1, and unchecked or
            // null sends IPISR,1,0.
            if (tglbtnRegelungX2.IsChecked == true)
            {
                MFP2.SetCommand("IPISR,1,1");
            }
            else
            {
                MFP2.SetCommand("IPISR,1,0");
            }
        }

        /// <summary>
        /// Double-clicking the connection-state label reconnects: it closes the connection, waits
        /// 500 ms and opens it again. The sleep runs on the UI thread, so the window does not
        /// respond during that half second.
        /// </summary>
        private void lbConStateColor_MouseDoubleClick(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            MFP2.Close();
            System.Threading.Thread.Sleep(500);
            MFP2.Open();
        }

        private void cbCalcA_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // IG_Channel decides whether the A-side controls edit Kanal[4], labelled "A", or
            // Kanal[5], labelled "B". Any other value goes to Kanal[4] through verrechnung.
            switch (IG_Channel)
            {
                case 4:
                    verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A);
                    // For index 2, the label is rewritten as Name * Coeff after verrechnung. This
                    // replaces any Innenmessung/Außenmessung text that verrechnung may have
                    // wrapped around it.
                    if (cbCalcA.SelectedIndex == 2)
                    {
                        lbNameDevice1.Content = MFP2.Kanal[IG_Channel].Name + " * " + MFP2.Kanal[IG_Channel].Coeff;
                    }
                    break;
                case 5:
                    verrechnung(5, "B", lbNameDevice1, cbCalcA, cbChannelC2A);
                    if (cbCalcA.SelectedIndex == 2)
                    {
                        lbNameDevice1.Content = MFP2.Kanal[IG_Channel].Name + " * " + MFP2.Kanal[IG_Channel].Coeff;
                    }
                    break;
                default:
                    verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A);
                    if (cbCalcA.SelectedIndex == 2)
                    {
                        lbNameDevice1.Content = MFP2.Kanal[IG_Channel].Name + " * " + MFP2.Kanal[IG_Channel].Coeff;
                    }
                    break;
            }
        }

        /// <summary>
        /// Does nothing when MFP2 is null. C2's index (0 to 5) becomes the partner channel: it is
        /// stored in calcChannel, and that channel's Name goes into calcChannelString. Calc's index
        /// (0 to 5) becomes CalcType and decides the label text. An index outside 0 to 5, such as
        /// -1 when nothing is selected, leaves the earlier values as they were.
        /// </summary>
        private void verrechnung(int channel, string Kanalbezeichnung, Label text, ComboBox Calc, ComboBox C2)
        {
            if (MFP2 != null)
            {
                int cbIndexCalc, cbIndexC2;

                cbIndexCalc = Calc.SelectedIndex;
                cbIndexC2 = C2.SelectedIndex;

                // The partner is set before the calc switch so that the texts for types 3 to 5 use
                // the calcChannelString just assigned. For example, C2 index 2 gives calcChannel 2
                // and calcChannelString = Kanal[2].Name.
                switch (cbIndexC2)
                {
                    case 0:
                        MFP2.Kanal[channel].calcChannel = 0;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[cbIndexC2].Name;
                        break;
                    case 1:
                        MFP2.Kanal[channel].calcChannel = 1;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[cbIndexC2].Name;
                        break;
                    case 2:
                        MFP2.Kanal[channel].calcChannel = 2;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[cbIndexC2].Name;
                        break;
                    case 3:
                        MFP2.Kanal[channel].calcChannel = 3;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[cbIndexC2].Name;
                        break;
                    case 4:
                        MFP2.Kanal[channel].calcChannel = 4;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[cbIndexC2].Name;
                        break;
                    case 5:
                        MFP2.Kanal[channel].calcChannel = 5;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[cbIndexC2].Name;
                        break;
                }

                // With Name "A" and partner name "Y1", index 0 gives "A", 1 gives "(-A)", 2 gives
                // "A * <Coeff>", 3 gives "A + Y1", 4 gives "A - Y1" and 5 gives "- A + Y1". The
                // info canvases cvChAInfo and cvChBInfo are shown for the three types that use a
                // partner channel and hidden otherwise.
                switch (cbIndexCalc)
                {
                    case 0:
                        MFP2.Kanal[channel].CalcType = 0;
                        text.Content = MFP2.Kanal[channel].Name;
                        cvChAInfo.Visibility = Visibility.Hidden;
                        cvChBInfo.Visibility = Visibility.Hidden;
                        break;
                    case 1:
                        MFP2.Kanal[channel].CalcType = 1;
                        text.Content = "(-" + MFP2.Kanal[channel].Name + ")";
                        cvChAInfo.Visibility = Visibility.Hidden;
                        cvChBInfo.Visibility = Visibility.Hidden;
                        break;
                    case 2:
                        MFP2.Kanal[channel].CalcType = 2;
                        text.Content = MFP2.Kanal[channel].Name + " * " + MFP2.Kanal[channel].Coeff;
                        cvChAInfo.Visibility = Visibility.Hidden;
                        cvChBInfo.Visibility = Visibility.Hidden;
                        break;
                    case 3:
                        MFP2.Kanal[channel].CalcType = 3;
                        text.Content = MFP2.Kanal[channel].Name + " + " + MFP2.Kanal[channel].calcChannelString;
                        cvChAInfo.Visibility = Visibility.Visible;
                        cvChBInfo.Visibility = Visibility.Visible;
                        break;
                    case 4:
                        MFP2.Kanal[channel].CalcType = 4;
                        text.Content = MFP2.Kanal[channel].Name + " - " + MFP2.Kanal[channel].calcChannelString;
                        cvChAInfo.Visibility = Visibility.Visible;
                        cvChBInfo.Visibility = Visibility.Visible;
                        break;
                    case 5:
                        MFP2.Kanal[channel].CalcType = 5;
                        cvChAInfo.Visibility = Visibility.Visible;
                        cvChBInfo.Visibility = Visibility.Visible;
                        text.Content = "- " + MFP2.Kanal[channel].Name + " + " + MFP2.Kanal[channel].calcChannelString;
                        break;
                }
                // TKState 1 wraps the text as "Innenmessung = (text) + Tasterkonstante (v mm)",
                // and TKState 2 wraps it with Außenmessung and a minus sign. The wrap happens only
                // when Kanal[0].TKVal is non-zero. The printed value is Kanal[channel].TKVal in
                // the current culture. For example, text "A" with value 0.5 gives "Innenmessung =
                // (A) + Tasterkonstante (0.5 mm)". Any other TKState leaves the text unchanged.
                if (MFP2.Kanal[channel].TKState == 1)
                {
                    if (MFP2.Kanal[0].TKVal != 0)
                        text.Content = "Innenmessung = (" + text.Content + ") + Tasterkonstante (" + Convert.ToString(MFP2.Kanal[channel].TKVal, CultureInfo.CurrentCulture) + " mm)";
                } 
                else if (MFP2.Kanal[channel].TKState == 2)
                {
                    if (MFP2.Kanal[0].TKVal != 0)
                        text.Content = "Außenmessung = (" + text.Content + ") - Tasterkonstante (" + Convert.ToString(MFP2.Kanal[channel].TKVal, CultureInfo.CurrentCulture) + " mm)";
                }

            }
        }

        private void cbCalcY1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Y1 is tied to Kanal[2]. The rewrite for index 2 below works the same way as on the A
            // side.
            verrechnung(2, "Y1", lbNameDeviceY1, cbCalcY1, cbChannelC2Y1);
            if (cbCalcY1.SelectedIndex == 2)
            {
                lbNameDeviceY1.Content = MFP2.Kanal[2].Name + " * " + MFP2.Kanal[2].Coeff;
            }
        }

        private void tbCoeffA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                switch (IG_Channel)
                {
                    case 4:
                        MFP2.Kanal[IG_Channel].Coeff = Convert.ToDouble(tbCoeffA.Text);
                        if (cbCalcA.SelectedIndex == 2)
                        {
                            // This label uses the fixed text "Kanal A" or "Kanal B" rather than
                            // the channel's Name, so it can differ from the label built in
                            // verrechnung.
                            lbNameDevice1.Content = "Kanal A * " + MFP2.Kanal[4].Coeff;
                        }
                        break;
                    case 5:
                        MFP2.Kanal[IG_Channel].Coeff = Convert.ToDouble(tbCoeffA.Text);
                        if (cbCalcA.SelectedIndex == 2)
                        {
                            lbNameDevice1.Content = "Kanal B * " + MFP2.Kanal[5].Coeff;
                        }
                        break;
                }
            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void cbChannelC2A_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Uses the same IG_Channel dispatch as cbCalcA_SelectionChanged_1, but without the
            // extra rewrite for index 2.
            switch (IG_Channel)
            {
                case 4:
                    verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A);
                    break;
                case 5:
                    verrechnung(5, "B", lbNameDevice1, cbCalcA, cbChannelC2A);
                    break;
                default:
                    verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A);
                    break;
            }

        }

        /// <summary>
        /// If parsing fails, the box is reset to "1". Setting Text raises TextChanged again
        /// synchronously, so that nested call parses "1" and sets Kanal[2].Coeff to 1 before the
        /// message box appears.
        /// </summary>
        private void tbCoeffY1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[2].Coeff = Convert.ToDouble(tbCoeffY1.Text);
                if (cbCalcY1.SelectedIndex == 2)
                {
                    lbNameDeviceY1.Content = MFP2.Kanal[2].Name + " * " + MFP2.Kanal[2].Coeff;
                }
            }
            catch
            {
                tbCoeffY1.Text = "1";
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// Runs the same steps for X1 (Kanal[0]), the A/B channel (Kanal[IG_Channel]), Y1
        /// (Kanal[2]) and Y2 (Kanal[3]). The checked unit radio button maps to Unit codes 1 to 6:
        /// m, mm, µm, inch, thou and µinch. When no button in a group is checked, that channel's
        /// Unit stays unchanged. Tolerances are then parsed, followed by the Excel trigger mode,
        /// the calculation labels and the export columns.
        /// </summary>
        public void ReadPar()
        {
            string format = "{0:N4}";
            int SelIndex;
            
            //
            // Einheit X1
            //
            if (rbtnMX1.IsChecked == true)
            {
                (MFP2.Kanal[0]).Unit = 1;
                lbUnitMinX1.Content = "m";
                lbUnitMaxX1.Content = "m";
            }
            else if (rbtnMMX1.IsChecked == true)
            {
                (MFP2.Kanal[0]).Unit = 2;
                lbUnitMinX1.Content = "mm";
                lbUnitMaxX1.Content = "mm";
            }
            else if (rbtnUMX1.IsChecked == true)
            {

                (MFP2.Kanal[0]).Unit = 3;
                lbUnitMinX1.Content = "µm";
                lbUnitMaxX1.Content = "µm";
            }
            else if (rbtnINCHX1.IsChecked == true)
            {
                (MFP2.Kanal[0]).Unit = 4;
                lbUnitMinX1.Content = "inch";
                lbUnitMaxX1.Content = "inch";
            }
            else if (rbtnMILX1.IsChecked == true)
            {
                (MFP2.Kanal[0]).Unit = 5;
                lbUnitMinX1.Content = "thou";
                lbUnitMaxX1.Content = "thou";
            }
            else if (rbtnGaugeX1.IsChecked == true)
            {
                (MFP2.Kanal[0]).Unit = 6;
                lbUnitMinX1.Content = "µinch";
                lbUnitMaxX1.Content = "µinch";
            }
            // Res sets the number of decimals: Res 3 gives "{0:N3}", so "1.5" is rewritten as
            // "1.500". N format also adds group separators in the current culture. If either value
            // fails to parse, both limits become ±999999 and both boxes are cleared. The other
            // channels fall back to ±99999 and keep their box text.
            try
            {
                MFP2.Kanal[0].LTolerance = Convert.ToDouble(tbLTX1.Text);
                MFP2.Kanal[0].UTolerance = Convert.ToDouble(tbUTX1.Text);
                format = "{" + "0:N" + MFP2.Kanal[0].Res + "}";
                tbLTX1.Text = string.Format(format, Convert.ToDouble(tbLTX1.Text));
                tbUTX1.Text = string.Format(format, Convert.ToDouble(tbUTX1.Text));
            }
            catch
            {
                MFP2.Kanal[0].LTolerance = -999999;
                MFP2.Kanal[0].UTolerance = 999999;
                tbLTX1.Text = "";
                tbUTX1.Text = "";
            }
            //
            // Einheit Ch. 1
            //
            if (rbtnMA.IsChecked == true)
            {
                (MFP2.Kanal[IG_Channel]).Unit = 1;
                lbUnitMin1.Content = "m";
                lbUnitMax2.Content = "m";
            }
            else if (rbtnMMA.IsChecked == true)
            {
                (MFP2.Kanal[IG_Channel]).Unit = 2;
                lbUnitMin1.Content = "mm";
                lbUnitMax2.Content = "mm";
            }
            else if (rbtnUMA.IsChecked == true)
            {
                (MFP2.Kanal[IG_Channel]).Unit = 3;
                // Of the A/B channel's unit options, µm is the only one that also forces Res to 2
                // and shows DefaultRes[2] in lbResY3. The other units leave Res unchanged.
                MFP2.Kanal[IG_Channel].Res = 2;
                lbResY3.Content = DefaultRes[MFP2.Kanal[IG_Channel].Res];
                lbUnitMin1.Content = "µm";
                lbUnitMax2.Content = "µm";
            }
            else if (rbtnINCHA.IsChecked == true)
            {
                (MFP2.Kanal[IG_Channel]).Unit = 4;
                lbUnitMin1.Content = "inch";
                lbUnitMax2.Content = "inch";
            }
            else if (rbtnMILA.IsChecked == true)
            {
                (MFP2.Kanal[IG_Channel]).Unit = 5;
                lbUnitMin1.Content = "thou";
                lbUnitMax2.Content = "thou";
            }
            else if (rbtnGaugeA.IsChecked == true)
            {
                (MFP2.Kanal[IG_Channel]).Unit = 6;
                lbUnitMin1.Content = "µinch";
                lbUnitMax2.Content = "µinch";
            }
            try
            {
                MFP2.Kanal[IG_Channel].LTolerance = Convert.ToDouble(tbLTA.Text);
                MFP2.Kanal[IG_Channel].UTolerance = Convert.ToDouble(tbUTA.Text);
            }
            catch
            {
                MFP2.Kanal[IG_Channel].LTolerance = -99999;
                MFP2.Kanal[IG_Channel].UTolerance = +99999;
            }

            //
            // Einheit Y1
            //
            if (rbtnMY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 1;
                lbUnitMinY1.Content = "m";
                lbUnitMaxY1.Content = "m";
            }
            else if (rbtnMMY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 2;
                lbUnitMinY1.Content = "mm";
                lbUnitMaxY1.Content = "mm";
            }
            else if (rbtnUMY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 3;
                lbUnitMinY1.Content = "µm";
                lbUnitMaxY1.Content = "µm";
            }
            else if (rbtnINCHY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 4;
                lbUnitMinY1.Content = "inch";
                lbUnitMaxY1.Content = "inch";
            }
            else if (rbtnMILY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 5;
                lbUnitMinY1.Content = "thou";
                lbUnitMaxY1.Content = "thou";
            }
            else if (rbtnGaugeY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 6;
                lbUnitMinY1.Content = "µinch";
                lbUnitMaxY1.Content = "µinch";
            }
            try
            {
                MFP2.Kanal[2].LTolerance = Convert.ToDouble(tbLTY1.Text);
                MFP2.Kanal[2].UTolerance = Convert.ToDouble(tbUTY1.Text);
            }
            catch
            {
                MFP2.Kanal[2].LTolerance = -99999;
                MFP2.Kanal[2].UTolerance = +99999;
            }
            //
            // Einheit Y2
            //
            if (rbtnMY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 1;
                lbUnitMinY2.Content = "m";
                lbUnitMaxY2.Content = "m";
            }
            else if (rbtnMMY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 2;
                lbUnitMinY2.Content = "mm";
                lbUnitMaxY2.Content = "mm";
            }
            else if (rbtnUMY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 3;
                lbUnitMinY2.Content = "µm";
                lbUnitMaxY2.Content = "µm";
            }
            else if (rbtnINCHY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 4;
                lbUnitMinY2.Content = "inch";
                lbUnitMaxY2.Content = "inch";
            }
            else if (rbtnMILY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 5;
                lbUnitMinY2.Content = "thou";
                lbUnitMaxY2.Content = "thou";
            }
            else if (rbtnGaugeY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 6;
                lbUnitMinY2.Content = "µinch";
                lbUnitMaxY2.Content = "µinch";
            }
            try
            {
                MFP2.Kanal[3].LTolerance = Convert.ToDouble(tbLTY2.Text);
                MFP2.Kanal[3].UTolerance = Convert.ToDouble(tbUTY2.Text);
            }
            catch
            {
                MFP2.Kanal[3].LTolerance = -99999;
                MFP2.Kanal[3].UTolerance = +99999;
            }

            //
            // Excel Trigger
            //
            SelIndex = cbExcelTrigger.SelectedIndex;
            // Every ReadPar call sets DontOpen back to false when SendData exists.
            if (SendData != null)
            {
                SendData.Open.DontOpen = false;
            }
            // Indexes 0 and 3 stop the timer and clear KeyEvent. Index 1 stops the timer and sets
            // KeyEvent. Index 2 restarts the timer with the number of seconds in tbTimeSpan.
            switch (SelIndex)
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
                        // The TimeSpan arguments are days, hours, minutes, seconds and
                        // milliseconds, so "5" gives a 5-second interval. Text that is not an
                        // Int16 integer throws here. The timer then stays stopped, because Stop
                        // already ran, and the combo box falls back to index 0.
                        ExcelTimer.Interval = new TimeSpan(0, 0, 0, Convert.ToInt16(tbTimeSpan.Text), 0);
                        ExcelTimer.Start();
                    }
                    catch
                    {
                        System.Windows.MessageBox.Show(Language.msgBTimeStep[LanguageFlag]);
                        cbExcelTrigger.SelectedIndex = 0;
                    }
                    KeyEvent = false;
                    break;
                case 3:
                    ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
            }

            // The calc handlers are called directly with null arguments to rebuild the channel
            // labels after units and tolerances were read. cbCalcA_SelectionChanged_1 and
            // cbCalcY1_SelectionChanged use neither argument.
            cbCalcX1_SelectionChanged(null, null);
            cbCalcA_SelectionChanged_1(null, null);
            cbCalcY1_SelectionChanged(null, null);
            cbCalcY2_SelectionChanged(null, null);

            //
            // Excel
            //
            idx = -1;
            // HeaderCheckBox is filled without gaps, in this fixed order, starting from idx -1.
            // Transfer keeps one fixed slot per column. For example, with only cBX1 and cBY1_Max
            // checked, HeaderCheckBox[0] holds Kanal[0].Name, HeaderCheckBox[1] holds "Max " plus
            // Kanal[2].Name, Transfer[0] and Transfer[5] are true, and idx ends at 1. Entries
            // beyond idx keep whatever an earlier call wrote.
            if (MFP2 != null)
            {
                if (cBX1.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Kanal[0].Name;
                    Transfer[0] = true;
                }
                else Transfer[0] = false;

                if (cBX1_Min.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Min " + MFP2.Kanal[0].Name;
                    Transfer[1] = true;
                }
                else Transfer[1] = false;

                if (cBX1_Max.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Max " + MFP2.Kanal[0].Name;
                    Transfer[2] = true;
                }
                else Transfer[2] = false;

                if (cBY1.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Kanal[2].Name;
                    Transfer[3] = true;
                }
                else Transfer[3] = false;

                if (cBY1_Min.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Min " + MFP2.Kanal[2].Name;
                    Transfer[4] = true;
                }
                else Transfer[4] = false;

                if (cBY1_Max.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Max " + MFP2.Kanal[2].Name;
                    Transfer[5] = true;
                }
                else Transfer[5] = false;

                if (cBY2.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Kanal[3].Name;
                    Transfer[6] = true;
                }
                else Transfer[6] = false;

                if (cBY2_Min.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Min " + MFP2.Kanal[3].Name;
                    Transfer[7] = true;
                }
                else Transfer[7] = false;

                if (cBY2_Max.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Max " + MFP2.Kanal[3].Name;
                    Transfer[8] = true;
                }
                else Transfer[8] = false;

                if (cBA.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Kanal[4].Name;
                    Transfer[9] = true;
                }
                else Transfer[9] = false;

                if (cBA_Min.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Min " + MFP2.Kanal[4].Name;
                    Transfer[10] = true;
                }
                else Transfer[10] = false;

                if (cBA_Max.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Max " + MFP2.Kanal[4].Name;
                    Transfer[11] = true;
                }
                else Transfer[11] = false;


                // The temperature columns take their headers from MFP2.Temperatur[0] to [2] and
                // use slots 12 to 14. The digital column that follows has the fixed header
                // "Digital" and slot 15.
                if (cBT1.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Temperatur[0].Name;
                    Transfer[12] = true;
                }
                else Transfer[12] = false;

                if (cBT2.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Temperatur[1].Name;
                    Transfer[13] = true;
                }
                else Transfer[13] = false;

                if (cBT3.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = MFP2.Temperatur[2].Name;
                    Transfer[14] = true;
                }
                else Transfer[14] = false;

                if (cBDigital.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Digital";
                    Transfer[15] = true;
                }
                else Transfer[15] = false;
            }
            // Slot 16 is only rewritten while Dallavel exists. Otherwise Transfer[16] keeps whatever
            // value it had from an earlier call.
            if (Dallavel != null)
            {
                // This block sits outside the MFP2 check, so the "Dallavel" header lands right
                // after the columns counted above, or at index 0 when MFP2 is null.
                if (cBDigital_Dallavel.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Dallavel";
                    Transfer[16] = true;
                }
                else Transfer[16] = false;
            }
        }

        /// <summary>
        /// Selector.SelectionChanged bubbles, so a selection change in a combo box inside the tab
        /// control also reaches this handler. The handler checks TabMainMenu.SelectedIndex rather
        /// than e, so any such event while tab 0 is selected sets MesswertFlag and runs ReadPar
        /// again.
        /// </summary>
        private void TabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                switch (TabMainMenu.SelectedIndex)
                {
                    case 0:
                        MFP2.Messwertflag.MesswertFlag = true;
                        ReadPar();
                        break;
                }
            }

        }
    }
}
