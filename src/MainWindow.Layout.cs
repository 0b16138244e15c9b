/*
 * Builds the main window's whole WPF element tree in code. Every element is a field created by its
 * initializer, and InitializeComponent passes them to one builder method per tab, which nests them
 * with AddChildren and then subscribes their handlers. The tree runs from grid through gridMain to
 * TabMainMenu, whose three pages hold the live channel blocks, a nested settings TabControl with a
 * general sub-tab and one sub-tab per channel, and a device and language page. No two builders
 * share a parent panel, so their order among themselves does not matter, but a second run of any
 * builder throws at its first AddChildren because those children already have a parent. Several
 * buttons on the measure and settings pages share one handler, so a handler cannot tell from its
 * code alone which button raised it.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Data;
using System.Windows.Shapes;
using Microsoft.Win32;
using System.ComponentModel.DataAnnotations;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        /// <summary>
        /// InitializeComponent sets this to this window and uses it there to subscribe KeyDown and
        /// Closing; until that call it is null.
        /// </summary>
        internal MainWindow window;
        /// <summary>
        /// Root element that becomes the window Content; its only child is gridMain.
        /// </summary>
        internal Grid grid = new Grid();
        /// <summary>
        /// Sits between grid and TabMainMenu, as the only child of the first and the only parent of
        /// the second.
        /// </summary>
        internal Grid gridMain = new Grid();
        /// <summary>
        /// Top-level TabControl; each of its three pages is built by a separate method and joined
        /// to it only after all builders have returned.
        /// </summary>
        internal TabControl TabMainMenu = new TabControl();
        /// <summary>
        /// Measure page; BuildMeasureTab sets its header to the tbTabMessen TextBlock and its
        /// content to the cvPU36 Grid.
        /// </summary>
        internal TabItem TabPU36Messen = new TabItem();
        internal TextBlock tbTabMessen = new TextBlock();
        /// <summary>
        /// Grid with no row or column definitions, so the channel stack cvPositionPU36 and the four
        /// device and connection labels added with it all share its one cell.
        /// </summary>
        internal Grid cvPU36 = new Grid();
        /// <summary>
        /// StackPanel whose child order is the on-screen order of the five channel blocks; with the
        /// default vertical orientation X1 is on top and Dallavel at the bottom.
        /// </summary>
        internal StackPanel cvPositionPU36 = new StackPanel();
        /// <summary>
        /// Canvas of the X1 block; with 19 children it is the largest of the five blocks, and only
        /// it has an analog bar, a tolerance pair and the btnSelect, btnStartIC and btnStartOC
        /// buttons.
        /// </summary>
        internal Canvas cvDigitalControl_X1 = new Canvas();
        /// <summary>
        /// Grid grouping the zero, reference and clear buttons of X1; in the Y1 and Y2 blocks the
        /// matching buttons sit directly in the block canvas.
        /// </summary>
        internal Grid gdSteuerelemente = new Grid();
        internal Button btnSetZeroX1 = new Button();
        internal Button btnSetRefX1 = new Button();
        internal Button btnClrX1 = new Button();
        internal Canvas cvValX1 = new Canvas();
        internal Label lbMeas = new Label();
        internal Canvas cvMaxX1 = new Canvas();
        internal Label lbUnitMaxX1 = new Label();
        internal Label lbMaxX1 = new Label();
        /// <summary>
        /// Fourth child of cvMaxX1; cvMinX1 has no counterpart, so the X1 max and min canvases
        /// differ by this one label.
        /// </summary>
        internal Label label = new Label();
        internal Label lbBorderMaxX1 = new Label();
        internal Canvas cvMinX1 = new Canvas();
        internal Label lbUnitMinX1 = new Label();
        internal Label lbMinX1 = new Label();
        internal Label lbBorderMinX1 = new Label();
        internal Label lbTolLowerX1 = new Label();
        internal Label lbTolUpperX1 = new Label();
        internal Label lbNameDeviceX1 = new Label();
        internal Button btnResX1Minus = new Button();
        internal Button btnResX1Plus = new Button();
        internal Button btnChX1Dis = new Button();
        internal Button btnPreShortX1 = new Button();
        internal Button btnTrend = new Button();
        /// <summary>
        /// Analog bar of X1, holding the pointer canvases cvZeiger, cvZeiger_Min and cvZeiger_Max,
        /// then the Ticks grid and the two overflow labels; with no ZIndex set here, Ticks is drawn
        /// above the pointers where they overlap because it is added after them.
        /// </summary>
        internal Grid gdAnalogbar = new Grid();
        internal Canvas cvZeiger = new Canvas();
        internal Canvas cvZeiger_Min = new Canvas();
        internal Canvas cvZeiger_Max = new Canvas();
        internal Grid Ticks = new Grid();
        internal Label lbMinusOverflow = new Label();
        internal Label lbPlusOverflow = new Label();
        /// <summary>
        /// Trend display of X1 built from three rectangles; GridTrendAnzeigeChA and
        /// GridTrendAnzeigeChA1 repeat the same rectT1Stat, rectright, rectleft order for the A and
        /// Dallavel blocks.
        /// </summary>
        internal Grid GridTrendAnzeige = new Grid();
        internal Rectangle rectT1Stat = new Rectangle();
        internal Rectangle rectright = new Rectangle();
        internal Rectangle rectleft = new Rectangle();
        internal Button btnSelect = new Button();
        internal Button btnStartIC = new Button();
        internal Button btnStartOC = new Button();
        internal Label lbDZ_X1 = new Label();
        internal Canvas cvDigitalControl_Y1 = new Canvas();
        internal Canvas cvValY1 = new Canvas();
        internal Label lbMeasY1 = new Label();
        internal Canvas cvMaxY1 = new Canvas();
        internal Label lbUnitMaxY1 = new Label();
        internal Label lbMaxY1 = new Label();
        internal Label lbBorderMaxY1 = new Label();
        internal Canvas cvMinY1 = new Canvas();
        internal Label lbUnitMinY1 = new Label();
        internal Label lbMinY1 = new Label();
        internal Label lbBorderMinY1 = new Label();
        internal Label lbNameDeviceY1 = new Label();
        internal Button btnSetZeroY1 = new Button();
        internal Button btnSetRefY1 = new Button();
        internal Button btnClrY1 = new Button();
        internal Button btnResY1Minus1 = new Button();
        internal Button btnResY1Plus1 = new Button();
        internal Button btnChY1Dis = new Button();
        internal Button btnPreShortY1 = new Button();
        internal Button btnTrend_1 = new Button();
        internal Label lbDZ_Y1 = new Label();
        internal Canvas cvDigitalControl_Y2 = new Canvas();
        internal Canvas cvValY2 = new Canvas();
        internal Label lbMeasY2 = new Label();
        internal Canvas cvMaxY2 = new Canvas();
        internal Label lbUnitMaxY2 = new Label();
        internal Label lbMaxY2 = new Label();
        internal Label lbBorderMaxY2 = new Label();
        internal Canvas cvMinY2 = new Canvas();
        internal Label lbUnitMinY2 = new Label();
        internal Label lbMinY2 = new Label();
        internal Label lbBorderMinY2 = new Label();
        internal Label lbNameDeviceY2 = new Label();
        internal Button btnSetZeroY2 = new Button();
        internal Button btnSetRefY2 = new Button();
        internal Button btnClrY2 = new Button();
        internal Button btnResY2Minus = new Button();
        internal Button btnResY2Plus = new Button();
        internal Button btnChY2Dis = new Button();
        internal Button btnPreShortY2 = new Button();
        internal Label lbDZ_Y2 = new Label();
        /// <summary>
        /// Canvas of the A block; its sub-canvases cvChAInfo and cvChBInfo each hold one unit label
        /// and one channel label.
        /// </summary>
        internal Canvas cvAnalogBar_A = new Canvas();
        internal Label lbMeas1 = new Label();
        internal Label lbUnitMax2 = new Label();
        internal Label lbMax1 = new Label();
        internal Label lbUnitMin1 = new Label();
        internal Label lbMin1 = new Label();
        internal Label lbNameDevice1 = new Label();
        internal Button btnScaleDown = new Button();
        internal Button btnScaleUp = new Button();
        internal Button btnSetZeroA = new Button();
        internal Button btnResAPlus = new Button();
        internal Button btnResAMinus = new Button();
        internal Label lbRenderAnalog = new Label();
        internal Button btnChADis = new Button();
        internal Canvas cvChAInfo = new Canvas();
        internal Label lbUnitMin2 = new Label();
        internal Label lbChA = new Label();
        internal Canvas cvChBInfo = new Canvas();
        internal Label lbUnitMin3 = new Label();
        internal Label lbChB = new Label();
        internal Button btnClrA = new Button();
        internal Grid GridTrendAnzeigeChA = new Grid();
        internal Rectangle rectT1StatChA = new Rectangle();
        internal Rectangle rectrightChA = new Rectangle();
        internal Rectangle rectleftChA = new Rectangle();
        internal Label lbDZ_A = new Label();
        internal Canvas cvAnalogBar_Dallavel = new Canvas();
        internal Label lbMeasA = new Label();
        internal Label lbUnitMax1 = new Label();
        internal Label lbMax2 = new Label();
        internal Label lbUnitMin4 = new Label();
        internal Label lbMin2 = new Label();
        internal Label lbNameDevice2 = new Label();
        internal Button btnScaleDown1 = new Button();
        internal Button btnScaleUp1 = new Button();
        internal Button btnSetZeroDallavel = new Button();
        internal Label lbRenderAnalog1 = new Label();
        internal Button btnChDallavelDis = new Button();
        internal Button btnClrDallavel = new Button();
        internal Grid GridTrendAnzeigeChA1 = new Grid();
        internal Rectangle rectT1StatChA1 = new Rectangle();
        internal Rectangle rectrightChA1 = new Rectangle();
        internal Rectangle rectleftChA1 = new Rectangle();
        /// <summary>
        /// These four labels go directly into cvPU36, beside the channel stack rather than inside
        /// any block.
        /// </summary>
        internal Label lbNameDevice = new Label();
        internal Label lbCOMPort = new Label();
        internal Label lbConState = new Label();
        /// <summary>
        /// Besides showing connection state this Label takes a MouseDoubleClick handler, subscribed
        /// at the end of BuildMeasureTab.
        /// </summary>
        internal Label lbConStateColor = new Label();
        /// <summary>
        /// Settings page; unlike the other two top-level pages its Header and Content are set in
        /// InitializeComponent, to tbTabSettings and the nested tabControl1.
        /// </summary>
        internal TabItem TabPU36Settings = new TabItem();
        internal TextBlock tbTabSettings = new TextBlock();
        /// <summary>
        /// Nested TabControl that is the Content of TabPU36Settings; its six sub-tabs are built by
        /// BuildGeneralSettingsTab and the five per-channel builders.
        /// </summary>
        internal TabControl tabControl1 = new TabControl();
        internal TabItem TabPU36SettingsGeneral = new TabItem();
        /// <summary>
        /// Content of the general settings sub-tab: seven panels and six selector radio buttons are
        /// all siblings in this one Grid, so with no GroupName set here the six buttons form a
        /// single group.
        /// </summary>
        internal Grid grid1 = new Grid();
        internal Grid dpDigMessmittel = new Grid();
        internal ComboBox cmbDigitalDevice = new ComboBox();
        internal Label lbTypDigit = new Label();
        internal Button btnDigVal = new Button();
        internal TextBlock tbDigitMess = new TextBlock();
        internal Grid dpExtTrigger = new Grid();
        internal RadioButton rbtnHighAccu1 = new RadioButton();
        internal RadioButton rbtnHighVel1 = new RadioButton();
        internal TextBlock tbDescriptionPrintMode = new TextBlock();
        /// <summary>
        /// Combo box of dpExtTrigger; it holds one item, created as a local in
        /// BuildGeneralSettingsTab.
        /// </summary>
        internal ComboBox cbExtTrigger = new ComboBox();
        internal Label lbTyp = new Label();
        internal TextBlock tbExternerTrigger = new TextBlock();
        internal Grid dpService = new Grid();
        internal Label lbPasswort = new Label();
        internal TextBox tbPC = new TextBox();
        internal Button btnConPC = new Button();
        internal TextBlock tbServiceMode = new TextBlock();
        /// <summary>
        /// Service panel with the send and receive boxes, two control toggles, two
        /// interpolation-rate combo boxes and a row of command buttons; 13 of its children get
        /// handlers.
        /// </summary>
        internal Grid dpServiceMenu = new Grid();
        internal TextBox tbReceive = new TextBox();
        internal Button btnSetIPCLE2 = new Button();
        internal TextBlock tbServiceMode1 = new TextBlock();
        internal Label lbX2ErrorDelete = new Label();
        internal Button btnDebug = new Button();
        internal Button btnLissayou = new Button();
        internal ToggleButton tglbtnRegelungX1 = new ToggleButton();
        internal Label lbRegelungX1 = new Label();
        internal ToggleButton tglbtnRegelungX2 = new ToggleButton();
        internal Label lbRegelungX2 = new Label();
        internal ComboBox cbInterpolationsrateX1 = new ComboBox();
        internal Label lbInterpolationX1 = new Label();
        internal ComboBox cbInterpolationsrateX2 = new ComboBox();
        internal Label lbInterpolationX2 = new Label();
        internal Button btnSetIPCLE1 = new Button();
        internal Label lbX1ErrorDelete = new Label();
        internal TextBox tbTransmit = new TextBox();
        internal TextBox tbSend = new TextBox();
        internal Button btnTransmit = new Button();
        internal Button btnClearReceive = new Button();
        internal Button btnSetIPRateX1 = new Button();
        internal Button btnSetIPRateX2 = new Button();
        internal Button btnDTM = new Button();
        internal Button btnError1 = new Button();
        internal Label lbFehlercodes = new Label();
        internal Grid dpFactory = new Grid();
        internal Label lbPassFactory = new Label();
        internal TextBox tbPCFactory = new TextBox();
        internal Button btnConFactory = new Button();
        internal TextBlock tbFactory = new TextBlock();
        internal TextBlock tbStartmenu = new TextBlock();
        internal Button btnShowStartMenu = new Button();
        /// <summary>
        /// StackPanel; with the default vertical orientation the note, the T1, T2 and T3 rows and
        /// btnOpenTemp appear top to bottom in the order they are added.
        /// </summary>
        internal StackPanel dpTemperature = new StackPanel();
        internal TextBlock tbHinweisTemperature = new TextBlock();
        /// <summary>
        /// One temperature row: lower-bound label and box, upper-bound label and box, then the name
        /// box; gridT2en and gridT3en use the same child order.
        /// </summary>
        internal Grid gridT1en = new Grid();
        internal Label lbLowerT1 = new Label();
        internal TextBox tbT1LB = new TextBox();
        internal Label lbUpperT1 = new Label();
        internal TextBox tbT1UB = new TextBox();
        internal TextBox tbNameT1 = new TextBox();
        internal Grid gridT2en = new Grid();
        internal Label lbLowerT2 = new Label();
        internal TextBox tbT2LB = new TextBox();
        internal Label lbUpperT2 = new Label();
        internal TextBox tbT2UB = new TextBox();
        internal TextBox tbNameT2 = new TextBox();
        internal Grid gridT3en = new Grid();
        internal Label lbLowerT3 = new Label();
        internal TextBox tbT3LB = new TextBox();
        internal Label lbUpperT3 = new Label();
        internal TextBox tbT3UB = new TextBox();
        internal TextBox tbNameT3 = new TextBox();
        internal Button btnOpenTemp = new Button();
        internal Grid dpExcelTransfer = new Grid();
        internal RadioButton rbtnExcelMod = new RadioButton();
        internal RadioButton rbtnExcelMan = new RadioButton();
        internal TextBlock tbHinweisExcel = new TextBlock();
        internal Label lbTyp1 = new Label();
        internal TextBlock tbTrigger = new TextBlock();
        internal Label lbSpalte = new Label();
        internal TextBox tbExcAdrCol = new TextBox();
        internal TextBlock tbZeilenadresse = new TextBlock();
        internal Label lbZeile = new Label();
        internal TextBox tbExcAdrRow = new TextBox();
        /// <summary>
        /// Excel trigger choice; its items are cbiMan, cbiKeyboard, cbiTimer and cbiExtTrigger,
        /// added in that order, so SelectedIndex 0 to 3 map to them in turn.
        /// </summary>
        internal ComboBox cbExcelTrigger = new ComboBox();
        /// <summary>
        /// Besides feeding cbExcelTrigger_SelectionChanged through its combo box, this item shares
        /// the ComboBoxItem_Selected handler with the single item of cbExtTrigger.
        /// </summary>
        internal ComboBoxItem cbiMan = new ComboBoxItem();
        internal ComboBoxItem cbiKeyboard = new ComboBoxItem();
        internal ComboBoxItem cbiTimer = new ComboBoxItem();
        internal ComboBoxItem cbiExtTrigger = new ComboBoxItem();
        internal TextBox tbTimeSpan = new TextBox();
        internal Label lbTimeStep = new Label();
        /// <summary>
        /// GroupBox whose Content is an unnamed Grid of 17 check boxes: value, min and max for each
        /// of X1, A, Y1 and Y2, three temperature boxes and two digital ones; none is wired here.
        /// </summary>
        internal GroupBox gbExport = new GroupBox();
        internal Label lbNameX1 = new Label();
        internal CheckBox cBX1 = new CheckBox();
        internal CheckBox cBX1_Min = new CheckBox();
        internal CheckBox cBX1_Max = new CheckBox();
        internal Label lbNameA = new Label();
        internal CheckBox cBA = new CheckBox();
        internal CheckBox cBA_Min = new CheckBox();
        internal CheckBox cBA_Max = new CheckBox();
        internal Label lbNameY1 = new Label();
        internal CheckBox cBY1 = new CheckBox();
        internal CheckBox cBY1_Min = new CheckBox();
        internal CheckBox cBY1_Max = new CheckBox();
        internal Label lbNameY2 = new Label();
        internal CheckBox cBY2 = new CheckBox();
        internal CheckBox cBY2_Min = new CheckBox();
        internal CheckBox cBY2_Max = new CheckBox();
        internal Label lbNameTemp = new Label();
        internal CheckBox cBT1 = new CheckBox();
        internal CheckBox cBT2 = new CheckBox();
        internal CheckBox cBT3 = new CheckBox();
        internal Label lbDigitExport = new Label();
        internal CheckBox cBDigital = new CheckBox();
        internal CheckBox cBDigital_Dallavel = new CheckBox();
        internal TextBlock tbHinweisExport = new TextBlock();
        internal Button btnSetExcelRow = new Button();
        /// <summary>
        /// First of the six panel-selector radio buttons on the general sub-tab; each gets its own
        /// Click handler at the end of BuildGeneralSettingsTab.
        /// </summary>
        internal RadioButton rbtnFactory = new RadioButton();
        internal RadioButton rbtnDigMessmittelMFP = new RadioButton();
        internal RadioButton rbtnExtTriggerMFP = new RadioButton();
        internal RadioButton rbtnExcelMFP = new RadioButton();
        internal RadioButton rbtnTemperatur = new RadioButton();
        internal RadioButton rbtnService = new RadioButton();
        internal TabItem TabPU36SettingsX1 = new TabItem();
        internal Label lbX1Enabled = new Label();
        internal ToggleButton tglbtnX1En = new ToggleButton();
        internal RadioButton rbtnResolutionMFP = new RadioButton();
        internal RadioButton rbtnGridMFP = new RadioButton();
        internal RadioButton rbtnProbeValue1MFP = new RadioButton();
        internal RadioButton rbtnProbeValue2MFP = new RadioButton();
        internal RadioButton rbtnAdjustmentMFP = new RadioButton();
        internal RadioButton rbtnDefinitionMFP = new RadioButton();
        /// <summary>
        /// DockPanel holding the measuring-mode row, the probe-value box and the two captions and
        /// images for inner and outer measurement.
        /// </summary>
        internal DockPanel dpProbeValue1X1 = new DockPanel();
        /// <summary>
        /// DockPanel whose three measuring-mode radio buttons share it as parent and so form one
        /// group, separate from the selector buttons of the X1 sub-tab.
        /// </summary>
        internal DockPanel dpMessart = new DockPanel();
        internal RadioButton rbtnMessart_NO = new RadioButton();
        internal RadioButton rbtnMessart_IC = new RadioButton();
        internal RadioButton rbtnMessart_OC = new RadioButton();
        /// <summary>
        /// GroupBox around the probe-value list; its Content is an unnamed Grid made in
        /// BuildSettingsX1Tab.
        /// </summary>
        internal GroupBox gbProbevalue = new GroupBox();
        internal TextBox tbPV1X1 = new TextBox();
        /// <summary>
        /// Its View is a GridView whose three columns bind by property name to Aktiv, Bezeichnung
        /// and Value; an item without one of these properties shows an empty cell there, because a
        /// failed binding leaves the cell blank instead of throwing.
        /// </summary>
        internal ListView lvListTK = new ListView();
        internal GroupBox gbControl = new GroupBox();
        internal Grid gdControl = new Grid();
        internal Button btnAdjOk = new Button();
        internal Button btnAdjEdit = new Button();
        internal Button btnAdjInsert = new Button();
        internal Button btnAdjDelete = new Button();
        /// <summary>
        /// Overlay box with a background label and the name and value inputs tbPVBezeichnung and
        /// tbPVWert; none of its children is wired here.
        /// </summary>
        internal GroupBox gbPVoverlay = new GroupBox();
        internal Label lbPVbackground = new Label();
        internal Label lblPVBezeichnung = new Label();
        internal TextBox tbPVWert = new TextBox();
        internal Label lblPVWert = new Label();
        internal TextBox tbPVBezeichnung = new TextBox();
        internal Label lbInnenmessung = new Label();
        internal Label lbAussenmessung_Copy = new Label();
        internal Image imgInnenmessung = new Image();
        internal Image imgAussenmessung = new Image();
        internal DockPanel dpProbeValue2X1 = new DockPanel();
        internal Label lbAussenmessung = new Label();
        internal Label lbProbeValue2X1 = new Label();
        internal TextBox tbPV2X1 = new TextBox();
        internal Button btnSetTKVal2X1 = new Button();
        internal Grid dpResolutionX1 = new Grid();
        internal RadioButton rbtnMX1 = new RadioButton();
        internal RadioButton rbtnMMX1 = new RadioButton();
        internal RadioButton rbtnUMX1 = new RadioButton();
        internal Label lbResX1 = new Label();
        internal Button btnResPlusX1 = new Button();
        internal Button btnResMinusX1 = new Button();
        internal RadioButton rbtnINCHX1 = new RadioButton();
        internal RadioButton rbtnMILX1 = new RadioButton();
        internal RadioButton rbtnGaugeX1 = new RadioButton();
        /// <summary>
        /// DockPanel for the grid period and reference point of X1; of its children only
        /// tglbtnRefPntX1 and btnSetGridX1 are wired.
        /// </summary>
        internal DockPanel dpGridX1 = new DockPanel();
        internal TextBlock tbDefGridX1 = new TextBlock();
        internal Label lbGridX1 = new Label();
        internal TextBox tbPeriodeX1 = new TextBox();
        internal TextBlock tbRefPointX1 = new TextBlock();
        internal ToggleButton tglbtnRefPntX1 = new ToggleButton();
        internal Label lbRefPntX1 = new Label();
        internal Button btnSetGridX1 = new Button();
        /// <summary>
        /// Password panel of the X1 sub-tab; both tbAdjX1 (KeyDown) and btnOpenAdjX1 (Click) have
        /// handlers.
        /// </summary>
        internal Grid dpAdjustmentX1 = new Grid();
        internal Label lbPasswortAdj = new Label();
        internal TextBox tbAdjX1 = new TextBox();
        internal Button btnOpenAdjX1 = new Button();
        internal TextBlock tbAdjustmentX1 = new TextBlock();
        /// <summary>
        /// Definition panel; Y1 and Y2 repeat this child order, A has no preset box, and A and
        /// Dallavel put their cbChannelC2 right after the calc combo box.
        /// </summary>
        internal Grid dpDefinitionX1 = new Grid();
        internal TextBlock tbBerechnungX1 = new TextBlock();
        internal ComboBox cbCalcX1 = new ComboBox();
        internal Label lbCoeffX1 = new Label();
        internal TextBlock tbBordersX1 = new TextBlock();
        internal Label lbPresetX1 = new Label();
        internal TextBox tbCoeffX1 = new TextBox();
        internal TextBox tbPresetX1 = new TextBox();
        internal Label lbLowerBorderX1 = new Label();
        internal TextBox tbLTX1 = new TextBox();
        internal Label lbUpperBorderX1 = new Label();
        internal TextBox tbUTX1 = new TextBox();
        internal ComboBox cbChannelC2X1 = new ComboBox();
        internal Label lbNameX1TB = new Label();
        internal TextBox NameX1 = new TextBox();
        /// <summary>
        /// Y1 sub-tab: the same resolution, grid and definition panels as X1, but without the
        /// probe-value and adjustment panels.
        /// </summary>
        internal TabItem TabPU36SettingsY1 = new TabItem();
        internal Label lbY1Enabled = new Label();
        internal ToggleButton tglbtnY1En = new ToggleButton();
        internal RadioButton rbtnDefinitionY1 = new RadioButton();
        internal RadioButton rbtnResolutionY1 = new RadioButton();
        internal RadioButton rbtnGridY1 = new RadioButton();
        internal Grid dpResolutionY1 = new Grid();
        internal RadioButton rbtnMY1 = new RadioButton();
        internal RadioButton rbtnMMY1 = new RadioButton();
        internal RadioButton rbtnUMY1 = new RadioButton();
        internal Label lbResY1 = new Label();
        internal Button btnResPlusY1 = new Button();
        internal Button btnResMinusY1 = new Button();
        internal RadioButton rbtnINCHY1 = new RadioButton();
        internal RadioButton rbtnMILY1 = new RadioButton();
        internal RadioButton rbtnGaugeY1 = new RadioButton();
        internal DockPanel dpGridY1 = new DockPanel();
        internal TextBlock tbDefGridY1 = new TextBlock();
        internal Label lbGridY1 = new Label();
        internal TextBox tbPeriodeY1 = new TextBox();
        internal TextBlock tbRefPointY1 = new TextBlock();
        internal ToggleButton tglbtnRefPntY1 = new ToggleButton();
        internal Label lbRefPntY1 = new Label();
        internal Button btnSetGridY1 = new Button();
        internal Grid dpDefinitionY1 = new Grid();
        internal TextBlock tbBerechnungY1 = new TextBlock();
        internal ComboBox cbCalcY1 = new ComboBox();
        internal Label lbCoeffY1 = new Label();
        internal TextBlock tbBordersY1 = new TextBlock();
        internal Label lbPresetY1 = new Label();
        internal TextBox tbCoeffY1 = new TextBox();
        internal TextBox tbPresetY1 = new TextBox();
        internal Label lbLowerBorderY1 = new Label();
        internal TextBox tbLTY1 = new TextBox();
        internal Label lbUpperBorderY1 = new Label();
        internal TextBox tbUTY1 = new TextBox();
        internal ComboBox cbChannelC2Y1 = new ComboBox();
        internal Label lbNameY1TB = new Label();
        internal TextBox NameY1 = new TextBox();
        internal TabItem TabPU36SettingsY2 = new TabItem();
        internal Label lbY2Enabled = new Label();
        internal ToggleButton tglbtnY2En = new ToggleButton();
        internal RadioButton rbtnResolutionY2 = new RadioButton();
        internal RadioButton rbtnDefinitionY2 = new RadioButton();
        internal RadioButton rbtnGridY2 = new RadioButton();
        internal Grid dpResolutionY2 = new Grid();
        internal RadioButton rbtnMY2 = new RadioButton();
        internal RadioButton rbtnMMY2 = new RadioButton();
        internal RadioButton rbtnUMY2 = new RadioButton();
        internal Label lbResY2 = new Label();
        internal Button btnResPlusY2 = new Button();
        internal Button btnResMinusY2 = new Button();
        internal RadioButton rbtnINCHY2 = new RadioButton();
        internal RadioButton rbtnMILY2 = new RadioButton();
        internal RadioButton rbtnGaugeY2 = new RadioButton();
        internal DockPanel dpGridY2 = new DockPanel();
        internal TextBlock tbDefGridY2 = new TextBlock();
        internal Label lbGridY2 = new Label();
        internal TextBox tbPeriodeY2 = new TextBox();
        internal TextBlock tbRefPointY2 = new TextBlock();
        internal ToggleButton tglbtnRefPntY2 = new ToggleButton();
        internal Label lbRefPntY2 = new Label();
        internal Button btnSetGridY2 = new Button();
        internal Grid dpDefinitionY2 = new Grid();
        internal TextBlock tbBerechnungY2 = new TextBlock();
        internal ComboBox cbCalcY2 = new ComboBox();
        internal Label lbCoeffY2 = new Label();
        internal TextBlock tbBordersY2 = new TextBlock();
        internal Label lbPresetY2 = new Label();
        internal TextBox tbCoeffY2 = new TextBox();
        internal TextBox tbPresetY2 = new TextBox();
        internal Label lbLowerBorderY2 = new Label();
        internal TextBox tbLTY2 = new TextBox();
        internal Label lbUpperBorderY2 = new Label();
        internal TextBox tbUTY2 = new TextBox();
        internal ComboBox cbChannelC2Y2 = new ComboBox();
        internal Label lbNameY2TB = new Label();
        internal TextBox NameY2 = new TextBox();
        /// <summary>
        /// A sub-tab: resolution and definition panels plus a calibration panel that no other
        /// sub-tab has.
        /// </summary>
        internal TabItem TabPU36SettingsA = new TabItem();
        internal Label lbAEnabled = new Label();
        internal ToggleButton tglbtnAEn = new ToggleButton();
        internal RadioButton rbtnResolutionA = new RadioButton();
        internal RadioButton rbtnDefinitionA = new RadioButton();
        internal RadioButton rbtnCalibrationA = new RadioButton();
        internal Grid dpResolutionA = new Grid();
        internal RadioButton rbtnMA = new RadioButton();
        internal RadioButton rbtnMMA = new RadioButton();
        internal RadioButton rbtnUMA = new RadioButton();
        /// <summary>
        /// Resolution label inside dpResolutionA; lbResY4 has the same place in the Dallavel
        /// resolution panel.
        /// </summary>
        internal Label lbResY3 = new Label();
        internal Button btnResAPlus1 = new Button();
        internal Button btnResAMinus1 = new Button();
        internal RadioButton rbtnINCHA = new RadioButton();
        internal RadioButton rbtnMILA = new RadioButton();
        internal RadioButton rbtnGaugeA = new RadioButton();
        internal Grid dpDefinitionA = new Grid();
        internal TextBlock tbBerechnungA = new TextBlock();
        internal ComboBox cbCalcA = new ComboBox();
        internal ComboBox cbChannelC2A = new ComboBox();
        internal Label lbNameATB = new Label();
        internal TextBox NameA = new TextBox();
        internal Label lbCoeffA = new Label();
        internal TextBlock tbBordersA = new TextBlock();
        internal TextBox tbCoeffA = new TextBox();
        internal Label lbLowerBorderA = new Label();
        internal TextBox tbLTA = new TextBox();
        internal Label lbUpperBorderA = new Label();
        internal TextBox tbUTA = new TextBox();
        /// <summary>
        /// Toggle in the A definition panel; lbRegelungX1_Copy is added right after it in the same
        /// panel.
        /// </summary>
        internal ToggleButton tglbtnEinzelwerte = new ToggleButton();
        internal Label lbRegelungX1_Copy = new Label();
        /// <summary>
        /// Calibration panel of the A sub-tab with coefficient box, rise, reduce, set and save
        /// buttons, a step combo box and two value boxes.
        /// </summary>
        internal Grid dpCalibration = new Grid();
        internal Label lbCoeffGain = new Label();
        internal TextBox tbCoeffChA = new TextBox();
        internal Button btnRiseChA = new Button();
        internal Button btnReduceChA = new Button();
        internal Button btnSetCoeffChA = new Button();
        internal Button btnSaveCoeffChA = new Button();
        internal ComboBox cbRiseChA = new ComboBox();
        internal Label lbStepGain = new Label();
        internal TextBlock tbKalibrierung = new TextBlock();
        internal GroupBox gbISTValueCal = new GroupBox();
        internal Label lbValueChA = new Label();
        internal GroupBox gbISTValueCHX = new GroupBox();
        internal Label lbValueChX = new Label();
        internal Button btnSetZeroX1CAL = new Button();
        /// <summary>
        /// Elements of the Dallavel settings sub-tab, which has only resolution and definition panels.
        /// </summary>
        internal TabItem TabMFPDallavel = new TabItem();
        internal Label lbDallavelEnabled = new Label();
        internal ToggleButton tglbtnDallavelEn = new ToggleButton();
        internal RadioButton rbtnResolutionDallavel = new RadioButton();
        internal RadioButton rbtnDefinitionDallavel = new RadioButton();
        internal Grid dpResolutionDallavel = new Grid();
        internal RadioButton rbtnMDallavel = new RadioButton();
        internal RadioButton rbtnMMDallavel = new RadioButton();
        internal RadioButton rbtnUMDallavel = new RadioButton();
        internal Label lbResY4 = new Label();
        internal Button btnResPlusDallavel = new Button();
        internal Button btnResMinusDallavel = new Button();
        internal RadioButton rbtnINCHDallavel = new RadioButton();
        internal RadioButton rbtnMILDallavel = new RadioButton();
        internal RadioButton rbtnGaugeDallavel = new RadioButton();
        internal Grid dpDefinitionDallavel = new Grid();
        internal TextBlock tbBerechnungDallavel = new TextBlock();
        internal ComboBox cbCalcDallavel = new ComboBox();
        internal ComboBox cbChannelC2Dallavel = new ComboBox();
        internal Label lbCoeffDallavel = new Label();
        internal TextBlock tbBordersDallavel = new TextBlock();
        internal Label lbPresetDallavel = new Label();
        internal TextBox tbCoeffDallavel = new TextBox();
        internal TextBox tbPresetDallavel = new TextBox();
        internal Label lbLowerBorderDallavel = new Label();
        internal TextBox tbLTDallavel = new TextBox();
        internal Label lbUpperBorderDallavel = new Label();
        internal TextBox tbUTDallavel = new TextBox();
        internal Label lbtesaMesswert = new Label();
        /// <summary>
        /// Elements of the TabRALVIDORConnect tab.
        /// </summary>
        internal TabItem TabRALVIDORConnect = new TabItem();
        internal Label lbDeviceName = new Label();
        internal Label lbKennung = new Label();
        internal Label lbSerialnumber = new Label();
        internal Label lbSnr = new Label();
        internal Label lbFirmwareVersion = new Label();
        internal Label lbFiV = new Label();
        internal TextBlock tbImpressum = new TextBlock();
        internal Label lbVersion1 = new Label();
        internal Label lbVersion = new Label();
        internal Label lbDeviceInformation = new Label();
        internal Label lbPrograminformation = new Label();
        internal TextBlock tbRights = new TextBlock();
        /// <summary>
        /// The two language buttons are siblings in the info Grid, so with no GroupName set here
        /// checking one clears the other; each has its own Click handler.
        /// </summary>
        internal RadioButton rbtnDeutsch = new RadioButton();
        internal RadioButton rbtnEnglisch = new RadioButton();

        /// <summary>
        /// Builds the whole element tree in code and subscribes every handler. The window Content
        /// is set first, and each tab's content is assembled before the tabs are added to their
        /// TabControls. It must run only once per window: a second call throws at the first
        /// AddChildren, because cvPositionPU36 already has a parent. Item order fixes the selected
        /// indices. In TabMainMenu they are 0 TabPU36Messen, 1 TabPU36Settings, 2
        /// TabRALVIDORConnect. In tabControl1 they are 0 general, 1 X1, 2 Y1, 3 Y2, 4 A, 5 Dallavel.
        /// Selector.SelectionChanged is a bubbling routed event. So TabMainMenu_SelectionChanged
        /// also runs for changes in tabControl1, lvListTK and every combo box inside the tabs,
        /// unless a handler on the way marks the event handled. KeyDown also bubbles, so keys
        /// pressed in tbPC, tbTransmit or tbAdjX1 run their own handler first and then reach
        /// window_KeyDown, unless the event is marked handled.
        /// </summary>
        public void InitializeComponent()
        {
            window = this;
            Content = grid;

            BuildMeasureTab();
            BuildGeneralSettingsTab();
            BuildSettingsX1Tab();
            BuildSettingsY1Tab();
            BuildSettingsY2Tab();
            BuildSettingsATab();
            BuildSettingsDallavelTab();
            BuildInfoTab();

            AddChildren(grid, gridMain);
            AddChildren(gridMain, TabMainMenu);
            TabMainMenu.Items.Add(TabPU36Messen);
            TabMainMenu.Items.Add(TabPU36Settings);
            TabMainMenu.Items.Add(TabRALVIDORConnect);

            TabPU36Settings.Header = tbTabSettings;
            TabPU36Settings.Content = tabControl1;
            tabControl1.Items.Add(TabPU36SettingsGeneral);
            tabControl1.Items.Add(TabPU36SettingsX1);
            tabControl1.Items.Add(TabPU36SettingsY1);
            tabControl1.Items.Add(TabPU36SettingsY2);
            tabControl1.Items.Add(TabPU36SettingsA);
            tabControl1.Items.Add(TabMFPDallavel);

            window.KeyDown += window_KeyDown;
            window.Closing += window_Closing;
            TabMainMenu.SelectionChanged += TabMainMenu_SelectionChanged;
            TabPU36Messen.GotFocus += TabPU36_GotFocus;
            TabPU36Settings.GotFocus += TabPU36Settings_GotFocus;
            TabRALVIDORConnect.GotFocus += TabRALVIDORConnect_GotFocus;
        }

        /// <summary>
        /// Appends the elements in argument order, which is their z-order in a Grid or Canvas
        /// (later ones drawn on top, unless a ZIndex is set) and their layout order in a StackPanel
        /// or DockPanel.
        /// </summary>
        private static void AddChildren(Panel panel, params UIElement[] children)
        {
            // If only the panel is passed, the params array is empty and nothing is added.
            foreach (UIElement child in children)
            {
                // Children.Add throws if the element already has a parent, which makes each
                // builder one-shot; it also makes the panel the element's parent, so inherited
                // values such as DataContext and bubbling events pass from element to panel.
                panel.Children.Add(child);
            }
        }

        /// <summary>
        /// Builds the measure tab. It has five channel blocks (X1, Y1, Y2, A, Dallavel) and the device
        /// and connection labels. It also wires the block buttons.
        /// </summary>
        private void BuildMeasureTab()
        {
            // The header is the TextBlock itself, so the header text is changed through
            // tbTabMessen, not through the TabItem.
            TabPU36Messen.Header = tbTabMessen;
            // A TabControl presents only the content of its selected item, so cvPU36 is on screen
            // only while this page is selected.
            TabPU36Messen.Content = cvPU36;
            // cvPositionPU36 is added first, so the four labels after it are drawn over the
            // channel stack where they overlap in the shared cell.
            AddChildren(cvPU36, cvPositionPU36, lbNameDevice, lbCOMPort, lbConState, lbConStateColor);
            // Each block is placed in the stack before its own children are added; a panel may be
            // filled after it has a parent, so this order is free.
            AddChildren(cvPositionPU36, cvDigitalControl_X1, cvDigitalControl_Y1, cvDigitalControl_Y2, cvAnalogBar_A, cvAnalogBar_Dallavel);

            // Z-order inside the X1 canvas follows this list: gdSteuerelemente is at the back and
            // lbDZ_X1 at the front where they overlap.
            AddChildren(cvDigitalControl_X1, gdSteuerelemente, cvValX1, cvMaxX1, cvMinX1, lbTolLowerX1, lbTolUpperX1, lbNameDeviceX1,
                btnResX1Minus, btnResX1Plus, btnChX1Dis, btnPreShortX1, btnTrend, gdAnalogbar, GridTrendAnzeige,
                btnSelect, btnStartIC, btnStartOC, lbDZ_X1);
            AddChildren(gdSteuerelemente, btnSetZeroX1, btnSetRefX1, btnClrX1);
            AddChildren(cvValX1, lbMeas);
            AddChildren(cvMaxX1, lbUnitMaxX1, lbMaxX1, label, lbBorderMaxX1);
            AddChildren(cvMinX1, lbUnitMinX1, lbMinX1, lbBorderMinX1);
            AddChildren(gdAnalogbar, cvZeiger, cvZeiger_Min, cvZeiger_Max, Ticks, lbMinusOverflow, lbPlusOverflow);
            AddChildren(GridTrendAnzeige, rectT1Stat, rectright, rectleft);

            // Unlike X1, the Y1 block has no analog bar, trend grid or tolerance labels, and its
            // zero, reference and clear buttons are direct children of the canvas.
            AddChildren(cvDigitalControl_Y1, cvValY1, cvMaxY1, cvMinY1, lbNameDeviceY1, btnSetZeroY1, btnSetRefY1, btnClrY1,
                btnResY1Minus1, btnResY1Plus1, btnChY1Dis, btnPreShortY1, btnTrend_1, lbDZ_Y1);
            AddChildren(cvValY1, lbMeasY1);
            AddChildren(cvMaxY1, lbUnitMaxY1, lbMaxY1, lbBorderMaxY1);
            AddChildren(cvMinY1, lbUnitMinY1, lbMinY1, lbBorderMinY1);

            // Y2 repeats the Y1 layout except that it has no trend button.
            AddChildren(cvDigitalControl_Y2, cvValY2, cvMaxY2, cvMinY2, lbNameDeviceY2, btnSetZeroY2, btnSetRefY2, btnClrY2,
                btnResY2Minus, btnResY2Plus, btnChY2Dis, btnPreShortY2, lbDZ_Y2);
            AddChildren(cvValY2, lbMeasY2);
            AddChildren(cvMaxY2, lbUnitMaxY2, lbMaxY2, lbBorderMaxY2);
            AddChildren(cvMinY2, lbUnitMinY2, lbMinY2, lbBorderMinY2);

            // The A block puts its value, max, min and unit labels directly on the canvas, not
            // into value, max and min sub-canvases as X1, Y1 and Y2 do.
            AddChildren(cvAnalogBar_A, lbMeas1, lbUnitMax2, lbMax1, lbUnitMin1, lbMin1, lbNameDevice1, btnScaleDown, btnScaleUp,
                btnSetZeroA, btnResAPlus, btnResAMinus, lbRenderAnalog, btnChADis, cvChAInfo, cvChBInfo, btnClrA,
                GridTrendAnzeigeChA, lbDZ_A);
            AddChildren(cvChAInfo, lbUnitMin2, lbChA);
            AddChildren(cvChBInfo, lbUnitMin3, lbChB);
            AddChildren(GridTrendAnzeigeChA, rectT1StatChA, rectrightChA, rectleftChA);

            // The Dallavel block mirrors the A block but has no resolution buttons and no channel info
            // canvases.
            AddChildren(cvAnalogBar_Dallavel, lbMeasA, lbUnitMax1, lbMax2, lbUnitMin4, lbMin2, lbNameDevice2, btnScaleDown1, btnScaleUp1,
                btnSetZeroDallavel, lbRenderAnalog1, btnChDallavelDis, btnClrDallavel, GridTrendAnzeigeChA1);
            AddChildren(GridTrendAnzeigeChA1, rectT1StatChA1, rectrightChA1, rectleftChA1);

            // A Button raises Click on release of the mouse over it or on keyboard activation, not
            // when the mouse goes down.
            btnSetZeroX1.Click += btnSetZeroX1_Click;
            btnSetRefX1.Click += btnSetRefX1_Click;
            btnClrX1.Click += btnClrX1_Click;
            // MouseDown bubbles, so a press on lbMeas inside cvValX1 also reaches this handler;
            // empty parts of the Canvas take hits only if it has a Background.
            cvValX1.MouseDown += cvValX1_MouseDown;
            // btnResX1Minus and btnResX1Plus reuse the handlers of btnResMinusX1 and btnResPlusX1
            // on the X1 settings sub-tab, so a step here and a step there run the same code.
            btnResX1Minus.Click += btnResMinusX1_Click;
            btnResX1Plus.Click += btnResPlusX1_Click;
            btnChX1Dis.Click += btnChX1Dis_Click;
            btnPreShortX1.Click += btnPreShortX1_Click;
            // X1's trend button; Y1 has its own, btnTrend_1 with a separate handler, and Y2 has
            // none.
            btnTrend.Click += btnTrend_Click;
            btnSelect.Click += btnSelect_Click;
            btnStartIC.Click += btnStartIC_Click;
            btnStartOC.Click += btnStartOC_Click;

            btnSetZeroY1.Click += btnSetZeroY1_Click;
            btnSetRefY1.Click += btnSetRefY1_Click;
            btnClrY1.Click += btnClrY1_Click;
            // As for X1, the measure-page resolution buttons of Y1 reuse the settings-tab handlers
            // btnResMinusY1_Click and btnResPlusY1_Click.
            btnResY1Minus1.Click += btnResMinusY1_Click;
            btnResY1Plus1.Click += btnResPlusY1_Click;
            btnChY1Dis.Click += btnChY1Dis_Click;
            btnPreShortY1.Click += btnPreShortY1_Click;
            btnTrend_1.Click += btnTrend_1_Click;

            btnSetZeroY2.Click += btnSetZeroY2_Click;
            btnSetRefY2.Click += btnSetRefY2_Click;
            btnClrY2.Click += btnClrY2_Click;
            // The Y2 resolution buttons here likewise run the handlers of btnResMinusY2 and
            // btnResPlusY2 on the Y2 settings sub-tab.
            btnResY2Minus.Click += btnResMinusY2_Click;
            btnResY2Plus.Click += btnResPlusY2_Click;
            btnChY2Dis.Click += btnChY2Dis_Click;
            btnPreShortY2.Click += btnPreShortY2_Click;

            // A Label has no Click event; MouseDown fires for any mouse button and also bubbles up
            // from the label's content.
            lbNameDevice1.MouseDown += lbNameDevice1_MouseDown;
            btnScaleDown.Click += btnScaleDown_Click;
            btnScaleUp.Click += btnScaleUp_Click;
            btnSetZeroA.Click += btnSetZeroA_Click;
            // btnResAPlus and btnResAMinus share their handlers with btnResAPlus1 and
            // btnResAMinus1 on the A settings sub-tab.
            btnResAPlus.Click += btnResAPlus_Click;
            btnResAMinus.Click += btnResAMinus_Click;
            btnChADis.Click += btnChADis_Click;
            btnClrA.Click += btnClrA_Click;

            // The Dallavel bar uses the same scale handlers as the A bar. The two bars can only be
            // told apart through the sender.
            btnScaleDown1.Click += btnScaleDown_Click;
            btnScaleUp1.Click += btnScaleUp_Click;
            btnSetZeroDallavel.Click += btnSetZeroDallavel_Click;
            btnChDallavelDis.Click += btnChDallavelDis_Click;
            btnClrDallavel.Click += btnClrDallavel_Click;

            // MouseDoubleClick comes from Control, which Label derives from, so this label can
            // take a double click without being wrapped in a button.
            lbConStateColor.MouseDoubleClick += lbConStateColor_MouseDoubleClick;
        }

        /// <summary>
        /// Builds the general settings sub-tab: seven panels in grid1, the six radio buttons that
        /// switch between them, and the two combo-box item lists, whose indices are fixed by the
        /// order they are filled here. It then wires every handler of that sub-tab.
        /// </summary>
        private void BuildGeneralSettingsTab()
        {
            TabPU36SettingsGeneral.Content = grid1;
            AddChildren(grid1, dpDigMessmittel, dpExtTrigger, dpService, dpServiceMenu, dpFactory, dpTemperature, dpExcelTransfer,
                rbtnFactory, rbtnDigMessmittelMFP, rbtnExtTriggerMFP, rbtnExcelMFP, rbtnTemperatur, rbtnService);

            AddChildren(dpDigMessmittel, cmbDigitalDevice, lbTypDigit, btnDigVal, tbDigitMess);

            // This item exists only in cbExtTrigger.Items; ComboBoxItem_Selected can tell it apart
            // from cbiMan only by the sender.
            ComboBoxItem extTriggerItem = new ComboBoxItem();
            cbExtTrigger.Items.Add(extTriggerItem);
            // rbtnHighAccu1 and rbtnHighVel1 share dpExtTrigger as parent, so they form their own
            // radio group, apart from the panel selectors in grid1.
            AddChildren(dpExtTrigger, rbtnHighAccu1, rbtnHighVel1, tbDescriptionPrintMode, cbExtTrigger, lbTyp, tbExternerTrigger);

            AddChildren(dpService, lbPasswort, tbPC, btnConPC, tbServiceMode);

            // Of these children tbReceive, tbSend and the two interpolation-rate combo boxes get
            // no handler in this method, while tbTransmit gets a KeyDown handler.
            AddChildren(dpServiceMenu, tbReceive, btnSetIPCLE2, tbServiceMode1, lbX2ErrorDelete, btnDebug, btnLissayou,
                tglbtnRegelungX1, lbRegelungX1, tglbtnRegelungX2, lbRegelungX2, cbInterpolationsrateX1, lbInterpolationX1,
                cbInterpolationsrateX2, lbInterpolationX2, btnSetIPCLE1, lbX1ErrorDelete, tbTransmit, tbSend, btnTransmit,
                btnClearReceive, btnSetIPRateX1, btnSetIPRateX2, btnDTM, btnError1, lbFehlercodes);

            AddChildren(dpFactory, lbPassFactory, tbPCFactory, btnConFactory, tbFactory, tbStartmenu, btnShowStartMenu);

            // Of each temperature row only the name box is wired, to TextChanged; the bound boxes
            // have no handler here.
            AddChildren(dpTemperature, tbHinweisTemperature, gridT1en, gridT2en, gridT3en, btnOpenTemp);
            AddChildren(gridT1en, lbLowerT1, tbT1LB, lbUpperT1, tbT1UB, tbNameT1);
            AddChildren(gridT2en, lbLowerT2, tbT2LB, lbUpperT2, tbT2UB, tbNameT2);
            AddChildren(gridT3en, lbLowerT3, tbT3LB, lbUpperT3, tbT3UB, tbNameT3);

            // The items are added before cbExcelTrigger_SelectionChanged is attached below, and
            // adding items to a ComboBox selects none of them, so filling the list runs no
            // selection handler.
            cbExcelTrigger.Items.Add(cbiMan);
            cbExcelTrigger.Items.Add(cbiKeyboard);
            cbExcelTrigger.Items.Add(cbiTimer);
            cbExcelTrigger.Items.Add(cbiExtTrigger);
            // A local Grid; afterwards it can be reached only as gbExport.Content.
            Grid exportGrid = new Grid();
            gbExport.Content = exportGrid;
            // The check boxes go in per channel, label first, then value, min and max; the channel
            // order X1, A, Y1, Y2 differs from the block order on the measure page.
            AddChildren(exportGrid, lbNameX1, cBX1, cBX1_Min, cBX1_Max, lbNameA, cBA, cBA_Min, cBA_Max,
                lbNameY1, cBY1, cBY1_Min, cBY1_Max, lbNameY2, cBY2, cBY2_Min, cBY2_Max,
                lbNameTemp, cBT1, cBT2, cBT3, lbDigitExport, cBDigital, cBDigital_Dallavel);
            // gbExport and the elements after it are added late, so they are drawn above earlier
            // children of dpExcelTransfer where they overlap.
            AddChildren(dpExcelTransfer, rbtnExcelMod, rbtnExcelMan, tbHinweisExcel, lbTyp1, tbTrigger, lbSpalte, tbExcAdrCol,
                tbZeilenadresse, lbZeile, tbExcAdrRow, cbExcelTrigger, tbTimeSpan, lbTimeStep, gbExport, tbHinweisExport,
                btnSetExcelRow);

            // btnDigVal is the only wired element of dpDigMessmittel; cmbDigitalDevice gets no
            // handler here.
            btnDigVal.Click += btnDigVal_Click;
            // Selected fires when an item changes from unselected to selected, so choosing an item
            // that is already selected does not raise it again.
            extTriggerItem.Selected += ComboBoxItem_Selected;
            tbPC.KeyDown += tbPC_KeyDown;
            btnConPC.Click += btnConPC_Click;
            btnSetIPCLE2.Click += btnSetIPCLE2_Click;
            btnDebug.Click += btnDebug_Click;
            btnLissayou.Click += btnLissayou_Click;
            // A ToggleButton raises Click after IsChecked has flipped, so these handlers see the
            // new state; setting IsChecked in code raises no Click.
            tglbtnRegelungX1.Click += tglbtnRegelungX1_Click;
            tglbtnRegelungX2.Click += tglbtnRegelungX2_Click;
            btnSetIPCLE1.Click += btnSetIPCLE1_Click;
            tbTransmit.KeyDown += tbTransmit_KeyDown;
            btnTransmit.Click += btnTransmit_Click;
            btnClearReceive.Click += btnClearReceive_Click;
            btnSetIPRateX1.Click += btnSetIPRateX1_Click;
            btnSetIPRateX2.Click += btnSetIPRateX2_Click;
            btnDTM.Click += btnDTM_Click;
            btnError1.Click += btnError1_Click;
            btnConFactory.Click += btnConFactory_Click;
            btnShowStartMenu.Click += btnShowStartMenu_Click;
            // TextChanged fires on every edit and also when code assigns Text, so loading names
            // into these boxes runs the handlers too.
            tbNameT1.TextChanged += tbNameT1_TextChanged;
            tbNameT2.TextChanged += tbNameT2_TextChanged;
            tbNameT3.TextChanged += tbNameT3_TextChanged;
            btnOpenTemp.Click += btnOpenTemp_Click;
            // rbtnExcelMod and rbtnExcelMan share dpExcelTransfer as parent and form one group;
            // Click fires even when the user clicks a button that is already checked.
            rbtnExcelMod.Click += rbtnExcelMod_Click;
            rbtnExcelMan.Click += rbtnExcelMan_Click;
            // Only the combo box handles SelectionChanged; of its four items just cbiMan also has
            // a Selected handler.
            cbExcelTrigger.SelectionChanged += cbExcelTrigger_SelectionChanged;
            cbiMan.Selected += ComboBoxItem_Selected;
            btnSetExcelRow.Click += btnSetExcelRow_Click;
            rbtnFactory.Click += rbtnFactory_Click;
            rbtnDigMessmittelMFP.Click += rbtnDigMessmittelMFP_Click;
            rbtnExtTriggerMFP.Click += rbtnExtTriggerMFP_Click;
            rbtnExcelMFP.Click += rbtnExcelMFP_Click;
            rbtnTemperatur.Click += rbtnTemperature;
            rbtnService.Click += rbtnService_Click;
        }

        /// <summary>
        /// Builds the X1 settings sub-tab: six panel-selector radio buttons over six panels, the
        /// first probe-value panel being the most deeply nested, then wires its handlers. The
        /// sub-tab content is a local Grid that can be reached afterwards only as
        /// TabPU36SettingsX1.Content.
        /// </summary>
        private void BuildSettingsX1Tab()
        {
            Grid settingsX1Grid = new Grid();
            TabPU36SettingsX1.Content = settingsX1Grid;
            // The six selector buttons are siblings here and form one group; the enable toggle
            // tglbtnX1En is a ToggleButton and takes no part in it.
            AddChildren(settingsX1Grid, lbX1Enabled, tglbtnX1En, rbtnResolutionMFP, rbtnGridMFP, rbtnProbeValue1MFP,
                rbtnProbeValue2MFP, rbtnAdjustmentMFP, rbtnDefinitionMFP, dpProbeValue1X1, dpProbeValue2X1,
                dpResolutionX1, dpGridX1, dpAdjustmentX1, dpDefinitionX1);

            AddChildren(dpMessart, rbtnMessart_NO, rbtnMessart_IC, rbtnMessart_OC);
            Grid probeValueGrid = new Grid();
            gbProbevalue.Content = probeValueGrid;
            // gbControl shows the field gdControl, while the other GroupBoxes of this panel show
            // local Grids.
            gbControl.Content = gdControl;
            AddChildren(gdControl, btnAdjOk, btnAdjEdit, btnAdjInsert, btnAdjDelete);
            Grid overlayGrid = new Grid();
            gbPVoverlay.Content = overlayGrid;
            AddChildren(overlayGrid, lbPVbackground, lblPVBezeichnung, tbPVWert, lblPVWert, tbPVBezeichnung);
            // gbPVoverlay is added last, so where overlay and list overlap in the shared cell it
            // is drawn above lvListTK.
            AddChildren(probeValueGrid, tbPV1X1, lvListTK, gbControl, gbPVoverlay);
            // The probe constants show in the three columns of the KLM window's list.
            GridView gvListTK = new GridView();
            // The widths 60, 200 and 100 add up to 360 device-independent units; a column without
            // a Width would size itself to its content instead.
            gvListTK.Columns.Add(new GridViewColumn { Width = 60, DisplayMemberBinding = new Binding("Aktiv") });
            gvListTK.Columns.Add(new GridViewColumn { Width = 200, DisplayMemberBinding = new Binding("Bezeichnung") });
            gvListTK.Columns.Add(new GridViewColumn { Width = 100, DisplayMemberBinding = new Binding("Value") });
            // ListView now shows its items through this GridView; the items themselves still come
            // from its Items or ItemsSource.
            lvListTK.View = gvListTK;
            // No Dock is set here, so each child docks left in this order, and imgAussenmessung,
            // the last one, fills what remains because LastChildFill defaults to true.
            AddChildren(dpProbeValue1X1, dpMessart, gbProbevalue, lbInnenmessung, lbAussenmessung_Copy, imgInnenmessung, imgAussenmessung);

            // Under the same DockPanel default the last child, btnSetTKVal2X1, takes the remaining
            // space of this row.
            AddChildren(dpProbeValue2X1, lbAussenmessung, lbProbeValue2X1, tbPV2X1, btnSetTKVal2X1);

            // The six unit radio buttons form one group within dpResolutionX1. Those on the Y1,
            // Y2, A and Dallavel tabs each form their own group.
            AddChildren(dpResolutionX1, rbtnMX1, rbtnMMX1, rbtnUMX1, lbResX1, btnResPlusX1, btnResMinusX1, rbtnINCHX1, rbtnMILX1, rbtnGaugeX1);

            AddChildren(dpGridX1, tbDefGridX1, lbGridX1, tbPeriodeX1, tbRefPointX1, tglbtnRefPntX1, lbRefPntX1, btnSetGridX1);

            AddChildren(dpAdjustmentX1, lbPasswortAdj, tbAdjX1, btnOpenAdjX1, tbAdjustmentX1);

            AddChildren(dpDefinitionX1, tbBerechnungX1, cbCalcX1, lbCoeffX1, tbBordersX1, lbPresetX1, tbCoeffX1, tbPresetX1,
                lbLowerBorderX1, tbLTX1, lbUpperBorderX1, tbUTX1, cbChannelC2X1, lbNameX1TB, NameX1);

            tglbtnX1En.Click += tglbtnX1En_Click;
            rbtnResolutionMFP.Click += rbtnResolutionMFP_Click;
            rbtnGridMFP.Click += rbtnGridMFP_Click;
            rbtnProbeValue1MFP.Click += rbtnProbeValue1MFP_Click;
            rbtnProbeValue2MFP.Click += rbtnProbeValue2MFP_Click;
            rbtnAdjustmentMFP.Click += rbtnAdjustmentMFP_Click;
            rbtnDefinitionMFP.Click += rbtnDefinitionMFP_Click;
            rbtnMessart_NO.Click += rbtnMessart_NO_Click;
            rbtnMessart_IC.Click += rbtnMessart_IC_Click;
            rbtnMessart_OC.Click += rbtnMessart_OC_Click;
            tbPV1X1.TextChanged += tbPV1X1_TextChanged;
            // Control raises MouseDoubleClick for double clicks anywhere in the list, not only on
            // rows; when the row was not selected before, lvListTK_SelectionChanged_1 runs on the
            // first click, before lvListTK_MouseDoubleClick.
            lvListTK.MouseDoubleClick += lvListTK_MouseDoubleClick;
            lvListTK.SelectionChanged += lvListTK_SelectionChanged_1;
            // btnAdjOk runs btnSetTKVal1X1_Click, while the second probe value's button
            // btnSetTKVal2X1 has its own handler.
            btnAdjOk.Click += btnSetTKVal1X1_Click;
            btnAdjEdit.Click += btnAdjEdit_Click;
            btnAdjInsert.Click += btnAdjInsert_Click;
            btnAdjDelete.Click += btnAdjDelete_Click;
            tbPV2X1.TextChanged += tbPV2X1_TextChanged;
            btnSetTKVal2X1.Click += btnSetTKVal2X1_Click;
            btnResPlusX1.Click += btnResPlusX1_Click;
            btnResMinusX1.Click += btnResMinusX1_Click;
            tglbtnRefPntX1.Click += tglbtnRefPntX1_Click;
            btnSetGridX1.Click += btnSetGridX1_Click;
            tbAdjX1.KeyDown += tbAdjX1_KeyDown;
            btnOpenAdjX1.Click += btnOpenAdjX1_Click;
            // SelectionChanged on a ComboBox also fires when code sets SelectedIndex or
            // SelectedItem, so loading a stored choice into cbCalcX1 runs
            // cbCalcX1_SelectionChanged.
            cbCalcX1.SelectionChanged += cbCalcX1_SelectionChanged;
            tbCoeffX1.TextChanged += tbCoeffX1_TextChanged;
            tbPresetX1.TextChanged += tbPresetX1_TextChanged;
            cbChannelC2X1.SelectionChanged += cbChannelC2X1_SelectionChanged;
            NameX1.TextChanged += NameX1_TextChanged;
        }

        /// <summary>
        /// Builds the Y1 settings sub-tab from a definition, a resolution and a grid panel, chosen
        /// by three radio buttons that share the sub-tab's local Grid as parent and so form one
        /// group, then wires it in the same pattern as X1.
        /// </summary>
        private void BuildSettingsY1Tab()
        {
            Grid settingsY1Grid = new Grid();
            TabPU36SettingsY1.Content = settingsY1Grid;
            AddChildren(settingsY1Grid, lbY1Enabled, tglbtnY1En, rbtnDefinitionY1, rbtnResolutionY1, rbtnGridY1,
                dpResolutionY1, dpGridY1, dpDefinitionY1);

            AddChildren(dpResolutionY1, rbtnMY1, rbtnMMY1, rbtnUMY1, lbResY1, btnResPlusY1, btnResMinusY1, rbtnINCHY1, rbtnMILY1, rbtnGaugeY1);

            AddChildren(dpGridY1, tbDefGridY1, lbGridY1, tbPeriodeY1, tbRefPointY1, tglbtnRefPntY1, lbRefPntY1, btnSetGridY1);

            AddChildren(dpDefinitionY1, tbBerechnungY1, cbCalcY1, lbCoeffY1, tbBordersY1, lbPresetY1, tbCoeffY1, tbPresetY1,
                lbLowerBorderY1, tbLTY1, lbUpperBorderY1, tbUTY1, cbChannelC2Y1, lbNameY1TB, NameY1);

            // Like the other enable toggles, tglbtnY1En is wired to Click, so it reacts to user
            // toggling but not to IsChecked set in code.
            tglbtnY1En.Click += tglbtnY1En_Click;
            rbtnDefinitionY1.Click += rbtnDefinitionY1_Click;
            rbtnResolutionY1.Click += rbtnResolutionY1_Click;
            rbtnGridY1.Click += rbtnGridY1_Click;
            btnResPlusY1.Click += btnResPlusY1_Click;
            btnResMinusY1.Click += btnResMinusY1_Click;
            tglbtnRefPntY1.Click += tglbtnRefPntY1_Click;
            btnSetGridY1.Click += btnSetGridY1_Click;
            cbCalcY1.SelectionChanged += cbCalcY1_SelectionChanged;
            tbCoeffY1.TextChanged += tbCoeffY1_TextChanged;
            tbPresetY1.TextChanged += tbPresetY1_TextChanged;
            cbChannelC2Y1.SelectionChanged += cbChannelC2Y1_SelectionChanged;
            NameY1.TextChanged += NameY1_TextChanged;
        }

        /// <summary>
        /// Builds the Y2 settings sub-tab. It matches the Y1 builder with Y2 fields, except that
        /// the resolution selector comes before the definition selector, which changes their
        /// stacking in the Grid but not their wiring.
        /// </summary>
        private void BuildSettingsY2Tab()
        {
            Grid settingsY2Grid = new Grid();
            TabPU36SettingsY2.Content = settingsY2Grid;
            AddChildren(settingsY2Grid, lbY2Enabled, tglbtnY2En, rbtnResolutionY2, rbtnDefinitionY2, rbtnGridY2,
                dpResolutionY2, dpGridY2, dpDefinitionY2);

            AddChildren(dpResolutionY2, rbtnMY2, rbtnMMY2, rbtnUMY2, lbResY2, btnResPlusY2, btnResMinusY2, rbtnINCHY2, rbtnMILY2, rbtnGaugeY2);

            AddChildren(dpGridY2, tbDefGridY2, lbGridY2, tbPeriodeY2, tbRefPointY2, tglbtnRefPntY2, lbRefPntY2, btnSetGridY2);

            AddChildren(dpDefinitionY2, tbBerechnungY2, cbCalcY2, lbCoeffY2, tbBordersY2, lbPresetY2, tbCoeffY2, tbPresetY2,
                lbLowerBorderY2, tbLTY2, lbUpperBorderY2, tbUTY2, cbChannelC2Y2, lbNameY2TB, NameY2);

            tglbtnY2En.Click += tglbtnY2En_Click;
            rbtnResolutionY2.Click += rbtnResolutionY2_Click;
            rbtnDefinitionY2.Click += rbtnDefinitionY2_Click;
            rbtnGridY2.Click += rbtnGridY2_Click;
            btnResPlusY2.Click += btnResPlusY2_Click;
            btnResMinusY2.Click += btnResMinusY2_Click;
            tglbtnRefPntY2.Click += tglbtnRefPntY2_Click;
            btnSetGridY2.Click += btnSetGridY2_Click;
            cbCalcY2.SelectionChanged += cbCalcY2_SelectionChanged;
            tbCoeffY2.TextChanged += tbCoeffY2_TextChanged;
            tbPresetY2.TextChanged += tbPresetY2_TextChanged;
            cbChannelC2Y2.SelectionChanged += cbChannelC2Y2_SelectionChanged;
            NameY2.TextChanged += NameY2_TextChanged;
        }

        /// <summary>
        /// Builds the A settings sub-tab with resolution, definition and calibration panels; there
        /// is no grid panel, the definition panel has no preset box, and the resolution buttons
        /// reuse the measure-page A handlers.
        /// </summary>
        private void BuildSettingsATab()
        {
            Grid settingsAGrid = new Grid();
            TabPU36SettingsA.Content = settingsAGrid;
            AddChildren(settingsAGrid, lbAEnabled, tglbtnAEn, rbtnResolutionA, rbtnDefinitionA, rbtnCalibrationA,
                dpResolutionA, dpDefinitionA, dpCalibration);

            AddChildren(dpResolutionA, rbtnMA, rbtnMMA, rbtnUMA, lbResY3, btnResAPlus1, btnResAMinus1, rbtnINCHA, rbtnMILA, rbtnGaugeA);

            AddChildren(dpDefinitionA, tbBerechnungA, cbCalcA, cbChannelC2A, lbNameATB, NameA, lbCoeffA, tbBordersA, tbCoeffA,
                lbLowerBorderA, tbLTA, lbUpperBorderA, tbUTA, tglbtnEinzelwerte, lbRegelungX1_Copy);

            // Each GroupBox shows a single Label as its Content, so the value shown is changed
            // through lbValueChA or lbValueChX, not through the GroupBox.
            gbISTValueCal.Content = lbValueChA;
            gbISTValueCHX.Content = lbValueChX;
            AddChildren(dpCalibration, lbCoeffGain, tbCoeffChA, btnRiseChA, btnReduceChA, btnSetCoeffChA, btnSaveCoeffChA,
                cbRiseChA, lbStepGain, tbKalibrierung, gbISTValueCal, gbISTValueCHX, btnSetZeroX1CAL);

            tglbtnAEn.Click += tglbtnAEn_Click;
            rbtnResolutionA.Click += rbtnResolutionA_Click;
            rbtnDefinitionA.Click += rbtnDefinitionA_Click;
            rbtnCalibrationA.Click += rbtnCalibrationA_Click;
            btnResAPlus1.Click += btnResAPlus_Click;
            btnResAMinus1.Click += btnResAMinus_Click;
            cbCalcA.SelectionChanged += cbCalcA_SelectionChanged_1;
            cbChannelC2A.SelectionChanged += cbChannelC2A_SelectionChanged;
            NameA.TextChanged += NameA_TextChanged;
            tbCoeffA.TextChanged += tbCoeffA_TextChanged;
            tglbtnEinzelwerte.Click += tglbtnEinzelwerte_Click;
            tbCoeffChA.TextChanged += tbCoeffChA_TextChanged;
            btnRiseChA.Click += btnRiseChA_Click;
            btnReduceChA.Click += btnReduceChA_Click;
            btnSetCoeffChA.Click += btnSetCoeffChA_Click;
            btnSaveCoeffChA.Click += btnSaveCoeffChA_Click;
            // The calibration zero button runs btnSetZeroX1_Click, the same handler as the zero
            // button of the X1 block on the measure page.
            btnSetZeroX1CAL.Click += btnSetZeroX1_Click;
        }

        /// <summary>
        /// Builds the Dallavel settings sub-tab. Only the enable toggle, the panel selectors, the
        /// resolution steps and the calc, coefficient and preset inputs are wired.
        /// </summary>
        private void BuildSettingsDallavelTab()
        {
            Grid settingsDallavelGrid = new Grid();
            TabMFPDallavel.Content = settingsDallavelGrid;
            // Two selector radio buttons share this Grid and form one group; the Dallavel sub-tab
            // has no third panel.
            AddChildren(settingsDallavelGrid, lbDallavelEnabled, tglbtnDallavelEn, rbtnResolutionDallavel, rbtnDefinitionDallavel,
                dpResolutionDallavel, dpDefinitionDallavel);

            AddChildren(dpResolutionDallavel, rbtnMDallavel, rbtnMMDallavel, rbtnUMDallavel, lbResY4, btnResPlusDallavel, btnResMinusDallavel,
                rbtnINCHDallavel, rbtnMILDallavel, rbtnGaugeDallavel);

            AddChildren(dpDefinitionDallavel, tbBerechnungDallavel, cbCalcDallavel, cbChannelC2Dallavel, lbCoeffDallavel, tbBordersDallavel, lbPresetDallavel,
                tbCoeffDallavel, tbPresetDallavel, lbLowerBorderDallavel, tbLTDallavel, lbUpperBorderDallavel, tbUTDallavel, lbtesaMesswert);

            tglbtnDallavelEn.Click += tglbtnDallavelEn_Click;
            rbtnResolutionDallavel.Click += rbtnResolutionDallavel_Click;
            rbtnDefinitionDallavel.Click += rbtnDefinitionDallavel_Click;
            btnResPlusDallavel.Click += btnResPlusDallavel_Click;
            btnResMinusDallavel.Click += btnResMinusDallavel_Click;
            cbCalcDallavel.SelectionChanged += cbCalcDallavel_SelectionChanged;
            tbCoeffDallavel.TextChanged += tbCoeffDallavel_TextChanged;
            tbPresetDallavel.TextChanged += tbPresetDallavel_TextChanged;
        }

        /// <summary>
        /// Builds the TabRALVIDORConnect tab: device and program labels and the two language radio
        /// buttons.
        /// </summary>
        private void BuildInfoTab()
        {
            // A local Grid; afterwards it can be reached only as TabRALVIDORConnect.Content.
            Grid infoGrid = new Grid();
            TabRALVIDORConnect.Content = infoGrid;
            // Fourteen elements share this one Grid; tbRights and the two radio buttons are added
            // last, so they are drawn above the labels where they overlap.
            AddChildren(infoGrid, lbDeviceName, lbKennung, lbSerialnumber, lbSnr, lbFirmwareVersion, lbFiV, tbImpressum,
                lbVersion1, lbVersion, lbDeviceInformation, lbPrograminformation, tbRights, rbtnDeutsch, rbtnEnglisch);

            // Only the two language buttons are wired on this page.
            rbtnDeutsch.Click += rbtnDeutsch_Click;
            rbtnEnglisch.Click += rbtnEnglisch_Click;
        }
    }
}
