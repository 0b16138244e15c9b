/*
 * Shows a live reading from channel 0 of a Dev_Com_PU4x, polled every 100 ms by a DispatcherTimer
 * on the UI thread. SetDevice stores the device reference and ClearDevice drops it. While the
 * reference is null, or while Open() returns nonzero, ticks do nothing. Each successful tick
 * updates the value, Min and Max labels and draws the reading as a bar: rectright for positive
 * values, rectleft for negative ones.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für TrendX1.xaml
    /// </summary>
    public partial class TrendX1 : Window
    {
        Dev_Com_PU4x Device;
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;
        }
        public void ClearDevice()
        {
            Device = null;
        }
        public TrendX1()
        {
            InitializeComponent();
            MeasureTimer.Tick += new EventHandler(MeasureTimer_Tick);
            MeasureTimer.Interval = new TimeSpan(00, 00, 00, 00, 100);
            MeasureTimer.Start();
            // Stopping and unhooking the timer on close keeps later ticks from touching the closed
            // window's controls.
            Closed += (s, e) => { MeasureTimer.Stop(); MeasureTimer.Tick -= MeasureTimer_Tick; };

            rectright.Visibility = Visibility.Visible;
            rectleft.Visibility = Visibility.Visible;
        }
        DispatcherTimer MeasureTimer = new System.Windows.Threading.DispatcherTimer();        
        private void MeasureTimer_Tick(object sender, EventArgs e)
        {
            if (Device != null)
            {
                if (Device.Open() == 0)
                {                           
                    curVal = System.Convert.ToDouble(Device.Kanal[0].Messwert);
                    lbX1Trend.Content = Device.Kanal[0].Messwert;
                    lbX1Min.Content = Device.Kanal[0].Min;
                    lbX1Max.Content = Device.Kanal[0].Max;
                    if (curVal > 0)
                    {
                        // The bar shows the reading modulo basVal, scaled so that one full basVal
                        // spans Length. With curVal 1.2, cnt is 2, rest is 0.2 and actLength is
                        // 0.2*165/0.5 = 66. A reading of exactly 0 matches neither branch, so both
                        // widths keep their previous values.
                        double cnt = Math.Floor(curVal/basVal);
                           if (cnt > 0)
                           {
                               double rest = curVal - basVal*cnt;
                               actLength = rest * Length/basVal;
                           }
                           else
                           {
                               actLength = curVal * Length / basVal;
                           }
                        rectleft.Width = 0;
                        rectright.Width = actLength;
                    }
                    else if(curVal < 0)
                    {
                        double value = curVal * -1;
                        double cnt = Math.Floor(value/basVal);
                        if (cnt > 0)
                        {
                            double rest = value - basVal * cnt;
                            actLength = rest * Length / basVal;
                        }
                        else
                        {
                            actLength = value * Length / basVal;
                        }
                        rectright.Width = 0;
                        rectleft.Width = actLength;
                        // A left margin of Length-actLength+10 pins the bar's right edge at 175,
                        // so the bar grows leftwards; actLength 66 gives a margin of 109.
                        rectleft.Margin = new Thickness(Length-actLength+10, 78, 0, 0);
                    }
                }
            }
        }
        public double basVal = 0.5;
        public double curVal = 0;
        public double actLength = 0;
        public double Length = 165.0 ;

    }
}
