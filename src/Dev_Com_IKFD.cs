/*
 * Drives a serial measuring and motor device and shows its readings in WPF labels. A 5 ms
 * dispatcher timer on the UI thread cuts framed replies out of a text buffer that the serial
 * receive event fills. It queues those frames for a thread-pool task, which parses each one into
 * channel values, drive states and settings. Every third tick the timer also writes one queued or
 * newly queued polling frame, while outgoing commands wait in a send queue held to ten frames. A
 * one-second timer reopens the port when no reply was parsed, and blocking settings reads pump the
 * dispatcher while a 100 ms timer counts toward their time-out.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Holds all state for one device port, and the parser publishes its results in the public
    /// fields for UI code to read. Construct it on the UI thread, because each DispatcherTimer
    /// binds to the dispatcher of the constructing thread. Then bind labels, set the port and
    /// device type, and call Open.
    /// </summary>
    public class Dev_Com_IKFD
    {
        private SerialPort PUx_VCP;
        private string _DevPort_PUx;
        private string _LastError_PUx;
        /// <summary>
        /// Outgoing frames, locked on the queue object itself. GetMesswert writes at most one frame
        /// per call, so SetCommand frames and polling frames leave in one shared order.
        /// </summary>
        private Queue<string> PUx__SendQueue;
        /// <summary>
        /// Raw frames cut from _sReceive on the UI thread and drained by ReceiveTask on a pool
        /// thread. Both sides lock on the queue object.
        /// </summary>
        private Queue<string> PUx__ReceiveQueue;
        /// <summary>
        /// Last parser task. A new one starts only after this one completes, so one task at a time
        /// parses frames in arrival order.
        /// </summary>
        private Task RXtask;
        /// <summary>
        /// The waits in SetCommand and the motor command methods use the literal 10, which equals
        /// this limit.
        /// </summary>
        private const int MAXQUEUE = 10;
        private DispatcherTimer PUx_dispatcherTimer;
        private DispatcherTimer TimeOut;
        private DispatcherTimer WDT;
        private BackgroundWorker worker;
        private clsLoggingTextFile _PUx_LOGGING;
        /// <summary>
        /// One-shot flag: the next PRI reply is written to the log file, and then CMD_Parser clears
        /// the flag.
        /// </summary>
        private bool _LogPRI_UMP;
        public _RALVIDOR_DEVICE_TYP_PUx PUx_DeviceTyp;
        /// <summary>
        /// Three status objects are created, but CMD_Parser and the motor methods only ever change
        /// index 0.
        /// </summary>
        public _Motor_Status_UMP[] PUx_MOT_Status;
        public _SettingsMFP_PUx PUx_SettingsMFP;
        public _cmd_PU26 cmd_PU26;
        public _Footswitch Foot;
        public _DevInfo_PUx PUx_DeviceInformation;
        public _AdjTable_PUx PUx_AdjTable;
        public _Conf_PUx[] PUx_Conf;
        /// <summary>
        /// Six channel slots, indexed X1=0, X2=1, Y1=2, Y2=3, A=4 and B=5, the same mapping that
        /// SetSecondChannel uses.
        /// </summary>
        public _Mess_PUx[] _Mess_PUx_Kanal;
        public _MesswertFlag_PUx PUx_Messwertflag;
        public _Debug_PUx PUx_Debug;
        private Label _PUx_ChannelALabel;
        private Label _PUx_ChannelBLabel;
        private Label _PUx_ExtDriveLabel;
        private TextBox _PUx_ExtTextBox;
        private TextBox _PUx_ExtReceiveTextBox;
        private TextBox _PUx_ExtSystemTextBox;
        private TextBox ComTextBox;
        private TextBox SystemTextBox;
        public _DigDevice DigitalDevice;
        public _ChannelEnabled_PUx PUX_ChEn;
        public _Debug Debug;
        /// <summary>
        /// Pacing counters that decide on which poll-timer tick send() runs.
        /// </summary>
        private _dispatcherTimer_Config dispatcherTimer_Config;
        /// <summary>
        /// Received text not yet cut into frames. ReceiveEvent appends to it on the serial thread,
        /// and the tick handler removes frames on the UI thread, both under _sReceiveLock.
        /// </summary>
        public string _sReceive;
        private readonly object _sReceiveLock = new object();
        /// <summary>
        /// Counts WDT ticks of 100 ms each. RegBin and GetSettings reset it to zero and end their
        /// waits when it reaches their limit.
        /// </summary>
        public int apt;
        /// <summary>
        /// Picks the next MFP2 poll in send(): it becomes 1 after a channel 0 poll is queued and 0
        /// after a channel 1–3 poll is queued.
        /// </summary>
        public int lastCMD;
        public string ConfValue;
        public string[] IPvalueID;
        public string Registervalue;
        public int ParID;

        /// <summary>
        /// Arms the one-shot logging of the next PRI reply; the reply itself is written in
        /// CMD_Parser.
        /// </summary>
        public void LogPriNow()
        {
            this._LogPRI_UMP = true;
        }

        public _brush brush { get; set; }

        /// <summary>
        /// Stores the box objects. A ref parameter copied into a field keeps only the object, so
        /// reassigning the caller's variable later changes nothing here. CMD_Parser's debug echo
        /// writes the receive box without a null check, so set the box before raising
        /// PUx_Debug.DebugFlag; otherwise the parser's catch shows "error" on X1.
        /// </summary>
        public void SetDebugTB(ref TextBox _ExtDebugTB, ref TextBox _ExtReceiveTB)
        {
            this._PUx_ExtTextBox = _ExtDebugTB;
            this._PUx_ExtReceiveTextBox = _ExtReceiveTB;
        }

        /// <summary>
        /// ComTextBox receives in/out frames and SystemTextBox receives connection and error text.
        /// Log_System writes to them only while Debug.LoggingFlag is true.
        /// </summary>
        public void SetLoggingTB(ref TextBox _ExtComTB, ref TextBox _ExtSystemTB)
        {
            this.ComTextBox = _ExtComTB;
            this.SystemTextBox = _ExtSystemTB;
        }

        public void ClearLoggingTB()
        {
            // With both boxes null, Log_System returns immediately.
            this.ComTextBox = (TextBox)null;
            this.SystemTextBox = (TextBox)null;
        }

        /// <summary>
        /// Binds the five display labels of channel X1. DisplayValue and the brush methods check
        /// each label for null, so any of them may be left unbound.
        /// </summary>
        public void SetChannelX1(
          ref Label _extMess,
          ref Label _extMax,
          ref Label _extMin,
          ref Label _extLT,
          ref Label _extUT)
        {
            this._Mess_PUx_Kanal[0].lbMesswert = _extMess;
            this._Mess_PUx_Kanal[0].lbMaxVal = _extMax;
            this._Mess_PUx_Kanal[0].lbMinVal = _extMin;
            this._Mess_PUx_Kanal[0].lbBorderLT = _extLT;
            this._Mess_PUx_Kanal[0].lbBorderUT = _extUT;
        }

        /// <summary>
        /// Binds the five labels of the named channel, with the same name-to-index mapping as the
        /// _Mess_PUx_Kanal slots.
        /// </summary>
        public void SetSecondChannel(
          string ChBezeichnung,
          ref Label _extMess,
          ref Label _extMax,
          ref Label _extMin,
          ref Label _extLT,
          ref Label _extUT)
        {
            int index;
            switch (ChBezeichnung)
            {
                case "X1":
                    index = 0;
                    break;
                case "X2":
                    index = 1;
                    break;
                case "Y1":
                    index = 2;
                    break;
                case "Y2":
                    index = 3;
                    break;
                case "A":
                    index = 4;
                    break;
                case "B":
                    index = 5;
                    break;
                default:
                    index = -1;
                    break;
            }
            // An unknown name such as "Z" maps to -1 and binds nothing.
            if (index < 0)
                return;
            this._Mess_PUx_Kanal[index].lbMesswert = _extMess;
            this._Mess_PUx_Kanal[index].lbMaxVal = _extMax;
            this._Mess_PUx_Kanal[index].lbMinVal = _extMin;
            this._Mess_PUx_Kanal[index].lbBorderLT = _extLT;
            this._Mess_PUx_Kanal[index].lbBorderUT = _extUT;
        }

        /// <summary>
        /// Binds only the value label; the max, min and tolerance labels of X1 keep whatever they
        /// had.
        /// </summary>
        public void SetX1(ref Label _extMess)
        {
            this._Mess_PUx_Kanal[0].lbMesswert = _extMess;
        }

        public void ClearX1()
        {
            this._Mess_PUx_Kanal[0].lbMesswert = (Label)null;
        }

        public void SetDriveLabel(ref Label _ExtDriveLabel)
        {
            this._PUx_ExtDriveLabel = _ExtDriveLabel;
        }

        public void ClearDriveLabel()
        {
            this._PUx_ExtDriveLabel = (Label)null;
        }

        public void SetChannelALabel(ref Label _ChannelALabel)
        {
            this._PUx_ChannelALabel = _ChannelALabel;
        }

        public void ClearSetChannelALabel()
        {
            this._PUx_ChannelALabel = (Label)null;
        }

        public void SetChannelBLabel(ref Label _ChannelBLabel)
        {
            this._PUx_ChannelBLabel = _ChannelBLabel;
        }

        public void ClearSetChannelBLabel()
        {
            this._PUx_ChannelBLabel = (Label)null;
        }

        /// <summary>
        /// PUx_DeviceInformation is a struct field, so these assignments change it in place. Open
        /// paints the labels as connected, and TimeOut_Tick paints them as disconnected.
        /// </summary>
        public void SetConStateLabel(ref Label _lbConState, ref Label _lbConStateText)
        {
            this.PUx_DeviceInformation.PUx_lbConState = _lbConState;
            this.PUx_DeviceInformation.PUx_lbConStateText = _lbConStateText;
        }

        public Dev_Com_IKFD()
        {
            this._sReceive = "";
            this.ConfValue = "";
            this.IPvalueID = new string[14];
            this.Registervalue = "";
            this._PUx_LOGGING = new clsLoggingTextFile();
            // Three status objects are created, but only index 0 is changed by the parser and the
            // motor methods.
            this.PUx_MOT_Status = new _Motor_Status_UMP[3];
            this.PUx_MOT_Status[0] = new _Motor_Status_UMP();
            this.PUx_MOT_Status[1] = new _Motor_Status_UMP();
            this.PUx_MOT_Status[2] = new _Motor_Status_UMP();
            this.PUx_VCP = new SerialPort();
            this._DevPort_PUx = "COM1";
            this.PUx__SendQueue = new Queue<string>();
            this.PUx__ReceiveQueue = new Queue<string>();
            this._LastError_PUx = "";
            // Relative moves of type speed are the default; speed is the only type for which the
            // motor methods build a frame.
            this.PUx_PosiArt = _PosArt_PUX.Realtiv;
            this.PUx_PosiTyp = _PosTyp_PUx.speed;
            this.PUx_DeviceInformation.Kennung = "00000000";
            this.PUx_DeviceInformation.Seriennummer = "00000000";
            this.PUx_DeviceInformation.FWversion = "0.0.0.0";
            this.PUx_DeviceInformation.ConState = false;
            // Polling starts enabled. GetMesswert queues a polling frame only while this flag is
            // true.
            this.PUx_Messwertflag.PUx_Messwertflag = true;
            this.PUx_Debug.DebugFlag = false;
            this.PUx_AdjTable.Refresh = _RALVIDORConnect_State_PUx.OK;
            this.PUx_AdjTable.Ch = 0;
            this.PUx_AdjTable.Num = 0;
            this.PUx_AdjTable.Coeff = 0.0;
            this.PUx_AdjTable.Value = 0.0;
            this.PUx_AdjTable.RealVal = 0.0;
            this.PUx_AdjTable.Error = false;
            this.Foot.newVal = false;
            this.PUX_ChEn.SelCh = 0;
            this.PUx_SettingsMFP.Val = "";
            this.PUx_SettingsMFP.Read = false;
            // There are six slots, but only 0 and 1 are set up below. Entries 2–5 keep default
            // struct values: Res 0, Coeff 0, tolerances 0, Max and Min 0, and null labels.
            this._Mess_PUx_Kanal = new _Mess_PUx[6];
            this._Mess_PUx_Kanal[0].Name = "X1";
            this._Mess_PUx_Kanal[0].Messwert = "0.000000";
            this._Mess_PUx_Kanal[0].Value = 0.0;
            // Max starts very low and Min very high, so the first displayed reading replaces both.
            // For example, 0.5 is above -999999 and below 999999.
            this._Mess_PUx_Kanal[0].Max = -999999.0;
            this._Mess_PUx_Kanal[0].Min = 999999.0;
            this._Mess_PUx_Kanal[0].Unit = 0;
            this._Mess_PUx_Kanal[0].Res = 4;
            this._Mess_PUx_Kanal[0].Preset = 0.0;
            this._Mess_PUx_Kanal[0].Offset = false;
            this._Mess_PUx_Kanal[0].Coeff = 1.0;
            this._Mess_PUx_Kanal[0].CalcType = 0;
            // The tolerance band starts very wide, so no value is painted red until real limits
            // are set.
            this._Mess_PUx_Kanal[0].LTolerance = -999999.0;
            this._Mess_PUx_Kanal[0].UTolerance = 999999.0;
            this._Mess_PUx_Kanal[0].TKVal = 0.0;
            this._Mess_PUx_Kanal[0].TKState = 0;
            this._Mess_PUx_Kanal[0].calcChannel = 0;
            this._Mess_PUx_Kanal[0].calcChannelString = "X1";
            this._Mess_PUx_Kanal[0].Error = false;
            this._Mess_PUx_Kanal[0].Errorcode = "";
            this._Mess_PUx_Kanal[0].Cor_State = _Correction_State.no_cor;
            this._Mess_PUx_Kanal[0].LinFact = 1.0;
            this._Mess_PUx_Kanal[1].Name = "X2";
            this._Mess_PUx_Kanal[1].Messwert = "0.000000";
            this._Mess_PUx_Kanal[1].Value = 0.0;
            this._Mess_PUx_Kanal[1].Max = -999999.0;
            this._Mess_PUx_Kanal[1].Min = 999999.0;
            this._Mess_PUx_Kanal[1].Unit = 0;
            this._Mess_PUx_Kanal[1].Res = 4;
            this._Mess_PUx_Kanal[1].Preset = 0.0;
            this._Mess_PUx_Kanal[1].Offset = false;
            this._Mess_PUx_Kanal[1].Coeff = 1.0;
            this._Mess_PUx_Kanal[1].CalcType = 0;
            this._Mess_PUx_Kanal[1].LTolerance = -999999.0;
            this._Mess_PUx_Kanal[1].UTolerance = 999999.0;
            this._Mess_PUx_Kanal[1].TKVal = 0.0;
            this._Mess_PUx_Kanal[1].TKState = 0;
            this._Mess_PUx_Kanal[1].calcChannel = 0;
            this._Mess_PUx_Kanal[1].calcChannelString = "X2";
            this._Mess_PUx_Kanal[1].Error = false;
            this._Mess_PUx_Kanal[1].Errorcode = "";
            this._Mess_PUx_Kanal[1].Cor_State = _Correction_State.no_cor;
            this._Mess_PUx_Kanal[1].LinFact = 1.0;
            this.PUx_DeviceTyp = _RALVIDOR_DEVICE_TYP_PUx.TypUnknown;
            this.PUx_Conf = new _Conf_PUx[4];
            this.PUx_Conf[0].Regelung = _Ink_Steuerung_PUx.undef;
            this.PUx_Conf[0].RefPoint = _Ink_Steuerung_PUx.undef;
            this.PUx_Conf[1].Regelung = _Ink_Steuerung_PUx.undef;
            this.PUx_Conf[1].RefPoint = _Ink_Steuerung_PUx.undef;
            this.PUx_Conf[2].Regelung = _Ink_Steuerung_PUx.NO;
            this.PUx_Conf[2].RefPoint = _Ink_Steuerung_PUx.undef;
            this.PUx_Conf[3].Regelung = _Ink_Steuerung_PUx.NO;
            this.PUx_Conf[3].RefPoint = _Ink_Steuerung_PUx.undef;
            this.PUx_dispatcherTimer = new DispatcherTimer();
            this.PUx_dispatcherTimer.Tick += new EventHandler(this.PUx_dispatcherTimer_Tick);
            this.PUx_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 5);
            this.dispatcherTimer_Config.send_apt = 0;
            this.dispatcherTimer_Config.send_time = 10;
            // 10 / 5 ms = 2. The tick handler calls send() when the counter reaches 2 and then
            // resets it to 0, so send() runs on every third tick.
            this.dispatcherTimer_Config.send_apt_max = this.dispatcherTimer_Config.send_time / this.PUx_dispatcherTimer.Interval.Milliseconds;
            // DataReceived fires on a SerialPort worker thread. ReceiveEvent only appends text to
            // the locked buffer there.
            this.PUx_VCP.DataReceived += (SerialDataReceivedEventHandler)((p1, p2) => this.ReceiveEvent(p1, p2));
            this.TimeOut = new DispatcherTimer();
            this.TimeOut.Tick += new EventHandler(this.TimeOut_Tick);
            // The link watch checks once per second whether any reply was parsed.
            this.TimeOut.Interval = new TimeSpan(0, 0, 0, 1, 0);
            this.WDT = new DispatcherTimer();
            this.WDT.Tick += new EventHandler(this.WDT_Tick);
            // Counts the time-out ticks for the blocking waits in RegBin and GetSettings.
            this.WDT.Interval = new TimeSpan(0, 0, 0, 0, 100);
        }

        public void SetDeviceTyp(_RALVIDOR_DEVICE_TYP_PUx _Typ)
        {
            this.PUx_DeviceTyp = _Typ;
        }

        public void SetDevPort(string _Port)
        {
            this._DevPort_PUx = _Port;
        }

        /// <summary>
        /// Returns 0 without reconfiguring when the port is already open. On failure it returns 1
        /// and keeps the exception message in _LastError_PUx. The port is set to 8 data bits,
        /// 256000 baud, one stop bit, no parity and no handshake; Enum.Parse of these names yields
        /// StopBits.One, Parity.None and Handshake.None.
        /// </summary>
        public int Open()
        {
            int result = 0;
            if (!this.PUx_VCP.IsOpen)
            {
                try
                {
                    this.PUx_VCP.PortName = this._DevPort_PUx;
                    this.PUx_VCP.DataBits = 8;
                    this.PUx_VCP.BaudRate = 256000;
                    this.PUx_VCP.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    this.PUx_VCP.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                    this.PUx_VCP.Handshake = (Handshake)Enum.Parse(typeof(Handshake), "None");
                    this.PUx_VCP.Open();
                    result = 0;
                    // This is the same brush that _brush.green maps to in the label brush methods.
                    SolidColorBrush converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                    if (this.PUx_DeviceInformation.PUx_lbConState != null)
                        this.PUx_DeviceInformation.PUx_lbConState.Background = converter;
                    if (this.PUx_DeviceInformation.PUx_lbConStateText != null)
                        this.PUx_DeviceInformation.PUx_lbConStateText.Content = "connected";
                    // Polling and the link watch start only after a successful open; Close stops
                    // both.
                    this.PUx_dispatcherTimer.Start();
                    this.TimeOut.Start();
                    this.Log_System(this.SystemTextBox, "Verbunden an Port: " + this.PUx_VCP.PortName, "");
                }
                catch (Exception ex)
                {
                    result = 1;
                    this._LastError_PUx = ex.Message;
                    this.Log_System(this.SystemTextBox, this._LastError_PUx, "");
                }
            }
            return result;
        }

        public int IsOpen()
        {
            if (this.PUx_VCP.IsOpen)
                return 1;
            return 0;
        }

        /// <summary>
        /// Stops both timers before closing, so no tick writes to a closing port. Returns 0 when
        /// the port was already closed, and 1 with _LastError_PUx set if closing throws.
        /// </summary>
        public int Close()
        {
            int result = 0;
            if (this.PUx_VCP.IsOpen)
            {
                try
                {
                    this.PUx_dispatcherTimer.Stop();
                    this.TimeOut.Stop();
                    this.PUx_VCP.Close();
                    result = 0;
                }
                catch (Exception ex)
                {
                    result = 1;
                    this._LastError_PUx = ex.Message;
                    this.Log_System(this.SystemTextBox, this._LastError_PUx, "");
                }
            }
            return result;
        }

        /// <summary>
        /// Stops only the link watch, so no automatic reconnect happens. The next successful Open
        /// restarts it.
        /// </summary>
        public void Close_TimeOut_Tick()
        {
            this.TimeOut.Stop();
        }

        public string GetLastError()
        {
            return this._LastError_PUx;
        }

        /// <summary>
        /// Accepts channels -2 to 6; any other channel logs "wrong channel" and returns 1. At most
        /// one frame is written per call. A frame already waiting is dequeued and written. Only
        /// when the queue is empty and polling is enabled does the call queue a polling frame, and
        /// that frame leaves on a later call. Returns 0 when nothing was written, including when
        /// the port is closed.
        /// </summary>
        public int GetMesswert(int channel)
        {
            string s = "";
            int result = 0;
            if (channel < -2 || channel > 6)
            {
                this._LastError_PUx = "wrong channel";
                this.Log_System(this.SystemTextBox, this._LastError_PUx, "");
                result = 1;
            }
            else
            {
                if (this.PUx__SendQueue.Count >= 1)
                {
                    lock (this.PUx__SendQueue)
                        s = this.PUx__SendQueue.Dequeue();
                }
                else if (this.PUx_Messwertflag.PUx_Messwertflag)
                {
                    lock (this.PUx__SendQueue)
                    {
                        // -1 queues "PRI,0", and 0–3 queue "i0,<channel>" (channel 2 gives
                        // "i0,2"). 4 and 5 queue "$PRI*\r", the only form here with the $ and *\r
                        // wrapper. -2 and 6 queue nothing.
                        switch (channel)
                        {
                            case -1:
                                this.PUx__SendQueue.Enqueue("PRI,0");
                                break;
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                this.PUx__SendQueue.Enqueue(string.Format("i0,{0}", channel));
                                break;
                            case 4:
                            case 5:
                                this.PUx__SendQueue.Enqueue("$PRI*\r");
                                break;
                        }
                    }
                    // lastCMD changes only when a poll was queued: channel 0 sets it to 1,
                    // channels 1–3 set it to 0, and the others leave it unchanged.
                    switch (channel)
                    {
                        case 0:
                            this.lastCMD = 1;
                            break;
                        case 1:
                        case 2:
                        case 3:
                            this.lastCMD = 0;
                            break;
                    }
                }
                // s is still empty when this call only queued a poll, so nothing is written.
                if (s.Length > 0)
                {
                    try
                    {
                        if (this.PUx_VCP.IsOpen)
                        {
                            this.PUx_VCP.Write(s);
                            this.Log_System(this.ComTextBox, s, "out: ");
                            result = 0;
                        }
                    }
                    catch (Exception ex)
                    {
                        this._LastError_PUx = ex.Message;
                        this.Log_System(this.SystemTextBox, this._LastError_PUx, "");
                        result = 1;
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Runs once per second. A false ConState means no frame reached CMD_Parser since the last
        /// tick. In that case it paints the state labels with the brush used for _brush.red, shows
        /// "disconnected", and reopens the port.
        /// </summary>
        private void TimeOut_Tick(object sender, EventArgs e)
        {
            if (!this.PUx_DeviceInformation.ConState)
            {
                SolidColorBrush converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                if (this.PUx_DeviceInformation.PUx_lbConState != null)
                    this.PUx_DeviceInformation.PUx_lbConState.Background = converter;
                if (this.PUx_DeviceInformation.PUx_lbConStateText != null)
                    this.PUx_DeviceInformation.PUx_lbConStateText.Content = "disconnected";
                // Close stops TimeOut, and a successful Open starts it again, so TimeOut is
                // restarted here only when Open fails. The 500 ms sleep blocks the UI thread for
                // that time.
                if (this.IsOpen() == 1)
                {
                    this.Close();
                    Thread.Sleep(500);
                    if (this.Open() != 0)
                        this.TimeOut.Start();
                }
                else
                    this.Open();
            }
            // Cleared on every tick, so the next second needs a freshly parsed frame to count as
            // connected.
            this.PUx_DeviceInformation.ConState = false;
        }

        /// <summary>
        /// The timer stops itself so a long pass cannot overlap the next tick, and restarts at the
        /// end. The real period is therefore 5 ms plus the time the pass takes.
        /// </summary>
        private void PUx_dispatcherTimer_Tick(object sender, EventArgs e)
        {
            this.PUx_dispatcherTimer.Stop();
            // As chars, 36 is '$' and 10 is '\n': a frame runs from the first '$' up to and
            // including the first '\n'.
            int startChar = 36;
            int endChar = 10;
            if (this.PUx_VCP.IsOpen)
            {
                lock (this._sReceiveLock)
                while (this._sReceive.Contains((char)endChar) && this._sReceive.Contains((char)startChar))
                {
                    int startIndex = this._sReceive.IndexOf((char)startChar);
                    int endIndex = this._sReceive.IndexOf((char)endChar);
                    int crIndex = this._sReceive.IndexOf('\r');
                    // While a PU26 request is pending, a reply may arrive without a leading '$'.
                    // The text from the start of the buffer up to the first '\r' before the '$'
                    // then becomes the frame.
                    if (crIndex >= 0 && crIndex < startIndex && this.cmd_PU26.Active_cmd_PU26)
                    {
                        startIndex = 0;
                        endIndex = crIndex;
                    }
                    // A '\n' ahead of the first '$' cannot end a frame, so it is dropped and the
                    // loop tries again.
                    if (endIndex < startIndex)
                    {
                        this._sReceive = this._sReceive.Remove(endIndex, 1);
                        continue;
                    }
                    string s = this._sReceive.Substring(startIndex, endIndex - startIndex + 1);
                    this._sReceive = this._sReceive.Remove(startIndex, endIndex - startIndex + 1);
                    Console.WriteLine(s);
                    lock (this.PUx__ReceiveQueue)
                        this.PUx__ReceiveQueue.Enqueue(s);
                    this.Log_System(this.ComTextBox, s, "in:  ");
                }
                // A parser task starts only when the previous one has completed and frames are
                // waiting. Frames queued meanwhile are picked up by the running task's loop or by
                // a later tick.
                if (this.RXtask == null || this.RXtask.IsCompleted)
                {
                    if (this.PUx__ReceiveQueue.Count > 0)
                        this.RXtask = this.ReceiveTask();
                }
                // Counts ticks up to send_apt_max; on the tick that reaches it, the counter resets
                // and one send() pass runs.
                if (this.dispatcherTimer_Config.send_apt >= this.dispatcherTimer_Config.send_apt_max)
                {
                    this.dispatcherTimer_Config.send_apt = 0;
                    this.send();
                }
                else
                    ++this.dispatcherTimer_Config.send_apt;
            }
            this.PUx_dispatcherTimer.Start();
        }

        /// <summary>
        /// Drains the receive queue on a thread-pool thread, one frame per CMD_Parser call.
        /// Everything the parser calls therefore runs off the UI thread and reaches controls
        /// through Application.Current.Dispatcher. Each run also sets the whole process priority
        /// class to RealTime.
        /// </summary>
        private Task ReceiveTask()
        {
            return Task.Run((Action)(() =>
            {
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;
                while (this.PUx__ReceiveQueue.Count > 0)
                {
                    string frame;
                    lock (this.PUx__ReceiveQueue)
                        frame = this.PUx__ReceiveQueue.Dequeue();
                    this.CMD_Parser(frame);
                }
            }));
        }

        /// <summary>
        /// Chooses the polling call for the device type: MFP2 polls channel 0, PU36 polls -1, PU23
        /// polls -2 and IKF_D polls 5. Only this call lets GetMesswert write queued frames. For
        /// TypUnknown, TypUMP3 and TypPU26 no GetMesswert call happens, so their queued frames stay
        /// in the send queue.
        /// </summary>
        private void send()
        {
            if (this.PUx_VCP.IsOpen && this.lastCMD == 0 || this.PUx_VCP.IsOpen && this.PUX_ChEn.SelCh == 0)
            {
                switch (this.PUx_DeviceTyp)
                {
                    case _RALVIDOR_DEVICE_TYP_PUx.TypMFP2:
                        this.GetMesswert(0);
                        break;
                    case _RALVIDOR_DEVICE_TYP_PUx.TypPU36:
                        this.GetMesswert(-1);
                        break;
                    case _RALVIDOR_DEVICE_TYP_PUx.TypPU23:
                        this.GetMesswert(-2);
                        break;
                    case _RALVIDOR_DEVICE_TYP_PUx.TypIKF_D:
                        this.GetMesswert(5);
                        break;
                }
            }
            // For MFP2 with SelCh 1–3, the selected channel takes turns with channel 0. Trace with
            // SelCh 2, an empty queue and lastCMD 0: the first block queues "i0,0" and sets
            // lastCMD to 1, then this block writes "i0,0". The next pass skips the first block,
            // and here "i0,2" is queued and lastCMD becomes 0. The pass after that writes "i0,2"
            // from the first block.
            if (this.PUx_DeviceTyp != _RALVIDOR_DEVICE_TYP_PUx.TypMFP2 || !this.PUx_VCP.IsOpen || (this.PUX_ChEn.SelCh == 0 || this.lastCMD != 1))
                return;
            switch (this.PUX_ChEn.SelCh)
            {
                case 1:
                    this.GetMesswert(1);
                    break;
                case 2:
                    this.GetMesswert(2);
                    break;
                case 3:
                    this.GetMesswert(3);
                    break;
            }
        }

        /// <summary>
        /// Returns at once without a box or with Debug.LoggingFlag off. Each entry is the direction
        /// prefix, the 12-hour "hh:mm:ss.fff" time, a space, the text and "\r". The box is accessed
        /// directly on the calling thread.
        /// </summary>
        private void Log_System(TextBox TextBox, string cmd, string dir)
        {
            if (TextBox == null || !this.Debug.LoggingFlag)
                return;
            // Past 10000 characters, it removes cmd.Length + 10 + dir.Length characters starting
            // at that same offset. For example, cmd "PRI" with dir "out: " removes 18 characters
            // from index 18.
            if (TextBox.Text.Length > 10000)
                TextBox.Text = TextBox.Text.Remove(cmd.Length + 10 + dir.Length, cmd.Length + 10 + dir.Length);
            TextBox.Text = TextBox.Text + dir + DateTime.Now.ToString("hh:mm:ss.fff") + " " + cmd + "\r";
            TextBox.SelectionStart = TextBox.Text.Length;
            TextBox.ScrollToEnd();
        }

        /// <summary>
        /// Runs on the serial event thread. Each byte becomes the char with the same code, 0 to
        /// 255, so the buffer text matches the bytes one to one.
        /// </summary>
        private void ReceiveEvent(object p1, SerialDataReceivedEventArgs p2)
        {
            string str = "";
            int index = 0;
            // The BytesToRead check makes the buffer at least one byte long, which the do-while
            // below needs.
            if (!this.PUx_VCP.IsOpen || this.PUx_VCP.BytesToRead <= 0)
                return;
            SerialPort serialPort = p1 as SerialPort;
            byte[] buffer = new byte[serialPort.BytesToRead];
            serialPort.Read(buffer, 0, buffer.Length);
            do
                str += Convert.ToChar(buffer[index]).ToString();
            while (++index < buffer.Length);
            lock (this._sReceiveLock)
                this._sReceive += str;
            Console.WriteLine(str);
        }

        /// <summary>
        /// Drops the command silently when the port is closed. Otherwise it wraps the text, so
        /// "s2,1" is queued as "$s2,1*\r".
        /// </summary>
        public void SetCommand(string cmd)
        {
            if (!this.PUx_VCP.IsOpen)
                return;
            // While ten frames wait, the UI thread pumps the dispatcher so the poll timer can
            // write frames and shrink the queue. Other threads sleep 20 ms per check.
            while (this.PUx__SendQueue.Count >= 10)
            {
                if (this.PUx_dispatcherTimer.Dispatcher.CheckAccess())
                    DoEvents.Do();
                else
                    Thread.Sleep(20);
            }
            lock (this.PUx__SendQueue)
                this.PUx__SendQueue.Enqueue("$" + cmd + "*\r");
        }

        /// <summary>
        /// Drops every waiting frame so the stop frame "$c*\r" is the next one written. It checks
        /// neither the port nor the lock, so on a closed port the frame waits until a later Open.
        /// </summary>
        public void MotorStop()
        {
            while (this.PUx__SendQueue.Count > 0)
                this.PUx__SendQueue.Dequeue();
            this.PUx__SendQueue.Enqueue("$c*\r");
        }

        /// <summary>
        /// Absolut builds "p3" frames and Realtiv builds "p4" frames.
        /// </summary>
        public _PosArt_PUX PUx_PosiArt { get; set; }

        /// <summary>
        /// Only speed makes the motor methods build a frame; with exactly they send nothing.
        /// </summary>
        public _PosTyp_PUx PUx_PosiTyp { get; set; }

        /// <summary>
        /// An empty text counts as 0. The text is parsed in the current culture and written back
        /// with ',' replaced by '.', so "1,5" under de-DE becomes "1.5". A parse error is
        /// swallowed, and then nothing is sent.
        /// </summary>
        public void MotorPositionUp(int channel, string MMpos)
        {
            try
            {
                MMpos = Convert.ToString(double.Parse(!(MMpos == "") ? MMpos : "0"), CultureInfo.CurrentCulture).Replace(',', '.');
                this.MotorPositionUpCMD(channel, MMpos);
            }
            catch
            {
            }
        }

        /// <summary>
        /// "{0:N3}" has no effect on a string argument, because string does not implement
        /// IFormattable. The text is sent as given, for example "p4,1.5". ActiveCMD stays wait_ok
        /// until CMD_Parser reads the p3 or p4 reply. A full queue is waited out with Thread.Sleep
        /// and no dispatcher pumping.
        /// </summary>
        public void MotorPositionUpCMD(int channel, string MMpos)
        {
            string s = "";
            switch (this.PUx_PosiArt)
            {
                case _PosArt_PUX.Absolut:
                    if (this.PUx_PosiTyp == _PosTyp_PUx.speed)
                    {
                        s = string.Format("p3,{0:N3}", MMpos);
                        break;
                    }
                    break;
                case _PosArt_PUX.Realtiv:
                    if (this.PUx_PosiTyp == _PosTyp_PUx.speed)
                    {
                        s = string.Format("p4,{0:N3}", MMpos);
                        break;
                    }
                    break;
            }
            if (s.Length <= 0)
                return;
            this.PUx_MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
            while (this.PUx__SendQueue.Count >= 10)
                Thread.Sleep(20);
            lock (this.PUx__SendQueue)
                this.PUx__SendQueue.Enqueue("$" + s + "*\r");
        }

        /// <summary>
        /// Turns a raw value into display text in this order: combine by CalcType, convert by Unit,
        /// apply the TK offset, round and format by Res, then colour against the tolerances.
        /// Example with CalcType 2, Coeff 2, Unit 3 and Res 3: 0.0012 becomes 0.0024, then 2.4, and
        /// finally the text "2.400".
        /// </summary>
        public string MathCalc(int channel, double TempVal)
        {
            string s = "";
            // CalcType 1 negates and 2 scales by Coeff. Types 3–5 combine the value with the
            // Messwert text of slot calcChannel, parsed in the current culture. Any other type
            // leaves the value unchanged.
            switch (this._Mess_PUx_Kanal[channel].CalcType)
            {
                case 1:
                    TempVal *= -1.0;
                    break;
                case 2:
                    TempVal *= this._Mess_PUx_Kanal[channel].Coeff;
                    break;
                case 3:
                    TempVal += Convert.ToDouble(this._Mess_PUx_Kanal[this._Mess_PUx_Kanal[channel].calcChannel].Messwert);
                    break;
                case 4:
                    TempVal -= Convert.ToDouble(this._Mess_PUx_Kanal[this._Mess_PUx_Kanal[channel].calcChannel].Messwert);
                    break;
                case 5:
                    TempVal = -TempVal + Convert.ToDouble(this._Mess_PUx_Kanal[this._Mess_PUx_Kanal[channel].calcChannel].Messwert);
                    break;
            }
            // Unit 0, Unit 2 and unlisted units leave the value unchanged.
            switch (this._Mess_PUx_Kanal[channel].Unit)
            {
                case 1:
                    TempVal /= 1000.0;
                    break;
                case 3:
                    TempVal *= 1000.0;
                    break;
                case 4:
                    TempVal *= 0.0393701;
                    break;
                case 5:
                    TempVal *= 39.37007874;
                    break;
                case 6:
                    TempVal *= 39370.07874;
                    break;
            }
            // TKState 1 adds TKVal and 2 subtracts it; any other state applies no offset.
            if (this._Mess_PUx_Kanal[channel].TKState == 1)
                TempVal += this._Mess_PUx_Kanal[channel].TKVal;
            else if (this._Mess_PUx_Kanal[channel].TKState == 2)
                TempVal -= this._Mess_PUx_Kanal[channel].TKVal;
            // Res 0–6 rounds the value and formats it with group separators in the current
            // culture. For example, 1234.5678 with Res 2 becomes 1234.57, shown as "1,234.57"
            // under en-US. Any other Res returns "" and stores the value unrounded.
            switch (this._Mess_PUx_Kanal[channel].Res)
            {
                case 0:
                    TempVal = Math.Round(TempVal, 0);
                    s = string.Format("{0:N0}", TempVal);
                    break;
                case 1:
                    TempVal = Math.Round(TempVal, 1);
                    s = string.Format("{0:N1}", TempVal);
                    break;
                case 2:
                    TempVal = Math.Round(TempVal, 2);
                    s = string.Format("{0:N2}", TempVal);
                    break;
                case 3:
                    TempVal = Math.Round(TempVal, 3);
                    s = string.Format("{0:N3}", TempVal);
                    break;
                case 4:
                    TempVal = Math.Round(TempVal, 4);
                    s = string.Format("{0:N4}", TempVal);
                    break;
                case 5:
                    TempVal = Math.Round(TempVal, 5);
                    s = string.Format("{0:N5}", TempVal);
                    break;
                case 6:
                    TempVal = Math.Round(TempVal, 6);
                    s = string.Format("{0:N6}", TempVal);
                    break;
            }
            // Colours are applied asynchronously on the UI thread. Example with LT -0.1 and UT
            // 0.1: for the value 0.1, both borders turn black, and the value label keeps its
            // previous colour, since the value is not strictly inside the band.
            if (TempVal < this._Mess_PUx_Kanal[channel].LTolerance)
            {
                this.Brush_Foreground_BorderLT(channel, _brush.red);
                this.Brush_Foreground_Value(channel, _brush.red);
            }
            else
                this.Brush_Foreground_BorderLT(channel, _brush.black);
            if (TempVal > this._Mess_PUx_Kanal[channel].UTolerance)
            {
                this.Brush_Foreground_BorderUT(channel, _brush.red);
                this.Brush_Foreground_Value(channel, _brush.red);
            }
            else
                this.Brush_Foreground_BorderUT(channel, _brush.black);
            if (TempVal < this._Mess_PUx_Kanal[channel].UTolerance && TempVal > this._Mess_PUx_Kanal[channel].LTolerance)
                this.Brush_Foreground_Value(channel, _brush.black);
            // Overwrites the value DisplayValue stored with the combined, converted and rounded
            // one.
            this._Mess_PUx_Kanal[channel].Value = TempVal;
            return s;
        }

        /// <summary>
        /// Queues the colour change on the UI thread and returns before it is applied. The null
        /// check runs inside the callback, so the label state at that moment decides. Unlisted
        /// brushes get the same brush as white.
        /// </summary>
        private void Brush_Foreground_Value(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (this._Mess_PUx_Kanal[channel].lbMesswert == null)
                    return;
                SolidColorBrush converter;
                switch (int_brush)
                {
                    case _brush.green:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                        break;
                    case _brush.white:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                    case _brush.red:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                        break;
                    case _brush.black:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff000000");
                        break;
                    default:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                }
                this._Mess_PUx_Kanal[channel].lbMesswert.Foreground = converter;
            }), DispatcherPriority.Normal, new object[0]);
        }

        /// <summary>
        /// Same queued colouring as Brush_Foreground_Value, applied to the upper tolerance label.
        /// </summary>
        private void Brush_Foreground_BorderUT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (this._Mess_PUx_Kanal[channel].lbBorderUT == null)
                    return;
                SolidColorBrush converter;
                switch (int_brush)
                {
                    case _brush.green:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                        break;
                    case _brush.white:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                    case _brush.red:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                        break;
                    case _brush.black:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff000000");
                        break;
                    default:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                }
                this._Mess_PUx_Kanal[channel].lbBorderUT.Foreground = converter;
            }), DispatcherPriority.Normal, new object[0]);
        }

        /// <summary>
        /// Same queued colouring as Brush_Foreground_Value, applied to the lower tolerance label.
        /// </summary>
        private void Brush_Foreground_BorderLT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (this._Mess_PUx_Kanal[channel].lbBorderLT == null)
                    return;
                SolidColorBrush converter;
                switch (int_brush)
                {
                    case _brush.green:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                        break;
                    case _brush.white:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                    case _brush.red:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                        break;
                    case _brush.black:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff000000");
                        break;
                    default:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                }
                this._Mess_PUx_Kanal[channel].lbBorderLT.Foreground = converter;
            }), DispatcherPriority.Normal, new object[0]);
        }

        /// <summary>
        /// In relative mode a positive distance is negated, so "2.5" becomes -2.5 and is sent as
        /// "p4,-2.5". Negative distances and absolute targets pass through unchanged. A parse error
        /// is swallowed, and then nothing is sent.
        /// </summary>
        public void MotorPositionDown(int channel, string MMpos)
        {
            try
            {
                double position = double.Parse(!(MMpos == "") ? MMpos : "0");
                if (position > 0.0 && this.PUx_PosiArt == _PosArt_PUX.Realtiv)
                    position *= -1.0;
                MMpos = Convert.ToString(position, CultureInfo.CurrentCulture).Replace(',', '.');
                this.MotorPositionDownCMD(channel, MMpos);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Builds the same p3 and p4 frames as MotorPositionUpCMD from the already signed text.
        /// </summary>
        public void MotorPositionDownCMD(int channel, string MMpos)
        {
            string s = "";
            switch (this.PUx_PosiArt)
            {
                case _PosArt_PUX.Absolut:
                    if (this.PUx_PosiTyp == _PosTyp_PUx.speed)
                    {
                        s = string.Format("p3,{0:N3}", MMpos);
                        break;
                    }
                    break;
                case _PosArt_PUX.Realtiv:
                    if (this.PUx_PosiTyp == _PosTyp_PUx.speed)
                    {
                        s = string.Format("p4,{0:N3}", MMpos);
                        break;
                    }
                    break;
            }
            if (s.Length <= 0)
                return;
            this.PUx_MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
            while (this.PUx__SendQueue.Count >= 10)
                Thread.Sleep(20);
            lock (this.PUx__SendQueue)
                this.PUx__SendQueue.Enqueue("$" + s + "*\r");
        }

        /// <summary>
        /// Queues "$IDR*\r" without waiting for room in the queue and without a port check.
        /// CMD_Parser turns the "IDR,ok" or "IDR,error" reply into ActiveCMD ok or error.
        /// </summary>
        public void MotorInit()
        {
            string s = string.Format("IDR");
            if (s.Length <= 0)
                return;
            this.PUx_MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
            lock (this.PUx__SendQueue)
                this.PUx__SendQueue.Enqueue("$" + s + "*\r");
        }

        /// <summary>
        /// Sends "REGR,0x" plus the argument. It pumps the dispatcher until a reply sets
        /// PUx_SettingsMFP.Read or 4 WDT ticks pass (about 400 ms). Call it on the UI thread,
        /// because the WDT and poll ticks run only while that dispatcher is pumped.
        /// </summary>
        public double RegBin(string cmd1)
        {
            double convertFromBase = 0.0;
            this.PUx_SettingsMFP.Read = false;
            this.SetCommand("REGR,0x" + cmd1);
            this.apt = 0;
            this.WDT.Start();
            while (this.apt < 4 && !this.PUx_SettingsMFP.Read)
                DoEvents.Do();
            this.WDT.Stop();
            if (this.apt <= 4)
                convertFromBase = Convert.ToDouble(Convert.ToString(Convert.ToInt64(this.PUx_SettingsMFP.Val, 16), 2));
            return convertFromBase;
        }

        /// <summary>
        /// Sends the command and waits for a reply whose keyword equals the command's first field.
        /// For example, GetSettings("s2") returns the value from "$s2,&lt;value&gt;*\r". It shares
        /// apt and WDT with RegBin, so the two must not wait at the same time. Call it on the UI
        /// thread, as with RegBin.
        /// </summary>
        public string GetSettings(string cmd)
        {
            this.PUx_SettingsMFP.Read = false;
            this.PUx_SettingsMFP.Val = "";
            this.PUx_SettingsMFP.cmd = "";
            this.SetCommand(cmd);
            string s = "";
            string[] strArray = cmd.Split(',');
            // A "dc,<cmd>" request enables PU26 mode, and the reply is then matched against <cmd>
            // through Parse_PU26. A bare "dc" has no second field and throws here.
            if (strArray[0] == "dc")
            {
                this.cmd_PU26.Active_cmd_PU26 = true;
                strArray[0] = strArray[1];
                this.cmd_PU26.cmd = strArray[1];
            }
            this.apt = 0;
            this.WDT.Start();
            // A reply that sets Read but carries another keyword does not end the wait. After 8
            // ticks (about 800 ms) the result is "0".
            while (this.apt < 8 && (!this.PUx_SettingsMFP.Read || !(strArray[0] == this.PUx_SettingsMFP.cmd)))
                DoEvents.Do();
            this.WDT.Stop();
            if (this.apt < 8)
                s = this.PUx_SettingsMFP.Val;
            else
                s = "0";
            return s;
        }

        /// <summary>
        /// Keeps digits, '+', ',', '-' and '.', so "+12.5mm" gives "+12.5". char.IsNumber also
        /// accepts other Unicode numeric characters. Empty input, or input with none of these
        /// characters, gives "".
        /// </summary>
        private string ExtractNumbers(string strValue)
        {
            string str = string.Empty;
            if (strValue.Length == 0)
                return "";
            foreach (char c in strValue.ToCharArray())
            {
                if (char.IsNumber(c))
                    str += c.ToString();
                else if (c == '+')
                    str += c.ToString();
                else if (c == ',')
                    str += c.ToString();
                else if (c == '-')
                    str += c.ToString();
                else if (c == '.')
                    str += c.ToString();
            }
            if (str == string.Empty)
                return "";
            return str;
        }

        /// <summary>
        /// Runs every 100 ms while RegBin or GetSettings is waiting; they stop the timer after
        /// their loop.
        /// </summary>
        private void WDT_Tick(object sender, EventArgs e)
        {
            ++this.apt;
        }

        /// <summary>
        /// Runs on the parser task thread. It dispatches one frame by its first comma-separated
        /// field into channel values, drive states, settings replies or the footswitch value.
        /// </summary>
        private void CMD_Parser(string _recieve)
        {
            string input = _recieve;
            // Any frame that reaches the parser, even a malformed one, counts as a live link for
            // TimeOut_Tick.
            this.PUx_DeviceInformation.ConState = true;
            try
            {
                // For example, "$PRI,0.1234*\r\n" is trimmed to "PRI,0.1234" and split into "PRI"
                // and "0.1234".
                input = input.Trim(' ', '$', '\r', '\n', '*');
                string[] Antwort = input.Split(',');
                // Echoes a raw frame into the receive debug box. Invoke blocks the parser until
                // the UI thread has run the echo. The flag is cleared inside, so each raise echoes
                // one frame.
                if (this.PUx_Debug.DebugFlag && Antwort[0] == this.PUx_Debug.cmd || this.PUx_Debug.DebugFlag && this.PUx_Debug.RegFile)
                    Application.Current.Dispatcher.Invoke(new Action(() =>
                    {
                        if (this._PUx_ExtReceiveTextBox.Text.Length > 1000)
                            this._PUx_ExtReceiveTextBox.Clear();
                        this._PUx_ExtReceiveTextBox.Text += _recieve;
                        this._PUx_ExtReceiveTextBox.SelectionStart = this._PUx_ExtReceiveTextBox.Text.Length;
                        this._PUx_ExtReceiveTextBox.ScrollToEnd();
                        this.PUx_Debug.DebugFlag = false;
                    }));
                // A leading sign marks a footswitch value. An empty first field, as in the frame
                // "$*\r\n", makes Substring throw, and the catch below shows "error".
                if (Antwort[0].Substring(0, 1) == "+" || Antwort[0].Substring(0, 1) == "-")
                {
                    string strValue = this.ExtractNumbers(Antwort[0]);
                    // "+0012.345" parses as 12.345 and becomes "12.345", or "12,345" under de-DE.
                    // N6 is ignored on a string. newVal is set here and never cleared in this
                    // class.
                    string str = Convert.ToString(Convert.ToDouble(strValue, CultureInfo.InvariantCulture), CultureInfo.CurrentCulture);
                    this.Foot.Val = string.Format("{0:N6}", str);
                    this.Foot.newVal = true;
                }
                else
                {
                    switch (Antwort[0])
                    {
                        case "adc":
                        case "dc":
                            break;
                        // A stop confirmation clears the drive label colour and DriveState.
                        case "c":
                            if (Antwort[1] == "ok")
                            {
                                this.Brush_External_Drive_Label(_brush.white);
                                this.PUx_MOT_Status[0].DriveState = false;
                            }
                            break;
                        case "cor":
                            switch (Antwort[1])
                            {
                                case "0":
                                    this._Mess_PUx_Kanal[0].Cor_State = _Correction_State.no_cor;
                                    break;
                                case "1":
                                    this._Mess_PUx_Kanal[0].Cor_State = _Correction_State.lin_cor;
                                    break;
                                case "2":
                                    this._Mess_PUx_Kanal[0].Cor_State = _Correction_State.bp_cor;
                                    break;
                            }
                            break;
                        case "DTS":
                            break;
                        // Val and cmd are written before Read, so a waiting GetSettings that sees
                        // Read already finds the matching pair.
                        case "GRID":
                            this.PUx_SettingsMFP.Val = Antwort[1];
                            this.PUx_SettingsMFP.cmd = Antwort[0];
                            this.PUx_SettingsMFP.Read = true;
                            break;
                        case "IDR":
                            switch (Antwort[1])
                            {
                                case "ok":
                                    this.PUx_MOT_Status[0].DriveState = true;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "error":
                                    this.PUx_MOT_Status[0].DriveState = false;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        case "IPIPR":
                            this.PUx_SettingsMFP.Val = Antwort[1];
                            this.PUx_SettingsMFP.cmd = Antwort[0];
                            this.PUx_SettingsMFP.Read = true;
                            break;
                        case "IPREGR":
                            this.Registervalue = Antwort[1];
                            break;
                        // A value reply updates X1. For an error reply, Antwort[2] holds the code,
                        // and code 99 shows "Reference" instead of "Error <code>". Missing fields
                        // throw into the catch below.
                        case "PRI":
                            if (this._LogPRI_UMP)
                            {
                                this._PUx_LOGGING.LogMessage(input);
                                this._LogPRI_UMP = false;
                            }
                            if (Antwort[1] != "error")
                            {
                                this.DisplayValue(0, Antwort[1].Trim(' ', '*', '\r', '\n'));
                                this._Mess_PUx_Kanal[0].Error = false;
                            }
                            else if (this._Mess_PUx_Kanal[0].lbMesswert != null && Antwort[2] == "99")
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() => this._Mess_PUx_Kanal[0].lbMesswert.Content = "Reference"));
                            }
                            else if (this._Mess_PUx_Kanal[0].lbMesswert != null)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() => this._Mess_PUx_Kanal[0].lbMesswert.Content = "Error " + Antwort[2]));
                            }
                            break;
                        case "REF":
                            this.PUx_SettingsMFP.Val = Antwort[1];
                            this.PUx_SettingsMFP.cmd = Antwort[0];
                            this.PUx_SettingsMFP.Read = true;
                            break;
                        case "i?":
                            this.PUx_DeviceInformation.FWversion = Antwort[1];
                            break;
                        case "ips":
                            switch (Antwort[1])
                            {
                                case "0":
                                    this.PUx_MOT_Status[0].DriveState = false;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                                case "1":
                                    this.PUx_MOT_Status[0].DriveState = true;
                                    break;
                            }
                            break;
                        // The fields arrive in this order: Num, Coeff, Value, RealVal. An error
                        // reply only sets Error and leaves Refresh unchanged.
                        case "ipt":
                            if (Antwort[1] != "error")
                            {
                                // The text is parsed with the invariant culture, which reads '.'
                                // as the decimal point, so '0.125' gives 0.125 in any culture.
                                this.PUx_AdjTable.Num = Convert.ToInt32(Antwort[1]);
                                this.PUx_AdjTable.Coeff = Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                this.PUx_AdjTable.Value = Convert.ToDouble(Antwort[3], CultureInfo.InvariantCulture);
                                this.PUx_AdjTable.RealVal = Convert.ToDouble(Antwort[4], CultureInfo.InvariantCulture);
                                this.PUx_AdjTable.Refresh = _RALVIDORConnect_State_PUx.Gelesen;
                            }
                            else
                            {
                                this.PUx_AdjTable.Error = true;
                            }
                            break;
                        case "lin":
                            // Uses the same invariant-culture parsing as the adjustment table fields.
                            this._Mess_PUx_Kanal[0].LinFact = Convert.ToDouble(Antwort[1], CultureInfo.InvariantCulture);
                            break;
                        case "p2":
                        case "p3":
                        case "p4":
                            // Results of a move: "a" means the limit was reached, "ok" means the
                            // drive runs, and "r" means ready again. Each result sets DriveState,
                            // ActiveCMD and the drive label colour together.
                            switch (Antwort[1])
                            {
                                case "a":
                                    this.Brush_External_Drive_Label(_brush.red);
                                    this.PUx_MOT_Status[0].DriveState = false;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.limit;
                                    break;
                                case "error":
                                    this.PUx_MOT_Status[0].DriveState = false;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                                case "ok":
                                    this.Brush_External_Drive_Label(_brush.green);
                                    this.PUx_MOT_Status[0].DriveState = true;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "r":
                                    this.Brush_External_Drive_Label(_brush.white);
                                    this.PUx_MOT_Status[0].DriveState = false;
                                    this.PUx_MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                            }
                            break;
                        case "s2":
                        case "s3":
                        case "s5":
                        case "s6":
                        case "s7":
                            this.PUx_SettingsMFP.Val = Antwort[1];
                            this.PUx_SettingsMFP.cmd = Antwort[0];
                            this.PUx_SettingsMFP.Read = true;
                            break;
                        // "ok" marks the adjustment table write as OK; any other answer marks it
                        // as Fehler.
                        case "spt":
                            if (Antwort[1] == "ok")
                                this.PUx_AdjTable.Refresh = _RALVIDORConnect_State_PUx.OK;
                            else
                                this.PUx_AdjTable.Refresh = _RALVIDORConnect_State_PUx.Fehler;
                            break;
                        // Unmatched replies go to Parse_PU26 while a PU26 request is pending.
                        // _LastError_PUx is set to "unknown cmd" in either case.
                        default:
                            if (this.cmd_PU26.Active_cmd_PU26)
                                this.Parse_PU26(input);
                            this._LastError_PUx = "unknown cmd";
                            this.Log_System(this.SystemTextBox, this._LastError_PUx, "");
                            break;
                    }
                }
            }
            catch
            {
                // Any exception, including an index error from a reply with too few fields, shows
                // "error" on the X1 value label.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this._Mess_PUx_Kanal[0].lbMesswert == null)
                        return;
                    this._Mess_PUx_Kanal[0].lbMesswert.Content = "error";
                }));
            }
        }

        /// <summary>
        /// Finishes a pending PU26 request by storing the whole reply text as the answer. cmd is
        /// written last, and GetSettings compares it, so setting Read first cannot end the wait
        /// early. Any other pending command keeps PU26 mode on and logs "unknown cmd".
        /// </summary>
        private void Parse_PU26(string cmd)
        {
            switch (this.cmd_PU26.cmd)
            {
                case "COR?":
                    this.cmd_PU26.Active_cmd_PU26 = false;
                    this.cmd_PU26.answer = cmd;
                    this.PUx_SettingsMFP.Read = true;
                    this.PUx_SettingsMFP.Val = this.cmd_PU26.answer;
                    this.PUx_SettingsMFP.cmd = this.cmd_PU26.cmd;
                    break;
                case "CORO?":
                    this.cmd_PU26.Active_cmd_PU26 = false;
                    this.cmd_PU26.answer = cmd;
                    this.PUx_SettingsMFP.Read = true;
                    this.PUx_SettingsMFP.Val = this.cmd_PU26.answer;
                    this.PUx_SettingsMFP.cmd = this.cmd_PU26.cmd;
                    break;
                default:
                    this._LastError_PUx = "unknown cmd";
                    this.Log_System(this.SystemTextBox, this._LastError_PUx, "");
                    break;
            }
        }

        /// <summary>
        /// Colours the drive label's Background asynchronously. There is no black case, so black
        /// falls through to the default white brush.
        /// </summary>
        private void Brush_External_Drive_Label(_brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (this._PUx_ExtDriveLabel == null)
                    return;
                SolidColorBrush converter;
                switch (int_brush)
                {
                    case _brush.green:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                        break;
                    case _brush.white:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                    case _brush.red:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                        break;
                    default:
                        converter = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                        break;
                }
                this._PUx_ExtDriveLabel.Background = converter;
            }), DispatcherPriority.Normal, new object[0]);
        }

        /// <summary>
        /// Parses a reply value for a channel, stores it, runs MathCalc, and updates the value, max
        /// and min labels. Any exception shows "error" on the channel's value label.
        /// </summary>
        private void DisplayValue(int channel, string value)
        {
            string str = "";
            try
            {
                if (this.PUx_DeviceTyp == _RALVIDOR_DEVICE_TYP_PUx.TypPU23)
                {
                    // PU23 values take the text between the first ':' and the next 'u', divided by
                    // 1000. For example, "x:1500u" gives "1500" and then 1.5.
                    str = value.Split(':')[1].Split('u')[0].Trim();
                    double number = Convert.ToDouble(str, CultureInfo.InvariantCulture) / 1000.0;
                    str = Convert.ToString(number, CultureInfo.CurrentCulture);
                    this._Mess_PUx_Kanal[channel].Messwert = str;
                }
                else
                {
                    double number = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    str = Convert.ToString(number, CultureInfo.CurrentCulture);
                    this._Mess_PUx_Kanal[channel].Messwert = str;
                }
                // The value goes through the current-culture string, so under de-DE 1.5 is stored
                // as "1,5" and parsed back as 1.5.
                this._Mess_PUx_Kanal[channel].Value = Convert.ToDouble(this._Mess_PUx_Kanal[channel].Messwert, CultureInfo.CurrentCulture);
                string s = this.MathCalc(channel, this._Mess_PUx_Kanal[channel].Value);
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this._Mess_PUx_Kanal[channel].lbMesswert != null)
                        this._Mess_PUx_Kanal[channel].lbMesswert.Content = s;
                    // Max and Min are tracked only while their label is bound, and each updates
                    // its label with the formatted text. For example, a first reading of 0.25
                    // replaces both starting values.
                    if (this._Mess_PUx_Kanal[channel].lbMaxVal != null && this._Mess_PUx_Kanal[channel].Value > this._Mess_PUx_Kanal[channel].Max)
                    {
                        this._Mess_PUx_Kanal[channel].Max = this._Mess_PUx_Kanal[channel].Value;
                        this._Mess_PUx_Kanal[channel].lbMaxVal.Content = s;
                    }
                    if (this._Mess_PUx_Kanal[channel].lbMinVal == null || this._Mess_PUx_Kanal[channel].Value >= this._Mess_PUx_Kanal[channel].Min)
                        return;
                    this._Mess_PUx_Kanal[channel].Min = this._Mess_PUx_Kanal[channel].Value;
                    this._Mess_PUx_Kanal[channel].lbMinVal.Content = s;
                }));
            }
            catch
            {
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (this._Mess_PUx_Kanal[channel].lbMesswert == null)
                        return;
                    this._Mess_PUx_Kanal[channel].lbMesswert.Content = "error";
                }));
            }
        }

        /// <summary>
        /// Holds a motor status word and up to three bound labels that show the limit and emergency
        /// bits.
        /// </summary>
        public class _Motor_Status_UMP
        {
            private uint _MxStatus;
            private Label _EL_up;
            private Label _EL_down;
            private Label _Emergency;
            private SolidColorBrush aBrush_Green;
            private SolidColorBrush aBrush_White;
            private SolidColorBrush aBrush_Red;
            private const uint Mx_Flag_ERR = 4294901760;
            private const uint Mx_Flag_NOTDEF2 = 64512;
            private const uint Mx_Flag_HN1 = 512;
            private const uint Mx_Flag_HN0 = 256;
            private const uint Mx_Flag_NOTDEF1 = 128;
            private const uint Mx_Flag_EMCY = 64;
            private const uint Mx_Flag_JPOS = 32;
            private const uint Mx_Flag_Pos = 16;
            private const uint Mx_Flag_Refs = 8;
            private const uint Mx_vInit = 4;
            private const uint Mx_Flag_AV = 2;
            private const uint Mx_vEN = 1;
            public bool ElMod;
            public bool DriveState;
            public bool Check;
            public _drivestate ActiveCMD;

            public _Motor_Status_UMP()
            {
                this._MxStatus = 0U;
                this._EL_up = (Label)null;
                this._EL_down = (Label)null;
                this._Emergency = (Label)null;
                this.aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                this.aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                this.aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                this.ElMod = false;
                this.DriveState = false;
                this.Check = false;
                this.ActiveCMD = _drivestate.ready;
            }

            /// <summary>
            /// Stores the status word and recolours each bound label: red when its bit is set,
            /// white otherwise. The setter touches the labels directly, so set it on their UI
            /// thread. Example: 576 (512 + 64) gives EL_UP and Emergency true and EL_DOWN false.
            /// </summary>
            public uint MxStatus
            {
                set
                {
                    this._MxStatus = value;
                    if (this._EL_up != null)
                    {
                        if (this.EL_UP)
                            this._EL_up.Background = this.aBrush_Red;
                        else
                            this._EL_up.Background = this.aBrush_White;
                    }
                    if (this._EL_down != null)
                    {
                        if (this.EL_DOWN)
                            this._EL_down.Background = this.aBrush_Red;
                        else
                            this._EL_down.Background = this.aBrush_White;
                    }
                    if (this._Emergency == null)
                        return;
                    if (this.Emergency)
                        this._Emergency.Background = this.aBrush_Red;
                    else
                        this._Emergency.Background = this.aBrush_White;
                }
            }

            public bool EL_UP
            {
                get
                {
                    // Mask 512 has the same value as Mx_Flag_HN1.
                    return ((long)this._MxStatus & 512L) != 0L;
                }
            }

            public bool EL_DOWN
            {
                get
                {
                    // Mask 256 has the same value as Mx_Flag_HN0.
                    return ((long)this._MxStatus & 256L) != 0L;
                }
            }

            public bool Emergency
            {
                get
                {
                    // Mask 64 has the same value as Mx_Flag_EMCY.
                    return ((long)this._MxStatus & 64L) != 0L;
                }
            }

            public void SetLB_ELup(ref Label ELup)
            {
                this._EL_up = ELup;
            }

            public void ClearLB_ELup()
            {
                this._EL_up = (Label)null;
            }

            public void SetLB_ELdown(ref Label ELdown)
            {
                this._EL_down = ELdown;
            }

            public void ClearLB_ELdown()
            {
                this._EL_down = (Label)null;
            }

            public void SetLB_EMCY(ref Label EMCY)
            {
                this._Emergency = EMCY;
            }

            public void ClearLB_EMCY()
            {
                this._Emergency = (Label)null;
            }
        }

        /// <summary>
        /// Lets a waiting loop on a dispatcher thread keep the UI and its timers running.
        /// </summary>
        public static class DoEvents
        {
            /// <summary>
            /// Pushes a nested dispatcher frame that processes pending work until the ExitFrame
            /// callback, queued at Background priority, runs and ends the frame. Call it only on a
            /// thread that has a running dispatcher.
            /// </summary>
            public static void Do()
            {
                DispatcherFrame frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(DoEvents.ExitFrame), frame);
                Dispatcher.PushFrame(frame);
            }

            /// <summary>
            /// Setting Continue to false makes PushFrame return to the caller of Do.
            /// </summary>
            public static object ExitFrame(object f)
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }
        }

        /// <summary>
        /// One adjustment table entry read through "ipt" replies. Refresh becomes Gelesen on a read
        /// and OK or Fehler from the "spt" answer.
        /// </summary>
        public struct _AdjTable_PUx
        {
            public _RALVIDORConnect_State_PUx Refresh;
            public int Ch;
            public int Num;
            public double Coeff;
            public double Value;
            public double RealVal;
            public bool Error;
        }

        /// <summary>
        /// 0 means only channel 0 is polled for MFP2; 1–3 add that channel to the alternation in
        /// send().
        /// </summary>
        public struct _ChannelEnabled_PUx
        {
            public int SelCh;
        }

        public struct _Conf_PUx
        {
            public _Ink_Steuerung_PUx RefPoint;
            public double Grid;
            public _Ink_Steuerung_PUx Regelung;
        }

        public enum _Correction_State
        {
            no_cor,
            lin_cor,
            bp_cor,
        }

        /// <summary>
        /// Only LoggingFlag is read in this class, and it gates every Log_System write.
        /// </summary>
        public struct _Debug
        {
            public bool DebugFlag;
            public bool LoggingFlag;
            public string cmd;
            public bool RegFile;
        }

        /// <summary>
        /// DebugFlag with cmd, or with RegFile, echoes one received frame into the debug box, and
        /// the echo clears DebugFlag.
        /// </summary>
        public struct _Debug_PUx
        {
            public bool DebugFlag;
            public bool LoggingFlag;
            public string cmd;
            public bool RegFile;
        }

        /// <summary>
        /// CMD_Parser sets ConState for every frame, and TimeOut_Tick clears it each second. The
        /// two labels show the connection state.
        /// </summary>
        public struct _DevInfo_PUx
        {
            public string Kennung;
            public string Seriennummer;
            public string FWversion;
            public bool ConState;
            public Label PUx_lbConState;
            public Label PUx_lbConStateText;
        }

        public struct _DigDevice
        {
            public _DigSource[] Digitalinterface;
            public int AktListIndex;
            public double Value;
            public _RALVIDORConnect_State_PUx State;
        }

        public struct _DigSource
        {
            public string Bezeichnung;
            public int Index;
        }

        public enum _RALVIDORConnect_State_PUx
        {
            Fehler,
            Gesendet,
            OK,
            Anfrage,
            Gelesen,
            Angefordert,
        }

        public enum _RALVIDOR_DEVICE_TYP_PUx
        {
            TypUnknown,
            TypMFP2,
            TypPU36,
            TypPU23,
            TypIKF_D,
            TypUMP3,
            TypPU26,
        }

        /// <summary>
        /// Filled from replies starting with '+' or '-'.
        /// </summary>
        public struct _Footswitch
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool newVal;
        }

        public enum _Ink_Steuerung_PUx
        {
            Inaktiv,
            Aktiv,
            NO,
            undef,
        }

        /// <summary>
        /// One measuring channel: the raw and computed values, display rules (CalcType, Unit, Res,
        /// TK, tolerances) and the labels that show them.
        /// </summary>
        public struct _Mess_PUx
        {
            public string Name;
            public string Messwert;
            public double Value;
            public double Max;
            public double Min;
            public int Unit;
            public int Res;
            public double Coeff;
            public int CalcType;
            public double Preset;
            public bool Offset;
            public double UTolerance;
            public double LTolerance;
            public int calcChannel;
            public string calcChannelString;
            public double TKVal;
            public int TKState;
            public Label lbMesswert;
            public Label lbMaxVal;
            public Label lbMinVal;
            public Label lbBorderUT;
            public Label lbBorderLT;
            public bool Error;
            public string Errorcode;
            public _Correction_State Cor_State;
            public double LinFact;
        }

        public struct _MesswertFlag_PUx
        {
            public bool PUx_Messwertflag;
        }

        public enum _PosArt_PUX
        {
            Absolut,
            Realtiv,
        }

        public enum _PosTyp_PUx
        {
            speed,
            exactly,
        }

        /// <summary>
        /// Handshake between CMD_Parser and the blocking reads: the parser fills Val and cmd and
        /// sets Read, and GetSettings or RegBin wait for it.
        /// </summary>
        public struct _SettingsMFP_PUx
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool Read;
        }

        public enum _brush
        {
            green,
            white,
            red,
            black,
        }

        /// <summary>
        /// While Active_cmd_PU26 is true, the tick handler accepts frames ended by '\r', and
        /// unmatched replies go to Parse_PU26.
        /// </summary>
        public struct _cmd_PU26
        {
            public bool Active_cmd_PU26;
            public string cmd;
            public string answer;
        }

        /// <summary>
        /// send_apt counts ticks up to send_apt_max, which is send_time divided by the poll
        /// interval in milliseconds.
        /// </summary>
        public struct _dispatcherTimer_Config
        {
            public int send_apt_max;
            public int send_apt;
            public int send_time;
        }

        /// <summary>
        /// The motor methods set wait_ok when they queue a command, and CMD_Parser replaces it with
        /// ok, ready, limit or error from the reply.
        /// </summary>
        public enum _drivestate
        {
            ok,
            ready,
            limit,
            send_cmd,
            wait_ok,
            error,
        }
    }
}
