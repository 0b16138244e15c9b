/*
 * Declares shared state for the main window's partial class: helper objects built when the
 * instance is created, references and flags left at default values, and a nested enum numbering
 * window states.
 */
namespace WpfApplication1 {
    using System.Windows;
    using System.Windows.Controls;
    using System.Windows.Input;
    using System.Security.Principal;
    using System.Windows.Threading;
    using System.IO.Ports;
    using Microsoft.Win32;
    using System.Diagnostics.Eventing;

    /// <summary>
    /// Interaktionslogik für FMS_MC.xaml
    /// </summary>
    public partial class RALVIDOR_MC : Window {

        #region Variablen
        /// <summary>
        /// Field initializers run before any constructor body. Fields below without one stay null,
        /// 0 or false until assigned.
        /// </summary>
        public Temperatur TempMan = new Temperatur();

        public Keyboard Key = new Keyboard();
        public PasswordBox Password = new PasswordBox();
        public ExcelTransfer Excel1 = new ExcelTransfer();
        private DigVal Digit;

        private double hsize;
        private Dev_Com_RALVIDOR_MC RALVIDOR_Motion;
        private bool DigCrtl;
        public bool ExcelOpen = false;
        public bool KeyEvent = false;
        private framePU41motion Language;
        public Stuetzpunktkorrektur Adj;
        public int LanguageFlag = 0;
        public DTM DTMConfig = new DTM();
        public Dev_Com_Dallavel_USB Dallavel;
        private DispatcherTimer dispatcherTimer;
        /// <summary>
        /// WF uses MFP.Windowflag, not the nested Windowflag enum declared below.
        /// </summary>
        public MFP.Windowflag WF;
        #endregion

        #region main FMS-MC windows flag enum
        /// <summary>
        /// Values are explicit, so integers cast to this enum keep their meaning if members are
        /// reordered. Max is 3, not the highest value.
        /// </summary>
        public enum Windowflag
        {
            Motion = 0,
            Digital = 1,
            Stripe = 2,
            Max = 3,
            stripeY = 4,
            DT = 5,
            AdCorrect = 6,
            Error = 7,
            stripeZ = 8,
            FinalError = 9
        }
        #endregion
    }
}
