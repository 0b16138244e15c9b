/*
 * Code-behind for the MFP window. It turns licensed tabs and menu buttons on or off from bit
 * strings in config.bin, shows one panel at a time in each settings menu, and exchanges text
 * commands and register reads with the device object MFP2. Menu handlers come in groups: each one
 * makes its own panel visible and hides the others in its group, and some also load current values
 * through MFP2.RegCoord, GetSettings or RegBin. The X2, Y1 and Y2 toggles exclude one another and
 * share DigCrtl and MFP2.ChEn.SelCh, and ResizeWindow reads DigCrtl when it works out the window
 * height. Setter buttons check numbers in the current culture and send them with a dot as decimal
 * separator, while a timer tick copies joystick 0 values to the screen.
 */
using System;
using System.Windows;
using InteractiveDataDisplay.WPF;
using System.Windows.Controls;
using System.IO;
using System.Windows.Forms.DataVisualization.Charting;
using SeriesCollection = System.Windows.Forms.DataVisualization.Charting.SeriesCollection;
using System.Windows.Threading;
using System.Xml.Serialization;
using Newtonsoft.Json.Linq;
namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MFP.xaml
    /// </summary>
    public partial class MFP : Window
    {
        /// <summary>
        /// Sets IsEnabled on licensed tabs and menu buttons from bit strings stored in config.bin.
        /// Rows "0" to "6" of GEN are read as strings of '0'/'1' characters and flattened into one
        /// 36-slot array, and chosen slots are copied to their controls. Without the file a message
        /// is shown and only the PU36 tab is disabled, so every other control keeps its current
        /// state.
        /// </summary>
        public void licence()
        {
            if (File.Exists("config.bin"))
            {
                // The file name is relative to the current working directory, the same path that
                // File.Exists checked.
                IniFile ini = new IniFile("config.bin");
                String[] licBin = new String[8];
                Object[] lic;
                int max; // max. Liz.-Parameter
                int idx;
                // Values are read under keys "0" to "7" with GEN. The decoding loop below uses
                // keys "0" to "6".
                for (int i = 0; i < 8; i++)
                {
                    licBin[i] = ini.Read(Convert.ToString(i), "GEN");
                }
                // The initial values only set the array length to 36 and show, by position, which
                // control each slot feeds. The decoding loop overwrites every slot, including the
                // null ones, before any cast to bool, so the casts below never meet null. Slots
                // that start as null are decoded but never applied to a control.
                lic = new Object[]
                    {
                        TabPU36Settings.IsEnabled,
                        rbtnMotorparameterMFP.IsEnabled,
                        rbtnDigMessmittelMFP.IsEnabled,
                        null,
                        rbtnExcelMFP.IsEnabled,
                        rbtnTemperatur.IsEnabled,
                        rbtnService.IsEnabled,
                        rbtnFactory.IsEnabled,
                        TabMFPSettingsX1.IsEnabled,
                        rbtnDefinitionMFP.IsEnabled,
                        rbtnResolutionMFP.IsEnabled,
                        rbtnGridMFP.IsEnabled,
                        null,
                        null,
                        rbtnAdjustmentMFP.IsEnabled,
                        TabMFPSettingsX2.IsEnabled,
                        rbtnDefinitionX2.IsEnabled,
                        rbtnResolutionX2.IsEnabled,
                        rbtnGridX2.IsEnabled,
                        null,
                        null,
                        null,
                        TabMFPSettingsY1.IsEnabled,
                        rbtnDefinitionY1.IsEnabled,
                        rbtnResolutionY1.IsEnabled,
                        rbtnGridY1.IsEnabled,
                        TabMFPSettingsY2.IsEnabled,
                        rbtnDefinitionY2.IsEnabled,
                        rbtnResolutionY2.IsEnabled,
                        rbtnGridY2.IsEnabled,
                        null,
                        null,
                        null,
                        null,
                        null,
                        null
                    };
                // idx is not reset between rows. Row widths 8, 7, 7, 4, 4, 3, 3 therefore fill
                // slots 0-7, 8-14, 15-21, 22-25, 26-29, 30-32 and 33-35, which adds up to exactly
                // the 36 slots of lic.
                max = 0;
                idx = 0;
                for (int i = 0; i < 7; i++)
                {
                    // Each row must hold at least max characters. A shorter string makes c[j]
                    // throw IndexOutOfRangeException, which nothing in this method catches.
                    // Characters after position max are ignored.
                    char[] c = licBin[i].ToCharArray();
                    switch (i)
                    {
                        case 0:
                            max = 8;
                            break;
                        case 1:
                        case 2:
                            max = 7;
                            break;
                        case 3:
                        case 4:
                            max = 4;
                            break;
                        case 5:
                        case 6:
                            max = 3;
                            break;
                    }
                    for (int j = 0; j < max; j++)
                    {
                        // Only the character '1' enables. '0', a space or any other character
                        // disables. Example: row "1" = "1011001" sets slots 8-14 to true, false,
                        // true, true, false, false, true. The X1 tab, Resolution and Grid are
                        // enabled, Definition is disabled, slots 12 and 13 are dropped, and
                        // Adjustment (slot 14) is enabled.
                        if (c[j] == '1')
                            lic[idx] = true;
                        else
                            lic[idx] = false;
                        idx++;
                    }
                }
                // Slots 3, 12, 13, 19-21 and 30-35 are not copied to any control, so those bits
                // have no effect on the window.
                TabPU36Settings.IsEnabled = (bool)lic[0];
                rbtnMotorparameterMFP.IsEnabled = (bool)lic[1];
                rbtnDigMessmittelMFP.IsEnabled = (bool)lic[2];
                rbtnExcelMFP.IsEnabled = (bool)lic[4];
                rbtnTemperatur.IsEnabled = (bool)lic[5];
                rbtnService.IsEnabled = (bool)lic[6];
                rbtnFactory.IsEnabled = (bool)lic[7];
                TabMFPSettingsX1.IsEnabled = (bool)lic[8];
                rbtnDefinitionMFP.IsEnabled = (bool)lic[9];
                rbtnResolutionMFP.IsEnabled = (bool)lic[10];
                rbtnGridMFP.IsEnabled = (bool)lic[11];
                rbtnAdjustmentMFP.IsEnabled = (bool)lic[14];
                TabMFPSettingsX2.IsEnabled = (bool)lic[15];
                rbtnDefinitionX2.IsEnabled = (bool)lic[16];
                rbtnResolutionX2.IsEnabled = (bool)lic[17];
                rbtnGridX2.IsEnabled = (bool)lic[18];
                TabMFPSettingsY1.IsEnabled = (bool)lic[22];
                rbtnDefinitionY1.IsEnabled = (bool)lic[23];
                rbtnResolutionY1.IsEnabled = (bool)lic[24];
                rbtnGridY1.IsEnabled = (bool)lic[25];
                TabMFPSettingsY2.IsEnabled = (bool)lic[26];
                rbtnDefinitionY2.IsEnabled = (bool)lic[27];
                rbtnResolutionY2.IsEnabled = (bool)lic[28];
                rbtnGridY2.IsEnabled = (bool)lic[29];
            }
            else
            {
                // Every Language message array in this class is indexed by LanguageFlag.
                MessageBox.Show(Language.msgBLicence[LanguageFlag]);
                TabPU36Settings.IsEnabled = false;
            }
        }
        /// <summary>
        /// Sets the window height to a base of 135 plus the heights of the optional boxes. It reads
        /// visibility and DigCrtl at the moment it is called, so callers must change those first.
        /// Example: motion manager visible with Height 200, X1 box visible with Height 120 and
        /// DigCrtl true gives 135 + 200 + 120 + 120 = 575. An unset WPF Height is NaN, which would
        /// turn the whole sum into NaN, so these canvases need explicit heights.
        /// </summary>
        private void ResizeWindow()
        {
            // calculate and set windows height at start   
            hsize = 135;//Offset
            // check visibility of the optional control box
            if (cvMotionmanager.Visibility == Visibility.Visible) hsize += cvMotionmanager.Height;
            // check visibility of the optional control box
            if (cvDigitalControl_X1.Visibility == Visibility.Visible) hsize = hsize + cvDigitalControl_X1.Height;

            // While a second channel (X2, Y1 or Y2) is enabled, the height of the X1 box is added
            // a second time to make room for it.
            if (DigCrtl)
                hsize = hsize + cvDigitalControl_X1.Height ;
            this.Height = hsize;
        }

        /// <summary>
        /// Raised by a DispatcherTimer on the UI thread, so it can set controls directly. It does
        /// nothing until joystick 0 reports Refresh. It then sets the slider range to 0..255,
        /// writes Min, Max, Nullbereich, Nullwert and Aktuell into labels, and moves the slider to
        /// Aktuell.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (MFP2.Joystick[0].Refresh)
            {
                // start value for sliderJoystick
                sliderJoystick.Minimum = 0;
                // end value for sliderJoystick
                sliderJoystick.Maximum = 255;
                // choose positions
                sliderJoystick.Interval = 1;
                // Values are shown with ToString in the current culture.
                lbJoyMin.Content = MFP2.Joystick[0].Min.ToString();
                lbJoyMax.Content = MFP2.Joystick[0].Max.ToString();
                lbJoyHys.Content = MFP2.Joystick[0].Nullbereich.ToString();
                lbJoyNeu.Content = MFP2.Joystick[0].Nullwert.ToString();
                lbJoyAkt.Content = MFP2.Joystick[0].Aktuell.ToString();
                // A WPF Slider coerces Value into Minimum..Maximum. A reading outside 0..255
                // therefore sits at the nearest end of the slider, while lbJoyAkt still shows the
                // raw number.
                sliderJoystick.Value = (double)MFP2.Joystick[0].Aktuell;
                // Called only after every value has been read and shown for this tick.
                MFP2.JoystickReState(0);
            }
        }

        /// <summary>
        /// Sends command e02 for channel 0 with value 0.0. btnSetRefX1_Click sends the same command
        /// with the preset value instead.
        /// </summary>
        private void btnSetZeroX1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("e02,0,0.0");
        }

        /// <summary>
        /// Sends command e03 for channel 0 with the value field fixed at 0.0.
        /// </summary>
        private void btnClrX1_Click(object sender, RoutedEventArgs e)
        {
            MFP2.SetCommand("e03,0,0.0");
        }

        /// <summary>
        /// The preset is converted in the current culture, so a comma decimal separator is replaced
        /// by a dot before sending. Example: Preset 12.5 under a comma culture gives "12,5" and the
        /// command "e02,0,12.5".
        /// </summary>
        private void btnSetRefX1_Click(object sender, RoutedEventArgs e)
        {
            string outdata = "";
            outdata = Convert.ToString(MFP2.Kanal[0].Preset);
            outdata = "e02,0," + outdata.Replace(",", ".");
            MFP2.SetCommand(outdata);
        }

        /// <summary>
        /// Shows the motor parameter panel, hides the seven others of this menu, and loads
        /// velocity, acceleration and accuracy from device registers. Every handler in this menu
        /// sets all eight dp panels, so exactly one stays visible whatever was chosen before.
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
            // rbtnHighVel is set back to checked each time this panel opens.
            rbtnHighVel.IsChecked = true;
            // Math.Round with no digits argument rounds to a whole number and sends halves to the
            // even neighbour, so 2.5 shows as 2 and 3.5 as 4.
            tbVelocity.Text = Convert.ToString(Math.Round(MFP2.RegCoord("026C","")));
            tbAcceleration.Text = Convert.ToString(Math.Round(MFP2.RegCoord("0268", "")));
            // The value read from the register pair is multiplied by 1000 before it is shown.
            tbAccuracy.Text = String.Format("{0:N3}",Convert.ToString(MFP2.RegCoord("0278", "0274") * 1000));
            // Sent only after the three fields have been loaded.
            MFP2.SetCommand("ip14,0");
        }

        /// <summary>
        /// Shows only the digital measuring device panel. No device values are read here.
        /// </summary>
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

        /// <summary>
        /// Shows only the external trigger panel and then asks MFP2 for register 01E0.
        /// </summary>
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
            // Read bit-Format for external trigger and update setting
            MFP2.RegBin("01E0");
        }

        /// <summary>
        /// Shows only the Excel transfer panel. No values are read or sent.
        /// </summary>
        private void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)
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
        /// <summary>
        /// tab-page service
        /// </summary>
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
            // tbPC is emptied each time the service panel opens, so text typed earlier is gone
            // after switching away and back.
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
            // tbPCFactory is emptied in the same way on each opening of the factory panel.
            tbPCFactory.Text = "";
        }

        /// <summary>
        /// Shows only the temperature panel, with the same hide pattern as the other menu handlers.
        /// </summary>
        private void rbtnTemperature(object sender, RoutedEventArgs e)
        {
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
        /// The X1 submenu has six panels. Each handler shows one and hides the other five, and this
        /// one reads no values.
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

        /// <summary>
        /// Shows the X1 grid panel and loads the period and the reference mark state. X1 uses
        /// channel 0 in the REF query and register pair 0078/0074. The matching X2, Y1 and Y2
        /// handlers use channels 1, 2, 3 and their own register pairs.
        /// </summary>
        private void rbtnGridMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionX1.Visibility = Visibility.Hidden;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Visible;
            tbPeriodeX1.Text = Convert.ToString(MFP2.RegCoord("0078", "0074"));
            // Only the exact reply "1" counts as on. Any other reply, including an empty string,
            // shows the off state.
            if (MFP2.GetSettings("REF,0,?")=="1")
            {
                tglbtnRefPntX1.IsChecked = true;
                lbRefPntX1.Content = Language.RefOn[LanguageFlag];
            }
            else 
            {
                tglbtnRefPntX1.IsChecked = false;
                lbRefPntX1.Content = Language.RefOff[LanguageFlag];
            }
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
            // The adjustment input box is emptied on each opening.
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
        /// The X2 submenu has five panels and no adjustment panel.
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
            // Register pair 00B8/00B4 and REF channel 1 belong to X2.
            tbPeriodeX2.Text = Convert.ToString(MFP2.RegCoord("00B8", "00B4"));
            if (MFP2.GetSettings("REF,1,?") == "1")
            {
                tglbtnRefPntX2.IsChecked = true;
                lbRefPntX2.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                tglbtnRefPntX2.IsChecked = false;
                lbRefPntX2.Content = Language.RefOff[LanguageFlag];
            }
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
        /// The Y1 submenu has three panels: grid, resolution and definition.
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
            // Register pair 00F8/00F4 and REF channel 2 belong to Y1.
            tbPeriodeY1.Text = Convert.ToString(MFP2.RegCoord("00F8", "00F4"));
            if (MFP2.GetSettings("REF,2,?") == "1")
            {
                tglbtnRefPntY1.IsChecked = true;
                lbRefPntY1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                tglbtnRefPntY1.IsChecked = false;
                lbRefPntY1.Content = Language.RefOff[LanguageFlag];
            }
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
            // Register pair 0128/0124 and REF channel 3 belong to Y2.
            tbPeriodeY2.Text = Convert.ToString(MFP2.RegCoord("0128", "0124"));
            if (MFP2.GetSettings("REF,3,?") == "1")
            {
                tglbtnRefPntY2.IsChecked = true;
                lbRefPntY2.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                tglbtnRefPntY2.IsChecked = false;
                lbRefPntY2.Content = Language.RefOff[LanguageFlag];
            }
        }

        private void rbtnDefinitionY2_Click(object sender, RoutedEventArgs e)
        {
            dpDefinitionY2.Visibility = Visibility.Visible;
            dpGridY2.Visibility = Visibility.Hidden;
            dpResolutionY2.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Turns X2 on or off as the second channel. X2, Y1 and Y2 exclude one another: checking
        /// one unchecks the other two and hides their boxes. Setting IsChecked from code does not
        /// raise Click, so the other two handlers' else branches do not run, and this handler
        /// updates their labels itself.
        /// </summary>
        private void tglbtnX2En_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnX2En.IsChecked == true)
            {
                cvDigitalControl_X2.Visibility = Visibility.Visible;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                tglbtnY2En.IsChecked = false;
                tglbtnY1En.IsChecked = false;
                lbY1Enabled.Content = "not enabled";
                lbY2Enabled.Content = "not enabled";
                lbX2Enabled.Content = "enabled";

                // DigCrtl is read by ResizeWindow. SelCh is 1, 2 or 3 for X2, Y1 or Y2 and 0 when
                // no second channel is selected.
                DigCrtl = true;
                MFP2.ChEn.SelCh = 1;
                // Passes the X2 measurement, max, min and border labels to MFP2 by ref together
                // with the channel name.
                MFP2.SetSecondChannel("X2", ref lbMeasX2, ref lbMaxX2, ref lbMinX2, ref lbBorderMinX2, ref lbBorderMaxX2);
                // Only the X2 toggle sends this extra e05 command for channel 1. The Y1 and Y2
                // toggles do not.
                MFP2.SetCommand("e05,1,0.008");
            }
            else
            {
                // Unchecking hides all three second-channel boxes, clears DigCrtl and sets SelCh
                // back to 0. The other two toggles are left as they are.
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                lbX2Enabled.Content = "not enabled";
                DigCrtl = false;
                MFP2.ChEn.SelCh = 0;
            }
        }

        private void tglbtnY1En_Click(object sender, RoutedEventArgs e)
        {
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
                // SelCh 2 selects Y1 in MFP2.
                MFP2.ChEn.SelCh = 2;
                MFP2.SetSecondChannel("Y1", ref lbMeasY1, ref lbMaxY1, ref lbMinY1, ref lbBorderMinY1, ref lbBorderMaxY1);
            }
            else
            {
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                lbY1Enabled.Content = "not enabled";
                DigCrtl = false;
                MFP2.ChEn.SelCh = 0;
            }
        }

        private void tglbtnY2En_Click(object sender, RoutedEventArgs e)
        {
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
                // SelCh 3 selects Y2 in MFP2.
                MFP2.ChEn.SelCh = 3;
                MFP2.SetSecondChannel("Y2", ref lbMeasY2, ref lbMaxY2, ref lbMinY2, ref lbBorderMinY2, ref lbBorderMaxY2);
            }
            else
            {
                cvDigitalControl_X2.Visibility = Visibility.Hidden;
                cvDigitalControl_Y1.Visibility = Visibility.Hidden;
                cvDigitalControl_Y2.Visibility = Visibility.Hidden;
                lbY2Enabled.Content = "not enabled";
                DigCrtl = false;
                MFP2.ChEn.SelCh = 0;
            }
        }

        private void tglbtnX1En_Click(object sender, RoutedEventArgs e)
        {
            // The X1 box follows the toggle. ResizeWindow then adds or drops its height, because
            // it reads this visibility.
            cvDigitalControl_X1.Visibility = tglbtnX1En.IsChecked == true ? Visibility.Visible : Visibility.Hidden;
            lbX1Enabled.Content = tglbtnX1En.IsChecked == true ? "enabled" : "not enabled";
            ResizeWindow();
        }

        private void btnChX1Dis_Click(object sender, RoutedEventArgs e)
        {
            // Setting IsChecked from code does not raise Click, so the handler is called directly
            // to hide the box, update the label and resize the window.
            tglbtnX1En.IsChecked = false;
            tglbtnX1En_Click(sender, e);
        }

        private void btnChX2Dis_Click(object sender, RoutedEventArgs e)
        {
            // Does the same as unchecking the X2 toggle and also recalculates the height, so the
            // extra height that DigCrtl adds is removed.
            cvDigitalControl_X2.Visibility = Visibility.Hidden;
            tglbtnX2En.IsChecked = false;
            lbX2Enabled.Content = "not enabled";
            DigCrtl = false;
            MFP2.ChEn.SelCh = 0;
            ResizeWindow();
        }

        private void btnChY1Dis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_Y1.Visibility = Visibility.Hidden;
            tglbtnY1En.IsChecked = false;
            lbY1Enabled.Content = "not enabled";
            DigCrtl = false;
            MFP2.ChEn.SelCh = 0;
            ResizeWindow();
        }

        private void btnChY2Dis_Click(object sender, RoutedEventArgs e)
        {
            cvDigitalControl_Y2.Visibility = Visibility.Hidden;
            tglbtnY2En.IsChecked = false;
            lbY2Enabled.Content = "not enabled";
            DigCrtl = false;
            MFP2.ChEn.SelCh = 0;
            ResizeWindow();
        }

        private void btnSetAccuracy_Click(object sender, RoutedEventArgs e)
        {
            string outdata = "";
            try
            {
                // check double format value
                Convert.ToDouble(tbAccuracy.Text);
                outdata = Convert.ToString(tbAccuracy.Text);
                outdata = "s4,0," + outdata.Replace(",", ".");
                MFP2.SetCommand(outdata);
            }
            catch
            {
                // The bare catch also covers exceptions thrown by SetCommand, which get the same
                // reset to "0,01" and the same message.
                tbAccuracy.Text = "0,01";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void btnSetAcc_Click(object sender, RoutedEventArgs e)
        {
            double acc = 0;
            string outdata = "";
            try
            {
                // check double format value and range
                acc = Convert.ToDouble(tbAcceleration.Text);
                // Inclusive range. Example: "3000" is sent as "s1,0,3000", while "3000,5" is
                // rejected, the box is set back to "20" and the out-of-range message is shown.
                if (acc >= 0.003 && acc <= 3000)
                {
                    outdata = Convert.ToString(tbAcceleration.Text);
                    outdata = "s1,0," + outdata.Replace(",", ".");
                    MFP2.SetCommand(outdata);
                }
                else
                {
                    tbAcceleration.Text = "20";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                // Reached for non-numeric text and for any exception from SetCommand. Both reset
                // the box to "20".
                tbAcceleration.Text = "20";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        private void btnSetVel_Click(object sender, RoutedEventArgs e)
        {
            double vel = 0;
            string outdata = "";
            try
            {
                // check double format value and range
                vel = Convert.ToDouble(tbVelocity.Text);
                // Inclusive range. Example: "0,0005" equals the lower bound and is sent as
                // "s2,0,0.0005", while "0,0004" puts "1,0" back in the box and shows the
                // out-of-range message.
                if (vel >= 0.0005 && vel <= 1000)
                {
                    outdata = Convert.ToString(tbVelocity.Text);
                    outdata = "s2,0," + outdata.Replace(",", ".");
                    MFP2.SetCommand(outdata);
                }
                else
                {
                    tbVelocity.Text = "1,0";
                    MessageBox.Show(Language.msgBOuterDim[LanguageFlag]);
                }
            }
            catch
            {
                // The reset value "1,0" is written with a comma, so it parses only in a culture
                // that uses a comma as decimal separator.
                tbVelocity.Text = "1,0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// Empty body, so selecting this item has no effect in this class.
        /// </summary>
        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {

        }
    }
}
