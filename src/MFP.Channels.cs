/*
 * Handles the operator controls of the main measurement window: service login, zero points and
 * presets for the four measuring channels, grid periods, temperature limits and the opening of
 * helper windows. Most handlers read or write state on the shared device object MFP2, either
 * through its Kanal, Conf, Joystick and Temperatur entries or by sending text commands through
 * SetCommand. Channel index 0 is X1, 1 is X2, 2 is Y1 and 3 is Y2; the channel-specific commands
 * carry that index as their second field. Helper windows are kept in fields and recreated only
 * when the field is null or the previous window has closed. Closing the main window first closes
 * every helper window that is still loaded, then ends the process.
 */
using System;
using System.Windows;
using WpfApplication1.Security;

namespace WpfApplication1
{
    public partial class MFP : Window
    {
        #region BUTTONS

        #region BUTTON SERVICE/INBETRIEBNAHME
        /// <summary>
        /// Unlocks the service menu in one of three ways, checked in this order: a code built from
        /// the current date and time, the master password in view-only mode, or a Windows user
        /// domain match, each of the two full-access paths without any further code.
        /// </summary>
        private void btnConPC_Click(object sender, RoutedEventArgs e)
        {
            // The time is read once, so that every part of the expected code comes from the same
            // instant.
            DateTime dt = DateTime.Now;
            RALVIDOR_check_entry start = new RALVIDOR_check_entry();
            // The expected code joins the first letter of the English day-of-week name, then day,
            // hour, month and minute with no zero padding; for example, Tuesday 5 March at 14:07
            // gives "T" + "5" + "14" + "3" + "7" = "T51437".
            if (tbPC.Text == Convert.ToString(dt.DayOfWeek).Substring(0, 1) + Convert.ToString(dt.Day) + Convert.ToString(dt.Hour) + Convert.ToString(dt.Month) + Convert.ToString(dt.Minute))
            {
                // dp-Grid visible
                dpService.Visibility = Visibility.Hidden;
                // The login panel is hidden and the service menu shown; the same swap happens in
                // all three accepted branches.
                dpServiceMenu.Visibility = Visibility.Visible;
                //write access for Service
                btnSetJoystick.IsEnabled = true;
                btnDebug.IsEnabled = true;
                btnMotorparameter.IsEnabled = true;
                btnSetIPCLE1.IsEnabled = true;
                tglbtnRegelungX1.IsEnabled = true;
                tglbtnRegelungX2.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;
                btnSetIPRateX2.IsEnabled = true;
                btnDTM.IsEnabled = true;
                //actual type of stage to engage
                for (int i = 0; i < 2; i++)
                {
                    // Syncs both control toggles with the stored control state of stages 0 and 1;
                    // an undefined state sends a query instead, for example "IPISR,1,?" for i = 1,
                    // and leaves the toggle as it is.
                    switch (MFP2.Conf[i].Regelung)
                    {
                        case Dev_Com_PU4x._Ink_Steuerung.undef:
                            MFP2.SetCommand($"IPISR,{i},?");
                            break;

                        case Dev_Com_PU4x._Ink_Steuerung.Aktiv:
                            if (i == 0) { tglbtnRegelungX1.IsChecked = true; }
                            if (i == 1) { tglbtnRegelungX2.IsChecked = true; }
                            break;

                        case Dev_Com_PU4x._Ink_Steuerung.Inaktiv:
                            if (i == 0) { tglbtnRegelungX1.IsChecked = false; }
                            if (i == 1) { tglbtnRegelungX2.IsChecked = false; }
                            break;

                        default:
                            break;
                    }
                }

                // The timer is started in every accepted branch, but not when the code is
                // rejected.
                dispatcherTimer.Start();

                // The joystick slider covers the byte range 0 to 255.
                sliderJoystick.Minimum = 0;
                sliderJoystick.Maximum = 255;
                sliderJoystick.Interval = 1;
                // Each joystick value from entry 0 is shown in a label, and the matching text box
                // is filled from that label's text, so both start out identical.
                lbJoyMin.Content = MFP2.Joystick[0].Min.ToString();
                tbJoyMin.Text = lbJoyMin.Content.ToString();
                lbJoyMax.Content = (MFP2.Joystick[0].Max).ToString();
                tbJoyMax.Text = lbJoyMax.Content.ToString();
                lbJoyHys.Content = (MFP2.Joystick[0].Nullbereich).ToString();
                tbJoyHys.Text = lbJoyHys.Content.ToString();
                lbJoyNeu.Content = (MFP2.Joystick[0].Nullwert).ToString();
                tbJoyNeu.Text = lbJoyNeu.Content.ToString();
                lbJoyAkt.Content = (MFP2.Joystick[0].Aktuell).ToString();
                sliderJoystick.Value = MFP2.Joystick[0].Aktuell;
                // Called after the slider and labels have been filled from the current joystick
                // values.
                MFP2.JoystickReState(0);
            }
            else
            if (tbPC.Text == Constants.MasterPassword)
            {
                // Master-password path: the same menu opens, but the write buttons are disabled
                // and the control-state loop is skipped, so the two toggles are not synced here.
                MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);
                // dp-Grid visible
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;
                //no write access for "Guest"
                btnSetJoystick.IsEnabled = false;
                btnDebug.IsEnabled = false;
                btnMotorparameter.IsEnabled = false;
                btnSetIPCLE1.IsEnabled = false;
                tglbtnRegelungX1.IsEnabled = false;
                tglbtnRegelungX2.IsEnabled = false;
                btnSetIPRateX1.IsEnabled = false;
                btnSetIPRateX2.IsEnabled = false;
                btnDTM.IsEnabled = false;

                dispatcherTimer.Start();

                sliderJoystick.Minimum = 0;
                sliderJoystick.Maximum = 255;
                sliderJoystick.Interval = 1;
                lbJoyMin.Content = MFP2.Joystick[0].Min.ToString();
                tbJoyMin.Text = lbJoyMin.Content.ToString();
                lbJoyMax.Content = (MFP2.Joystick[0].Max).ToString();
                tbJoyMax.Text = lbJoyMax.Content.ToString();
                lbJoyHys.Content = (MFP2.Joystick[0].Nullbereich).ToString();
                tbJoyHys.Text = lbJoyHys.Content.ToString();
                lbJoyNeu.Content = (MFP2.Joystick[0].Nullwert).ToString();
                tbJoyNeu.Text = lbJoyNeu.Content.ToString();
                lbJoyAkt.Content = (MFP2.Joystick[0].Aktuell).ToString();
                sliderJoystick.Value = MFP2.Joystick[0].Aktuell;
                MFP2.JoystickReState(0);
            }
            else
            if (Environment.UserDomainName == "SERVICEDOMAIN")
            {
                // dp-Grid visible
                dpService.Visibility = Visibility.Hidden;
                // Domain path: the user's Windows domain name alone grants the same full access as
                // the time-based code, with identical setup steps.
                dpServiceMenu.Visibility = Visibility.Visible;
                //write access for Service
                btnSetJoystick.IsEnabled = true;
                btnDebug.IsEnabled = true;
                btnMotorparameter.IsEnabled = true;
                btnSetIPCLE1.IsEnabled = true;
                tglbtnRegelungX1.IsEnabled = true;
                tglbtnRegelungX2.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;
                btnSetIPRateX2.IsEnabled = true;
                btnDTM.IsEnabled = true;
                //actual type of stage to engage
                for (int i = 0; i < 2; i++)
                {
                    switch (MFP2.Conf[i].Regelung)
                    {
                        case Dev_Com_PU4x._Ink_Steuerung.undef:
                            MFP2.SetCommand($"IPISR,{i},?");
                            break;

                        case Dev_Com_PU4x._Ink_Steuerung.Aktiv:
                            if (i == 0) { tglbtnRegelungX1.IsChecked = true; }
                            if (i == 1) { tglbtnRegelungX2.IsChecked = true; }
                            break;

                        case Dev_Com_PU4x._Ink_Steuerung.Inaktiv:
                            if (i == 0) { tglbtnRegelungX1.IsChecked = false; }
                            if (i == 1) { tglbtnRegelungX2.IsChecked = false; }
                            break;

                        default:
                            break;
                    }
                }

                dispatcherTimer.Start();

                sliderJoystick.Minimum = 0;
                sliderJoystick.Maximum = 255;
                sliderJoystick.Interval = 1;
                lbJoyMin.Content = MFP2.Joystick[0].Min.ToString();
                tbJoyMin.Text = lbJoyMin.Content.ToString();
                lbJoyMax.Content = (MFP2.Joystick[0].Max).ToString();
                tbJoyMax.Text = lbJoyMax.Content.ToString();
                lbJoyHys.Content = (MFP2.Joystick[0].Nullbereich).ToString();
                tbJoyHys.Text = lbJoyHys.Content.ToString();
                lbJoyNeu.Content = (MFP2.Joystick[0].Nullwert).ToString();
                tbJoyNeu.Text = lbJoyNeu.Content.ToString();
                lbJoyAkt.Content = (MFP2.Joystick[0].Aktuell).ToString();
                sliderJoystick.Value = MFP2.Joystick[0].Aktuell;
                MFP2.JoystickReState(0);
            }
            else
            {
                // Any other input only shows a message; the menu stays hidden and the timer is not
                // started.
                MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
            }
            rbtnService.Focus(); // focus that buttons are active
        }
        #endregion

        #region BUTTON MOTOR- UND POSITIONSPARAMETER
        private void btnMotorparameter_Click(object sender, RoutedEventArgs e)
        {
            // A new motor configuration window is created on every click, with no check for one
            // that is already open.
            MotorConfig frmMotorConf = new MotorConfig
            {
                // set always on top
                Topmost = true
            };
            // The measurement flag is set before the device is handed to the new window.
            MFP2.Messwertflag.MesswertFlag = true;
            frmMotorConf.SetDevice(ref MFP2);
            frmMotorConf.Show();
        }
        #endregion

        #region BUTTON MOTORVERFAHREN PLUS (VON INDEX 0 ZUM HÖCHSTEN INDEX)
        private void btnScaleUp_Click(object sender, RoutedEventArgs e)
        {
            // Both move buttons always use axis 0 and pass the target text to MFP2 unparsed.
            string sPosition;
            int xachse = 0;
            sPosition = tbTargetPosition1.Text;
            MFP2.MotorPositionUp(xachse, sPosition);
        }
        #endregion

        #region BUTTON MOTORVERFAHREN MINUS (VOM HÖCHSTEN INDEX ZUM NIEDRIGSTEN INDEX)
        private void btnScaleDown_Click(object sender, RoutedEventArgs e)
        {
            string sPosition;
            int xachse = 0;
            sPosition = tbTargetPosition1.Text;
            MFP2.MotorPositionDown(xachse, sPosition);
        }
        #endregion

        #region BUTTON RELATIVE POSITIONIERUNG X1
        private void rbtnRelativPos1_Click(object sender, RoutedEventArgs e)
        {
            // Relative and absolute mode are set as a radio pair; the chosen mode is stored on
            // MFP2 and no command is sent from this handler.
            MFP2.PosiArt = Dev_Com_PU4x._PosArt.Realtiv;
        }
        #endregion

        #region BUTTON ABSOLUTE POSITIONIERUNG X1
        private void rbtnAbsolutPos1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.PosiArt = Dev_Com_PU4x._PosArt.Absolut;
        }
        #endregion

        #region BUTTON MOTORSTOP
        private void btnMotionStop1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.MotorStop();
        }
        #endregion

        #region BUTTON ABSOLUT POSITION + INDEX FAHREN (GENAU)
        private void rbtnHighAccu_Click(object sender, RoutedEventArgs e)
        {
            // Exact and speed positioning are likewise stored as a radio pair on MFP2.
            MFP2.PosiTyp = Dev_Com_PU4x._PosTyp.exactly;
        }
        #endregion

        #region BUTTON ABSOLUT POSITION + INDEX FAHREN (SCHNELL)
        private void rbtnHighVel_Click(object sender, RoutedEventArgs e)
        {
            MFP2.PosiTyp = Dev_Com_PU4x._PosTyp.speed;
        }
        #endregion

        #region BUTTON SETZE NULLPUNKT X2
        private void btnSetZeroX2_Click(object sender, RoutedEventArgs e)
        {
            // If channel X2 reports an error, zeroing is replaced by a yes/no prompt; Yes sends
            // "IPCLE,1" and No sends nothing.
            if (MFP2.Kanal[1].Error)
            {
                if (MessageBox.Show(Language.msgBIPCLE[LanguageFlag],
                    "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes)
                {
                    //if Intensity Controll is enabled it has to be intialized again
                    MFP2.SetCommand("IPCLE,1");
                }
            }
            else
            {
                // Sets the zero point of channel 1 to 0.0 in the "e02,channel,value" format.
                MFP2.SetCommand("e02,1,0.0");
            }
            // Max is set to -99999 and Min to 99999, an inverted pair, whichever branch ran; every
            // zero, clear and preset handler below does the same for its channel.
            MFP2.Kanal[1].Max = -99999;
            MFP2.Kanal[1].Min = 99999;
        }
        #endregion

        #region BUTTON LÖSCHE NULLPUNKT X2
        private void btnClrX2_Click(object sender, RoutedEventArgs e)
        {
            // "e03" clears the zero point of channel 1; the trailing 0.0 keeps the same
            // three-field layout as "e02".
            MFP2.SetCommand("e03,1,0.0");
            MFP2.Kanal[1].Max = -99999;
            MFP2.Kanal[1].Min = 99999;
        }
        #endregion

        #region BUTTON SETZE VOREINGESTELLTEN NULLPUNKT X2
        private void btnSetRefX2_Click(object sender, RoutedEventArgs e)
        {
            string strText = "";

            // Convert.ToString follows the current culture, so any comma is replaced to give the
            // dot the command uses; a preset of 1,5 becomes "e02,1,1.5".
            strText = Convert.ToString(MFP2.Kanal[1].Preset);
            strText = "e02,1," + strText.Replace(",", ".");
            MFP2.SetCommand(strText);

            MFP2.Kanal[1].Max = -99999;
            MFP2.Kanal[1].Min = 99999;
        }
        #endregion

        #region BUTTON SETZE NULLPUNKT YI
        private void btnSetZeroY1_Click(object sender, RoutedEventArgs e)
        {
            // Channel index 2 is Y1; the Y1 handlers below match the X2 ones apart from that index
            // and the missing error prompt.
            MFP2.SetCommand("e02,2,0.0");
            MFP2.Kanal[2].Max = -99999;
            MFP2.Kanal[2].Min = 99999;
        }
        #endregion

        #region BUTTON LÖSCHE NULLPUNKT Y1
        private void btnClrY1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("e03,2,0.0");
            MFP2.Kanal[2].Max = -99999;
            MFP2.Kanal[2].Min = 99999;
        }
        #endregion

        #region BUTTON SETZE VOREINGESTELLTEN NULLPUNKT Y1
        private void btnSetRefY1_Click(object sender, RoutedEventArgs e)
        {
            string strText = "";

            strText = Convert.ToString(MFP2.Kanal[2].Preset);
            strText = "e02,2," + strText.Replace(",", ".");
            MFP2.SetCommand(strText);

            MFP2.Kanal[2].Max = -99999;
            MFP2.Kanal[2].Min = 99999;
        }
        #endregion

        #region BUTTON SETZE NULLPUNKT Y2
        private void btnSetZeroY2_Click(object sender, RoutedEventArgs e)
        {
            // Channel index 3 is Y2.
            MFP2.SetCommand("e02,3,0.0");
            MFP2.Kanal[3].Max = -99999;
            MFP2.Kanal[3].Min = 99999;
        }
        #endregion

        #region BUTTON LÖSCHE NULLPUNKT Y2
        private void btnClrY2_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("e03,3,0.0");
            MFP2.Kanal[3].Max = -99999;
            MFP2.Kanal[3].Min = 99999;
        }
        #endregion

        #region BUTTON SETZE VOREINGESTELLTEN NULLPUNKT Y2
        private void btnSetRefY2_Click(object sender, RoutedEventArgs e)
        {
            string strText = "";

            strText = Convert.ToString(MFP2.Kanal[3].Preset);
            strText = "e02,3," + strText.Replace(",", ".");
            MFP2.SetCommand(strText);

            MFP2.Kanal[3].Max = -99999;
            MFP2.Kanal[3].Min = 99999;
        }
        #endregion

        #endregion

        #region Tabulatoren weiterreichen

        #region TAB EXTENDED SETTINGS
        private void TabMFPSettings_GotFocus(object sender, RoutedEventArgs e)
        {
            //avoid odd messbox in measuring environment
            MFP2.Messwertflag.MesswertFlag = false;
            // The settings tab fixes the window height at 835, while the measure tab sizes the
            // window through ResizeWindow.
            Height = 835;
        }
        #endregion

        #region TAB MEASURE
        private void TabMFPMessen_GotFocus(object sender, RoutedEventArgs e)
        {
            // Entering the measure tab resizes the window and turns the measurement flag back on,
            // undoing what the settings tab turned off.
            ResizeWindow();
            MFP2.Messwertflag.MesswertFlag = true;
        }
        #endregion
        #endregion

        #region LISSAJOUS
        private void btnLissayou_Click(object sender, RoutedEventArgs e)
        {
            // Each click builds a new Lissajous window and overwrites the field; here the window
            // is shown before the device is assigned, which is the reverse of the other helper
            // windows.
            Lissajous = new SinCos
            {
                Topmost = true
            };
            Lissajous.Show();
            Lissajous.SetDevice(ref MFP2);
        }
        #endregion

        #region BUTTON SUPPORTPOINT CORRECTION

        private void btnOpenAdjX1_Click(object sender, RoutedEventArgs e)
        {
            // The window opens only for the master password; a wrong entry does nothing and leaves
            // the text in place, while a correct one clears the box after opening.
            if (tbAdjX1.Text == Constants.MasterPassword)
            {
                Adj = new Stuetzpunktkorrektur
                {
                    Topmost = true
                };
                MFP2.Messwertflag.MesswertFlag = true;
                Adj.SetDevice(ref MFP2);
                Adj.Show();
                tbAdjX1.Text = "";
            }
        }
        #endregion

        #region BUTTON DIGITAL VALUE
        private void btnDigVal_Click(object sender, RoutedEventArgs e)
        {
            //Form
            if (Digit == null)
            {
                // The combo box selection is used directly as the list index, so an entry must be
                // selected; "e30" is then sent with that interface's Index.
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand($"e30,{MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index}");
                Digit = new DigVal();
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }
            else if (!Digit.IsLoaded)
            {
                // A previous window that has closed is replaced by a new one; while it is still
                // loaded, clicks are ignored.
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand($"e30,{MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index}");
                Digit = new DigVal();
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }
        }
        #endregion

        #region BUTTON TEMPERATURE
        private void btnOpenTemp_Click(object sender, RoutedEventArgs e)
        {
            // Collects parse failures so that all six fields are checked and reset before the
            // method decides whether to stop.
            bool fWrongTempInput = false;

            try
            {
                MFP2.Temperatur[0].LBorder = Convert.ToDouble(tbT1LB.Text);
            }
            catch
            {
                // A bad lower limit is reset to 19 in both the text box and the device; a bad
                // upper limit is reset to 21 in the same way.
                tbT1LB.Text = "19";
                fWrongTempInput = true;
                MFP2.Temperatur[0].LBorder = 19;
            }

            try
            {
                MFP2.Temperatur[0].UBorder = Convert.ToDouble(tbT1UB.Text);
            }
            catch
            {
                tbT1UB.Text = "21";
                fWrongTempInput = true;
                MFP2.Temperatur[0].UBorder = 21;
            }
            try
            {
                MFP2.Temperatur[1].LBorder = Convert.ToDouble(tbT2LB.Text);
            }
            catch
            {
                tbT2LB.Text = "19";
                fWrongTempInput = true;
                MFP2.Temperatur[1].LBorder = 19;
            }

            try
            {
                MFP2.Temperatur[1].UBorder = Convert.ToDouble(tbT2UB.Text);
            }
            catch
            {
                tbT2UB.Text = "21";
                fWrongTempInput = true;
                MFP2.Temperatur[1].UBorder = 21;
            }
            try
            {
                MFP2.Temperatur[2].LBorder = Convert.ToDouble(tbT3LB.Text);
            }
            catch
            {
                tbT3LB.Text = "19";
                fWrongTempInput = true;
                MFP2.Temperatur[2].LBorder = 19;
            }

            try
            {
                MFP2.Temperatur[2].UBorder = Convert.ToDouble(tbT3UB.Text);
            }
            catch
            {
                tbT3UB.Text = "21";
                fWrongTempInput = true;
                MFP2.Temperatur[2].UBorder = 21;
            }        
           
            // If any field was reset, the window is not opened, so the user sees the corrected
            // values first; a second click with valid values opens it.
            if (fWrongTempInput)
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
                return;
            }
            
            // Only one temperature window is open through this button at a time; WF is handed over
            // before the device.
            if (TempMan == null)
            {
                TempMan = new Temperatur();
                TempMan.SET_WinFlag(ref WF);
                TempMan.SetDevice(ref MFP2);
                TempMan.Topmost = true;
                TempMan.Show();
            }
            else if (!TempMan.IsLoaded)
            {
                TempMan = new Temperatur();
                TempMan.SET_WinFlag(ref WF);
                TempMan.SetDevice(ref MFP2);
                TempMan.Topmost = true;
                TempMan.Show();
            }
        }
        #endregion

        #region BUTTON PRESET POSITION
        private void btnPreShortX1_Click(object sender, RoutedEventArgs e)
        {
            if (Key == null)
            {
                // The on-screen keyboard starts with the current X1 preset, and Result false marks
                // it as not yet confirmed.
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[0].Preset,
                    Result = false
                };
                // The closing handler picks up the entered value; which handler is attached
                // decides which channel receives it.
                Key.Closed += new EventHandler(frmKeyPreX1_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else if (!Key.IsLoaded)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[0].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreX1_closing);
                Key.Topmost = true;
                Key.Show();
            }
        }
        private void btnPreShortX2_Click(object sender, RoutedEventArgs e)
        {
            // All four preset buttons share the Key field, so while a keyboard from one channel is
            // still open, clicks on the other channels do nothing.
            if (Key == null)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[1].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreX2_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else if (!Key.IsLoaded)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[1].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreX2_closing);
                Key.Topmost = true;
                Key.Show();
            }
        }
        private void btnPreShortY1_Click(object sender, RoutedEventArgs e)
        {
            if (Key == null)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[2].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreY1_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else if (!Key.IsLoaded)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[2].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreY1_closing);
                Key.Topmost = true;
                Key.Show();
            }
        }
        private void btnPreShortY2_Click(object sender, RoutedEventArgs e)
        {
            if (Key == null)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[3].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreY2_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else if (!Key.IsLoaded)
            {
                Key = new Keyboard
                {
                    Wert = MFP2.Kanal[3].Preset,
                    Result = false
                };
                Key.Closed += new EventHandler(frmKeyPreY2_closing);
                Key.Topmost = true;
                Key.Show();
            }
        }

        private void frmKeyPreX1_closing(Object sender, EventArgs e)
        {
            // The value is taken only if the keyboard reports a confirmed result; otherwise the
            // preset stays unchanged.
            if (Key.Result)
            {
                MFP2.Kanal[0].Preset = Key.Wert;
            }
            // A new delegate built from the same method compares equal to the attached one, so
            // this removes the subscription.
            Key.Closed -= new EventHandler(frmKeyPreX1_closing);
            // "N5" gives five decimals with group separators in the current culture; for example,
            // 1234.5 shows as 1,234.50000 in an English culture.
            btnPreShortX1.Content = String.Format("{0:N5}", MFP2.Kanal[0].Preset);
        }

        private void frmKeyPreX2_closing(Object sender, EventArgs e)
        {
            if (Key.Result)
            {
                MFP2.Kanal[1].Preset = Key.Wert;
            }
            Key.Closed -= new EventHandler(frmKeyPreX2_closing);
            btnPreShortX2.Content = String.Format("{0:N5}", MFP2.Kanal[1].Preset);
        }

        private void frmKeyPreY1_closing(Object sender, EventArgs e)
        {
            if (Key.Result)
            {
                MFP2.Kanal[2].Preset = Key.Wert;
            }
            Key.Closed -= new EventHandler(frmKeyPreY1_closing);
            btnPreShortY1.Content = String.Format("{0:N5}", MFP2.Kanal[2].Preset);
        }

        private void frmKeyPreY2_closing(Object sender, EventArgs e)
        {
            if (Key.Result)
            {
                MFP2.Kanal[3].Preset = Key.Wert;
            }
            Key.Closed -= new EventHandler(frmKeyPreY2_closing);
            btnPreShortY2.Content = String.Format("{0:N5}", MFP2.Kanal[3].Preset);
        }
        private void tbPresetX1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // An empty or non-numeric box throws here; for example, clearing the box triggers
                // the catch below.
                MFP2.Kanal[0].Preset = Convert.ToDouble(tbPresetX1.Text);
            }
            catch
            {
                // Setting the text to "0" raises this event again; the nested call parses 0,
                // stores it as the preset and updates the button before the message appears.
                tbPresetX1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortX1.Content = String.Format("{0:N5}", MFP2.Kanal[0].Preset);
        }
        private void tbPresetX2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[1].Preset = Convert.ToDouble(tbPresetX2.Text);
            }
            catch
            {
                tbPresetX2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortX2.Content = String.Format("{0:N5}", MFP2.Kanal[1].Preset);
        }
        private void tbPresetY1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[2].Preset = Convert.ToDouble(tbPresetY1.Text);
            }
            catch
            {
                tbPresetY1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortY1.Content = String.Format("{0:N5}", MFP2.Kanal[2].Preset);
        }
        private void tbPresetY2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[3].Preset = Convert.ToDouble(tbPresetY2.Text);
            }
            catch
            {
                tbPresetY2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortY2.Content = String.Format("{0:N5}", MFP2.Kanal[3].Preset);
        }

        #endregion

        #region CLOSING THE PROGRAM
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Each helper window is closed only if it exists and is still loaded; windows that are
            // already closed are skipped.
            if (TempMan != null)
            {
                if (TempMan.IsLoaded)
                {
                    TempMan.Close();
                }
            }
            if (Key != null)
            {
                if (Key.IsLoaded)
                {
                    Key.Close();
                }
            }
            if (Digit != null)
            {
                if (Digit.IsLoaded)
                {
                    Digit.Close();
                }
            }
            if (Adj != null)
            {
                if (Adj.IsLoaded)
                {
                    Adj.Close();
                }
            }
            if (frmJoystick != null)
            {
                if (frmJoystick.IsLoaded)
                {
                    frmJoystick.Close();
                }
            }
            if (Lissajous != null)
            {
                if (Lissajous.IsLoaded)
                {
                    Lissajous.Close();
                }
            }          
            if (_error != null)
            {
                if (_error.IsLoaded)
                {
                    _error.Close();
                }
            }
            // After the reference to the device object is dropped, Environment.Exit ends the whole
            // process, including any windows not in this list; e.Cancel is never set.
            MFP2 = null;
            Environment.Exit(0);
        }
        #endregion

        #region TEXTBOXEN FÜR PARAMETER
        private void tbCoeffX2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                // The coefficient handlers follow the same parse-or-reset-to-"0" pattern as the
                // preset boxes, but they update no other control.
                MFP2.Kanal[1].Coeff = Convert.ToDouble(tbCoeffX2.Text);
            }
            catch
            {
                tbCoeffX2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        private void tbCoeffX1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[0].Coeff = Convert.ToDouble(tbCoeffX1.Text);
            }
            catch
            {
                tbCoeffX1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        private void tbCoeffY1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[2].Coeff = Convert.ToDouble(tbCoeffY1.Text);
            }
            catch
            {
                tbCoeffY1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        private void tbCoeffY2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[3].Coeff = Convert.ToDouble(tbCoeffY2.Text);
            }
            catch
            {
                tbCoeffY2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        #endregion

        #region COMBOBOXEN FÜR PARAMETER
        private void cbCalcY2_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            // Selection events that arrive while MFP2 is null are ignored.
            if (MFP2 != null)
            {
                // The selected index 0 to 5 is stored as the calculation type unchanged; for
                // example, index 3 gives CalcType 3.
                switch (cbCalcY2.SelectedIndex)
                {
                    case 0:
                        //Messsignal Exzenter
                        MFP2.Kanal[3].CalcType = 0;
                        break;
                    case 1:
                        //Messsignal Mitte
                        MFP2.Kanal[3].CalcType = 1;
                        break;
                    case 2:
                        MFP2.Kanal[3].CalcType = 2;
                        break;
                    case 3:
                        MFP2.Kanal[3].CalcType = 3;
                        break;
                    case 4:
                        MFP2.Kanal[3].CalcType = 4;
                        break;
                    case 5:
                        MFP2.Kanal[3].CalcType = 5;
                        break;
                    // Any other index, such as -1 when nothing is selected, leaves the previous
                    // calculation type in place.
                    default:
                        break;
                }
            }
        }

        private void cbCalcY1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                switch (cbCalcY1.SelectedIndex)
                {
                    case 0:
                        //Messsignal Exzenter
                        MFP2.Kanal[2].CalcType = 0;
                        break;
                    case 1:
                        //Messsignal Mitte
                        MFP2.Kanal[2].CalcType = 1;
                        break;
                    case 2:
                        MFP2.Kanal[2].CalcType = 2;
                        break;
                    case 3:
                        MFP2.Kanal[2].CalcType = 3;
                        break;
                    case 4:
                        MFP2.Kanal[2].CalcType = 4;
                        break;
                    case 5:
                        MFP2.Kanal[2].CalcType = 5;
                        break;
                    default:
                        break;
                }
            }
        }

        private void cbCalcX2_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                switch (cbCalcX2.SelectedIndex)
                {
                    case 0:
                        //Messsignal Exzenter
                        MFP2.Kanal[1].CalcType = 0;
                        break;
                    case 1:
                        //Messsignal Mitte
                        MFP2.Kanal[1].CalcType = 1;
                        break;
                    case 2:
                        MFP2.Kanal[1].CalcType = 2;
                        break;
                    case 3:
                        MFP2.Kanal[1].CalcType = 3;
                        break;
                    case 4:
                        MFP2.Kanal[1].CalcType = 4;
                        break;
                    case 5:
                        MFP2.Kanal[1].CalcType = 5;
                        break;
                    default:
                        break;
                }
            }
        }

        private void cbCalcX1_SelectionChanged(object sender, System.Windows.Controls.SelectionChangedEventArgs e)
        {
            if (MFP2 != null)
            {
                switch (cbCalcX1.SelectedIndex)
                {
                    case 0:
                        //Messsignal Exzenter
                        MFP2.Kanal[0].CalcType = 0;
                        break;
                    case 1:
                        //Messsignal Mitte
                        MFP2.Kanal[0].CalcType = 1;
                        break;
                    case 2:
                        MFP2.Kanal[0].CalcType = 2;
                        break;
                    case 3:
                        MFP2.Kanal[0].CalcType = 3;
                        break;
                    case 4:
                        MFP2.Kanal[0].CalcType = 4;
                        break;
                    case 5:
                        MFP2.Kanal[0].CalcType = 5;
                        break;
                    default:
                        break;
                }
            }
        }
        #endregion

        #region PASSWORT REQUEST FORMS
        //Grid X1
        private void frmPasswordGridX1_closing(Object sender, EventArgs e)
        {
            // Acts only if the password dialog was confirmed; a cancelled dialog skips straight to
            // refreshing the text box.
            if (Password.Result)
            {
                // The grid period is sent only for the master password; any other entry shows the
                // wrong-code message.
                if (Password.Wert == Constants.MasterPassword)
                {
                    string strText = "";
                    try
                    {
                        // The parse is used only to check the text; the string itself, not the
                        // parsed number, is what gets sent.
                        Convert.ToDouble(tbPeriodeX1.Text);
                        // The comma is replaced by a dot for the command; "0,008" becomes
                        // "GRID,0,0.008".
                        strText = tbPeriodeX1.Text.Replace(",", ".");
                        strText = string.Format($"GRID,0,{strText}");
                        MFP2.SetCommand(strText);
                    }
                    catch
                    {
                        tbPeriodeX1.Text = "0,008";
                        MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }                 
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
            // Whatever happened above, the text box is then overwritten with the value
            // MFP2.RegCoord returns for these two arguments.
            tbPeriodeX1.Text = Convert.ToString(MFP2.RegCoord("0078", "0074"));
            Password.Closed -= new EventHandler(frmKeyPreX1_closing);
        }
        #endregion

        #region SET GRID PERIODE
        private void btnSetGridX1_Click(object sender, RoutedEventArgs e)
        {
            // The password dialog is reused while open; its closing handler performs the actual
            // grid change.
            if (Password == null)
            {
                Password = new PasswordBox
                {
                    Result = false
                };
                Password.Closed += new EventHandler(frmPasswordGridX1_closing);
                Password.Topmost = true;
                Password.Show();
            }
            else if (!Password.IsLoaded)
            {
                Password = new PasswordBox
                {
                    Result = false
                };
                Password.Closed += new EventHandler(frmPasswordGridX1_closing);
                Password.Topmost = true;
                Password.Show();
            }
        }

        private void btnSetGridX2_Click(object sender, RoutedEventArgs e)
        {
            string strText = "";
            try
            {
                // Validates with the current culture and sends "e05,channel,value" with a dot
                // decimal, for example "e05,1,0.008".
                Convert.ToDouble(tbPeriodeX2.Text);
                strText = tbPeriodeX2.Text.Replace(",", ".");
                strText = string.Format($"e05,1,{strText}");
                MFP2.SetCommand(strText);
            }

            catch
            {
                // Invalid input resets the box to "0,008", written with a comma, and sends
                // nothing.
                tbPeriodeX2.Text = "0,008";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        private void btnSetGridY1_Click(object sender, RoutedEventArgs e)
        {
            string strText = "";
            try
            {
                Convert.ToDouble(tbPeriodeY1.Text);
                strText = tbPeriodeY1.Text.Replace(",", ".");
                strText = string.Format($"e05,2,{strText}");
                MFP2.SetCommand(strText);
            }
            catch
            {
                // The Y channels fall back to "0,02" instead of the X channels' "0,008".
                tbPeriodeY1.Text = "0,02";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void btnSetGridY2_Click(object sender, RoutedEventArgs e)
        {
            string strText = "";
            try
            {
                Convert.ToDouble(tbPeriodeY2.Text);
                strText = tbPeriodeY2.Text.Replace(",", ".");
                strText = string.Format($"e05,3,{strText}");
                MFP2.SetCommand(strText);
            }
            catch
            {
                tbPeriodeY2.Text = "0,02";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        #endregion

        #region REFERENCE POINT X1
        private void tglbtnRefPntX1_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is nullable, so the indeterminate state also falls into the else branch
            // and sends "REF,0,0".
            if (tglbtnRefPntX1.IsChecked == true)
            {
                //Reference request correction enabled
                MFP2.SetCommand("REF,0,1");
                lbRefPntX1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                //Reference request correction disabled
                MFP2.SetCommand("REF,0,0");
                lbRefPntX1.Content = Language.RefOff[LanguageFlag];
            }

        }
        #endregion
    }
}
