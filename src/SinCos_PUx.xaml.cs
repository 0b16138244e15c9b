/*
 * Draws the same dot plot as the other window, but for a Dev_Com_IKFD device. Without a device,
 * start resets the toggle and does nothing. With a device, it starts a 20 ms timer and sends
 * "adc,200"; turning the toggle off stops the timer and sends "adc,0". Each tick sends no command:
 * it only reads Registervalue, parses two hex fields into a dot position and two shown values, and
 * stores the dot in the slot buffer. The timer is stopped for the length of each tick, so the 20
 * ms gap is counted from the end of the previous tick.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Media;
using System.Windows.Shapes;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für SinCos_PUx.xaml
    /// </summary>
    public partial class SinCos_PUx : Window
    {
        IniFile RunIni = new IniFile("run.ini");
        private frameLissajous Language;
        private Dev_Com_IKFD Device;

        /// <summary>
        /// One dot per slot from 0 to aptmax, so aptmax must be below 4000.
        /// </summary>
        public Ellipse[] myEllipse = new Ellipse[4000];
        int apt = 0;
        int aptmax = 200;
        System.Windows.Threading.DispatcherTimer dispatcherTimer = new System.Windows.Threading.DispatcherTimer();
        System.Windows.Threading.DispatcherTimer dispatcherTimer1 = new System.Windows.Threading.DispatcherTimer();
        string str;
        string str1;
        string str2;
        double Sin;
        double SinX;
        double Cos;
        double CosY;
        int Link;

        string cmd = "IPREGR,0,24";

        /// <summary>
        /// A reading of MinVal or more is treated as negative and mirrored against MaxVal before
        /// scaling.
        /// </summary>
        private int MinVal = 61440;//0xF000
        private int MaxVal = 65535;//0xFFFF
        private double HVolt = 750;
        private double MaxX = 300;

        public SinCos_PUx()
        {
            InitializeComponent();

            Language = new frameLissajous();

            // Any language setting other than "Englisch" uses the first caption set.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch") { ChangeLanguage(0); }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch") { ChangeLanguage(1); }
            else { ChangeLanguage(0); }


            dispatcherTimer1.Tick += dispatcherTimer1_Tick;
            // 20 ms plus the drawing time per dot, so each cycle of aptmax+1 slots takes a little
            // over aptmax×20 ms.
            dispatcherTimer1.Interval = new TimeSpan(0, 0, 0, 0, 20);
        }

        private void ChangeLanguage(int IDXLanguage)
        {
            Lissajous_Menü.Title = Language.Lissajous_Service_Menü[IDXLanguage];
            gbLissajousFigur.Header = Language.gbLissajousFigur[IDXLanguage];
            lbSinCosADC.Content = Language.lbSinCosADC[IDXLanguage];
            Probe_Type.Header = Language.Probe_Type[IDXLanguage];
            Sinus_ADC.Header = Language.Sinus_ADC[IDXLanguage];
            Cosinus_ADC.Header = Language.Cosinus_ADC[IDXLanguage];
            Phase_ADC.Header = Language.Phase_ADC[IDXLanguage];
            gbTest.Header = Language.gbTest[IDXLanguage];
            cbiSpeichertiefe.Content = Language.cbiSpeichertiefe[IDXLanguage];
            btnExport.Content = Language.btnExport[IDXLanguage];

        }

        private void tglbtnStart_Click(object sender, RoutedEventArgs e)
        {
            int IDXSelect;
            string Wert;

            IDXSelect = cbStore.SelectedIndex;

            Wert = cbStore.SelectionBoxItem.ToString();

            if (tglbtnStart.IsChecked == true)
            {
                // Clears all drawn dots; myEllipse still holds the references from the previous
                // run.
                gdPaint.Children.Clear();
                if (Device != null)
                {
                    Link = 1;
                }

                Wert = cbStore.SelectionBoxItem.ToString();
                try
                {
                    // Non-numeric selection text leaves aptmax at 200.
                    aptmax = Convert.ToInt32(Wert);
                }
                catch (Exception)
                {
                    aptmax = 200;
                }

                // Without a device the toggle is turned back off. The timer is not started and no
                // command is sent.
                if (Device == null)
                {
                    tglbtnStart.IsChecked = false;
                    return;
                }

                dispatcherTimer1.Start();
                apt = 0;
                // The device command follows the timer start, which is safe because the first tick
                // cannot run until this handler returns.
                Device.SetCommand("adc,200");

            }
            else if (tglbtnStart.IsChecked == false)
            {
                dispatcherTimer1.Stop();
                if (Device != null)
                {
                    // Sent only when a device is present, after the timer has been stopped.
                    Device.SetCommand("adc,0");
                }
            }
        }

        private void btnExport_Click(object sender, RoutedEventArgs e)
        {
            string dialogTitle = "";
            PrintDialog printDlg = new PrintDialog();
            if (printDlg.ShowDialog() == true)
            {
                // Measures the window to the printable area, then prints it with the title
                // "Lissajous Figur".
                Lissajous_Menü.Measure(new Size(printDlg.PrintableAreaWidth, printDlg.PrintableAreaHeight));
                dialogTitle = "Lissajous Figur";
                printDlg.PrintVisual(Lissajous_Menü, dialogTitle);
            }
        }

        private void btnSetSamples_Click(object sender, RoutedEventArgs e)
        {

        }

        private void tglbtnChannel_Click(object sender, RoutedEventArgs e)
        {

        }


        /// <summary>
        /// Keeps the caller's device object. Start checks it for null before sending anything.
        /// </summary>
        public void SetDevice(ref Dev_Com_IKFD _xDev)
        {
            Device = _xDev;
        }



        /// <summary>
        /// Counts apt down, removing one dot per tick, and stops this timer once apt is below 0.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (apt >= 0)
            {
                gdPaint.Children.Remove(myEllipse[apt]);
                apt -= 1;
            }
            else
            {
                dispatcherTimer.Stop();
            }
        }

        private void dispatcherTimer1_Tick(object sender, EventArgs e)
        {
            // Stops the timer while this tick runs. Both return paths restart it.
            dispatcherTimer1.Stop();
            if (apt > aptmax)
            {
                apt = 0;
                dispatcherTimer1.Start();
                return;
            }

            // Read without sending a command first.
            str = Device.Registervalue;

            // An empty reply draws nothing and only restarts the timer.
            if (str != "")
            {
                str1 = str.Substring(0, 4).ToString();
                str2 = str.Substring(4, 4).ToString();
                Ellipse el = new Ellipse();

                int x;
                int y;

                x = Int32.Parse(str1, System.Globalization.NumberStyles.HexNumber);
                y = Int32.Parse(str2, System.Globalization.NumberStyles.HexNumber);

                if (x < MinVal)
                {
                    // With x = 2048 this gives SinX 300.073 and Sin 375.092.
                    SinX = Math.Round(2.0 * (MaxX * x / 4095.0), 3);
                    Sin = Math.Round(HVolt * x / 4095, 3);
                    lbValueADCSin.Content = Sin.ToString("f3");
                }
                else
                {
                    // With x = 65280 this gives 255, so SinX is -37.363 and Sin is -46.703.
                    x = MaxVal - x;
                    SinX = Math.Round(-2.0 * (MaxX * x / 4095.0), 3);
                    Sin = Math.Round(HVolt * x / 4095 * (-1), 3);
                    lbValueADCSin.Content = Sin.ToString("f3");
                }

                if (y < MinVal)
                {
                    // The sign is flipped because a larger Top moves the dot down, so positive
                    // values plot upward.
                    CosY = Math.Round(-2.0 * (MaxX * y / 4095.0), 3);
                    Cos = Math.Round(HVolt * y / 4095, 3);
                    lbValueADCCos.Content = Cos.ToString("f3");
                }
                else
                {
                    y = MaxVal - y;
                    CosY = Math.Round(2.0 * (MaxX * y / 4095.0), 3);
                    Cos = Math.Round(HVolt * y / 4095 * (-1), 3);
                    lbValueADCCos.Content = Cos.ToString("f3");
                }

                SolidColorBrush sc = new SolidColorBrush();
                sc.Color = Color.FromArgb(255, 0, 220, 96);//00 DC 60

                el.Fill = sc;
                Thickness m = el.Margin;
                m.Left = SinX;
                m.Top = CosY;
                el.Margin = m;
                el.Width = 3;
                el.Height = 3;

                int IDXSelect;
                IDXSelect = cbStore.SelectedIndex;
                if (myEllipse[apt] != null)
                {
                    // At index 0 the dot previously drawn in this slot stays visible. At any other
                    // index it is removed, which limits the plot to aptmax+1 dots.
                    if (IDXSelect != 0)
                    {
                        gdPaint.Children.Remove(myEllipse[apt]);
                    }
                }
                myEllipse[apt] = el;
                gdPaint.Children.Add(el);

                apt++;
            }

            // Restarting here counts the next 20 ms from the end of this tick.
            dispatcherTimer1.Start();
        }


        private void Lissajous_Service_Menü_Closing(object sender, CancelEventArgs e)
        {
            // Stops any running timer, waits 500 ms and detaches its handler, so no further tick
            // touches this window.
            if (dispatcherTimer1.IsEnabled == true)
            {
                dispatcherTimer1.Stop();
                System.Threading.Thread.Sleep(500);
                dispatcherTimer1.Tick -= dispatcherTimer1_Tick;
            }

            if (dispatcherTimer.IsEnabled == true)
            {
                dispatcherTimer.Stop();
                System.Threading.Thread.Sleep(500);
                dispatcherTimer.Tick -= dispatcherTimer_Tick;
            }
        }
    }
}
