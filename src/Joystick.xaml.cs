/*
 * Shows button and emergency-stop flags of a device as coloured shapes. Once a second the timer
 * sends "REGR,0920" to the device given to SetDevice and repaints rectLeft, rectRight, elipFire
 * and lblNotStop from the flags in its TRG_Status: red for a set flag, green for a cleared one.
 * For the left and right rectangles the TRG_BUT_* flags drive the outline separately from the
 * BUT_* fill. The timer runs from construction on, ticks do nothing until a device is set, and
 * closing the window stops the timer and drops the device.
 */
using System.Windows;
using System.Windows.Media;
using System.Windows.Threading;
using System;
using System.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für Joystick.xaml
    /// </summary>
    public partial class Joystick : Window
    {
        DispatcherTimer _Timer;

        System.Windows.Media.SolidColorBrush aBrush_White = null;
        System.Windows.Media.SolidColorBrush aBrush_Green = null;
        System.Windows.Media.SolidColorBrush aBrush_Red = null;
        /// <summary>
        /// Alpha 00 makes this brush fully transparent, so the "black" outline draws nothing
        /// visible.
        /// </summary>
        System.Windows.Media.SolidColorBrush aBrush_Black = null;

        private readonly frameJoystick Language;
        IniFile RunIni = new IniFile("run.ini");

        private Dev_Com_PU4x Device = null; 

        public Joystick()
        {
            InitializeComponent();
                     
            Language = new frameJoystick();

            // Index 0 is also used for any run.ini value other than Englisch.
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
            aBrush_White = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
            aBrush_Green = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
            aBrush_Red   = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
            aBrush_Black = (System.Windows.Media.SolidColorBrush)new BrushConverter().ConvertFrom("#00000000");

            rectLeft.Fill = aBrush_Green;
            rectLeft.Stroke = aBrush_Black;
            rectLeft.StrokeThickness = 3;
            rectRight.Fill = aBrush_Green;
            rectRight. Stroke = aBrush_Black;
            rectRight. StrokeThickness = 3;
            elipFire. Fill = aBrush_Green;
            lblNotStop.BorderBrush = aBrush_Black;
            lblNotStop.Background = aBrush_Green;

            // These lines run after ChangeLanguage, so these fixed texts replace the label texts
            // it set; only the title keeps the chosen language.
            lblLeft.Content = "Left";
            lblRight.Content = "Right";
            lblFire.Content = "Fire";
            lblNotStop.Content = "NOTSTOP";
            
            _Timer = new DispatcherTimer();
            _Timer.Tick += _Timer_Tick;
            // One-second period: each tick both sends the request and repaints.
            _Timer.Interval = new TimeSpan(0, 0, 0, 1, 0);
            _Timer.Start();
        }

        private void ChangeLanguage(int IDXLanguage)
        {
            
            this.Title = Language.frmJoystick[IDXLanguage];
            lblNotStop.Content = Language.lblNotStop[IDXLanguage];
            lblLeft.Content = Language.lblLeft[IDXLanguage];
            lblFire.Content = Language.lblFire[IDXLanguage];
            lblRight.Content = Language.lblRight[IDXLanguage];
        }
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;
        }
        public void ClearDevice()
        {
            Device = null;
        }

        private void _Timer_Tick(object sender, EventArgs e)
        {
            if (Device != null)
            {
                // The colours below come from TRG_Status as it stands when this tick runs, right
                // after the request is sent.
                Device.SetCommand("REGR,0920");

                if (Device.TRG_Status.BUT_LEFT == true)
                {
                    rectLeft.Fill = aBrush_Red;
                }
                else
                {
                    rectLeft.Fill =  aBrush_Green;
                }
                // Outline and fill are independent: a set TRG_BUT_LEFT gives a red outline around
                // a green fill when BUT_LEFT is clear.
                if (Device.TRG_Status.TRG_BUT_LEFT == true)
                {
                    rectLeft.Stroke = aBrush_Red;
                }
                else
                {
                    rectLeft.Stroke = aBrush_Black;
                }
               
                if (Device.TRG_Status.BUT_RIGHT == true)
                {
                    rectRight.Fill = aBrush_Red;
                }
                else
                {
                    rectRight.Fill = aBrush_Green;
                }
                if (Device.TRG_Status.TRG_BUT_RIGHT == true)
                {
                    rectRight.Stroke = aBrush_Red;
                }
                else
                {
                    rectRight.Stroke = aBrush_Black;
                }

                if (Device.TRG_Status.BUT_FIRE == true)
                {
                    elipFire.Fill = aBrush_Red;
                }
                else
                {
                    elipFire.Fill = aBrush_Green;
                }


                // lblNotStop keeps its text and changes only its background.
                if (Device.TRG_Status.Emergency == true)
                {
                    lblNotStop.Background = aBrush_Red;
                }
                else
                {
                    lblNotStop.Background = aBrush_Green;
                }
            }
        }

        private void frmJoystick_Closed(object sender, EventArgs e)
        {
            // The 500 ms pause runs on the UI thread and only when the timer was still running;
            // Device is cleared in either case.
            if (_Timer.IsEnabled == true)
            {
                _Timer.Stop();
                Thread.Sleep(500);
            }
            ClearDevice();
        }
    }		
}
