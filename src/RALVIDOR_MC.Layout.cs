/*
 * Builds the whole visual tree of the RALVIDOR_MC window in code. InitializeComponent creates a
 * root grid that holds tabMainMenu, then nine builder methods fill its tabs and settings pages.
 * Each builder stores every control in its internal field and subscribes the handlers defined in
 * the other parts of this partial class. The main tabs end up in the order measure, settings,
 * connect, calibration. The settings tab holds its own tabControl1, with general, X1, X2, Y1, Y2
 * and Dallavel pages in that order. Several controls on different pages share one handler, so a
 * handler knows which control raised it only by checking sender.
 */
using System.Timers;
using System.Windows;
using System.Windows.Shapes;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.IO.Ports;
using System.Media;

using MethodTranslatorNS;

using System.Windows.Threading;
using Newtonsoft.Json;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für RALVIDOR_MC.xaml
    /// </summary>
    public partial class RALVIDOR_MC : System.Windows.Window
    {
        /// <summary>
        /// Set to this at the start of InitializeComponent; until that call runs, it and every
        /// other control field here are null.
        /// </summary>
        internal RALVIDOR_MC Window;
        /// <summary>
        /// The root panel, assigned to the window's Content; its only child is gridMain. It is
        /// separate from LayoutRoot, which is the grid inside the tIDiag tab of the calibration
        /// page.
        /// </summary>
        internal Grid LayoutRoot1;
        internal Grid gridMain;
        /// <summary>
        /// The four main tabs get their indices from the order of the builder calls: TabMFPMessen
        /// 0, TabPU36Settings 1, TabRALVIDORConnect 2, TabRALVIDORCali 3. Reordering those calls
        /// shifts the index that tabMainMenu_SelectionChanged and any code selecting a tab by
        /// number will see.
        /// </summary>
        internal TabControl tabMainMenu;
        /// <summary>
        /// The header of the measure tab is the TextBlock tbTabMessen, not a plain string, so
        /// header text is changed through that field; the tab's content is the StackPanel
        /// spMFPMessen.
        /// </summary>
        internal TabItem TabMFPMessen;
        internal TextBlock tbTabMessen;
        internal StackPanel spMFPMessen;

        /// <summary>
        /// Readout block for X1. cvValX1 holds lbMeas, and cvMaxX1 and cvMinX1 each hold a unit,
        /// value and border label. The buttons all have handlers with the X1 suffix. Unlike the X2,
        /// Y1 and Y2 blocks, it also holds the control named label and btnError, and its value
        /// canvas is the only one with a MouseDown handler.
        /// </summary>
        internal Canvas cvDigitalControl_X1;
        internal Canvas cvValX1;
        internal Label lbMeas;
        internal Canvas cvMaxX1;
        internal Label lbUnitMaxX1;
        internal Label lbMaxX1;
        internal Label label;
        internal Label lbBorderMaxX1;
        internal Canvas cvMinX1;
        internal Label lbUnitMinX1;
        internal Label lbMinX1;
        internal Label lbBorderMinX1;
        internal Label lbNameDeviceX1;
        internal Button btnSetZeroX1;
        internal Button btnSetRefX1;
        internal Button btnClrX1;
        internal Button btnResX1Minus;
        internal Button btnResX1Plus;
        internal Button btnChX1Dis;
        internal Button btnPreShortX1;
        internal Button btnError;

        /// <summary>
        /// Motion block: two position-mode radio buttons, the target box tbTargetPosition1, a scale
        /// pair, lbOEL and lbUEL, btnMotionStop1 and lbDriveState. The trailing 1 on several names
        /// separates them from controls of the same name elsewhere, such as btnScaleDown on the
        /// analog bar.
        /// </summary>
        internal Canvas cvMotionmanager;
        internal Label lbNameDevice_Copy1;
        internal Button btnChX1Dis1;
        internal RadioButton rbtnRelativPos1;
        internal RadioButton rbtnAbsolutPos1;
        internal TextBox tbTargetPosition1;
        internal Button btnScaleDown1;
        internal Button btnScaleUp1;
        internal Label lbOEL;
        internal Label lbUEL;
        internal Button btnMotionStop1;
        internal Label lbDriveState;

        /// <summary>
        /// X2 readout block, built with the same nesting and child order as the X1 block but
        /// without the extra label and btnError; lbMeasX2 is its value label.
        /// </summary>
        internal Canvas cvDigitalControl_X2;
        internal Canvas cvValX2;
        internal Label lbMeasX2;
        internal Canvas cvMaxX2;
        internal Label lbUnitMaxX2;
        internal Label lbMaxX2;
        internal Label lbBorderMaxX2;
        internal Canvas cvMinX2;
        internal Label lbUnitMinX2;
        internal Label lbMinX2;
        internal Label lbBorderMinX2;
        internal Label lbNameDeviceX2;
        internal Button btnSetZeroX2;
        internal Button btnSetRefX2;
        internal Button btnClrX2;
        internal Button btnResX2Minus;
        internal Button btnResX2Plus;
        internal Button btnChX2Dis;
        internal Button btnPreShortX2;

        /// <summary>
        /// Y1 readout block with the X2 layout. Its measure-tab resolution buttons are
        /// btnResY1Minus1 and btnResY1Plus1, while btnResMinusY1 and btnResPlusY1 belong to the Y1
        /// settings page; both pairs reach the same two handlers.
        /// </summary>
        internal Canvas cvDigitalControl_Y1;
        internal Canvas cvValY1;
        internal Label lbMeasY1;
        internal Canvas cvMaxY1;
        internal Label lbUnitMaxY1;
        internal Label lbMaxY1;
        internal Label lbBorderMaxY1;
        internal Canvas cvMinY1;
        internal Label lbUnitMinY1;
        internal Label lbMinY1;
        internal Label lbBorderMinY1;
        internal Label lbNameDeviceY1;
        internal Button btnSetZeroY1;
        internal Button btnSetRefY1;
        internal Button btnClrY1;
        internal Button btnResY1Minus1;
        internal Button btnResY1Plus1;
        internal Button btnChY1Dis;
        internal Button btnPreShortY1;

        /// <summary>
        /// Y2 readout block with the X2 layout. Its resolution pair shares btnResMinusY2_Click and
        /// btnResPlusY2_Click with both the Y2 and the Dallavel settings pages.
        /// </summary>
        internal Canvas cvDigitalControl_Y2;
        internal Canvas cvValY2;
        internal Label lbMeasY2;
        internal Canvas cvMaxY2;
        internal Label lbUnitMaxY2;
        internal Label lbMaxY2;
        internal Label lbBorderMaxY2;
        internal Canvas cvMinY2;
        internal Label lbUnitMinY2;
        internal Label lbMinY2;
        internal Label lbBorderMinY2;
        internal Label lbNameDeviceY2;
        internal Button btnSetZeroY2;
        internal Button btnSetRefY2;
        internal Button btnClrY2;
        internal Button btnResY2Minus;
        internal Button btnResY2Plus;
        internal Button btnChY2Dis;
        internal Button btnPreShortY2;

        /// <summary>
        /// Analog bar block. It has no max and min sub-canvases: lbMax1, lbMin1 and their unit
        /// labels sit directly on cvAnalogBar_Dallavel, next to lbRenderAnalog and the trend grid.
        /// </summary>
        internal Canvas cvAnalogBar_Dallavel;
        internal Label lbMeasA;
        internal Label lbUnitMax2;
        internal Label lbMax1;
        internal Label lbUnitMin1;
        internal Label lbMin1;
        internal Label lbNameDevice1;
        internal Button btnScaleDown;
        internal Button btnScaleUp;
        internal Button btnSetZeroA;
        internal Label lbRenderAnalog;
        internal Button btnChADis;
        internal Button btnClrA;
        /// <summary>
        /// Trend indicator: one Grid whose three Rectangles share its single cell. A Panel draws
        /// later children over earlier ones where they overlap, so rectleftChA is on top, then
        /// rectrightChA, with rectT1StatChA lowest.
        /// </summary>
        internal Grid GridTrendAnzeigeChA;
        internal Rectangle rectT1StatChA;
        internal Rectangle rectrightChA;
        internal Rectangle rectleftChA;

        /// <summary>
        /// Connection status row, added last to the measure tab's StackPanel and so shown at its
        /// bottom; only lbConStateColor has a handler.
        /// </summary>
        internal Grid gridMFPStatus;
        internal Label lbNameDevice;
        internal Label lbCOMPort;
        internal Label lbConState;
        internal Label lbConStateColor;

        /// <summary>
        /// Settings tab. Its content is the nested TabControl tabControl1, which the five channel
        /// builders fill only after BuildSettingsTab has created it.
        /// </summary>
        internal TabItem TabPU36Settings;
        internal TextBlock tbTabSettings;
        internal TabControl tabControl1;
        /// <summary>
        /// First page of tabControl1. grid1 holds the six section radio buttons and, as their
        /// siblings, the eight section panels from dpMotorparameter to dpExcelTransfer.
        /// </summary>
        internal TabItem TabPU36SettingsGeneral;
        internal Grid grid1;
        /// <summary>
        /// These six section buttons share the parent grid1 and set no GroupName. WPF groups such
        /// radio buttons by parent, so checking one unchecks the other five. By the same rule,
        /// every radio set further down is exclusive only within its own panel.
        /// </summary>
        internal RadioButton rbtnMotorparameterMFP;
        internal RadioButton rbtnDigMessmittelMFP;
        internal RadioButton rbtnExcelMFP;
        internal RadioButton rbtnTemperatur;
        internal RadioButton rbtnService;
        internal RadioButton rbtnFactory;

        /// <summary>
        /// Motor parameter section: velocity and acceleration boxes with their own set buttons,
        /// tbAccuracy with btnSetAccuracy, sliderSpeed with lbSliderSpeed_Acurate,
        /// lbSliderSpeed_Fast and lbSliderSpeed, and the rbtnHighAccu and rbtnHighVel pair.
        /// </summary>
        internal Grid dpMotorparameter;
        internal Label lbVelocity;
        internal TextBox tbVelocity;
        internal Label lbAcceleration;
        internal TextBox tbAcceleration;
        internal RadioButton rbtnHighAccu;
        internal RadioButton rbtnHighVel;
        internal Button btnSetVel;
        internal Button btnSetAcc;
        internal TextBlock tbBetriebsmodiMotor;
        internal Label lbTolerancePos;
        internal TextBox tbAccuracy;
        internal Button btnSetAccuracy;
        internal Label lbDelay;
        internal Slider sliderSpeed;
        internal Label lbSliderSpeed_Acurate;
        internal Label lbSliderSpeed_Fast;
        internal Label lbSliderSpeed;
        internal Button btnSetSliderSpeed;

        /// <summary>
        /// Digital device section: cmbDigitalDevice with its single item, lbTypDigit, btnDigVal and
        /// the text block tbDigitMess.
        /// </summary>
        internal Grid dpDigMessmittel;
        internal ComboBox cmbDigitalDevice;
        internal Label lbTypDigit;
        internal Button btnDigVal;
        internal TextBlock tbDigitMess;

        /// <summary>
        /// dpExtTrigger has its own pair rbtnHighAccu1 and rbtnHighVel1, a separate group from
        /// rbtnHighAccu and rbtnHighVel because their parents differ. cbExtTrigger is a ComboBox
        /// here, not the same thing as cbiExtTrigger, which is an item inside cbExcelTrigger.
        /// </summary>
        internal Grid dpExtTrigger;
        internal RadioButton rbtnHighAccu1;
        internal RadioButton rbtnHighVel1;
        internal ComboBox cbExtTrigger;
        internal Label lbTyp;

        /// <summary>
        /// Service login area: tbPC with a KeyDown handler and btnConPC. dpServiceMenu is a
        /// separate sibling panel in grid1, not a child of dpService.
        /// </summary>
        internal Grid dpService;
        internal Label lbPasswort;
        internal TextBox tbPC;
        internal Button btnConPC;
        internal TextBlock tbServiceMode;

        /// <summary>
        /// Service menu: joystick boxes and sliderJoystick, the text boxes tbReceive, tbTransmit
        /// and tbSend with btnTransmit and btnClearReceive, the two Regelung toggles, the two
        /// interpolation-rate combos with their set buttons, the IPCLE buttons and the error
        /// button.
        /// </summary>
        internal Grid dpServiceMenu;
        internal TextBox tbJoyMin;
        internal Label lbJoyMin;
        internal Button btnSetJoystick;
        internal TextBlock tbServiceMode1;
        internal TextBox tbJoyMax;
        internal Label lbJoyMax;
        internal Button btnMotorparameter;
        internal Slider sliderJoystick;
        internal TextBox tbJoyNeu;
        internal Label lbJoyNeu;
        internal TextBox tbJoyHys;
        internal Label lbJoyHys;
        internal Label lbCurrJoy;
        internal Label lbJoyAkt;
        internal Button btnLissayou;
        internal TextBox tbReceive;
        internal TextBox tbTransmit;
        internal TextBox tbSend;
        internal Button btnTransmit;
        internal Button btnClearReceive;
        internal Button btnDebug;
        internal Button btnSetIPCLE2;
        internal Label lbX2ErrorDelete;
        internal ToggleButton tglbtnRegelungX1;
        internal Label lbRegelungX1;
        internal ToggleButton tglbtnRegelungX2;
        internal Label lbRegelungX2;
        internal ComboBox cbInterpolationsrateX1;
        internal Label lbInterpolationX1;
        internal ComboBox cbInterpolationsrateX2;
        internal Label lbInterpolationX2;
        internal Button btnSetIPCLE1;
        internal Label lbX1ErrorDelete;
        internal Button btnSetIPRateX1;
        internal Button btnSetIPRateX2;
        internal Button btnDTM;
        internal Button btnError1;
        internal Label lbFehlercodes;

        /// <summary>
        /// Factory area: password box tbPCFactory with btnConFactory, plus tbStartmenu and
        /// btnShowStartMenu.
        /// </summary>
        internal Grid dpFactory;
        internal Label lbPassFactory;
        internal TextBox tbPCFactory;
        internal Button btnConFactory;
        internal TextBlock tbFactory;
        internal TextBlock tbStartmenu;
        internal Button btnShowStartMenu;

        /// <summary>
        /// A StackPanel rather than a Grid, so the hint, the three channel grids and btnOpenTemp
        /// stack top to bottom in the order they are added. Each channel grid has two boxes beside
        /// lbLowerTn and lbUpperTn and a name box whose TextChanged is handled.
        /// </summary>
        internal StackPanel dpTemperature;
        internal TextBlock tbHinweisTemperature;
        internal Grid gridT1en;
        internal Label lbLowerT1;
        internal TextBox tbT1LB;
        internal Label lbUpperT1;
        internal TextBox tbT1UB;
        internal TextBox tbNameT1;
        internal Grid gridT2en;
        internal Label lbLowerT2;
        internal TextBox tbT2LB;
        internal Label lbUpperT2;
        internal TextBox tbT2UB;
        internal TextBox tbNameT2;
        internal Grid gridT3en;
        internal Label lbLowerT3;
        internal TextBox tbT3LB;
        internal Label lbUpperT3;
        internal TextBox tbT3UB;
        internal TextBox tbNameT3;
        internal Button btnOpenTemp;

        /// <summary>
        /// Excel transfer section: the rbtnExcelMod and rbtnExcelMan pair, the trigger combo
        /// cbExcelTrigger, the column and row boxes tbExcAdrCol and tbExcAdrRow, tbTimeSpan and
        /// btnSetExcelRow.
        /// </summary>
        internal Grid dpExcelTransfer;
        internal RadioButton rbtnExcelMod;
        internal RadioButton rbtnExcelMan;
        internal ComboBox cbExcelTrigger;
        /// <summary>
        /// The four items of cbExcelTrigger are kept as fields, unlike the single items of
        /// cmbDigitalDevice and cbExtTrigger, so code can compare SelectedItem with them by
        /// reference.
        /// </summary>
        internal ComboBoxItem cbiMan;
        internal ComboBoxItem cbiKeyboard;
        internal ComboBoxItem cbiTimer;
        internal ComboBoxItem cbiExtTrigger;
        internal Label lbTyp1;
        internal TextBlock tbTrigger;
        internal Label lbSpalte;
        internal TextBox tbExcAdrCol;
        internal TextBlock tbZeilenadresse;
        internal Label lbZeile;
        internal TextBox tbExcAdrRow;
        internal TextBox tbTimeSpan;
        internal Label lbTimeStep;
        internal TextBlock tbHinweisExcel;
        internal Button btnSetExcelRow;

        /// <summary>
        /// X1 page, index 1 of tabControl1. It is the only channel page with an adjustment section,
        /// dpAdjustmentX1. It shares its two probe-value panels with X2 only.
        /// </summary>
        internal TabItem TabMFPSettingsX1;
        internal Label lbX1Enabled;
        internal ToggleButton tglbtnX1En;
        internal RadioButton rbtnResolutionMFP;
        internal RadioButton rbtnGridMFP;
        internal RadioButton rbtnAdjustmentMFP;
        internal RadioButton rbtnDefinitionMFP;
        /// <summary>
        /// In each probe-value DockPanel the TextBox docks left by default, and the button, as last
        /// child, fills the rest, since LastChildFill defaults to true.
        /// </summary>
        internal DockPanel dpProbeValue1X1;
        internal TextBox tbPV1X1;
        internal Button btnSetTKVal1X1;
        internal DockPanel dpProbeValue2X1;
        internal TextBox tbPV2X1;
        internal Button btnSetTKVal2X1;
        /// <summary>
        /// The six unit radio buttons share dpResolutionX1 and so form one exclusive group of six;
        /// only the plus and minus buttons in this panel have handlers.
        /// </summary>
        internal Grid dpResolutionX1;
        internal RadioButton rbtnMX1;
        internal RadioButton rbtnMMX1;
        internal RadioButton rbtnUMX1;
        internal Label lbResX1;
        internal Button btnResPlusX1;
        internal Button btnResMinusX1;
        internal RadioButton rbtnINCHX1;
        internal RadioButton rbtnMILX1;
        internal RadioButton rbtnGaugeX1;
        /// <summary>
        /// Grid definition panel: the period box tbPeriodeX1, the reference-point toggle
        /// tglbtnRefPntX1 with its label, and btnSetGridX1, which fills the remaining space as the
        /// DockPanel's last child.
        /// </summary>
        internal DockPanel dpGridX1;
        internal TextBlock tbDefGridX1;
        internal Label lbGridX1;
        internal TextBox tbPeriodeX1;
        internal TextBlock tbRefPointX1;
        internal ToggleButton tglbtnRefPntX1;
        internal Label lbRefPntX1;
        internal Button btnSetGridX1;
        /// <summary>
        /// Adjustment section of X1: password box tbAdjX1 and btnOpenAdjX1, the same box-and-button
        /// pattern as the service and factory logins.
        /// </summary>
        internal Grid dpAdjustmentX1;
        internal Label lbPasswortAdj;
        internal TextBox tbAdjX1;
        internal Button btnOpenAdjX1;
        internal TextBlock tbAdjustmentX1;
        /// <summary>
        /// Definition section: calculation combo, second-channel combo cbChannelC2X1, coefficient
        /// and preset boxes, and the lower and upper border boxes tbLTX1 and tbUTX1.
        /// </summary>
        internal Grid dpDefinitionX1;
        internal TextBlock tbBerechnungX1;
        internal ComboBox cbCalcX1;
        internal ComboBox cbChannelC2X1;
        internal Label lbCoeffX1;
        internal TextBlock tbBordersX1;
        internal Label lbPresetX1;
        internal TextBox tbCoeffX1;
        internal TextBox tbPresetX1;
        internal Label lbLowerBorderX1;
        internal TextBox tbLTX1;
        internal Label lbUpperBorderX1;
        internal TextBox tbUTX1;

        /// <summary>
        /// X2 page, index 2 of tabControl1: the X1 layout without the adjustment section, plus
        /// lbResetErrX2 and btnSetIPCLE placed directly in the page grid.
        /// </summary>
        internal TabItem TabMFPSettingsX2;
        internal Label lbX2Enabled;
        internal ToggleButton tglbtnX2En;
        internal RadioButton rbtnResolutionX2;
        internal RadioButton rbtnGridX2;
        internal RadioButton rbtnDefinitionX2;
        internal DockPanel dpProbeValue1X2;
        internal TextBox tbPV1X2;
        internal Button btnSetTKVal1X2;
        internal DockPanel dpProbeValue2X2;
        internal TextBox tbPV2X2;
        internal Button btnSetTKVal2X2;
        internal Grid dpResolutionX2;
        internal RadioButton rbtnMX2;
        internal RadioButton rbtnMMX2;
        internal RadioButton rbtnUMX2;
        internal Label lbResX2;
        internal Button btnResPlusX2;
        internal Button btnResMinusX2;
        internal RadioButton rbtnINCHX2;
        internal RadioButton rbtnMILX2;
        internal RadioButton rbtnGaugeX2;
        internal DockPanel dpGridX2;
        internal TextBlock tbDefGridX2;
        internal Label lbGridX2;
        internal TextBox tbPeriodeX2;
        internal TextBlock tbRefPointX2;
        internal ToggleButton tglbtnRefPntX2;
        internal Label lbRefPntX2;
        internal Button btnSetGridX2;
        internal Label lbResetErrX2;
        internal Button btnSetIPCLE;
        internal Grid dpDefinitionX2;
        internal TextBlock tbBerechnungX2;
        internal ComboBox cbCalcX2;
        internal ComboBox cbChannelC2X2;
        internal Label lbCoeffX2;
        internal TextBlock tbBordersX2;
        internal Label lbPresetX2;
        internal TextBox tbCoeffX2;
        internal TextBox tbPresetX2;
        internal Label lbLowerBorderX2;
        internal TextBox tbLTX2;
        internal Label lbUpperBorderX2;
        internal TextBox tbUTX2;

        /// <summary>
        /// Y1 page, index 3 of tabControl1: no probe-value panels, and its section buttons are
        /// added in the order Definition, Resolution, Grid.
        /// </summary>
        internal TabItem TabMFPSettingsY1;
        internal Label lbY1Enabled;
        internal ToggleButton tglbtnY1En;
        internal RadioButton rbtnDefinitionY1;
        internal RadioButton rbtnResolutionY1;
        internal RadioButton rbtnGridY1;
        internal Grid dpResolutionY1;
        internal RadioButton rbtnMY1;
        internal RadioButton rbtnMMY1;
        internal RadioButton rbtnUMY1;
        internal Label lbResY1;
        internal Button btnResPlusY1;
        internal Button btnResMinusY1;
        internal RadioButton rbtnINCHY1;
        internal RadioButton rbtnMILY1;
        internal RadioButton rbtnGaugeY1;
        internal DockPanel dpGridY1;
        internal TextBlock tbDefGridY1;
        internal Label lbGridY1;
        internal TextBox tbPeriodeY1;
        internal TextBlock tbRefPointY1;
        internal ToggleButton tglbtnRefPntY1;
        internal Label lbRefPntY1;
        internal Button btnSetGridY1;
        internal Grid dpDefinitionY1;
        internal TextBlock tbBerechnungY1;
        internal ComboBox cbCalcY1;
        internal ComboBox cbChannelC2Y1;
        internal Label lbCoeffY1;
        internal TextBlock tbBordersY1;
        internal Label lbPresetY1;
        internal TextBox tbCoeffY1;
        internal TextBox tbPresetY1;
        internal Label lbLowerBorderY1;
        internal TextBox tbLTY1;
        internal Label lbUpperBorderY1;
        internal TextBox tbUTY1;

        /// <summary>
        /// Y2 page, index 4 of tabControl1, with the same three sections as Y1.
        /// </summary>
        internal TabItem TabMFPSettingsY2;
        internal Label lbY2Enabled;
        internal ToggleButton tglbtnY2En;
        internal RadioButton rbtnResolutionY2;
        internal RadioButton rbtnDefinitionY2;
        internal RadioButton rbtnGridY2;
        internal Grid dpResolutionY2;
        internal RadioButton rbtnMY2;
        internal RadioButton rbtnMMY2;
        internal RadioButton rbtnUMY2;
        internal Label lbResY2;
        internal Button btnResPlusY2;
        internal Button btnResMinusY2;
        internal RadioButton rbtnINCHY2;
        internal RadioButton rbtnMILY2;
        internal RadioButton rbtnGaugeY2;
        internal DockPanel dpGridY2;
        internal TextBlock tbDefGridY2;
        internal Label lbGridY2;
        internal TextBox tbPeriodeY2;
        internal TextBlock tbRefPointY2;
        internal ToggleButton tglbtnRefPntY2;
        internal Label lbRefPntY2;
        internal Button btnSetGridY2;
        internal Grid dpDefinitionY2;
        internal TextBlock tbBerechnungY2;
        internal ComboBox cbCalcY2;
        internal ComboBox cbChannelC2Y2;
        internal Label lbCoeffY2;
        internal TextBlock tbBordersY2;
        internal Label lbPresetY2;
        internal TextBox tbCoeffY2;
        internal TextBox tbPresetY2;
        internal Label lbLowerBorderY2;
        internal TextBox tbLTY2;
        internal Label lbUpperBorderY2;
        internal TextBox tbUTY2;

        /// <summary>
        /// Controls with the Y3 suffix belong to this Dallavel page, index 5; there is no separate
        /// Y3 page.
        /// </summary>
        internal TabItem TabMFPDallavel;
        internal Label lbDallavelEnabled;
        internal ToggleButton tglbtnDallavelEn;
        internal RadioButton rbtnResolutionDallavel;
        internal RadioButton rbtnDefinitionDallavel;
        internal RadioButton rbtnGridDallavel;
        internal Grid dpResolutionDallavel;
        internal RadioButton rbtnMY3;
        internal RadioButton rbtnMMY3;
        internal RadioButton rbtnUMY3;
        internal Label lbResY3;
        internal Button btnResPlusY3;
        internal Button btnResMinusY3;
        internal RadioButton rbtnINCHY3;
        internal RadioButton rbtnMILY3;
        internal RadioButton rbtnGaugeY3;
        internal Grid dpDefinitionDallavel;
        internal TextBlock tbBerechnungY3;
        internal ComboBox cbCalcY3;
        internal ComboBox cbChannelC2Y3;
        internal Label lbCoeffY3;
        internal TextBlock tbBordersY3;
        internal Label lbPresetY3;
        internal TextBox tbCoeffY3;
        internal TextBox tbPresetY3;
        internal Label lbLowerBorderY3;
        internal TextBox tbLTY3;
        internal Label lbUpperBorderY3;
        internal TextBox tbUTY3;
        internal Label lbtesaMesswert;

        /// <summary>
        /// Connect tab, index 2 of tabMainMenu: label pairs for device, serial number, firmware and
        /// program version, two text blocks, and the language pair.
        /// </summary>
        internal TabItem TabRALVIDORConnect;
        internal Label lbDeviceName;
        internal Label lbKennung;
        internal Label lbSerialnumber;
        internal Label lbSnr;
        internal Label lbFirmwareVersion;
        internal Label lbFiV;
        internal TextBlock tbImpressum;
        internal Label lbVersion1;
        internal Label lbVersion;
        internal Label lbDeviceInformation;
        internal Label lbPrograminformation;
        internal TextBlock tbRights;
        internal RadioButton rbtnDeutsch;
        internal RadioButton rbtnEnglisch;

        /// <summary>
        /// Calibration tab, index 3 of tabMainMenu: two Diagramm instances and a nested TabControl
        /// with a diagram tab, a Wiederholbarkeit chart tab and a result tab.
        /// </summary>
        internal TabItem TabRALVIDORCali;
        internal Diagramm Seriennummer;
        internal Diagramm Prüfgegenstand;
        internal TabItem tIDiag;
        /// <summary>
        /// Grid inside tIDiag that holds plotter; it is not the window root, which is LayoutRoot1.
        /// </summary>
        internal Grid LayoutRoot;
        /// <summary>
        /// plotter's content is the Grid lines, so elements added to lines at run time are shown
        /// inside this chart.
        /// </summary>
        internal InteractiveDataDisplay.WPF.Chart plotter;
        internal Grid lines;
        internal TabItem tIWiederholbarkeit;
        /// <summary>
        /// Second chart, on the tIWiederholbarkeit tab; its only content is barChart.
        /// </summary>
        internal InteractiveDataDisplay.WPF.Chart Wiederholbarkeit;
        internal InteractiveDataDisplay.WPF.BarGraph barChart;
        internal TabItem tIErgebnis;
        internal Label lbPrüfling;
        internal Label lbSeriennummer;
        /// <summary>
        /// Two Auswertung instances that share the result grid's single cell, with
        /// Auswertung_Wiederholbarkeit added last and drawn on top where they overlap.
        /// </summary>
        internal Auswertung Auswertung_Gesamtmessbereich;
        internal Auswertung Auswertung_Wiederholbarkeit;

        /// <summary>
        /// Builds the window in a set order: Window and the Closing and KeyDown subscriptions
        /// first, then LayoutRoot1 as Content holding gridMain and tabMainMenu, then the builders.
        /// BuildSettingsTab must run before the five channel builders, because they add pages to
        /// tabControl1, which it creates. SelectionChanged is a bubbling routed event, so
        /// tabMainMenu_SelectionChanged also receives changes from tabControl1 and from every
        /// ComboBox on the tabs that is not marked handled first, and has to check e.OriginalSource
        /// to act only on its own tabs. Window_Closing receives a CancelEventArgs and can keep the
        /// window open.
        /// </summary>
        private void InitializeComponent()
        {
            Window = this;
            Closing += Window_Closing;
            KeyDown += Window_KeyDown;

            LayoutRoot1 = new Grid();
            Content = LayoutRoot1;
            LayoutRoot1.Children.Add(gridMain = new Grid());
            gridMain.Children.Add(tabMainMenu = new TabControl());
            tabMainMenu.SelectionChanged += tabMainMenu_SelectionChanged;

            BuildMeasureTab();
            BuildSettingsTab();
            BuildSettingsX1Tab();
            BuildSettingsX2Tab();
            BuildSettingsY1Tab();
            BuildSettingsY2Tab();
            BuildSettingsDallavelTab();
            BuildConnectTab();
            BuildCalibrationTab();
        }

        /// <summary>
        /// Builds tab 0. spMFPMessen is a vertical StackPanel, so its seven blocks appear top to
        /// bottom in add order: X1, motion, X2, Y1, Y2, analog bar, status. Moving a Children.Add
        /// call moves the block on screen. Inside each Canvas, later children draw over earlier
        /// ones where they overlap.
        /// </summary>
        private void BuildMeasureTab()
        {
            // Added first, so this tab sits at index 0 of tabMainMenu.
            tabMainMenu.Items.Add(TabMFPMessen = new TabItem());
            // Because the header is a TextBlock held in tbTabMessen, setting tbTabMessen.Text
            // changes the header without replacing it.
            TabMFPMessen.Header = tbTabMessen = new TextBlock();
            // GotFocus follows keyboard focus, not selection. It can fire again without the tab
            // changing, while tabMainMenu_SelectionChanged is the event that follows tab changes.
            TabMFPMessen.GotFocus += TabMFPMessen_GotFocus;
            TabMFPMessen.Content = spMFPMessen = new StackPanel();

            // The X1 block is built with cvValX1 first, then the max and min canvases, the device
            // name label and the buttons.
            spMFPMessen.Children.Add(cvDigitalControl_X1 = new Canvas());
            cvDigitalControl_X1.Children.Add(cvValX1 = new Canvas());
            // MouseDown bubbles, so a press on lbMeas inside cvValX1 also reaches
            // cvValX1_MouseDown, which holds only while lbMeas stays a child of cvValX1. If
            // cvValX1 has no Background, its empty area is not hit-tested and only presses on its
            // children arrive.
            cvValX1.MouseDown += cvValX1_MouseDown;
            cvValX1.Children.Add(lbMeas = new Label());
            cvDigitalControl_X1.Children.Add(cvMaxX1 = new Canvas());
            cvMaxX1.Children.Add(lbUnitMaxX1 = new Label());
            cvMaxX1.Children.Add(lbMaxX1 = new Label());
            // The control named label exists only in the X1 max canvas; the max canvases of the
            // other blocks have no counterpart.
            cvMaxX1.Children.Add(label = new Label());
            cvMaxX1.Children.Add(lbBorderMaxX1 = new Label());
            cvDigitalControl_X1.Children.Add(cvMinX1 = new Canvas());
            cvMinX1.Children.Add(lbUnitMinX1 = new Label());
            cvMinX1.Children.Add(lbMinX1 = new Label());
            cvMinX1.Children.Add(lbBorderMinX1 = new Label());
            cvDigitalControl_X1.Children.Add(lbNameDeviceX1 = new Label());
            cvDigitalControl_X1.Children.Add(btnSetZeroX1 = new Button());
            btnSetZeroX1.Click += btnSetZeroX1_Click;
            cvDigitalControl_X1.Children.Add(btnSetRefX1 = new Button());
            btnSetRefX1.Click += btnSetRefX1_Click;
            cvDigitalControl_X1.Children.Add(btnClrX1 = new Button());
            btnClrX1.Click += btnClrX1_Click;
            // These measure-tab buttons use the same btnResMinusX1_Click and btnResPlusX1_Click as
            // btnResMinusX1 and btnResPlusX1 on the X1 settings page, so one handler serves both
            // pages and only sender tells them apart.
            cvDigitalControl_X1.Children.Add(btnResX1Minus = new Button());
            btnResX1Minus.Click += btnResMinusX1_Click;
            cvDigitalControl_X1.Children.Add(btnResX1Plus = new Button());
            btnResX1Plus.Click += btnResPlusX1_Click;
            cvDigitalControl_X1.Children.Add(btnChX1Dis = new Button());
            cvDigitalControl_X1.Children.Add(btnPreShortX1 = new Button());
            btnPreShortX1.Click += btnPreShortX1_Click;
            // btnError exists only in the X1 block; btnError1 in the service menu has its own
            // handler, btnError1_Click.
            cvDigitalControl_X1.Children.Add(btnError = new Button());
            btnError.Click += btnError_Click;

            // Motion block, second in the stack, between the X1 and X2 readouts.
            spMFPMessen.Children.Add(cvMotionmanager = new Canvas());
            cvMotionmanager.Children.Add(lbNameDevice_Copy1 = new Label());
            cvMotionmanager.Children.Add(btnChX1Dis1 = new Button());
            // rbtnRelativPos1 and rbtnAbsolutPos1 share the parent cvMotionmanager and form one
            // exclusive pair. Click is raised on every click, even on the button that is already
            // checked, so these handlers can run without the choice changing.
            cvMotionmanager.Children.Add(rbtnRelativPos1 = new RadioButton());
            rbtnRelativPos1.Click += rbtnRelativPos1_Click;
            cvMotionmanager.Children.Add(rbtnAbsolutPos1 = new RadioButton());
            rbtnAbsolutPos1.Click += rbtnAbsolutPos1_Click;
            cvMotionmanager.Children.Add(tbTargetPosition1 = new TextBox());
            cvMotionmanager.Children.Add(btnScaleDown1 = new Button());
            // The motion block's scale buttons share btnScaleDown_Click and btnScaleUp_Click with
            // btnScaleDown and btnScaleUp on the analog bar, so either pair runs the same code,
            // and only sender tells them apart.
            btnScaleDown1.Click += btnScaleDown_Click;
            cvMotionmanager.Children.Add(btnScaleUp1 = new Button());
            btnScaleUp1.Click += btnScaleUp_Click;
            cvMotionmanager.Children.Add(lbOEL = new Label());
            cvMotionmanager.Children.Add(lbUEL = new Label());
            cvMotionmanager.Children.Add(btnMotionStop1 = new Button());
            btnMotionStop1.Click += btnMotionStop1_Click;
            cvMotionmanager.Children.Add(lbDriveState = new Label());

            // The X2 block repeats the X1 child order, with lbMeasX2 inside cvValX2 and without
            // the extra label and btnError.
            spMFPMessen.Children.Add(cvDigitalControl_X2 = new Canvas());
            cvDigitalControl_X2.Children.Add(cvValX2 = new Canvas());
            cvValX2.Children.Add(lbMeasX2 = new Label());
            cvDigitalControl_X2.Children.Add(cvMaxX2 = new Canvas());
            cvMaxX2.Children.Add(lbUnitMaxX2 = new Label());
            cvMaxX2.Children.Add(lbMaxX2 = new Label());
            cvMaxX2.Children.Add(lbBorderMaxX2 = new Label());
            cvDigitalControl_X2.Children.Add(cvMinX2 = new Canvas());
            cvMinX2.Children.Add(lbUnitMinX2 = new Label());
            cvMinX2.Children.Add(lbMinX2 = new Label());
            cvMinX2.Children.Add(lbBorderMinX2 = new Label());
            cvDigitalControl_X2.Children.Add(lbNameDeviceX2 = new Label());
            cvDigitalControl_X2.Children.Add(btnSetZeroX2 = new Button());
            btnSetZeroX2.Click += btnSetZeroX2_Click;
            cvDigitalControl_X2.Children.Add(btnSetRefX2 = new Button());
            btnSetRefX2.Click += btnSetRefX2_Click;
            cvDigitalControl_X2.Children.Add(btnClrX2 = new Button());
            btnClrX2.Click += btnClrX2_Click;
            cvDigitalControl_X2.Children.Add(btnResX2Minus = new Button());
            btnResX2Minus.Click += btnResMinusX2_Click;
            cvDigitalControl_X2.Children.Add(btnResX2Plus = new Button());
            btnResX2Plus.Click += btnResPlusX2_Click;
            cvDigitalControl_X2.Children.Add(btnChX2Dis = new Button());
            btnChX2Dis.Click += btnChX2Dis_Click;
            cvDigitalControl_X2.Children.Add(btnPreShortX2 = new Button());
            btnPreShortX2.Click += btnPreShortX2_Click;

            // Y1 block, built in the same child order as X2.
            spMFPMessen.Children.Add(cvDigitalControl_Y1 = new Canvas());
            cvDigitalControl_Y1.Children.Add(cvValY1 = new Canvas());
            cvValY1.Children.Add(lbMeasY1 = new Label());
            cvDigitalControl_Y1.Children.Add(cvMaxY1 = new Canvas());
            cvMaxY1.Children.Add(lbUnitMaxY1 = new Label());
            cvMaxY1.Children.Add(lbMaxY1 = new Label());
            cvMaxY1.Children.Add(lbBorderMaxY1 = new Label());
            cvDigitalControl_Y1.Children.Add(cvMinY1 = new Canvas());
            cvMinY1.Children.Add(lbUnitMinY1 = new Label());
            cvMinY1.Children.Add(lbMinY1 = new Label());
            cvMinY1.Children.Add(lbBorderMinY1 = new Label());
            cvDigitalControl_Y1.Children.Add(lbNameDeviceY1 = new Label());
            cvDigitalControl_Y1.Children.Add(btnSetZeroY1 = new Button());
            btnSetZeroY1.Click += btnSetZeroY1_Click;
            cvDigitalControl_Y1.Children.Add(btnSetRefY1 = new Button());
            btnSetRefY1.Click += btnSetRefY1_Click;
            cvDigitalControl_Y1.Children.Add(btnClrY1 = new Button());
            btnClrY1.Click += btnClrY1_Click;
            // The measure-tab resolution buttons for Y1. btnResMinusY1 and btnResPlusY1, created
            // on the Y1 settings page, are wired to these same two handlers.
            cvDigitalControl_Y1.Children.Add(btnResY1Minus1 = new Button());
            btnResY1Minus1.Click += btnResMinusY1_Click;
            cvDigitalControl_Y1.Children.Add(btnResY1Plus1 = new Button());
            btnResY1Plus1.Click += btnResPlusY1_Click;
            cvDigitalControl_Y1.Children.Add(btnChY1Dis = new Button());
            btnChY1Dis.Click += btnChY1Dis_Click;
            cvDigitalControl_Y1.Children.Add(btnPreShortY1 = new Button());
            btnPreShortY1.Click += btnPreShortY1_Click;

            // Y2 block, built in the same child order as X2.
            spMFPMessen.Children.Add(cvDigitalControl_Y2 = new Canvas());
            cvDigitalControl_Y2.Children.Add(cvValY2 = new Canvas());
            cvValY2.Children.Add(lbMeasY2 = new Label());
            cvDigitalControl_Y2.Children.Add(cvMaxY2 = new Canvas());
            cvMaxY2.Children.Add(lbUnitMaxY2 = new Label());
            cvMaxY2.Children.Add(lbMaxY2 = new Label());
            cvMaxY2.Children.Add(lbBorderMaxY2 = new Label());
            cvDigitalControl_Y2.Children.Add(cvMinY2 = new Canvas());
            cvMinY2.Children.Add(lbUnitMinY2 = new Label());
            cvMinY2.Children.Add(lbMinY2 = new Label());
            cvMinY2.Children.Add(lbBorderMinY2 = new Label());
            cvDigitalControl_Y2.Children.Add(lbNameDeviceY2 = new Label());
            cvDigitalControl_Y2.Children.Add(btnSetZeroY2 = new Button());
            btnSetZeroY2.Click += btnSetZeroY2_Click;
            cvDigitalControl_Y2.Children.Add(btnSetRefY2 = new Button());
            btnSetRefY2.Click += btnSetRefY2_Click;
            cvDigitalControl_Y2.Children.Add(btnClrY2 = new Button());
            btnClrY2.Click += btnClrY2_Click;
            // btnResMinusY2_Click and btnResPlusY2_Click each have three callers: these buttons,
            // btnResMinusY2 and btnResPlusY2 on the Y2 page, and btnResMinusY3 and btnResPlusY3 on
            // the Dallavel page.
            cvDigitalControl_Y2.Children.Add(btnResY2Minus = new Button());
            btnResY2Minus.Click += btnResMinusY2_Click;
            cvDigitalControl_Y2.Children.Add(btnResY2Plus = new Button());
            btnResY2Plus.Click += btnResPlusY2_Click;
            cvDigitalControl_Y2.Children.Add(btnChY2Dis = new Button());
            btnChY2Dis.Click += btnChY2Dis_Click;
            cvDigitalControl_Y2.Children.Add(btnPreShortY2 = new Button());
            btnPreShortY2.Click += btnPreShortY2_Click;

            // Analog bar block; its labels, buttons and trend grid are all direct children of one
            // Canvas.
            spMFPMessen.Children.Add(cvAnalogBar_Dallavel = new Canvas());
            cvAnalogBar_Dallavel.Children.Add(lbMeasA = new Label());
            cvAnalogBar_Dallavel.Children.Add(lbUnitMax2 = new Label());
            cvAnalogBar_Dallavel.Children.Add(lbMax1 = new Label());
            cvAnalogBar_Dallavel.Children.Add(lbUnitMin1 = new Label());
            cvAnalogBar_Dallavel.Children.Add(lbMin1 = new Label());
            cvAnalogBar_Dallavel.Children.Add(lbNameDevice1 = new Label());
            // btnScaleDown and btnScaleUp are the second pair of callers of the scale handlers,
            // besides btnScaleDown1 and btnScaleUp1 in the motion block.
            cvAnalogBar_Dallavel.Children.Add(btnScaleDown = new Button());
            btnScaleDown.Click += btnScaleDown_Click;
            cvAnalogBar_Dallavel.Children.Add(btnScaleUp = new Button());
            btnScaleUp.Click += btnScaleUp_Click;
            cvAnalogBar_Dallavel.Children.Add(btnSetZeroA = new Button());
            btnSetZeroA.Click += btnSetZeroA_Click;
            cvAnalogBar_Dallavel.Children.Add(lbRenderAnalog = new Label());
            cvAnalogBar_Dallavel.Children.Add(btnChADis = new Button());
            btnChADis.Click += btnChADis_Click;
            cvAnalogBar_Dallavel.Children.Add(btnClrA = new Button());
            btnClrA.Click += btnClrA_Click;
            cvAnalogBar_Dallavel.Children.Add(GridTrendAnzeigeChA = new Grid());
            GridTrendAnzeigeChA.Children.Add(rectT1StatChA = new Rectangle());
            GridTrendAnzeigeChA.Children.Add(rectrightChA = new Rectangle());
            GridTrendAnzeigeChA.Children.Add(rectleftChA = new Rectangle());

            // Added last, so the status row is at the bottom of the measure tab.
            spMFPMessen.Children.Add(gridMFPStatus = new Grid());
            gridMFPStatus.Children.Add(lbNameDevice = new Label());
            gridMFPStatus.Children.Add(lbCOMPort = new Label());
            gridMFPStatus.Children.Add(lbConState = new Label());
            gridMFPStatus.Children.Add(lbConStateColor = new Label());
            lbConStateColor.MouseDoubleClick += lbConStateColor_MouseDoubleClick;
        }

        /// <summary>
        /// Builds tab 1 and the general page of tabControl1. Children that share a Grid cell are
        /// drawn in add order, so where section panels in grid1 overlap, the one added later is on
        /// top, up to dpExcelTransfer.
        /// </summary>
        private void BuildSettingsTab()
        {
            // Second item of tabMainMenu, so index 1.
            tabMainMenu.Items.Add(TabPU36Settings = new TabItem());
            TabPU36Settings.Header = tbTabSettings = new TextBlock();
            TabPU36Settings.GotFocus += TabMFPSettings_GotFocus;
            // tabControl1 is created only here, which is why this method must run before the
            // channel builders that add pages to it.
            TabPU36Settings.Content = tabControl1 = new TabControl();

            // General page, index 0 of tabControl1; the channel pages follow at indices 1 to 5.
            tabControl1.Items.Add(TabPU36SettingsGeneral = new TabItem());
            TabPU36SettingsGeneral.Content = grid1 = new Grid();
            grid1.Children.Add(rbtnMotorparameterMFP = new RadioButton());
            rbtnMotorparameterMFP.Click += rbtnMotorparameterMFP_Click;
            grid1.Children.Add(rbtnDigMessmittelMFP = new RadioButton());
            rbtnDigMessmittelMFP.Click += rbtnDigMessmittelMFP_Click;
            grid1.Children.Add(rbtnExcelMFP = new RadioButton());
            rbtnExcelMFP.Click += rbtnExcelMFP_Click;
            grid1.Children.Add(rbtnTemperatur = new RadioButton());
            // The handler for rbtnTemperatur is named rbtnTemperature, without the _Click suffix
            // the other section buttons use; that exact name is the one to search for.
            rbtnTemperatur.Click += rbtnTemperature;
            grid1.Children.Add(rbtnService = new RadioButton());
            rbtnService.Click += rbtnService_Click;
            grid1.Children.Add(rbtnFactory = new RadioButton());
            rbtnFactory.Click += rbtnFactory_Click;

            // Motor parameter panel, first of the eight section panels in grid1.
            grid1.Children.Add(dpMotorparameter = new Grid());
            dpMotorparameter.Children.Add(lbVelocity = new Label());
            dpMotorparameter.Children.Add(tbVelocity = new TextBox());
            dpMotorparameter.Children.Add(lbAcceleration = new Label());
            dpMotorparameter.Children.Add(tbAcceleration = new TextBox());
            // rbtnHighAccu and rbtnHighVel exclude each other only, since their parent is
            // dpMotorparameter; the section buttons in grid1 are a separate group.
            dpMotorparameter.Children.Add(rbtnHighAccu = new RadioButton());
            rbtnHighAccu.Click += rbtnHighAccu_Click;
            dpMotorparameter.Children.Add(rbtnHighVel = new RadioButton());
            rbtnHighVel.Click += rbtnHighVel_Click;
            dpMotorparameter.Children.Add(btnSetVel = new Button());
            btnSetVel.Click += btnSetVel_Click;
            dpMotorparameter.Children.Add(btnSetAcc = new Button());
            btnSetAcc.Click += btnSetAcc_Click;
            dpMotorparameter.Children.Add(tbBetriebsmodiMotor = new TextBlock());
            dpMotorparameter.Children.Add(lbTolerancePos = new Label());
            dpMotorparameter.Children.Add(tbAccuracy = new TextBox());
            dpMotorparameter.Children.Add(btnSetAccuracy = new Button());
            btnSetAccuracy.Click += btnSetAccuracy_Click;
            dpMotorparameter.Children.Add(lbDelay = new Label());
            // ValueChanged fires on every change of Value, step by step while dragging and also
            // when Value is set from code, whereas btnSetSliderSpeed_Click runs only when that
            // button is pressed.
            dpMotorparameter.Children.Add(sliderSpeed = new Slider());
            sliderSpeed.ValueChanged += sliderSpeed_ValueChanged;
            dpMotorparameter.Children.Add(lbSliderSpeed_Acurate = new Label());
            dpMotorparameter.Children.Add(lbSliderSpeed_Fast = new Label());
            dpMotorparameter.Children.Add(lbSliderSpeed = new Label());
            dpMotorparameter.Children.Add(btnSetSliderSpeed = new Button());
            btnSetSliderSpeed.Click += btnSetSliderSpeed_Click;

            // Digital device panel, second section panel in grid1.
            grid1.Children.Add(dpDigMessmittel = new Grid());
            dpDigMessmittel.Children.Add(cmbDigitalDevice = new ComboBox());
            // The only item of cmbDigitalDevice is held in a local, so after this method it can be
            // reached only through cmbDigitalDevice.Items. ComboBoxItem_Selected also serves
            // extTriggerItem and cbiMan, so that handler gets items from three combos and needs
            // sender to tell them apart.
            var digitalDeviceItem = new ComboBoxItem();
            digitalDeviceItem.Selected += ComboBoxItem_Selected;
            cmbDigitalDevice.Items.Add(digitalDeviceItem);
            dpDigMessmittel.Children.Add(lbTypDigit = new Label());
            dpDigMessmittel.Children.Add(btnDigVal = new Button());
            btnDigVal.Click += btnDigVal_Click;
            dpDigMessmittel.Children.Add(tbDigitMess = new TextBlock());

            // External trigger panel; rbtnHighAccu1 and rbtnHighVel1 are created here with no
            // handlers.
            grid1.Children.Add(dpExtTrigger = new Grid());
            dpExtTrigger.Children.Add(rbtnHighAccu1 = new RadioButton());
            dpExtTrigger.Children.Add(rbtnHighVel1 = new RadioButton());
            dpExtTrigger.Children.Add(cbExtTrigger = new ComboBox());
            // Same pattern as the digital device combo: one item, kept in a local and handled by
            // ComboBoxItem_Selected.
            var extTriggerItem = new ComboBoxItem();
            extTriggerItem.Selected += ComboBoxItem_Selected;
            cbExtTrigger.Items.Add(extTriggerItem);
            dpExtTrigger.Children.Add(lbTyp = new Label());

            // Service login panel.
            grid1.Children.Add(dpService = new Grid());
            dpService.Children.Add(lbPasswort = new Label());
            dpService.Children.Add(tbPC = new TextBox());
            // A single-line TextBox does not consume Enter, so Enter reaches tbPC_KeyDown. Keys
            // the TextBox uses for editing, such as Backspace, never raise KeyDown here. Unless
            // tbPC_KeyDown marks the event handled, the key then bubbles on to Window_KeyDown.
            tbPC.KeyDown += tbPC_KeyDown;
            dpService.Children.Add(btnConPC = new Button());
            btnConPC.Click += btnConPC_Click;
            dpService.Children.Add(tbServiceMode = new TextBlock());

            // Service menu panel, a sibling of dpService in grid1.
            grid1.Children.Add(dpServiceMenu = new Grid());
            dpServiceMenu.Children.Add(tbJoyMin = new TextBox());
            dpServiceMenu.Children.Add(lbJoyMin = new Label());
            dpServiceMenu.Children.Add(btnSetJoystick = new Button());
            btnSetJoystick.Click += btnSetJoystick_Click;
            dpServiceMenu.Children.Add(tbServiceMode1 = new TextBlock());
            dpServiceMenu.Children.Add(tbJoyMax = new TextBox());
            dpServiceMenu.Children.Add(lbJoyMax = new Label());
            dpServiceMenu.Children.Add(btnMotorparameter = new Button());
            btnMotorparameter.Click += btnMotorparameter_Click;
            dpServiceMenu.Children.Add(sliderJoystick = new Slider());
            dpServiceMenu.Children.Add(tbJoyNeu = new TextBox());
            dpServiceMenu.Children.Add(lbJoyNeu = new Label());
            dpServiceMenu.Children.Add(tbJoyHys = new TextBox());
            dpServiceMenu.Children.Add(lbJoyHys = new Label());
            dpServiceMenu.Children.Add(lbCurrJoy = new Label());
            dpServiceMenu.Children.Add(lbJoyAkt = new Label());
            dpServiceMenu.Children.Add(btnLissayou = new Button());
            btnLissayou.Click += btnLissayou_Click;
            dpServiceMenu.Children.Add(tbReceive = new TextBox());
            dpServiceMenu.Children.Add(tbTransmit = new TextBox());
            // tbTransmit_KeyDown sees the same keys as tbPC_KeyDown does for its box, and
            // unhandled keys continue to Window_KeyDown.
            tbTransmit.KeyDown += tbTransmit_KeyDown;
            dpServiceMenu.Children.Add(tbSend = new TextBox());
            dpServiceMenu.Children.Add(btnTransmit = new Button());
            btnTransmit.Click += btnTransmit_Click;
            dpServiceMenu.Children.Add(btnClearReceive = new Button());
            btnClearReceive.Click += btnClearReceive_Click;
            dpServiceMenu.Children.Add(btnDebug = new Button());
            btnDebug.Click += btnDebug_Click;
            dpServiceMenu.Children.Add(btnSetIPCLE2 = new Button());
            btnSetIPCLE2.Click += btnSetIPCLE2_Click;
            dpServiceMenu.Children.Add(lbX2ErrorDelete = new Label());
            // ToggleButton flips IsChecked before raising Click, so tglbtnRegelungX1_Click reads
            // the new state. IsThreeState keeps its default of false here, so that state is true
            // or false.
            dpServiceMenu.Children.Add(tglbtnRegelungX1 = new ToggleButton());
            tglbtnRegelungX1.Click += tglbtnRegelungX1_Click;
            dpServiceMenu.Children.Add(lbRegelungX1 = new Label());
            dpServiceMenu.Children.Add(tglbtnRegelungX2 = new ToggleButton());
            tglbtnRegelungX2.Click += tglbtnRegelungX2_Click;
            dpServiceMenu.Children.Add(lbRegelungX2 = new Label());
            // The two interpolation-rate combos are wired to nothing here; their set buttons
            // btnSetIPRateX1 and btnSetIPRateX2 each have their own Click handler.
            dpServiceMenu.Children.Add(cbInterpolationsrateX1 = new ComboBox());
            dpServiceMenu.Children.Add(lbInterpolationX1 = new Label());
            dpServiceMenu.Children.Add(cbInterpolationsrateX2 = new ComboBox());
            dpServiceMenu.Children.Add(lbInterpolationX2 = new Label());
            // btnSetIPCLE1 here, btnSetIPCLE2 above and btnSetIPCLE on the X2 page are three
            // buttons, each with its own handler.
            dpServiceMenu.Children.Add(btnSetIPCLE1 = new Button());
            btnSetIPCLE1.Click += btnSetIPCLE1_Click;
            dpServiceMenu.Children.Add(lbX1ErrorDelete = new Label());
            dpServiceMenu.Children.Add(btnSetIPRateX1 = new Button());
            btnSetIPRateX1.Click += btnSetIPRateX1_Click;
            dpServiceMenu.Children.Add(btnSetIPRateX2 = new Button());
            btnSetIPRateX2.Click += btnSetIPRateX2_Click;
            dpServiceMenu.Children.Add(btnDTM = new Button());
            btnDTM.Click += btnDTM_Click;
            dpServiceMenu.Children.Add(btnError1 = new Button());
            btnError1.Click += btnError1_Click;
            dpServiceMenu.Children.Add(lbFehlercodes = new Label());

            // Factory panel, with the same password-box-and-button pattern as dpService.
            grid1.Children.Add(dpFactory = new Grid());
            dpFactory.Children.Add(lbPassFactory = new Label());
            dpFactory.Children.Add(tbPCFactory = new TextBox());
            dpFactory.Children.Add(btnConFactory = new Button());
            btnConFactory.Click += btnConFactory_Click;
            dpFactory.Children.Add(tbFactory = new TextBlock());
            dpFactory.Children.Add(tbStartmenu = new TextBlock());
            dpFactory.Children.Add(btnShowStartMenu = new Button());
            btnShowStartMenu.Click += btnShowStartMenu_Click;

            // Temperature section, a StackPanel added to grid1 like the other sections.
            grid1.Children.Add(dpTemperature = new StackPanel());
            dpTemperature.Children.Add(tbHinweisTemperature = new TextBlock());
            dpTemperature.Children.Add(gridT1en = new Grid());
            gridT1en.Children.Add(lbLowerT1 = new Label());
            gridT1en.Children.Add(tbT1LB = new TextBox());
            gridT1en.Children.Add(lbUpperT1 = new Label());
            gridT1en.Children.Add(tbT1UB = new TextBox());
            gridT1en.Children.Add(tbNameT1 = new TextBox());
            // Each name box has its own handler. TextChanged fires on every edit, one keystroke at
            // a time, and also when Text is assigned from code.
            tbNameT1.TextChanged += tbNameT1_TextChanged;
            dpTemperature.Children.Add(gridT2en = new Grid());
            gridT2en.Children.Add(lbLowerT2 = new Label());
            gridT2en.Children.Add(tbT2LB = new TextBox());
            gridT2en.Children.Add(lbUpperT2 = new Label());
            gridT2en.Children.Add(tbT2UB = new TextBox());
            gridT2en.Children.Add(tbNameT2 = new TextBox());
            tbNameT2.TextChanged += tbNameT2_TextChanged;
            dpTemperature.Children.Add(gridT3en = new Grid());
            gridT3en.Children.Add(lbLowerT3 = new Label());
            gridT3en.Children.Add(tbT3LB = new TextBox());
            gridT3en.Children.Add(lbUpperT3 = new Label());
            gridT3en.Children.Add(tbT3UB = new TextBox());
            gridT3en.Children.Add(tbNameT3 = new TextBox());
            tbNameT3.TextChanged += tbNameT3_TextChanged;
            dpTemperature.Children.Add(btnOpenTemp = new Button());
            btnOpenTemp.Click += btnOpenTemp_Click;

            // Excel transfer panel, added last to grid1 and so drawn over the earlier section
            // panels where they overlap.
            grid1.Children.Add(dpExcelTransfer = new Grid());
            dpExcelTransfer.Children.Add(rbtnExcelMod = new RadioButton());
            rbtnExcelMod.Click += rbtnExcelMod_Click;
            dpExcelTransfer.Children.Add(rbtnExcelMan = new RadioButton());
            rbtnExcelMan.Click += rbtnExcelMan_Click;
            dpExcelTransfer.Children.Add(cbExcelTrigger = new ComboBox());
            // SelectionChanged is wired before the items are added. Adding items to a ComboBox
            // does not select one, so nothing fires until the user or code makes a selection.
            cbExcelTrigger.SelectionChanged += cbExcelTrigger_SelectionChanged;
            // The items are added in the order cbiMan, cbiKeyboard, cbiTimer, cbiExtTrigger, so
            // their SelectedIndex values are 0 to 3. Only cbiMan also raises
            // ComboBoxItem_Selected: picking it runs both that handler and
            // cbExcelTrigger_SelectionChanged, while the other three run only the latter.
            cbExcelTrigger.Items.Add(cbiMan = new ComboBoxItem());
            cbiMan.Selected += ComboBoxItem_Selected;
            cbExcelTrigger.Items.Add(cbiKeyboard = new ComboBoxItem());
            cbExcelTrigger.Items.Add(cbiTimer = new ComboBoxItem());
            cbExcelTrigger.Items.Add(cbiExtTrigger = new ComboBoxItem());
            dpExcelTransfer.Children.Add(lbTyp1 = new Label());
            dpExcelTransfer.Children.Add(tbTrigger = new TextBlock());
            dpExcelTransfer.Children.Add(lbSpalte = new Label());
            dpExcelTransfer.Children.Add(tbExcAdrCol = new TextBox());
            dpExcelTransfer.Children.Add(tbZeilenadresse = new TextBlock());
            dpExcelTransfer.Children.Add(lbZeile = new Label());
            dpExcelTransfer.Children.Add(tbExcAdrRow = new TextBox());
            dpExcelTransfer.Children.Add(tbTimeSpan = new TextBox());
            dpExcelTransfer.Children.Add(lbTimeStep = new Label());
            dpExcelTransfer.Children.Add(tbHinweisExcel = new TextBlock());
            dpExcelTransfer.Children.Add(btnSetExcelRow = new Button());
            btnSetExcelRow.Click += btnSetExcelRow_Click;
        }

        /// <summary>
        /// Builds the X1 page, index 1 of tabControl1, with four section buttons. dpAdjustmentX1
        /// makes it the only channel page with four section panels, next to its two probe-value
        /// panels.
        /// </summary>
        private void BuildSettingsX1Tab()
        {
            tabControl1.Items.Add(TabMFPSettingsX1 = new TabItem());
            // The page's root grid is a local; only the controls inside it are kept in fields.
            var gridX1 = new Grid();
            TabMFPSettingsX1.Content = gridX1;
            gridX1.Children.Add(lbX1Enabled = new Label());
            gridX1.Children.Add(tglbtnX1En = new ToggleButton());
            // The four section buttons share gridX1 and form one exclusive group, separate from
            // the section buttons on the general and other channel pages.
            gridX1.Children.Add(rbtnResolutionMFP = new RadioButton());
            rbtnResolutionMFP.Click += rbtnResolutionMFP_Click;
            gridX1.Children.Add(rbtnGridMFP = new RadioButton());
            rbtnGridMFP.Click += rbtnGridMFP_Click;
            gridX1.Children.Add(rbtnAdjustmentMFP = new RadioButton());
            rbtnAdjustmentMFP.Click += rbtnAdjustmentMFP_Click;
            gridX1.Children.Add(rbtnDefinitionMFP = new RadioButton());
            rbtnDefinitionMFP.Click += rbtnDefinitionMFP_Click;

            // Two probe-value panels, each a box plus a set button with its own Click handler.
            gridX1.Children.Add(dpProbeValue1X1 = new DockPanel());
            dpProbeValue1X1.Children.Add(tbPV1X1 = new TextBox());
            dpProbeValue1X1.Children.Add(btnSetTKVal1X1 = new Button());
            btnSetTKVal1X1.Click += btnSetTKVal1X1_Click;
            gridX1.Children.Add(dpProbeValue2X1 = new DockPanel());
            dpProbeValue2X1.Children.Add(tbPV2X1 = new TextBox());
            dpProbeValue2X1.Children.Add(btnSetTKVal2X1 = new Button());
            btnSetTKVal2X1.Click += btnSetTKVal2X1_Click;

            // Resolution panel. Only btnResPlusX1 and btnResMinusX1 get handlers; the six unit
            // buttons are one exclusive group.
            gridX1.Children.Add(dpResolutionX1 = new Grid());
            dpResolutionX1.Children.Add(rbtnMX1 = new RadioButton());
            dpResolutionX1.Children.Add(rbtnMMX1 = new RadioButton());
            dpResolutionX1.Children.Add(rbtnUMX1 = new RadioButton());
            dpResolutionX1.Children.Add(lbResX1 = new Label());
            // The same handlers also serve btnResX1Plus and btnResX1Minus on the measure tab.
            dpResolutionX1.Children.Add(btnResPlusX1 = new Button());
            btnResPlusX1.Click += btnResPlusX1_Click;
            dpResolutionX1.Children.Add(btnResMinusX1 = new Button());
            btnResMinusX1.Click += btnResMinusX1_Click;
            dpResolutionX1.Children.Add(rbtnINCHX1 = new RadioButton());
            dpResolutionX1.Children.Add(rbtnMILX1 = new RadioButton());
            dpResolutionX1.Children.Add(rbtnGaugeX1 = new RadioButton());

            gridX1.Children.Add(dpGridX1 = new DockPanel());
            dpGridX1.Children.Add(tbDefGridX1 = new TextBlock());
            dpGridX1.Children.Add(lbGridX1 = new Label());
            dpGridX1.Children.Add(tbPeriodeX1 = new TextBox());
            dpGridX1.Children.Add(tbRefPointX1 = new TextBlock());
            // Clicking the toggle flips IsChecked first, so tglbtnRefPntX1_Click sees the new
            // state.
            dpGridX1.Children.Add(tglbtnRefPntX1 = new ToggleButton());
            tglbtnRefPntX1.Click += tglbtnRefPntX1_Click;
            dpGridX1.Children.Add(lbRefPntX1 = new Label());
            dpGridX1.Children.Add(btnSetGridX1 = new Button());
            btnSetGridX1.Click += btnSetGridX1_Click;

            // Adjustment panel: tbAdjX1 reacts to keys and btnOpenAdjX1 to clicks, two separate
            // handlers.
            gridX1.Children.Add(dpAdjustmentX1 = new Grid());
            dpAdjustmentX1.Children.Add(lbPasswortAdj = new Label());
            dpAdjustmentX1.Children.Add(tbAdjX1 = new TextBox());
            tbAdjX1.KeyDown += tbAdjX1_KeyDown;
            dpAdjustmentX1.Children.Add(btnOpenAdjX1 = new Button());
            btnOpenAdjX1.Click += btnOpenAdjX1_Click;
            dpAdjustmentX1.Children.Add(tbAdjustmentX1 = new TextBlock());

            gridX1.Children.Add(dpDefinitionX1 = new Grid());
            dpDefinitionX1.Children.Add(tbBerechnungX1 = new TextBlock());
            dpDefinitionX1.Children.Add(cbCalcX1 = new ComboBox());
            // cbCalcX1 is the only combo on this panel with a handler; cbChannelC2X1 raises
            // nothing wired here.
            cbCalcX1.SelectionChanged += cbCalcX1_SelectionChanged;
            dpDefinitionX1.Children.Add(cbChannelC2X1 = new ComboBox());
            dpDefinitionX1.Children.Add(lbCoeffX1 = new Label());
            dpDefinitionX1.Children.Add(tbBordersX1 = new TextBlock());
            dpDefinitionX1.Children.Add(lbPresetX1 = new Label());
            dpDefinitionX1.Children.Add(tbCoeffX1 = new TextBox());
            // TextChanged fires on each keystroke, so a parse in tbCoeffX1_TextChanged sees
            // partial entries. Typing 1.5 passes "1" and then "1." before "1.5", and a leading
            // minus arrives alone as "-", so the handler has to cope with parses that fail.
            tbCoeffX1.TextChanged += tbCoeffX1_TextChanged;
            dpDefinitionX1.Children.Add(tbPresetX1 = new TextBox());
            tbPresetX1.TextChanged += tbPresetX1_TextChanged;
            dpDefinitionX1.Children.Add(lbLowerBorderX1 = new Label());
            dpDefinitionX1.Children.Add(tbLTX1 = new TextBox());
            dpDefinitionX1.Children.Add(lbUpperBorderX1 = new Label());
            dpDefinitionX1.Children.Add(tbUTX1 = new TextBox());
        }

        /// <summary>
        /// Builds the X2 page, index 2: the X1 layout without the adjustment section, with an extra
        /// label and button placed directly in gridX2.
        /// </summary>
        private void BuildSettingsX2Tab()
        {
            tabControl1.Items.Add(TabMFPSettingsX2 = new TabItem());
            var gridX2 = new Grid();
            TabMFPSettingsX2.Content = gridX2;
            gridX2.Children.Add(lbX2Enabled = new Label());
            gridX2.Children.Add(tglbtnX2En = new ToggleButton());
            // Clicking flips IsChecked before tglbtnX2En_Click runs, so the handler reads the new
            // state.
            tglbtnX2En.Click += tglbtnX2En_Click;
            gridX2.Children.Add(rbtnResolutionX2 = new RadioButton());
            rbtnResolutionX2.Click += rbtnResolutionX2_Click;
            gridX2.Children.Add(rbtnGridX2 = new RadioButton());
            rbtnGridX2.Click += rbtnGridX2_Click;
            gridX2.Children.Add(rbtnDefinitionX2 = new RadioButton());
            rbtnDefinitionX2.Click += rbtnDefinitionX2_Click;

            gridX2.Children.Add(dpProbeValue1X2 = new DockPanel());
            dpProbeValue1X2.Children.Add(tbPV1X2 = new TextBox());
            dpProbeValue1X2.Children.Add(btnSetTKVal1X2 = new Button());
            btnSetTKVal1X2.Click += btnSetTKVal1X2_Click;
            gridX2.Children.Add(dpProbeValue2X2 = new DockPanel());
            dpProbeValue2X2.Children.Add(tbPV2X2 = new TextBox());
            dpProbeValue2X2.Children.Add(btnSetTKVal2X2 = new Button());
            btnSetTKVal2X2.Click += btnSetTKVal2X2_Click;

            gridX2.Children.Add(dpResolutionX2 = new Grid());
            dpResolutionX2.Children.Add(rbtnMX2 = new RadioButton());
            dpResolutionX2.Children.Add(rbtnMMX2 = new RadioButton());
            dpResolutionX2.Children.Add(rbtnUMX2 = new RadioButton());
            dpResolutionX2.Children.Add(lbResX2 = new Label());
            dpResolutionX2.Children.Add(btnResPlusX2 = new Button());
            btnResPlusX2.Click += btnResPlusX2_Click;
            dpResolutionX2.Children.Add(btnResMinusX2 = new Button());
            btnResMinusX2.Click += btnResMinusX2_Click;
            dpResolutionX2.Children.Add(rbtnINCHX2 = new RadioButton());
            dpResolutionX2.Children.Add(rbtnMILX2 = new RadioButton());
            dpResolutionX2.Children.Add(rbtnGaugeX2 = new RadioButton());

            gridX2.Children.Add(dpGridX2 = new DockPanel());
            dpGridX2.Children.Add(tbDefGridX2 = new TextBlock());
            dpGridX2.Children.Add(lbGridX2 = new Label());
            dpGridX2.Children.Add(tbPeriodeX2 = new TextBox());
            dpGridX2.Children.Add(tbRefPointX2 = new TextBlock());
            dpGridX2.Children.Add(tglbtnRefPntX2 = new ToggleButton());
            tglbtnRefPntX2.Click += tglbtnRefPntX2_Click;
            dpGridX2.Children.Add(lbRefPntX2 = new Label());
            dpGridX2.Children.Add(btnSetGridX2 = new Button());
            btnSetGridX2.Click += btnSetGridX2_Click;

            // lbResetErrX2 and btnSetIPCLE sit directly in gridX2, outside the three section
            // panels.
            gridX2.Children.Add(lbResetErrX2 = new Label());
            gridX2.Children.Add(btnSetIPCLE = new Button());
            btnSetIPCLE.Click += btnSetIPCLE_Click;

            // Definition panel for X2, built like the X1 one, including the per-keystroke
            // TextChanged on the coefficient and preset boxes.
            gridX2.Children.Add(dpDefinitionX2 = new Grid());
            dpDefinitionX2.Children.Add(tbBerechnungX2 = new TextBlock());
            dpDefinitionX2.Children.Add(cbCalcX2 = new ComboBox());
            cbCalcX2.SelectionChanged += cbCalcX2_SelectionChanged;
            dpDefinitionX2.Children.Add(cbChannelC2X2 = new ComboBox());
            dpDefinitionX2.Children.Add(lbCoeffX2 = new Label());
            dpDefinitionX2.Children.Add(tbBordersX2 = new TextBlock());
            dpDefinitionX2.Children.Add(lbPresetX2 = new Label());
            dpDefinitionX2.Children.Add(tbCoeffX2 = new TextBox());
            tbCoeffX2.TextChanged += tbCoeffX2_TextChanged;
            dpDefinitionX2.Children.Add(tbPresetX2 = new TextBox());
            tbPresetX2.TextChanged += tbPresetX2_TextChanged;
            dpDefinitionX2.Children.Add(lbLowerBorderX2 = new Label());
            dpDefinitionX2.Children.Add(tbLTX2 = new TextBox());
            dpDefinitionX2.Children.Add(lbUpperBorderX2 = new Label());
            dpDefinitionX2.Children.Add(tbUTX2 = new TextBox());
        }

        /// <summary>
        /// Builds the Y1 page, index 3, without probe-value panels.
        /// </summary>
        private void BuildSettingsY1Tab()
        {
            tabControl1.Items.Add(TabMFPSettingsY1 = new TabItem());
            var gridY1 = new Grid();
            TabMFPSettingsY1.Content = gridY1;
            gridY1.Children.Add(lbY1Enabled = new Label());
            gridY1.Children.Add(tglbtnY1En = new ToggleButton());
            tglbtnY1En.Click += tglbtnY1En_Click;
            // The section buttons are added Definition, Resolution, Grid, unlike the X pages;
            // grouping is by parent, so the order does not change which buttons exclude each
            // other.
            gridY1.Children.Add(rbtnDefinitionY1 = new RadioButton());
            rbtnDefinitionY1.Click += rbtnDefinitionY1_Click;
            gridY1.Children.Add(rbtnResolutionY1 = new RadioButton());
            rbtnResolutionY1.Click += rbtnResolutionY1_Click;
            gridY1.Children.Add(rbtnGridY1 = new RadioButton());
            rbtnGridY1.Click += rbtnGridY1_Click;

            // Resolution panel for Y1. btnResPlusY1 and btnResMinusY1 share their handlers with
            // btnResY1Plus1 and btnResY1Minus1 on the measure tab.
            gridY1.Children.Add(dpResolutionY1 = new Grid());
            dpResolutionY1.Children.Add(rbtnMY1 = new RadioButton());
            dpResolutionY1.Children.Add(rbtnMMY1 = new RadioButton());
            dpResolutionY1.Children.Add(rbtnUMY1 = new RadioButton());
            dpResolutionY1.Children.Add(lbResY1 = new Label());
            dpResolutionY1.Children.Add(btnResPlusY1 = new Button());
            btnResPlusY1.Click += btnResPlusY1_Click;
            dpResolutionY1.Children.Add(btnResMinusY1 = new Button());
            btnResMinusY1.Click += btnResMinusY1_Click;
            dpResolutionY1.Children.Add(rbtnINCHY1 = new RadioButton());
            dpResolutionY1.Children.Add(rbtnMILY1 = new RadioButton());
            dpResolutionY1.Children.Add(rbtnGaugeY1 = new RadioButton());

            gridY1.Children.Add(dpGridY1 = new DockPanel());
            dpGridY1.Children.Add(tbDefGridY1 = new TextBlock());
            dpGridY1.Children.Add(lbGridY1 = new Label());
            dpGridY1.Children.Add(tbPeriodeY1 = new TextBox());
            dpGridY1.Children.Add(tbRefPointY1 = new TextBlock());
            dpGridY1.Children.Add(tglbtnRefPntY1 = new ToggleButton());
            tglbtnRefPntY1.Click += tglbtnRefPntY1_Click;
            dpGridY1.Children.Add(lbRefPntY1 = new Label());
            dpGridY1.Children.Add(btnSetGridY1 = new Button());
            btnSetGridY1.Click += btnSetGridY1_Click;

            // Definition panel for Y1, with the same three handled controls as X1 and X2.
            gridY1.Children.Add(dpDefinitionY1 = new Grid());
            dpDefinitionY1.Children.Add(tbBerechnungY1 = new TextBlock());
            dpDefinitionY1.Children.Add(cbCalcY1 = new ComboBox());
            cbCalcY1.SelectionChanged += cbCalcY1_SelectionChanged;
            dpDefinitionY1.Children.Add(cbChannelC2Y1 = new ComboBox());
            dpDefinitionY1.Children.Add(lbCoeffY1 = new Label());
            dpDefinitionY1.Children.Add(tbBordersY1 = new TextBlock());
            dpDefinitionY1.Children.Add(lbPresetY1 = new Label());
            dpDefinitionY1.Children.Add(tbCoeffY1 = new TextBox());
            tbCoeffY1.TextChanged += tbCoeffY1_TextChanged;
            dpDefinitionY1.Children.Add(tbPresetY1 = new TextBox());
            tbPresetY1.TextChanged += tbPresetY1_TextChanged;
            dpDefinitionY1.Children.Add(lbLowerBorderY1 = new Label());
            dpDefinitionY1.Children.Add(tbLTY1 = new TextBox());
            dpDefinitionY1.Children.Add(lbUpperBorderY1 = new Label());
            dpDefinitionY1.Children.Add(tbUTY1 = new TextBox());
        }

        /// <summary>
        /// Y2 settings page, index 4. The Dallavel page reuses the section, resolution and definition
        /// handlers wired here.
        /// </summary>
        private void BuildSettingsY2Tab()
        {
            tabControl1.Items.Add(TabMFPSettingsY2 = new TabItem());
            var gridY2 = new Grid();
            TabMFPSettingsY2.Content = gridY2;
            gridY2.Children.Add(lbY2Enabled = new Label());
            gridY2.Children.Add(tglbtnY2En = new ToggleButton());
            tglbtnY2En.Click += tglbtnY2En_Click;
            // Here the order is Resolution, Definition, Grid, which only changes child and
            // z-order, not grouping.
            gridY2.Children.Add(rbtnResolutionY2 = new RadioButton());
            rbtnResolutionY2.Click += rbtnResolutionY2_Click;
            gridY2.Children.Add(rbtnDefinitionY2 = new RadioButton());
            rbtnDefinitionY2.Click += rbtnDefinitionY2_Click;
            gridY2.Children.Add(rbtnGridY2 = new RadioButton());
            rbtnGridY2.Click += rbtnGridY2_Click;

            // Resolution panel for Y2, whose plus and minus handlers also run for the Dallavel
            // page and the Y2 measure block.
            gridY2.Children.Add(dpResolutionY2 = new Grid());
            dpResolutionY2.Children.Add(rbtnMY2 = new RadioButton());
            dpResolutionY2.Children.Add(rbtnMMY2 = new RadioButton());
            dpResolutionY2.Children.Add(rbtnUMY2 = new RadioButton());
            dpResolutionY2.Children.Add(lbResY2 = new Label());
            dpResolutionY2.Children.Add(btnResPlusY2 = new Button());
            btnResPlusY2.Click += btnResPlusY2_Click;
            dpResolutionY2.Children.Add(btnResMinusY2 = new Button());
            btnResMinusY2.Click += btnResMinusY2_Click;
            dpResolutionY2.Children.Add(rbtnINCHY2 = new RadioButton());
            dpResolutionY2.Children.Add(rbtnMILY2 = new RadioButton());
            dpResolutionY2.Children.Add(rbtnGaugeY2 = new RadioButton());

            gridY2.Children.Add(dpGridY2 = new DockPanel());
            dpGridY2.Children.Add(tbDefGridY2 = new TextBlock());
            dpGridY2.Children.Add(lbGridY2 = new Label());
            dpGridY2.Children.Add(tbPeriodeY2 = new TextBox());
            dpGridY2.Children.Add(tbRefPointY2 = new TextBlock());
            dpGridY2.Children.Add(tglbtnRefPntY2 = new ToggleButton());
            tglbtnRefPntY2.Click += tglbtnRefPntY2_Click;
            dpGridY2.Children.Add(lbRefPntY2 = new Label());
            dpGridY2.Children.Add(btnSetGridY2 = new Button());
            btnSetGridY2.Click += btnSetGridY2_Click;

            // Definition panel for Y2. Its three handlers also receive events from cbCalcY3,
            // tbCoeffY3 and tbPresetY3.
            gridY2.Children.Add(dpDefinitionY2 = new Grid());
            dpDefinitionY2.Children.Add(tbBerechnungY2 = new TextBlock());
            dpDefinitionY2.Children.Add(cbCalcY2 = new ComboBox());
            cbCalcY2.SelectionChanged += cbCalcY2_SelectionChanged;
            dpDefinitionY2.Children.Add(cbChannelC2Y2 = new ComboBox());
            dpDefinitionY2.Children.Add(lbCoeffY2 = new Label());
            dpDefinitionY2.Children.Add(tbBordersY2 = new TextBlock());
            dpDefinitionY2.Children.Add(lbPresetY2 = new Label());
            dpDefinitionY2.Children.Add(tbCoeffY2 = new TextBox());
            tbCoeffY2.TextChanged += tbCoeffY2_TextChanged;
            dpDefinitionY2.Children.Add(tbPresetY2 = new TextBox());
            tbPresetY2.TextChanged += tbPresetY2_TextChanged;
            dpDefinitionY2.Children.Add(lbLowerBorderY2 = new Label());
            dpDefinitionY2.Children.Add(tbLTY2 = new TextBox());
            dpDefinitionY2.Children.Add(lbUpperBorderY2 = new Label());
            dpDefinitionY2.Children.Add(tbUTY2 = new TextBox());
        }

        /// <summary>
        /// Dallavel settings page, index 5. lbtesaMesswert is added last, so it draws over the earlier
        /// children of gridDallavel where they overlap.
        /// </summary>
        private void BuildSettingsDallavelTab()
        {
            tabControl1.Items.Add(TabMFPDallavel = new TabItem());
            var gridDallavel = new Grid();
            TabMFPDallavel.Content = gridDallavel;
            gridDallavel.Children.Add(lbDallavelEnabled = new Label());
            gridDallavel.Children.Add(tglbtnDallavelEn = new ToggleButton());
            tglbtnDallavelEn.Click += tglbtnDallavelEn_Click;
            // rbtnResolutionDallavel, rbtnDefinitionDallavel and rbtnGridDallavel share
            // gridDallavel, so they form their own exclusive group apart from the Y2 section
            // buttons, even though they run the same handlers.
            gridDallavel.Children.Add(rbtnResolutionDallavel = new RadioButton());
            // The Dallavel page has no section handlers of its own. Its Resolution, Definition and
            // Grid clicks run the Y2 handlers, so any change to rbtnResolutionY2_Click,
            // rbtnDefinitionY2_Click or rbtnGridY2_Click changes this page too. Inside those
            // handlers the Dallavel button can be told apart only by sender.
            rbtnResolutionDallavel.Click += rbtnResolutionY2_Click;
            gridDallavel.Children.Add(rbtnDefinitionDallavel = new RadioButton());
            rbtnDefinitionDallavel.Click += rbtnDefinitionY2_Click;
            gridDallavel.Children.Add(rbtnGridDallavel = new RadioButton());
            rbtnGridDallavel.Click += rbtnGridY2_Click;

            // The six unit buttons in dpResolutionDallavel form a group separate from those in
            // dpResolutionY2, because their parents differ.
            gridDallavel.Children.Add(dpResolutionDallavel = new Grid());
            dpResolutionDallavel.Children.Add(rbtnMY3 = new RadioButton());
            dpResolutionDallavel.Children.Add(rbtnMMY3 = new RadioButton());
            dpResolutionDallavel.Children.Add(rbtnUMY3 = new RadioButton());
            dpResolutionDallavel.Children.Add(lbResY3 = new Label());
            dpResolutionDallavel.Children.Add(btnResPlusY3 = new Button());
            // Resolution plus and minus on the Dallavel page run the Y2 handlers as well, so both
            // pages step the same way unless the handler looks at sender.
            btnResPlusY3.Click += btnResPlusY2_Click;
            dpResolutionDallavel.Children.Add(btnResMinusY3 = new Button());
            btnResMinusY3.Click += btnResMinusY2_Click;
            dpResolutionDallavel.Children.Add(rbtnINCHY3 = new RadioButton());
            dpResolutionDallavel.Children.Add(rbtnMILY3 = new RadioButton());
            dpResolutionDallavel.Children.Add(rbtnGaugeY3 = new RadioButton());

            gridDallavel.Children.Add(dpDefinitionDallavel = new Grid());
            dpDefinitionDallavel.Children.Add(tbBerechnungY3 = new TextBlock());
            dpDefinitionDallavel.Children.Add(cbCalcY3 = new ComboBox());
            // Calculation, coefficient and preset edits on the Dallavel page run the Y2 handlers,
            // which receive cbCalcY3, tbCoeffY3 or tbPresetY3 as sender. Code in them that reads
            // the Y2 controls by field sees the Y2 values, not what was entered here.
            cbCalcY3.SelectionChanged += cbCalcY2_SelectionChanged;
            // cbChannelC2Y3 and the border boxes tbLTY3 and tbUTY3 have no handlers, like their Y2
            // counterparts.
            dpDefinitionDallavel.Children.Add(cbChannelC2Y3 = new ComboBox());
            dpDefinitionDallavel.Children.Add(lbCoeffY3 = new Label());
            dpDefinitionDallavel.Children.Add(tbBordersY3 = new TextBlock());
            dpDefinitionDallavel.Children.Add(lbPresetY3 = new Label());
            dpDefinitionDallavel.Children.Add(tbCoeffY3 = new TextBox());
            tbCoeffY3.TextChanged += tbCoeffY2_TextChanged;
            dpDefinitionDallavel.Children.Add(tbPresetY3 = new TextBox());
            tbPresetY3.TextChanged += tbPresetY2_TextChanged;
            dpDefinitionDallavel.Children.Add(lbLowerBorderY3 = new Label());
            dpDefinitionDallavel.Children.Add(tbLTY3 = new TextBox());
            dpDefinitionDallavel.Children.Add(lbUpperBorderY3 = new Label());
            dpDefinitionDallavel.Children.Add(tbUTY3 = new TextBox());

            gridDallavel.Children.Add(lbtesaMesswert = new Label());
        }

        /// <summary>
        /// Builds tab 2 of tabMainMenu.
        /// </summary>
        private void BuildConnectTab()
        {
            tabMainMenu.Items.Add(TabRALVIDORConnect = new TabItem());
            // As with the other tabs, GotFocus follows focus, not tab selection.
            TabRALVIDORConnect.GotFocus += TabRALVIDORConnect_GotFocus;
            var gridConnect = new Grid();
            TabRALVIDORConnect.Content = gridConnect;
            gridConnect.Children.Add(lbDeviceName = new Label());
            gridConnect.Children.Add(lbKennung = new Label());
            gridConnect.Children.Add(lbSerialnumber = new Label());
            gridConnect.Children.Add(lbSnr = new Label());
            gridConnect.Children.Add(lbFirmwareVersion = new Label());
            gridConnect.Children.Add(lbFiV = new Label());
            gridConnect.Children.Add(tbImpressum = new TextBlock());
            gridConnect.Children.Add(lbVersion1 = new Label());
            gridConnect.Children.Add(lbVersion = new Label());
            gridConnect.Children.Add(lbDeviceInformation = new Label());
            gridConnect.Children.Add(lbPrograminformation = new Label());
            gridConnect.Children.Add(tbRights = new TextBlock());
            // rbtnDeutsch and rbtnEnglisch share gridConnect and form one exclusive pair, each
            // with its own Click handler.
            gridConnect.Children.Add(rbtnDeutsch = new RadioButton());
            rbtnDeutsch.Click += rbtnDeutsch_Click;
            gridConnect.Children.Add(rbtnEnglisch = new RadioButton());
            rbtnEnglisch.Click += rbtnEnglisch_Click;
        }

        /// <summary>
        /// Builds tab 3, the last item of tabMainMenu.
        /// </summary>
        private void BuildCalibrationTab()
        {
            tabMainMenu.Items.Add(TabRALVIDORCali = new TabItem());
            TabRALVIDORCali.GotFocus += TabRALVIDORCali_GotFocus;
            var gridCali = new Grid();
            TabRALVIDORCali.Content = gridCali;
            // Seriennummer and Prüfgegenstand share gridCali's cell with tabCali. tabCali is added
            // after both, so it draws over them where they overlap.
            gridCali.Children.Add(Seriennummer = new Diagramm());
            gridCali.Children.Add(Prüfgegenstand = new Diagramm());

            // tabCali is kept only in a local, so its three pages are reached through the tIDiag,
            // tIWiederholbarkeit and tIErgebnis fields.
            var tabCali = new TabControl();
            gridCali.Children.Add(tabCali);

            // The grid stored in LayoutRoot holds plotter, and plotter's content is the lines
            // grid.
            tabCali.Items.Add(tIDiag = new TabItem());
            tIDiag.Content = LayoutRoot = new Grid();
            LayoutRoot.Children.Add(plotter = new InteractiveDataDisplay.WPF.Chart());
            plotter.Content = lines = new Grid();

            tabCali.Items.Add(tIWiederholbarkeit = new TabItem());
            // Wiederholbarkeit's content is barChart, so the bar graph is shown inside that chart.
            tIWiederholbarkeit.Content = Wiederholbarkeit = new InteractiveDataDisplay.WPF.Chart();
            Wiederholbarkeit.Content = barChart = new InteractiveDataDisplay.WPF.BarGraph();

            // Result page: two labels and the two Auswertung instances, all in one grid cell and
            // drawn in add order.
            tabCali.Items.Add(tIErgebnis = new TabItem());
            var gridResult = new Grid();
            tIErgebnis.Content = gridResult;
            gridResult.Children.Add(lbPrüfling = new Label());
            gridResult.Children.Add(lbSeriennummer = new Label());
            gridResult.Children.Add(Auswertung_Gesamtmessbereich = new Auswertung());
            gridResult.Children.Add(Auswertung_Wiederholbarkeit = new Auswertung());
        }
    }
}
