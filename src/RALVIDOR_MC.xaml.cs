/*
 * Enables or disables menu tabs and buttons from strings of '0'/'1' characters in config.bin,
 * shows one settings panel at a time when a menu radio button is clicked, and passes operator
 * actions to RALVIDOR_Motion as text commands or "REF,n,?" queries. The three second-channel
 * toggles (X2, Y1, Y2) share the DigCrtl flag and RALVIDOR_Motion.ChEn.SelCh, and ResizeWindow
 * reads DigCrtl together with canvas visibility to set the window height. The numeric set buttons
 * parse their text box, check a range, change decimal commas into dots and send the command. On
 * bad input they restore a default value and show a message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Interop;
using System.ComponentModel;
using System.IO.Ports;
using System.Windows.Threading;
using InteractiveDataDisplay.WPF;
using Microsoft.Win32;
using System.IO;

namespace WpfApplication1
{
    public partial class RALVIDOR_MC : Window
    {
        // Procedure to read the licence included in the config-file. 
        // service and maintenace screens are locked by setting up the licence bit-by-bit
        public void licence()
        {   
            // Read the License in the config file and update the IsEnabled element of the menues
            if (File.Exists("config.bin"))
            {   // read data from config file
                // Reads the keys "0" to "7" from section GEN. Keys 0 to 6 are consumed in order,
                // taking 8, 7, 7, 4, 4, 3 and 3 leading characters, which gives 36 flags in
                // lock_var. A '1' enables the matching control and any other character disables
                // it. Each string must be at least as long as its count, otherwise indexing
                // LineData throws.
                IniFile IniData = new IniFile("config.bin");
                String[] line = new String[8];
                for (int z = 0; z < 8; z++)
                {   line[z] = IniData.Read(Convert.ToString(z), "GEN");}

                // The array has 36 slots, exactly the number of characters taken from the seven
                // strings. The loop therefore overwrites every slot with a bool before the casts
                // below read it, and those casts never meet a null. A slot's index is the running
                // character position across the strings: the first character of key "1" lands in
                // slot 8, and the first of key "3" in slot 22.
                Object[] lock_var = new Object[] {TabPU36Settings.IsEnabled, rbtnMotorparameterMFP.IsEnabled, rbtnDigMessmittelMFP.IsEnabled, null, rbtnExcelMFP.IsEnabled, rbtnTemperatur.IsEnabled,
                                                rbtnService.IsEnabled, rbtnFactory.IsEnabled, TabMFPSettingsX1.IsEnabled, rbtnDefinitionMFP.IsEnabled, rbtnResolutionMFP.IsEnabled, rbtnGridMFP.IsEnabled,
                                                null, null, rbtnAdjustmentMFP.IsEnabled
                                                , TabMFPSettingsX2.IsEnabled, rbtnDefinitionX2.IsEnabled, rbtnResolutionX2.IsEnabled, rbtnGridX2.IsEnabled, null, null, null
                                                        , TabMFPSettingsY1.IsEnabled, rbtnDefinitionY1.IsEnabled, rbtnResolutionY1.IsEnabled, rbtnGridY1.IsEnabled
                                                        , TabMFPSettingsY2.IsEnabled, rbtnDefinitionY2.IsEnabled, rbtnResolutionY2.IsEnabled, rbtnGridY2.IsEnabled
                                                        , null, null, null, null, null , null};

                int j = 0;
                int bin_end = 0;
                // The loop keeps j through a running counter, bin_end, that never resets between
                // keys, so the order of the switch cases fixes which character feeds which
                // control.
                for (int i = 0; i < 7; i++)
                {
                    char[] LineData = line[i].ToCharArray();
                    switch (i)
                    {
                        case 0: j = 8; break;
                        case 1: j = 7; break;
                        case 2: j = 7; break;
                        case 3: j = 4; break;
                        case 4: j = 4; break;
                        case 5: j = 3; break;
                        case 6: j = 3; break;
                    }
                    // For key "0" = "11011110", slots 0 to 7 become true, true, false, true, true,
                    // true, true, false. The PU36 tab and the motor-parameter button are enabled,
                    // while the digital-probe button (slot 2) and rbtnFactory (slot 7) are
                    // disabled.
                    for (int m = 0; m < j; m++)
                    {
                        if (LineData[m] == '1')
                        { lock_var[bin_end] = true; }
                        else
                        { lock_var[bin_end] = false; }
                        bin_end++;
                    }
                }
                // Slot-to-string mapping: key 0 chars 0–7 are slots 0–7. Key 1 is slots 8–14, with
                // X1 tab and buttons at chars 0–3 and adjustment at char 6. Key 2 is slots 15–21,
                // with X2 at chars 0–3. Key 3 is slots 22–25 (Y1) and key 4 is slots 26–29 (Y2).
                TabPU36Settings.IsEnabled = (Boolean)lock_var[0];

                // set lock/unlock of menu-points
                rbtnMotorparameterMFP.IsEnabled = (Boolean)lock_var[1];
                rbtnDigMessmittelMFP.IsEnabled = (Boolean)lock_var[2];    // setup plugged/unplugged digital Probe
                rbtnExcelMFP.IsEnabled = (Boolean)lock_var[4];
                rbtnTemperatur.IsEnabled = (Boolean)lock_var[5];  // STANDARD: temperature active; DON'T CHANGE
                rbtnService.IsEnabled = (Boolean)lock_var[6];
                rbtnFactory.IsEnabled = (Boolean)lock_var[7];
                // ---------------------------------------------------------------------------------------
                TabMFPSettingsX1.IsEnabled = (Boolean)lock_var[8];
                rbtnDefinitionMFP.IsEnabled = (Boolean)lock_var[9];
                rbtnResolutionMFP.IsEnabled = (Boolean)lock_var[10];
                rbtnGridMFP.IsEnabled = (Boolean)lock_var[11];
                // Da sind die Haken drin für die Zusatzmessaufnehmer, aber sie sind deaktiviert.
                rbtnAdjustmentMFP.IsEnabled = (Boolean)lock_var[14];
                // ---------------------------------------------------------------------------------------
                TabMFPSettingsX2.IsEnabled = (Boolean)lock_var[15];
                rbtnDefinitionX2.IsEnabled = (Boolean)lock_var[16];
                rbtnResolutionX2.IsEnabled = (Boolean)lock_var[17];
                rbtnGridX2.IsEnabled = (Boolean)lock_var[18];
                // ---------------------------------------------------------------------------------------
                TabMFPSettingsY1.IsEnabled = (Boolean)lock_var[22];
                rbtnDefinitionY1.IsEnabled = (Boolean)lock_var[23];
                rbtnResolutionY1.IsEnabled = (Boolean)lock_var[24];
                rbtnGridY1.IsEnabled = (Boolean)lock_var[25];
                // ---------------------------------------------------------------------------------------
                TabMFPSettingsY2.IsEnabled = (Boolean)lock_var[26];
                rbtnDefinitionY2.IsEnabled = (Boolean)lock_var[27];
                rbtnResolutionY2.IsEnabled = (Boolean)lock_var[28];
                rbtnGridY2.IsEnabled = (Boolean)lock_var[29];
            }
            else
            {   // if there is no config file show a warning dialog and lock the settings tab
                // Without config.bin only the PU36 settings tab is locked; every other menu button
                // keeps the IsEnabled state it already had.
                MessageBox.Show(Language.msgBLicence[LanguageFlag]);
                TabPU36Settings.IsEnabled = false;
            }
        }

        // Resize the window (e.g., in case of show/hide of any additional device)
        private void ResizeWindow()
        {
            // hsize is rebuilt from the base 135 on every call, so repeated calls do not
            // accumulate height.
            hsize = 135;
            if (cvMotionmanager.Visibility == Visibility.Visible)
            { hsize = hsize + cvMotionmanager.Height; }
            if (cvDigitalControl_X1.Visibility == Visibility.Visible)
            { hsize = hsize + cvDigitalControl_X1.Height; }
            // When a second channel (X2, Y1 or Y2) is enabled, its canvas is counted with
            // cvDigitalControl_X1's height. For example, with a visible motion canvas of 300, a
            // visible X1 canvas of 150 and DigCrtl set, the height is 135 + 300 + 150 + 150 = 735.
            if (DigCrtl)
            { hsize = hsize + cvDigitalControl_X1.Height; }
            this.Height = hsize;
        }

        // Procedure for refreshing joystick-status
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            Int32 JoystickRefresh;

            // Joystick Nr 0
            JoystickRefresh = 0;
            // Only joystick index 0 is polled, and nothing is updated unless its Refresh flag is
            // set.
            if (RALVIDOR_Motion.Joystick[JoystickRefresh].Refresh)
            {
                // The slider range is reset to 0–255 on each refresh, so Aktuell is shown on that
                // scale; WPF coerces a Value outside the range to the nearest bound.
                sliderJoystick.Minimum = 0;
                sliderJoystick.Maximum = 255;
                sliderJoystick.Interval = 1;
                lbJoyMin.Content = RALVIDOR_Motion.Joystick[JoystickRefresh].Min.ToString();
                lbJoyMax.Content = RALVIDOR_Motion.Joystick[JoystickRefresh].Max.ToString();
                lbJoyHys.Content = RALVIDOR_Motion.Joystick[JoystickRefresh].Nullbereich.ToString();
                lbJoyNeu.Content = RALVIDOR_Motion.Joystick[JoystickRefresh].Nullwert.ToString();
                lbJoyAkt.Content = RALVIDOR_Motion.Joystick[JoystickRefresh].Aktuell.ToString();
                sliderJoystick.Value = RALVIDOR_Motion.Joystick[JoystickRefresh].Aktuell;
                // Called only after all values have been copied to the labels and slider, so the
                // entry is read before RALVIDOR_Motion acts on it for index 0.
                RALVIDOR_Motion.JoystickReState(JoystickRefresh);
            }
        }

        // Procedures of mouse-handler of the informal surface
        private void btnSetZeroX1_Click(object sender, RoutedEventArgs e)
        {
            // Channel 0 in these commands matches the X1 panels, the same channel index the X1
            // grid view uses in its "REF,0,?" query.
            RALVIDOR_Motion.SetCommand("e02,0,0.0");
        }

        private void btnClrX1_Click(object sender, RoutedEventArgs e)
        {
            RALVIDOR_Motion.SetCommand("e03,0,0.0");
        }

        private void btnSetRefX1_Click(object sender, RoutedEventArgs e)
        {
            String PreSetVal = "";
            // Convert.ToString uses the current culture, so under a decimal-comma culture a Preset
            // of 12.5 becomes "12,5". The Replace then gives "e02,0,12.5", so the command carries
            // a dot.
            PreSetVal = Convert.ToString(RALVIDOR_Motion.Kanal[0].Preset);                     // Komma -> Punkt
            PreSetVal = "e02,0," + PreSetVal.Replace(",", ".");
            RALVIDOR_Motion.SetCommand(PreSetVal);
        }

        /// <summary>
        /// Each main-menu handler sets all eight dp panels, showing its own and hiding the rest
        /// (dpServiceMenu included), so exactly one page is visible after a click.
        /// </summary>
        private void rbtnMotorparameterMFP_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Visible;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // The high-velocity option is selected every time this page opens, before the move
            // command is sent.
            rbtnHighVel.IsChecked = true;
            RALVIDOR_Motion.SetCommand("ip14,0"); // move back to pre-selected home-pos in motorrun-motion
        }
        private void rbtnDigMessmittelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Visible;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
        }
        private void rbtnExtTriggerMFP_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Visible;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // Among the main-menu handlers, only the trigger page calls RegBin when it is opened.
            RALVIDOR_Motion.RegBin("01E0");
        }

        private void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)   // render measurement results
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Visible;
        }
        private void rbtnService_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Visible;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // The entry box is emptied each time the page opens, so earlier input is not shown
            // again.
            tbPC.Text = "";
        }
        private void rbtnFactory_Click(object sender, RoutedEventArgs e)
        {
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Visible;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // Same clearing as on the service page, applied to the factory entry box.
            tbPCFactory.Text = "";
        }

        private void rbtnTemperature(Object sender, RoutedEventArgs e)
        {   // the transmitted temperature is directly shown as digital value
            dpMotorparameter.Visibility = Visibility.Hidden;
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// Each X1 sub-menu handler sets all six X1 dp panels and shows only its own, so switching
        /// never leaves two X1 panels visible.
        /// </summary>
        private void rbtnResolutionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Visible;
        }
        private void rbtnGridMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Visible;
            // Asks the controller whether the reference point of channel 0 is on. Only the exact
            // reply "1" counts as on; any other reply shows the toggle unchecked with the RefOff
            // text.
            if (RALVIDOR_Motion.GetSettings("REF,0,?") == "1")
            { tglbtnRefPntX1.IsChecked = true; lbRefPntX1.Content = Language.RefOn[LanguageFlag]; }
            else
            { tglbtnRefPntX1.IsChecked = false; lbRefPntX1.Content = Language.RefOff[LanguageFlag]; }

        }
        private void rbtnProbeValue1MFP_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Visible;
        }

        private void rbtnProbeValue2MFP_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Visible;
        }
        private void rbtnAdjustmentMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Visible;
            tbAdjX1.Text = "";
        }

        private void rbtnDefinitionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// The X2 handlers switch among five X2 panels the same way the X1 handlers do.
        /// </summary>
        private void rbtnResolutionX2_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X2.Visibility = Visibility.Hidden;
            dpProbeValue2X2.Visibility = Visibility.Hidden;
            dpGridX2.Visibility = Visibility.Hidden;
            dpResolutionX2.Visibility = Visibility.Visible;
            dpDefinitionX2.Visibility = Visibility.Hidden;
        }
        private void rbtnGridX2_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X2.Visibility = Visibility.Hidden;
            dpProbeValue2X2.Visibility = Visibility.Hidden;
            dpGridX2.Visibility = Visibility.Visible;
            dpResolutionX2.Visibility = Visibility.Hidden;
            dpDefinitionX2.Visibility = Visibility.Hidden;
            // Same query as for X1 but with channel 1; the Y1 and Y2 grid views below use channels
            // 2 and 3.
            if (RALVIDOR_Motion.GetSettings("REF,1,?") == "1")
            { tglbtnRefPntX2.IsChecked = true; lbRefPntX2.Content = Language.RefOn[LanguageFlag]; }
            else
            { tglbtnRefPntX2.IsChecked = false; lbRefPntX2.Content = Language.RefOff[LanguageFlag]; }
        }

        private void rbtnProbeValue1X2_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X2.Visibility = Visibility.Visible;
            dpProbeValue2X2.Visibility = Visibility.Hidden;
            dpGridX2.Visibility = Visibility.Hidden;
            dpResolutionX2.Visibility = Visibility.Hidden;
            dpDefinitionX2.Visibility = Visibility.Hidden;
        }
        private void rbtnProbeValue2X2_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X2.Visibility = Visibility.Hidden;
            dpProbeValue2X2.Visibility = Visibility.Visible;
            dpGridX2.Visibility = Visibility.Hidden;
            dpResolutionX2.Visibility = Visibility.Hidden;
            dpDefinitionX2.Visibility = Visibility.Hidden;
        }
        private void rbtnAdjustmentX2_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX2.Visibility = Visibility.Hidden;
            dpProbeValue1X2.Visibility = Visibility.Hidden;
            dpProbeValue2X2.Visibility = Visibility.Hidden;
            dpGridX2.Visibility = Visibility.Hidden;
            dpResolutionX2.Visibility = Visibility.Hidden;
        }
        private void rbtnDefinitionX2_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX2.Visibility = Visibility.Visible;
            dpProbeValue1X2.Visibility = Visibility.Hidden;
            dpProbeValue2X2.Visibility = Visibility.Hidden;
            dpGridX2.Visibility = Visibility.Hidden;
            dpResolutionX2.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Y1 and Y2 each switch among three panels: definition, resolution and grid.
        /// </summary>
        private void rbtnResolutionY1_Click(object sender, RoutedEventArgs e)
        {
            dpGridY1.Visibility = Visibility.Hidden;
            dpResolutionY1.Visibility = Visibility.Visible;
            dpDefinitionY1.Visibility = Visibility.Hidden;
        }
        private void rbtnGridY1_Click(object sender, RoutedEventArgs e)
        {
            dpGridY1.Visibility = Visibility.Visible;
            dpResolutionY1.Visibility = Visibility.Hidden;
            dpDefinitionY1.Visibility = Visibility.Hidden;
            if (RALVIDOR_Motion.GetSettings("REF,2,?") == "1")
            { tglbtnRefPntY1.IsChecked = true; lbRefPntY1.Content = Language.RefOn[LanguageFlag]; }
            else
            { tglbtnRefPntY1.IsChecked = false; lbRefPntY1.Content = Language.RefOff[LanguageFlag]; }
        }
        private void rbtnDefinitionY1_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionY1.Visibility = Visibility.Visible;
            dpGridY1.Visibility = Visibility.Hidden;
            dpResolutionY1.Visibility = Visibility.Hidden;
        }
        private void rbtnResolutionY2_Click(object sender, RoutedEventArgs e)
        {
            dpGridY2.Visibility = Visibility.Hidden;
            dpResolutionY2.Visibility = Visibility.Visible;
            dpDefinitionY2.Visibility = Visibility.Hidden;
        }
        private void rbtnGridY2_Click(object sender, RoutedEventArgs e)
        {
            dpGridY2.Visibility = Visibility.Visible;
            dpResolutionY2.Visibility = Visibility.Hidden;
            dpDefinitionY2.Visibility = Visibility.Hidden;
            if (RALVIDOR_Motion.GetSettings("REF,3,?") == "1")
            { tglbtnRefPntY2.IsChecked = true; lbRefPntY2.Content = Language.RefOn[LanguageFlag]; }
            else
            { tglbtnRefPntY2.IsChecked = false; lbRefPntY2.Content = Language.RefOff[LanguageFlag]; }
        }
        private void rbtnDefinitionY2_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionY2.Visibility = Visibility.Visible;
            dpGridY2.Visibility = Visibility.Hidden;
            dpResolutionY2.Visibility = Visibility.Hidden;
        }
        private void tglbtnX2En_Click(object sender, RoutedEventArgs e)
        {
            // IsChecked is a nullable bool, so comparing it with true treats the indeterminate
            // (null) state as unchecked.
            if (tglbtnX2En.IsChecked == true)
            {
                // Enabling X2 makes it the only second channel: the Y1 and Y2 canvases are hidden
                // and their toggles cleared. SelCh then tells RALVIDOR_Motion which channel is
                // selected (1 = X2, 2 = Y1, 3 = Y2, 0 = none).
                cvDigitalControl_X2.Visibility = Visibility.Visible;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                tglbtnY2En.IsChecked = false;
                tglbtnY1En.IsChecked = false;
                lbY1Enabled.Content = "not enabled";
                lbY2Enabled.Content = "not enabled";
                lbX2Enabled.Content = "enabled";
                DigCrtl = true;
                RALVIDOR_Motion.ChEn.SelCh = 1;
                // The five labels are passed by ref, so RALVIDOR_Motion receives the X2
                // measurement, max, min and border labels.
                RALVIDOR_Motion.SetSecondChannel("X2", ref lbMeasX2, ref lbMaxX2, ref lbMinX2, ref lbBorderMinX2, ref lbBorderMaxX2);
                // Of the three toggles, only the X2 path sends this extra command, and it does so
                // after the channel has been selected.
                RALVIDOR_Motion.SetCommand("e05,1,0.008"); // deadzone region
            }
            else
            {
                // Unchecking clears DigCrtl and SelCh together, so ResizeWindow no longer counts
                // the extra canvas the next time it runs.
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                lbX2Enabled.Content = "not enabled";
                DigCrtl = false;
                RALVIDOR_Motion.ChEn.SelCh = 0;
            }
        }
        private void tglbtnY1En_Click(object sender, RoutedEventArgs e)
        {
            // Same exclusive selection as for X2, here with SelCh 2 and the Y1 labels; no
            // dead-zone command is sent.
            if (tglbtnY1En.IsChecked == true)
            {
                cvDigitalControl_Y1.Visibility = Visibility.Visible;
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                tglbtnX2En.IsChecked = false;
                tglbtnY2En.IsChecked = false;
                lbX2Enabled.Content = "not enabled";
                lbY2Enabled.Content = "not enabled";
                lbY1Enabled.Content = "enabled";
                DigCrtl = true;
                RALVIDOR_Motion.ChEn.SelCh = 2;
                RALVIDOR_Motion.SetSecondChannel("Y1", ref lbMeasY1, ref lbMaxY1, ref lbMinY1, ref lbBorderMinY1, ref lbBorderMaxY1);
            }
            else
            {
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                lbY1Enabled.Content = "not enabled";
                DigCrtl = false;
                RALVIDOR_Motion.ChEn.SelCh = 0;
            }
        }
        private void tglbtnY2En_Click(object sender, RoutedEventArgs e)
        {
            // Same exclusive selection with SelCh 3 and the Y2 labels.
            if (tglbtnY2En.IsChecked == true)
            {
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Visible;
                tglbtnX2En.IsChecked = false;
                tglbtnY1En.IsChecked = false;
                lbX2Enabled.Content = "not enabled";
                lbY1Enabled.Content = "not enabled";
                lbY2Enabled.Content = "enabled";
                DigCrtl = true;
                RALVIDOR_Motion.ChEn.SelCh = 3;
                RALVIDOR_Motion.SetSecondChannel("Y2", ref lbMeasY2, ref lbMaxY2, ref lbMinY2, ref lbBorderMinY2, ref lbBorderMaxY2);
            }
            else
            {
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                lbY2Enabled.Content = "not enabled";
                DigCrtl = false;
                RALVIDOR_Motion.ChEn.SelCh = 0;
            }
        }
        /// <summary>
        /// Each Dis button undoes one channel's selection and then calls ResizeWindow. That call
        /// must come after DigCrtl is cleared, so the extra canvas height is dropped.
        /// </summary>
        private void btnChX2Dis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_X2.Visibility = Visibility.Hidden;
            tglbtnX2En.IsChecked = false;
            lbX2Enabled.Content = "not enabled";
            DigCrtl = false;
            RALVIDOR_Motion.ChEn.SelCh = 0;
            ResizeWindow();
        }
        private void btnChY1Dis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_Y1.Visibility = Visibility.Hidden;
            tglbtnY1En.IsChecked = false;
            lbY1Enabled.Content = "not enabled";
            DigCrtl = false;
            RALVIDOR_Motion.ChEn.SelCh = 0;
            ResizeWindow();
        }
        private void btnChY2Dis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_Y2.Visibility = Visibility.Hidden;
            tglbtnY2En.IsChecked = false;
            lbY2Enabled.Content = "not enabled";
            DigCrtl = false;
            RALVIDOR_Motion.ChEn.SelCh = 0;
            ResizeWindow();
        }


        private void btnSetAccuracy_Click(object sender, RoutedEventArgs e)
        {
            // btnSetAccuracy schreibt den Wert von tbAccuracy in den Parameter WA bzw AccuracyPos
            // Der Parameter Tolerance wird so genutzt, um den "Motorlauf" in Richtung HOME-Position zu zu setzten.
            string AccuracyState = "";
            try
            {
                Convert.ToDouble(tbAccuracy.Text);
                AccuracyState = Convert.ToString(tbAccuracy.Text);                     // Komma -> Punkt
                AccuracyState = "s4,0," + AccuracyState.Replace(",", ".");
                RALVIDOR_Motion.SetCommand(AccuracyState);
            }
            catch
            {
                // The bare catch handles any exception in the try, including one from SetCommand,
                // by restoring "0,01" and showing the no-decimal message.
                tbAccuracy.Text = "0,01";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);

            }
        }


        private void btnSetAcc_Click(object sender, RoutedEventArgs e)
        {
            double text;
            string AccState = "";
            try
            {
                text = Convert.ToDouble(tbAcceleration.Text);
                // Bounds are inclusive, so 0.003 and 3000 both pass. Under a decimal-comma culture
                // "0,002" parses to 0.002, is rejected with the out-of-range message, and the box
                // is reset to "20".
                if (text >= 0.003 && text <= 3000)
                {
                    AccState = Convert.ToString(tbAcceleration.Text);           // Komma -> Punkt
                    // The entered text, not the parsed double, is sent, so "2,5" goes out as
                    // "s1,0,2.5".
                    AccState = "s1,0," + AccState.Replace(",", ".");
                    RALVIDOR_Motion.SetCommand(AccState);
                }
                else
                {
                    tbAcceleration.Text = "20";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                // Reached when the text does not parse or SetCommand throws. The same default "20"
                // is restored as for an out-of-range value, but with the no-decimal message.
                tbAcceleration.Text = "20";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);

            }
        }
        private void btnSetVel_Click(object sender, RoutedEventArgs e)
        {
            double text;
            string VelState = "";
            try
            {
                text = Convert.ToDouble(tbVelocity.Text);
                // Inclusive range 0.0005 to 1000; for example "1500" fails, and the box is reset
                // to "1,0" with the out-of-range message.
                if (text >= 0.0005 && text <= 1000)
                {
                    VelState = Convert.ToString(tbVelocity.Text);              // Komma -> Punkt
                    // As with acceleration, the entered text is forwarded with commas replaced,
                    // giving "s2,0,0.25" for "0,25".
                    VelState = "s2,0," + VelState.Replace(",", ".");
                    RALVIDOR_Motion.SetCommand(VelState);
                }
                else
                {
                    tbVelocity.Text = "1,0";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                // A text that does not parse, or an exception from SetCommand, restores "1,0" and
                // shows the no-decimal message instead of the range message.
                tbVelocity.Text = "1,0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);

            }
        }

        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {}

    }
}
