/*
 * Declares the state of the MFP window: public references to companion windows and helper objects,
 * private and public device communication objects, flags and a dispatcher timer. Public fields can
 * be read or replaced by any code that holds the window.
 */
using System.Windows;
using System.Windows.Input;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Media.Animation;
using System.Threading;

namespace WpfApplication1
{
    public partial class MFP : Window
    {        
        public Temperatur TempMan;
        public Keyboard Key;
        public PasswordBox Password;
        public ExcelTransfer Excel1;
        public Joystick frmJoystick;
        public SinCos Lissajous;
        //Digitalanzeige Rectangle
        DigVal Digit;
        private double hsize;
        

        /// <summary>
        /// Private, unlike the public Dallavel device object, so only this class can reach it.
        /// </summary>
        private Dev_Com_PU4x MFP2;       
        private bool DigCrtl;

        public bool ExcelOpen;
        
        //Zusätzliche WPF-Elemente
        public bool KeyEvent;

        //Language PU41/motion
        private framePU41motion Language;

        //Stuetzpunktkorrektur
        public Stuetzpunktkorrektur Adj;

        public int LanguageFlag;

        public DTM DTMConfig;

        /// <summary>
        /// Public, so any code holding the window can reach this USB device object.
        /// </summary>
        public Dev_Com_Dallavel_USB Dallavel;

        #region defining different types of windows in an enum

        /// <summary>
        /// Each window has own flags => set it if needed
        /// </summary>
        

        public MFP.Windowflag WF;



        #endregion
        //Timer              
        private DispatcherTimer dispatcherTimer;
        
    }
}
