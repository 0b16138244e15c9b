/*
 * Partial WPF window class that turns the settings controls into values on the device object MFP2,
 * whose channel X1 is Kanal[0] and whose channel A or B is Kanal[4] or Kanal[5], chosen through
 * IG_Channel. verrechnung stores a channel's calculation type and partner channel and rebuilds its
 * name label; the selection handlers call it, and so does frmMess_closing after the measuring-mode
 * dialog closes. ReadPar copies units, tolerances, the Excel trigger mode and the export
 * checkboxes into MFP2 and into the shared fields Transfer, HeaderCheckBox and idx, and
 * rbtnExcelMod_Click calls it before it sizes its header array. The Excel timer and the F9 key
 * both send data through cvValX1_MouseDown, gated by KeyEvent and by SendData being set. The
 * remaining handlers write names and the language to the ini file, open child windows, send text
 * commands to the device and, on close, shut the child windows and end the process.
 */
using Microsoft.Win32;
using System;
using System.ComponentModel;
using System.Globalization;
using System.Net.Sockets;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;
using Microsoft.CSharp;


using System.IO.Ports;
using Newtonsoft.Json;
using System.Reflection;



using System.Windows.Controls;


/// <summary>
/// Hier werden die Einstellungen für die Geräte der PU36 verarbeitet
/// </summary>
namespace WpfApplication1
{
    public partial class PU36_KLM : Window
    {

        //-------------------------------------------------------------------------------------

        private void verrechnung(int channel, string Kanalbezeichnung, System.Windows.Controls.Label text, System.Windows.Controls.ComboBox Calc, System.Windows.Controls.ComboBox C2) 
        {
            // Nothing happens while MFP2 is null, so the label and the channel settings keep their
            // current values.
            if (MFP2 != null)
            {
                // SelectedIndex is -1 when a combo box has no selection; that value matches no
                // case in either switch below, so the type and partner stay unchanged.
                int calcIndex = Calc.SelectedIndex;
                int c2index = C2.SelectedIndex;

                // Each case stores the selected index as the partner channel and copies that
                // partner's name, which the sum and difference labels use; the index is a direct
                // position in MFP2.Kanal, so item 2 means Kanal[2].
                switch (c2index) 
                {
                    case 0:
                        MFP2.Kanal[channel].calcChannel = 0;
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[c2index].Name;
                        break;
                    case 1: 
                        MFP2.Kanal[channel].calcChannel = 1; 
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[c2index].Name; 
                        break;
                    case 2: 
                        MFP2.Kanal[channel].calcChannel = 2; 
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[c2index].Name; 
                        break;
                    case 3: 
                        MFP2.Kanal[channel].calcChannel = 3; 
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[c2index].Name; 
                        break;
                    case 4: 
                        MFP2.Kanal[channel].calcChannel = 4; 
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[c2index].Name; 
                        break;
                    case 5: 
                        MFP2.Kanal[channel].calcChannel = 5; 
                        MFP2.Kanal[channel].calcChannelString = MFP2.Kanal[c2index].Name; 
                        break;
                }


                // Picks the calculation type and builds the label from the channel names; with
                // names X1 and A and type 4 the label reads "X1 - A". Types 3 to 5 include the
                // partner name and show both info canvases, while types 0 to 2 hide them, which
                // overrides the state set by tglbtnEinzelwerte_Click.
                switch (calcIndex) 
                {
                    case 0: MFP2.Kanal[channel].CalcType = 0; text.Content = MFP2.Kanal[channel].Name; cvChAInfo.Visibility = Visibility.Hidden; cvChBInfo.Visibility = Visibility.Hidden; break;
                    case 1: MFP2.Kanal[channel].CalcType = 1; text.Content = "(-" + MFP2.Kanal[channel].Name + ")"; cvChAInfo.Visibility = Visibility.Hidden; cvChBInfo.Visibility = Visibility.Hidden; break;
                    // The coefficient is appended with current-culture formatting, so 1.5 shows as
                    // 1,5 under a German culture.
                    case 2: MFP2.Kanal[channel].CalcType = 2; ; text.Content = MFP2.Kanal[channel].Name + " * " + MFP2.Kanal[channel].Coeff; cvChAInfo.Visibility = Visibility.Hidden; cvChBInfo.Visibility = Visibility.Hidden; break;
                    case 3: MFP2.Kanal[channel].CalcType = 3; text.Content = MFP2.Kanal[channel].Name + " + " + MFP2.Kanal[channel].calcChannelString; cvChAInfo.Visibility = Visibility.Visible; cvChBInfo.Visibility = Visibility.Visible; break;
                    case 4: MFP2.Kanal[channel].CalcType = 4; text.Content = MFP2.Kanal[channel].Name + " - " + MFP2.Kanal[channel].calcChannelString; cvChAInfo.Visibility = Visibility.Visible; cvChBInfo.Visibility = Visibility.Visible; break;
                    case 5: MFP2.Kanal[channel].CalcType = 5; cvChAInfo.Visibility = Visibility.Visible; cvChBInfo.Visibility = Visibility.Visible; text.Content = "- " + MFP2.Kanal[channel].Name + " + " + MFP2.Kanal[channel].calcChannelString; ; break;
                    default: break;
                }
                
                // A probe constant wraps the label built above: state 1 gives the inner
                // measurement text and state 2 the outer, and either is added only while the TKVal
                // of Kanal[0] is nonzero. Example with label "X1", state 1 and TKVal 0.5 under an
                // English culture: "Innenmessung = (X1) + Tasterkonstante (0.5 mm)".
                if (MFP2.Kanal[channel].TKState == 1)
                {
                    if (MFP2.Kanal[0].TKVal != 0)
                    {
                        text.Content = "Innenmessung = (" + text.Content + ") + Tasterkonstante (" + Convert.ToString(MFP2.Kanal[channel].TKVal, CultureInfo.CurrentCulture) + " mm)";  
                    }

                }
                else if (MFP2.Kanal[channel].TKState == 2)
                {
                    if (MFP2.Kanal[0].TKVal != 0)
                    {
                        text.Content = "Außenmessung = (" + text.Content + ") - Tasterkonstante (" + Convert.ToString(MFP2.Kanal[channel].TKVal, CultureInfo.CurrentCulture) + " mm)"; 
                    }
                }
            }
        }

        /// <summary>
        /// Runs on every keystroke, so each edit must leave text that parses as a current-culture
        /// number; the coefficient goes to Kanal[4] or Kanal[5] by IG_Channel, and any other
        /// IG_Channel value stores nothing.
        /// </summary>
        private void tbCoeffA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                switch (IG_Channel)
                {
                    case 4:
                                MFP2.Kanal[4].Coeff = Convert.ToDouble(tbCoeffA.Text);
                                // The label is refreshed only for calculation type 2, the only
                                // type whose text shows the coefficient.
                                if (cbCalcA.SelectedIndex == 2)
                                {
                                    lbNameDevice1.Content = "Kanal A * " + MFP2.Kanal[4].Coeff; ;
                                }

                        break;
                    case 5:
                                 MFP2.Kanal[5].Coeff = Convert.ToDouble(tbCoeffA.Text);
                                 if (cbCalcA.SelectedIndex == 2)
                                 {
                                     lbNameDevice1.Content = "Kanal B * " + MFP2.Kanal[5].Coeff; ;
                                 }
                          
                        break;
                }
            }
            catch
            {
                // Any exception in the try block lands here, including an empty or half-typed
                // entry; writing "1" back raises this handler again, which then stores a
                // coefficient of 1.
                tbCoeffA.Text = "1";
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// IG_Channel values other than 4 and 5 fall back to channel 4; the A label and combo boxes
        /// are used in every case.
        /// </summary>
        private void cbChannelC2A_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (IG_Channel)
            {
                case 4: verrechnung(4,"A", lbNameDevice1, cbCalcA, cbChannelC2A); break;
                case 5: verrechnung(5, "B", lbNameDevice1, cbCalcA, cbChannelC2A); break;
                default: verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A); break;
            }
        }
        /// <summary>
        /// Copies the settings tabs into MFP2 and the export fields; rbtnExcelMod_Click depends on
        /// it running first, and selecting tab 0 of TabMainMenu runs it again.
        /// </summary>
        public void ReadPar()
        {
            // The N4 pattern is only a start value; the X1 block below replaces it with one built
            // from Res. Unit codes 1 to 6 match the labels m, mm, µm, inch, thou and µinch, and
            // when no radio button is checked the unit and labels keep their earlier values.
            string format = "{0:N4}";

            /********** Einstellungen zu X1 ************/ 
            if (rbtnMX1.IsChecked == true)          // m
            {
                MFP2.Kanal[0].Unit = 1;
                lbUnitMinX1.Content = "m";
                lbUnitMaxX1.Content = "m";  
            }
            else if (rbtnMMX1.IsChecked == true)    // mm
            {
                MFP2.Kanal[0].Unit = 2;
                lbUnitMinX1.Content = "mm";
                lbUnitMaxX1.Content = "mm";  
            }
            else if (rbtnUMX1.IsChecked == true)    // µm
            {
                MFP2.Kanal[0].Unit = 3;
                lbUnitMinX1.Content = "µm";
                lbUnitMaxX1.Content = "µm"; 
            }
            else if (rbtnINCHX1.IsChecked == true)  // Inch
            {
                MFP2.Kanal[0].Unit = 4;
                lbUnitMinX1.Content = "inch";
                lbUnitMaxX1.Content = "inch"; 
            
            }
            else if (rbtnMILX1.IsChecked == true)       // Thou
            {
                MFP2.Kanal[0].Unit = 5;
                lbUnitMinX1.Content = "thou";
                lbUnitMaxX1.Content = "thou"; 
            }
            else if (rbtnGaugeX1.IsChecked == true)     // Gau
            {
                MFP2.Kanal[0].Unit = 6;
                lbUnitMinX1.Content = "µinch";
                lbUnitMaxX1.Content = "µinch";
            }
            // Both tolerances parse with the current culture; if either fails, both fall back to
            // -999999 and 999999 and the boxes keep their unformatted text.
            try
            {
                MFP2.Kanal[0].LTolerance = Convert.ToDouble(tbLTX1.Text);
                MFP2.Kanal[0].UTolerance = Convert.ToDouble(tbUTX1.Text);
                // Builds the format from the resolution: with Res 3 the brace pieces join to
                // "{0:N3}", so an entry of 1.5 is written back as 1.500 with culture separators.
                format = string.Format("{0}0:N{1}{2}", "{", MFP2.Kanal[0].Res, "}");
                tbLTX1.Text = (string.Format(format, Convert.ToDouble(tbLTX1.Text)));
                tbUTX1.Text = (string.Format(format, Convert.ToDouble(tbUTX1.Text))); ;
            }
            catch
            {
                MFP2.Kanal[0].LTolerance = -999999;
                MFP2.Kanal[0].UTolerance = 999999;
            }

            /********** Einstellungen zu A ************/ 


            //*****************   UNITS  ********************
            if (rbtnMA.IsChecked == true)       // m
            {
                // The A settings go to whichever channel IG_Channel selects, while X1 is fixed at
                // Kanal[0].
                MFP2.Kanal[IG_Channel].Unit = 1;
                lbUnitMin1.Content = "m";
                lbUnitMax2.Content = "m";   
            }
            else  if (rbtnMMA.IsChecked == true)    // mm
            {
                MFP2.Kanal[IG_Channel].Unit = 2;
                lbUnitMin1.Content = "mm";
                lbUnitMax2.Content = "mm";   

            }
            else if (rbtnUMA.IsChecked == true) // µm
            {
                // Choosing µm also forces resolution index 2 and shows the matching DefaultRes
                // entry; the other units leave Res as it is.
                MFP2.Kanal[IG_Channel].Unit = 3;
                MFP2.Kanal[IG_Channel].Res = 2;
                lbResY3.Content = DefaultRes[MFP2.Kanal[IG_Channel].Res];
                lbUnitMin1.Content = "µm";
                lbUnitMax2.Content = "µm";                   

            }
            else if (rbtnINCHA.IsChecked == true)   // inch
            {
                MFP2.Kanal[IG_Channel].Unit = 4;
                lbUnitMin1.Content = "inch";
                lbUnitMax2.Content = "inch";   

            }
            else if (rbtnMILA.IsChecked == true)        // Thou
            {
                MFP2.Kanal[IG_Channel].Unit = 5;
                lbUnitMin1.Content = "thou";
                lbUnitMax2.Content = "thou";   

            }
            else if (rbtnGaugeA.IsChecked == true)      // Gau
            {
                MFP2.Kanal[IG_Channel].Unit = 6;
                lbUnitMin1.Content = "µinch";
                lbUnitMax2.Content = "µinch"; 
            }


            //*********** Toleranzen **************
            try
            {
                // On a parse failure both A tolerances fall back to -99999 and 99999, one digit
                // shorter than the X1 fallback.
                MFP2.Kanal[IG_Channel].LTolerance = Convert.ToDouble(tbLTA.Text);
                MFP2.Kanal[IG_Channel].UTolerance = Convert.ToDouble(tbUTA.Text);
            }
            catch
            {
                MFP2.Kanal[IG_Channel].LTolerance = -99999;
                MFP2.Kanal[IG_Channel].UTolerance = 99999;
            }
            //Excel-übertrag
            int ExcelMode;

            // Trigger modes: 0 and 3 stop the timer with F9 off, 1 stops the timer and turns F9
            // on, and 2 restarts the timer with the seconds typed in tbTimeSpan.
            ExcelMode = cbExcelTrigger.SelectedIndex;

            // Clearing DontOpen lets sending run again, since ExcelTimer_Tick stops the timer once
            // this flag is true.
            if (SendData != null)
            {
                SendData.Open.DontOpen = false;
            }
            switch (ExcelMode)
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
                        // Seconds are parsed as a 16-bit integer, so text that is not a whole
                        // number or exceeds 32767 throws; the catch shows a message and sets mode
                        // 0, and the timer stays stopped from the line above.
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

            //Verrechnung
            cbCalcX1_SelectionChanged(null, null);
            // Both calculation handlers are called with null sender and arguments to refresh the
            // labels, so neither may rely on those arguments.
            cbCalcA_SelectionChanged_1(null, null);

            //Excel Checkboxen
            idx = -1;
            // idx starts at -1 and rises by one for each checked box, ending as the last used
            // position in HeaderCheckBox; headers are packed without gaps, while Transfer keeps a
            // fixed slot per source. Example: with only Min X1 and T2 checked, HeaderCheckBox[0]
            // is "Min " plus the X1 name, HeaderCheckBox[1] is the T2 name, idx is 1, and
            // Transfer[1] and Transfer[7] are true.
            if (MFP2 != null)
            {
                {
                    if (cBX1.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = MFP2.Kanal[0].Name;
                        Transfer[0] = true;
                    }
                    else
                    {
                        Transfer[0] = false;
                    }
                    if (cBX1_Min.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = "Min " + MFP2.Kanal[0].Name;
                        Transfer[1] = true;
                    }
                    else
                    {
                        Transfer[1] = false;
                    }
                    if (cBX1_Max.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = "Max " + MFP2.Kanal[0].Name;
                        Transfer[2] = true;
                    }
                    else
                    {
                        Transfer[2] = false;
                    }

                    // The A export headers always take the name of Kanal[4], whatever IG_Channel
                    // is.
                    if (cBA.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = MFP2.Kanal[4].Name; Transfer[3] = true;
                    }
                    else { Transfer[3] = false; }
                    if (cBA_Min.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = "Min " + MFP2.Kanal[4].Name;
                        Transfer[4] = true;
                    }
                    else { Transfer[4] = false; }
                    if (cBA_Max.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = "Max " + MFP2.Kanal[4].Name;
                        Transfer[5] = true;
                    }
                    else { Transfer[5] = false; }
                    // The T1 to T3 headers use the temperature names set by tbNameT1_TextChanged
                    // and its two sibling handlers.
                    if (cBT1.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = MFP2.Temperatur[0].Name;
                        Transfer[6] = true;
                    }
                    else { Transfer[6] = false; }

                    if (cBT2.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = MFP2.Temperatur[1].Name;
                        Transfer[7] = true;
                    }
                    else { Transfer[7] = false; }
                    if (cBT3.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = MFP2.Temperatur[2].Name;
                        Transfer[8] = true;
                    }
                    else { Transfer[8] = false; }

                    if (cBDigital.IsChecked == true)
                    {
                        idx++;
                        HeaderCheckBox[idx] = "Digital";
                        Transfer[9] = true;
                    }
                    else { Transfer[9] = false; }


                }
            }
            // Slot 10 is updated only while Dallavel exists; otherwise it keeps its earlier value.
            if (Dallavel != null)
            {
                if (cBDigital_Dallavel.IsChecked == true)
                {
                    idx++;
                    HeaderCheckBox[idx] = "Dallavel";
                    Transfer[10] = true;
                }
                else { Transfer[10] = false; }
            }
        }

        private void TabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                // Only the first tab acts: it sets the device's measured-value flag and rereads
                // all settings, and the other tabs change nothing here.
                switch (TabMainMenu.SelectedIndex)
                {
                    case 0: 
                        MFP2.Messwertflag.MesswertFlag = true; 
                        ReadPar();
                        break;
                }
            }
        }

        /// <summary>
        /// The info canvases toggled here are also set by verrechnung, so the next calculation
        /// change overrides this toggle.
        /// </summary>
        private void tglbtnEinzelwerte_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnEinzelwerte.IsChecked == true)
            {
                cvChAInfo.Visibility = Visibility.Visible;
                cvChBInfo.Visibility = Visibility.Visible;
            }
            else
            {
                cvChAInfo.Visibility = Visibility.Hidden;
                cvChBInfo.Visibility = Visibility.Hidden;
            }
        }

        private void cbChannelC2X1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // X1 always works on Kanal[0] with its own label and combo boxes.
            verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1, cbChannelC2X1);
        }

        private void lbNameDevice1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // A click on the A name label makes the device object run LogPriNow.
            MFP2.LogPriNow();
        }

        /// <summary>
        /// Each click creates a new trend window that is given MFP2 by reference, and the Trend
        /// field keeps only the newest one.
        /// </summary>
        private void btnTrend_Click(object sender, RoutedEventArgs e)
        {
            Trend = new TrendX1();
            Trend.SetDevice(ref MFP2);
            Trend.Topmost = true;
            Trend.Show();
        }

        private void btnTrend_1_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// GotFocus bubbles up from the tab's controls, so the window height is set to 810 whenever
        /// any control inside the tab gains focus.
        /// </summary>
        private void TabPU36Settings_GotFocus(object sender, RoutedEventArgs e)
        {
            Height = 810;
        }

        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
        
        }

        /// <summary>
        /// Enter acts like the transmit button; focus returns to the box so the next command can be
        /// typed, and Handled stops further handling of the key.
        /// </summary>
        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnTransmit_Click(sender, new RoutedEventArgs());
                tbTransmit.Focus();
                e.Handled = true;
            }

        }

        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            // Writes "0" with the RUN and START arguments, the same call form used below for the
            // language setting.
            RunIni.Write("RUN", "0", "START");
        }

        /// <summary>
        /// A factory reset needs the fixed code in tbPCFactory and a Yes in the dialog before "RS"
        /// is sent; any other code does nothing and shows nothing.
        /// </summary>
        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {

            if (tbPCFactory.Text == "1234")
            {
                if (System.Windows.MessageBox.Show(Language.msgBReset[LanguageFlag], "Warning", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("RS");
                }
                else
                {
                    System.Windows.MessageBox.Show(Language.msgBNoChange[LanguageFlag]);
                }

            }
        }

        /// <summary>
        /// Each tick sends one value set along the same path as a click on the X1 value; once
        /// SendData reports DontOpen the timer stops, and it runs again only after ReadPar clears
        /// the flag and restarts mode 2.
        /// </summary>
        private void ExcelTimer_Tick(object sender, EventArgs e)
        {
            if (SendData != null)
            {
                cvValX1_MouseDown(sender, null);
            }
            if (SendData != null && SendData.Open.DontOpen == true)
            {
                ExcelTimer.Stop();
            }
        }

        /// <summary>
        /// Builds the header row for automatic mode: positions 0 and 1 hold number and time,
        /// followed by one entry for each true Transfer flag. Example: idx 1 gives an array of 4,
        /// and two true flags fill positions 2 and 3 with HeaderCheckBox[0] and HeaderCheckBox[1].
        /// This lines up only while the number of true flags equals idx + 1, which holds after a
        /// ReadPar call that set every flag.
        /// </summary>
        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {
            int LineEntry = 1;
            string[] ExArray;

            ReadPar();


            ExArray = new string[idx + 3];
            ExArray[0] = "Nummer";
            ExArray[1] = "Zeit";

            // Transfer is walked in slot order, so the headers keep the order X1, A, T1 to T3,
            // digital and then the Dallavel entry.
            for (int i = 0; i < Transfer.Length; i++)
            {
                if (Transfer[i] == true)
                {
                    LineEntry++;
                    ExArray[LineEntry] = HeaderCheckBox[LineEntry - 2];
                }
            }

            // Mode 1 starts at row 1, column 1; the manual mode below passes mode 2 with a cell
            // chosen by the user.
            SendData.OpenExcel(1, 1, 1, ExArray);
        }

        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {
            string[] ExArray;
            try
            {
                int row;
                int col;

                // Row and column must be whole numbers in 16-bit range; any failure, including a
                // null SendData, shows the Excel configuration message.
                row = Convert.ToInt16(tbExcAdrRow.Text);
                col = Convert.ToInt16(tbExcAdrCol.Text);
                // Manual mode passes nine empty header entries.
                ExArray = new string[] { "", "", "", "", "", "", "", "", "" };
                SendData.OpenExcel(2, row, col, ExArray);

            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBErrorExcelConfig[LanguageFlag]);
            }
        }

        private void window_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 sends a value set only in trigger mode 1, the only mode in which ReadPar sets
            // KeyEvent to true, and only while SendData exists.
            if (e.Key == System.Windows.Input.Key.F9)
            {
                if (KeyEvent != false)
                {
                    if (SendData != null)
                    {
                        cvValX1_MouseDown(sender, null);
                    }
                }
            }
        }


        private void tbAdjX1_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter in the adjust box acts like the X1 open button, and Handled keeps the key from
            // being processed further.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnOpenAdjX1_Click(sender, new RoutedEventArgs());
                e.Handled = true;
            }
        }
        private void btnClrA_Click(object sender, RoutedEventArgs e)
        {
            // Sends "DZS,4" to the device, then sets the max and min trackers to opposite extremes
            // so the next reading replaces both, and clears the offset flag and its indicator.
            MFP2.SetCommand("DZS,4");
            MFP2.Kanal[IG_Channel].Max = -99999;
            MFP2.Kanal[IG_Channel].Min = 99999;
            MFP2.Kanal[IG_Channel].Offset = false;
            lbDZ_A.Visibility = Visibility.Hidden;
        }

        private void btnDTM_Click(object sender, RoutedEventArgs e)
        {
            // Each click opens a new DTM window given MFP2 by reference; DTMConfig keeps only the
            // newest, which is the only DTM window that window_Closing closes.
            DTMConfig = new DTM();
            DTMConfig.SetDevice(ref MFP2);
            DTMConfig.Topmost = true;
            DTMConfig.Show();
        }



        /// <summary>
        /// Text that does not parse as a current-culture double shows an error message on each
        /// keystroke; an empty box makes Substring throw, the empty catch swallows that, and so
        /// clearing the box shows nothing.
        /// </summary>
        private void tbPV2X1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double value;
                if (Double.TryParse(tbPV2X1.Text, out value) == false)
                {
                    string puschValue = tbPV2X1.Text.Substring(0, tbPV2X1.Text.Length - 1);
                    System.Windows.MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {
                
            }
        }

        /// <summary>
        /// Same check as tbPV2X1_TextChanged, applied to the first value box.
        /// </summary>
        private void tbPV1X1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double value;
                if (Double.TryParse(tbPV1X1.Text, out value) == false)
                {
                    string puschValue = tbPV1X1.Text.Substring(0, tbPV1X1.Text.Length - 1);
                    System.Windows.MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {

            }

        }

        /// <summary>
        /// Each keystroke renames channel 4 in the model, in the tab header and in its label, and
        /// writes the name to the ini file with the CHA argument.
        /// </summary>
        private void NameA_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                TabPU36SettingsA.Header = NameA.Text;
                MFP2.Kanal[4].Name = NameA.Text;
                lbNameA.Content = MFP2.Kanal[4].Name;
                RunIni.Write("NAME", NameA.Text, "CHA");
            }
        }

        /// <summary>
        /// Same as the A handler, for Kanal[0] with the CHX1 argument.
        /// </summary>
        private void NameX1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                TabPU36SettingsX1.Header = NameX1.Text;
                MFP2.Kanal[0].Name = NameX1.Text;
                
                lbNameX1.Content = MFP2.Kanal[0].Name;
                RunIni.Write("NAME", NameX1.Text, "CHX1");
            }
        }

        /// <summary>
        /// Each of the three temperature handlers renames one Temperatur entry, its export checkbox
        /// and its ini entry; ReadPar uses these names as Excel headers.
        /// </summary>
        private void tbNameT1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[0].Name = tbNameT1.Text;
                cBT1.Content = MFP2.Temperatur[0].Name;
                RunIni.Write("NAME", tbNameT1.Text, "TEMPt1");
            }
        }

        private void tbNameT2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[1].Name = tbNameT2.Text;
                cBT2.Content = MFP2.Temperatur[1].Name;
                RunIni.Write("NAME", tbNameT2.Text, "TEMPt2");
            }
        }

        private void tbNameT3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[2].Name = tbNameT3.Text;
                cBT3.Content = MFP2.Temperatur[2].Name;
                RunIni.Write("NAME", tbNameT3.Text, "TEMPt3");
            }
        }

        private void btnSelect_Click(object sender, RoutedEventArgs e)    // für den Menüpunkt Parameter -Messart + Tasterkonstante
        {
            // Opens the measuring-mode dialog with the probe constant list; its Closed event runs
            // frmMess_closing, which applies the choice.
            Mess = new Messart();
            Mess.Result = false;
            Mess.Closed += frmMess_closing;
            Mess.TKL = TK_Liste;
            Mess.ViewTKlist();
            Mess.Show();

        }

        //*********************************************************
        //************* Fenster wird geschlossen*******************
        //*********************************************************
        private void frmMess_closing(object sender, EventArgs e)
        {
            // Only a confirmed dialog changes anything. Outer measurement shows the outer start
            // button and the min pointer, inner measurement shows the inner button and the max
            // pointer, and normal measurement hides both buttons, shows both pointers and sets
            // offset to 0. Any other Wert text updates only the list and the X1 label below.
            if (Mess.Result)
            {
                if (Mess.Wert == "Aussenmessung")
                {
                    btnStartOC.Visibility = Visibility.Visible;
                    btnStartIC.Visibility = Visibility.Hidden;
                    cvZeiger_Max.Visibility = Visibility.Collapsed;
                    cvZeiger_Min.Visibility = Visibility.Visible;      
                }
                else if (Mess.Wert == "Innenmessung")
                {
                    btnStartIC.Visibility = Visibility.Visible;
                    btnStartOC.Visibility = Visibility.Hidden;
                    cvZeiger_Min.Visibility = Visibility.Collapsed;        
                    cvZeiger_Max.Visibility = Visibility.Visible;
                }
                else if (Mess.Wert == "Normalmessung")
                {
                    btnStartIC.Visibility = Visibility.Hidden; //Innenmessung ausblenden
                    btnStartOC.Visibility = Visibility.Hidden; //Außenmessung ausblenden
                    cvZeiger_Min.Visibility = Visibility.Visible;
                    cvZeiger_Max.Visibility = Visibility.Visible;
                    //Offset Reset
                    offset = 0;
                }
                ManuelLvListTK(lvListTK, Mess.TKLindex);
                verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1, cbChannelC2X1);
            }
            // Detaching the handler stops this dialog object from calling back again;
            // btnSelect_Click attaches the handler to each new dialog.
            Mess.Closed -= frmMess_closing;

        }

        /// <summary>
        /// The language handlers also call this with null arguments to refresh the device data and
        /// the version text.
        /// </summary>
        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {
            Height = 790;

            Version version = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            int versionMaj = version.Major;
            int versionMin = version.Minor;
            int versionBuild = version.Build;
            int versionRev = version.Revision;

            if (MFP2 != null)
            {
                lbKennung.Content = MFP2.DeviceInformation.Kennung;
                lbSnr.Content = MFP2.DeviceInformation.Seriennummer;
                lbFiV.Content = MFP2.DeviceInformation.FWversion;


                lbVersion.Content = "RALVIDOR Connect - PU41  Version " + versionMaj + "." + versionMin + "  [Build " + versionBuild + " - Revision " + versionRev + "] ";
                // Turns the assembly version into a build time as automatic .NET versioning
                // encodes it: Build counts days and Revision counts two-second steps from the
                // fixed base date in the code. Example: Revision 1800 adds 3600 seconds, one hour.
                DateTime buildDate = new DateTime(2000, 1, 1).Add(new TimeSpan(
                    TimeSpan.TicksPerDay * version.Build +

                    TimeSpan.TicksPerSecond * 2 * version.Revision));
                string shortBuildTime = buildDate.ToShortDateString();
                string longBuildTime = buildDate.ToShortTimeString();


                System.Windows.Controls.ToolTip tt = new System.Windows.Controls.ToolTip();
                tt.Content = "created: " + shortBuildTime + " " + longBuildTime;
                lbVersion.ToolTip = tt;

            }           

        }

        /// <summary>
        /// Stores the current reading, rounded to two decimals, as offset and resets the X1 max and
        /// min trackers; if the label does not hold a number, the catch leaves both unchanged.
        /// </summary>
        private void btnStartIC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                offset = Math.Round(Convert.ToDouble(lbMeas.Content), 2);

                MFP2.Kanal[0].Max = -99999;
                MFP2.Kanal[0].Min = 99999;
            }
            catch
            {

            }
        }

        /// <summary>
        /// Same steps as the inner-measurement start button.
        /// </summary>
        private void btnStartOC_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                offset = Math.Round(Convert.ToDouble(lbMeas.Content), 2);

                MFP2.Kanal[0].Max = -99999;
                MFP2.Kanal[0].Min = 99999;
            }
            catch
            {
            }

        }

        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            // The language is stored, texts are switched, the device and version texts are
            // refreshed, and LanguageFlag, the index into every Language message array, is set
            // last.
            if (rbtnDeutsch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Deutsch", "START");               //Schreibe die eingestellte Sprache in die RUN.ini
                ChangeLanguage(0);                                          // Sprache auf Deutsch
                TabRALVIDORConnect_GotFocus(null, null);                         //Projektdaten ändern nach Auswahl                         
                LanguageFlag = 0;                                           //Flag für Messages
            }
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
            // Same steps as the German handler, with index 1.
            if (rbtnEnglisch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Englisch", "START");              //Schreibe die eingestellte Sprache in die RUN.ini
                ChangeLanguage(1);                                          // Sprache auf Englisch
                TabRALVIDORConnect_GotFocus(null, null);                         //Projektdaten ändern nach Auswahl
                LanguageFlag = 1;                                           //Flag für Messages
            }
        }

        private void window_Closing(object sender, CancelEventArgs e)
        {
            // Closes each child window that exists and is loaded, drops the device reference and
            // ends the process with exit code 0, so closing this window ends the program.
            if (TempMan != null)
            {
                if (TempMan.IsLoaded == true)
                {
                    TempMan.Close();
                }
            }
            if (Key != null)
            {
                if (Key.IsLoaded == true)
                {
                    Key.Close();
                }
            }
            if (Digit != null)
            {
                if (Digit.IsLoaded == true)
                {
                    Digit.Close();
                }
            }
            if (Adj != null)
            {
                if (Adj.IsLoaded == true)
                {
                    Adj.Close();
                }
            }
            if (DTMConfig != null)
            {
                if (DTMConfig.IsLoaded == true)
                {
                    DTMConfig.Close();
                }
            }
            if (Mess != null)
            {
                if (Mess.IsLoaded == true)
                {
                    Mess.Close();
                }
            }
            if (Lissajous != null)
            {
                if (Lissajous.IsLoaded == true)
                {
                    Lissajous.Close();
                }
            }
            if (_error != null)
            {
                if (_error.IsLoaded == true)
                {
                    _error.Close();
                }
            }

            MFP2 = null;

            System.Environment.Exit(0);
        }

        /// <summary>
        /// Lowers the device coefficient for a positive reading: the shown value FM1 and its
        /// negative span 2·|FM1|, the target span is 2·|FM1 + GW|, and the old coefficient read
        /// with "DTF,0,?" is scaled by their ratio. Example: FM1 0.5, GW 0.001 and old coefficient
        /// 1 give 1.0 / 1.002, rounded to 0.998004.
        /// </summary>
        private void btnReduceChA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnReduceChA.IsEnabled = false;
                double FM1 = Convert.ToDouble(lbValueChA.Content);
                double NM1 = FM1 * -1;
                double GW = 0;
                // Step size by cbRiseChA index: 0.001, 0.0001 or 0.00001; with no selection GW
                // stays 0 and the coefficient is sent back unchanged.
                switch (cbRiseChA.SelectedIndex)
                {
                    case 0: GW = 0.001; break;
                    case 1: GW = 0.0001; break;
                    case 2: GW = 0.00001; break;
                }
                double FM2 = FM1 + GW;
                double NM2 = FM2 * -1;
                // The device reply is parsed with the invariant culture, while the shown value
                // uses the current culture.
                double ARW = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), System.Globalization.CultureInfo.InvariantCulture);
                double AIST = Math.Abs(FM1 - NM1);       // X-Wert
                double SOLL = Math.Abs(FM2 - NM2);       //X0-Wert
                double sav = Math.Round((ARW * AIST) / SOLL, 6);
                // The result passes through the text box and back, so ChannelA.coeff matches what
                // is shown; it is then sent to the device formatted with the invariant culture.
                tbCoeffChA.Text = Convert.ToString(sav);
                ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.InvariantCulture));
                btnSaveCoeffChA.Opacity = 100;
                // The save button is enabled only after a successful update; on failure only this
                // button is re-enabled.
                btnSaveCoeffChA.IsEnabled = true;
                btnReduceChA.IsEnabled = true;
            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBCoeffError[LanguageFlag]);
                btnReduceChA.IsEnabled = true;
            }
        }

        /// <summary>
        /// Mirror of btnReduceChA_Click: subtracting the step shrinks the target span and raises
        /// the coefficient for a positive reading. Example: FM1 0.5, GW 0.001 and old coefficient 1
        /// give 1.0 / 0.998, rounded to 1.002004.
        /// </summary>
        private void btnRiseChA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnRiseChA.IsEnabled = false;
                double FM1 = Convert.ToDouble(lbValueChA.Content);
                double NM1 = FM1 * -1;
                double GW = 0;
                switch (cbRiseChA.SelectedIndex)
                {
                    case 0: GW = 0.001; break;
                    case 1: GW = 0.0001; break;
                    case 2: GW = 0.00001; break;
                }
                double FM2 = FM1 - GW;
                double NM2 = FM2 * -1;
                double ARW = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), System.Globalization.CultureInfo.InvariantCulture);
                double AIST = Math.Abs(FM1 - NM1);       // X0-Wert
                double SOLL = Math.Abs(FM2 - NM2);       // X-Wert
                double sav = Math.Round((ARW * AIST) / SOLL, 6);
                tbCoeffChA.Text = Convert.ToString(sav);
                ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.InvariantCulture));
                btnSaveCoeffChA.Opacity = 100;
                btnSaveCoeffChA.IsEnabled = true;
                btnRiseChA.IsEnabled = true;
            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBCoeffError[LanguageFlag]);
                btnRiseChA.IsEnabled = true;
            }
        }

    }
}
