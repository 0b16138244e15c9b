using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using System.IO.Ports;

using WpfApplication1.Security;

namespace WpfApplication1 {
    /// <summary>
    /// Interaction logic for RALVIDOR_MC.xaml
    /// </summary>
    public partial class RALVIDOR_MC: Window {
        /// <summary>
        /// Three different checks can open the service panel. The first two compare the tbPC text;
        /// the third calls the security checker. The time code and the checker grant full access,
        /// while the master password opens the panel with the advanced controls disabled. Every
        /// branch that succeeds starts dispatcherTimer and loads joystick 0 into the panel. A
        /// failed entry shows the wrong-code message. Focus moves to rbtnService in every case.
        /// </summary>
        private void btnConPC_Click(object sender, RoutedEventArgs e) {  //Eintritt Service-Menü

            // The checker is created on every click, even when one of the first two comparisons
            // succeeds and it is never called.
            WpfApplication1.Security.RALVIDOR_check_entry Checker = new WpfApplication1.Security.RALVIDOR_check_entry();
            DateTime localDate = DateTime.Now;

            // The expected code is built from the current local time, with no zero padding: first
            // letter of the English day name, then day of month, hour (0 to 23), month and minute.
            // For example, Tuesday the 5th of March at 14:07 gives "T" + "5" + "14" + "3" + "7" =
            // "T51437". The comparison is case-sensitive and exact.
            if (tbPC.Text == Convert.ToString(localDate.DayOfWeek).Substring(0, 1) + Convert.ToString(localDate.Day) + Convert.ToString(localDate.Hour) + Convert.ToString(localDate.Month) + Convert.ToString(localDate.Minute)){
                // The entry panel is hidden and the service menu shown in its place.
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;

                btnSetJoystick.IsEnabled = true;
                btnDebug.IsEnabled = true;
                btnMotorparameter.IsEnabled = true;
                btnSetIPCLE1.IsEnabled = true;
                tglbtnRegelungX1.IsEnabled = true;
                tglbtnRegelungX2.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;
                btnSetIPRateX2.IsEnabled = true;
                btnDTM.IsEnabled = true;

                // Both controller channels (0 and 1) are synced with their toggle buttons. An
                // undef state sends a query instead of setting the toggle, so the toggle keeps its
                // current state until that state is known. For example, channel 1 undefined sends
                // "IPISR,1,?".
                for (int a = 0; a < 2; a++)
                {
                    switch (RALVIDOR_Motion.Conf[a].Regelung)
                    {
                        case Dev_Com_RALVIDOR_MC._Ink_Steuerung.undef:
                            // The channel number is formatted into the query, so a = 0 gives
                            // "IPISR,0,?".
                            RALVIDOR_Motion.SetCommand(String.Format("IPISR,{0},?", a));
                            break;
                        case Dev_Com_RALVIDOR_MC._Ink_Steuerung.Aktiv:
                            if (a==0)
                                tglbtnRegelungX1.IsChecked = true; ;
                            if (a==1)
                                tglbtnRegelungX2.IsChecked = true; ;
                            break;
                        case Dev_Com_RALVIDOR_MC._Ink_Steuerung.Inaktiv:
                            if (a==0)
                                tglbtnRegelungX1.IsChecked = false;
                            if (a==1)
                                tglbtnRegelungX2.IsChecked = false;
                            break;
                    }
                }
                // Starting the timer when it is already running has no effect in WPF, so entering
                // the menu again is harmless.
                dispatcherTimer.Start();
                // The slider covers 0 to 255 in steps of 1, which matches the byte range of the
                // joystick reading shown next to it.
                sliderJoystick.Minimum = 0;
                sliderJoystick.Maximum = 255;
                sliderJoystick.Interval = 1;
                // Each joystick 0 value (Min, Max, Nullbereich, Nullwert) is shown twice. The
                // label keeps the stored value and the text box holds an editable copy, which is
                // taken from the label's text.
                lbJoyMin.Content = RALVIDOR_Motion.Joystick[0].Min.ToString();
                tbJoyMin.Text = lbJoyMin.Content.ToString();
                lbJoyMax.Content = RALVIDOR_Motion.Joystick[0].Max.ToString();
                tbJoyMax.Text = lbJoyMax.Content.ToString();
                lbJoyHys.Content = RALVIDOR_Motion.Joystick[0].Nullbereich.ToString();
                tbJoyHys.Text = lbJoyHys.Content.ToString();
                lbJoyNeu.Content = RALVIDOR_Motion.Joystick[0].Nullwert.ToString();
                tbJoyNeu.Text = lbJoyNeu.Content.ToString();
                lbJoyAkt.Content = RALVIDOR_Motion.Joystick[0].Aktuell.ToString();
                sliderJoystick.Value = RALVIDOR_Motion.Joystick[0].Aktuell;
                // This runs only after the labels and the slider have been filled from the current
                // joystick 0 values.
                RALVIDOR_Motion.JoystickReState(0); 
            }
            else if (tbPC.Text == Constants.MasterPassword)
            {
                // The user is told that only the limited service menu is open before the panel
                // switches.
                MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;

                
                // With the master password, every control that changes device settings stays
                // disabled. The Regelung sync loop is skipped too, so the toggles are neither
                // queried nor updated in this branch.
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
                lbJoyMin.Content = RALVIDOR_Motion.Joystick[0].Min.ToString();
                tbJoyMin.Text = lbJoyMin.Content.ToString();
                lbJoyMax.Content = RALVIDOR_Motion.Joystick[0].Max.ToString();
                tbJoyMax.Text = lbJoyMax.Content.ToString();
                lbJoyHys.Content = RALVIDOR_Motion.Joystick[0].Nullbereich.ToString();
                tbJoyHys.Text = lbJoyHys.Content.ToString();
                lbJoyNeu.Content = RALVIDOR_Motion.Joystick[0].Nullwert.ToString();
                tbJoyNeu.Text = lbJoyNeu.Content.ToString();
                lbJoyAkt.Content = RALVIDOR_Motion.Joystick[0].Aktuell.ToString();
                sliderJoystick.Value = RALVIDOR_Motion.Joystick[0].Aktuell;
                RALVIDOR_Motion.JoystickReState(0); 
            }
            else if( Checker.CheckEntry(new[] { "GRP" }, new[] { "*" }, new[] { "U01", "U02", "U03", "U04", "U05", "U06", "U07", "U08", "U09", "U10", "U11", "U12" })){
                dpService.Visibility = Visibility.Hidden;
                dpServiceMenu.Visibility = Visibility.Visible;

                btnSetJoystick.IsEnabled = true;
                btnDebug.IsEnabled = true;
                btnMotorparameter.IsEnabled = true;
                btnSetIPCLE1.IsEnabled = true;
                tglbtnRegelungX1.IsEnabled = true;
                tglbtnRegelungX2.IsEnabled = true;
                btnSetIPRateX1.IsEnabled = true;
                btnSetIPRateX2.IsEnabled = true;
                btnDTM.IsEnabled = true;
 
                for (int a = 0; a < 2; a++)
                {
                    switch (RALVIDOR_Motion.Conf[a].Regelung)
                    {
                        case Dev_Com_RALVIDOR_MC._Ink_Steuerung.undef:
                            RALVIDOR_Motion.SetCommand(String.Format("IPISR,{0},?", a));
                            break;
                        case Dev_Com_RALVIDOR_MC._Ink_Steuerung.Aktiv:
                            if (a==0)
                                tglbtnRegelungX1.IsChecked = true; ;
                            if (a==1)
                                tglbtnRegelungX2.IsChecked = true; ;
                            break;
                        case Dev_Com_RALVIDOR_MC._Ink_Steuerung.Inaktiv:
                            if (a==0)
                                tglbtnRegelungX1.IsChecked = false;
                            if (a==1)
                                tglbtnRegelungX2.IsChecked = false;
                            break;
                    }
                }
                dispatcherTimer.Start();
                sliderJoystick.Minimum = 0;
                sliderJoystick.Maximum = 255;
                sliderJoystick.Interval = 1;
                lbJoyMin.Content = RALVIDOR_Motion.Joystick[0].Min.ToString();
                tbJoyMin.Text = lbJoyMin.Content.ToString();
                lbJoyMax.Content = RALVIDOR_Motion.Joystick[0].Max.ToString();
                tbJoyMax.Text = lbJoyMax.Content.ToString();
                lbJoyHys.Content = RALVIDOR_Motion.Joystick[0].Nullbereich.ToString();
                tbJoyHys.Text = lbJoyHys.Content.ToString();
                lbJoyNeu.Content = RALVIDOR_Motion.Joystick[0].Nullwert.ToString();
                tbJoyNeu.Text = lbJoyNeu.Content.ToString();
                lbJoyAkt.Content = RALVIDOR_Motion.Joystick[0].Aktuell.ToString();
                sliderJoystick.Value = RALVIDOR_Motion.Joystick[0].Aktuell;
                RALVIDOR_Motion.JoystickReState(0); 
            }
            else { MessageBox.Show(Language.msgBWrongPC[LanguageFlag]); }
            // Focus goes back to the service radio button after success and after failure alike.
            rbtnService.Focus();
        }


        private void btnMotorparameter_Click(object sender, RoutedEventArgs e) {
            
        }

        /// <summary>
        /// Motor 0 is moved up using the raw text of tbTargetPosition1. The text is passed
        /// unparsed, so MotorPositionUp receives it exactly as typed. The Down handler below does
        /// the same.
        /// </summary>
        private void btnScaleUp_Click(object sender, RoutedEventArgs e) {
           string tbTargetPos;
           int i = 0;
           tbTargetPos = tbTargetPosition1.Text;
           // Index 0 is fixed here, so these buttons drive only the first motor.
           RALVIDOR_Motion.MotorPositionUp(i,tbTargetPos);
        }

        private void btnScaleDown_Click(object sender, RoutedEventArgs e) {
            string tbTargetPos;
            int i = 0;
            tbTargetPos = tbTargetPosition1.Text;
            RALVIDOR_Motion.MotorPositionDown(i, tbTargetPos);
        }

        /// <summary>
        /// These four handlers only store a mode in RALVIDOR_Motion and send nothing. They set
        /// relative versus absolute positioning, and exact versus speed-optimised positioning. The
        /// stored mode applies to later motion calls.
        /// </summary>
        private void rbtnRelativPos1_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.PosiArt = Dev_Com_RALVIDOR_MC._PosArt.Realtiv;
        }

        private void rbtnAbsolutPos1_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.PosiArt = Dev_Com_RALVIDOR_MC._PosArt.Absolut;
        }

        private void btnMotionStop1_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.MotorStop();
        }

        /// <summary>
        /// High-accuracy mode maps to _PosTyp.exactly, and the high-velocity button below maps to
        /// _PosTyp.speed.
        /// </summary>
        private void rbtnHighAccu_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.PosiTyp = Dev_Com_RALVIDOR_MC._PosTyp.exactly;
        }

        private void rbtnHighVel_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.PosiTyp = Dev_Com_RALVIDOR_MC._PosTyp.speed;
        }

        /// <summary>
        /// If channel X2 (Kanal[1]) reports an error, the user is asked first, and only Yes sends
        /// "IPCLE,1". Otherwise the channel is zeroed with "e02,1,0.0". In both paths, and even
        /// after No, the Min/Max pair is reset afterwards.
        /// </summary>
        private void btnSetZeroX2_Click(object sender, RoutedEventArgs e) {
            if (RALVIDOR_Motion.Kanal[1].Error) {
                // The dialog caption is the fixed English word "Warning", while the message text
                // comes from the language table.
                if (MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", MessageBoxButton.YesNo) == MessageBoxResult.Yes) {
                    RALVIDOR_Motion.SetCommand("IPCLE,1");
                }
            }
            else {
                // Both "e02" commands in this window carry the channel number and then a value.
                // The zero buttons send 0.0 and the reference buttons send the preset.
                RALVIDOR_Motion.SetCommand("e02,1,0.0");            
            }

            // Max is put far below and Min far above, so the pair starts inverted. Any later
            // reading can then replace both extremes.
            RALVIDOR_Motion.Kanal[1].Max = -99999;
            RALVIDOR_Motion.Kanal[1].Min = 99999;
        }

        private void btnClrX2_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.SetCommand("e03,1,0.0");
            RALVIDOR_Motion.Kanal[1].Max = -99999;
            RALVIDOR_Motion.Kanal[1].Min = 99999;
        }

        /// <summary>
        /// Channel X2 is set to its stored preset value. The same pattern is used below for Y1
        /// (channel 2) and Y2 (channel 3).
        /// </summary>
        private void btnSetRefX2_Click(object sender, RoutedEventArgs e) {
            string command = "";
            // Convert.ToString uses the current culture, so a German system writes a decimal
            // comma. For example, a preset of 1.25 becomes "1,25".
            command = Convert.ToString(RALVIDOR_Motion.Kanal[1].Preset);
            // The comma is swapped for a point so the command always uses one decimal format. The
            // example above gives "e02,1,1.25".
            command = "e02,1,"+command.Replace(",",".");
            RALVIDOR_Motion.SetCommand(command);
            RALVIDOR_Motion.Kanal[1].Max = -99999;
            RALVIDOR_Motion.Kanal[1].Min = 99999;
        }
        
        /// <summary>
        /// These Y1 and Y2 zero, clear and reference handlers follow the X2 ones with channel
        /// numbers 2 and 3. Unlike X2, they do not check the channel error flag first.
        /// </summary>
        private void btnSetZeroY1_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.SetCommand("e02,2,0.0");
            RALVIDOR_Motion.Kanal[2].Max = -99999;
            RALVIDOR_Motion.Kanal[2].Min = 99999;
        }

        private void btnClrY1_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.SetCommand("e03,2,0.0");
            RALVIDOR_Motion.Kanal[2].Max = -99999;
            RALVIDOR_Motion.Kanal[2].Min = 99999;
        }

        /// <summary>
        /// The preset is formatted with a point decimal exactly as for X2. For example, a preset of
        /// -0.5 becomes "e02,2,-0.5".
        /// </summary>
        private void btnSetRefY1_Click(object sender, RoutedEventArgs e) {
            string command = "";
            command = Convert.ToString(RALVIDOR_Motion.Kanal[2].Preset);
            command = "e02,2," + command.Replace(",", ".");
            RALVIDOR_Motion.SetCommand(command);
            RALVIDOR_Motion.Kanal[2].Max = -99999;
            RALVIDOR_Motion.Kanal[2].Min = 99999;
        }

        private void btnSetZeroY2_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.SetCommand("e02,3,0.0");
            RALVIDOR_Motion.Kanal[3].Max = -99999;
            RALVIDOR_Motion.Kanal[3].Min = 99999;
        }

        private void btnClrY2_Click(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.SetCommand("e03,3,0.0");
            RALVIDOR_Motion.Kanal[3].Max = -99999;
            RALVIDOR_Motion.Kanal[3].Min = 99999;
        }

        private void btnSetRefY2_Click(object sender, RoutedEventArgs e) {
            string command = "";
            command = Convert.ToString(RALVIDOR_Motion.Kanal[3].Preset);
            command = "e02,3," + command.Replace(",", ".");
            RALVIDOR_Motion.SetCommand(command);
            RALVIDOR_Motion.Kanal[3].Max = -99999;
            RALVIDOR_Motion.Kanal[3].Min = 99999;
        }

        /// <summary>
        /// Opening the settings tab clears the measurement flag and fixes the window height at 835.
        /// The measuring tab does the reverse: it calls ResizeWindow and sets the flag again.
        /// </summary>
        private void TabMFPSettings_GotFocus(object sender, RoutedEventArgs e) {
            RALVIDOR_Motion.Messwertflag.MesswertFlag = false;
            Height = 835;
        }

        /// <summary>
        /// ResizeWindow is called before the flag is set, so the layout changes before measurement
        /// values are flagged as wanted.
        /// </summary>
        private void TabMFPMessen_GotFocus(object sender, RoutedEventArgs e) {
            ResizeWindow();
            RALVIDOR_Motion.Messwertflag.MesswertFlag = true;
        }

        private void btnLissayou_Click(object sender, RoutedEventArgs e) {
        }

        private void btnOpenAdjX1_Click(object sender, RoutedEventArgs e) {
        }

        private void btnDigVal_Click(object sender, RoutedEventArgs e) {
        }

        /// <summary>
        /// Six temperature limits (lower and upper for sensors 0 to 2) are read from text boxes.
        /// Any box that fails to parse is reset to 19 for a lower limit or 21 for an upper limit,
        /// in both the text box and the stored value. After all six are processed, one error
        /// message covers every failure.
        /// </summary>
        private void btnOpenTemp_Click(object sender, RoutedEventArgs e) {
            bool error = false;
            try {
                RALVIDOR_Motion.Temperatur[0].LBorder = Convert.ToDouble(tbT1LB.Text);
            }
            catch {
                tbT1LB.Text = "19";
                error = true;
                RALVIDOR_Motion.Temperatur[0].LBorder = 19;
            }
            try {
                RALVIDOR_Motion.Temperatur[0].UBorder = Convert.ToDouble(tbT1UB.Text);
            }
            catch {
                tbT1UB.Text = "21";
                error = true;
                RALVIDOR_Motion.Temperatur[0].UBorder = 21;
            }
            try {
                RALVIDOR_Motion.Temperatur[1].LBorder = Convert.ToDouble(tbT2LB.Text);
            }
            catch {
                tbT2LB.Text = "19";
                error = true;
                RALVIDOR_Motion.Temperatur[1].LBorder = 19;
            }
            try {
                RALVIDOR_Motion.Temperatur[1].UBorder = Convert.ToDouble(tbT2UB.Text);
            }
            catch {
                tbT2UB.Text = "21";
                error = true;
                RALVIDOR_Motion.Temperatur[1].UBorder = 21;
            }
            try {
                RALVIDOR_Motion.Temperatur[2].LBorder = Convert.ToDouble(tbT3LB.Text);
            }
            catch {
                tbT3LB.Text = "19";
                error = true;
                RALVIDOR_Motion.Temperatur[2].LBorder = 19;
            }
            try {
                RALVIDOR_Motion.Temperatur[2].UBorder = Convert.ToDouble(tbT3UB.Text);
            }
            catch {
                tbT3UB.Text = "21";
                error = true;
                 RALVIDOR_Motion.Temperatur[2].UBorder = 21;
            }
            // The message is shown at most once per click, however many boxes failed.
            if (error) {
                MessageBox.Show(Language.msgBError[LanguageFlag]);            
            }
        }

        /// <summary>
        /// The shared Key field holds the one on-screen keypad. A new keypad is made only when none
        /// exists yet or the last one is no longer loaded, for example after it has been closed. A
        /// click while a keypad is open does nothing. The keypad starts with channel X1's preset
        /// and reports back through frmKeyPreX1_closing.
        /// </summary>
        private void btnPreShortX1_Click(object sender, RoutedEventArgs e) {
            // Result starts as false, so a keypad closed without confirming leaves the preset
            // unchanged.
            if (Key == null) {
                Key = new Keyboard();
                Key.Wert = RALVIDOR_Motion.Kanal[0].Preset;
                Key.Result = false;
                Key.Closed += new EventHandler(frmKeyPreX1_closing);
                Key.Topmost = true;
                Key.Show();
            }  else {
                // A closed WPF window cannot be shown again, so a new instance replaces it. The
                // old instance is only dropped from the field.
                if (!Key.IsLoaded) {
                   Key = new Keyboard();
                   Key.Wert = RALVIDOR_Motion.Kanal[0].Preset;
                   Key.Result = false;
                   Key.Closed += new EventHandler(frmKeyPreX1_closing);
                   Key.Topmost = true;
                   Key.Show();
               }
            }
        }

        /// <summary>
        /// This is the same single-keypad logic as for X1, for channel X2 (Kanal[1]). The Y1 and Y2
        /// handlers below use Kanal[2] and Kanal[3].
        /// </summary>
        private void btnPreShortX2_Click(object sender, RoutedEventArgs e) {
            if (Key == null) {
                Key = new Keyboard();
                Key.Wert = RALVIDOR_Motion.Kanal[1].Preset;
                Key.Result = false;
                Key.Closed += new EventHandler(frmKeyPreX2_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else {
                if (!Key.IsLoaded) {
                    Key = new Keyboard();
                    Key.Wert = RALVIDOR_Motion.Kanal[1].Preset;
                    Key.Result = false;
                    Key.Closed += new EventHandler(frmKeyPreX2_closing);
                    Key.Topmost = true;
                    Key.Show();
                }
            }
        }

        private void btnPreShortY1_Click(object sender, RoutedEventArgs e) {
            if (Key == null) {
                Key = new Keyboard();
                Key.Wert = RALVIDOR_Motion.Kanal[2].Preset;
                Key.Result = false;
                Key.Closed += new EventHandler(frmKeyPreY1_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else {
                if (!Key.IsLoaded) {
                    Key = new Keyboard();
                    Key.Wert = RALVIDOR_Motion.Kanal[2].Preset;
                    Key.Result = false;
                    Key.Closed += new EventHandler(frmKeyPreY1_closing);
                    Key.Topmost = true;
                    Key.Show();
                }
            }
        }

        private void btnPreShortY2_Click(object sender, RoutedEventArgs e) {
            if (Key == null) {
                Key = new Keyboard();
                Key.Wert = RALVIDOR_Motion.Kanal[3].Preset;
                Key.Result = false;
                Key.Closed += new EventHandler(frmKeyPreY2_closing);
                Key.Topmost = true;
                Key.Show();
            }
            else {
                if (!Key.IsLoaded) {
                    Key = new Keyboard();
                    Key.Wert = RALVIDOR_Motion.Kanal[3].Preset;
                    Key.Result = false;
                    Key.Closed += new EventHandler(frmKeyPreY2_closing);
                    Key.Topmost = true;
                    Key.Show();
                }
            }
        }

        /// <summary>
        /// These four Closed handlers copy the keypad value into the matching channel's preset, but
        /// only when Result is true. Each then detaches itself and shows the preset on its button
        /// with five decimals. For example, 12.3 shows as "12.30000" on an English system or
        /// "12,30000" on a German one.
        /// </summary>
        private void frmKeyPreX1_closing(object sender, System.EventArgs e) {
            // A keypad closed without confirming leaves Result false, so the old preset stays.
            if (Key.Result == true) {
                RALVIDOR_Motion.Kanal[0].Preset = Key.Wert;
            }
            // Removing the handler works because delegates made from the same method and target
            // compare equal, so the new EventHandler matches the one that was added.
            Key.Closed -= new EventHandler(frmKeyPreX1_closing);
            // The button shows the stored preset whether or not it changed.
            btnPreShortX1.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[0].Preset);
        }

        private void frmKeyPreX2_closing(object sender, System.EventArgs e) {
            if (Key.Result == true) {
                RALVIDOR_Motion.Kanal[1].Preset = Key.Wert;
            }
            Key.Closed -= new EventHandler(frmKeyPreX2_closing);
            btnPreShortX2.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[1].Preset);
        }

        private void frmKeyPreY1_closing(object sender, System.EventArgs e) {
            if (Key.Result == true) {
                RALVIDOR_Motion.Kanal[2].Preset = Key.Wert;
            }
            Key.Closed -= new EventHandler(frmKeyPreY1_closing);
            btnPreShortY1.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[2].Preset);
        }

        private void frmKeyPreY2_closing(object sender, System.EventArgs e) {
            if (Key.Result == true) {
                RALVIDOR_Motion.Kanal[3].Preset = Key.Wert;
            }
            Key.Closed -= new EventHandler(frmKeyPreY2_closing);
            btnPreShortY2.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[3].Preset);
        }

        /// <summary>
        /// Every edit of a preset box is parsed at once. Unparseable text, including an empty box,
        /// resets the box to "0" and shows a message. Setting the text raises TextChanged again,
        /// which then parses "0" and stores 0. The short button label is refreshed in every case.
        /// The X2, Y1 and Y2 handlers below do the same for Kanal[1] to Kanal[3].
        /// </summary>
        private void tbPresetX1_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[0].Preset = Convert.ToDouble(tbPresetX1.Text);
            }
            catch {
                // Clearing the box to delete a value fails to parse and lands here. The box then
                // jumps back to "0" straight away.
                tbPresetX1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortX1.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[0].Preset);
        }

        private void tbPresetX2_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[1].Preset = Convert.ToDouble(tbPresetX2.Text);
            }
            catch {
                tbPresetX2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortX2.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[1].Preset);
        }

        private void tbPresetY1_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[2].Preset = Convert.ToDouble(tbPresetY1.Text);
            }
            catch {
                tbPresetY1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortY1.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[2].Preset);
        }

        private void tbPresetY2_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[3].Preset = Convert.ToDouble(tbPresetY2.Text);
            }
            catch {
                tbPresetY2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortY2.Content = String.Format("{0:N5}", RALVIDOR_Motion.Kanal[3].Preset);
        }

        /// <summary>
        /// Any open child window is closed first: temperature, keypad, digit, adjustment and error
        /// windows. Each is checked for null and IsLoaded, because these fields stay null until
        /// first use and keep a reference after their window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e) {
            // Closing a window that has already been closed would throw, so IsLoaded is checked
            // first.
            if (TempMan != null) {
                if (TempMan.IsLoaded){
                    TempMan.Close();
                }
            }
            if (Key != null) {
                if (Key.IsLoaded)                {
                    Key.Close();
                }
            }
            if (Digit != null) {
                if (Digit.IsLoaded) { Digit.Close(); }
            }
            if (Adj != null) {
                if (Adj.IsLoaded) { Adj.Close(); }
            }
            if (_error != null) {
                if (_error.IsLoaded) { _error.Close(); }
            }

            // The motion object's background work is stopped before the reference is cleared.
            // Environment.Exit(0) then ends the whole process, so nothing after it in the closing
            // sequence runs.
            RALVIDOR_Motion.BGW_Destroy();
            RALVIDOR_Motion = null;
            // Exit ends the process even if other windows or foreground threads would keep it
            // running.
            System.Environment.Exit(0);
        }

        /// <summary>
        /// Each coefficient box is parsed on every edit into the matching channel's Coeff. Unlike
        /// the preset boxes, these refresh no label. A failure resets the box to "0", which parses
        /// on the TextChanged raised again and stores 0.
        /// </summary>
        private void tbCoeffX2_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[1].Coeff = Convert.ToDouble(tbCoeffX2.Text);
            }
            catch {
                tbCoeffX2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void tbCoeffX1_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[0].Coeff = Convert.ToDouble(tbCoeffX1.Text);
            }
            catch {
                tbCoeffX1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void tbCoeffY1_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[2].Coeff = Convert.ToDouble(tbCoeffY1.Text);
            }
            catch {
                tbCoeffY1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void tbCoeffY2_TextChanged(object sender, TextChangedEventArgs e) {
            try {
                RALVIDOR_Motion.Kanal[3].Coeff = Convert.ToDouble(tbCoeffY2.Text);
            }
            catch {
                tbCoeffY2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// List positions 0 to 5 are stored as the same number in the channel's CalcType. Any other
        /// index leaves CalcType unchanged, including -1 when nothing is selected. The X2, Y1 and
        /// X1 handlers below do the same for Kanal[1], Kanal[2] and Kanal[0].
        /// </summary>
        private void cbCalcY2_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            // SelectionChanged can fire while RALVIDOR_Motion is null, and this check keeps that
            // from reaching Kanal.
            if (RALVIDOR_Motion != null) {
                // Since each case stores its own index, adding a list entry needs a new case here
                // too, or the new choice is ignored.
                switch (cbCalcY2.SelectedIndex) {
                    case 0:
                        RALVIDOR_Motion.Kanal[3].CalcType = 0;
                        break;
                    case 1:
                        RALVIDOR_Motion.Kanal[3].CalcType = 1;
                        break;
                    case 2:
                        RALVIDOR_Motion.Kanal[3].CalcType = 2;
                        break;
                    case 3:
                        RALVIDOR_Motion.Kanal[3].CalcType = 3;
                        break;
                    case 4:
                        RALVIDOR_Motion.Kanal[3].CalcType = 4;
                        break;
                    case 5:
                        RALVIDOR_Motion.Kanal[3].CalcType = 5;
                        break;
                    // Indices outside 0 to 5 fall through here with no change.
                    default:
                        break;
                }
            }
        }

        private void cbCalcY1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (RALVIDOR_Motion != null) {
                switch (cbCalcY1.SelectedIndex) {
                    case 0:
                        RALVIDOR_Motion.Kanal[2].CalcType = 0;
                        break;
                    case 1:
                        RALVIDOR_Motion.Kanal[2].CalcType = 1;
                        break;
                    case 2:
                        RALVIDOR_Motion.Kanal[2].CalcType = 2;
                        break;
                    case 3:
                        RALVIDOR_Motion.Kanal[2].CalcType = 3;
                        break;
                    case 4:
                        RALVIDOR_Motion.Kanal[2].CalcType = 4;
                        break;
                    case 5:
                        RALVIDOR_Motion.Kanal[2].CalcType = 5;
                        break;
                    default:
                        break;
                }
            }
        }

        private void cbCalcX2_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if (RALVIDOR_Motion != null) {
                switch (cbCalcX2.SelectedIndex) {
                    case 0:
                        RALVIDOR_Motion.Kanal[1].CalcType = 0;
                        break;
                    case 1:
                        RALVIDOR_Motion.Kanal[1].CalcType = 1;
                        break;
                    case 2:
                        RALVIDOR_Motion.Kanal[1].CalcType = 2;
                        break;
                    case 3:
                        RALVIDOR_Motion.Kanal[1].CalcType = 3;
                        break;
                    case 4:
                        RALVIDOR_Motion.Kanal[1].CalcType = 4;
                        break;
                    case 5:
                        RALVIDOR_Motion.Kanal[1].CalcType = 5;
                        break;
                    default:
                        break;
                }
            }
        }

        private void cbCalcX1_SelectionChanged(object sender, SelectionChangedEventArgs e) {
            if(RALVIDOR_Motion != null) {
                switch (cbCalcX1.SelectedIndex) {
                    case 0:
                        RALVIDOR_Motion.Kanal[0].CalcType = 0;
                        break;
                    case 1:
                        RALVIDOR_Motion.Kanal[0].CalcType = 1;
                        break;
                    case 2:
                        RALVIDOR_Motion.Kanal[0].CalcType = 2;
                        break;
                    case 3:
                        RALVIDOR_Motion.Kanal[0].CalcType = 3;
                        break;
                    case 4:
                        RALVIDOR_Motion.Kanal[0].CalcType = 4;
                        break;
                    case 5:
                        RALVIDOR_Motion.Kanal[0].CalcType = 5;
                        break;
                    default :
                        break;
                }
            }
        }

        /// <summary>
        /// The X1 grid period is protected by a second password. Only a confirmed entry that equals
        /// the master password sends the command; a wrong entry shows the wrong-code message. On
        /// every close, confirmed or not, the box is then refilled from RegCoord, so it always ends
        /// showing the value read back.
        /// </summary>
        private void frmPasswordGridX1_closing(object sender, System.EventArgs e) {
            // Result stays false when the password box is closed without confirming, so no command
            // and no message follow.
            if (Password.Result == true) {
                if(Password.Wert == Constants.MasterPassword){
                    string command = "";
                    try {
                        // The parse result is discarded. The call only throws for text that is not
                        // a number, which skips the send and jumps to the catch.
                        Convert.ToDouble(tbPeriodeX1.Text);
                        // For example, "0,008" becomes "0.008" and is sent as "GRID,0,0.008".
                        command = tbPeriodeX1.Text.Replace(",", ".");
                        command = String.Format("GRID,0,{0}", command);
                        RALVIDOR_Motion.SetCommand(command);
                    }
                    catch { 
                        tbPeriodeX1.Text = "0,008";
                        MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }
                }
                else {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
            // This runs after both outcomes, so the "0,008" set in the catch is replaced straight
            // away.
            tbPeriodeX1.Text = Convert.ToString(RALVIDOR_Motion.RegCoord("0078","0074"));
            Password.Closed -= new EventHandler(frmKeyPreX1_closing);
        }

        /// <summary>
        /// Same single-instance pattern as the keypad. A new password box is created only when none
        /// exists or the last one has closed, and its result is handled in
        /// frmPasswordGridX1_closing.
        /// </summary>
        private void btnSetGridX1_Click(object sender, RoutedEventArgs e) {
            if (Password == null) {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new EventHandler(frmPasswordGridX1_closing);
                Password.Topmost = true;
                Password.Show();
            }
            else {
                if (!Password.IsLoaded) {
                    Password = new PasswordBox();
                    Password.Result = false;
                    Password.Closed += new EventHandler(frmPasswordGridX1_closing);
                    Password.Topmost = true;
                    Password.Show();
                }
            }
        }

        /// <summary>
        /// Unlike X1, the grid periods for X2, Y1 and Y2 need no password. They are validated and
        /// sent as "e05" with channel numbers 1, 2 and 3.
        /// </summary>
        private void btnSetGridX2_Click(object sender, RoutedEventArgs e) {
            string command = "";
            try {
                // The value is validated only; the text itself, with any comma swapped for a
                // point, is what goes into the command. For example, "0,02" becomes "e05,2,0.02"
                // for Y1.
                Convert.ToDouble(tbPeriodeX2.Text);
                command = tbPeriodeX2.Text.Replace(",", ".");
                command = String.Format("e05,1,{0}", command);
                RALVIDOR_Motion.SetCommand(command);
            }
            catch {
                tbPeriodeX2.Text = "0,008";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void btnSetGridY1_Click(object sender, RoutedEventArgs e) {
            string command = "";
            try {
                Convert.ToDouble(tbPeriodeY1.Text);
                command = tbPeriodeY1.Text.Replace(",", ".");
                command = String.Format("e05,2,{0}", command);
                RALVIDOR_Motion.SetCommand(command);
            }
            catch {
                // The Y channels fall back to "0,02", while X2 falls back to "0,008".
                tbPeriodeY1.Text = "0,02";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void btnSetGridY2_Click(object sender, RoutedEventArgs e) {
            string command = "";
            try {
                Convert.ToDouble(tbPeriodeY2.Text);
                command = tbPeriodeY2.Text.Replace(",", ".");
                command = String.Format("e05,3,{0}", command);
                RALVIDOR_Motion.SetCommand(command);
            }
            catch {
                tbPeriodeY2.Text = "0,02";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// The toggle state is sent as 1 or 0 after the channel number ("REF,0,1" or "REF,0,0"),
        /// and the label shows the matching on/off text. X2 and Y1 below use channels 1 and 2.
        /// </summary>
        private void tglbtnRefPntX1_Click(object sender, RoutedEventArgs e) {
            // IsChecked is a nullable bool, so an indeterminate state (null) is treated as off.
            if (tglbtnRefPntX1.IsChecked == true) {
                RALVIDOR_Motion.SetCommand("REF,0,1");
                lbRefPntX1.Content = Language.RefOn[LanguageFlag];
            }
            else {
                RALVIDOR_Motion.SetCommand("REF,0,0");
                lbRefPntX1.Content = Language.RefOff[LanguageFlag];
            }
        }

        private void tglbtnRefPntX2_Click(object sender, RoutedEventArgs e) {
            if (tglbtnRefPntX2.IsChecked == true) {
                RALVIDOR_Motion.SetCommand("REF,1,1");
                lbRefPntX2.Content = Language.RefOn[LanguageFlag];
            }
            else {
                RALVIDOR_Motion.SetCommand("REF,1,0");
                lbRefPntX2.Content = Language.RefOff[LanguageFlag];
            }
        }

        private void tglbtnRefPntY1_Click(object sender, RoutedEventArgs e) {
            if (tglbtnRefPntY1.IsChecked == true) {
                RALVIDOR_Motion.SetCommand("REF,2,1");
                lbRefPntY1.Content = Language.RefOn[LanguageFlag];
            }
            else {
                RALVIDOR_Motion.SetCommand("REF,2,0");
                lbRefPntY1.Content = Language.RefOff[LanguageFlag];
            }
        }

    }
}
