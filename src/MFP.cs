/*
 * Event handlers for a WPF window, mostly turning UI actions into text commands for MFP2 and into
 * per-channel state in MFP2.Kanal. By the label names and ini sections, Kanal index 0 is X1, 1 is
 * X2, 2 is Y1 and 3 is Y2. Reference toggles send "REF,n,0|1", and the resolution buttons step a
 * label through DefaultRes and save the index with RunIni. ReadPar copies units, tolerances and
 * the Excel1 trigger mode into shared state whenever the measure tab is selected. A click on the
 * value canvas collects readings from this and the Digit and TempMan windows, and the joystick and
 * TK buttons parse numbers before pushing them on.
 */
using System;
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using InteractiveDataDisplay.WPF;
using System.Windows.Threading;
using System.Timers;


namespace WpfApplication1
{
    public partial class MFP : Window
    {
        /// <summary>
        /// Switches the X2 reference point, which is channel 1 in the REF command. Comparing
        /// IsChecked with true treats an indeterminate (null) toggle state as off, so it sends
        /// "REF,1,0". The label text comes from the Language table row chosen by LanguageFlag.
        /// </summary>
        private void tglbtnRefPntX2_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntX2.IsChecked == true)
            {
                MFP2.SetCommand("REF,1,1");
                lbRefPntX2.Content = Language.RefOn[LanguageFlag]; 
            }
            else
            {
                MFP2.SetCommand("REF,1,0");
                lbRefPntX2.Content = Language.RefOff[LanguageFlag];
            }
        }
        /// <summary>
        /// Same pattern as the X2 toggle, for Y1, which is channel 2 in the REF command.
        /// </summary>
        private void tglbtnRefPntY1_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntY1.IsChecked == true)
            {
                MFP2.SetCommand("REF,2,1");
                lbRefPntY1.Content = Language.RefOn[LanguageFlag]; 
            }
            else
            {
                MFP2.SetCommand("REF,2,0");
                lbRefPntY1.Content = Language.RefOff[LanguageFlag]; 
            }
        }

        /// <summary>
        /// Same pattern for Y2, which is channel 3 in the REF command.
        /// </summary>
        private void tglbtnRefPntY2_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntY2.IsChecked == true)
            {
                MFP2.SetCommand("REF,3,1");
                lbRefPntY2.Content = Language.RefOn[LanguageFlag]; 
            }
            else
            {
                MFP2.SetCommand("REF,3,0");
                lbRefPntY2.Content =Language.RefOff[LanguageFlag];
            }
        }


        /// <summary>
        /// Only selecting tab 0 (measure) does anything. The null check skips all work while MFP2
        /// has not been assigned. Selecting tab 0 stops dispatcherTimer, sets the measurement flag
        /// and then reloads all parameters through ReadPar.
        /// </summary>
        private void tabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                switch (tabMainMenu.SelectedIndex)
                {
                    case 0: // menu measure
                        MFP2.Messwertflag.MesswertFlag = true;
                        dispatcherTimer.Stop();
                        this.ReadPar();
                        break;

                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Pulls the current settings from the controls into MFP2 before measuring. It handles four
        /// channels in the same way, then the Excel1 trigger mode. Each channel block maps the
        /// checked radio button to a unit code: 1 = m, 2 = mm, 3 = µm, 4 = inch, 5 = thou, 6 =
        /// µinch. It writes the matching unit text into both the min and max labels. If no radio
        /// button of a channel is checked, that channel's Unit and labels keep their previous
        /// values.
        /// </summary>
        public void ReadPar()
        {
            int iP_Set;
            if (rbtnMX1.IsChecked == true)
            {
                MFP2.Kanal[0].Unit = 1;
                lbUnitMinX1.Content = "m"; lbUnitMaxX1.Content = "m";
            }
            else if (rbtnMMX1.IsChecked == true)
            {
                MFP2.Kanal[0].Unit = 2;
                lbUnitMinX1.Content = "mm"; lbUnitMaxX1.Content = "mm";
            }
            else if (rbtnUMX1.IsChecked == true)
            {
                MFP2.Kanal[0].Unit = 3;
                lbUnitMinX1.Content = "µm"; lbUnitMaxX1.Content = "µm";
            }
            else if (rbtnINCHX1.IsChecked == true)
            {
                MFP2.Kanal[0].Unit = 4;
                lbUnitMinX1.Content = "inch"; lbUnitMaxX1.Content = "inch";
            }
            else if (rbtnMILX1.IsChecked == true)
            {
                MFP2.Kanal[0].Unit = 5;
                lbUnitMinX1.Content = "thou"; lbUnitMaxX1.Content = "thou";
            }
            else if (rbtnGaugeX1.IsChecked == true)
            {
                MFP2.Kanal[0].Unit = 6;
                lbUnitMinX1.Content = "µinch"; lbUnitMaxX1.Content = "µinch";
            }
            try
            {
                MFP2.Kanal[0].LTolerance = Convert.ToDouble(tbLTX1.Text);
                MFP2.Kanal[0].UTolerance = Convert.ToDouble(tbUTX1.Text);
            }
            catch
            {
                MFP2.Kanal[0].LTolerance = -999999;
                MFP2.Kanal[0].UTolerance = 999999;
            }

            if (rbtnMX2.IsChecked == true)
            {
                MFP2.Kanal[1].Unit = 1;
                lbUnitMinX2.Content = "m"; lbUnitMaxX2.Content = "m";
            }
            else if (rbtnMMX2.IsChecked == true)
            {
                MFP2.Kanal[1].Unit = 2;
                lbUnitMinX2.Content = "mm"; lbUnitMaxX2.Content = "mm";
            }
            else if (rbtnUMX2.IsChecked == true)
            {
                MFP2.Kanal[1].Unit = 3;
                lbUnitMinX2.Content = "µm"; lbUnitMaxX2.Content = "µm";
            }
            else if (rbtnINCHX2.IsChecked == true)
            {
                MFP2.Kanal[1].Unit = 4;
                lbUnitMinX2.Content = "inch"; lbUnitMaxX2.Content = "inch";
            }
            else if (rbtnMILX2.IsChecked == true)
            {
                MFP2.Kanal[1].Unit = 5;
                lbUnitMinX2.Content = "thou"; lbUnitMaxX2.Content = "thou";
            }
            else if (rbtnGaugeX2.IsChecked == true)
            {
                MFP2.Kanal[1].Unit = 6;
                lbUnitMinX2.Content = "µinch"; lbUnitMaxX2.Content = "µinch";
            }
            // Fallback limits for X2 are ±99999, ten times narrower than those of X1.
            try
            {
                MFP2.Kanal[1].LTolerance = Convert.ToDouble(tbLTX2.Text);
                MFP2.Kanal[1].UTolerance = Convert.ToDouble(tbUTX2.Text);
            }
            catch
            {
                MFP2.Kanal[1].LTolerance = -99999;
                MFP2.Kanal[1].UTolerance = 99999;
            }

            if (rbtnMY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 1;
                lbUnitMinY1.Content = "m"; lbUnitMaxY1.Content = "m";
            }
            else if (rbtnMMY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 2;
                lbUnitMinY1.Content = "mm"; lbUnitMaxY1.Content = "mm";
            }
            else if (rbtnUMY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 3;
                lbUnitMinY1.Content = "µm"; lbUnitMaxY1.Content = "µm";
            }
            else if (rbtnINCHY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 4;
                lbUnitMinY1.Content = "inch"; lbUnitMaxY1.Content = "inch";
            }
            else if (rbtnMILY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 5;
                lbUnitMinY1.Content = "thou"; lbUnitMaxY1.Content = "thou";
            }
            else if (rbtnGaugeY1.IsChecked == true)
            {
                MFP2.Kanal[2].Unit = 6;
                lbUnitMinY1.Content = "µinch"; lbUnitMaxY1.Content = "µinch";
            }
            try
            {
                MFP2.Kanal[2].LTolerance = Convert.ToDouble(tbLTY1.Text);
                MFP2.Kanal[2].UTolerance = Convert.ToDouble(tbUTY1.Text);
            }
            catch
            {
                MFP2.Kanal[2].LTolerance = -99999;
                MFP2.Kanal[2].UTolerance = 99999;
            }

            if (rbtnMY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 1;
                lbUnitMinY2.Content = "m"; lbUnitMaxY2.Content = "m";
            }
            else if (rbtnMMY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 2;
                lbUnitMinY2.Content = "mm"; lbUnitMaxY2.Content = "mm";
            }
            else if (rbtnUMY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 3;
                lbUnitMinY2.Content = "µm"; lbUnitMaxY2.Content = "µm";
            }
            else if (rbtnINCHY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 4;
                lbUnitMinY2.Content = "inch"; lbUnitMaxY2.Content = "inch";
            }
            else if (rbtnMILY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 5;
                lbUnitMinY2.Content = "thou"; lbUnitMaxY2.Content = "thou";
            }
            else if (rbtnGaugeY2.IsChecked == true)
            {
                MFP2.Kanal[3].Unit = 6;
                lbUnitMinY2.Content = "µinch"; lbUnitMaxY2.Content = "µinch";
            }
            try
            {
                MFP2.Kanal[3].LTolerance = Convert.ToDouble(tbLTY2.Text);
                MFP2.Kanal[3].UTolerance = Convert.ToDouble(tbUTY2.Text);
            }
            catch
            {
                MFP2.Kanal[3].LTolerance = -99999;
                MFP2.Kanal[3].UTolerance = 99999;
            }

            // The combo index picks the trigger mode: 0 none, 1 input trigger, 2 timed, 3 key.
            // With no selection the index is -1, which hits the default branch and leaves
            // ExcelTimer and KeyEvent untouched.
            iP_Set = cbExcelTrigger.SelectedIndex;
            
            // Cleared before every mode switch whenever Excel1 exists, whatever mode is chosen.
            if (Excel1 != null) Excel1.Open.DontOpen = false;
            switch (iP_Set)
            {
                case 0: // No Trigger
                    ExcelTimer.Stop();
                    // KeyEvent is set to true only in case 1; every other handled case clears it.
                    KeyEvent = false;
                    break;
                case 1: // TriggerIN3
                    ExcelTimer.Stop();
                    KeyEvent = true;
                    break;
                // The interval is read as whole seconds through Convert.ToInt16, so "5" gives a
                // 5-second tick. Text that is not an integer, or is outside the Int16 range,
                // throws. The catch then shows a message and resets the combo to "no trigger",
                // leaving the timer stopped.
                case 2: // TriggerTime
                    try
                    {
                        ExcelTimer.Stop();
                        ExcelTimer.Interval = new TimeSpan(0, 0, 0, Convert.ToInt16(tbTimeSpan.Text), 0);
                        ExcelTimer.Start();
                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBTimeStep[LanguageFlag]);
                        cbExcelTrigger.SelectedIndex = 0;
                    }
                    KeyEvent = false;
                    break;
                case 3: // TriggerKey
                    ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
                default:
                    break;
            }

        }
        /// <summary>
        /// Lowers the Y2 resolution by one step. It finds the label text among DefaultRes[1..6] and
        /// moves to the previous entry, storing that index in Kanal[3].Res. For example, a label
        /// equal to DefaultRes[3] becomes DefaultRes[2] and Res becomes 2. At DefaultRes[0], or if
        /// the text matches no entry, nothing changes. Label and Res only stay in step if they
        /// already agree, because only the label text is inspected.
        /// </summary>
        private void btnResMinusY2_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResY2.Content);
            if (sRes == DefaultRes[6])
            {
                lbResY2.Content = DefaultRes[5];
                MFP2.Kanal[3].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResY2.Content = DefaultRes[4];
                MFP2.Kanal[3].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResY2.Content = DefaultRes[3];
                MFP2.Kanal[3].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResY2.Content = DefaultRes[2];
                MFP2.Kanal[3].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResY2.Content = DefaultRes[1];
                MFP2.Kanal[3].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResY2.Content = DefaultRes[0];
                MFP2.Kanal[3].Res = 0;
            }
            // Runs on every click, even when nothing changed, so the stored RES under CHY2 always
            // reflects the current Kanal[3].Res.
            RunIni.Write("RES",Convert.ToString(MFP2.Kanal[3].Res),"CHY2");
        }

        /// <summary>
        /// Raises the Y2 resolution one step, up to index 6 at most. DefaultRes must therefore hold
        /// at least seven entries. A label already at DefaultRes[6], or one matching no entry, is
        /// left as it is, and the current value is still saved.
        /// </summary>
        private void btnResPlusY2_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResY2.Content);
            if (sRes == DefaultRes[0])
            {
                lbResY2.Content = DefaultRes[1];
                MFP2.Kanal[3].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResY2.Content = DefaultRes[2];
                MFP2.Kanal[3].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResY2.Content = DefaultRes[3];
                MFP2.Kanal[3].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResY2.Content = DefaultRes[4];
                MFP2.Kanal[3].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResY2.Content = DefaultRes[5];
                MFP2.Kanal[3].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResY2.Content = DefaultRes[6];
                MFP2.Kanal[3].Res = 6;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[3].Res), "CHY2");
        }

        /// <summary>
        /// Same downward stepping as for Y2, applied to channel 2 (Y1) and saved under CHY1.
        /// </summary>
        private void btnResMinusY1_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResY1.Content);
            if (sRes == DefaultRes[6])
            {
                lbResY1.Content = DefaultRes[5];
                MFP2.Kanal[2].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResY1.Content = DefaultRes[4];
                MFP2.Kanal[2].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResY1.Content = DefaultRes[3];
                MFP2.Kanal[2].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResY1.Content = DefaultRes[2];
                MFP2.Kanal[2].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResY1.Content = DefaultRes[1];
                MFP2.Kanal[2].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResY1.Content = DefaultRes[0];
                MFP2.Kanal[2].Res = 0;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[2].Res), "CHY1");
        }

        /// <summary>
        /// Upward stepping for channel 2 (Y1), capped at index 6 and saved under CHY1.
        /// </summary>
        private void btnResPlusY1_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResY1.Content);
            if (sRes == DefaultRes[0])
            {
                lbResY1.Content = DefaultRes[1];
                MFP2.Kanal[2].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResY1.Content = DefaultRes[2];
                MFP2.Kanal[2].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResY1.Content = DefaultRes[3];
                MFP2.Kanal[2].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResY1.Content = DefaultRes[4];
                MFP2.Kanal[2].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResY1.Content = DefaultRes[5];
                MFP2.Kanal[2].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResY1.Content = DefaultRes[6];
                MFP2.Kanal[2].Res = 6;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[2].Res), "CHY1");
        }

        /// <summary>
        /// Downward stepping for channel 1 (X2), stopping at index 0 and saved under CHX2.
        /// </summary>
        private void btnResMinusX2_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResX2.Content);
            if (sRes == DefaultRes[6])
            {
                lbResX2.Content = DefaultRes[5];
                MFP2.Kanal[1].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResX2.Content = DefaultRes[4];
                MFP2.Kanal[1].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResX2.Content = DefaultRes[3];
                MFP2.Kanal[1].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResX2.Content = DefaultRes[2];
                MFP2.Kanal[1].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResX2.Content = DefaultRes[1];
                MFP2.Kanal[1].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResX2.Content = DefaultRes[0];
                MFP2.Kanal[1].Res = 0;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[1].Res), "CHX2");
        }

        /// <summary>
        /// Upward stepping for channel 1 (X2), capped at index 6 and saved under CHX2.
        /// </summary>
        private void btnResPlusX2_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResX2.Content);
            if (sRes == DefaultRes[0])
            {
                lbResX2.Content = DefaultRes[1];
                MFP2.Kanal[1].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResX2.Content = DefaultRes[2];
                MFP2.Kanal[1].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResX2.Content = DefaultRes[3];
                MFP2.Kanal[1].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResX2.Content = DefaultRes[4];
                MFP2.Kanal[1].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResX2.Content = DefaultRes[5];
                MFP2.Kanal[1].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResX2.Content = DefaultRes[6];
                MFP2.Kanal[1].Res = 6;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[1].Res), "CHX2");
        }

        /// <summary>
        /// Downward stepping for channel 0 (X1), stopping at index 0 and saved under CHX1.
        /// </summary>
        private void btnResMinusX1_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResX1.Content);
            if (sRes == DefaultRes[6])
            {
                lbResX1.Content = DefaultRes[5];
                MFP2.Kanal[0].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[4];
                MFP2.Kanal[0].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[3];
                MFP2.Kanal[0].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[2];
                MFP2.Kanal[0].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[1];
                MFP2.Kanal[0].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[0];
                MFP2.Kanal[0].Res = 0;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[0].Res), "CHX1");

        }

        /// <summary>
        /// Upward stepping for channel 0 (X1), capped at index 6 and saved under CHX1.
        /// </summary>
        private void btnResPlusX1_Click(object sender, RoutedEventArgs e)
        {
            string sRes = "";
            sRes = Convert.ToString(lbResX1.Content);
            if (sRes == DefaultRes[0])
            {
                lbResX1.Content = DefaultRes[1];
                MFP2.Kanal[0].Res = 1;
            }
            else if (sRes == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[2];
                MFP2.Kanal[0].Res = 2;
            }
            else if (sRes == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[3];
                MFP2.Kanal[0].Res = 3;
            }
            else if (sRes == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[4];
                MFP2.Kanal[0].Res = 4;
            }
            else if (sRes == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[5];
                MFP2.Kanal[0].Res = 5;
            }
            else if (sRes == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[6];
                MFP2.Kanal[0].Res = 6;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[0].Res), "CHX1");
        }

        /// <summary>
        /// Records one data row when the value display is clicked. It first logs and sends "PRI" to
        /// the device. It then fills up to six value slots, each in its own try block, so a bad
        /// value in one source does not stop the others. aboValuesInUse tells Excel1.WriteData
        /// which slots hold real readings; the slots that stay false remain 0.
        /// </summary>
        public void cvValX1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            MFP2.LogPriNow();
            MFP2.SetCommand("PRI");
            var aLabel = new string[] { "Nummer", "Zeit", "Messsystem", "Inkremental", 
                                        "Digital", "T1", "T2", "T3"};
            var aVal = new double[] { 0, 0, 0, 0, 0, 0 };
            var aboValuesInUse = new bool[] { false, false, false, false, false, false };
            // Slot 0 is the main reading. It is copied to the clipboard only after it parses as a
            // number. The second argument true keeps the data on the clipboard after the
            // application exits.
            try
            {
                aVal[0] = Convert.ToDouble(lbMeas.Content);
                aboValuesInUse[0] = true;
                Clipboard.SetDataObject(lbMeas.Content,true);
            }
            catch { }

            // Slot 1 takes the second channel chosen by ChEn.SelCh: 1 reads X2, 2 reads Y1 and 3
            // reads Y2. A value of 0, or any other value, leaves slot 1 unused.
            try
            {
                if (MFP2.ChEn.SelCh != 0)
                {
                    switch (MFP2.ChEn.SelCh)
                    {
                        case 1:
                            aVal[1] = Convert.ToDouble(lbMeasX2.Content);
                            aboValuesInUse[1] = true;
                            break;

                        case 2:
                            aVal[1] = Convert.ToDouble(lbMeasY1.Content);
                            aboValuesInUse[1] = true;
                            break;

                        case 3:
                            aVal[1] = Convert.ToDouble(lbMeasY2.Content);
                            aboValuesInUse[1] = true;
                            break;

                        default:
                            break;
                    }
                }
            }
            catch
            { }

            try
            {
                // Slot 2 is filled only when the Digit window exists, is loaded and shows
                // non-empty text.
                if (Digit != null && Digit.IsLoaded && Convert.ToString(Digit.lbDigVal.Content) != "")
                {
                    aVal[2] = Convert.ToDouble(Digit.lbDigVal.Content);
                    aboValuesInUse[2] = true;
                }
            }
            catch
            { }
            try
            {
                // Slots 3 to 5 hold the three TempMan temperatures. Text exactly equal to "0,00"
                // counts as no reading and leaves the slot unused. Any other spelling of zero,
                // such as "0.00", is still parsed and recorded.
                if (TempMan != null && TempMan.IsLoaded)
                {
                    if (Convert.ToString(TempMan.lbT1Temp.Content) != "0,00")
                    {
                        aVal[3] = Convert.ToDouble(TempMan.lbT1Temp.Content);
                        aboValuesInUse[3] = true;
                    }
                    if (Convert.ToString(TempMan.lbT2Temp.Content) != "0,00")
                    {
                        aVal[4] = Convert.ToDouble(TempMan.lbT2Temp.Content);
                        aboValuesInUse[4] = true;
                    }
                    if (Convert.ToString(TempMan.lbT3Temp.Content) != "0,00")
                    {
                        aVal[5] = Convert.ToDouble(TempMan.lbT3Temp.Content);
                        aboValuesInUse[5] = true;
                    }
                }
            }
            catch
            { }
            // Nothing is written when Excel1 has not been created. The readings gathered above are
            // then discarded.
            if (Excel1 != null) Excel1.WriteData(aVal, aboValuesInUse, aLabel);
        }
        /// <summary>
        /// Each of the four parameters (e50 min, e51 max, e52 neutral, e53 hysteresis) is sent only
        /// if it lies in 0..255; out-of-range entries are skipped silently. Non-numeric text is
        /// treated as out of range.
        /// </summary>
        private void btnSetJoystick_Click(object sender, RoutedEventArgs e)
        {
            // Each command has the form "eNN,0,value", so a minimum of 20 sends "e50,0,20". A text
            // of "300" parses but fails the 0..255 check. A text of "70000" fails the Int16 parse
            // and becomes -1; both are skipped.
            int iVal = 0;

            iVal = ParseJoyVal(tbJoyMin.Text); // Min Val
            if (iVal >= 0 && iVal <= 255)
                MFP2.SetCommand(String.Format("e50,{0},{1}", 0, iVal));

            iVal = ParseJoyVal(tbJoyMax.Text); // Max Val
            if (iVal >= 0 && iVal <= 255)
                MFP2.SetCommand(String.Format("e51,{0},{1}", 0, iVal));

            iVal = ParseJoyVal(tbJoyNeu.Text); // NeutralVal
            if (iVal >= 0 && iVal <= 255)
                MFP2.SetCommand(String.Format("e52,{0},{1}", 0, iVal));

            iVal = ParseJoyVal(tbJoyHys.Text); // Hyterese
            if (iVal >= 0 && iVal <= 255)
                MFP2.SetCommand(String.Format("e53,{0},{1}", 0, iVal));

            // "es,0" is sent even when all four values were skipped.
            MFP2.SetCommand(String.Format("es,{0}", 0)); // Write Flash
        }

        /// <summary>
        /// Parses with Int16.TryParse under the current culture. It returns -1 for empty,
        /// non-integer or out-of-range text. -1 lies outside 0..255, so the caller drops such
        /// entries without a separate error path.
        /// </summary>
        private static int ParseJoyVal(string sText)
        {
            short sVal;
            if (Int16.TryParse(sText, out sVal)) return sVal;
            return -1;
        }
        /// <summary>
        /// Stores the second X1 TK value, with TKState 2 marking which field supplied it. It copies
        /// the number into the first field so both fields show the same value. On a parse failure
        /// both fields are set to "0", a message is shown, and TKVal and TKState are reset to 0.
        /// </summary>
        private void btnSetTKVal2X1_Click(object sender, RoutedEventArgs e)
        {
            double dPV2X1 = 0;

            try
            {
                dPV2X1 = Convert.ToDouble(tbPV2X1.Text);
                MFP2.Kanal[0].TKVal = dPV2X1;
                MFP2.Kanal[0].TKState = 2;
                tbPV1X1.Text = Convert.ToString(dPV2X1);
            }
            catch
            {
                tbPV2X1.Text = "0";
                tbPV1X1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                MFP2.Kanal[0].TKVal = 0;
                MFP2.Kanal[0].TKState = 0;
            }

        }
        /// <summary>
        /// Stores the first X1 TK value with TKState 1 and mirrors it into the second field. On a
        /// parse failure only tbPV1X1 is reset to "0". tbPV2X1 keeps its text while TKVal and
        /// TKState drop to 0.
        /// </summary>
        private void btnSetTKVal1X1_Click(object sender, RoutedEventArgs e)
        {
            double dPV1X1 = 0;

            try
            {
                dPV1X1 = Convert.ToDouble(tbPV1X1.Text);
                MFP2.Kanal[0].TKVal = dPV1X1;
                MFP2.Kanal[0].TKState = 1;
                tbPV2X1.Text = Convert.ToString(dPV1X1);
            }
            catch
            {
                tbPV1X1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                MFP2.Kanal[0].TKVal = 0;
                MFP2.Kanal[0].TKState = 0;
            }
        }
        /// <summary>
        /// Stores the first X2 TK value on channel 1 with TKState 1 and mirrors it into the second
        /// field. A parse failure resets both fields, TKVal and TKState to 0 and shows a message.
        /// </summary>
        private void btnSetTKVal1X2_Click(object sender, RoutedEventArgs e)
        {
            double dPV1X2 = 0;
            try
            {
                dPV1X2 = Convert.ToDouble(tbPV1X2.Text);
                MFP2.Kanal[1].TKVal = dPV1X2;
                MFP2.Kanal[1].TKState = 1;
                tbPV2X2.Text = Convert.ToString(dPV1X2);
            }
            catch
            {
                tbPV1X2.Text = "0";
                tbPV2X2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                MFP2.Kanal[1].TKVal = 0;
                MFP2.Kanal[1].TKState = 0;
            }
        }
        /// <summary>
        /// Stores the second X2 TK value on channel 1 with TKState 2 and mirrors it into the first
        /// field. Failure handling is the same as for the first X2 value.
        /// </summary>
        private void btnSetTKVal2X2_Click(object sender, RoutedEventArgs e)
        {
            double dPV2X2 = 0;
            try
            {
                dPV2X2 = Convert.ToDouble(tbPV2X2.Text);
                MFP2.Kanal[1].TKVal = dPV2X2;
                MFP2.Kanal[1].TKState = 2;
                tbPV1X2.Text = Convert.ToString(dPV2X2);
            }
            catch
            {
                tbPV2X2.Text = "0";
                tbPV1X2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                MFP2.Kanal[1].TKVal = 0;
                MFP2.Kanal[1].TKState = 0;
            }
        }
    }
}
