/*
 * Builds the whole window in code instead of markup. Every control is an internal field created by
 * its own initializer, and InitializeComponent later places those fields into panels and attaches
 * the Click, KeyDown, TextChanged, SelectionChanged and focus handlers that the partial class's
 * other files supply. Control flows from the window Content through LayoutRoot1 and gridMain into
 * tabMainMenu. That holds three tabs: a measuring stack of channel canvases, a settings tab with
 * six nested sub-tabs, and a program information page. Until InitializeComponent runs, every field
 * exists but is detached and no handler fires.
 */
using System.IO.Ports;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Shapes;
using Microsoft.Win32;
using InteractiveDataDisplay.WPF;


namespace WpfApplication1
{
    public partial class MFP : Window
    {
        /// <summary>
        /// Null until InitializeComponent runs, then the same object as this. Inside MFP the simple
        /// name Window resolves to this field, not to the base type, so static members of
        /// System.Windows.Window need the qualified name.
        /// </summary>
        internal MFP Window;
        /// <summary>
        /// Becomes the window Content. Every other control reaches the window only through this
        /// grid.
        /// </summary>
        internal Grid LayoutRoot1 = new Grid();
        /// <summary>
        /// Sole child of LayoutRoot1 and sole parent of tabMainMenu. InitializeComponent gives it
        /// no rows or columns, so the tab control fills its single cell.
        /// </summary>
        internal Grid gridMain = new Grid();
        /// <summary>
        /// Tab order is measuring, settings, program information, so SelectedIndex 0, 1 and 2 map
        /// to those tabs in that order.
        /// </summary>
        internal TabControl tabMainMenu = new TabControl();
        /// <summary>
        /// GotFocus is a bubbling routed event, so its handler also runs whenever any control
        /// inside this tab takes focus, not only the tab header.
        /// </summary>
        internal TabItem TabMFPMessen = new TabItem();
        /// <summary>
        /// Serves as the measuring tab's Header object, so setting its Text renames the tab header
        /// without replacing the header content.
        /// </summary>
        internal TextBlock tbTabMessen = new TextBlock();
        /// <summary>
        /// A StackPanel lays children out in insertion order: X1, motion manager, X2, Y1, Y2,
        /// analog bar, then status. Reordering the AddChildren arguments reorders the screen.
        /// </summary>
        internal StackPanel spMFPMessen = new StackPanel();
        /// <summary>
        /// Holds twelve direct children. Only the value, max and min canvases nest further.
        /// InitializeComponent sets no Height, and a Canvas reports a desired size of zero, so the
        /// vertical stack gives it no height unless it is sized before layout.
        /// </summary>
        internal Canvas cvDigitalControl_X1 = new Canvas();
        /// <summary>
        /// With a null Background a Canvas takes no hits on its empty area, so MouseDown reaches
        /// the handler only through lbMeas unless a background is set.
        /// </summary>
        internal Canvas cvValX1 = new Canvas();
        /// <summary>
        /// The X2, Y1 and Y2 value canvases get no MouseDown handler, so among the channel readouts
        /// only this X1 label area reaches a mouse handler.
        /// </summary>
        internal Label lbMeas = new Label();
        /// <summary>
        /// Holds four labels, while the max canvases of X2, Y1 and Y2 hold three. The extra one is
        /// the field named label.
        /// </summary>
        internal Canvas cvMaxX1 = new Canvas();
        internal Label lbUnitMaxX1 = new Label();
        internal Label lbMaxX1 = new Label();
        /// <summary>
        /// Added between lbMaxX1 and lbBorderMaxX1, so where they overlap it draws above the value
        /// and below the border label. No other channel has a counterpart.
        /// </summary>
        internal Label label = new Label();
        /// <summary>
        /// Added last to cvMaxX1, so it draws over the three labels before it wherever they
        /// overlap.
        /// </summary>
        internal Label lbBorderMaxX1 = new Label();
        internal Canvas cvMinX1 = new Canvas();
        internal Label lbUnitMinX1 = new Label();
        internal Label lbMinX1 = new Label();
        internal Label lbBorderMinX1 = new Label();
        internal Label lbNameDeviceX1 = new Label();
        /// <summary>
        /// Zero, reference, clear, channel display, preset and error each have a Click handler used
        /// by this one button only. Only the two resolution buttons below share handlers.
        /// </summary>
        internal Button btnSetZeroX1 = new Button();
        internal Button btnSetRefX1 = new Button();
        internal Button btnClrX1 = new Button();
        /// <summary>
        /// Shares btnResMinusX1_Click with btnResMinusX1 on the X1 settings tab. A change to that
        /// handler affects both buttons, and only sender tells them apart.
        /// </summary>
        internal Button btnResX1Minus = new Button();
        /// <summary>
        /// Shares btnResPlusX1_Click with btnResPlusX1 on the X1 settings tab.
        /// </summary>
        internal Button btnResX1Plus = new Button();
        internal Button btnChX1Dis = new Button();
        internal Button btnPreShortX1 = new Button();
        /// <summary>
        /// Only the X1 canvas has an error button, which is why the X2, Y1 and Y2 canvases each
        /// hold eleven children instead of twelve. btnError1 in the service menu uses a separate
        /// handler.
        /// </summary>
        internal Button btnError = new Button();
        /// <summary>
        /// Second child of spMFPMessen, so it appears between the X1 and X2 channels. It holds
        /// eleven children directly, with no nested canvases.
        /// </summary>
        internal Canvas cvMotionmanager = new Canvas();
        internal Label lbNameDevice_Copy1 = new Label();
        internal Button btnChX1Dis1 = new Button();
        /// <summary>
        /// With no GroupName, RadioButtons group by parent, so the two position modes exclude each
        /// other only because both sit directly in cvMotionmanager.
        /// </summary>
        internal RadioButton rbtnRelativPos1 = new RadioButton();
        /// <summary>
        /// Because both position buttons are wired to Click, only the clicked button's handler
        /// runs. The button that the group unchecks raises no Click of its own.
        /// </summary>
        internal RadioButton rbtnAbsolutPos1 = new RadioButton();
        /// <summary>
        /// No handler is attached to this box, so typing into it triggers nothing until other code
        /// reads Text.
        /// </summary>
        internal TextBox tbTargetPosition1 = new TextBox();
        /// <summary>
        /// Wired to the same handlers as btnScaleDown and btnScaleUp on the analog bar. The motion
        /// manager and analog scale buttons run identical code unless the handler checks sender.
        /// </summary>
        internal Button btnScaleDown1 = new Button();
        internal Button btnScaleUp1 = new Button();
        internal Label lbOEL = new Label();
        internal Label lbUEL = new Label();
        /// <summary>
        /// Its Click handler is attached only to this button. No other control in the layout is
        /// wired to the stop handler.
        /// </summary>
        internal Button btnMotionStop1 = new Button();
        internal Label lbDriveState = new Label();
        /// <summary>
        /// Mirrors the X1 canvas without an error button. Its cvValX2 gets no MouseDown handler and
        /// its cvMaxX2 holds three labels.
        /// </summary>
        internal Canvas cvDigitalControl_X2 = new Canvas();
        internal Canvas cvValX2 = new Canvas();
        internal Label lbMeasX2 = new Label();
        internal Canvas cvMaxX2 = new Canvas();
        internal Label lbUnitMaxX2 = new Label();
        internal Label lbMaxX2 = new Label();
        internal Label lbBorderMaxX2 = new Label();
        internal Canvas cvMinX2 = new Canvas();
        internal Label lbUnitMinX2 = new Label();
        internal Label lbMinX2 = new Label();
        internal Label lbBorderMinX2 = new Label();
        internal Label lbNameDeviceX2 = new Label();
        internal Button btnSetZeroX2 = new Button();
        internal Button btnSetRefX2 = new Button();
        internal Button btnClrX2 = new Button();
        /// <summary>
        /// Shares btnResMinusX2_Click with btnResMinusX2 on the X2 settings tab, and btnResX2Plus
        /// likewise shares btnResPlusX2_Click. The handler cannot tell which tab was used unless it
        /// checks sender.
        /// </summary>
        internal Button btnResX2Minus = new Button();
        internal Button btnResX2Plus = new Button();
        internal Button btnChX2Dis = new Button();
        internal Button btnPreShortX2 = new Button();
        /// <summary>
        /// Fourth child of the measuring stack, and laid out like the X2 canvas. The Y1 resolution
        /// pair sits here under the names btnResY1Minus1 and btnResY1Plus1.
        /// </summary>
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
        /// <summary>
        /// Shares btnResMinusY1_Click and btnResPlusY1_Click with the Y1 settings buttons.
        /// </summary>
        internal Button btnResY1Minus1 = new Button();
        internal Button btnResY1Plus1 = new Button();
        internal Button btnChY1Dis = new Button();
        internal Button btnPreShortY1 = new Button();
        /// <summary>
        /// Fifth child of the measuring stack. Its resolution buttons feed handlers that the analog
        /// settings tab also uses.
        /// </summary>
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
        /// <summary>
        /// btnResMinusY2_Click and btnResPlusY2_Click each serve three buttons: this pair, the Y2
        /// settings pair and the analog settings pair.
        /// </summary>
        internal Button btnResY2Minus = new Button();
        internal Button btnResY2Plus = new Button();
        internal Button btnChY2Dis = new Button();
        internal Button btnPreShortY2 = new Button();
        /// <summary>
        /// Holds thirteen children. Unlike the digital channel canvases, its value and limit labels
        /// sit directly in this canvas rather than in max and min sub-canvases.
        /// </summary>
        internal Canvas cvAnalogBar_Dallavel = new Canvas();
        internal Label lbMeasA = new Label();
        internal Label lbUnitMax2 = new Label();
        internal Label lbMax1 = new Label();
        internal Label lbUnitMin1 = new Label();
        internal Label lbMin1 = new Label();
        internal Label lbNameDevice1 = new Label();
        /// <summary>
        /// Shares btnScaleDown_Click with btnScaleDown1 in the motion manager, as btnScaleUp shares
        /// btnScaleUp_Click with btnScaleUp1.
        /// </summary>
        internal Button btnScaleDown = new Button();
        internal Button btnScaleUp = new Button();
        /// <summary>
        /// Each analog button here except the two scale buttons has its own Click handler.
        /// </summary>
        internal Button btnSetZeroA = new Button();
        internal Label lbRenderAnalog = new Label();
        internal Button btnChADis = new Button();
        /// <summary>
        /// GridTrendAnzeigeChA is added after this button, so the trend grid is the topmost child
        /// of the analog canvas and draws over anything it overlaps.
        /// </summary>
        internal Button btnClrA = new Button();
        /// <summary>
        /// The three rectangles share one grid. InitializeComponent assigns no Grid.Row or
        /// Grid.Column, so they overlap and later ones draw over earlier ones.
        /// </summary>
        internal Grid GridTrendAnzeigeChA = new Grid();
        /// <summary>
        /// First of the three overlapping rectangles, so rectrightChA and then rectleftChA draw
        /// over it.
        /// </summary>
        internal Rectangle rectT1StatChA = new Rectangle();
        internal Rectangle rectrightChA = new Rectangle();
        internal Rectangle rectleftChA = new Rectangle();
        /// <summary>
        /// Last child of spMFPMessen, so it sits below every channel. Its four labels share one
        /// cell because no row or column is assigned.
        /// </summary>
        internal Grid gridMFPStatus = new Grid();
        internal Label lbNameDevice = new Label();
        internal Label lbCOMPort = new Label();
        internal Label lbConState = new Label();
        /// <summary>
        /// MouseDoubleClick comes from Control, which Label inherits. It fires after the second
        /// click of the pair.
        /// </summary>
        internal Label lbConStateColor = new Label();
        /// <summary>
        /// Same bubbling GotFocus rule as the measuring tab, so focus moving between any nested
        /// settings controls re-runs TabMFPSettings_GotFocus.
        /// </summary>
        internal TabItem TabPU36Settings = new TabItem();
        /// <summary>
        /// The settings tab's Header object, so a change to its Text relabels the tab in place.
        /// </summary>
        internal TextBlock tbTabSettings = new TextBlock();
        /// <summary>
        /// Sub-tab order is general, X1, X2, Y1, Y2, analog, giving indices 0 to 5.
        /// </summary>
        internal TabControl tabControl1 = new TabControl();
        /// <summary>
        /// Index 0 of tabControl1. Its content is grid1, which holds the six section buttons
        /// followed by eight section panels.
        /// </summary>
        internal TabItem TabPU36SettingsGeneral = new TabItem();
        /// <summary>
        /// The six section RadioButtons form one exclusive group because they share this parent.
        /// The dp panels all occupy the same cell, so visibility decides which one shows.
        /// </summary>
        internal Grid grid1 = new Grid();
        /// <summary>
        /// Each of the six section buttons has its own Click handler. rbtnTemperatur uses the
        /// handler named rbtnTemperature, without the _Click suffix.
        /// </summary>
        internal RadioButton rbtnMotorparameterMFP = new RadioButton();
        internal RadioButton rbtnDigMessmittelMFP = new RadioButton();
        internal RadioButton rbtnExcelMFP = new RadioButton();
        internal RadioButton rbtnTemperatur = new RadioButton();
        internal RadioButton rbtnService = new RadioButton();
        internal RadioButton rbtnFactory = new RadioButton();
        /// <summary>
        /// First of eight panels added to grid1 after the six section buttons. There are more
        /// panels than buttons, so dpExtTrigger and dpServiceMenu depend on other handlers to
        /// become visible.
        /// </summary>
        internal Grid dpMotorparameter = new Grid();
        internal Label lbVelocity = new Label();
        /// <summary>
        /// No TextChanged handler is attached, so the typed velocity takes effect only through
        /// btnSetVel_Click. tbAcceleration and tbAccuracy likewise rely on btnSetAcc and
        /// btnSetAccuracy.
        /// </summary>
        internal TextBox tbVelocity = new TextBox();
        internal Label lbAcceleration = new Label();
        internal TextBox tbAcceleration = new TextBox();
        /// <summary>
        /// Handlers are wired to Click, so setting IsChecked from code changes the selection
        /// without running them. This applies to every RadioButton and ToggleButton here.
        /// </summary>
        internal RadioButton rbtnHighAccu = new RadioButton();
        internal RadioButton rbtnHighVel = new RadioButton();
        internal Button btnSetVel = new Button();
        internal Button btnSetAcc = new Button();
        internal TextBlock tbBetriebsmodiMotor = new TextBlock();
        internal Label lbTolerancePos = new Label();
        internal TextBox tbAccuracy = new TextBox();
        internal Button btnSetAccuracy = new Button();
        internal Label lbDelay = new Label();
        /// <summary>
        /// ValueChanged also fires when Value is set from code or coerced by a Minimum or Maximum
        /// change, not only when the user drags.
        /// </summary>
        internal Slider sliderSpeed = new Slider();
        internal Label lbSliderSpeed_Acurate = new Label();
        internal Label lbSliderSpeed_Fast = new Label();
        internal Label lbSliderSpeed = new Label();
        /// <summary>
        /// Separate from sliderSpeed_ValueChanged. The slider handler runs on every value change,
        /// while this button runs only when clicked.
        /// </summary>
        internal Button btnSetSliderSpeed = new Button();
        /// <summary>
        /// Holds the digital gauge combo box, its label, the apply button and a text block, all in
        /// one grid cell.
        /// </summary>
        internal Grid dpDigMessmittel = new Grid();
        /// <summary>
        /// Its only item is created inside InitializeComponent and kept in no field, so it is
        /// reachable only through Items[0]. cbExtTrigger is built the same way.
        /// </summary>
        internal ComboBox cmbDigitalDevice = new ComboBox();
        internal Label lbTypDigit = new Label();
        /// <summary>
        /// The only handler in the digital gauge panel besides the shared ComboBoxItem_Selected on
        /// the combo box's single item.
        /// </summary>
        internal Button btnDigVal = new Button();
        internal TextBlock tbDigitMess = new TextBlock();
        internal Grid dpExtTrigger = new Grid();
        /// <summary>
        /// This pair sits in dpExtTrigger, a different parent from rbtnHighAccu and rbtnHighVel, so
        /// the two pairs form separate groups.
        /// </summary>
        internal RadioButton rbtnHighAccu1 = new RadioButton();
        internal RadioButton rbtnHighVel1 = new RadioButton();
        /// <summary>
        /// Its single item, the item in cmbDigitalDevice and cbiMan all share
        /// ComboBoxItem_Selected. That handler cannot tell which box it came from unless it checks
        /// sender. Selected fires only when an item becomes selected, so choosing an item that is
        /// already selected does not run it again.
        /// </summary>
        internal ComboBox cbExtTrigger = new ComboBox();
        internal Label lbTyp = new Label();
        /// <summary>
        /// Holds the service password box, its connect button and a text block. tbPC has its own
        /// KeyDown handler, while tbPCFactory in dpFactory has none.
        /// </summary>
        internal Grid dpService = new Grid();
        internal Label lbPasswort = new Label();
        /// <summary>
        /// The KeyDown on this box runs before the window's KeyDown for the same key, because the
        /// event bubbles from the focused element upward. Marking it handled stops the window
        /// handler. The same holds for tbTransmit and tbAdjX1.
        /// </summary>
        internal TextBox tbPC = new TextBox();
        internal Button btnConPC = new Button();
        internal TextBlock tbServiceMode = new TextBlock();
        /// <summary>
        /// Holds 38 children, all in one grid cell, so their arrangement depends entirely on sizes
        /// and alignment set outside InitializeComponent.
        /// </summary>
        internal Grid dpServiceMenu = new Grid();
        internal TextBox tbJoyMin = new TextBox();
        internal Label lbJoyMin = new Label();
        /// <summary>
        /// The four joystick boxes tbJoyMin, tbJoyMax, tbJoyNeu and tbJoyHys have no handlers of
        /// their own and are applied only through this button's Click.
        /// </summary>
        internal Button btnSetJoystick = new Button();
        internal TextBlock tbServiceMode1 = new TextBlock();
        internal TextBox tbJoyMax = new TextBox();
        internal Label lbJoyMax = new Label();
        internal Button btnMotorparameter = new Button();
        /// <summary>
        /// Unlike sliderSpeed, no ValueChanged handler is attached here, so moving it runs no code
        /// from this layout.
        /// </summary>
        internal Slider sliderJoystick = new Slider();
        internal TextBox tbJoyNeu = new TextBox();
        internal Label lbJoyNeu = new Label();
        internal TextBox tbJoyHys = new TextBox();
        internal Label lbJoyHys = new Label();
        internal Label lbCurrJoy = new Label();
        internal Label lbJoyAkt = new Label();
        internal Button btnLissayou = new Button();
        /// <summary>
        /// No handler is attached. btnClearReceive is its only wired companion.
        /// </summary>
        internal TextBox tbReceive = new TextBox();
        /// <summary>
        /// Both its KeyDown and btnTransmit's Click are wired, so sending can start from the
        /// keyboard or the button.
        /// </summary>
        internal TextBox tbTransmit = new TextBox();
        internal TextBox tbSend = new TextBox();
        internal Button btnTransmit = new Button();
        internal Button btnClearReceive = new Button();
        internal Button btnDebug = new Button();
        /// <summary>
        /// btnSetIPCLE2, btnSetIPCLE1 and btnSetIPCLE on the X2 grid panel each have separate
        /// handlers even though their names differ only by suffix.
        /// </summary>
        internal Button btnSetIPCLE2 = new Button();
        internal Label lbX2ErrorDelete = new Label();
        /// <summary>
        /// A ToggleButton flips IsChecked before raising Click, so tglbtnRegelungX1_Click already
        /// sees the new state. The same order applies to tglbtnRegelungX2 and the enable and
        /// reference toggles.
        /// </summary>
        internal ToggleButton tglbtnRegelungX1 = new ToggleButton();
        internal Label lbRegelungX1 = new Label();
        internal ToggleButton tglbtnRegelungX2 = new ToggleButton();
        internal Label lbRegelungX2 = new Label();
        /// <summary>
        /// No SelectionChanged handler is attached, so a new rate takes effect only through
        /// btnSetIPRateX1. cbInterpolationsrateX2 pairs with btnSetIPRateX2 the same way.
        /// </summary>
        internal ComboBox cbInterpolationsrateX1 = new ComboBox();
        internal Label lbInterpolationX1 = new Label();
        internal ComboBox cbInterpolationsrateX2 = new ComboBox();
        internal Label lbInterpolationX2 = new Label();
        internal Button btnSetIPCLE1 = new Button();
        internal Label lbX1ErrorDelete = new Label();
        internal Button btnSetIPRateX1 = new Button();
        internal Button btnSetIPRateX2 = new Button();
        internal Button btnDTM = new Button();
        internal Button btnError1 = new Button();
        internal Label lbFehlercodes = new Label();
        /// <summary>
        /// Holds the factory password box, connect button, two text blocks and the start menu
        /// button, each button with its own handler.
        /// </summary>
        internal Grid dpFactory = new Grid();
        internal Label lbPassFactory = new Label();
        internal TextBox tbPCFactory = new TextBox();
        internal Button btnConFactory = new Button();
        internal TextBlock tbFactory = new TextBlock();
        internal TextBlock tbStartmenu = new TextBlock();
        internal Button btnShowStartMenu = new Button();
        /// <summary>
        /// The only section panel that is a StackPanel. It stacks the notice, the three sensor
        /// grids and btnOpenTemp top to bottom in that order.
        /// </summary>
        internal StackPanel dpTemperature = new StackPanel();
        internal TextBlock tbHinweisTemperature = new TextBlock();
        internal Grid gridT1en = new Grid();
        internal Label lbLowerT1 = new Label();
        /// <summary>
        /// The bound boxes tbT1LB, tbT1UB and their T2 and T3 counterparts carry no handler. Only
        /// the three name boxes react to edits.
        /// </summary>
        internal TextBox tbT1LB = new TextBox();
        internal Label lbUpperT1 = new Label();
        internal TextBox tbT1UB = new TextBox();
        /// <summary>
        /// TextChanged fires on every keystroke and on every assignment to Text from code, so the
        /// handler runs once per character typed. This also applies to the coefficient and preset
        /// boxes.
        /// </summary>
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
        /// <summary>
        /// Added last to dpTemperature, so it sits below the third sensor grid.
        /// </summary>
        internal Button btnOpenTemp = new Button();
        /// <summary>
        /// Holds fourteen children in one cell. Of the three text boxes, none has a handler, so the
        /// column, row and time span are read only when code such as btnSetExcelRow_Click reads
        /// them.
        /// </summary>
        internal Grid dpExcelTransfer = new Grid();
        /// <summary>
        /// The mode pair groups with each other because dpExcelTransfer is their shared parent, and
        /// each button has its own Click handler.
        /// </summary>
        internal RadioButton rbtnExcelMod = new RadioButton();
        internal RadioButton rbtnExcelMan = new RadioButton();
        /// <summary>
        /// SelectionChanged runs for a change to any of the four items. When cbiMan becomes
        /// selected, its Selected handler runs as well, so choosing Man runs two handlers.
        /// </summary>
        internal ComboBox cbExcelTrigger = new ComboBox();
        /// <summary>
        /// Items are added in the order Man, Keyboard, Timer, ExtTrigger, giving SelectedIndex 0 to
        /// 3. Only cbiMan carries a Selected handler.
        /// </summary>
        internal ComboBoxItem cbiMan = new ComboBoxItem();
        internal ComboBoxItem cbiKeyboard = new ComboBoxItem();
        internal ComboBoxItem cbiTimer = new ComboBoxItem();
        internal ComboBoxItem cbiExtTrigger = new ComboBoxItem();
        internal Label lbTyp1 = new Label();
        internal TextBlock tbTrigger = new TextBlock();
        internal Label lbSpalte = new Label();
        internal TextBox tbExcAdrCol = new TextBox();
        internal TextBlock tbZeilenadresse = new TextBlock();
        internal Label lbZeile = new Label();
        internal TextBox tbExcAdrRow = new TextBox();
        internal TextBox tbTimeSpan = new TextBox();
        internal Label lbTimeStep = new Label();
        internal TextBlock tbHinweisExcel = new TextBlock();
        internal Button btnSetExcelRow = new Button();
        /// <summary>
        /// Each channel tab's content is a Grid created in InitializeComponent and held in no
        /// field. It can be reached later only through Content.
        /// </summary>
        internal TabItem TabMFPSettingsX1 = new TabItem();
        /// <summary>
        /// The X1 settings grid gets no row or column definitions, and none of its twelve children
        /// is given a Grid.Row or Grid.Column, so all of them share one cell.
        /// </summary>
        internal Label lbX1Enabled = new Label();
        internal ToggleButton tglbtnX1En = new ToggleButton();
        /// <summary>
        /// X1 has four section buttons, including adjustment. X2 has three, and Y1 and Y2 have
        /// three each.
        /// </summary>
        internal RadioButton rbtnResolutionMFP = new RadioButton();
        internal RadioButton rbtnGridMFP = new RadioButton();
        internal RadioButton rbtnAdjustmentMFP = new RadioButton();
        internal RadioButton rbtnDefinitionMFP = new RadioButton();
        /// <summary>
        /// DockPanel.LastChildFill defaults to true, so btnSetTKVal1X1, the last child, fills
        /// whatever width tbPV1X1 leaves. Each probe value panel works the same way.
        /// </summary>
        internal DockPanel dpProbeValue1X1 = new DockPanel();
        internal TextBox tbPV1X1 = new TextBox();
        internal Button btnSetTKVal1X1 = new Button();
        internal DockPanel dpProbeValue2X1 = new DockPanel();
        internal TextBox tbPV2X1 = new TextBox();
        internal Button btnSetTKVal2X1 = new Button();
        /// <summary>
        /// Holds six unit RadioButtons plus the resolution label and buttons. InitializeComponent
        /// attaches no Click handler to the unit buttons.
        /// </summary>
        internal Grid dpResolutionX1 = new Grid();
        /// <summary>
        /// The six unit choices form one group per channel because each dpResolution panel is their
        /// shared parent.
        /// </summary>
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
        /// With LastChildFill at its default, btnSetGridX1, added last, takes the remaining space
        /// of this DockPanel.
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
        /// Only the X1 tab has an adjustment panel. Its tbAdjX1 KeyDown and btnOpenAdjX1 Click both
        /// lead into the adjustment handlers.
        /// </summary>
        internal Grid dpAdjustmentX1 = new Grid();
        internal Label lbPasswortAdj = new Label();
        internal TextBox tbAdjX1 = new TextBox();
        internal Button btnOpenAdjX1 = new Button();
        internal TextBlock tbAdjustmentX1 = new TextBlock();
        internal Grid dpDefinitionX1 = new Grid();
        internal TextBlock tbBerechnungX1 = new TextBlock();
        /// <summary>
        /// SelectionChanged also fires for SelectedIndex or SelectedItem set from code.
        /// </summary>
        internal ComboBox cbCalcX1 = new ComboBox();
        /// <summary>
        /// No handler is attached here or on the other channels' second-channel boxes, so only
        /// cbCalcX1 reacts to its selection changing.
        /// </summary>
        internal ComboBox cbChannelC2X1 = new ComboBox();
        internal Label lbCoeffX1 = new Label();
        internal TextBlock tbBordersX1 = new TextBlock();
        internal Label lbPresetX1 = new Label();
        internal TextBox tbCoeffX1 = new TextBox();
        internal TextBox tbPresetX1 = new TextBox();
        internal Label lbLowerBorderX1 = new Label();
        /// <summary>
        /// Neither border box has a handler, unlike the coefficient and preset boxes beside them.
        /// </summary>
        internal TextBox tbLTX1 = new TextBox();
        internal Label lbUpperBorderX1 = new Label();
        internal TextBox tbUTX1 = new TextBox();
        /// <summary>
        /// Index 2 of tabControl1. Its content is a grid like the X1 one but without an adjustment
        /// section.
        /// </summary>
        internal TabItem TabMFPSettingsX2 = new TabItem();
        internal Label lbX2Enabled = new Label();
        internal ToggleButton tglbtnX2En = new ToggleButton();
        internal RadioButton rbtnResolutionX2 = new RadioButton();
        internal RadioButton rbtnGridX2 = new RadioButton();
        internal RadioButton rbtnDefinitionX2 = new RadioButton();
        internal DockPanel dpProbeValue1X2 = new DockPanel();
        internal TextBox tbPV1X2 = new TextBox();
        internal Button btnSetTKVal1X2 = new Button();
        internal DockPanel dpProbeValue2X2 = new DockPanel();
        internal TextBox tbPV2X2 = new TextBox();
        internal Button btnSetTKVal2X2 = new Button();
        internal Grid dpResolutionX2 = new Grid();
        internal RadioButton rbtnMX2 = new RadioButton();
        internal RadioButton rbtnMMX2 = new RadioButton();
        internal RadioButton rbtnUMX2 = new RadioButton();
        internal Label lbResX2 = new Label();
        internal Button btnResPlusX2 = new Button();
        internal Button btnResMinusX2 = new Button();
        internal RadioButton rbtnINCHX2 = new RadioButton();
        internal RadioButton rbtnMILX2 = new RadioButton();
        internal RadioButton rbtnGaugeX2 = new RadioButton();
        /// <summary>
        /// Also holds lbResetErrX2 and btnSetIPCLE. Because btnSetIPCLE is added last, it is the
        /// child that fills the remaining space, not btnSetGridX2.
        /// </summary>
        internal DockPanel dpGridX2 = new DockPanel();
        internal TextBlock tbDefGridX2 = new TextBlock();
        internal Label lbGridX2 = new Label();
        internal TextBox tbPeriodeX2 = new TextBox();
        internal TextBlock tbRefPointX2 = new TextBlock();
        internal ToggleButton tglbtnRefPntX2 = new ToggleButton();
        internal Label lbRefPntX2 = new Label();
        internal Button btnSetGridX2 = new Button();
        internal Label lbResetErrX2 = new Label();
        internal Button btnSetIPCLE = new Button();
        internal Grid dpDefinitionX2 = new Grid();
        internal TextBlock tbBerechnungX2 = new TextBlock();
        internal ComboBox cbCalcX2 = new ComboBox();
        internal ComboBox cbChannelC2X2 = new ComboBox();
        internal Label lbCoeffX2 = new Label();
        internal TextBlock tbBordersX2 = new TextBlock();
        internal Label lbPresetX2 = new Label();
        internal TextBox tbCoeffX2 = new TextBox();
        internal TextBox tbPresetX2 = new TextBox();
        internal Label lbLowerBorderX2 = new Label();
        internal TextBox tbLTX2 = new TextBox();
        internal Label lbUpperBorderX2 = new Label();
        internal TextBox tbUTX2 = new TextBox();
        /// <summary>
        /// Index 3 of tabControl1. Its section buttons are added in the order definition,
        /// resolution, grid, which also sets their default keyboard navigation order.
        /// </summary>
        internal TabItem TabMFPSettingsY1 = new TabItem();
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
        /// <summary>
        /// btnSetGridY1 is the last child and fills what remains of this DockPanel.
        /// </summary>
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
        internal ComboBox cbChannelC2Y1 = new ComboBox();
        internal Label lbCoeffY1 = new Label();
        internal TextBlock tbBordersY1 = new TextBlock();
        internal Label lbPresetY1 = new Label();
        internal TextBox tbCoeffY1 = new TextBox();
        internal TextBox tbPresetY1 = new TextBox();
        internal Label lbLowerBorderY1 = new Label();
        internal TextBox tbLTY1 = new TextBox();
        internal Label lbUpperBorderY1 = new Label();
        internal TextBox tbUTY1 = new TextBox();
        /// <summary>
        /// Index 4 of tabControl1. Every one of its handlers also serves the matching control on
        /// the analog tab.
        /// </summary>
        internal TabItem TabMFPSettingsY2 = new TabItem();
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
        internal ComboBox cbChannelC2Y2 = new ComboBox();
        internal Label lbCoeffY2 = new Label();
        internal TextBlock tbBordersY2 = new TextBlock();
        internal Label lbPresetY2 = new Label();
        internal TextBox tbCoeffY2 = new TextBox();
        internal TextBox tbPresetY2 = new TextBox();
        internal Label lbLowerBorderY2 = new Label();
        internal TextBox tbLTY2 = new TextBox();
        internal Label lbUpperBorderY2 = new Label();
        internal TextBox tbUTY2 = new TextBox();
        /// <summary>
        /// Index 5 of tabControl1. Apart from tglbtnDallavelEn, its wired controls use Y2 handlers.
        /// That includes rbtnGridDallavel, even though this tab has no grid panel.
        /// </summary>
        internal TabItem TabMFPDallavel = new TabItem();
        internal Label lbDallavelEnabled = new Label();
        internal ToggleButton tglbtnDallavelEn = new ToggleButton();
        /// <summary>
        /// The analog tab's section buttons, resolution buttons, calculation box and coefficient
        /// and preset boxes are wired to the Y2 handlers. Editing those handlers changes this tab
        /// too.
        /// </summary>
        internal RadioButton rbtnResolutionDallavel = new RadioButton();
        internal RadioButton rbtnDefinitionDallavel = new RadioButton();
        internal RadioButton rbtnGridDallavel = new RadioButton();
        /// <summary>
        /// Its unit RadioButtons group among themselves, separately from the Y2 units, because this
        /// grid is their parent.
        /// </summary>
        internal Grid dpResolutionDallavel = new Grid();
        internal RadioButton rbtnMY3 = new RadioButton();
        internal RadioButton rbtnMMY3 = new RadioButton();
        internal RadioButton rbtnUMY3 = new RadioButton();
        internal Label lbResY3 = new Label();
        internal Button btnResPlusY3 = new Button();
        internal Button btnResMinusY3 = new Button();
        internal RadioButton rbtnINCHY3 = new RadioButton();
        internal RadioButton rbtnMILY3 = new RadioButton();
        internal RadioButton rbtnGaugeY3 = new RadioButton();
        internal Grid dpDefinitionDallavel = new Grid();
        internal TextBlock tbBerechnungY3 = new TextBlock();
        internal ComboBox cbCalcY3 = new ComboBox();
        internal ComboBox cbChannelC2Y3 = new ComboBox();
        internal Label lbCoeffY3 = new Label();
        internal TextBlock tbBordersY3 = new TextBlock();
        internal Label lbPresetY3 = new Label();
        internal TextBox tbCoeffY3 = new TextBox();
        internal TextBox tbPresetY3 = new TextBox();
        internal Label lbLowerBorderY3 = new Label();
        internal TextBox tbLTY3 = new TextBox();
        internal Label lbUpperBorderY3 = new Label();
        internal TextBox tbUTY3 = new TextBox();
        internal Label lbtesaMesswert = new Label();
        /// <summary>
        /// Index 2 of tabMainMenu. Its GotFocus handler also fires when any control inside takes
        /// focus, including the language buttons.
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
        /// <summary>
        /// Like the other information labels here, it has no row or column assigned, so it shares
        /// the single cell of the program information grid.
        /// </summary>
        internal Label lbPrograminformation = new Label();
        internal TextBlock tbRights = new TextBlock();
        /// <summary>
        /// Grouped with rbtnEnglisch by their shared parent, so selecting one language unchecks the
        /// other. Only the clicked button's handler runs.
        /// </summary>
        internal RadioButton rbtnDeutsch = new RadioButton();
        internal RadioButton rbtnEnglisch = new RadioButton();

        /// <summary>
        /// Adds children in argument order. For a Canvas or Grid that order is also z-order, with
        /// later children drawn on top; for a StackPanel it is layout order.
        /// </summary>
        private static void AddChildren(Panel parent, params UIElement[] children)
        {
            // A null child throws ArgumentNullException, and a child that already has a parent
            // throws. Children added before the failure stay in place. An empty list adds nothing.
            foreach (UIElement child in children)
                parent.Children.Add(child);
        }

        /// <summary>
        /// Builds the whole visual tree in code. Every field already holds its control from its
        /// initializer, but none is in the window and no handler is attached until this runs. Call
        /// it once: a second call subscribes Closing and KeyDown again and then throws when
        /// gridMain is re-added to LayoutRoot1.
        /// </summary>
        public void InitializeComponent()
        {
            // Window
            Window = this;
            Window.Closing += Window_Closing;
            Window.KeyDown += Window_KeyDown;
            Window.Content = LayoutRoot1;
            AddChildren(LayoutRoot1, gridMain);
            AddChildren(gridMain, tabMainMenu);
            tabMainMenu.SelectionChanged += tabMainMenu_SelectionChanged;
            tabMainMenu.Items.Add(TabMFPMessen);
            tabMainMenu.Items.Add(TabPU36Settings);
            tabMainMenu.Items.Add(TabRALVIDORConnect);

            // Measuring tab
            TabMFPMessen.Header = tbTabMessen;
            TabMFPMessen.Content = spMFPMessen;
            TabMFPMessen.GotFocus += TabMFPMessen_GotFocus;
            AddChildren(spMFPMessen, cvDigitalControl_X1, cvMotionmanager, cvDigitalControl_X2, cvDigitalControl_Y1,
                cvDigitalControl_Y2, cvAnalogBar_Dallavel, gridMFPStatus);

            // Channel X1
            AddChildren(cvDigitalControl_X1, cvValX1, cvMaxX1, cvMinX1, lbNameDeviceX1, btnSetZeroX1, btnSetRefX1,
                btnClrX1, btnResX1Minus, btnResX1Plus, btnChX1Dis, btnPreShortX1, btnError);
            AddChildren(cvValX1, lbMeas);
            AddChildren(cvMaxX1, lbUnitMaxX1, lbMaxX1, label, lbBorderMaxX1);
            AddChildren(cvMinX1, lbUnitMinX1, lbMinX1, lbBorderMinX1);
            cvValX1.MouseDown += cvValX1_MouseDown;
            btnSetZeroX1.Click += btnSetZeroX1_Click;
            btnSetRefX1.Click += btnSetRefX1_Click;
            btnClrX1.Click += btnClrX1_Click;
            btnResX1Minus.Click += btnResMinusX1_Click;
            btnResX1Plus.Click += btnResPlusX1_Click;
            btnChX1Dis.Click += btnChX1Dis_Click;
            btnPreShortX1.Click += btnPreShortX1_Click;
            btnError.Click += btnError_Click;

            // Motion manager
            AddChildren(cvMotionmanager, lbNameDevice_Copy1, btnChX1Dis1, rbtnRelativPos1, rbtnAbsolutPos1,
                tbTargetPosition1, btnScaleDown1, btnScaleUp1, lbOEL, lbUEL, btnMotionStop1, lbDriveState);
            rbtnRelativPos1.Click += rbtnRelativPos1_Click;
            rbtnAbsolutPos1.Click += rbtnAbsolutPos1_Click;
            btnScaleDown1.Click += btnScaleDown_Click;
            btnScaleUp1.Click += btnScaleUp_Click;
            btnMotionStop1.Click += btnMotionStop1_Click;

            // Channel X2
            AddChildren(cvDigitalControl_X2, cvValX2, cvMaxX2, cvMinX2, lbNameDeviceX2, btnSetZeroX2, btnSetRefX2,
                btnClrX2, btnResX2Minus, btnResX2Plus, btnChX2Dis, btnPreShortX2);
            AddChildren(cvValX2, lbMeasX2);
            AddChildren(cvMaxX2, lbUnitMaxX2, lbMaxX2, lbBorderMaxX2);
            AddChildren(cvMinX2, lbUnitMinX2, lbMinX2, lbBorderMinX2);
            btnSetZeroX2.Click += btnSetZeroX2_Click;
            btnSetRefX2.Click += btnSetRefX2_Click;
            btnClrX2.Click += btnClrX2_Click;
            btnResX2Minus.Click += btnResMinusX2_Click;
            btnResX2Plus.Click += btnResPlusX2_Click;
            btnChX2Dis.Click += btnChX2Dis_Click;
            btnPreShortX2.Click += btnPreShortX2_Click;

            // Channel Y1
            AddChildren(cvDigitalControl_Y1, cvValY1, cvMaxY1, cvMinY1, lbNameDeviceY1, btnSetZeroY1, btnSetRefY1,
                btnClrY1, btnResY1Minus1, btnResY1Plus1, btnChY1Dis, btnPreShortY1);
            AddChildren(cvValY1, lbMeasY1);
            AddChildren(cvMaxY1, lbUnitMaxY1, lbMaxY1, lbBorderMaxY1);
            AddChildren(cvMinY1, lbUnitMinY1, lbMinY1, lbBorderMinY1);
            btnSetZeroY1.Click += btnSetZeroY1_Click;
            btnSetRefY1.Click += btnSetRefY1_Click;
            btnClrY1.Click += btnClrY1_Click;
            btnResY1Minus1.Click += btnResMinusY1_Click;
            btnResY1Plus1.Click += btnResPlusY1_Click;
            btnChY1Dis.Click += btnChY1Dis_Click;
            btnPreShortY1.Click += btnPreShortY1_Click;

            // Channel Y2
            AddChildren(cvDigitalControl_Y2, cvValY2, cvMaxY2, cvMinY2, lbNameDeviceY2, btnSetZeroY2, btnSetRefY2,
                btnClrY2, btnResY2Minus, btnResY2Plus, btnChY2Dis, btnPreShortY2);
            AddChildren(cvValY2, lbMeasY2);
            AddChildren(cvMaxY2, lbUnitMaxY2, lbMaxY2, lbBorderMaxY2);
            AddChildren(cvMinY2, lbUnitMinY2, lbMinY2, lbBorderMinY2);
            btnSetZeroY2.Click += btnSetZeroY2_Click;
            btnSetRefY2.Click += btnSetRefY2_Click;
            btnClrY2.Click += btnClrY2_Click;
            btnResY2Minus.Click += btnResMinusY2_Click;
            btnResY2Plus.Click += btnResPlusY2_Click;
            btnChY2Dis.Click += btnChY2Dis_Click;
            btnPreShortY2.Click += btnPreShortY2_Click;

            // Analog channel
            AddChildren(cvAnalogBar_Dallavel, lbMeasA, lbUnitMax2, lbMax1, lbUnitMin1, lbMin1, lbNameDevice1, btnScaleDown,
                btnScaleUp, btnSetZeroA, lbRenderAnalog, btnChADis, btnClrA, GridTrendAnzeigeChA);
            AddChildren(GridTrendAnzeigeChA, rectT1StatChA, rectrightChA, rectleftChA);
            btnScaleDown.Click += btnScaleDown_Click;
            btnScaleUp.Click += btnScaleUp_Click;
            btnSetZeroA.Click += btnSetZeroA_Click;
            btnChADis.Click += btnChADis_Click;
            btnClrA.Click += btnClrA_Click;

            // Status
            AddChildren(gridMFPStatus, lbNameDevice, lbCOMPort, lbConState, lbConStateColor);
            lbConStateColor.MouseDoubleClick += lbConStateColor_MouseDoubleClick;

            // Settings tab
            TabPU36Settings.Header = tbTabSettings;
            TabPU36Settings.Content = tabControl1;
            TabPU36Settings.GotFocus += TabMFPSettings_GotFocus;
            tabControl1.Items.Add(TabPU36SettingsGeneral);
            tabControl1.Items.Add(TabMFPSettingsX1);
            tabControl1.Items.Add(TabMFPSettingsX2);
            tabControl1.Items.Add(TabMFPSettingsY1);
            tabControl1.Items.Add(TabMFPSettingsY2);
            tabControl1.Items.Add(TabMFPDallavel);

            // General settings
            TabPU36SettingsGeneral.Content = grid1;
            AddChildren(grid1, rbtnMotorparameterMFP, rbtnDigMessmittelMFP, rbtnExcelMFP, rbtnTemperatur, rbtnService,
                rbtnFactory, dpMotorparameter, dpDigMessmittel, dpExtTrigger, dpService, dpServiceMenu, dpFactory,
                dpTemperature, dpExcelTransfer);
            rbtnMotorparameterMFP.Click += rbtnMotorparameterMFP_Click;
            rbtnDigMessmittelMFP.Click += rbtnDigMessmittelMFP_Click;
            rbtnExcelMFP.Click += rbtnExcelMFP_Click;
            rbtnTemperatur.Click += rbtnTemperature;
            rbtnService.Click += rbtnService_Click;
            rbtnFactory.Click += rbtnFactory_Click;

            // Motor parameters
            AddChildren(dpMotorparameter, lbVelocity, tbVelocity, lbAcceleration, tbAcceleration, rbtnHighAccu,
                rbtnHighVel, btnSetVel, btnSetAcc, tbBetriebsmodiMotor, lbTolerancePos, tbAccuracy, btnSetAccuracy,
                lbDelay, sliderSpeed, lbSliderSpeed_Acurate, lbSliderSpeed_Fast, lbSliderSpeed, btnSetSliderSpeed);
            rbtnHighAccu.Click += rbtnHighAccu_Click;
            rbtnHighVel.Click += rbtnHighVel_Click;
            btnSetVel.Click += btnSetVel_Click;
            btnSetAcc.Click += btnSetAcc_Click;
            btnSetAccuracy.Click += btnSetAccuracy_Click;
            sliderSpeed.ValueChanged += sliderSpeed_ValueChanged;
            btnSetSliderSpeed.Click += btnSetSliderSpeed_Click;

            // Digital gauges
            ComboBoxItem digitalDeviceItem = new ComboBoxItem();
            digitalDeviceItem.Selected += ComboBoxItem_Selected;
            cmbDigitalDevice.Items.Add(digitalDeviceItem);
            AddChildren(dpDigMessmittel, cmbDigitalDevice, lbTypDigit, btnDigVal, tbDigitMess);
            btnDigVal.Click += btnDigVal_Click;

            // External trigger
            ComboBoxItem extTriggerItem = new ComboBoxItem();
            extTriggerItem.Selected += ComboBoxItem_Selected;
            cbExtTrigger.Items.Add(extTriggerItem);
            AddChildren(dpExtTrigger, rbtnHighAccu1, rbtnHighVel1, cbExtTrigger, lbTyp);

            // Service login
            AddChildren(dpService, lbPasswort, tbPC, btnConPC, tbServiceMode);
            tbPC.KeyDown += tbPC_KeyDown;
            btnConPC.Click += btnConPC_Click;

            // Service menu
            AddChildren(dpServiceMenu, tbJoyMin, lbJoyMin, btnSetJoystick, tbServiceMode1, tbJoyMax, lbJoyMax,
                btnMotorparameter, sliderJoystick, tbJoyNeu, lbJoyNeu, tbJoyHys, lbJoyHys, lbCurrJoy, lbJoyAkt,
                btnLissayou, tbReceive, tbTransmit, tbSend, btnTransmit, btnClearReceive, btnDebug, btnSetIPCLE2,
                lbX2ErrorDelete, tglbtnRegelungX1, lbRegelungX1, tglbtnRegelungX2, lbRegelungX2,
                cbInterpolationsrateX1, lbInterpolationX1, cbInterpolationsrateX2, lbInterpolationX2, btnSetIPCLE1,
                lbX1ErrorDelete, btnSetIPRateX1, btnSetIPRateX2, btnDTM, btnError1, lbFehlercodes);
            btnSetJoystick.Click += btnSetJoystick_Click;
            btnMotorparameter.Click += btnMotorparameter_Click;
            btnLissayou.Click += btnLissayou_Click;
            tbTransmit.KeyDown += tbTransmit_KeyDown;
            btnTransmit.Click += btnTransmit_Click;
            btnClearReceive.Click += btnClearReceive_Click;
            btnDebug.Click += btnDebug_Click;
            btnSetIPCLE2.Click += btnSetIPCLE2_Click;
            tglbtnRegelungX1.Click += tglbtnRegelungX1_Click;
            tglbtnRegelungX2.Click += tglbtnRegelungX2_Click;
            btnSetIPCLE1.Click += btnSetIPCLE1_Click;
            btnSetIPRateX1.Click += btnSetIPRateX1_Click;
            btnSetIPRateX2.Click += btnSetIPRateX2_Click;
            btnDTM.Click += btnDTM_Click;
            btnError1.Click += btnError1_Click;

            // Factory
            AddChildren(dpFactory, lbPassFactory, tbPCFactory, btnConFactory, tbFactory, tbStartmenu, btnShowStartMenu);
            btnConFactory.Click += btnConFactory_Click;
            btnShowStartMenu.Click += btnShowStartMenu_Click;

            // Temperature
            AddChildren(dpTemperature, tbHinweisTemperature, gridT1en, gridT2en, gridT3en, btnOpenTemp);
            AddChildren(gridT1en, lbLowerT1, tbT1LB, lbUpperT1, tbT1UB, tbNameT1);
            AddChildren(gridT2en, lbLowerT2, tbT2LB, lbUpperT2, tbT2UB, tbNameT2);
            AddChildren(gridT3en, lbLowerT3, tbT3LB, lbUpperT3, tbT3UB, tbNameT3);
            tbNameT1.TextChanged += tbNameT1_TextChanged;
            tbNameT2.TextChanged += tbNameT2_TextChanged;
            tbNameT3.TextChanged += tbNameT3_TextChanged;
            btnOpenTemp.Click += btnOpenTemp_Click;

            // Spreadsheet transfer
            cbExcelTrigger.Items.Add(cbiMan);
            cbExcelTrigger.Items.Add(cbiKeyboard);
            cbExcelTrigger.Items.Add(cbiTimer);
            cbExcelTrigger.Items.Add(cbiExtTrigger);
            AddChildren(dpExcelTransfer, rbtnExcelMod, rbtnExcelMan, cbExcelTrigger, lbTyp1, tbTrigger, lbSpalte,
                tbExcAdrCol, tbZeilenadresse, lbZeile, tbExcAdrRow, tbTimeSpan, lbTimeStep, tbHinweisExcel,
                btnSetExcelRow);
            rbtnExcelMod.Click += rbtnExcelMod_Click;
            rbtnExcelMan.Click += rbtnExcelMan_Click;
            cbExcelTrigger.SelectionChanged += cbExcelTrigger_SelectionChanged;
            cbiMan.Selected += ComboBoxItem_Selected;
            btnSetExcelRow.Click += btnSetExcelRow_Click;

            // Settings X1
            Grid settingsX1 = new Grid();
            TabMFPSettingsX1.Content = settingsX1;
            AddChildren(settingsX1, lbX1Enabled, tglbtnX1En, rbtnResolutionMFP, rbtnGridMFP, rbtnAdjustmentMFP,
                rbtnDefinitionMFP, dpProbeValue1X1, dpProbeValue2X1, dpResolutionX1, dpGridX1, dpAdjustmentX1,
                dpDefinitionX1);
            AddChildren(dpProbeValue1X1, tbPV1X1, btnSetTKVal1X1);
            AddChildren(dpProbeValue2X1, tbPV2X1, btnSetTKVal2X1);
            AddChildren(dpResolutionX1, rbtnMX1, rbtnMMX1, rbtnUMX1, lbResX1, btnResPlusX1, btnResMinusX1, rbtnINCHX1,
                rbtnMILX1, rbtnGaugeX1);
            AddChildren(dpGridX1, tbDefGridX1, lbGridX1, tbPeriodeX1, tbRefPointX1, tglbtnRefPntX1, lbRefPntX1,
                btnSetGridX1);
            AddChildren(dpAdjustmentX1, lbPasswortAdj, tbAdjX1, btnOpenAdjX1, tbAdjustmentX1);
            AddChildren(dpDefinitionX1, tbBerechnungX1, cbCalcX1, cbChannelC2X1, lbCoeffX1, tbBordersX1, lbPresetX1,
                tbCoeffX1, tbPresetX1, lbLowerBorderX1, tbLTX1, lbUpperBorderX1, tbUTX1);
            tglbtnX1En.Click += tglbtnX1En_Click;
            rbtnResolutionMFP.Click += rbtnResolutionMFP_Click;
            rbtnGridMFP.Click += rbtnGridMFP_Click;
            rbtnAdjustmentMFP.Click += rbtnAdjustmentMFP_Click;
            rbtnDefinitionMFP.Click += rbtnDefinitionMFP_Click;
            btnSetTKVal1X1.Click += btnSetTKVal1X1_Click;
            btnSetTKVal2X1.Click += btnSetTKVal2X1_Click;
            btnResPlusX1.Click += btnResPlusX1_Click;
            btnResMinusX1.Click += btnResMinusX1_Click;
            tglbtnRefPntX1.Click += tglbtnRefPntX1_Click;
            btnSetGridX1.Click += btnSetGridX1_Click;
            tbAdjX1.KeyDown += tbAdjX1_KeyDown;
            btnOpenAdjX1.Click += btnOpenAdjX1_Click;
            cbCalcX1.SelectionChanged += cbCalcX1_SelectionChanged;
            tbCoeffX1.TextChanged += tbCoeffX1_TextChanged;
            tbPresetX1.TextChanged += tbPresetX1_TextChanged;

            // Settings X2
            Grid settingsX2 = new Grid();
            TabMFPSettingsX2.Content = settingsX2;
            AddChildren(settingsX2, lbX2Enabled, tglbtnX2En, rbtnResolutionX2, rbtnGridX2, rbtnDefinitionX2,
                dpProbeValue1X2, dpProbeValue2X2, dpResolutionX2, dpGridX2, dpDefinitionX2);
            AddChildren(dpProbeValue1X2, tbPV1X2, btnSetTKVal1X2);
            AddChildren(dpProbeValue2X2, tbPV2X2, btnSetTKVal2X2);
            AddChildren(dpResolutionX2, rbtnMX2, rbtnMMX2, rbtnUMX2, lbResX2, btnResPlusX2, btnResMinusX2, rbtnINCHX2,
                rbtnMILX2, rbtnGaugeX2);
            AddChildren(dpGridX2, tbDefGridX2, lbGridX2, tbPeriodeX2, tbRefPointX2, tglbtnRefPntX2, lbRefPntX2,
                btnSetGridX2, lbResetErrX2, btnSetIPCLE);
            AddChildren(dpDefinitionX2, tbBerechnungX2, cbCalcX2, cbChannelC2X2, lbCoeffX2, tbBordersX2, lbPresetX2,
                tbCoeffX2, tbPresetX2, lbLowerBorderX2, tbLTX2, lbUpperBorderX2, tbUTX2);
            tglbtnX2En.Click += tglbtnX2En_Click;
            rbtnResolutionX2.Click += rbtnResolutionX2_Click;
            rbtnGridX2.Click += rbtnGridX2_Click;
            rbtnDefinitionX2.Click += rbtnDefinitionX2_Click;
            btnSetTKVal1X2.Click += btnSetTKVal1X2_Click;
            btnSetTKVal2X2.Click += btnSetTKVal2X2_Click;
            btnResPlusX2.Click += btnResPlusX2_Click;
            btnResMinusX2.Click += btnResMinusX2_Click;
            tglbtnRefPntX2.Click += tglbtnRefPntX2_Click;
            btnSetGridX2.Click += btnSetGridX2_Click;
            btnSetIPCLE.Click += btnSetIPCLE_Click;
            cbCalcX2.SelectionChanged += cbCalcX2_SelectionChanged;
            tbCoeffX2.TextChanged += tbCoeffX2_TextChanged;
            tbPresetX2.TextChanged += tbPresetX2_TextChanged;

            // Settings Y1
            Grid settingsY1 = new Grid();
            TabMFPSettingsY1.Content = settingsY1;
            AddChildren(settingsY1, lbY1Enabled, tglbtnY1En, rbtnDefinitionY1, rbtnResolutionY1, rbtnGridY1,
                dpResolutionY1, dpGridY1, dpDefinitionY1);
            AddChildren(dpResolutionY1, rbtnMY1, rbtnMMY1, rbtnUMY1, lbResY1, btnResPlusY1, btnResMinusY1, rbtnINCHY1,
                rbtnMILY1, rbtnGaugeY1);
            AddChildren(dpGridY1, tbDefGridY1, lbGridY1, tbPeriodeY1, tbRefPointY1, tglbtnRefPntY1, lbRefPntY1,
                btnSetGridY1);
            AddChildren(dpDefinitionY1, tbBerechnungY1, cbCalcY1, cbChannelC2Y1, lbCoeffY1, tbBordersY1, lbPresetY1,
                tbCoeffY1, tbPresetY1, lbLowerBorderY1, tbLTY1, lbUpperBorderY1, tbUTY1);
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

            // Settings Y2
            Grid settingsY2 = new Grid();
            TabMFPSettingsY2.Content = settingsY2;
            AddChildren(settingsY2, lbY2Enabled, tglbtnY2En, rbtnResolutionY2, rbtnDefinitionY2, rbtnGridY2,
                dpResolutionY2, dpGridY2, dpDefinitionY2);
            AddChildren(dpResolutionY2, rbtnMY2, rbtnMMY2, rbtnUMY2, lbResY2, btnResPlusY2, btnResMinusY2, rbtnINCHY2,
                rbtnMILY2, rbtnGaugeY2);
            AddChildren(dpGridY2, tbDefGridY2, lbGridY2, tbPeriodeY2, tbRefPointY2, tglbtnRefPntY2, lbRefPntY2,
                btnSetGridY2);
            AddChildren(dpDefinitionY2, tbBerechnungY2, cbCalcY2, cbChannelC2Y2, lbCoeffY2, tbBordersY2, lbPresetY2,
                tbCoeffY2, tbPresetY2, lbLowerBorderY2, tbLTY2, lbUpperBorderY2, tbUTY2);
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

            // Settings analog channel
            Grid settingsDallavel = new Grid();
            TabMFPDallavel.Content = settingsDallavel;
            AddChildren(settingsDallavel, lbDallavelEnabled, tglbtnDallavelEn, rbtnResolutionDallavel, rbtnDefinitionDallavel,
                rbtnGridDallavel, dpResolutionDallavel, dpDefinitionDallavel, lbtesaMesswert);
            AddChildren(dpResolutionDallavel, rbtnMY3, rbtnMMY3, rbtnUMY3, lbResY3, btnResPlusY3, btnResMinusY3,
                rbtnINCHY3, rbtnMILY3, rbtnGaugeY3);
            AddChildren(dpDefinitionDallavel, tbBerechnungY3, cbCalcY3, cbChannelC2Y3, lbCoeffY3, tbBordersY3, lbPresetY3,
                tbCoeffY3, tbPresetY3, lbLowerBorderY3, tbLTY3, lbUpperBorderY3, tbUTY3);
            tglbtnDallavelEn.Click += tglbtnDallavelEn_Click;
            rbtnResolutionDallavel.Click += rbtnResolutionY2_Click;
            rbtnDefinitionDallavel.Click += rbtnDefinitionY2_Click;
            rbtnGridDallavel.Click += rbtnGridY2_Click;
            btnResPlusY3.Click += btnResPlusY2_Click;
            btnResMinusY3.Click += btnResMinusY2_Click;
            cbCalcY3.SelectionChanged += cbCalcY2_SelectionChanged;
            tbCoeffY3.TextChanged += tbCoeffY2_TextChanged;
            tbPresetY3.TextChanged += tbPresetY2_TextChanged;

            // Program information tab
            Grid programInformation = new Grid();
            TabRALVIDORConnect.Content = programInformation;
            TabRALVIDORConnect.GotFocus += TabRALVIDORConnect_GotFocus;
            AddChildren(programInformation, lbDeviceName, lbKennung, lbSerialnumber, lbSnr, lbFirmwareVersion, lbFiV,
                tbImpressum, lbVersion1, lbVersion, lbDeviceInformation, lbPrograminformation, tbRights, rbtnDeutsch,
                rbtnEnglisch);
            rbtnDeutsch.Click += rbtnDeutsch_Click;
            rbtnEnglisch.Click += rbtnEnglisch_Click;
        }
    }
}
