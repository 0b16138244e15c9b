using System.Windows;
using System.Windows.Input;
using System.IO.Ports; //Bereitstellung der seriellen Schnittstelle
using System.Windows.Threading;
using Microsoft.Win32; //Registry-Bib
using System.Windows.Controls; //Checkbox
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Collections.Generic; //List<>
using RessourceRALVIDOR;
using Compensation;
using Compensation2;

using AccesDB;

//Neue PU36-Methoden
using PTB_PU36;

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
        /// Windowflag is a struct, so it is copied on assignment and when passed by value. Write
        /// through WF directly, as in WF.Trend = true. A change made to a local copy (var f = WF;
        /// f.Trend = true;) never reaches WF.
        /// </summary>
        public struct Windowflag
        {
            /// <summary>
            /// This bool shares its name with the TempMan window field above. WF.TempMan is the
            /// flag and TempMan is the Temperatur object; they never refer to each other.
            /// </summary>
            public bool TempMan;
            /// <summary>
            /// T, UB and LB start at 0 and 0.0 like every other member. A fresh WF therefore has UB
            /// == LB == 0.0 until values are stored.
            /// </summary>
            public int T;
            public double UB;
            public double LB;
            public bool Trend;
            public bool Key;
            public bool PVxok;
            public bool TrendA;
            public bool TrendDallavel;
            public bool Note;
            public bool Password;
            public bool Mess;
            public bool Adj;
            public bool Wheel;
            public bool PBxok;
            public bool DTM;
            public bool Lissayou;
        }
        /// <summary>
        /// new Windowflag() is the same as default(Windowflag). Every bool starts false, T starts
        /// at 0, and UB and LB start at 0.0.
        /// </summary>
        public Windowflag WF = new Windowflag();

        /// <summary>
        /// Starts at 0 until a value is stored.
        /// </summary>
        public int LanguageFlag = 0;

        /// <summary>
        /// The numbers are given explicitly, so casts between int and _PVmodus are fixed: 0 is AUS,
        /// 1 is Circular and 2 is Linear. AUS = 0 is also the default value of the enum, so an
        /// unassigned _PVmodus reads as AUS. Renumbering would change what stored ints and default
        /// values mean.
        /// </summary>
        enum _PVmodus { AUS = 0, Circular = 1, Linear = 2 };
        /// <summary>
        /// Starts in AUS, matching the enum default.
        /// </summary>
        _PVmodus ProbeValueStat = _PVmodus.AUS;
        /// <summary>
        /// Starts at index 0, the first entry, rather than -1.
        /// </summary>
        int ProbeValueSelIndex = 0;
        double mMin = 0;

        /// <summary>
        /// This is a separate field of type MainWindow, not the this reference. Being a class-typed
        /// field with no initializer, it reads null until assigned.
        /// </summary>
        internal MainWindow window;
        /// <summary>
        /// The control fields from here on are class-typed and have no initializer. Each reads null
        /// until assigned, and using one before that throws NullReferenceException.
        /// </summary>
        internal System.Windows.Controls.Grid grid;
        internal System.Windows.Controls.Grid gridMain;
        /// <summary>
        /// A TabControl's SelectedIndex is -1 while no tab is selected. Code that maps the index to
        /// a page needs to allow for that value.
        /// </summary>
        internal System.Windows.Controls.TabControl TabMainMenu;
        internal System.Windows.Controls.TabItem TabPU36Messen;
        internal System.Windows.Controls.TextBlock tbTabMessen;
        internal System.Windows.Controls.Grid cvPU36;
        internal System.Windows.Controls.StackPanel cvPositionPU36;
        internal System.Windows.Controls.Canvas cvDigitalControl_X1;
        internal System.Windows.Controls.Grid gdSteuerelemente;
        internal System.Windows.Controls.Button btnSetZeroX1;
        internal System.Windows.Controls.Button btnSetRefX1;
        internal System.Windows.Controls.Button btnClrX1;
        internal System.Windows.Controls.Canvas cvValX1;
        internal System.Windows.Controls.Label lbMeas;
        internal System.Windows.Controls.Canvas cvMaxX1;
        internal System.Windows.Controls.Label lbUnitMaxX1;
        internal System.Windows.Controls.Label lbMaxX1;
        internal System.Windows.Controls.Label label;
        internal System.Windows.Controls.Label lbBorderMaxX1;
        internal System.Windows.Controls.Canvas cvMinX1;
        internal System.Windows.Controls.Label lbUnitMinX1;
        internal System.Windows.Controls.Label lbMinX1;
        internal System.Windows.Controls.Label lbBorderMinX1;
        internal System.Windows.Controls.Label lbTolLowerX1;
        internal System.Windows.Controls.Label lbTolUpperX1;
        internal System.Windows.Controls.Label lbNameDeviceX1;
        internal System.Windows.Controls.Button btnResX1Minus;
        internal System.Windows.Controls.Button btnResX1Plus;
        internal System.Windows.Controls.Button btnChX1Dis;
        internal System.Windows.Controls.Button btnPreShortX1;
        internal System.Windows.Controls.Button btnTrend;
        internal System.Windows.Controls.Grid gdAnalogbar;
        internal System.Windows.Controls.Canvas cvZeiger;
        internal System.Windows.Controls.Canvas cvZeiger_Min;
        internal System.Windows.Controls.Canvas cvZeiger_Max;
        internal System.Windows.Controls.Grid Ticks;
        internal System.Windows.Controls.Label lbMinusOverflow;
        internal System.Windows.Controls.Label lbPlusOverflow;
        internal System.Windows.Controls.Grid GridTrendAnzeige;
        internal System.Windows.Shapes.Rectangle rectT1Stat;
        internal System.Windows.Shapes.Rectangle rectright;
        internal System.Windows.Shapes.Rectangle rectleft;
        internal System.Windows.Controls.Button btnSelect;
        internal System.Windows.Controls.Button btnStartIC;
        internal System.Windows.Controls.Button btnStartOC;
        internal System.Windows.Controls.Label lbDZ_X1;
        internal System.Windows.Controls.Canvas cvDigitalControl_Y1;
        internal System.Windows.Controls.Canvas cvValY1;
        internal System.Windows.Controls.Label lbMeasY1;
        internal System.Windows.Controls.Canvas cvMaxY1;
        internal System.Windows.Controls.Label lbUnitMaxY1;
        internal System.Windows.Controls.Label lbMaxY1;
        internal System.Windows.Controls.Label lbBorderMaxY1;
        internal System.Windows.Controls.Canvas cvMinY1;
        internal System.Windows.Controls.Label lbUnitMinY1;
        internal System.Windows.Controls.Label lbMinY1;
        internal System.Windows.Controls.Label lbBorderMinY1;
        internal System.Windows.Controls.Label lbNameDeviceY1;
        internal System.Windows.Controls.Button btnSetZeroY1;
        internal System.Windows.Controls.Button btnSetRefY1;
        internal System.Windows.Controls.Button btnClrY1;
        internal System.Windows.Controls.Button btnResY1Minus1;
        internal System.Windows.Controls.Button btnResY1Plus1;
        internal System.Windows.Controls.Button btnChY1Dis;
        internal System.Windows.Controls.Button btnPreShortY1;
        internal System.Windows.Controls.Button btnTrend_1;
        internal System.Windows.Controls.Label lbDZ_Y1;
        internal System.Windows.Controls.Canvas cvDigitalControl_Y2;
        internal System.Windows.Controls.Canvas cvValY2;
        internal System.Windows.Controls.Label lbMeasY2;
        internal System.Windows.Controls.Canvas cvMaxY2;
        internal System.Windows.Controls.Label lbUnitMaxY2;
        internal System.Windows.Controls.Label lbMaxY2;
        internal System.Windows.Controls.Label lbBorderMaxY2;
        internal System.Windows.Controls.Canvas cvMinY2;
        internal System.Windows.Controls.Label lbUnitMinY2;
        internal System.Windows.Controls.Label lbMinY2;
        internal System.Windows.Controls.Label lbBorderMinY2;
        internal System.Windows.Controls.Label lbNameDeviceY2;
        internal System.Windows.Controls.Button btnSetZeroY2;
        internal System.Windows.Controls.Button btnSetRefY2;
        internal System.Windows.Controls.Button btnClrY2;
        internal System.Windows.Controls.Button btnResY2Minus;
        internal System.Windows.Controls.Button btnResY2Plus;
        internal System.Windows.Controls.Button btnChY2Dis;
        internal System.Windows.Controls.Button btnPreShortY2;
        internal System.Windows.Controls.Label lbDZ_Y2;
        internal System.Windows.Controls.Canvas cvAnalogBar_A;
        internal System.Windows.Controls.Label lbMeas1;
        internal System.Windows.Controls.Label lbUnitMax2;
        internal System.Windows.Controls.Label lbMax1;
        internal System.Windows.Controls.Label lbUnitMin1;
        internal System.Windows.Controls.Label lbMin1;
        internal System.Windows.Controls.Label lbNameDevice1;
        internal System.Windows.Controls.Button btnScaleDown;
        internal System.Windows.Controls.Button btnScaleUp;
        internal System.Windows.Controls.Button btnSetZeroA;
        internal System.Windows.Controls.Button btnResAPlus;
        internal System.Windows.Controls.Button btnResAMinus;
        internal System.Windows.Controls.Label lbRenderAnalog;
        internal System.Windows.Controls.Button btnChADis;
        internal System.Windows.Controls.Canvas cvChAInfo;
        internal System.Windows.Controls.Label lbUnitMin2;
        internal System.Windows.Controls.Label lbChA;
        internal System.Windows.Controls.Canvas cvChBInfo;
        internal System.Windows.Controls.Label lbUnitMin3;
        internal System.Windows.Controls.Label lbChB;
        internal System.Windows.Controls.Button btnClrA;
        internal System.Windows.Controls.Grid GridTrendAnzeigeChA;
        internal System.Windows.Shapes.Rectangle rectT1StatChA;
        internal System.Windows.Shapes.Rectangle rectrightChA;
        internal System.Windows.Shapes.Rectangle rectleftChA;
        internal System.Windows.Controls.Label lbDZ_A;
        internal System.Windows.Controls.Canvas cvAnalogBar_Dallavel;
        internal System.Windows.Controls.Label lbMeasA;
        internal System.Windows.Controls.Label lbUnitMax1;
        internal System.Windows.Controls.Label lbMax2;
        internal System.Windows.Controls.Label lbUnitMin4;
        internal System.Windows.Controls.Label lbMin2;
        internal System.Windows.Controls.Label lbNameDevice2;
        internal System.Windows.Controls.Button btnScaleDown1;
        internal System.Windows.Controls.Button btnScaleUp1;
        internal System.Windows.Controls.Button btnSetZeroDallavel;
        internal System.Windows.Controls.Label lbRenderAnalog1;
        internal System.Windows.Controls.Button btnChDallavelDis;
        internal System.Windows.Controls.Button btnClrDallavel;
        internal System.Windows.Controls.Grid GridTrendAnzeigeChA1;
        internal System.Windows.Shapes.Rectangle rectT1StatChA1;
        internal System.Windows.Shapes.Rectangle rectrightChA1;
        internal System.Windows.Shapes.Rectangle rectleftChA1;
        internal System.Windows.Controls.Label lbNameDevice;
        internal System.Windows.Controls.Label lbCOMPort;
        internal System.Windows.Controls.Label lbConState;
        internal System.Windows.Controls.Label lbConStateColor;
        internal System.Windows.Controls.TabItem TabPU36Settings;
        internal System.Windows.Controls.TextBlock tbTabSettings;
        internal System.Windows.Controls.TabControl tabControl1;
        internal System.Windows.Controls.TabItem TabPU36SettingsGeneral;
        internal System.Windows.Controls.Grid grid1;
        internal System.Windows.Controls.Grid dpDigMessmittel;
        /// <summary>
        /// A ComboBox's SelectedIndex is -1 and its SelectedItem is null while nothing is chosen.
        /// This also holds right after Items change. Indexing a list with SelectedIndex needs a
        /// check for -1 first.
        /// </summary>
        internal System.Windows.Controls.ComboBox cmbDigitalDevice;
        internal System.Windows.Controls.Label lbTypDigit;
        internal System.Windows.Controls.Button btnDigVal;
        internal System.Windows.Controls.TextBlock tbDigitMess;
        internal System.Windows.Controls.Grid dpExtTrigger;
        /// <summary>
        /// RadioButton.IsChecked is bool?, not bool. WPF unchecks the other buttons of a group when
        /// one is checked. A group is the buttons with the same GroupName, or with the same parent
        /// when no GroupName is set. Moving a button to another panel can therefore change which
        /// buttons exclude each other.
        /// </summary>
        internal System.Windows.Controls.RadioButton rbtnHighAccu1;
        internal System.Windows.Controls.RadioButton rbtnHighVel1;
        internal System.Windows.Controls.TextBlock tbDescriptionPrintMode;
        internal System.Windows.Controls.ComboBox cbExtTrigger;
        internal System.Windows.Controls.Label lbTyp;
        internal System.Windows.Controls.TextBlock tbExternerTrigger;
        internal System.Windows.Controls.Grid dpService;
        internal System.Windows.Controls.Label lbPasswort;
        internal System.Windows.Controls.TextBox tbPC;
        internal System.Windows.Controls.Button btnConPC;
        internal System.Windows.Controls.TextBlock tbServiceMode;
        internal System.Windows.Controls.Grid dpServiceMenu;
        internal System.Windows.Controls.TextBox tbReceive;
        internal System.Windows.Controls.Button btnSetIPCLE2;
        internal System.Windows.Controls.TextBlock tbServiceMode1;
        internal System.Windows.Controls.Label lbX2ErrorDelete;
        internal System.Windows.Controls.Button btnDebug;
        internal System.Windows.Controls.Button btnLissayou;
        /// <summary>
        /// ToggleButton.IsChecked is bool?, and null is a legal value when IsThreeState is set. A
        /// test like IsChecked == true treats null as off, whereas (bool)IsChecked throws
        /// InvalidOperationException on null.
        /// </summary>
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnRegelungX1;
        internal System.Windows.Controls.Label lbRegelungX1;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnRegelungX2;
        internal System.Windows.Controls.Label lbRegelungX2;
        /// <summary>
        /// Same rule as the other combo boxes: SelectedIndex is -1 while nothing is chosen, so a
        /// rate looked up by index needs that case handled.
        /// </summary>
        internal System.Windows.Controls.ComboBox cbInterpolationsrateX1;
        internal System.Windows.Controls.Label lbInterpolationX1;
        internal System.Windows.Controls.ComboBox cbInterpolationsrateX2;
        internal System.Windows.Controls.Label lbInterpolationX2;
        internal System.Windows.Controls.Button btnSetIPCLE1;
        internal System.Windows.Controls.Label lbX1ErrorDelete;
        internal System.Windows.Controls.TextBox tbTransmit;
        internal System.Windows.Controls.TextBox tbSend;
        internal System.Windows.Controls.Button btnTransmit;
        internal System.Windows.Controls.Button btnClearReceive;
        internal System.Windows.Controls.Button btnSetIPRateX1;
        internal System.Windows.Controls.Button btnSetIPRateX2;
        internal System.Windows.Controls.Button btnDTM;
        internal System.Windows.Controls.Button btnError1;
        internal System.Windows.Controls.Label lbFehlercodes;
        internal System.Windows.Controls.Grid dpFactory;
        internal System.Windows.Controls.Label lbPassFactory;
        internal System.Windows.Controls.TextBox tbPCFactory;
        internal System.Windows.Controls.Button btnConFactory;
        internal System.Windows.Controls.TextBlock tbFactory;
        internal System.Windows.Controls.TextBlock tbStartmenu;
        internal System.Windows.Controls.Button btnShowStartMenu;
        internal System.Windows.Controls.StackPanel dpTemperature;
        internal System.Windows.Controls.TextBlock tbHinweisTemperature;
        internal System.Windows.Controls.Grid gridT1en;
        internal System.Windows.Controls.Label lbLowerT1;
        /// <summary>
        /// Text is always a string, empty when nothing is typed. If it is read with double.Parse,
        /// the current culture decides the decimal separator. Under a German culture "0,5" gives
        /// 0.5, "0.5" gives 5 because '.' is the group separator, and "" throws FormatException.
        /// double.TryParse returns false instead of throwing.
        /// </summary>
        internal System.Windows.Controls.TextBox tbT1LB;
        internal System.Windows.Controls.Label lbUpperT1;
        internal System.Windows.Controls.TextBox tbT1UB;
        internal System.Windows.Controls.TextBox tbNameT1;
        internal System.Windows.Controls.Grid gridT2en;
        internal System.Windows.Controls.Label lbLowerT2;
        internal System.Windows.Controls.TextBox tbT2LB;
        internal System.Windows.Controls.Label lbUpperT2;
        internal System.Windows.Controls.TextBox tbT2UB;
        internal System.Windows.Controls.TextBox tbNameT2;
        internal System.Windows.Controls.Grid gridT3en;
        internal System.Windows.Controls.Label lbLowerT3;
        internal System.Windows.Controls.TextBox tbT3LB;
        internal System.Windows.Controls.Label lbUpperT3;
        internal System.Windows.Controls.TextBox tbT3UB;
        internal System.Windows.Controls.TextBox tbNameT3;
        internal System.Windows.Controls.Button btnOpenTemp;
        internal System.Windows.Controls.Grid dpExcelTransfer;
        internal System.Windows.Controls.RadioButton rbtnExcelMod;
        internal System.Windows.Controls.RadioButton rbtnExcelMan;
        internal System.Windows.Controls.TextBlock tbHinweisExcel;
        internal System.Windows.Controls.Label lbTyp1;
        internal System.Windows.Controls.TextBlock tbTrigger;
        internal System.Windows.Controls.Label lbSpalte;
        internal System.Windows.Controls.TextBox tbExcAdrCol;
        internal System.Windows.Controls.TextBlock tbZeilenadresse;
        internal System.Windows.Controls.Label lbZeile;
        internal System.Windows.Controls.TextBox tbExcAdrRow;
        internal System.Windows.Controls.ComboBox cbExcelTrigger;
        /// <summary>
        /// These items have names, so a selection can be tested by identity, as in
        /// cbExcelTrigger.SelectedItem == cbiTimer. Such a test keeps working if the items are
        /// reordered, while a test on SelectedIndex would not.
        /// </summary>
        internal System.Windows.Controls.ComboBoxItem cbiMan;
        internal System.Windows.Controls.ComboBoxItem cbiKeyboard;
        internal System.Windows.Controls.ComboBoxItem cbiTimer;
        internal System.Windows.Controls.ComboBoxItem cbiExtTrigger;
        internal System.Windows.Controls.TextBox tbTimeSpan;
        internal System.Windows.Controls.Label lbTimeStep;
        internal System.Windows.Controls.GroupBox gbExport;
        internal System.Windows.Controls.Label lbNameX1;
        /// <summary>
        /// CheckBox.IsChecked is bool? as well. In three-state mode a box can be null, which counts
        /// as neither checked nor unchecked. This matters when the export choices are read as plain
        /// bools.
        /// </summary>
        internal System.Windows.Controls.CheckBox cBX1;
        internal System.Windows.Controls.CheckBox cBX1_Min;
        internal System.Windows.Controls.CheckBox cBX1_Max;
        internal System.Windows.Controls.Label lbNameA;
        internal System.Windows.Controls.CheckBox cBA;
        internal System.Windows.Controls.CheckBox cBA_Min;
        internal System.Windows.Controls.CheckBox cBA_Max;
        internal System.Windows.Controls.Label lbNameY1;
        internal System.Windows.Controls.CheckBox cBY1;
        internal System.Windows.Controls.CheckBox cBY1_Min;
        internal System.Windows.Controls.CheckBox cBY1_Max;
        internal System.Windows.Controls.Label lbNameY2;
        internal System.Windows.Controls.CheckBox cBY2;
        internal System.Windows.Controls.CheckBox cBY2_Min;
        internal System.Windows.Controls.CheckBox cBY2_Max;
        internal System.Windows.Controls.Label lbNameTemp;
        internal System.Windows.Controls.CheckBox cBT1;
        internal System.Windows.Controls.CheckBox cBT2;
        internal System.Windows.Controls.CheckBox cBT3;
        internal System.Windows.Controls.Label lbDigitExport;
        internal System.Windows.Controls.CheckBox cBDigital;
        internal System.Windows.Controls.CheckBox cBDigital_Dallavel;
        internal System.Windows.Controls.TextBlock tbHinweisExport;
        internal System.Windows.Controls.Button btnSetExcelRow;
        internal System.Windows.Controls.RadioButton rbtnFactory;
        internal System.Windows.Controls.RadioButton rbtnDigMessmittelMFP;
        internal System.Windows.Controls.RadioButton rbtnExtTriggerMFP;
        internal System.Windows.Controls.RadioButton rbtnExcelMFP;
        internal System.Windows.Controls.RadioButton rbtnTemperatur;
        internal System.Windows.Controls.RadioButton rbtnService;
        internal System.Windows.Controls.TabItem TabPU36SettingsX1;
        internal System.Windows.Controls.Label lbX1Enabled;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnX1En;
        internal System.Windows.Controls.RadioButton rbtnResolutionMFP;
        internal System.Windows.Controls.RadioButton rbtnGridMFP;
        internal System.Windows.Controls.RadioButton rbtnProbeValue1MFP;
        internal System.Windows.Controls.RadioButton rbtnProbeValue2MFP;
        internal System.Windows.Controls.RadioButton rbtnAdjustmentMFP;
        internal System.Windows.Controls.RadioButton rbtnDefinitionMFP;
        internal System.Windows.Controls.DockPanel dpProbeValue1X1;
        internal System.Windows.Controls.DockPanel dpMessart;
        internal System.Windows.Controls.RadioButton rbtnMessart_NO;
        internal System.Windows.Controls.RadioButton rbtnMessart_IC;
        internal System.Windows.Controls.RadioButton rbtnMessart_OC;
        internal System.Windows.Controls.GroupBox gbProbevalue;
        internal System.Windows.Controls.TextBox tbPV1X1;
        /// <summary>
        /// A ListView's SelectedIndex is -1 and its SelectedItem is null when no row is selected.
        /// Edit and delete actions on the selected row need to allow for that.
        /// </summary>
        internal System.Windows.Controls.ListView lvListTK;
        internal System.Windows.Controls.GroupBox gbControl;
        internal System.Windows.Controls.Grid gdControl;
        internal System.Windows.Controls.Button btnAdjOk;
        internal System.Windows.Controls.Button btnAdjEdit;
        internal System.Windows.Controls.Button btnAdjInsert;
        internal System.Windows.Controls.Button btnAdjDelete;
        internal System.Windows.Controls.GroupBox gbPVoverlay;
        internal System.Windows.Controls.Label lbPVbackground;
        internal System.Windows.Controls.Label lblPVBezeichnung;
        internal System.Windows.Controls.TextBox tbPVWert;
        internal System.Windows.Controls.Label lblPVWert;
        internal System.Windows.Controls.TextBox tbPVBezeichnung;
        internal System.Windows.Controls.Label lbInnenmessung;
        internal System.Windows.Controls.Label lbAussenmessung_Copy;
        internal System.Windows.Controls.Image imgInnenmessung;
        internal System.Windows.Controls.Image imgAussenmessung;
        internal System.Windows.Controls.DockPanel dpProbeValue2X1;
        internal System.Windows.Controls.Label lbAussenmessung;
        internal System.Windows.Controls.Label lbProbeValue2X1;
        internal System.Windows.Controls.TextBox tbPV2X1;
        internal System.Windows.Controls.Button btnSetTKVal2X1;
        internal System.Windows.Controls.Grid dpResolutionX1;
        internal System.Windows.Controls.RadioButton rbtnMX1;
        internal System.Windows.Controls.RadioButton rbtnMMX1;
        internal System.Windows.Controls.RadioButton rbtnUMX1;
        internal System.Windows.Controls.Label lbResX1;
        internal System.Windows.Controls.Button btnResPlusX1;
        internal System.Windows.Controls.Button btnResMinusX1;
        internal System.Windows.Controls.RadioButton rbtnINCHX1;
        internal System.Windows.Controls.RadioButton rbtnMILX1;
        internal System.Windows.Controls.RadioButton rbtnGaugeX1;
        internal System.Windows.Controls.DockPanel dpGridX1;
        internal System.Windows.Controls.TextBlock tbDefGridX1;
        internal System.Windows.Controls.Label lbGridX1;
        internal System.Windows.Controls.TextBox tbPeriodeX1;
        internal System.Windows.Controls.TextBlock tbRefPointX1;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnRefPntX1;
        internal System.Windows.Controls.Label lbRefPntX1;
        internal System.Windows.Controls.Button btnSetGridX1;
        internal System.Windows.Controls.Grid dpAdjustmentX1;
        internal System.Windows.Controls.Label lbPasswortAdj;
        internal System.Windows.Controls.TextBox tbAdjX1;
        internal System.Windows.Controls.Button btnOpenAdjX1;
        internal System.Windows.Controls.TextBlock tbAdjustmentX1;
        internal System.Windows.Controls.Grid dpDefinitionX1;
        internal System.Windows.Controls.TextBlock tbBerechnungX1;
        internal System.Windows.Controls.ComboBox cbCalcX1;
        internal System.Windows.Controls.Label lbCoeffX1;
        internal System.Windows.Controls.TextBlock tbBordersX1;
        internal System.Windows.Controls.Label lbPresetX1;
        internal System.Windows.Controls.TextBox tbCoeffX1;
        internal System.Windows.Controls.TextBox tbPresetX1;
        internal System.Windows.Controls.Label lbLowerBorderX1;
        internal System.Windows.Controls.TextBox tbLTX1;
        internal System.Windows.Controls.Label lbUpperBorderX1;
        internal System.Windows.Controls.TextBox tbUTX1;
        internal System.Windows.Controls.ComboBox cbChannelC2X1;
        internal System.Windows.Controls.Label lbNameX1TB;
        internal System.Windows.Controls.TextBox NameX1;
        internal System.Windows.Controls.TabItem TabPU36SettingsY1;
        internal System.Windows.Controls.Label lbY1Enabled;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnY1En;
        internal System.Windows.Controls.RadioButton rbtnDefinitionY1;
        internal System.Windows.Controls.RadioButton rbtnResolutionY1;
        internal System.Windows.Controls.RadioButton rbtnGridY1;
        internal System.Windows.Controls.Grid dpResolutionY1;
        internal System.Windows.Controls.RadioButton rbtnMY1;
        internal System.Windows.Controls.RadioButton rbtnMMY1;
        internal System.Windows.Controls.RadioButton rbtnUMY1;
        internal System.Windows.Controls.Label lbResY1;
        internal System.Windows.Controls.Button btnResPlusY1;
        internal System.Windows.Controls.Button btnResMinusY1;
        internal System.Windows.Controls.RadioButton rbtnINCHY1;
        internal System.Windows.Controls.RadioButton rbtnMILY1;
        internal System.Windows.Controls.RadioButton rbtnGaugeY1;
        internal System.Windows.Controls.DockPanel dpGridY1;
        internal System.Windows.Controls.TextBlock tbDefGridY1;
        internal System.Windows.Controls.Label lbGridY1;
        internal System.Windows.Controls.TextBox tbPeriodeY1;
        internal System.Windows.Controls.TextBlock tbRefPointY1;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnRefPntY1;
        internal System.Windows.Controls.Label lbRefPntY1;
        internal System.Windows.Controls.Button btnSetGridY1;
        internal System.Windows.Controls.Grid dpDefinitionY1;
        internal System.Windows.Controls.TextBlock tbBerechnungY1;
        internal System.Windows.Controls.ComboBox cbCalcY1;
        internal System.Windows.Controls.Label lbCoeffY1;
        internal System.Windows.Controls.TextBlock tbBordersY1;
        internal System.Windows.Controls.Label lbPresetY1;
        internal System.Windows.Controls.TextBox tbCoeffY1;
        internal System.Windows.Controls.TextBox tbPresetY1;
        internal System.Windows.Controls.Label lbLowerBorderY1;
        internal System.Windows.Controls.TextBox tbLTY1;
        internal System.Windows.Controls.Label lbUpperBorderY1;
        internal System.Windows.Controls.TextBox tbUTY1;
        internal System.Windows.Controls.ComboBox cbChannelC2Y1;
        internal System.Windows.Controls.Label lbNameY1TB;
        internal System.Windows.Controls.TextBox NameY1;
        internal System.Windows.Controls.TabItem TabPU36SettingsY2;
        internal System.Windows.Controls.Label lbY2Enabled;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnY2En;
        internal System.Windows.Controls.RadioButton rbtnResolutionY2;
        internal System.Windows.Controls.RadioButton rbtnDefinitionY2;
        internal System.Windows.Controls.RadioButton rbtnGridY2;
        internal System.Windows.Controls.Grid dpResolutionY2;
        internal System.Windows.Controls.RadioButton rbtnMY2;
        internal System.Windows.Controls.RadioButton rbtnMMY2;
        internal System.Windows.Controls.RadioButton rbtnUMY2;
        internal System.Windows.Controls.Label lbResY2;
        internal System.Windows.Controls.Button btnResPlusY2;
        internal System.Windows.Controls.Button btnResMinusY2;
        internal System.Windows.Controls.RadioButton rbtnINCHY2;
        internal System.Windows.Controls.RadioButton rbtnMILY2;
        internal System.Windows.Controls.RadioButton rbtnGaugeY2;
        internal System.Windows.Controls.DockPanel dpGridY2;
        internal System.Windows.Controls.TextBlock tbDefGridY2;
        internal System.Windows.Controls.Label lbGridY2;
        internal System.Windows.Controls.TextBox tbPeriodeY2;
        internal System.Windows.Controls.TextBlock tbRefPointY2;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnRefPntY2;
        internal System.Windows.Controls.Label lbRefPntY2;
        internal System.Windows.Controls.Button btnSetGridY2;
        internal System.Windows.Controls.Grid dpDefinitionY2;
        internal System.Windows.Controls.TextBlock tbBerechnungY2;
        internal System.Windows.Controls.ComboBox cbCalcY2;
        internal System.Windows.Controls.Label lbCoeffY2;
        internal System.Windows.Controls.TextBlock tbBordersY2;
        internal System.Windows.Controls.Label lbPresetY2;
        internal System.Windows.Controls.TextBox tbCoeffY2;
        internal System.Windows.Controls.TextBox tbPresetY2;
        internal System.Windows.Controls.Label lbLowerBorderY2;
        internal System.Windows.Controls.TextBox tbLTY2;
        internal System.Windows.Controls.Label lbUpperBorderY2;
        internal System.Windows.Controls.TextBox tbUTY2;
        internal System.Windows.Controls.ComboBox cbChannelC2Y2;
        internal System.Windows.Controls.Label lbNameY2TB;
        internal System.Windows.Controls.TextBox NameY2;
        internal System.Windows.Controls.TabItem TabPU36SettingsA;
        internal System.Windows.Controls.Label lbAEnabled;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnAEn;
        internal System.Windows.Controls.RadioButton rbtnResolutionA;
        internal System.Windows.Controls.RadioButton rbtnDefinitionA;
        internal System.Windows.Controls.RadioButton rbtnCalibrationA;
        internal System.Windows.Controls.Grid dpResolutionA;
        internal System.Windows.Controls.RadioButton rbtnMA;
        internal System.Windows.Controls.RadioButton rbtnMMA;
        internal System.Windows.Controls.RadioButton rbtnUMA;
        internal System.Windows.Controls.Label lbResY3;
        internal System.Windows.Controls.Button btnResAPlus1;
        internal System.Windows.Controls.Button btnResAMinus1;
        internal System.Windows.Controls.RadioButton rbtnINCHA;
        internal System.Windows.Controls.RadioButton rbtnMILA;
        internal System.Windows.Controls.RadioButton rbtnGaugeA;
        internal System.Windows.Controls.Grid dpDefinitionA;
        internal System.Windows.Controls.TextBlock tbBerechnungA;
        internal System.Windows.Controls.ComboBox cbCalcA;
        internal System.Windows.Controls.ComboBox cbChannelC2A;
        internal System.Windows.Controls.Label lbNameATB;
        internal System.Windows.Controls.TextBox NameA;
        internal System.Windows.Controls.Label lbCoeffA;
        internal System.Windows.Controls.TextBlock tbBordersA;
        internal System.Windows.Controls.TextBox tbCoeffA;
        internal System.Windows.Controls.Label lbLowerBorderA;
        internal System.Windows.Controls.TextBox tbLTA;
        internal System.Windows.Controls.Label lbUpperBorderA;
        internal System.Windows.Controls.TextBox tbUTA;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnEinzelwerte;
        internal System.Windows.Controls.Label lbRegelungX1_Copy;
        internal System.Windows.Controls.Grid dpCalibration;
        internal System.Windows.Controls.Label lbCoeffGain;
        internal System.Windows.Controls.TextBox tbCoeffChA;
        internal System.Windows.Controls.Button btnRiseChA;
        internal System.Windows.Controls.Button btnReduceChA;
        internal System.Windows.Controls.Button btnSetCoeffChA;
        internal System.Windows.Controls.Button btnSaveCoeffChA;
        /// <summary>
        /// SelectedIndex is -1 until a step is chosen, so a step size taken from it needs that case
        /// handled.
        /// </summary>
        internal System.Windows.Controls.ComboBox cbRiseChA;
        internal System.Windows.Controls.Label lbStepGain;
        internal System.Windows.Controls.TextBlock tbKalibrierung;
        internal System.Windows.Controls.GroupBox gbISTValueCal;
        internal System.Windows.Controls.Label lbValueChA;
        internal System.Windows.Controls.GroupBox gbISTValueCHX;
        internal System.Windows.Controls.Label lbValueChX;
        internal System.Windows.Controls.Button btnSetZeroX1CAL;
        internal System.Windows.Controls.TabItem TabMFPDallavel;
        internal System.Windows.Controls.Label lbDallavelEnabled;
        internal System.Windows.Controls.Primitives.ToggleButton tglbtnDallavelEn;
        internal System.Windows.Controls.RadioButton rbtnResolutionDallavel;
        internal System.Windows.Controls.RadioButton rbtnDefinitionDallavel;
        internal System.Windows.Controls.Grid dpResolutionDallavel;
        internal System.Windows.Controls.RadioButton rbtnMDallavel;
        internal System.Windows.Controls.RadioButton rbtnMMDallavel;
        internal System.Windows.Controls.RadioButton rbtnUMDallavel;
        internal System.Windows.Controls.Label lbResY4;
        internal System.Windows.Controls.Button btnResPlusDallavel;
        internal System.Windows.Controls.Button btnResMinusDallavel;
        internal System.Windows.Controls.RadioButton rbtnINCHDallavel;
        internal System.Windows.Controls.RadioButton rbtnMILDallavel;
        internal System.Windows.Controls.RadioButton rbtnGaugeDallavel;
        internal System.Windows.Controls.Grid dpDefinitionDallavel;
        internal System.Windows.Controls.TextBlock tbBerechnungDallavel;
        internal System.Windows.Controls.ComboBox cbCalcDallavel;
        internal System.Windows.Controls.ComboBox cbChannelC2Dallavel;
        internal System.Windows.Controls.Label lbCoeffDallavel;
        internal System.Windows.Controls.TextBlock tbBordersDallavel;
        internal System.Windows.Controls.Label lbPresetDallavel;
        internal System.Windows.Controls.TextBox tbCoeffDallavel;
        internal System.Windows.Controls.TextBox tbPresetDallavel;
        internal System.Windows.Controls.Label lbLowerBorderDallavel;
        internal System.Windows.Controls.TextBox tbLTDallavel;
        internal System.Windows.Controls.Label lbUpperBorderDallavel;
        internal System.Windows.Controls.TextBox tbUTDallavel;
        internal System.Windows.Controls.Label lbtesaMesswert;
        internal System.Windows.Controls.TabItem TabRALVIDORConnect;
        internal System.Windows.Controls.Label lbDeviceName;
        internal System.Windows.Controls.Label lbKennung;
        internal System.Windows.Controls.Label lbSerialnumber;
        internal System.Windows.Controls.Label lbSnr;
        internal System.Windows.Controls.Label lbFirmwareVersion;
        internal System.Windows.Controls.Label lbFiV;
        internal System.Windows.Controls.TextBlock tbImpressum;
        internal System.Windows.Controls.Label lbVersion1;
        internal System.Windows.Controls.Label lbVersion;
        internal System.Windows.Controls.Label lbDeviceInformation;
        internal System.Windows.Controls.Label lbPrograminformation;
        internal System.Windows.Controls.TextBlock tbRights;
        internal System.Windows.Controls.RadioButton rbtnDeutsch;
        internal System.Windows.Controls.RadioButton rbtnEnglisch;
    }
}
