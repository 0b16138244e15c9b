using System.Windows;
using System.Windows.Input;
using System.IO.Ports; //Bereitstellung der seriellen Schnittstelle
using System.Windows.Threading;
using Microsoft.Win32; //Registry-Bib
using System.Windows.Controls; //Checkbox
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic; //List<>


//Neue PU36-Methoden

//Lissajou:
using InteractiveDataDisplay.WPF;


namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>

    public partial class MainWindow : Window
    {
        /// <summary>
        /// Field initializers run before the constructor body. So these six objects exist as soon
        /// as a MainWindow is created, before any of the constructor's own code runs.
        /// </summary>
        public Temperatur TempMan = new Temperatur();
        public TrendX1 Trend = new TrendX1();
        /// <summary>
        /// System.Windows.Input.Keyboard is a static class and cannot be created with new, so this
        /// Keyboard has to be another type. A type named Keyboard declared in this namespace, or in
        /// an enclosing one, wins over the one brought in by the using directives. Renaming or
        /// moving that type would change which Keyboard this field binds to.
        /// </summary>
        public Keyboard Key = new Keyboard();
        public PasswordBox Password = new PasswordBox();
        public Messart Mess = new Messart();
        public Stuetzpunktkorrektur Adj = new Stuetzpunktkorrektur();

        //Lissajou
        public SinCos Lissajous = new SinCos();
        private Error _error;

        DigVal Digit;
        Dev_Com_PU4x MFP2;
        private ExcelTransfer SendData;

        public Dev_Com_Dallavel_USB Dallavel;
        public bool ExcelOpen;

        /// <summary>
        /// winkel, winkel_max and winkel_min all start at 0.0, as do curVal, actLength, offset and
        /// mMin, because none has an initializer.
        /// </summary>
        double winkel;
        double winkel_max;
        double winkel_min;

        /// <summary>
        /// KeyEvent starts false, apt starts at 0 and ExcelOpen starts false.
        /// </summary>
        public bool KeyEvent;
        public int apt;

        public DTM DTMConfig;
        public double curVal;
        public double actLength;
        public double offset;

        /// <summary>
        /// An array is a reference type, so DefaultSettings is null until an array is assigned. Its
        /// length is fixed when it is created, so an index at or past Length throws
        /// IndexOutOfRangeException.
        /// </summary>
        public _default[] DefaultSettings;
        public _default ChannelA, ChannelB;

        private framePU41 Language;
        /// <summary>
        /// DispatcherTimer is null until it is created. Its Tick event is raised on the dispatcher
        /// thread that owns the timer. When that is the window's thread, handlers can read and
        /// write the controls below without Dispatcher.Invoke.
        /// </summary>
        private DispatcherTimer dispatcherTimer;

        /// <summary>
        /// new Windowflag() is the same as default(Windowflag): Temperatur starts false.
        /// </summary>
        public Windowflag WF = new Windowflag();

        /// <summary>
        /// Starts at 0 until a value is stored.
        /// </summary>
        public int LanguageFlag = 0;

        /// <summary>
        /// Starts in normal, matching the enum default.
        /// </summary>
        _PVmodus ProbeValueStat = _PVmodus.normal;
        /// <summary>
        /// Starts at index 0, the first entry, rather than -1.
        /// </summary>
        int ProbeValueSelIndex = 0;
        double mMin = 0;

    }
}
