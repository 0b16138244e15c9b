/*
 * Event handlers of the main window for four measuring channels, X1, X2, Y1 and Y2, which are kept
 * in RALVIDOR_Motion.Kanal at indexes 0 to 3. The handlers read each channel's unit, tolerance,
 * resolution and TK settings from the screen into those Kanal entries, and resolution steps are
 * also written through RunIni. Other handlers send text commands or register writes through
 * RALVIDOR_Motion.SetCommand and SetReg, which covers referencing, joystick limits and a debug
 * console. A click on the measured value gathers the displayed readings into a value array and
 * passes it to Excel1.WriteData. ReadPar ties the screen to the device object and to the
 * ExcelTimer/KeyEvent trigger state, so it needs RALVIDOR_Motion to be assigned before it runs.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Diagnostics;
using System.Windows.Threading;
using System.Windows.Media.Effects;
using System.Windows.Interop;
using System.Windows.Resources;
using Microsoft.Win32;
using Newtonsoft.Json;
using System.Diagnostics.Eventing.Reader;


namespace WpfApplication1
{
    public partial class RALVIDOR_MC : Window
    {
        private void tglbtnRefPntY2_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a bool?, so comparing with true sends both false and an indeterminate
            // null to the else branch, which means "REF,3,0" goes out unless the button is fully
            // checked. The 3 matches the Kanal index this class uses for Y2, and the label text
            // comes from the Language table at the current LanguageFlag.
            if (tglbtnRefPntY2.IsChecked == true)
            {
                //StatusAnzeigeReferenzierung
                RALVIDOR_Motion.SetCommand("REF,3,1");
                lbRefPntY2.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                RALVIDOR_Motion.SetCommand("REF,3,0");
                lbRefPntY2.Content = Language.RefOff[LanguageFlag];
            }
        }

        /// <summary>
        /// SelectionChanged is a bubbling routed event, so a selection change in any selector
        /// nested inside the tab control also arrives here and runs ReadPar again while tab 0 is
        /// selected.
        /// </summary>
        private void tabMainMenu_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            int SelTab;

            // The event can be raised before RALVIDOR_Motion is assigned, for instance while the
            // window is still being built, so nothing runs until it exists.
            if (RALVIDOR_Motion != null)
            {
                SelTab = tabMainMenu.SelectedIndex;

                // Only index 0 has a case, so selecting any other tab does nothing here, and in
                // particular dispatcherTimer is not started again when tab 0 is left.
                switch (SelTab)
                {
                    case 0: //Screen1
                        // The flag is raised and dispatcherTimer is stopped before ReadPar runs,
                        // so the settings are copied while the timer-driven update is halted.
                        RALVIDOR_Motion.Messwertflag.MesswertFlag = true;    //update measured value
                        dispatcherTimer.Stop();                         //measurement to screen
                        ReadPar();                                      //read settings
                        break;
                }
            }
        }

        /// <summary>
        /// Copies the screen settings for X1, X2, Y1 and Y2 (Kanal 0 to 3) into RALVIDOR_Motion,
        /// then applies the chosen spreadsheet trigger.
        /// </summary>
        public void ReadPar()
        {
            int SelExcelT;

            if (rbtnMX1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[0].Unit = 1;
                lbUnitMinX1.Content = "m";
                lbUnitMaxX1.Content = "m";
            }
            else if (rbtnMMX1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[0].Unit = 2;
                lbUnitMinX1.Content = "mm";
                lbUnitMaxX1.Content = "mm";
            }
            else if (rbtnUMX1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[0].Unit = 3;
                lbUnitMinX1.Content = "µm";
                lbUnitMaxX1.Content = "µm";
            }
            else if (rbtnINCHX1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[0].Unit = 4;
                lbUnitMinX1.Content = "inch";
                lbUnitMaxX1.Content = "inch";
            }
            else if (rbtnMILX1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[0].Unit = 5;
                lbUnitMinX1.Content = "thou";
                lbUnitMaxX1.Content = "thou";
            }
            else if (rbtnGaugeX1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[0].Unit = 6;
                lbUnitMinX1.Content = "µinch";
                lbUnitMaxX1.Content = "µinch";
            }
            try
            {
                RALVIDOR_Motion.Kanal[0].LTolerance = Convert.ToDouble(tbLTX1.Text);
                RALVIDOR_Motion.Kanal[0].UTolerance = Convert.ToDouble(tbUTX1.Text);
            }
            catch
            {
                RALVIDOR_Motion.Kanal[0].LTolerance = -999999;
                RALVIDOR_Motion.Kanal[0].UTolerance = 999999;
            }

            // Same unit mapping for X2 in Kanal[1].
            if (rbtnMX2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[1].Unit = 1;
                lbUnitMinX2.Content = "m";
                lbUnitMaxX2.Content = "m";
            }
            else if (rbtnMMX2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[1].Unit = 2;
                lbUnitMinX2.Content = "mm";
                lbUnitMaxX2.Content = "mm";
            }
            else if (rbtnUMX2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[1].Unit = 3;
                lbUnitMinX2.Content = "µm";
                lbUnitMaxX2.Content = "µm";
            }
            else if (rbtnINCHX2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[1].Unit = 4;
                lbUnitMinX2.Content = "inch";
                lbUnitMaxX2.Content = "inch";
            }
            else if (rbtnMILX2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[1].Unit = 5;
                lbUnitMinX2.Content = "thou";
                lbUnitMaxX2.Content = "thou";
            }
            else if (rbtnGaugeX2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[1].Unit = 6;
                lbUnitMinX2.Content = "µinch";
                lbUnitMaxX2.Content = "µinch";
            }
            // Same shared parse for X2, but the fallback range here is -99999 to 99999.
            try
            {
                RALVIDOR_Motion.Kanal[1].LTolerance = Convert.ToDouble(tbLTX2.Text);
                RALVIDOR_Motion.Kanal[1].UTolerance = Convert.ToDouble(tbUTX2.Text);
            }
            catch
            {
                RALVIDOR_Motion.Kanal[1].LTolerance = -99999;
                RALVIDOR_Motion.Kanal[1].UTolerance = 99999;
            }

            // Same unit mapping for Y1 in Kanal[2].
            if (rbtnMY1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[2].Unit = 1;
                lbUnitMinY1.Content = "m";
                lbUnitMaxY1.Content = "m";
            }
            else if (rbtnMMY1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[2].Unit = 2;
                lbUnitMinY1.Content = "mm";
                lbUnitMaxY1.Content = "mm";
            }
            else if (rbtnUMY1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[2].Unit = 3;
                lbUnitMinY1.Content = "µm";
                lbUnitMaxY1.Content = "µm";
            }
            else if (rbtnINCHY1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[2].Unit = 4;
                lbUnitMinY1.Content = "inch";
                lbUnitMaxY1.Content = "inch";
            }
            else if (rbtnMILY1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[2].Unit = 5;
                lbUnitMinY1.Content = "thou";
                lbUnitMaxY1.Content = "thou";
            }
            else if (rbtnGaugeY1.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[2].Unit = 6;
                lbUnitMinY1.Content = "µinch";
                lbUnitMaxY1.Content = "µinch";
            }
            // Same shared parse and ±99999 fallback for Y1.
            try
            {
                RALVIDOR_Motion.Kanal[2].LTolerance = Convert.ToDouble(tbLTY1.Text);
                RALVIDOR_Motion.Kanal[2].UTolerance = Convert.ToDouble(tbUTY1.Text);
            }
            catch
            {
                RALVIDOR_Motion.Kanal[2].LTolerance = -99999;
                RALVIDOR_Motion.Kanal[2].UTolerance = 99999;
            }

            // Same unit mapping for Y2 in Kanal[3].
            if (rbtnMY2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[3].Unit = 1;
                lbUnitMinY2.Content = "m";
                lbUnitMaxY2.Content = "m";
            }
            else if (rbtnMMY2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[3].Unit = 2;
                lbUnitMinY2.Content = "mm";
                lbUnitMaxY2.Content = "mm";
            }
            else if (rbtnUMY2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[3].Unit = 3;
                lbUnitMinY2.Content = "µm";
                lbUnitMaxY2.Content = "µm";
            }
            else if (rbtnINCHY2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[3].Unit = 4;
                lbUnitMinY2.Content = "inch";
                lbUnitMaxY2.Content = "inch";
            }
            else if (rbtnMILY2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[3].Unit = 5;
                lbUnitMinY2.Content = "thou";
                lbUnitMaxY2.Content = "thou";
            }
            else if (rbtnGaugeY2.IsChecked == true)
            {
                RALVIDOR_Motion.Kanal[3].Unit = 6;
                lbUnitMinY2.Content = "µinch";
                lbUnitMaxY2.Content = "µinch";
            }
            // Same shared parse and ±99999 fallback for Y2.
            try
            {
                RALVIDOR_Motion.Kanal[3].LTolerance = Convert.ToDouble(tbLTY2.Text);
                RALVIDOR_Motion.Kanal[3].UTolerance = Convert.ToDouble(tbUTY2.Text);
            }
            catch
            {
                RALVIDOR_Motion.Kanal[3].LTolerance = -99999;
                RALVIDOR_Motion.Kanal[3].UTolerance = 99999;
            }


            // SelectedIndex is -1 when nothing is selected and matches no case below, so
            // ExcelTimer and KeyEvent then stay as they were.
            SelExcelT = cbExcelTrigger.SelectedIndex;

            if (Excel1 != null)
            {
                // Runs on every ReadPar call whenever Excel1 exists, before the trigger is
                // applied, whatever trigger is selected.
                Excel1.Open.DontOpen = false;
            }

            // Cases 0 and 3 behave the same here: the timer is stopped and KeyEvent is cleared.
            // Case 1 also stops the timer but sets KeyEvent, and case 2 runs the timer instead.
            switch (SelExcelT)
            {                                                   //excel measured value trigger
                case 0:     ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
                case 1:     ExcelTimer.Stop();
                    KeyEvent = true;
                    break;
                case 2:     try
                    {
                        ExcelTimer.Stop();
                        // The text is read as whole seconds, so "5" gives a 5-second interval. The
                        // timer is stopped first and started after the interval is set, so
                        // counting begins from the new interval. Text that Convert.ToInt16
                        // rejects, such as an empty string, a fraction or a value beyond the Int16
                        // range, goes to the catch.
                        ExcelTimer.Interval = new TimeSpan(0, 0, 0, Convert.ToInt16(tbTimeSpan.Text), 0);
                        ExcelTimer.Start();
                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBTimeStep[LanguageFlag]);
                        // After the message, the combo box is set back to index 0, and KeyEvent is
                        // still cleared below, so a bad time entry leaves the timer stopped and no
                        // trigger active.
                        cbExcelTrigger.SelectedIndex = 0;
                    }
                    KeyEvent = false;
                    break;
                case 3:     ExcelTimer.Stop();
                    KeyEvent = false;
                    break;
            }
        }

        /// <summary>
        /// Steps the Y2 resolution label one entry down the DefaultRes list and sets Kanal[3].Res
        /// to the new index. For example, a label showing DefaultRes[4] becomes DefaultRes[3] and
        /// Res becomes 3. The match is an exact string comparison on the label content, so a label
        /// already at DefaultRes[0], or showing text that is not in the list, changes nothing.
        /// </summary>
        private void btnResMinusY2_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResY2.Content);

            if (ResVal == DefaultRes[6])
            {
                lbResY2.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[3].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResY2.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[3].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResY2.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[3].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResY2.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[3].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResY2.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[3].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResY2.Content = DefaultRes[0];
                RALVIDOR_Motion.Kanal[3].Res = 0;
            }

            // The write runs on every click, including clicks at the end of the range, with key
            // "RES", the Res number as text and "CHY2", so the stored value follows Kanal[3].Res
            // after each click.
            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[3].Res), "CHY2");
        }

        /// <summary>
        /// Mirror of the down step. Each click moves the Y2 label one DefaultRes entry up and sets
        /// Res to that index, so DefaultRes[5] becomes DefaultRes[6] with Res 6. At DefaultRes[6],
        /// or with text that is not in the list, nothing changes, but the value is still written.
        /// </summary>
        private void btnResPlusY2_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResY2.Content);

            if (ResVal == DefaultRes[0])
            {
                lbResY2.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[3].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResY2.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[3].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResY2.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[3].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResY2.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[3].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResY2.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[3].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResY2.Content = DefaultRes[6];
                RALVIDOR_Motion.Kanal[3].Res = 6;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[3].Res), "CHY2");
        }

        /// <summary>
        /// Same down step as for Y2, applied to lbResY1 and Kanal[2], with the result written under
        /// "CHY1".
        /// </summary>
        private void btnResMinusY1_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResY1.Content);

            if (ResVal == DefaultRes[6])
            {
                lbResY1.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[2].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResY1.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[2].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResY1.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[2].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResY1.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[2].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResY1.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[2].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResY1.Content = DefaultRes[0];
                RALVIDOR_Motion.Kanal[2].Res = 0;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[2].Res), "CHY1");
        }

        /// <summary>
        /// Same up step, capped at DefaultRes[6], for lbResY1 and Kanal[2], written under "CHY1".
        /// </summary>
        private void btnResPlusY1_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResY1.Content);

            if (ResVal == DefaultRes[0])
            {
                lbResY1.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[2].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResY1.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[2].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResY1.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[2].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResY1.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[2].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResY1.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[2].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResY1.Content = DefaultRes[6];
                RALVIDOR_Motion.Kanal[2].Res = 6;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[2].Res), "CHY1");
        }

        /// <summary>
        /// Down step for lbResX2 and Kanal[1], stopping at DefaultRes[0], written under "CHX2".
        /// </summary>
        private void btnResMinusX2_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResX2.Content);

            if (ResVal == DefaultRes[6])
            {
                lbResX2.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[1].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResX2.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[1].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResX2.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[1].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResX2.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[1].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResX2.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[1].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResX2.Content = DefaultRes[0];
                RALVIDOR_Motion.Kanal[1].Res = 0;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[1].Res), "CHX2");
        }

        /// <summary>
        /// Up step for lbResX2 and Kanal[1], stopping at DefaultRes[6], written under "CHX2".
        /// </summary>
        private void btnResPlusX2_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResX2.Content);

            if (ResVal == DefaultRes[0])
            {
                lbResX2.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[1].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResX2.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[1].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResX2.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[1].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResX2.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[1].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResX2.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[1].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResX2.Content = DefaultRes[6];
                RALVIDOR_Motion.Kanal[1].Res = 6;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[1].Res), "CHX2");
        }

        /// <summary>
        /// Down step for lbResX1 and Kanal[0], stopping at DefaultRes[0], written under "CHX1".
        /// </summary>
        private void btnResMinusX1_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResX1.Content);

            if (ResVal == DefaultRes[6])
            {
                lbResX1.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[0].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[0].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[0].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[0].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[0].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[0];
                RALVIDOR_Motion.Kanal[0].Res = 0;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[0].Res), "CHX1");
        }

        /// <summary>
        /// Up step for lbResX1 and Kanal[0], stopping at DefaultRes[6], written under "CHX1".
        /// </summary>
        private void btnResPlusX1_Click(object sender, RoutedEventArgs e)
        {
            string ResVal = "";

            ResVal = System.Convert.ToString(lbResX1.Content);

            if (ResVal == DefaultRes[0])
            {
                lbResX1.Content = DefaultRes[1];
                RALVIDOR_Motion.Kanal[0].Res = 1;
            }
            else if (ResVal == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[2];
                RALVIDOR_Motion.Kanal[0].Res = 2;
            }
            else if (ResVal == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[3];
                RALVIDOR_Motion.Kanal[0].Res = 3;
            }
            else if (ResVal == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[4];
                RALVIDOR_Motion.Kanal[0].Res = 4;
            }
            else if (ResVal == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[5];
                RALVIDOR_Motion.Kanal[0].Res = 5;
            }
            else if (ResVal == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[6];
                RALVIDOR_Motion.Kanal[0].Res = 6;
            }

            RunIni.Write("RES", Convert.ToString(RALVIDOR_Motion.Kanal[0].Res), "CHX1");
        }

        /// <summary>
        /// Collects up to six readings into fixed slots for Excel1.WriteData. Slot 0 holds the main
        /// measured value, slot 1 the value of the selected channel, slot 2 the digital value, and
        /// slots 3 to 5 temperatures T1 to T3. Each group has its own try, so one failed parse does
        /// not stop the groups after it.
        /// </summary>
        public void cvValX1_MouseDown(object sender, MouseButtonEventArgs e)
        {
            // LogPriNow is called before "PRI" is sent. The readings below are taken from the
            // labels as they stand when SetCommand returns.
            RALVIDOR_Motion.LogPriNow();
            RALVIDOR_Motion.SetCommand("PRI");

            //write keyevent output
            string[] ExcelNames = { "Nummer", "Zeit", "Messsystem", "Inkremental", "Digital", "T1", "T2", "T3" };

            //wait, read out measured value, write measured value in clipboard
            double[] ExcelValues = new double[6];
            // A slot that is never filled keeps 0 with a false flag, which lets a real reading of
            // 0 be told apart from a missing one.
            bool[] ValidExcel = new bool[6];

            //measured value copy to clibboard
            try
            {
                // The parse comes first, so the clipboard is only set when lbMeas holds a number.
                // The clipboard gets the label content itself, not the parsed double, and the true
                // argument keeps that data on the clipboard after the application exits.
                ExcelValues[0] = Convert.ToDouble(lbMeas.Content);
                ValidExcel[0] = true;
                System.Windows.Clipboard.SetDataObject(lbMeas.Content, true);
            }
            catch
            {
            }

            //incremental copy to clibboard
            try
            {
                // SelCh 1, 2 and 3 take X2, Y1 and Y2. SelCh 0, or any other value, leaves slot 1
                // unset, so X1 never fills this slot.
                if (RALVIDOR_Motion.ChEn.SelCh != 0)
                {
                    switch (RALVIDOR_Motion.ChEn.SelCh)
                    {
                        case 1: ExcelValues[1] = Convert.ToDouble(lbMeasX2.Content);
                            ValidExcel[1] = true;
                            break;
                        case 2: ExcelValues[1] = Convert.ToDouble(lbMeasY1.Content);
                            ValidExcel[1] = true;
                            break;
                        case 3: ExcelValues[1] = Convert.ToDouble(lbMeasY2.Content);
                            ValidExcel[1] = true;
                            break;
                    }
                }
            }
            catch
            {
            }

            //digital copy to clibboard
            try
            {
                // The && checks short-circuit in order: a missing window, an unloaded window or an
                // empty label skip the parse. Text that is not empty but cannot be parsed is
                // caught and leaves slot 2 unset.
                if ((Digit != null) && Digit.IsLoaded && (Convert.ToString(Digit.lbDigVal.Content) != ""))
                {
                    ExcelValues[2] = Convert.ToDouble(Digit.lbDigVal.Content);
                    ValidExcel[2] = true;
                }
            }
            catch
            {
            }

            try
            {
                // All three temperatures share one try, so a parse failure on T1 also skips T2 and
                // T3. The "0,00" test is an exact string match that skips that sensor, while other
                // zero spellings such as "0" are parsed and stored as 0.
                if ((TempMan != null) && TempMan.IsLoaded)
                {
                    if (Convert.ToString(TempMan.lbT1Temp.Content) != "0,00")
                    {
                        ExcelValues[3] = Convert.ToDouble(TempMan.lbT1Temp.Content);
                        ValidExcel[3] = true;
                    }
                    if (Convert.ToString(TempMan.lbT2Temp.Content) != "0,00")
                    {
                        ExcelValues[4] = Convert.ToDouble(TempMan.lbT2Temp.Content);
                        ValidExcel[4] = true;
                    }
                    if (Convert.ToString(TempMan.lbT3Temp.Content) != "0,00")
                    {
                        ExcelValues[5] = Convert.ToDouble(TempMan.lbT3Temp.Content);
                        ValidExcel[5] = true;
                    }
                }
            }
            catch
            {
            }

            // With no Excel1 the collected values are dropped, but the PRI command and the
            // clipboard copy have already happened.
            if (Excel1 != null)
                Excel1.WriteData(ExcelValues, ValidExcel, ExcelNames);
        }

        #region Joystick

        private void btnSetJoystick_Click(object sender, RoutedEventArgs e)
        {
            // Each of the four values is sent only if it lies between 0 and 255. For example, 300
            // is dropped while the others still go out, and 128 for the minimum sends "e50,0,128".
            // Text that is not a whole number in the Int16 range is dropped like an out-of-range
            // value, and the remaining values and the closing "es,0" are still sent.
            int TempVal = 0;

            //if channel 1
            TempVal = ParseJoyVal(tbJoyMin.Text);
            if ((TempVal >= 0) && (TempVal <= 255))
            {
                RALVIDOR_Motion.SetCommand(string.Format("e50,{0},{1}", 0, TempVal));                //schreibt in den FPGA
            }
            TempVal = ParseJoyVal(tbJoyMax.Text);
            if ((TempVal >= 0) && (TempVal <= 255))
            {
                RALVIDOR_Motion.SetCommand(string.Format("e51,{0},{1}", 0, TempVal));                //schreibt in den FPGA
            }
            TempVal = ParseJoyVal(tbJoyNeu.Text);
            if ((TempVal >= 0) && (TempVal <= 255))
            {
                RALVIDOR_Motion.SetCommand(string.Format("e52,{0},{1}", 0, TempVal));                //schreibt in den FPGA
            }
            TempVal = ParseJoyVal(tbJoyHys.Text);
            if ((TempVal >= 0) && (TempVal <= 255))
            {
                RALVIDOR_Motion.SetCommand(string.Format("e53,{0},{1}", 0, TempVal));                //schreibt in den FPGA
            }

            RALVIDOR_Motion.SetCommand(string.Format("es,{0}", 0));                                  //schreibt in den FPGA
        }

        /// <summary>
        /// Maps text that short.TryParse rejects, such as "abc", an empty string or "40000", to -1,
        /// which the 0 to 255 check in btnSetJoystick_Click always drops. Parsing allows a sign, so
        /// "-5" gives -5 and is dropped as well.
        /// </summary>
        private static int ParseJoyVal(string Text)
        {
            short Val;
            return short.TryParse(Text, out Val) ? Val : -1;
        }
        #endregion

        #region Tastkopfkompensation
        /// <summary>
        /// Stores the value of the second field as TKVal with TKState 2 and writes it back into the
        /// first field as Convert.ToString reformats it. For example, "2,50" returns as "2,5" under
        /// a comma-decimal culture. Both fields feed the same TKVal, so the last button pressed
        /// decides the state.
        /// </summary>
        private void btnSetTKVal2X1_Click(object sender, RoutedEventArgs e)
        {
            double TempVal = 0;

            try
            {
                TempVal = Convert.ToDouble(tbPV2X1.Text);
                RALVIDOR_Motion.Kanal[0].TKVal = TempVal;
                RALVIDOR_Motion.Kanal[0].TKState = 2;
                tbPV1X1.Text = Convert.ToString(TempVal);
            }
            catch
            {
                // On a parse failure both fields show "0", and the channel falls back to TKVal 0
                // with TKState 0.
                tbPV2X1.Text = "0";
                tbPV1X1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                RALVIDOR_Motion.Kanal[0].TKVal = 0;
                RALVIDOR_Motion.Kanal[0].TKState = 0;
            }
        }

        /// <summary>
        /// Same as the handler above but with TKState 1, and the value is mirrored into tbPV2X1. On
        /// failure only tbPV1X1 is reset, so tbPV2X1 keeps its previous text.
        /// </summary>
        private void btnSetTKVal1X1_Click(object sender, RoutedEventArgs e)
        {
            double TempVal = 0;

            try
            {
                TempVal = Convert.ToDouble(tbPV1X1.Text);
                RALVIDOR_Motion.Kanal[0].TKVal = TempVal;
                RALVIDOR_Motion.Kanal[0].TKState = 1;
                tbPV2X1.Text = Convert.ToString(TempVal);
            }
            catch
            {
                tbPV1X1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                RALVIDOR_Motion.Kanal[0].TKVal = 0;
                RALVIDOR_Motion.Kanal[0].TKState = 0;
            }
        }

        /// <summary>
        /// X2 counterpart with TKState 1 on Kanal[1]. On failure both X2 fields are reset to "0".
        /// </summary>
        private void btnSetTKVal1X2_Click(object sender, RoutedEventArgs e)
        {
            double TempVal = 0;

            try
            {
                TempVal = Convert.ToDouble(tbPV1X2.Text);
                RALVIDOR_Motion.Kanal[1].TKVal = TempVal;
                RALVIDOR_Motion.Kanal[1].TKState = 1;
                tbPV2X2.Text = Convert.ToString(TempVal);
            }
            catch
            {
                tbPV1X2.Text = "0";
                tbPV2X2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                RALVIDOR_Motion.Kanal[1].TKVal = 0;
                RALVIDOR_Motion.Kanal[1].TKState = 0;
            }
        }

        /// <summary>
        /// X2 counterpart with TKState 2 on Kanal[1], mirroring the value into tbPV1X2.
        /// </summary>
        private void btnSetTKVal2X2_Click(object sender, RoutedEventArgs e)
        {
            double TempVal = 0;

            try
            {
                TempVal = Convert.ToDouble(tbPV2X2.Text);
                RALVIDOR_Motion.Kanal[1].TKVal = TempVal;
                RALVIDOR_Motion.Kanal[1].TKState = 2;
                tbPV1X2.Text = Convert.ToString(TempVal);
            }
            catch
            {
                tbPV2X2.Text = "0";
                tbPV1X2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                RALVIDOR_Motion.Kanal[1].TKVal = 0;
                RALVIDOR_Motion.Kanal[1].TKState = 0;
            }
        }
        #endregion

        #region Debugger
        /// <summary>
        /// Acts on exact, case-sensitive text. Empty text and "#JOY" do nothing, and the listed "#"
        /// keywords run fixed sequences. Any other text goes to the device as a raw command.
        /// </summary>
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            if (tbTransmit.Text != "")
            {
                if (tbTransmit.Text != "#JOY")      //Command geht nur so, da im FPGA den gleichen Code mit Parametern hat,#JOY ist kein Wert oder Parameter mehr, erfordert eigenen Code
                {
                    // Each preset sends its EEPW address/value writes through SetReg one after
                    // another in the listed order, then confirms with a message. The three presets
                    // differ only in some of the written values.
                    if (tbTransmit.Text == "#PU41motion")
                    {
                        RALVIDOR_Motion.SetReg("EEPW,0000,A1014000");
                        RALVIDOR_Motion.SetReg("EEPW,0020,00000D1D");
                        RALVIDOR_Motion.SetReg("EEPW,0024,0000F004");
                        RALVIDOR_Motion.SetReg("EEPW,0028,31425550");
                        RALVIDOR_Motion.SetReg("EEPW,002C,746F6D20");
                        RALVIDOR_Motion.SetReg("EEPW,0030,006E6F69");
                        RALVIDOR_Motion.SetReg("EEPW,0038,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,003C,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0040,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0044,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0260,00010003");
                        RALVIDOR_Motion.SetReg("EEPW,03C0,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0520,00000000");

                        MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                    }
                    else if (tbTransmit.Text == "#PU41")
                    {
                        RALVIDOR_Motion.SetReg("EEPW,0000,00054210");
                        RALVIDOR_Motion.SetReg("EEPW,0020,00000D1D");
                        RALVIDOR_Motion.SetReg("EEPW,0024,0000F005");
                        RALVIDOR_Motion.SetReg("EEPW,0028,31425550");
                        RALVIDOR_Motion.SetReg("EEPW,002C,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0030,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0038,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,003C,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0040,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0044,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0260,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,03C0,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0520,00000000"); //Play auslösen
                        // DTMInit is called only after all register writes of this preset have
                        // been sent.
                        DTMInit("Dallavel");

                        MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                    }
                    else if (tbTransmit.Text == "#PU42")
                    {
                        RALVIDOR_Motion.SetReg("EEPW,0000,00044211");
                        RALVIDOR_Motion.SetReg("EEPW,0020,00000D1D");
                        RALVIDOR_Motion.SetReg("EEPW,0024,0000F006");
                        RALVIDOR_Motion.SetReg("EEPW,0028,32425550");
                        RALVIDOR_Motion.SetReg("EEPW,002C,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0030,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0038,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,003C,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0040,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0044,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0260,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,03C0,00000000");
                        RALVIDOR_Motion.SetReg("EEPW,0520,00000000"); //Play auslösen
                        DTMInit("RALVIDOR");

                        MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                    }
                    else if (tbTransmit.Text == "#DTM-INIT")
                    {
                        // This keyword only calls DTMInit. It sends no register writes and shows
                        // no message box.
                        DTMInit("Dallavel");
                    }
                    else if (tbTransmit.Text == "#SET-BMG")
                    {
                        // Sends its own fixed set of EEPW writes through SetReg, then shows the
                        // same confirmation as the presets.
                        RALVIDOR_Motion.SetReg("EEPW,0070,00000011");
                        
                        RALVIDOR_Motion.SetReg("EEPW,0350,447A0000"); // 1000
                        RALVIDOR_Motion.SetReg("EEPW,0354,09C407D0"); // 2500 - 2000
                        
                        RALVIDOR_Motion.SetReg("EEPW,007C,77371042"); // Beep Tasten R-Mode = True B-Mode = False

                        // Beep-Länge (soll immer gleich lang sein => den gesamten wert in beides reinschreiben)
                        RALVIDOR_Motion.SetReg("EEPW,032C,09640DAC");

                        RALVIDOR_Motion.SetReg("EEPW,0074,47AE147B");
                        RALVIDOR_Motion.SetReg("EEPW,0078,3F947AE1"); // 1,16
                        RALVIDOR_Motion.SetReg("EEPW,0050,0");

                        MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                    }
                    else
                    {
                        // Split always returns at least one element, so Datas[0] exists, and it is
                        // the text before the first comma. For example, "REF,3,1" gives "REF", and
                        // text without a comma gives the whole string.
                        string[] Datas = tbTransmit.Text.Split(',');

                        // Debug.cmd and DebugFlag are set before SetCommand, so they are already
                        // in place when the command is handed over.
                        RALVIDOR_Motion.Debug.cmd = Datas[0];
                        RALVIDOR_Motion.Debug.DebugFlag = true;

                        // The full original text is sent, not only Datas[0].
                        RALVIDOR_Motion.SetCommand(tbTransmit.Text);
                    }
                }
                
            }
        }

        /// <summary>
        /// Receives the type string passed by the "#PU41", "#PU42" and "#DTM-INIT" branches of
        /// btnTransmit_Click.
        /// </summary>
        private void DTMInit(string ChType)
        {

        }

        /// <summary>
        /// Empties the receive box only. It sends nothing to the device.
        /// </summary>
        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();
        }
        #endregion
    }
}
