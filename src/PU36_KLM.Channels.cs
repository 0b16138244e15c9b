/*
 * Drives a measuring window that shows channel 0 as a rotating needle with min and max markers
 * over a drawn scale, and channels 0 and 4 as horizontal bars. A timer tick reads values from
 * MFP2.Kanal and the window's labels, picks a power-of-ten zoom, and rotates the needle.
 * RenderTicks labels the scale with that same shared scale_view_faktor and offset, so the labels
 * and the needle stay in step. Button handlers send text commands through MFP2.SetCommand, reset
 * each channel's Max/Min pair, and save visibility and resolution choices through RunIni.Write. A
 * click on the value area collects the selected readings for SendData, and a service button opens
 * a service menu after a date-based password or domain check.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.NetworkInformation;
using System.Runtime.CompilerServices;
using System.Text.RegularExpressions;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.TextFormatting;
using System.Windows.Shapes;

namespace WpfApplication1
{
    public partial class PU36_KLM : Window
    {
        #region Window Functions

        /// <summary>
        /// Rebuilt every time the tooltip opens, so it always shows the device's current type,
        /// serial number and firmware, one per line with tab alignment.
        /// </summary>
        private void NameDevice_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            lbNameDevice.ToolTip = string.Format("TYP\t: {0}\nSNR\t: {1}\nFW\t: {2}",
                                            MFP2.DeviceInformation.Kennung,
                                            MFP2.DeviceInformation.Seriennummer,
                                            MFP2.DeviceInformation.FWversion);
        }

        /// <summary>
        /// Searches every enumerator under HKLM\SYSTEM\CurrentControlSet\Enum, not only USB, for
        /// device keys whose name starts with the given vendor and product id. For each instance
        /// below a match it reads "Device Parameters\PortName". The returned list is empty when
        /// nothing matches, and it can hold ports of devices that are no longer plugged in.
        /// </summary>
        private List<string> ComPortNames(String VID, String PID)
        {
            // The ids go into the pattern unescaped, and the '.' between them matches any single
            // separator character, such as the '&' in "VID_0403&PID_6001".
            Regex serialPortRegex = new Regex(string.Format("^VID_{0}.PID_{1}", VID, PID), RegexOptions.IgnoreCase);
            List<string> salida = new List<string>();
            Microsoft.Win32.RegistryKey RecorrerUSBSubkeys = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SYSTEM\CurrentControlSet\Enum");
            foreach (String subKeyNameUSB in RecorrerUSBSubkeys.GetSubKeyNames())
            {
                Microsoft.Win32.RegistryKey USBsubDirs = RecorrerUSBSubkeys.OpenSubKey(subKeyNameUSB);
                foreach (String subKeyName in USBsubDirs.GetSubKeyNames())
                {
                    if (serialPortRegex.Match(subKeyName).Success)
                    {
                        Microsoft.Win32.RegistryKey subDir = USBsubDirs.OpenSubKey(subKeyName);
                        foreach (String Instancesubkey in subDir.GetSubKeyNames())
                        {
                            // Each instance key, for example a serial number, has its own port, so
                            // one VID/PID can add several names.
                            Microsoft.Win32.RegistryKey subsubDir = subDir.OpenSubKey(Instancesubkey).OpenSubKey("Device Parameters");
                            salida.Add((string)subsubDir.GetValue("PortName"));
                        }
                    }
                }
            }
            return salida;
        }

        /// <summary>
        /// Updates the analog needle, its max/min markers and the two bar displays. Every block
        /// sits inside a catch-all, so a value that cannot be converted leaves that display where
        /// it was on the previous tick.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            RenderTicks();
            //update needle position and digital bar
            double X1 = 0;
            double Max = 0, Min = 0;
            //holding position of the needle for measuremnet value in mastermode
            if (MFP2.Kanal[0].Messwert != null)
            {
                try
                {
                    // Status texts in the measurement label mean there is no number to show, so
                    // the needle is parked at X1 = 0 and the max/min stay at 0.
                    if (Convert.ToString(lbMeas.Content) != "no Device" &&
                        Convert.ToString(lbMeas.Content) != "Error" &&
                        Convert.ToString(lbMeas.Content) != "error" &&
                        Convert.ToString(lbMeas.Content) != "Out of Range" &&
                        Convert.ToString(lbMeas.Content) != "Missing Probe")
                    {
                        //max & min
                        Max = Convert.ToDouble(lbMaxX1.Content) - offset;
                        // Max and Min have the offset removed so that they line up with X1 on the
                        // same scale. Unlike X1, they are not multiplied by Coeff.
                        Min = Convert.ToDouble(lbMinX1.Content) - offset;
                        X1 = Convert.ToDouble(lbMeas.Content);
                        X1 = MFP2.Kanal[0].Coeff * X1;
                        X1 = X1 - offset;
                    }
                    else
                        X1 = 0;
                    // Maps a value to scale position X1*scale_view_faktor + 30, using the same
                    // angle formula RenderTicks uses for tick i. With a factor of 10, X1 = 0.5
                    // lands on tick 35.
                    winkel = (mOverallAngle / (mMax - mMin)) * ((X1 * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    // Auto-ranging: while the needle would swing past ±31.2° it zooms out by 10,
                    // stopping at factor 1. The loop below zooms in while the angle is under
                    // 3.12°, stopping at 1000. This can override a factor the user chose with the
                    // scale buttons on the very next tick.
                    while (scale_view_faktor != 1 && Math.Abs(winkel) > 31.2f)
                    {
                        scale_view_faktor /= 10;
                        winkel = (mOverallAngle / (mMax - mMin)) * ((X1 * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    }
                    while (scale_view_faktor != 1000 && Math.Abs(winkel) < 3.12f)
                    {
                        scale_view_faktor *= 10;
                        winkel = (mOverallAngle / (mMax - mMin)) * ((X1 * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    }
                    // Final clamp, so values that are still out of range at factor 1 pin the
                    // needle at the scale end.
                    if (winkel > 31.2f)
                        winkel = 31.2f;
                    if (winkel < -31.2f)
                        winkel = -31.2f;
                    RotateTransform rt = new RotateTransform(winkel);
                    cvZeiger.RenderTransform = rt;

                    // Markers use the current zoom factor and are clamped a little wider (±32°)
                    // than the needle.
                    winkel_max = (mOverallAngle / (mMax - mMin)) * ((Max * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    if (winkel_max > 32)
                        winkel_max = 32;
                    else if (winkel_max < -32)
                        winkel_max = -32;
                    winkel_min = (mOverallAngle / (mMax - mMin)) * ((Min * scale_view_faktor) + 30) - (mOverallAngle / 2);
                    if (winkel_min > 32)
                        winkel_min = 32;
                    else if (winkel_min < -32)
                        winkel_min = -32;
                    RotateTransform rt2 = new RotateTransform(winkel_max);
                    cvZeiger_Max.RenderTransform = rt2;
                    RotateTransform rt3 = new RotateTransform(winkel_min);
                    cvZeiger_Min.RenderTransform = rt3;
                }
                catch { }
            }
            // Bar for channel 0 wraps instead of saturating: the length is the remainder of
            // |value| over basVal, scaled to Length. For example, with basVal 10 and Length 200,
            // 23 gives remainder 3 and a width of 60. A value of exactly 0 matches neither branch,
            // so the widths keep their last values.
            if (MFP2.Kanal[0].Messwert != null)
            {
                try
                {
                    // The bar is only updated while MFP2.Open() returns 0.
                    if (MFP2 != null && MFP2.Open() == 0)
                    {
                        curVal = Convert.ToDouble(MFP2.Kanal[0].Messwert);
                        if (curVal > 0)
                        {
                            double BasValIndex = Math.Floor(curVal / basVal);
                            if (BasValIndex > 0)
                            {
                                double tmpVal = curVal - (basVal * BasValIndex);
                                actLength = (tmpVal * Length / basVal);
                            }
                            else
                                actLength = (curVal * Length / basVal);
                            // Positive values grow the right rectangle and collapse the left one,
                            // so only one side is ever drawn.
                            rectleft.Width = 0;
                            rectright.Width = actLength;
                        }
                        else if (curVal < 0)
                        {
                            double curVAlNeg = curVal * -1;
                            double BasValIndex = Math.Floor(curVAlNeg / basVal);
                            if (BasValIndex > 0)
                            {
                                double tmpVal = curVAlNeg - (basVal * BasValIndex);
                                actLength = (tmpVal * Length / basVal);
                            }
                            else
                                actLength = (curVAlNeg * Length / basVal);

                            rectright.Width = 0;
                            rectleft.Width = actLength;
                            // Shifts the left rectangle by Length - actLength so that its right
                            // edge stays at the centre line. With Length 200 and width 60, the
                            // margin is 140.
                            rectleft.Margin = new Thickness((-1 * (actLength - Length)), 0, 0, 0);
                        }
                    }
                }
                catch { }
            }
            // Bar for channel 4 saturates instead of wrapping: once |value| reaches basVal it is
            // drawn at full Length.
            if (MFP2.Kanal[4].Messwert != null)
            {
                try
                {
                    if (MFP2 != null && MFP2.Open() == 0)
                    {
                        curVal = Convert.ToDouble(MFP2.Kanal[4].Messwert);
                        if (curVal > 0)
                        {
                            if (Math.Floor(curVal / basVal) > 0)
                                actLength = Length;
                            else
                                actLength = (curVal * Length / basVal);
                            rectleftChA.Width = 0;
                            rectrightChA.Width = actLength;
                        }
                        else if (curVal < 0)
                        {
                            double curVAlNeg = curVal * -1;

                            if (Math.Floor(curVAlNeg / basVal) > 0)
                                actLength = Length;
                            else
                                actLength = (curVAlNeg * Length / basVal);

                            rectrightChA.Width = 0;
                            rectleftChA.Width = actLength;
                            // Same right-alignment against the centre as the channel 0 bar.
                            rectleftChA.Margin = new Thickness((-1 * (actLength - Length)), 0, 0, 0);
                        }
                    }
                }
                catch { }
            }
        }

        /// <summary>
        /// Redraws the whole scale on the Ticks canvas from scratch: one line per integer step from
        /// mMin to mMax, rotated about the canvas centre. Labels are placed on the same rotation.
        /// It does nothing until the canvas exists.
        /// </summary>
        private void RenderTicks()
        {
            if (Ticks == null)
                return;
            Ticks.Children.Clear();
            for (double i = mMin; i <= mMax; i += 1)
            {
                // The angle for tick i matches the needle formula in dispatcherTimer_Tick, which
                // keeps the needle and labels aligned.
                RotateTransform rt = new RotateTransform(mOverallAngle / (mMax - mMin) * (i) - mOverallAngle / 2, Ticks.ActualWidth / 2, Ticks.ActualHeight / 2);

                TextBlock text = new TextBlock();
                // Converts the tick position back to a value. At factor 10 with offset 0, tick 35
                // reads 0.5 and tick 30 reads 0.
                text.Text = string.Format("{0}", ((i - 30) / scale_view_faktor) + offset);

                // calculate point on circle

                Point textPoint = rt.Transform(new Point(Ticks.ActualWidth / 2, LineYMax - 10));
                // The rotated point is the label's centre, so half the measured text size is
                // subtracted to centre the text on it.
                Size textSize = CalculateTextSize(text.Text, text.FontSize);

                TranslateTransform tt = new TranslateTransform();
                tt.X = textPoint.X - textSize.Width / 2;
                tt.Y = textPoint.Y - textSize.Height / 2;

                text.RenderTransform = tt;
                text.Foreground = Brushes.White;

                // Uses the window's own FontWeight, the same one CalculateTextSize measures with.
                text.FontWeight = FontWeight;


                Line line = new Line();

                // Long, thick, labelled lines at every 20th step, except within 10 steps of the
                // end, plus the last tick. Long thin labelled lines at the other multiples of 10,
                // medium labelled lines at multiples of 5, and short unlabelled lines for the
                // rest.
                if (i % 20 == 0 && mMax - i > 10 || i == mMax)
                {
                    line.Y1 = LineYStart;
                    line.Y2 = LineYMax;
                    line.StrokeThickness = 3;
                    Ticks.Children.Add(text);
                }
                else if (i % 10 == 0)
                {
                    line.Y1 = LineYStart;
                    line.Y2 = LineYMax;
                    line.StrokeThickness = 1;
                    Ticks.Children.Add(text);
                }
                else if (i % 5 == 0)
                {
                    line.Y1 = LineYStart;
                    line.Y2 = LineYMid;
                    line.StrokeThickness = 1;
                    Ticks.Children.Add(text);
                }
                else
                {
                    line.Y1 = LineYStart;
                    line.Y2 = LineYMin;
                    line.StrokeThickness = 1;
                }


                line.Stroke = Brushes.White;
                line.X1 = Ticks.ActualWidth / 2;
                line.X2 = Ticks.ActualWidth / 2;
                line.RenderTransform = rt;

                Ticks.Children.Add(line);
            }
        }

        /// <summary>
        /// Measures text with the window's font family, style, weight and stretch at the given
        /// size, so labels can be centred before they are shown.
        /// </summary>
        private Size CalculateTextSize(string tString, double tFontSize)
        {
            Typeface typeface = new Typeface(this.FontFamily, this.FontStyle, this.FontWeight, this.FontStretch);
            FormattedText formattedText = new FormattedText(tString, System.Globalization.CultureInfo.CurrentCulture, FlowDirection.LeftToRight, typeface, tFontSize, this.Foreground);
            return new Size(formattedText.Width, formattedText.Height);
        }

        /// <summary>
        /// Cycles the zoom 1 → 10 → 100 → 1000 → 1, with any other value resetting to 1, then
        /// redraws the labels. The timer's auto-ranging can change the factor again.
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
                default:
                    scale_view_faktor = 1;
                    break;
            }
            RenderTicks();
        }

        /// <summary>
        /// Reverse cycle: 1 → 1000 → 100 → 10 → 1, with any other value resetting to 1.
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
                default:
                    scale_view_faktor = 1;
                    break;
            }
            RenderTicks();
        }

        /// <summary>
        /// Window height is a base of 135 plus the height of each visible section. Sections set to
        /// Hidden add nothing.
        /// </summary>
        private void ResizeWindow()
        {
            double Hight = 135;        //Flexibel, bzw. wird von den anderen Werten dazugenommen
            if (cvAnalogBar_A.Visibility == Visibility.Visible)
                Hight += cvAnalogBar_A.Height;
            if (cvDigitalControl_X1.Visibility == Visibility.Visible)
                Hight += cvDigitalControl_X1.Height;
            if (cvAnalogBar_Dallavel.Visibility == Visibility.Visible)
                Hight += cvAnalogBar_Dallavel.Height;

            this.Height = Hight;
        }
        #endregion

        #region Button Functions
        private void btnSetZero_Click(object sender, RoutedEventArgs e)
        {
           
        }

        /// <summary>
        /// Sends a zero preset for the selected channel, then sets Max to -99999 and Min to 99999
        /// so the next reading replaces both.
        /// </summary>
        private void btnSetZeroA_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand($"PRE,{IG_Channel},0");
            MFP2.Kanal[IG_Channel].Max = -99999;
            MFP2.Kanal[IG_Channel].Min = 99999;
            MFP2.Kanal[IG_Channel].Offset = true;
            lbDZ_A.Visibility = Visibility.Visible;
        }
        #endregion

  
        #region X1
        /// <summary>
        /// If the channel reports an error, the user can first confirm a clear command. The preset
        /// is sent either way.
        /// </summary>
        private void btnSetRefX1_Click(object sender, RoutedEventArgs e)
        {
            string sSend = "";
            if (MFP2.Kanal[0].Error && MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
            {
                MFP2.SetCommand("IPCLE,0");
            }
            sSend = Convert.ToString(MFP2.Kanal[0].Preset);
            // Replaces a decimal comma with a point so the device always gets point notation,
            // whatever the current culture. A preset of 1,5 is sent as "e02,0,1.5".
            sSend = "e02,0," + sSend.Replace(",", ".");

            MFP2.SetCommand(sSend);
            MFP2.Kanal[0].Max = -99999;
            MFP2.Kanal[0].Min = 99999;
            MFP2.Kanal[0].Offset = true;
            lbDZ_X1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Unlike the reference button, an error state sends only the clear command (if confirmed)
        /// and no zero command. Both paths still reset Max/Min and the local offset.
        /// </summary>
        private void btnSetZeroX1_Click(object sender, RoutedEventArgs e)
        {
            if (MFP2.Kanal[0].Error)
            {
                if (MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    MFP2.SetCommand("IPCLE,0");
                }
            }
            else
            {
                MFP2.SetCommand("e02,0,0.0");
            }
            MFP2.Kanal[0].Max = -99999;
            MFP2.Kanal[0].Min = 99999;
            offset = 0;
            MFP2.Kanal[0].Offset = true;
            lbDZ_X1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Clears the channel 0 offset on the device and locally, and hides its offset indicator.
        /// </summary>
        private void btnClrX1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("e03,0,0.0");
            MFP2.Kanal[0].Max = -99999;
            MFP2.Kanal[0].Min = 99999;
            offset = 0;
            MFP2.Kanal[0].Offset = false;
            lbDZ_X1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Finds the label's current text in DefaultRes and moves one entry up, storing the new
        /// index as Res. At index 6, or with text not in the table, nothing changes, but the value
        /// is still written to the INI. Only channels 4 and 5 are saved, to sections CHA and CHB.
        /// </summary>
        private void btnResAPlus_Click(object sender, RoutedEventArgs e)
        {
            string s = "";
            s = Convert.ToString(lbResY3.Content);
            if (s == DefaultRes[0])
            {
                lbResY3.Content = DefaultRes[1];
                MFP2.Kanal[IG_Channel].Res = 1;
            }
            else if (s == DefaultRes[1])
            {
                lbResY3.Content = DefaultRes[2];
                MFP2.Kanal[IG_Channel].Res = 2;
            }
            else if (s == DefaultRes[2])
            {
                lbResY3.Content = DefaultRes[3];
                MFP2.Kanal[IG_Channel].Res = 3;
            }
            else if (s == DefaultRes[3])
            {
                lbResY3.Content = DefaultRes[4];
                MFP2.Kanal[IG_Channel].Res = 4;
            }
            else if (s == DefaultRes[4])
            {
                lbResY3.Content = DefaultRes[5];
                MFP2.Kanal[IG_Channel].Res = 5;
            }
            else if (s == DefaultRes[5])
            {
                lbResY3.Content = DefaultRes[6];
                MFP2.Kanal[IG_Channel].Res = 6;
            }
            if (IG_Channel == 4)
            {
                RunIni.Write("RES", Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHA");
            }
            if (IG_Channel == 5)
            {
                RunIni.Write("RES", Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHB");
            }
        }

        /// <summary>
        /// Mirror of the plus button: moves one entry down and stops at index 0.
        /// </summary>
        private void btnResAMinus_Click(object sender, RoutedEventArgs e)
        {
            string s = "";
            s = Convert.ToString(lbResY3.Content);
            if (s == DefaultRes[6])
            {
                lbResY3.Content = DefaultRes[5];
                MFP2.Kanal[IG_Channel].Res = 5;
            }
            else if (s == DefaultRes[5])
            {
                lbResY3.Content = DefaultRes[4];
                MFP2.Kanal[IG_Channel].Res = 4;
            }
            else if (s == DefaultRes[4])
            {
                lbResY3.Content = DefaultRes[3];
                MFP2.Kanal[IG_Channel].Res = 3;
            }
            else if (s == DefaultRes[3])
            {
                lbResY3.Content = DefaultRes[2];
                MFP2.Kanal[IG_Channel].Res = 2;
            }
            else if (s == DefaultRes[2])
            {
                lbResY3.Content = DefaultRes[1];
                MFP2.Kanal[IG_Channel].Res = 1;
            }
            else if (s == DefaultRes[1])
            {
                lbResY3.Content = DefaultRes[0];
                MFP2.Kanal[IG_Channel].Res = 0;
            }
            if (IG_Channel == 4)
            {
                RunIni.Write("RES", Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHA");
            }
            if (IG_Channel == 5)
            {
                RunIni.Write("RES", Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHB");
            }
        }

        /// <summary>
        /// Hides the A bar, shrinks the window, stops dispatcherTimer if it runs, and saves the
        /// disabled state under CHA.
        /// </summary>
        private void btnChADis_Click(object sender, RoutedEventArgs e)
        {
            cvAnalogBar_A.Visibility = Visibility.Hidden;
            ResizeWindow();
            if (dispatcherTimer != null && dispatcherTimer.IsEnabled)
            {
                dispatcherTimer.Stop();
            }
            tglbtnAEn.IsChecked = false;
            lbAEnabled.Content = "Disabled";
            RunIni.Write("EN", "0", "CHA");
        }

        /// <summary>
        /// Hides the Dallavel bar and saves EN=0 under CHA_T. The Dallavel connection itself is
        /// left open here.
        /// </summary>
        private void btnChDallavelDis_Click(object sender, RoutedEventArgs e)
        {
            cvAnalogBar_Dallavel.Visibility = Visibility.Hidden;
            ResizeWindow();
            tglbtnDallavelEn.IsChecked = false;
            lbDallavelEnabled.Content = "Disabled";
            RunIni.Write("EN", "0", "CHA_T");
        }

        private void btnChX1Dis_Click(object sender, RoutedEventArgs e)//X1 wird ausgeblendet
        {
            cvDigitalControl_X1.Visibility = Visibility.Hidden;
            ResizeWindow();
            tglbtnX1En.IsChecked = false;
            lbX1Enabled.Content = "Disabled";
            RunIni.Write("EN", "0", "CHX1");
        }

        /// <summary>
        /// Shows or hides the X1 section and saves the choice under CHX1. The window is not resized
        /// here.
        /// </summary>
        private void tglbtnX1En_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnX1En.IsChecked == true)//X1 anzeigen
            {
                cvDigitalControl_X1.Visibility = Visibility.Visible;
                lbX1Enabled.Content = "Enabled";
                RunIni.Write("EN", "1", "CHX1");

            }
            else
            {
                cvDigitalControl_X1.Visibility = Visibility.Hidden;
                lbX1Enabled.Content = "Disabled";
                RunIni.Write("EN", "0", "CHX1");
            }
        }

        /// <summary>
        /// Enabling A also restarts dispatcherTimer, and disabling stops it. The state is saved
        /// under CHA.
        /// </summary>
        private void tglbtnAEn_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnAEn.IsChecked == true)
            {
                cvAnalogBar_A.Visibility = Visibility.Visible;//Leiste für A-Ausgang wird angezeigt

                lbAEnabled.Content = "Enabled";
                if (dispatcherTimer != null)
                {
                    dispatcherTimer.Start();
                }
                RunIni.Write("EN", "1", "CHA");
            }
            else
            {
                cvAnalogBar_A.Visibility = Visibility.Hidden;
                lbAEnabled.Content = "Disabled";
                if (dispatcherTimer != null && dispatcherTimer.IsEnabled)
                {
                    dispatcherTimer.Stop();
                }
                RunIni.Write("EN", "0", "CHA");
            }
        }

        /// <summary>
        /// On enable, loads the Dallavel USB link only when IsOpen() returns 0, then binds the
        /// measurement, min and max labels only when IsOpen() returns 1. On disable, it closes the
        /// link.
        /// </summary>
        private void tglbtnDallavelEn_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnDallavelEn.IsChecked == true)
            {
                cvAnalogBar_Dallavel.Visibility = Visibility.Visible;
                lbDallavelEnabled.Content = "Enabled";
                RunIni.Write("EN", "1", "CHA_T");
                if (Dallavel.IsOpen() == 0)
                    Dallavel.LoadDallavelUSB();
                if (Dallavel.IsOpen() == 1)
                {
                    Dallavel.SetChannel_Dallavel(ref lbMeasA, ref lbMin1, ref lbMax1);//DallavelEN muss true sein, bzw. die Leise "cvAnalogBar_Dallavel" sichtbar
                }
            }
            else
            {
                cvAnalogBar_Dallavel.Visibility = Visibility.Hidden;
                lbDallavelEnabled.Content = "Disabled";
                RunIni.Write("EN", "0", "CHA_T");
                Dallavel.Close();
            }
        }

        private void rbtnProbeValue1_Click(object sender, RoutedEventArgs e)
        {
        }

        private void rbtnProbeValue2_Click(object sender, RoutedEventArgs e)
        {
        }

        private void TabX1_GotFocus(object sender, RoutedEventArgs e)
        {
        }

        private void rbtnResolutionX1_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Opens a keypad window for the channel 0 preset, seeded with the current value. A new one
        /// is created only when none exists or the previous one has closed, so at most one is open
        /// at a time.
        /// </summary>
        private void btnPreShortX1_Click(object sender, RoutedEventArgs e)
        {
            if (Key == null)
            {
                Key = new Keyboard();
                Key.Wert = MFP2.Kanal[0].Preset;
                Key.Result = false;
                Key.Closed += frmKeyPreX1_closing;
                Key.Topmost = true;
                Key.Show();
            }
            else if (!Key.IsLoaded)
            {
                Key = new Keyboard();
                Key.Wert = MFP2.Kanal[0].Preset;
                Key.Result = false;
                Key.Closed += frmKeyPreX1_closing;
                Key.Topmost = true;
                Key.Show();
            }
        }

        /// <summary>
        /// Applies the typed value only when the keypad reports Result true, then detaches itself
        /// so a reused window does not fire twice. The button shows the preset with five decimals
        /// in the current culture's format.
        /// </summary>
        private void frmKeyPreX1_closing(object sender, EventArgs e)
        {
            if (Key.Result)
            {
                MFP2.Kanal[0].Preset = Key.Wert;
            }
            Key.Closed -= frmKeyPreX1_closing;
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2.Kanal[0].Preset);
        }

        /// <summary>
        /// Steps the X1 resolution down one DefaultRes entry, stopping at 0, and always saves Res
        /// under CHX1.
        /// </summary>
        private void btnResMinusX1_Click(object sender, RoutedEventArgs e)
        {
            string s = "";
            s = Convert.ToString(lbResX1.Content);
            if (s == DefaultRes[6])
            {
                lbResX1.Content = DefaultRes[5];
                MFP2.Kanal[0].Res = 5;
            }
            else if (s == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[4];
                MFP2.Kanal[0].Res = 4;
            }
            else if (s == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[3];
                MFP2.Kanal[0].Res = 3;
            }
            else if (s == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[2];
                MFP2.Kanal[0].Res = 2;
            }
            else if (s == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[1];
                MFP2.Kanal[0].Res = 1;
            }
            else if (s == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[0];
                MFP2.Kanal[0].Res = 0;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[0].Res), "CHX1");
        }

        /// <summary>
        /// Steps the X1 resolution up one DefaultRes entry, stopping at 6, and always saves Res
        /// under CHX1.
        /// </summary>
        private void btnResPlusX1_Click(object sender, RoutedEventArgs e)
        {
            string s = "";
            s = Convert.ToString(lbResX1.Content);
            if (s == DefaultRes[0])
            {
                lbResX1.Content = DefaultRes[1];
                MFP2.Kanal[0].Res = 1;
            }
            else if (s == DefaultRes[1])
            {
                lbResX1.Content = DefaultRes[2];
                MFP2.Kanal[0].Res = 2;
            }
            else if (s == DefaultRes[2])
            {
                lbResX1.Content = DefaultRes[3];
                MFP2.Kanal[0].Res = 3;
            }
            else if (s == DefaultRes[3])
            {
                lbResX1.Content = DefaultRes[4];
                MFP2.Kanal[0].Res = 4;
            }
            else if (s == DefaultRes[4])
            {
                lbResX1.Content = DefaultRes[5];
                MFP2.Kanal[0].Res = 5;
            }
            else if (s == DefaultRes[5])
            {
                lbResX1.Content = DefaultRes[6];
                MFP2.Kanal[0].Res = 6;
            }
            RunIni.Write("RES", Convert.ToString(MFP2.Kanal[0].Res), "CHX1");
        }

        /// <summary>
        /// Builds a record of the readings chosen by the Transfer flags and hands it to
        /// SendData.WriteData.
        /// </summary>
        private void cvValX1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
        {
            //Alle Daten, die per Checkbox ausgewählt geworden sind, werden bei einem MOuseclick im Digitalen Modus zwischengespeichert und an ein "SendDataClass"-Objekt übergeben

            string[] header = new string[idx + 3];
            // Header keeps two fixed columns, then one name per selected flag. The k-th selected
            // flag takes HeaderCheckBox[k-1], so the names follow selection order, not the flag
            // index.
            int j = 1;
            header[0] = "Nummer";
            header[1] = "Zeit";
            for (int i = 0; i < Transfer.Length; i++)
            {
                if (Transfer[i])
                {
                    j++;
                    header[j] = HeaderCheckBox[j - 2];
                }
            }
            double[] data = new double[idx + 1];
            bool[] available = new bool[idx + 1];        //Erwartungswert = Anzahl an möglichen CheckBoxen
            // l advances once per selected flag, so data and available are packed with no gaps for
            // unselected values. A slot whose source window is closed, or whose text does not
            // convert, stays 0 with available false.
            int l = -1;
            // Selecting the primary measurement also copies its label text to the clipboard.
            try { if (Transfer[0]) { l++; data[l] = Convert.ToDouble(lbMeas.Content); available[l] = true; System.Windows.Clipboard.SetDataObject(lbMeas.Content, true); } } catch { } //Messwert Primär
            try { if (Transfer[1]) { l++; data[l] = Convert.ToDouble(lbMinX1.Content); available[l] = true; } } catch { } //Minimalwert Primär
            try { if (Transfer[2]) { l++; data[l] = Convert.ToDouble(lbMaxX1.Content); available[l] = true; } } catch { } //Maximalwert Primär

            try { if (Transfer[3]) { l++; data[l] = Convert.ToDouble(lbMeas1.Content); available[l] = true; } } catch { } //Messwert Sekundär
            try { if (Transfer[4]) { l++; data[l] = Convert.ToDouble(lbMin1.Content); available[l] = true; } } catch { } //Minimalwert Sekundär
            try { if (Transfer[5]) { l++; data[l] = Convert.ToDouble(lbMax1.Content); available[l] = true; } } catch { } //Maximalwert Sekundär

            try { if (Transfer[6]) { l++; if (TempMan != null && TempMan.IsLoaded) { data[l] = Convert.ToDouble(TempMan.lbT1Temp.Content); available[l] = true; } } } catch { } //Temperatur Probe 1
            try { if (Transfer[7]) { l++; if (TempMan != null && TempMan.IsLoaded) { data[l] = Convert.ToDouble(TempMan.lbT2Temp.Content); available[l] = true; } } } catch { } //Temperatur Probe 2
            try { if (Transfer[8]) { l++; if (TempMan != null && TempMan.IsLoaded) { data[l] = Convert.ToDouble(TempMan.lbT3Temp.Content); available[l] = true; } } } catch { } //Temperatur Mainboard
            try { if (Transfer[9]) { l++; if (Digit != null && Digit.IsLoaded) { data[l] = Convert.ToDouble(Digit.lbDigVal.Content); available[l] = true; } } } catch { } //Digitalausgang

            try { if (Transfer[10]) { l++; data[l] = Convert.ToDouble(lbMeasA.Content); available[l] = true; } } catch { } //Dallavel
            SendData.WriteData(data, available, header);

        }
        #endregion


        #region Service

        /// <summary>
        /// Opens the service menu in one of three ways: the time-based password or the domain match
        /// give full access, and the master password gives a restricted menu.
        /// </summary>
        private void btnConPC_Click(object sender, RoutedEventArgs e)
        {
            DateTime x = DateTime.Now;
            WpfApplication1.Security.RALVIDOR_check_entry check = new WpfApplication1.Security.RALVIDOR_check_entry();

            // Built from the first letter of the English weekday name, then day, hour, month and
            // minute, all without zero padding. For example, Tuesday the 3rd of July at 14:05
            // gives "T31475", and it changes every minute.
            string Password = Convert.ToString(x.DayOfWeek).Substring(0, 1) + Convert.ToString(x.Day) + Convert.ToString(x.Hour) + Convert.ToString(x.Month) + Convert.ToString(x.Minute);
            if (tbPC.Text == Password)
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
                btnSetIPCLE1.IsEnabled = true;
                tglbtnRegelungX1.IsEnabled = true;
                tglbtnRegelungX2.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;
                btnSetIPRateX2.IsEnabled = true;
                btnDTM.IsEnabled = true;

                // Syncs the two control toggles with the device's stored state for channels 0 and
                // 1. An undefined state sends a query and leaves the toggle unchanged.
                for (int i = 0; i < 2; i++)
                {
                    switch (MFP2.Conf[i].Regelung)
                    {
                        case Dev_Com_PU4x._Ink_Steuerung.undef:
                            MFP2.SetCommand($"IPISR,{i},?");
                            break;
                        case Dev_Com_PU4x._Ink_Steuerung.Aktiv:
                            if (i == 0)
                            {
                                tglbtnRegelungX1.IsChecked = true;
                            }
                            if (i == 1)
                            {
                                tglbtnRegelungX2.IsChecked = true;
                            }
                            break;
                        case Dev_Com_PU4x._Ink_Steuerung.Inaktiv:
                            if (i == 0)
                            {
                                tglbtnRegelungX1.IsChecked = false;
                            }
                            if (i == 1)
                            {
                                tglbtnRegelungX2.IsChecked = false;
                            }
                            break;
                    }
                }
            }
            else if (tbPC.Text == Constants.MasterPassword)
            {
                // Restricted menu: the menu opens, but the debug, clear, control, rate and DTM
                // controls stay disabled.
                MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = false;
                btnSetIPCLE1.IsEnabled = false;
                tglbtnRegelungX1.IsEnabled = false;
                tglbtnRegelungX2.IsEnabled = false;
                btnSetIPRateX1.IsEnabled = false;
                btnSetIPRateX2.IsEnabled = false;
                btnDTM.IsEnabled = false;
            }
            else if (Environment.UserDomainName == "EXAMPLEDOMAIN")
            {
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                btnDebug.IsEnabled = true;
                btnSetIPCLE1.IsEnabled = true;
                tglbtnRegelungX1.IsEnabled = true;
                tglbtnRegelungX2.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;
                btnSetIPRateX2.IsEnabled = true;
                btnDTM.IsEnabled = true;

                for (int i = 0; i < 2; i++)
                {
                    switch (MFP2.Conf[i].Regelung)
                    {
                        case Dev_Com_PU4x._Ink_Steuerung.undef:
                            MFP2.SetCommand($"IPISR,{i},?");
                            break;
                        case Dev_Com_PU4x._Ink_Steuerung.Aktiv:
                            if (i == 0)
                            {
                                tglbtnRegelungX1.IsChecked = true;
                            }
                            if (i == 1)
                            {
                                tglbtnRegelungX2.IsChecked = true;
                            }
                            break;
                        case Dev_Com_PU4x._Ink_Steuerung.Inaktiv:
                            if (i == 0)
                            {
                                tglbtnRegelungX1.IsChecked = false;
                            }
                            if (i == 1)
                            {
                                tglbtnRegelungX2.IsChecked = false;
                            }
                            break;
                    }
                }
            }
            else
            {
                MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
            }
            rbtnService.Focus();//Fokus wird auf ein Element verlagert, um die Eingabe des Passwortes mit "ENTER" zu beenden
        }
        #endregion
    }
}
