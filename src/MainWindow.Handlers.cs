/*
 * Event handlers of the main window. They pass button, key, text and selection events on to the
 * device object MFP2, the RunIni settings store, the SendData export object and child windows, and
 * they show or hide panels. LanguageFlag selects the entry used from every Language message array.
 * Probe values in TK_Liste are edited through a small state machine held in ProbeValueStat and
 * ProbeValueSelIndex. Channel A calibration follows a set order: a confirmed master password
 * starts the CalibrateChA timer, which copies live readings into labels; the Reduce and Rise
 * buttons compute a new coefficient from those labels and send it with DTF; the save button then
 * sends DTS.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using Microsoft.Win32;
using System.IO;
using Newtonsoft.Json;
using System.Windows.Media.Animation;
using System.Globalization;

/// <summary>
/// Hauptprogramm RALVIDOR-Connect
/// Der Source-Code befindet sich teilweise in anderen Dateien, welche in die diese "partial class" hinzugefügt werden. So wird der Code übersichtlicher.
/// 
/// Datum: 11.02.2022
/// 
/// </summary>

namespace WpfApplication1
{
    public partial class MainWindow : Window
    {
        private async void tglbtnEinzelwerte_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so comparing with true treats unchecked and indeterminate
            // alike, and both hide the two info canvases.
            if (tglbtnEinzelwerte.IsChecked == true)
            {
                cvChAInfo.Visibility = Visibility.Visible; ;
                cvChBInfo.Visibility = Visibility.Visible; ;
            }
            else
            {
                cvChAInfo.Visibility = Visibility.Hidden;
                cvChBInfo.Visibility = Visibility.Hidden;
            }

        }

        private async void cbChannelC2X1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Passes channel index 0 and the tag "X1" to verrechnung, together with the X1 name
            // label, the calc box and this channel box. The Y1 and Y2 handlers below pass indices
            // 2 and 3. frmMess_closing repeats this X1 call.
            verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1, cbChannelC2X1);
        }

        private async void cbChannelC2Y1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(2, "Y1", lbNameDeviceY1, cbCalcY1, cbChannelC2Y1);
        }

        private async void cbChannelC2Y2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(3, "Y2", lbNameDeviceY2, cbCalcY2, cbChannelC2Y2);
        }

        private void lbNameDevice1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MFP2.LogPriNow();
        }

        private void btnTrend_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new TrendX1 and replaces the Trend field. MFP2 is passed by
            // reference before the window is shown on top.
            Trend = new TrendX1();
            Trend.SetDevice(ref MFP2);
            Trend.Topmost = true;
            Trend.Show();
        }

        private void btnTrend_1_Click(object sender, RoutedEventArgs e)
        {

        }


        private void TabPU36Settings_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus is a bubbling routed event, so this runs whenever focus moves to any
            // control inside the tab. The window height is then set to 810, while the connect tab
            // sets 790.
            Height = 810;
        }

        private void cbExcelTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        /// <summary>
        /// Übermittlung der Befehle an die Nachkommaeinheit per Enter-Taste.
        /// </summary>
        private void tbTransmit_KeyDown(object sender, KeyEventArgs e)
        {
            // Return calls the transmit button's handler directly and puts focus back in the box
            // for the next command. Marking the key handled stops it from being processed further.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnTransmit_Click(sender, new RoutedEventArgs());
                tbTransmit.Focus();
                e.Handled = true;
            }
        }

        private void btnShowStartMenu_Click(object sender, RoutedEventArgs e)
        {
            // Writes "0" to the key RUN in section START of the RunIni settings. The handler does
            // nothing else.
            RunIni.Write("RUN", "0", "START");
        }

        private void btnConFactory_Click(object sender, RoutedEventArgs e)
        {
            // The reset goes ahead only when the text box holds the expected code and the user
            // answers Yes. The command "RS" then goes to MFP2. A wrong code does nothing and shows
            // no message.
            if (tbPCFactory.Text == "1234")
            {
                if (MessageBox.Show(Language.msgBReset[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("RS");
                }
                else
                {
                    MessageBox.Show(Language.msgBNoChange[LanguageFlag]);
                }
            }
        }

        /////Excel
        private void ExcelTimer_Tick(object sender, EventArgs e)
        {
            // Runs the same handler as a click on the X1 value, and as F9 in window_KeyDown, with
            // null event arguments.
            if (SendData != null)
            {
                cvValX1_MouseDown(sender, null);
            }


            // This check comes after the call, so the tick that first sees DontOpen set still runs
            // the handler once before the timer stops.
            if (SendData != null && SendData.Open.DontOpen == true)
            {
                ExcelTimer.Stop();
            }
        }


        private void rbtnExcelMod_Click(object sender, RoutedEventArgs e)
        {

            ReadPar();
            //ArrayVariable für bis zu 10 Messungen inkl. identifier wird erstellt
            string[] _Zeilenkopf = new string[idx + 3];

            // Slots 0 and 1 hold fixed titles. j starts at 1, so the first selected entry lands in
            // slot 2. The k-th true entry of Transfer takes HeaderCheckBox[k-1], not
            // HeaderCheckBox[i]. For example, Transfer {false, true, true} puts HeaderCheckBox[0]
            // in slot 2 and HeaderCheckBox[1] in slot 3. The array has idx + 3 slots, so at most
            // idx + 1 entries of Transfer may be true.
            int j = 1;
            _Zeilenkopf[0] = "Nummer";
            _Zeilenkopf[1] = "Zeit";

            for (int i = 0; i < Transfer.Length; i++)//alle daten werden in einen string array geschrieben (SendData.Text2)
            {
                if (Transfer[i])
                {
                    j = j + 1;
                    _Zeilenkopf[j] = HeaderCheckBox[j - 2];

                }
            }

            // Automatic mode passes 1 as the first argument, row 1 and column 1, plus the built
            // header. Manual mode below passes 2 and the user's address.
            SendData.OpenExcel(1, 1, 1, _Zeilenkopf);

        }

        private void rbtnExcelMan_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // Convert.ToInt16 throws on text that is not an integer or lies outside the short
                // range, such as 40000. The catch turns both cases into the Excel configuration
                // message. In manual mode the header is nine empty strings.
                int Zeile = Convert.ToInt16(tbExcAdrRow.Text);
                int Spalte = Convert.ToInt16(tbExcAdrCol.Text);


                string[] _Zeilenkopf = new string[] { "", "", "", "", "", "", "", "", "" };

                SendData.OpenExcel(2, Zeile, Spalte, _Zeilenkopf);
            }

            catch
            {
                MessageBox.Show(Language.msgBErrorExcelConfig[LanguageFlag]);
            }
        }

        ///excel ende



        private void window_KeyDown(object sender, KeyEventArgs e)
        {
            // F9 triggers the export only while KeyEvent is true and a SendData object exists.
            if (e.Key == System.Windows.Input.Key.F9 && KeyEvent && (SendData != null))
            {
                cvValX1_MouseDown(sender, null);
            }
        }

        private void tbAdjX1_KeyDown(object sender, KeyEventArgs e)
        {
            // Return runs the X1 adjustment button's handler and marks the key handled; unlike the
            // transmit box, focus is not restored here.
            if (e.Key == System.Windows.Input.Key.Return)
            {
                btnOpenAdjX1_Click(sender, new RoutedEventArgs());
                e.Handled = true;
            }
        }

        /// <summary>
        /// Benutzerrücksetzung des Offsets und der Min-Max-Werte des TK-Eingangs.
        /// </summary>
        private async void btnClrA_Click(object sender, RoutedEventArgs e)
        {
            // Sends "DZS,4", then sets the cached extremes of channel IG_Channel to sentinels: Max
            // -99999 and Min 99999. Any later reading between those bounds replaces both. The
            // Offset flag is also cleared and lbDZ_A is hidden.
            MFP2.SetCommand("DZS,4");
            MFP2.Kanal[IG_Channel].Max = -99999.0;
            MFP2.Kanal[IG_Channel].Min = 99999.0;
            MFP2.Kanal[IG_Channel].Offset = false;
            lbDZ_A.Visibility = Visibility.Hidden;
        }


        private async void btnDTM_Click(object sender, RoutedEventArgs e)
        {
            // Like the trend button: a new DTM window replaces DTMConfig, gets MFP2 by reference
            // and is shown on top.
            DTMConfig = new DTM();
            DTMConfig.SetDevice(ref MFP2);
            DTMConfig.Topmost = true;
            DTMConfig.Show();
        }

        private async void tbPV2X1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double probeValue2X1;
                // Each text change is parsed with the current culture. Empty text makes Substring
                // get length -1 and throw; the empty catch swallows that, so no message appears.
                // Other text that does not parse, such as "1.2x", shows the error message and
                // stays in the box.
                if (!Double.TryParse(tbPV2X1.Text, out probeValue2X1))
                {
                    string result = tbPV2X1.Text.Substring(0, tbPV2X1.Text.Length - 1);

                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {

            }
        }

        private async void tbPV1X1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double probeValue1X1;
                // Same check as tbPV2X1_TextChanged, applied to the first probe value box.
                if (!Double.TryParse(tbPV1X1.Text, out probeValue1X1))
                {
                    string result = tbPV1X1.Text.Substring(0, tbPV1X1.Text.Length - 1);

                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {

            }
        }

        private async void NameA_TextChanged(object sender, TextChangedEventArgs e)
        {
            // Text changes raised before MFP2 is assigned are ignored, so neither the device
            // object nor the settings file is touched then.
            if (MFP2 != null)
            {
                TabPU36SettingsA.Header = NameA.Text;
                // Channel index 4 is channel A. On every keystroke the new name updates the tab
                // header, MFP2's channel and the label, and it is written to key CHA in section
                // NAME.
                MFP2.Kanal[4].Name = NameA.Text;
                lbNameA.Content = MFP2.Kanal[4].Name;
                RunIni.Write("NAME", NameA.Text, "CHA");
            }
        }

        private async void NameY2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                TabPU36SettingsY2.Header = NameY2.Text;
                // Y2 maps to channel index 3 and settings key CHY2.
                MFP2.Kanal[3].Name = NameY2.Text;
                lbNameY2.Content = MFP2.Kanal[3].Name;
                RunIni.Write("NAME", NameY2.Text, "CHY2");
            }
        }

        private async void NameY1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                TabPU36SettingsY1.Header = NameY1.Text;
                // Y1 maps to channel index 2 and settings key CHY1.
                MFP2.Kanal[2].Name = NameY1.Text;
                lbNameY1.Content = MFP2.Kanal[2].Name;
                RunIni.Write("NAME", NameY1.Text, "CHY1");
            }
        }


        private async void NameX1_TextChanged(object sender, TextChangedEventArgs e)
        {

            if (MFP2 != null)
            {
                TabPU36SettingsX1.Header = NameX1.Text;
                // X1 maps to channel index 0, the same index that verrechnung gets for X1.
                MFP2.Kanal[0].Name = NameX1.Text;
                lbNameX1.Content = MFP2.Kanal[0].Name;
                RunIni.Write("NAME", NameX1.Text, "CHX1");
            }
        }

        private async void tbNameT1_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                // Temperature slots 0 to 2 belong to T1 to T3. Each name also sets its checkbox
                // caption and is written to TEMPt1, TEMPt2 or TEMPt3 in section NAME.
                MFP2.Temperatur[0].Name = tbNameT1.Text;
                cBT1.Content = MFP2.Temperatur[0].Name;
                RunIni.Write("NAME", tbNameT1.Text, "TEMPt1");               
            }
        }

        private async void tbNameT2_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[1].Name = tbNameT2.Text;
                cBT2.Content = MFP2.Temperatur[1].Name;
                RunIni.Write("NAME", tbNameT2.Text, "TEMPt2");                              
            }
        }

        private async void tbNameT3_TextChanged(object sender, TextChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                MFP2.Temperatur[2].Name = tbNameT3.Text;
                cBT3.Content = MFP2.Temperatur[2].Name;
                RunIni.Write("NAME", tbNameT3.Text, "TEMPt3");               
            }
        }
        
        private async void btnSelect_Click(object sender, RoutedEventArgs e)
        {
            // Result starts false, so closing the window without a confirmed choice leaves the
            // main window unchanged.
            Mess = new Messart();
            Mess.Result = false;
            // Each click creates a fresh Messart. The Closed handler reads the window that raised
            // the event, not the shared Mess field.
            Mess.Closed += new System.EventHandler(frmMess_closing);
            // The probe list is handed to the window before ViewTKlist and Show.
            Mess.TKL = TK_Liste;

            Mess.ViewTKlist();
            Mess.Show();

        }

        private async void frmMess_closing(object sender, System.EventArgs e)
        {
            // The local variable shadows the Mess field and refers to the window that raised
            // Closed.
            Messart Mess = (Messart)sender;
            if (Mess.Result == true)
            {
                // Each of the three known Wert values decides which start button and which pointer
                // canvas are visible. Only Normalmessung also resets offset to 0. Any other value
                // changes no visibility but still reaches the list update and the X1 recalculation
                // below.
                if (Mess.Wert == "Aussenmessung")
                {   
                    btnStartOC.Visibility = Visibility.Visible;
                    btnStartIC.Visibility = Visibility.Hidden;
                    cvZeiger_Max.Visibility = Visibility.Collapsed;
                    cvZeiger_Min.Visibility = Visibility.Visible;
                }
                if (Mess.Wert == "Innenmessung")
                {   
                    btnStartIC.Visibility = Visibility.Visible;
                    btnStartOC.Visibility = Visibility.Hidden;
                    cvZeiger_Min.Visibility = Visibility.Collapsed;
                    cvZeiger_Max.Visibility = Visibility.Visible;
                }
                if (Mess.Wert == "Normalmessung")
                {
                    
                    btnStartIC.Visibility = Visibility.Hidden;
                    btnStartOC.Visibility = Visibility.Hidden;
                    cvZeiger_Min.Visibility = Visibility.Visible;
                    cvZeiger_Max.Visibility = Visibility.Visible;
                    offset = 0;
                }
                ManuelLvListTK(lvListTK, Mess.TKLindex);
                verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1, cbChannelC2X1); // kein await !
            }
            // A newly created delegate removes the earlier subscription, because delegate equality
            // compares target and method. A window closed without Result true is detached as well.
            Mess.Closed -= new System.EventHandler(frmMess_closing);
        }

        private void TabRALVIDORConnect_GotFocus(object sender, RoutedEventArgs e)
        {
            // Also called with null arguments by the language buttons to refresh the labels.
            // GotFocus bubbles, so focus on any child of this tab runs it too.
            Height = 790;
            Version ver = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            int mj = ver.Major;
            int mn = ver.Minor;
            int ma = ver.Build;
            int re = ver.Revision;


            // Device labels, the version text and its tooltip are filled only when MFP2 exists.
            // The height is set either way.
            if (MFP2 != null)
            {
                lbKennung.Content = MFP2.DeviceInformation.Kennung;
                lbSnr.Content = MFP2.DeviceInformation.Seriennummer;
                lbFiV.Content = MFP2.DeviceInformation.FWversion;

                lbVersion.Content = "RALVIDOR Connect - PU41  Version " + mj.ToString() + "." + mn.ToString() + "  [Build " + ma.ToString() + " - Revision " + re.ToString() + "] ";

                // Build counts days and Revision counts two-second steps from the base date in the
                // code. For example, Build 10 and Revision 1800 give 10 days plus 3600 seconds,
                // one hour, after it.
                DateTime date = new DateTime(2000, 01, 01).Add(new TimeSpan(ver.Build * TimeSpan.TicksPerDay + ver.Revision * 2 * TimeSpan.TicksPerSecond)); // Revision is seconds divided by two    
                string dateshort = date.ToShortDateString();
                string timeshort = date.ToShortTimeString();

                ToolTip tt = new ToolTip();
                tt.Content = "created: " + dateshort + " " + timeshort;
                lbVersion.ToolTip = tt;
            }
        }

        private async void btnStartIC_Click(object sender, RoutedEventArgs e)
        {
            //nullpunkt anpassung für innendurchmessermessungen
            try
            {
                // lbMeas is rounded to two decimals and becomes offset, so 12.3456 gives 12.35. If
                // the label cannot be converted, the exception occurs before any assignment, so
                // offset and the channel 0 extremes keep their old values.
                offset = Math.Round(Convert.ToDouble(lbMeas.Content), 2);
                MFP2.Kanal[0].Max = -99999.0;
                MFP2.Kanal[0].Min = 99999.0;
            }
            catch
            {

            }
        }

        private async void btnStartOC_Click(object sender, RoutedEventArgs e)
        {
            //nullpunkt anpassung für Außendurchmessermessungen
            try
            {
                // Same zero adjustment as btnStartIC_Click: offset from lbMeas and reset extremes
                // for channel 0.
                offset = Math.Round(Convert.ToDouble(lbMeas.Content), 2);
                MFP2.Kanal[0].Max = -99999.0;
                MFP2.Kanal[0].Min = 99999.0;
            }
            catch
            {

            }
        }


        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e)
        {
            // Saves the language name under LANGUAGE in START, switches the texts, refreshes the
            // info tab, and then sets LanguageFlag, which indexes all Language message arrays.
            if (rbtnDeutsch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Deutsch", "START");
                ChangeLanguage(0);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 0;

            }
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e)
        {
            if (rbtnEnglisch.IsChecked == true)
            {
                RunIni.Write("LANGUAGE", "Englisch", "START");
                ChangeLanguage(1);
                TabRALVIDORConnect_GotFocus(null, null);
                LanguageFlag = 1;
            }
        }


        private void window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each child window is closed only if it was created and is still loaded.
            if (TempMan != null && TempMan.IsLoaded)
            {
                TempMan.Close();
            }
            if (Key != null && Key.IsLoaded)
            {
                Key.Close();
            }
            if (Digit != null && Digit.IsLoaded)
            {
                Digit.Close();
            }

            if (Adj != null && Adj.IsLoaded)
            {
                Adj.Close();
            }

            if (DTMConfig != null && DTMConfig.IsLoaded)
            {
                DTMConfig.Close();
            }

            if (Mess != null && Mess.IsLoaded)
            {
                Mess.Close();
            }

            if (Lissajous != null && Lissajous.IsLoaded)
            {
                Lissajous.Close();
            }
            // Environment.Exit(0) ends the process at once with exit code 0, right after MFP2 is
            // released.
            MFP2 = null;
            Environment.Exit(0);

        }

        private async void btnReduceChA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // The button is disabled during the computation and enabled again on both the
                // success and the error path.
                btnReduceChA.IsEnabled = false;

                //Variablen bezeichnungen wurden genau anders herum angesetzt oben
                // x2 = lower = "links"
                // x1 = "rechts"
                //Erhöhen und Vermindern von Coefficienten bezieht sich auf den Messwert im Display und nicht auf einen theoretischen Sollwert
                double x2 = Convert.ToDouble(lbValueChA.Content);
                double y2 = x2 * (-1);

                // The step comes from the cbRiseChA box: index 0, 1 and 2 give 0.001, 0.0001 and
                // 0.00001. Any other index leaves delta at 0, and the result then equals the
                // current coefficient.
                double delta = 0;
                switch (cbRiseChA.SelectedIndex)
                {
                    case 0:
                        delta = 0.001;
                        break;
                    case 1:
                        delta = 0.0001;
                        break;
                    case 2:
                        delta = 0.00001;
                        break;
                }
                double x1 = x2 + delta;
                double y1 = x1 * (-1);

                // The current coefficient is read from the device with "DTF,0,?" and parsed with
                // the invariant culture.
                double alt = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), CultureInfo.InvariantCulture);

                double dx = Math.Abs(x2 - y2);
                double dy = Math.Abs(x1 - y1);
                // A display value of zero makes dx zero; then no coefficient is computed or sent.
                if (dx == 0 || dy == 0) throw new InvalidOperationException();
                // Because y2 and y1 are negations, dx = 2|x2| and dy = 2|x1|, so v1 =
                // alt·|x2|/|x1|. For display 0.5, delta 0.001 and alt 1.0: x1 is 0.501 and v1 is
                // 1.0/1.002, about 0.998004. For a negative display value the same step shrinks
                // |x1| and raises the coefficient. dy is zero when x1 is zero, for example display
                // -0.001 with delta 0.001.
                double v1 = Math.Round((alt * dx) / dy, 6);

                // The text box is written and parsed back with the current culture. The command
                // uses the invariant culture, so the device gets a point as decimal separator, as
                // in "DTF,0,0.998004".
                tbCoeffChA.Text = Convert.ToString(v1);

                ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, CultureInfo.InvariantCulture));

                // Enabling the save button allows btnSaveCoeffChA_Click to send DTS for the
                // coefficient just sent.
                btnSaveCoeffChA.Opacity = 100;
                btnSaveCoeffChA.IsEnabled = true;



                btnReduceChA.IsEnabled = true;

            }
            catch
            {
                // Any exception shows the coefficient message: the zero case, a failed device read
                // or a display value that cannot be parsed.
                MessageBox.Show(Language.msgBCoeffError[LanguageFlag]);
                btnReduceChA.IsEnabled = true;
            }
        }

        private async void btnRiseChA_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                btnRiseChA.IsEnabled = false;

                //Variablen bezeichnungen wurden genau anders herum angesetzt oben
                // x2 = lower = "links"
                // x1 = "rechts"
                //Erhöhen und Vermindern von Coefficienten bezieht sich auf den Messwert im Display und nicht auf einen theoretischen Sollwert
                double x2 = Convert.ToDouble(lbValueChA.Content);
                double y2 = x2 * (-1);

                double delta = 0;
                switch (cbRiseChA.SelectedIndex)
                {
                    case 0:
                        delta = 0.001;
                        break;
                    case 1:
                        delta = 0.0001;
                        break;
                    case 2:
                        delta = 0.00001;
                        break;
                }
                // Rise steps x1 away from x2 in the other direction. For display 0.5, delta 0.001
                // and alt 1.0: x1 is 0.499, dy is 0.998 and v1 is about 1.002004.
                double x1 = x2 - delta;
                double y1 = x1 * (-1);

                double alt = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), CultureInfo.InvariantCulture);

                double dx = Math.Abs(x2 - y2);
                double dy = Math.Abs(x1 - y1);
                if (dx == 0 || dy == 0) throw new InvalidOperationException();
                double v1 = Math.Round((alt * dx) / dy, 6);

                tbCoeffChA.Text = Convert.ToString(v1);

                ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, CultureInfo.InvariantCulture));

                btnSaveCoeffChA.Opacity = 100;
                btnSaveCoeffChA.IsEnabled = true;


                btnRiseChA.IsEnabled = true;
            }
            catch
            {
                MessageBox.Show(Language.msgBCoeffError[LanguageFlag]);
                btnRiseChA.IsEnabled = true;
            }
        }


        private async void tbCoeffChA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                double test;
                // Same validation as the probe value boxes. It also runs when code sets the text,
                // for example after Reduce, Rise or the password check.
                if (!Double.TryParse(tbCoeffChA.Text, out test))
                {
                    string result = tbCoeffChA.Text.Substring(0, tbCoeffChA.Text.Length - 1);

                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {

            }
        }



        private async void btnSetCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            double coeff;
            // Parsed with the current culture, so "1,0025" under a comma culture becomes 1.0025
            // and is sent as "DTF,0,1.0025". Text that does not parse shows the error message and
            // nothing is sent.
            if (!Double.TryParse(tbCoeffChA.Text, out coeff))
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
                return;
            }
            ChannelA.coeff = coeff;
            MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, CultureInfo.InvariantCulture));

            btnSaveCoeffChA.Opacity = 100;
            btnSaveCoeffChA.IsEnabled = true;
        }


        private void btnSaveCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            // After DTS is sent the save button stays disabled until another coefficient is sent.
            MFP2.SetCommand("DTS");
            btnSaveCoeffChA.IsEnabled = false;
            btnSaveCoeffChA.Opacity = 50;
        }


        private void frmPasswordCalA_closing(object sender, System.EventArgs e)
        {
            // Only a confirmed entry equal to Constants.MasterPassword opens calibration. A
            // confirmed wrong entry shows msgBWrongPC, and a cancelled window shows nothing.
            if (Password.Result == true)
            {
                if (Password.Wert == Constants.MasterPassword)
                {
                    try
                    {
                        //wenn der CalibrateTimer noch nicht gestartet ist, wird er jetzt gestartet (erster Aufruf)
                        if (CalibrateChA != null) CalibrateChA.Interval = new TimeSpan(0, 0, 0, 0, 50);                        
                        // Every 50 ms the timer copies live readings into lbValueChA and
                        // lbValueChX. The Reduce and Rise buttons read those labels.
                        CalibrateChA.Start();
                        dpResolutionA.Visibility = Visibility.Hidden;
                        dpDefinitionA.Visibility = Visibility.Hidden;
                        dpCalibration.Visibility = Visibility.Visible;

                        //Kalibrierungsdaten anzeigen
                        try
                        {
                            // If reading or parsing the device's coefficient fails, the box falls
                            // back to 1.0. Either way ChannelA.coeff is parsed from the box with
                            // the same current culture used to write it.
                            double coeff = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), CultureInfo.InvariantCulture);
                            tbCoeffChA.Text = Convert.ToString(coeff, CultureInfo.CurrentCulture);
                        }
                        catch
                        {
                            double coeff = 1.0;
                            tbCoeffChA.Text = Convert.ToString(coeff, CultureInfo.CurrentCulture);
                        }
                        ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);

                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
        }


        private void rbtnCalibrationA_Click(object sender, RoutedEventArgs e)
        {
            // A password window is created only when none exists or the previous one has closed. A
            // click while one is open does nothing. Both branches do the same setup.
            if (Password == null)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new System.EventHandler(frmPasswordCalA_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else if (!Password.IsLoaded)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new System.EventHandler(frmPasswordCalA_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }

        }

        private void CalibrateChA_Tick(object sender, EventArgs e)
        {
            // lbMeas1 feeds the channel A calibration label and lbMeas feeds the X label.
            lbValueChA.Content = lbMeas1.Content;
            lbValueChX.Content = lbMeas.Content;
        }

        private void btnError1_Click(object sender, RoutedEventArgs e)
        {
            // Each click creates a new Error window, passes MFP2 by reference and shows it on top.
            _error = new Error();
            _error.SetDevice(ref MFP2);
            _error.Topmost = true;
            _error.Show();
        }

        private void rbtnResolutionDallavel_Click(object sender, RoutedEventArgs e)
        {
            // The two radio buttons switch between the resolution and definition panels, so one of
            // them is visible after either click.
            dpResolutionDallavel.Visibility = Visibility.Visible;
            dpDefinitionDallavel.Visibility = Visibility.Hidden;
        }

        private void rbtnDefinitionDallavel_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionDallavel.Visibility = Visibility.Hidden;
            dpDefinitionDallavel.Visibility = Visibility.Visible;
        }

        private void btnResPlusDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnResMinusDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void cbCalcDallavel_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void tbCoeffDallavel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void tbPresetDallavel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void btnClrDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSetZeroDallavel_Click(object sender, RoutedEventArgs e)
        {

        }



        private void rbtnMessart_NO_Click(object sender, RoutedEventArgs e)
        {
            // Modes are stored under MODE in section MEASUREMENT as "0" normal, "1" inner and "2"
            // outer. Only normal mode also runs btnSetTKVal1X1_Click with the same arguments.
            lbInnenmessung.Visibility = Visibility.Hidden;
            imgInnenmessung.Visibility = Visibility.Hidden;
            lbAussenmessung_Copy.Visibility = Visibility.Hidden;
            imgAussenmessung.Visibility = Visibility.Hidden;

            RunIni.Write("MODE", "0", "MEASUREMENT");
            gbProbevalue.IsEnabled = true;
            btnSetTKVal1X1_Click(sender, e);
        }

        private void rbtnMessart_IC_Click(object sender, RoutedEventArgs e)
        {
            lbInnenmessung.Visibility = Visibility.Visible;
            imgInnenmessung.Visibility = Visibility.Visible;
            lbAussenmessung_Copy.Visibility = Visibility.Hidden;
            imgAussenmessung.Visibility = Visibility.Hidden;

            RunIni.Write("MODE", "1", "MEASUREMENT");
            gbProbevalue.IsEnabled = true;
        }

        private void rbtnMessart_OC_Click(object sender, RoutedEventArgs e)
        {
            lbInnenmessung.Visibility = Visibility.Hidden;
            imgInnenmessung.Visibility = Visibility.Hidden;
            lbAussenmessung_Copy.Visibility = Visibility.Visible;
            imgAussenmessung.Visibility = Visibility.Visible;

            RunIni.Write("MODE", "2", "MEASUREMENT");
            gbProbevalue.IsEnabled = true;
        }

        private void btnAdjInsert_Click(object sender, RoutedEventArgs e)
        {
            // In normal state the overlay opens with the defaults "NAME" and "0.000", edit and
            // delete are hidden, and the button caption changes. A second press in insert or edit
            // state closes the overlay and returns to normal. Leaving edit also shows the insert
            // button only while TK_Liste has fewer than 11 entries.
            switch (ProbeValueStat)
            {
                case _PVmodus.normal:
                    tbPVBezeichnung.Text = "NAME";
                    tbPVWert.Text = "0.000";
                    gbPVoverlay.Visibility = Visibility.Visible;
                    btnAdjDelete.Visibility = Visibility.Hidden;
                    btnAdjEdit.Visibility = Visibility.Hidden;
                    ProbeValueStat = _PVmodus.insert;
                    btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                    break;
                case _PVmodus.insert:
                    gbPVoverlay.Visibility = Visibility.Hidden; ;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                    break;
                case _PVmodus.edit:
                    gbPVoverlay.Visibility = Visibility.Hidden; ;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                    if (TK_Liste.Count < 11)
                    {
                        btnAdjInsert.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        btnAdjInsert.Visibility = Visibility.Hidden;
                    }
                    break;
                default:
                    break;
            }
        }

        private void lvListTK_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // SelectedIndex is -1 when the selection is cleared. The buttons then keep their
            // state, but ProbeValueSelIndex becomes -1, so edit and delete do nothing.
            int _index = (sender as ListView).SelectedIndex;
            if (_index >= 0)
            {
                // Edit and delete appear only for Changeable entries. Insert appears only while
                // the list has fewer than 11 entries.
                if (TK_Liste[_index].Changeable == true)
                {
                    btnAdjEdit.Visibility = Visibility.Visible;
                    btnAdjDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    btnAdjEdit.Visibility = Visibility.Hidden; ;
                    btnAdjDelete.Visibility = Visibility.Hidden;
                }
                if (TK_Liste.Count < 11)
                {
                    btnAdjInsert.Visibility = Visibility.Visible; ;
                }
                else
                {
                    btnAdjInsert.Visibility = Visibility.Hidden;
                }
            }
            ProbeValueSelIndex = _index;
        }

        private void btnAdjDelete_Click(object sender, RoutedEventArgs e)
        {
            if (ProbeValueSelIndex >= 0)
            {
                // Entries that are not Changeable stay in the list, but the file comparison and
                // refresh below still run.
                TK_Klasse _tk = TK_Liste[ProbeValueSelIndex];
                if (_tk.Changeable == true)
                {
                    TK_Liste.Remove(_tk);
                }
                // The count returned by TK_RefreshFileEntry is compared with the list; a mismatch
                // only shows an info box.
                if (TK_RefreshFileEntry() != TK_Liste.Count)
                {
                    MessageBox.Show("Listentry File != List", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                lvListTK.Items.Refresh();
                // If the index changes, setting it to 0 raises lvListTK_SelectionChanged_1, which
                // updates ProbeValueSelIndex and the buttons for the first item.
                lvListTK.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Trisonic Dallavel USB-Link wird eingeschaltet.
        /// </summary>
        private async void tglbtnDallavelEn_Click(object sender, RoutedEventArgs e)
        {

            if (tglbtnDallavelEn.IsChecked == true)
            {
                cvAnalogBar_Dallavel.Visibility = Visibility.Visible; ;
                ResizeWindow();
                lbDallavelEnabled.Content = "Enabled";
                RunIni.Write("EN", "1", "CHA_T");

                // When IsOpen reports 0 the USB link is loaded. It is checked again afterwards, so
                // the channel labels are attached only when it then reports 1.
                if (Dallavel.IsOpen() == 0)
                {
                    Dallavel.LoadDallavelUSB();
                }
                if (Dallavel.IsOpen() == 1)
                {
                    Dallavel.SetChannel_Dallavel(ref lbMeasA, ref lbMin2, ref lbMax2);
                }
            }
            else
            {
                // Turning the toggle off hides the bar, writes "0" to EN in CHA_T and closes the
                // link.
                cvAnalogBar_Dallavel.Visibility = Visibility.Hidden;
                ResizeWindow();
                lbDallavelEnabled.Content = "Disabled";
                RunIni.Write("EN", "0", "CHA_T");
                Dallavel.Close();
            }
        }

        private void btnChDallavelDis_Click(object sender, RoutedEventArgs e)
        {
            cvAnalogBar_Dallavel.Visibility = Visibility.Hidden;
            ResizeWindow();
            // Setting IsChecked in code raises no Click, so tglbtnDallavelEn_Click and its Close call
            // do not run here.
            tglbtnDallavelEn.IsChecked = false;
            lbDallavelEnabled.Content = "Disabled";
            RunIni.Write("EN", "0", "CHA_T");
        }

        private void btnAdjEdit_Click(object sender, RoutedEventArgs e)
        {
            // Works only on a selected Changeable entry. In insert state a press does nothing.
            if (ProbeValueSelIndex >= 0)
            {
                TK_Klasse _tk = TK_Liste[ProbeValueSelIndex];
                if (_tk.Changeable == true)
                {
                    switch (ProbeValueStat)
                    {
                        case _PVmodus.normal:
                            // Fills the overlay with the entry's name and value and switches to
                            // edit state. The insert button is shown, and a press on it in edit
                            // state closes the overlay through btnAdjInsert_Click.
                            tbPVBezeichnung.Text = _tk.Bezeichnung;
                            tbPVWert.Text = _tk.Value;
                            gbPVoverlay.Visibility = Visibility.Visible;
                            btnAdjDelete.Visibility = Visibility.Hidden;
                            btnAdjEdit.Visibility = Visibility.Hidden;
                            ProbeValueStat = _PVmodus.edit;
                            btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                            btnAdjInsert.Visibility = Visibility.Visible;
                            break;
                        case _PVmodus.insert:
                            break;
                        case _PVmodus.edit:
                            gbPVoverlay.Visibility = Visibility.Hidden; ;
                            btnAdjDelete.Visibility = Visibility.Visible;
                            btnAdjEdit.Visibility = Visibility.Visible;
                            ProbeValueStat = _PVmodus.normal;
                            btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                            break;
                        default:
                            break;
                    }
                }
            }
        }

        ///excel übernahme reihe

        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
        {
            int zeilenwert = 0;
            int spaltenwert = 0;

            try
            {
                // The column is parsed before the row. If either fails, msgBNoDezimal is shown and
                // SetRow is not called.
                spaltenwert = Convert.ToInt16(tbExcAdrCol.Text);
                zeilenwert = Convert.ToInt16(tbExcAdrRow.Text);
                SendData.SetRow(zeilenwert, spaltenwert);
            }
            catch
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
    }
}
