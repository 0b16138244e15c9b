/*
 * Window code-behind that reads and writes a motor controller's parameters and a drive's
 * configuration through a shared Dev_Com_PU4x device, shows its live measurement and end switch
 * states, and can run a back-and-forth run-in motion. Reads and writes are spread over
 * DispatcherTimer ticks: a button click resets the shared apt counter or validates input, then a
 * timer sends one command string per tick from paired command arrays and, for reads, copies the
 * device's replies into the text boxes on a final tick. A 100 ms measurement timer polls the
 * device for its current value, positioning mode and end switch flags whenever a device has been
 * supplied. The device must be handed in through SetDevice before any button is used, and
 * Window_Closing stops the timers, ends the run-in loop and drops the device reference. UI texts
 * come from frameMotorConfig, indexed by the language chosen in run.ini.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für MotorConfig.xaml
    /// </summary>
    public partial class MotorConfig : Window
    {
        // Sprach-Frame anlegen
        frameMotorConfig Language;

        //Strings für den Motorregler
        public string[] ReadOnly = { "ip1,0", "ip2,0", "ip3,0", "ip4,0", "ip5,0", "ip6,0", "ip13,0", "ip7,0", "ip8,0", "ip9,0", "ip10,0", "ip11,0", "ip12,0", "ip14,0" };
        /// <summary>
        /// Write prefixes pair by index with the ReadOnly query strings, so one index addresses the
        /// same controller parameter in both directions; btnSetParMotor_Click appends the value,
        /// e.g. "sp1,0," + "16" gives "sp1,0,16". Indices 0 to 5 and 7 to 12 carry the parameter of
        /// the same number plus one or equal, but index 6 carries parameter 13 and index 13
        /// parameter 14.
        /// </summary>
        public string[] WriteOnly = { "sp1,0,", "sp2,0,", "sp3,0,", "sp4,0,", "sp5,0,", "sp6,0,", "sp13,0,", "sp7,0,", "sp8,0,", "sp9,0,", "sp10,0,", "sp11,0,", "sp12,0," , "sp14,0,"};
        /// <summary>
        /// Replies gathered by dispatcherTimer_Tick; only indices 0 to 12 are filled, and a reply
        /// that cannot be fetched is stored as "0".
        /// </summary>
        public string[] ReadData = { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };
        /// <summary>
        /// Complete command strings built by btnSetParMotor_Click and sent one per SettingTimer
        /// tick, indices 0 to 12.
        /// </summary>
        public string[] WriteData = { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        /// <summary>
        /// Presets for the cbExtTrigger selection, in text box order tbPRegler, tbIRegler,
        /// tbPeakCur, tbNoCur, tbErrorVer, tbAccSet, tbDecSet, tbRPM, tbPPRegler, tbPDRegler,
        /// tbSRRate, tbCIRegler, tbCorr; each preset has 13 entries and every value lies inside the
        /// range btnSetParMotor_Click accepts for its field.
        /// </summary>
        public string[] DefaultBMG = { "16", "5", "2500", "2500", "400", "1000", "30000", "5000", "100", "9", "1", "50", "20" };
        public string[] DefaultMFP100 = { "12", "12", "3000", "930", "400", "1000", "30000", "8000", "22", "12", "1", "40", "20" };
        public string[] DefaultMFP50 = { "4", "8", "3000", "410", "400", "1000", "1000", "10000", "100", "2", "1", "30", "20" };
        public string[] DefaultMFP30 = { "4", "8", "3000", "410", "400", "1000", "1000", "10000", "100", "6", "1", "40", "20" };
        /// <summary>
        /// Fallback set loaded at start, by selection index 0, and in place of any out-of-range
        /// value in btnSetParMotor_Click.
        /// </summary>
        public string[] Default = { "", "", "", "", "", "", "", "", "", "", "", "", "", "" };

        //Strings für den Antriebsregler
        public string[] ReadOnlyDrive = { "CONFRD,0,9", "CONFRD,0,10", "CONFRD,0,11", "CONFRD,0,12"};
        /// <summary>
        /// Drive configuration writes, paired by index with the CONFRD queries for entries 9 to 12
        /// and completed with the value in btnSetParDrive_Click, e.g. "CONFWR,0,10," + "42.9206".
        /// </summary>
        public string[] WriteOnlyDrive = { "CONFWR,0,9,", "CONFWR,0,10,", "CONFWR,0,11,", "CONFWR,0,12," };
        /// <summary>
        /// Filled by ReadDriveTimer_Tick from Device.ConfValue, one entry per tick after its query.
        /// </summary>
        public string[] ReadDataDrive = { "", "", "", "" };
        /// <summary>
        /// Commands built by btnSetParDrive_Click and sent one per SetDriveTimer tick.
        /// </summary>
        public string[] WriteDataDrive = { "", "", "", "" };

        /// <summary>
        /// Drive presets in the order tbIpU, tbFGear, tbRiemen, tbFShaft; decimals use a dot, the
        /// same form btnSetParDrive_Click sends, and all values fall inside its accepted ranges.
        /// </summary>
        public string[] DefaultBMGDrive = { "3000", "42.9206", "1", "140.1" };
        public string[] DefaultMFP100Drive = { "3000", "133.531", "1.000", "1.000" };
        public string[] DefaultMFP50Drive = { "3000", "42.921", "0.960", "0.500" };
        public string[] DefaultMFP30Drive = { "3000", "66.220", "1.200", "0.500" };
        /// <summary>
        /// Drive fallback, used the same way as Default.
        /// </summary>
        public string[] DefaultDrive = { "", "", "", "" };

        // DispatcherTimer setup
        DispatcherTimer dispatcherTimer = new DispatcherTimer();
        /// <summary>
        /// Each timer drives one multi-step exchange: dispatcherTimer reads motor parameters,
        /// SettingTimer writes them, ReadDriveTimer and SetDriveTimer do the same for the drive,
        /// and MeasureTimer polls the live value. MotStatusTimer is given an interval in the
        /// constructor and stopped in btnStopEL_Click; its tick handler is empty.
        /// </summary>
        DispatcherTimer SettingTimer = new DispatcherTimer();
        DispatcherTimer SetDriveTimer = new DispatcherTimer();
        DispatcherTimer ReadDriveTimer = new DispatcherTimer();
        DispatcherTimer MeasureTimer = new DispatcherTimer();
        DispatcherTimer MotStatusTimer = new DispatcherTimer();

        /// <summary>
        /// Runs the dispatcher's pending work from inside a long-running handler; btnStartEL_Click
        /// uses it so the window keeps handling clicks, including the stop button, while its loop
        /// spins.
        /// </summary>
        public static class DoEvents
        {
            /// <summary>
            /// PushFrame blocks in a nested loop until ExitFrame clears Continue; because ExitFrame
            /// is queued at Background priority, waiting input and render messages of higher
            /// priority are processed first.
            /// </summary>
            public static void Do()
            {
                // Create new nested message pump.
                DispatcherFrame nestedFrame = new DispatcherFrame();

                // Dispatch a callback to the current message queue, when getting called,
                // this callback will end the nested message loop. 
                // note that the priority of this callback should be lower than the that of UI event messages.
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), nestedFrame);

                // pump the nested message loop, the nested message loop will 
                // immediately process the messages left inside the message queue.
                Dispatcher.PushFrame(nestedFrame);
            }

            /// <summary>
            /// Callback queued by Do; the state argument is the frame Do pushed, and setting its
            /// Continue to false makes PushFrame return. The null result is not used by Do.
            /// </summary>
            public static Object ExitFrame(Object state)
            {
                DispatcherFrame frame = (DispatcherFrame)state;

                // Exit the nested message loop.
                frame.Continue = false;
                return null;
            }
        }

        /// <summary>
        /// Settings file read only in the constructor, for the start language.
        /// </summary>
        IniFile RunIni = new IniFile("run.ini");

        // Konstruktor
        public MotorConfig()
        {
            InitializeComponent();

            Language = new frameMotorConfig();

            // "Deutsch" selects index 0 and "Englisch" index 1; any other value shows German texts
            // while LanguageFlag keeps its default 0, so message boxes are German too.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
                LanguageFlag = 0;
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                ChangeLanguage(1);
                LanguageFlag = 1;
            }
            else
            {
                ChangeLanguage(0);
            }

            // Starts in relative mode; MeasureTimer_Tick later overwrites the choice from
            // Device.PosiArt once a device is open.
            rbtnRelativPos.IsChecked = true;

            // Fields start from the Default set, the same values selection index 0 of cbExtTrigger
            // loads.
            tbPRegler.Text = Default[0];
            tbIRegler.Text = Default[1];
            tbPeakCur.Text = Default[2];
            tbNoCur.Text = Default[3];
            tbErrorVer.Text = Default[4];
            tbAccSet.Text = Default[5];
            tbDecSet.Text = Default[6];
            tbRPM.Text = Default[7];
            tbPPRegler.Text = Default[8];
            tbPDRegler.Text = Default[9];
            tbSRRate.Text = Default[10];
            tbCIRegler.Text = Default[11];
            tbCorr.Text = Default[12];

            tbIpU.Text = DefaultDrive[0];
            tbFGear.Text = DefaultDrive[1];
            tbRiemen.Text = DefaultDrive[2];
            tbFShaft.Text = DefaultDrive[3];

            // The set buttons stay disabled until the matching read button has been clicked with
            // an open device, so writing is offered only after a read was started.
            btnSetParMotor.IsEnabled = false;
            btnSetParDrive.IsEnabled = false;


            // Handlers are wired once here; the command timers get their intervals just before
            // each Start, so only MeasureTimer and MotStatusTimer get theirs in the constructor.
            dispatcherTimer.Tick += dispatcherTimer_Tick;
            ReadDriveTimer.Tick += ReadDriveTimer_Tick;
            SettingTimer.Tick += SettingTimer_Tick;
            SetDriveTimer.Tick += SetDriveTimer_Tick;

            // MeasureTimer runs from construction on at 100 ms; its tick skips all work while
            // Device is null, which it is until SetDevice is called.
            MeasureTimer.Tick += MeasureTimer_Tick;
            MeasureTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            MeasureTimer.Start();

            MotStatusTimer.Tick += MotStatusTimer_Tick;
            MotStatusTimer.Interval = new TimeSpan(0, 0, 0, 0, 500);
        }

        // Programm zur automatischen Sprachanpassung
        private void ChangeLanguage(int IDXLanguage)
        {
            // Each frameMotorConfig member is an array indexed by language, with 0 for German and
            // 1 for English as chosen in the constructor.
            Window.Title = Language.Window[IDXLanguage];
            gbMotorparameter.Header = Language.gbMotorparameter[IDXLanguage];
            lbPRegler.Content = Language.lbPRegler[IDXLanguage];
            lbIRegler.Content = Language.lbIRegler[IDXLanguage];
            lbPeakCurr.Content = Language.lbPeakCurr[IDXLanguage];
            lbNormalCurr.Content = Language.lbNormalCurr[IDXLanguage];
            lbErrorFrames.Content = Language.lbErrorFrames[IDXLanguage];
            lbAcceleration.Content = Language.lbAcceleration[IDXLanguage];
            lbDecaleration.Content = Language.lbDecaleration[IDXLanguage];
            lbRPM.Content = Language.lbRPM[IDXLanguage];
            lbPPRegler.Content = Language.lbPPRegler[IDXLanguage];
            lbPDRegler.Content = Language.lbPDRegler[IDXLanguage];
            lbSRRegler.Content = Language.lbSRRegler[IDXLanguage];
            lbCIRegler.Content = Language.lbCIRegler[IDXLanguage];
            lbCorr.Content = Language.lbCorr[IDXLanguage];
            btnSetParMotor.Content = Language.btnSetParMotor[IDXLanguage];
            btnReadParMotor.Content = Language.btnReadParMotor[IDXLanguage];
            gbAntriebsparameter.Header = Language.gbAntriebsparameter[IDXLanguage];
            lbIpU.Content = Language.lbIpU[IDXLanguage];
            lbGear.Content = Language.lbGear[IDXLanguage];
            lbBelt.Content = Language.lbBelt[IDXLanguage];
            lbSpindle.Content = Language.lbSpindle[IDXLanguage];
            btnSetParDrive.Content = Language.btnSetParDrive[IDXLanguage];
            btnReadDrive.Content = Language.btnReadDrive[IDXLanguage];
            gbISTValue.Header = Language.gbISTValue[IDXLanguage];
            gbDriveStatus.Header = Language.gbDriveStatus[IDXLanguage];
            lbESOMotorConfig.Content = Language.lbESOMotorConfig[IDXLanguage];
            lbESUMotorConfig.Content = Language.lbESUMotorConfig[IDXLanguage];
            gbTest.Header = Language.gbTest[IDXLanguage];
            btnSetDrive.Content = Language.btnSetDrive[IDXLanguage];
            rbtnRelativPos.Content = Language.rbtnRelativPos[IDXLanguage];
            rbtnAbsolutPos.Content = Language.rbtnAbsolutPos[IDXLanguage];
            gbVorauswahl.Header = Language.gbVorauswahl[IDXLanguage];
            cbiDefault.Content = Language.cbiDefault[IDXLanguage];
            gbEinlaufmodus.Header = Language.gbEinlaufmodus[IDXLanguage];
            lbStart.Content = Language.lbStart[IDXLanguage];
            lbStop.Content = Language.lbStop[IDXLanguage];
            lbVelocity.Content = Language.lbVelocity[IDXLanguage];
            btnStartEL.Content = Language.btnStartEL[IDXLanguage];
            btnStopEL.Content = Language.btnStopEL[IDXLanguage];
        }

        /// <summary>
        /// Public flag not read by the handlers in this class.
        /// </summary>
        public bool ElM = false;

        private void rbtnRelativPos_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// Set through SetDevice and cleared by ClearDevice; null until then, and every button
        /// handler dereferences it without a null test.
        /// </summary>
        private Dev_Com_PU4x Device;
        /// <summary>
        /// Step counter shared by all four command sequences; each start resets it to 0, and two
        /// sequences running at once would advance the same counter.
        /// </summary>
        int apt = 0;
        /// <summary>
        /// Index into Language's message arrays; stays 0 unless run.ini selects English.
        /// </summary>
        public int LanguageFlag;

        /// <summary>
        /// Starts a 13-step read: apt is reset, then dispatcherTimer sends one query every 200 ms
        /// and fills the text boxes on its 14th tick. Enabling btnSetParMotor here is what unlocks
        /// writing motor values.
        /// </summary>
        private void btnReadParMotor_Click(object sender, RoutedEventArgs e)
        {
            apt = 0;
            if (Device.IsOpen() == 1)
            {
                btnSetParMotor.IsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                dispatcherTimer.Start();

            }
            else
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
        }

        /// <summary>
        /// Stores the caller's device object for all handlers and MeasureTimer_Tick; the ref
        /// parameter is only read, so the caller's variable is not changed.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;
        }

        /// <summary>
        /// Dropping the reference stops MeasureTimer_Tick from polling and ends the run-in loop in
        /// btnStartEL_Click, which tests Device for null on every pass; the button handlers need
        /// SetDevice again before use.
        /// </summary>
        public void ClearDevice()
        {
            Device = null;
        }

        /// <summary>
        /// Ticks 1 to 13 each send one query, ReadOnly[0] to ReadOnly[12]; the following tick
        /// copies Device.IPvalueID[0..12] into ReadData and the text boxes, then stops. With a 200
        /// ms interval the whole read takes 14 ticks, about 2.8 seconds.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (apt < (13))
            {
                Device.SetCommand(ReadOnly[apt]);
                apt++;
            }
            else
            {

                for (int i = 0; i < apt; i++)
                {
                    try
                    {
                        // Any exception while fetching a reply stores "0" for that entry instead
                        // of aborting the read.
                        ReadData[i] = Device.IPvalueID[i];
                    }
                    catch
                    {
                        ReadData[i] = "0";
                    }

                    // The boxes are refreshed on every pass of the loop, so after the last pass
                    // they show all 13 entries; tbDecSet takes entry 12 (query "ip12,0"), tbRPM
                    // entry 6 (query "ip13,0"), and tbPPRegler to tbCorr entries 7 to 11.
                    tbPRegler.Text = ReadData[0];
                    tbIRegler.Text = ReadData[1];
                    tbPeakCur.Text = ReadData[2];
                    tbNoCur.Text = ReadData[3];
                    tbErrorVer.Text = ReadData[4];
                    tbAccSet.Text = ReadData[5];
                    tbDecSet.Text = ReadData[12];
                    tbRPM.Text = ReadData[6];
                    tbPPRegler.Text = ReadData[7];
                    tbPDRegler.Text = ReadData[8];
                    tbSRRate.Text = ReadData[9];
                    tbCIRegler.Text = ReadData[10];
                    tbCorr.Text = ReadData[11];
                }

                // Resetting apt and clearing the wait cursor mark the read as finished.
                apt = 0;
                dispatcherTimer.Stop();
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Sends WriteData[0] to WriteData[12], one per tick at 150 ms, and stops on the 14th tick;
        /// it sends whatever btnSetParMotor_Click last built into the array.
        /// </summary>
        private void SettingTimer_Tick(object sender, EventArgs e)
        {
            if (apt < (13))
            {
                Device.SetCommand(WriteData[apt]);
                apt++;
            }
            else
            {
                apt = 0;
                SettingTimer.Stop();
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Validates the 13 motor fields in order and builds WriteData before starting
        /// SettingTimer. A number outside its range is replaced in the box and in the command by
        /// the Default entry, e.g. tbPRegler "300" is above 255 and falls back. Text that is not an
        /// integer, including an empty box, makes Convert.ToInt32 throw; the catch shows
        /// msgBErrorReset and nothing is sent, though entries built before the failing field stay
        /// in WriteData.
        /// </summary>
        private void btnSetParMotor_Click(object sender, RoutedEventArgs e)
        {
            int val = 0;
            bool commandFailed = false;

            if (Device.IsOpen() == 1)
            {
                try
                {
                    val = Convert.ToInt32(tbPRegler.Text);
                    // Limits are exclusive on both sides, so this field accepts 1 to 255; "0" and
                    // "256" both fall back to the default.
                    if ((val > 0) && (val < 256))
                    {
                        WriteData[0] = WriteOnly[0] + tbPRegler.Text;
                    }
                    else
                    {
                        tbPRegler.Text = Default[0];
                        WriteData[0] = WriteOnly[0] + Default[0];
                    }

                    val = Convert.ToInt32(tbIRegler.Text);
                    if ((val > 0) && (val < 256))
                    {
                        WriteData[1] = WriteOnly[1] + tbIRegler.Text;
                    }
                    else
                    {
                        tbIRegler.Text = Default[1];
                        WriteData[1] = WriteOnly[1] + Default[1];
                    }

                    val = Convert.ToInt32(tbPeakCur.Text);
                    // Current fields accept 1 to 12000.
                    if ((val > 0) && (val < 12001))
                    {
                        WriteData[2] = WriteOnly[2] + tbPeakCur.Text;
                    }
                    else
                    {
                        tbPeakCur.Text = Default[2];
                        WriteData[2] = WriteOnly[2] + Default[2];
                    }

                    val = Convert.ToInt32(tbNoCur.Text);
                    if ((val > 0) && (val < 12001))
                    {
                        WriteData[3] = WriteOnly[3] + tbNoCur.Text;
                    }
                    else
                    {
                        tbNoCur.Text = Default[3];
                        WriteData[3] = WriteOnly[3] + Default[3];
                    }

                    val = Convert.ToInt32(tbErrorVer.Text);
                    // Accepts 1 to 1000.
                    if ((val > 0) && (val < 1001))
                    {
                        WriteData[4] = WriteOnly[4] + tbErrorVer.Text;
                    }
                    else
                    {
                        tbErrorVer.Text = Default[4];
                        WriteData[4] = WriteOnly[4] + Default[4];
                    }

                    val = Convert.ToInt32(tbAccSet.Text);
                    // Acceleration, deceleration and speed each accept 1 to 30000.
                    if ((val > 0) && (val < 30001))
                    {
                        WriteData[5] = WriteOnly[5] + tbAccSet.Text;
                    }
                    else
                    {
                        tbAccSet.Text = Default[5];
                        WriteData[5] = WriteOnly[5] + Default[5];
                    }

                    // tbDecSet goes into index 6, whose prefix is "sp13,0,", and tbRPM into index
                    // 7 with "sp7,0,".
                    val = Convert.ToInt32(tbDecSet.Text);
                    if ((val > 0) && (val < 30001))
                    {
                        WriteData[6] = WriteOnly[6] + tbDecSet.Text;
                    }
                    else
                    {
                        tbDecSet.Text = Default[6];
                        WriteData[6] = WriteOnly[6] + Default[6];
                    }

                    val = Convert.ToInt32(tbRPM.Text);
                    if ((val > 0) && (val < 30001))
                    {
                        WriteData[7] = WriteOnly[7] + tbRPM.Text;
                    }
                    else
                    {
                        tbRPM.Text = Default[7];
                        WriteData[7] = WriteOnly[7] + Default[7];
                    }

                    val = Convert.ToInt32(tbPPRegler.Text);
                    if ((val > 0) && (val < 256))
                    {
                        WriteData[8] = WriteOnly[8] + tbPPRegler.Text;
                    }
                    else
                    {
                        tbPPRegler.Text = Default[8];
                        WriteData[8] = WriteOnly[8] + Default[8];
                    }

                    val = Convert.ToInt32(tbPDRegler.Text);
                    if ((val > 0) && (val < 256))
                    {
                        WriteData[9] = WriteOnly[9] + tbPDRegler.Text;
                    }
                    else
                    {
                        tbPDRegler.Text = Default[9];
                        WriteData[9] = WriteOnly[9] + Default[9];
                    }

                    val = Convert.ToInt32(tbSRRate.Text);
                    // Accepts 1 to 20 only.
                    if ((val > 0) && (val < 21))
                    {
                        WriteData[10] = WriteOnly[10] + tbSRRate.Text;
                    }
                    else
                    {
                        tbSRRate.Text = Default[10];
                        WriteData[10] = WriteOnly[10] + Default[10];
                    }

                    val = Convert.ToInt32(tbCIRegler.Text);
                    if ((val > 0) && (val < 256))
                    {
                        WriteData[11] = WriteOnly[11] + tbCIRegler.Text;
                    }
                    else
                    {
                        tbCIRegler.Text = Default[11];
                        WriteData[11] = WriteOnly[11] + Default[11];
                    }

                    val = Convert.ToInt32(tbCorr.Text);
                    // Accepts 1 to 32767.
                    if ((val > 0) && (val < 32768))
                    {
                        WriteData[12] = WriteOnly[12] + tbCorr.Text;
                    }
                    else
                    {
                        tbCorr.Text = Default[12];
                        WriteData[12] = WriteOnly[12] + Default[12];
                    }
                }
                catch
                {
                    MessageBox.Show(Language.msgBErrorReset[LanguageFlag]);
                    commandFailed = true;
                }

                // Only a pass with no exception starts the write; apt is reset because
                // SettingTimer_Tick uses it as its step index.
                if (!commandFailed)
                {
                    apt = 0;
                    Mouse.OverrideCursor = Cursors.Wait;
                    SettingTimer.Interval = new TimeSpan(0, 0, 0, 0, 150);
                    SettingTimer.Start();
                }
            }
            else
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
        }

        /// <summary>
        /// Fills all 17 text boxes from one preset set: index 0 Default, 1 MFP30, 2 MFP50, 3
        /// MFP100, 4 BMG; any other index, such as -1 when nothing is selected, changes nothing.
        /// Nothing reaches the device until a set button is clicked.
        /// </summary>
        private void cbExtTrigger_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            switch (cbExtTrigger.SelectedIndex)
            {
                case 0:
                    tbPRegler.Text = Default[0];
                    tbIRegler.Text = Default[1];
                    tbPeakCur.Text = Default[2];
                    tbNoCur.Text = Default[3];
                    tbErrorVer.Text = Default[4];
                    tbAccSet.Text = Default[5];
                    tbDecSet.Text = Default[6];
                    tbRPM.Text = Default[7];
                    tbPPRegler.Text = Default[8];
                    tbPDRegler.Text = Default[9];
                    tbSRRate.Text = Default[10];
                    tbCIRegler.Text = Default[11];
                    tbCorr.Text = Default[12];

                    tbIpU.Text = DefaultDrive[0];
                    tbFGear.Text = DefaultDrive[1];
                    tbRiemen.Text = DefaultDrive[2];
                    tbFShaft.Text = DefaultDrive[3];
                    break;

                case 1:
                    tbPRegler.Text = DefaultMFP30[0];
                    tbIRegler.Text = DefaultMFP30[1];
                    tbPeakCur.Text = DefaultMFP30[2];
                    tbNoCur.Text = DefaultMFP30[3];
                    tbErrorVer.Text = DefaultMFP30[4];
                    tbAccSet.Text = DefaultMFP30[5];
                    tbDecSet.Text = DefaultMFP30[6];
                    tbRPM.Text = DefaultMFP30[7];
                    tbPPRegler.Text = DefaultMFP30[8];
                    tbPDRegler.Text = DefaultMFP30[9];
                    tbSRRate.Text = DefaultMFP30[10];
                    tbCIRegler.Text = DefaultMFP30[11];
                    tbCorr.Text = DefaultMFP30[12];

                    tbIpU.Text = DefaultMFP30Drive[0];
                    tbFGear.Text = DefaultMFP30Drive[1];
                    tbRiemen.Text = DefaultMFP30Drive[2];
                    tbFShaft.Text = DefaultMFP30Drive[3];
                    break;

                case 2:
                    tbPRegler.Text = DefaultMFP50[0];
                    tbIRegler.Text = DefaultMFP50[1];
                    tbPeakCur.Text = DefaultMFP50[2];
                    tbNoCur.Text = DefaultMFP50[3];
                    tbErrorVer.Text = DefaultMFP50[4];
                    tbAccSet.Text = DefaultMFP50[5];
                    tbDecSet.Text = DefaultMFP50[6];
                    tbRPM.Text = DefaultMFP50[7];
                    tbPPRegler.Text = DefaultMFP50[8];
                    tbPDRegler.Text = DefaultMFP50[9];
                    tbSRRate.Text = DefaultMFP50[10];
                    tbCIRegler.Text = DefaultMFP50[11];
                    tbCorr.Text = DefaultMFP50[12];

                    tbIpU.Text = DefaultMFP50Drive[0];
                    tbFGear.Text = DefaultMFP50Drive[1];
                    tbRiemen.Text = DefaultMFP50Drive[2];
                    tbFShaft.Text = DefaultMFP50Drive[3];
                    break;

                case 3:
                    tbPRegler.Text = DefaultMFP100[0];
                    tbIRegler.Text = DefaultMFP100[1];
                    tbPeakCur.Text = DefaultMFP100[2];
                    tbNoCur.Text = DefaultMFP100[3];
                    tbErrorVer.Text = DefaultMFP100[4];
                    tbAccSet.Text = DefaultMFP100[5];
                    tbDecSet.Text = DefaultMFP100[6];
                    tbRPM.Text = DefaultMFP100[7];
                    tbPPRegler.Text = DefaultMFP100[8];
                    tbPDRegler.Text = DefaultMFP100[9];
                    tbSRRate.Text = DefaultMFP100[10];
                    tbCIRegler.Text = DefaultMFP100[11];
                    tbCorr.Text = DefaultMFP100[12];

                    tbIpU.Text = DefaultMFP100Drive[0];
                    tbFGear.Text = DefaultMFP100Drive[1];
                    tbRiemen.Text = DefaultMFP100Drive[2];
                    tbFShaft.Text = DefaultMFP100Drive[3];
                    break;

                case 4:
                    tbPRegler.Text = DefaultBMG[0];
                    tbIRegler.Text = DefaultBMG[1];
                    tbPeakCur.Text = DefaultBMG[2];
                    tbNoCur.Text = DefaultBMG[3];
                    tbErrorVer.Text = DefaultBMG[4];
                    tbAccSet.Text = DefaultBMG[5];
                    tbDecSet.Text = DefaultBMG[6];
                    tbRPM.Text = DefaultBMG[7];
                    tbPPRegler.Text = DefaultBMG[8];
                    tbPDRegler.Text = DefaultBMG[9];
                    tbSRRate.Text = DefaultBMG[10];
                    tbCIRegler.Text = DefaultBMG[11];
                    tbCorr.Text = DefaultBMG[12];

                    tbIpU.Text = DefaultBMGDrive[0];
                    tbFGear.Text = DefaultBMGDrive[1];
                    tbRiemen.Text = DefaultBMGDrive[2];
                    tbFShaft.Text = DefaultBMGDrive[3];
                    break;
            }
        }

        //###############################################################
        //Antriebsregler
        //###############################################################
        private void btnSetDrive_Click(object sender, RoutedEventArgs e)
        {
            // Sends a test move for motor 0 to the position typed in tbTestPosi; dots are turned
            // into commas first, so "12.5" is passed as "12,5", the opposite of the drive
            // parameters, which are sent with a dot.
            string LocalValue;
            int LocalMotor = 0;

            if (Device.IsOpen() == 1)
            {
                LocalValue = tbTestPosi.Text.Replace(".", ",");
                Device.MotorPositionUp(LocalMotor, LocalValue);
            }
            else
            {
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
            }
        }

        /// <summary>
        /// Starts the drive read; MeasureTimer is paused for its duration and ReadDriveTimer_Tick
        /// restarts it at the end. Unlike the motor read, this enables btnSetParDrive.
        /// </summary>
        private void btnReadDrive_Click(object sender, RoutedEventArgs e)
        {
            apt = 0;
            if (Device.IsOpen() == 1)
            {
                btnSetParDrive.IsEnabled = true;
                Mouse.OverrideCursor = Cursors.Wait;
                ReadDriveTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                MeasureTimer.Stop();
                ReadDriveTimer.Start();
            }
            else
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
        }

        /// <summary>
        /// Validates the four drive fields and builds WriteDataDrive. tbIpU must be an integer from
        /// 1 to 9999; the three decimal fields accept a dot or a comma, are parsed with the
        /// invariant culture and sent with a dot, and must lie strictly between 0 and 10000 (gear)
        /// or 0 and 1000 (belt, shaft). Out-of-range values fall back to DefaultDrive; unparsable
        /// text shows msgBError and nothing is sent.
        /// </summary>
        private void btnSetParDrive_Click(object sender, RoutedEventArgs e)
        {
            int LocalvalA = 0;
            double LocalvalB = 0;
            string LocalString = "";
            bool commandFailed = false;

            if (Device.IsOpen() == 1)
            {
                try
                {
                    LocalvalA = Convert.ToInt32(tbIpU.Text);

                    if ((LocalvalA > 0) && (LocalvalA < 10000))
                    {
                        WriteDataDrive[0] = WriteOnlyDrive[0] + tbIpU.Text;
                    }
                    else
                    {
                        tbIpU.Text = DefaultDrive[0];
                        WriteDataDrive[0] = WriteOnlyDrive[0] + DefaultDrive[0];
                    }

                    // Every dot is first turned into a comma and every comma then into a dot, so
                    // "42,9206" and "42.9206" both become "42.9206" and parse to 42.9206; text
                    // with a group separator, such as "1,234.5", becomes "1.234.5" and throws.
                    LocalString = tbFGear.Text.Replace(".", ",");
                    LocalvalB = Convert.ToDouble(LocalString.Replace(",", "."), CultureInfo.InvariantCulture);
                    if ((LocalvalB > 0) && (LocalvalB < 10000))
                    {
                        WriteDataDrive[1] = WriteOnlyDrive[1] + LocalString.Replace(",", ".");
                    }
                    else
                    {
                        tbFGear.Text = DefaultDrive[1];
                        WriteDataDrive[1] = WriteOnlyDrive[1] + DefaultDrive[1];
                    }

                    LocalString = tbRiemen.Text.Replace(".", ",");
                    LocalvalB = Convert.ToDouble(LocalString.Replace(",", "."), CultureInfo.InvariantCulture);
                    if ((LocalvalB > 0) && (LocalvalB < 1000))
                    {
                        WriteDataDrive[2] = WriteOnlyDrive[2] + LocalString.Replace(",", ".");
                    }
                    else
                    {
                        tbRiemen.Text = DefaultDrive[2];
                        WriteDataDrive[2] = WriteOnlyDrive[2] + DefaultDrive[2];
                    }

                    LocalString = tbFShaft.Text.Replace(".", ",");
                    LocalvalB = Convert.ToDouble(LocalString.Replace(",", "."), CultureInfo.InvariantCulture);
                    if ((LocalvalB > 0) && (LocalvalB < 1000))
                    {
                        WriteDataDrive[3] = WriteOnlyDrive[3] + LocalString.Replace(",", ".");
                    }
                    else
                    {
                        tbFShaft.Text = DefaultDrive[3];
                        WriteDataDrive[3] = WriteOnlyDrive[3] + DefaultDrive[3];
                    }
                }
                catch
                {
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                    commandFailed = true;
                }

                // Only a pass with no exception starts SetDriveTimer, with apt reset as its step
                // index.
                if (!commandFailed)
                {
                    apt = 0;
                    Mouse.OverrideCursor = Cursors.Wait;
                    SetDriveTimer.Interval = new TimeSpan(0, 0, 0, 0, 200);
                    SetDriveTimer.Start();
                }
            }
            else
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
        }

        /// <summary>
        /// Runs six steps at 200 ms: with apt 0 it sends the CONFRD query for entry 9, with apt 1
        /// to 3 it stores Device.ConfValue in ReadDataDrive[apt-1] and sends the next query, with
        /// apt 4 it stores the last reply only, and with apt 5 it ends the read. Each reply is read
        /// one tick after its query was sent.
        /// </summary>
        private void ReadDriveTimer_Tick(object sender, EventArgs e)
        {
            if (apt > 4)
            {
                apt = 0;
                ReadDriveTimer.Stop();
                Mouse.OverrideCursor = null;

                tbIpU.Text = ReadDataDrive[0];
                tbFGear.Text = ReadDataDrive[1];
                tbRiemen.Text = ReadDataDrive[2];
                tbFShaft.Text = ReadDataDrive[3];
                // Clearing ConfValue keeps the last reply of this read from being taken for an
                // answer in the next one.
                Device.ConfValue = "";
                MeasureTimer.Start();
            }
            else
            {
                // Stopping before the step and starting after it restarts the 200 ms interval from
                // the end of the step.
                ReadDriveTimer.Stop();
                switch (apt)
                {
                    case 0:
                        Device.SetCommand(ReadOnlyDrive[apt]);
                        break;
                    case 1:
                        try
                        {
                            // Any exception while reading ConfValue stores "0" instead.
                            ReadDataDrive[apt - 1] = Device.ConfValue;
                        }
                        catch
                        {
                            ReadDataDrive[apt - 1] = "0";
                        }
                        Device.SetCommand(ReadOnlyDrive[apt]);
                        break;
                    case 2:
                        try
                        {
                            ReadDataDrive[apt - 1] = Device.ConfValue;
                        }
                        catch
                        {
                            ReadDataDrive[apt - 1] = "0";
                        }
                        Device.SetCommand(ReadOnlyDrive[apt]);
                        break;
                    case 3:
                        try
                        {
                            ReadDataDrive[apt - 1] = Device.ConfValue;
                        }
                        catch
                        {
                            ReadDataDrive[apt - 1] = "0";
                        }
                        Device.SetCommand(ReadOnlyDrive[apt]);
                        break;
                    case 4:
                        try
                        {
                            ReadDataDrive[apt - 1] = Device.ConfValue;
                        }
                        catch
                        {
                            ReadDataDrive[apt - 1] = "0";
                        }
                        break;
                }

                ReadDriveTimer.Start();
                apt++;
            }
        }

        /// <summary>
        /// Sends WriteDataDrive[0] to WriteDataDrive[3] on four ticks at 200 ms and stops on the
        /// fifth.
        /// </summary>
        private void SetDriveTimer_Tick(object sender, EventArgs e)
        {
            if (apt < (4))
            {
                Device.SetCommand(WriteDataDrive[apt]);
                apt++;
            }
            else
            {
                apt = 0;
                SetDriveTimer.Stop();
                Mouse.OverrideCursor = null;
            }
        }

        /// <summary>
        /// Every 100 ms, when a device is set and Device.Open() returns 0, mirrors the device's
        /// positioning mode into the radio buttons, shows channel 0's value rounded to Res decimals
        /// and colours the two end switch labels.
        /// </summary>
        private void MeasureTimer_Tick(object sender, EventArgs e)
        {
            double _Messwert;
            String Stelle = "";

            if (Device != null)
            {
                if (Device.Open() == 0)
                {
                    switch (Device.PosiArt)
                    {
                        case Dev_Com_PU4x._PosArt.Absolut:
                            {
                                rbtnAbsolutPos.IsChecked = true;
                                break;
                            }
                        case Dev_Com_PU4x._PosArt.Realtiv:
                            {
                                rbtnRelativPos.IsChecked = true;
                                break;
                            }
                    }
                    // Res selects 0 to 6 decimals: 1234.567 with Res 1 is rounded to 1234.6 and
                    // formatted with the current culture's separators, e.g. "1,234.6" in English;
                    // a Res outside 0 to 6 leaves Stelle at its initial value.
                    _Messwert = Convert.ToDouble(Device.Kanal[0].Messwert);
                    switch (Device.Kanal[0].Res)
                    {
                        case 0:
                            _Messwert = Math.Round(_Messwert, 0);
                            Stelle = string.Format("{0:N0}", _Messwert);
                            break;
                        case 1:
                            _Messwert = Math.Round(_Messwert, 1);
                            Stelle = string.Format("{0:N1}", _Messwert);
                            break;
                        case 2:
                            _Messwert = Math.Round(_Messwert, 2);
                            Stelle = string.Format("{0:N2}", _Messwert);
                            break;
                        case 3:
                            _Messwert = Math.Round(_Messwert, 3);
                            Stelle = string.Format("{0:N3}", _Messwert);
                            break;
                        case 4:
                            _Messwert = Math.Round(_Messwert, 4);
                            Stelle = string.Format("{0:N4}", _Messwert);
                            break;
                        case 5:
                            _Messwert = Math.Round(_Messwert, 5);
                            Stelle = string.Format("{0:N5}", _Messwert);
                            break;
                        case 6:
                            _Messwert = Math.Round(_Messwert, 6);
                            Stelle = string.Format("{0:N6}", _Messwert);
                            break;
                    }
                    lbValueMotorConfig.Content = Stelle;
                    // EL_UP colours lbESUMotorConfig and EL_DOWN colours lbESOMotorConfig red
                    // (ARGB ffde0000), otherwise white; a new brush is converted on every tick.
                    if (Device.MOT_Status[0].EL_UP == true)
                    {
                        lbESUMotorConfig.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                    }
                    else
                    {
                        lbESUMotorConfig.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                    }
                    if (Device.MOT_Status[0].EL_DOWN == true)
                    {
                        lbESOMotorConfig.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                    }
                    else
                    {
                        lbESOMotorConfig.Background = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                    }
                }
            }
        }

        /// <summary>
        /// Stops the timers before ClearDevice so no tick runs against a null Device, then ends the
        /// run-in mode through btnStopEL_Click, which also stops MotStatusTimer and sends commands,
        /// so Device must still be set when the window closes.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            MeasureTimer.Stop();
            dispatcherTimer.Stop();
            SettingTimer.Stop();
            SetDriveTimer.Stop();
            ReadDriveTimer.Stop();
            btnStopEL_Click(sender, new RoutedEventArgs());
            ClearDevice();
        }

        /// <summary>
        /// Starts the run-in mode: sends the speed with "s2,0," (commas turned into dots, so "12,5"
        /// becomes "12.5") and "s4,0,100", then moves with "p5,0," alternately to the end and start
        /// positions. Both positions are read once at the click, so edits during the run are not
        /// used.
        /// </summary>
        private void btnStartEL_Click(object sender, RoutedEventArgs e)
        {
            int i = 0;
            string EndPos, StartPos;

            EndPos= tbEndmm.Text;
            StartPos = tbStartmm.Text;

            if (Device.IsOpen() == 1)
            {
                Device.SetCommand("s2,0," + tbSpeed.Text.Replace(",","."));
                Device.SetCommand("s4,0,100");
                Device.MOT_Status[0].ElMod = true;
                // The loop runs inside this click handler; DoEvents.Do lets other events, such as
                // btnStopEL_Click clearing ElMod or Window_Closing clearing Device, be processed
                // so the condition can become false. Device is tested first on each pass so
                // MOT_Status is not touched after ClearDevice.
                while (Device != null && Device.MOT_Status[0].ElMod == true)
                {
                    // A move is sent only while DriveState is false, and DriveState is set true
                    // before sending; this class never sets it false, so the next move waits until
                    // it reads false again. i is 0 when the next target is the end position and 1
                    // when it is the start position.
                    if ((i == 0)&&(Device.MOT_Status[0].DriveState==false))
                    {
                        Device.MOT_Status[0].DriveState = true;
                        Device.SetCommand("p5,0," + EndPos);
                        i = 1;  
                    }
                    else if ((i == 1) && (Device.MOT_Status[0].DriveState == false))
                    {
                        Device.MOT_Status[0].DriveState = true;
                        Device.SetCommand("p5,0," + StartPos);
                        i = 0;
                    }
                    DoEvents.Do();
                }
            }
            else 
                MessageBox.Show(Language.msgBNoDev[LanguageFlag]);
        }


        /// <summary>
        /// Stops the motor, clears ElMod so the loop in btnStartEL_Click ends on its next pass,
        /// sends "s4,0,0.04" and stops MotStatusTimer; Window_Closing calls it as well.
        /// </summary>
        private void btnStopEL_Click(object sender, RoutedEventArgs e)
        {
            Device.MotorStop();
            Device.MOT_Status[0].ElMod = false;
            Device.SetCommand("s4,0,0.04");
            MotStatusTimer.Stop();
        }



        private void MotStatusTimer_Tick(object sender, EventArgs e)
        {
           
        }
    }
}
