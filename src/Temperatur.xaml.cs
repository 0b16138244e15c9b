/*
 * Shows live readings of three temperature channels of a Dev_Com_PU4x device, each with its
 * current value, running minimum and maximum, and a bar that marks where the value sits between
 * its lower and upper border. The constructor sets the title and starts a one-second
 * DispatcherTimer; SetDevice then names the channels, picks the value format from the firmware
 * version and sends the trd setup commands. Each tick runs a request and answer cycle per channel
 * through its Refresh state. Channels can be dismissed one by one, which shrinks the window, and
 * closing it clears the shared window flag, stops the timer and drops the device.
 */
using InteractiveDataDisplay.WPF;
using System;
using System.Data.SqlTypes;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Globalization;
using System.IO;
using System.Windows.Threading;


using Path = System.IO.Path;
using System.ComponentModel;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für Temperatur.xaml
    /// </summary>
    public partial class Temperatur : Window
    {
        /// <summary>
        /// DispatcherTimer ticks on the UI thread, so dispatcherTimer_Tick can write labels and
        /// rectangles directly.
        /// </summary>
        DispatcherTimer dispatcherTimer = new DispatcherTimer();        //Create dispatcher object
        IniFile RunIni = new IniFile("run.ini");                        //Run.ini for language
        
        /// <summary>
        /// Shared window flag object; this window only sets its Temperatur member to false on
        /// closing.
        /// </summary>
        public MFP.Windowflag WF; 
        /// <summary>
        /// True when CH.Value already holds the temperature; false means the tick multiplies it by
        /// LinFaktor. Defaults to false and is set only in SetDevice.
        /// </summary>
        bool NewTempProt;

        frameTemperature Language;
        /// <summary>
        /// Null until SetDevice and again after ClearDevice; supplies names, raw values, scaling,
        /// borders, extremes and the per-channel Refresh state.
        /// </summary>
        Dev_Com_PU4x Device;


        public Temperatur()
        {
            InitializeComponent();
            Language = new frameTemperature();

            #region ChooseLanguage
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch") { ChangeLanguage(0); }       //Start up Language
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch") { ChangeLanguage(1); }
            else { ChangeLanguage(0); } 
            #endregion

            #region  Initialisiere Lables
            // Limit markers start hidden and the extreme labels blank; the tick shows them once
            // readings arrive.
            rectT1LT.Visibility = Visibility.Hidden;
            rectT2LT.Visibility = Visibility.Hidden;
            rectT3LT.Visibility = Visibility.Hidden;

            rectT1UT.Visibility = Visibility.Hidden;
            rectT2UT.Visibility = Visibility.Hidden;
            rectT3UT.Visibility = Visibility.Hidden;

            lbT1TempMax.Content = "";
            lbT1TempMin.Content = "";

            lbT2TempMax.Content = "";
            lbT2TempMin.Content = "";

            lbT3TempMax.Content = "";
            lbT3TempMin.Content = "";

            // One ToolTip object is shared by all three name labels; each label's opening handler
            // replaces it with a text built from the current device values.
            ToolTip TTipFaktor = new ToolTip();
            TTipFaktor.Content = "Not shown";

            lbNameTempT1.ToolTip = TTipFaktor;
            lbNameTempT1.ToolTipOpening += Temp1_Linfaktor_ToolTipOpening;

            lbNameTempT2.ToolTip = TTipFaktor;
            lbNameTempT2.ToolTipOpening += Temp2_Linfaktor_ToolTipOpening;

            lbNameTempT3.ToolTip = TTipFaktor;
            lbNameTempT3.ToolTipOpening += Temp3_Linfaktor_ToolTipOpening;
            #endregion
         
            #region Start Timer
            // The timer starts here, before SetDevice, and each tick reads Device.Temperatur right
            // away, so the device has to be set within the first one-second interval.
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);                     //Start timer fpr reading data from device
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 1, 0);
            dispatcherTimer.Start();
            #endregion

        }

        #region Language
        private void ChangeLanguage(int IDXLanguage)
        {
            Window.Title = Language.Window[IDXLanguage];
        }
        #endregion

        /// <summary>
        /// Height is the sum of the visible channel grids plus 50 for the rest of the window; two
        /// visible grids of 100 each give 250. When all three grids are collapsed the window closes
        /// itself.
        /// </summary>
        private void ResizeWindow()
        {
            double NewWindowHeight = 0;

            if (gridT1.Visibility == Visibility.Visible) { NewWindowHeight = NewWindowHeight + gridT1.Height; }
            if (gridT2.Visibility == Visibility.Visible) { NewWindowHeight = NewWindowHeight + gridT2.Height; }
            if (gridT3.Visibility == Visibility.Visible) { NewWindowHeight = NewWindowHeight + gridT3.Height; }

            NewWindowHeight = NewWindowHeight + 50;
            this.Height = NewWindowHeight;

            if (gridT1.Visibility == Visibility.Collapsed && gridT2.Visibility == Visibility.Collapsed && gridT3.Visibility == Visibility.Collapsed) { this.Close(); }
        }

        /// <summary>
        /// Rebuilds the tooltip at each opening from channel 0's LinFaktor with three decimals and
        /// Offset with two, so it shows the values current at hover time; the last assignment is
        /// the one displayed, and Device must be set.
        /// </summary>
        private void Temp1_Linfaktor_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            lbNameTempT1.ToolTip = DateTime.Now.ToShortTimeString();
            lbNameTempT1.ToolTip = String.Format("Faktor: {0:N3}\nOffset: {1:N2} °C", Device.Temperatur[0].LinFaktor, Device.Temperatur[0].Offset);
        }
        private void Temp2_Linfaktor_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            lbNameTempT2.ToolTip = DateTime.Now.ToShortTimeString();
            lbNameTempT2.ToolTip = String.Format("Faktor: {0:N3}\nOffset: {1:N2} °C", Device.Temperatur[1].LinFaktor, Device.Temperatur[1].Offset);
        }
        private void Temp3_Linfaktor_ToolTipOpening(object sender, ToolTipEventArgs e)
        {
            lbNameTempT3.ToolTip = DateTime.Now.ToShortTimeString();
            lbNameTempT3.ToolTip = String.Format("Faktor: {0:N3}\nOffset: {1:N2} °C", Device.Temperatur[2].LinFaktor, Device.Temperatur[2].Offset);
        }


        /// <summary>
        /// Collapsing a grid removes it from ResizeWindow's height sum and stops the tick from
        /// updating that channel.
        /// </summary>
        private void btnChT1Dis_Click(object sender, RoutedEventArgs e)
        {
            gridT1.Visibility = Visibility.Collapsed;
            ResizeWindow();
        }
        private void btnChT2Dis_Click(object sender, RoutedEventArgs e)
        {
            gridT2.Visibility = Visibility.Collapsed;
            ResizeWindow();
        }
        private void btnChT3Dis_Click(object sender, RoutedEventArgs e)
        {
            gridT3.Visibility = Visibility.Collapsed;
            ResizeWindow();
        }
        

        /// <summary>
        /// The device needs at least three Temperatur entries; a null device leaves names, protocol
        /// flag and commands untouched.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;

            if (Device != null)
            {
                lbNameTempT1.Content = Device.Temperatur[0].Name;
                lbNameTempT2.Content = Device.Temperatur[1].Name;
                lbNameTempT3.Content = Device.Temperatur[2].Name;

                if (Device != null)
                {
                    try
                    {
                        // Firmware "major.minor": the newer protocol needs major > 1, or major 1
                        // with minor > 1, so "1.2" and "2.0" set the flag and "1.1" clears it. A
                        // non-numeric or missing part lands in the catch and clears it; a major of
                        // 0 leaves it unchanged.
                        String[] FWversion = Device.DeviceInformation.FWversion.Split('.');
                        if (Convert.ToInt32(FWversion[0]) >= 1)
                        {
                            if (Convert.ToInt32(FWversion[0]) > 1 || Convert.ToInt32(FWversion[1]) > 1)
                            {
                                NewTempProt = true;
                            }
                            else { NewTempProt = false; }
                        }
                    }
                    catch { NewTempProt = false; }
                }

                // The trd commands go out per channel in order 0, 1, 2; the extended trd,n,1 form
                // follows only when the firmware check set NewTempProt, so that check must run
                // first.
                Device.SetCommand("trd,0");
                Device.SetCommand("trd,1");
                Device.SetCommand("trd,2");

                if (NewTempProt == true)
                {
                    Device.SetCommand("trd,0,1");
                    Device.SetCommand("trd,1,1");
                    Device.SetCommand("trd,2,1");
                }
            }
        }

        /// <summary>
        /// Only drops this window's reference to the device.
        /// </summary>
        public void ClearDevice()
        {
            Device = null;
        }


        /// <summary>
        /// Each channel follows the same cycle keyed on its Refresh state: Gelesen with a visible
        /// grid shows the new value and sets OK; any state other than Gelesen or Anfrage sends the
        /// t0,n request and sets Anfrage, so a request is never repeated while one is pending. A
        /// channel thus shows at most one reading every two ticks: one tick requests, a later one
        /// displays.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            Double IST_Temp = 0;


            if (Device.Temperatur[0].Refresh == Dev_Com_PU4x._RALVIDORConnect_State.Gelesen)
            {
                if (gridT1.Visibility == Visibility.Visible)
                {
                    if (Device != null)
                    {
                        // Old-protocol values are raw and scaled here, e.g. CH.Value 2150 with
                        // LinFaktor 0.01 gives 21.50; with NewTempProt the value is used
                        // unchanged.
                        if (NewTempProt) { IST_Temp = Device.Temperatur[0].CH.Value; }
                        else { IST_Temp = Device.Temperatur[0].CH.Value * Device.Temperatur[0].LinFaktor; }

                        lbT1Temp.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);

                        // The extremes are kept on the device's channel object, not in the window;
                        // the labels change only when a reading passes the stored value, so they
                        // stay blank until then.
                        if (IST_Temp < Device.Temperatur[0].MinVal)
                        {
                            lbT1TempMin.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);
                            Device.Temperatur[0].MinVal = IST_Temp;
                        }

                        if (IST_Temp > Device.Temperatur[0].MaxVal)
                        {
                            lbT1TempMax.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);
                            Device.Temperatur[0].MaxVal = IST_Temp;
                        }

                        // Below LBorder only the lower marker shows, above UBorder only the upper
                        // one; a value equal to either border still takes the bar branch.
                        if (IST_Temp < Device.Temperatur[0].LBorder)
                        {
                            rectT1OK.Visibility = Visibility.Hidden;
                            rectT1UT.Visibility = Visibility.Hidden;
                            rectT1LT.Visibility = Visibility.Visible;
                        }
                        else if (IST_Temp > Device.Temperatur[0].UBorder)
                        {
                            rectT1OK.Visibility = Visibility.Hidden;
                            rectT1LT.Visibility = Visibility.Hidden;
                            rectT1UT.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            // Bar width is interpolated between the two marker widths, e.g. LT
                            // width 20, UT width 200, borders 0 and 100, temperature 25: 20 + 180
                            // × 25 / 100 = 65.
                            rectT1OK.Width = (rectT1LT.Width + ((rectT1UT.Width - rectT1LT.Width) * (IST_Temp - Device.Temperatur[0].LBorder) / (Device.Temperatur[0].UBorder - Device.Temperatur[0].LBorder)));
                            rectT1OK.Visibility = Visibility.Visible;
                            rectT1LT.Visibility = Visibility.Hidden;
                            rectT1UT.Visibility = Visibility.Hidden;
                        }

                        // Setting OK lets the next tick send a fresh request; a channel whose grid
                        // is collapsed never leaves Gelesen here, so it is not polled again.
                        Device.Temperatur[0].Refresh = Dev_Com_PU4x._RALVIDORConnect_State.OK;
                    }
                    else
                    {
                        IST_Temp = 0;
                        lbT1Temp.Content = "";
                    }
                }
            }
            else if (Device.Temperatur[0].Refresh != Dev_Com_PU4x._RALVIDORConnect_State.Anfrage && Device != null )
            {
                // Request for channel 0; marking Anfrage keeps later ticks from resending until
                // the state changes to Gelesen.
                Device.SetCommand("t0,0");
                Device.Temperatur[0].Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Anfrage;
            }



            // Channel 1 repeats the channel 0 cycle with index 1, gridT2, the T2 controls and
            // request t0,1.
            if (Device.Temperatur[1].Refresh == Dev_Com_PU4x._RALVIDORConnect_State.Gelesen)
            {
                if (gridT2.Visibility == Visibility.Visible)
                {
                    if (Device != null)
                    {
                        if (NewTempProt) { IST_Temp = Device.Temperatur[1].CH.Value; }
                        else { IST_Temp = Device.Temperatur[1].CH.Value * Device.Temperatur[1].LinFaktor; }

                        lbT2Temp.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);

                        if (IST_Temp < Device.Temperatur[1].MinVal)
                        {
                            lbT2TempMin.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);
                            Device.Temperatur[1].MinVal = IST_Temp;
                        }

                        if (IST_Temp > Device.Temperatur[1].MaxVal)
                        {
                            lbT2TempMax.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);
                            Device.Temperatur[1].MaxVal = IST_Temp;
                        }


                        if (IST_Temp < Device.Temperatur[1].LBorder)
                        {
                            rectT2OK.Visibility = Visibility.Hidden;
                            rectT2UT.Visibility = Visibility.Hidden;
                            rectT2LT.Visibility = Visibility.Visible;
                        }
                        else if (IST_Temp > Device.Temperatur[1].UBorder)
                        {
                            rectT2OK.Visibility = Visibility.Hidden;
                            rectT2LT.Visibility = Visibility.Hidden;
                            rectT2UT.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            rectT2OK.Width = (rectT2LT.Width + ((rectT2UT.Width - rectT2LT.Width) * (IST_Temp - Device.Temperatur[1].LBorder) / (Device.Temperatur[1].UBorder - Device.Temperatur[1].LBorder)));
                            rectT2OK.Visibility = Visibility.Visible;
                            rectT2LT.Visibility = Visibility.Hidden;
                            rectT2UT.Visibility = Visibility.Hidden;
                        }

                        Device.Temperatur[1].Refresh = Dev_Com_PU4x._RALVIDORConnect_State.OK;
                    }
                    else
                    {
                        IST_Temp = 0;
                        lbT2Temp.Content = "";
                    }
                }
            }
            else if (Device.Temperatur[1].Refresh != Dev_Com_PU4x._RALVIDORConnect_State.Anfrage && Device != null)
            {
                Device.SetCommand("t0,1");
                Device.Temperatur[1].Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Anfrage;
            }

            // Channel 2 follows the same cycle with index 2, gridT3, the T3 controls and request
            // t0,2.
            if (Device.Temperatur[2].Refresh == Dev_Com_PU4x._RALVIDORConnect_State.Gelesen)
            {
                if (gridT3.Visibility == Visibility.Visible)
                {
                    if (Device != null)
                    {
                        if (NewTempProt) { IST_Temp = Device.Temperatur[2].CH.Value; }
                        else { IST_Temp = Device.Temperatur[2].CH.Value * Device.Temperatur[2].LinFaktor; }

                        lbT3Temp.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);


                        if (IST_Temp < Device.Temperatur[2].MinVal)
                        {
                            lbT3TempMin.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);
                            Device.Temperatur[2].MinVal = IST_Temp;
                        }

                        if (IST_Temp > Device.Temperatur[2].MaxVal)
                        {
                            lbT3TempMax.Content = String.Format("{0:N2}", IST_Temp, CultureInfo.CurrentCulture);
                            Device.Temperatur[2].MaxVal = IST_Temp;
                        }

                        if (IST_Temp < Device.Temperatur[2].LBorder)
                        {
                            rectT3OK.Visibility = Visibility.Hidden;
                            rectT3UT.Visibility = Visibility.Hidden;
                            rectT3LT.Visibility = Visibility.Visible;
                        }
                        else if (IST_Temp > Device.Temperatur[2].UBorder)
                        {
                            rectT3OK.Visibility = Visibility.Hidden;
                            rectT3LT.Visibility = Visibility.Hidden;
                            rectT3UT.Visibility = Visibility.Visible;
                        }
                        else
                        {
                            rectT3OK.Width = (rectT3LT.Width + ((rectT3UT.Width - rectT3LT.Width) * (IST_Temp - Device.Temperatur[2].LBorder) / (Device.Temperatur[2].UBorder - Device.Temperatur[2].LBorder)));
                            rectT3OK.Visibility = Visibility.Visible;
                            rectT3LT.Visibility = Visibility.Hidden;
                            rectT3UT.Visibility = Visibility.Hidden;
                        }

                        Device.Temperatur[2].Refresh = Dev_Com_PU4x._RALVIDORConnect_State.OK;
                    }
                    else
                    {
                        IST_Temp = 0;
                        lbT3Temp.Content = "";
                    }
                }
            }
            else if (Device.Temperatur[2].Refresh != Dev_Com_PU4x._RALVIDORConnect_State.Anfrage && Device != null)
            {
                Device.SetCommand("t0,2");
                Device.Temperatur[2].Refresh = Dev_Com_PU4x._RALVIDORConnect_State.Anfrage;
            }
        }


        /// <summary>
        /// Window_Closing writes through WF, so this has to be called before the window closes.
        /// </summary>
        public void SET_WinFlag(ref MFP.Windowflag Flag)
        {
            WF = Flag;
        }

        /// <summary>
        /// Clears the Temperatur flag on the shared Windowflag, then stops the timer and waits half
        /// a second on the UI thread before detaching the tick handler; detaching with a new
        /// delegate works because delegates compare equal by target and method. The device
        /// reference is dropped last.
        /// </summary>
        private void Window_Closing(object sender, CancelEventArgs e)
        {
            WF.Temperatur = false;
            if (dispatcherTimer.IsEnabled == true)
            {
                dispatcherTimer.Stop();
                Thread.Sleep(500);
                dispatcherTimer.Tick -= new EventHandler(dispatcherTimer_Tick);
            }
            ClearDevice();
        }
    }
}
