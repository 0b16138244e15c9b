using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System;
using System.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für DigitalDevice.xaml
    /// </summary>
    public partial class DigVal : Window
    {
        private readonly frameDigitDevice   Language;
        DispatcherTimer dispatcherTimer = new DispatcherTimer();

        IniFile RunIni = new IniFile("run.ini");

        private Dev_Com_PU4x Device = null;

        public DigVal()
        {
            InitializeComponent();
                 
            Language = new frameDigitDevice();

            // Index 0 is German and 1 is English. Any other setting falls back to 0.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                ChangeLanguage(1);
            }
            else
            {
                ChangeLanguage(0);
            }            
        }

        private void ChangeLanguage(int IDXLanguage)
        {
            this.Title = Language.Window[IDXLanguage];
        }
        private void btnDigValDis_Click(object sender, RoutedEventArgs e)
        {
            Close();
        }
        /// <summary>
        /// Shows the name of the current list entry and sends "IPCLE,1" in both branches. With a
        /// null device no timer starts.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;

            if (Device != null)
            {
                lbNameDigVal.Content = Device.DigitalDevice.Digitalinterface[Device.DigitalDevice.AktListIndex].Bezeichnung;

                // An Index other than 255 polls every 500 ms. With 255 the labels go to
                // SetSecondChannel instead, with min and max also as the tolerance labels. The
                // Tick handler is added on every such call, so a second call makes each tick run it
                // twice.
                if (Device.DigitalDevice.Digitalinterface[Device.DigitalDevice.AktListIndex].Index != 255)
                {
                    dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                    dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
                    dispatcherTimer.Start();
                }
                else
                {
                    Device.SetSecondChannel("X2", ref lbDigVal, ref lbDigValMax, ref lbDigValMin, ref lbDigValMin, ref lbDigValMax);
                }
                Device.SetCommand("IPCLE,1");
            }
            else
            {
                lbNameDigVal.Content = "unkown";
            }
        }
        public void ClearDevice()
        {
            Device = null;
        }

        /// <summary>
        /// Request cycle: Fehler (also the initial state) or Gelesen sends "i3" and sets
        /// Angefordert; OK shows the value and sets Gelesen; in Angefordert the tick only waits.
        /// Because Gelesen is checked before OK, a shown value is re-requested on the next tick.
        /// This gives at most one reading per two ticks, which is one per second.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (Device != null)
            {
                if (Device.DigitalDevice.State == Dev_Com_PU4x._RALVIDORConnect_State.Gelesen)
                {
                    Device.DigitalDevice.State = Dev_Com_PU4x._RALVIDORConnect_State.Angefordert;
                    Device.SetCommand("i3");
                }

                if (Device.DigitalDevice.State == Dev_Com_PU4x._RALVIDORConnect_State.OK)
                {
                    // N5 uses the current culture. In en-US, 1234.5 shows as "1,234.50000".
                    lbDigVal.Content = string.Format("{0:N5}", Device.DigitalDevice.Value);
                    Device.DigitalDevice.State = Dev_Com_PU4x._RALVIDORConnect_State.Gelesen;
                }

                if (Device.DigitalDevice.State == Dev_Com_PU4x._RALVIDORConnect_State.Fehler)
                {
                    Device.DigitalDevice.State = Dev_Com_PU4x._RALVIDORConnect_State.Angefordert;
                    Device.SetCommand("i3");
                }
            }
            if (Device != null)
            {
                lbNameDigVal.Content = Device.DigitalDevice.Digitalinterface[Device.DigitalDevice.AktListIndex].Bezeichnung;
            }
            else
            {
                lbNameDigVal.Content = "unkown";
            }
            
        }

        /// <summary>
        /// Stops polling and blocks the UI thread for one 500 ms interval before dropping the
        /// reference. The device object itself is not closed here.
        /// </summary>
        private void Window_Closed(object sender, EventArgs e)
        {
            if (dispatcherTimer.IsEnabled == true)
            {
                dispatcherTimer.Stop();
                Thread.Sleep(500);
            }
            ClearDevice();
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
        }
    }
}
