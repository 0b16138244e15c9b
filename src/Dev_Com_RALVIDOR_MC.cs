/*
 * Talks to a measuring and motion device over a serial port with framed text commands, and turns
 * its replies into public state and WPF label updates. ReceiveEvent appends raw text to _sReceive.
 * A 10 ms DispatcherTimer cuts '$'…LF frames out of that buffer into _ReceiveQueue and lets one
 * thread-pool task run CMD_Parser on them. Every second tick it calls send(), which writes one
 * queued command or queues the next poll. Request methods queue a command and pump the dispatcher
 * until CMD_Parser sets a Read flag or the 200 ms WDT ticks six times. A one-second TimeOut timer
 * reopens the port when no frame arrived since its last tick.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Threading;
using System.Threading.Tasks;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Holds one port connection with all device state in public fields. The constructor sizes the
    /// arrays the parser indexes into: Kanal has 6 entries, Temperatur, Joystick and MOT_Status
    /// have 3, Foot has 6 and Conf has 4. A reply that names an index beyond these throws inside
    /// CMD_Parser.
    /// </summary>
    public class Dev_Com_RALVIDOR_MC
    {
        /// <summary>
        /// Computes the answer text for a CHK challenge from the device; the CHK case of CMD_Parser
        /// is the only place that calls it.
        /// </summary>
        private RALVIDOR_aes_encrypt RALVIDOR_AES;

        //Virtual Com Port
        private SerialPort VCP;
        //Geräteport
        private string _DevPort;
        //Letzter Fehler
        private string _LastError;
        // Send Queue
        private ConcurrentQueue<string> _SendQueue;
        // Receive Queue
        private Queue<string> _ReceiveQueue;
        /// <summary>
        /// Limit for pending commands: SetCommand and the motor methods wait while this many are
        /// queued. The same number also serves as the 20 ms sleep between their checks.
        /// </summary>
        private const int MAXQUEUE = 20;
        /// <summary>
        /// Task that runs ReceiveTask. dispatcherTimer_Tick starts a new one only when this is null
        /// or completed, so at most one task parses frames and frames are handled in arrival order.
        /// </summary>
        private Task RXtask = null;
        //Timer für ausgehende Kommunikation
        private DispatcherTimer dispatcherTimer;
        //Timer für Timeout-Überwachung
        private DispatcherTimer TimeOut;
        /// <summary>
        /// Ticks every 200 ms while a request method waits. Each tick increments apt, and a wait
        /// gives up when apt reaches 6, after about 1.2 s.
        /// </summary>
        private DispatcherTimer WDT;
        /// <summary>
        /// Byte-wise reader whose handlers are wired in the constructor and which BGW_Destroy
        /// cancels; its DoWork loop puts LF-terminated lines into _ReceiveQueue.
        /// </summary>
        private BackgroundWorker worker;
        //neues Temp Protokoll
        private bool NewTempProt;
        /// <summary>
        /// Writes the payload of one PRI frame to a text log for each LogPriNow call.
        /// </summary>
        private clsLoggingTextFile LOGGING;
        /// <summary>
        /// One-shot flag: LogPriNow sets it, and the next non-TypPU23 PRI frame is logged and
        /// clears it. LogPriEnd clears it without logging anything.
        /// </summary>
        private bool _LogPRI;

        /// <summary>
        /// Chooses the poll command in send() and how PRI and GET replies are read. While it stays
        /// TypUnknown, send() calls GetMesswert for nothing, so neither polls nor already queued
        /// commands are ever written to the port.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._RALVIDOR_DEVICE_TYP DeviceTyp;
        /// <summary>
        /// One entry per motor. CMD_Parser updates entry 0 for every motion reply, and entries 0–2
        /// from ips replies and from the M1–M3 status registers.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Motor_Status[] MOT_Status;
        /// <summary>
        /// View of the TRG_CFG register, updated by a REGR reply for that address.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._TRG_Status TRG_CFG;
        /// <summary>
        /// CMD picks the TypPU23 poll in GetMesswert: 0 sends GET, 1 PRI,5, 2 PRI,6, and any other
        /// value sends nothing. With CMD 0, DisplayValue also reads TypPU23 values as the number
        /// between ':' and 'u' and divides it by 1000.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._PU42 PU42;
        /// <summary>
        /// Hex halves of a register read collected by RegCoord. CMD_Parser fills HighByte or
        /// LowByte depending on the register address and then sets Read.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._RegisterVal RegisterVal;
        /// <summary>
        /// Result slot for GetSettings, SetReg and RegBin. CMD_Parser stores the reply value and
        /// reply name there and sets Read.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._SettingsMFP SettingsMFP;
        /// <summary>
        /// Six footswitch captures, one per channel in Kanal order. A PRI frame with footswitch
        /// field 1 fills all six Val texts from the channel labels and sets Foot[0].newVal.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Footswitch[] Foot;
        //Timer Config
        private _dispatcherTimer_Config dispatcherTimer_Config;

        /// <summary>
        /// Arms one-shot logging of the next PRI frame's payload; CMD_Parser disarms it after
        /// writing.
        /// </summary>
        public void LogPriNow() { _LogPRI = true;}
        public void LogPriEnd() { _LogPRI = false; }
        #region GUI Elements
        //Eingegangene Daten

        public Dev_Com_RALVIDOR_MC._DevInfo DeviceInformation;
        /// <summary>
        /// Three joystick axes filled by "ij" replies. Refresh stays true after a reply until
        /// JoystickReState clears it. While Joystick[0].Refresh is true, GetMesswert stops queueing
        /// "ij,0".
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Joystick[] Joystick;
        /// <summary>
        /// One adjustment-table entry from the last "ipt" reply. Refresh becomes Gelesen when data
        /// arrives and OK or Fehler on an "spt" reply. Error is set on an "ipt" error, and the
        /// parser never sets it back to false.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._AdjTable AdjTable;
        /// <summary>
        /// Four entries whose Regelung is set from IPISR answers. Entries 0 and 1 start as undef,
        /// entries 2 and 3 as NO.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Conf[] Conf;
        /// <summary>
        /// Six measuring channels in the order X1, X2, Y1, Y2, A, B. DisplayValue and MathCalc keep
        /// here the raw text, the computed value, the tracked min and max, and the attached labels.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Mess[] Kanal;
        /// <summary>
        /// When false, GetMesswert queues no measurement polls, only the joystick query for
        /// channels 0–4.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._MesswertFlag Messwertflag;
        /// <summary>
        /// DebugFlag arms one echo of a received frame to ExtReceiveTextBox and makes
        /// GenerateChecksum show each framed command in ExtTextBox. LoggingFlag turns on
        /// Log_System.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Debug Debug;
        /// <summary>
        /// Three temperature sensors, T1–T3, filled by t0 and trd replies.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._Temp[] Temperatur;

        /// <summary>
        /// Labels that show channels A and B with five decimals, written from PRI frames on the UI
        /// thread.
        /// </summary>
        private Label ChannelALabel;
        private Label ChannelBLabel;
        /// <summary>
        /// Its background shows the state from motion replies: green for ok, white for ready or
        /// stop, red for limit.
        /// </summary>
        private Label ExtDriveLabel;
        /// <summary>
        /// Set by SetDebugTB. GenerateChecksum writes framed commands here, and CMD_Parser echoes
        /// matching frames to ExtReceiveTextBox, both only while Debug.DebugFlag is set. Both boxes
        /// need to be attached before DebugFlag is turned on, since those writes do not check for
        /// null.
        /// </summary>
        private TextBox ExtTextBox;
        private TextBox ExtReceiveTextBox;
        /// <summary>
        /// Log_System targets, used while Debug.LoggingFlag is set: sent frames go to
        /// TransmitTextBox and frames cut from the receive buffer go to ReceiveTextBox.
        /// </summary>
        private TextBox TransmitTextBox;
        private TextBox ReceiveTextBox;
        private TextBox SystemTextBox;
        #endregion
        /// <summary>
        /// List of selectable external digital sources with the device-side index of each. State
        /// and Value are set by "i3" replies.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._DigDevice DigitalDevice;
        /// <summary>
        /// SelCh 1–3 picks a second TypMFP2 channel that is polled in turn with X1; 0 polls X1
        /// alone.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._ChannelEnabled ChEn;

        /// <summary>
        /// Count of WDT ticks since a request method started waiting; compared with 6 by each wait
        /// loop.
        /// </summary>
        public int apt;
        /// <summary>
        /// Alternation flag for send(): GetMesswert sets it to 1 after queueing an X1 poll and to 0
        /// after queueing a poll of channel 1–3.
        /// </summary>
        public int lastCMD;
        /// <summary>
        /// Number taken from the name of the last ip1–ip13 reply.
        /// </summary>
        public int ParID;
        #region Setter GUI Element
        /// <summary>
        /// Stores the debug output boxes. The ref parameters are only read, so later reassigning
        /// the caller's variables has no effect here; the same holds for every ref setter below.
        /// </summary>
        public void SetDebugTB(ref TextBox _ExtDebugTB, ref TextBox _ExtReceiveTB)
        {
            ExtTextBox = _ExtDebugTB;
            ExtReceiveTextBox = _ExtReceiveTB;
        }
        /// <summary>
        /// Stores the boxes Log_System writes to. The third argument becomes TransmitTextBox and
        /// the second becomes ReceiveTextBox.
        /// </summary>
        public void SetLoggingTB(ref TextBox _ExtDebugTB, ref TextBox _ExtReceiveTB, ref TextBox _ExtTransmitTB)
        {
            TransmitTextBox = _ExtDebugTB;
            ReceiveTextBox = _ExtReceiveTB;
            TransmitTextBox = _ExtTransmitTB;
        }

        /// <summary>
        /// Detaches the logging boxes, after which Log_System writes nothing.
        /// </summary>
        public void ClearLoggingTB()
        {
            TransmitTextBox = null;
            ReceiveTextBox = null;
            TransmitTextBox = null;
        }
        /// <summary>
        /// Attaches the five display labels of channel X1. DisplayValue writes the value, min and
        /// max, and MathCalc colours the value and the two border labels.
        /// </summary>
        public void SetChannelX1(ref Label _extMess, ref Label _extMax, ref Label _extMin, ref Label _extLT, ref Label _extUT)
        {
            Kanal[0].lbMesswert = _extMess;
            Kanal[0].lbMaxVal = _extMax;
            Kanal[0].lbMinVal = _extMin;
            Kanal[0].lbBorderLT = _extLT;
            Kanal[0].lbBorderUT = _extUT;
        }
        /// <summary>
        /// Detaches all X1 labels. Every writer in this class checks these for null, so updates for
        /// X1 then only change Kanal[0].
        /// </summary>
        public void ClearChannelX1()
        {
            Kanal[0].lbMesswert = null;
            Kanal[0].lbMaxVal = null;
            Kanal[0].lbMinVal = null;
            Kanal[0].lbBorderLT = null;
            Kanal[0].lbBorderUT = null;
        }
        /// <summary>
        /// Attaches only the value label of X1; the min, max and border labels stay as they were.
        /// </summary>
        public void SetX1(ref Label _extMess)
        {
            Kanal[0].lbMesswert = _extMess;
        }
        public void ClearX1()
        {
            Kanal[0].lbMesswert = null;
        }
        /// <summary>
        /// Attaches only the value label of X2; the other X2 labels stay as they were.
        /// </summary>
        public void SetX2(ref Label _extMess)
        {
            Kanal[1].lbMesswert = _extMess;
        }
        public void ClearX2()
        {
            Kanal[1].lbMesswert = null;
        }

        /// <summary>
        /// Attaches the five labels of the channel named by ChBezeichnung. A name outside the six
        /// listed cases leaves every channel unchanged.
        /// </summary>
        public void SetSecondChannel(string ChBezeichnung, ref Label _extMess, ref Label _extMax, ref Label _extMin, ref Label _extLT, ref Label _extUT)
        {
            // 0-Kanal X1, 1-Kanal X2, 2-Kanal Y1, 3-Kanal Y2, 4-A, 5-B
            int channel = -1;
            switch (ChBezeichnung)
            {
                case "X1":
                    channel = 0;
                    break;
                case "X2":
                    channel = 1;
                    break;
                case "Y1":
                    channel = 2;
                    break;
                case "Y2":
                    channel = 3;
                    break;
                case "A":
                    channel = 4;
                    break;
                case "B":
                    channel = 5;
                    break;
                default:
                    channel = -1;
                    break;
            }
            if (channel >= 0)
            {
                Kanal[channel].lbMesswert = _extMess;
                Kanal[channel].lbMaxVal = _extMax;
                Kanal[channel].lbMinVal = _extMin;
                Kanal[channel].lbBorderLT = _extLT;
                Kanal[channel].lbBorderUT = _extUT;
            }
        }
        /// <summary>
        /// Attaches the label whose background Brush_External_Drive_Label colours after motion
        /// replies.
        /// </summary>
        public void SetDriveLabel(ref Label _ExtDriveLabel)
        {
            ExtDriveLabel = _ExtDriveLabel;
        }
        public void ClearDriveLabel()
        {
            ExtDriveLabel = null;
        }

        public void SetChannelALabel(ref Label _ChannelALabel)
        {
            ChannelALabel = _ChannelALabel;
        }
        public void ClearSetChannelALabel()
        {
            ChannelALabel = null;
        }

        public void SetChannelBLabel(ref Label _ChannelBLabel)
        {
            ChannelBLabel = _ChannelBLabel;
        }
        public void ClearSetChannelBLabel()
        {
            ChannelBLabel = null;
        }
        /// <summary>
        /// Attaches the connection indicator. Open turns it green with "connected" and TimeOut_Tick
        /// turns it red with "disconnected".
        /// </summary>
        public void SetConStateLabel(ref Label _lbConState, ref Label _lbConStateText)
        {
            DeviceInformation.lbConState = _lbConState;
            DeviceInformation.lbConStateText = _lbConStateText;
        }

        #endregion

        /// <summary>
        /// Last motion command queued. An "ok" motion reply empties it, and a CHK challenge queues
        /// it again.
        /// </summary>
        private string _lastcmd = "";
        /// <summary>
        /// Raw received text. ReceiveEvent appends to it under _sReceiveLock on the serial event
        /// thread, and dispatcherTimer_Tick removes complete frames under the same lock.
        /// </summary>
        public string _sReceive = "";
        private readonly object _sReceiveLock = new object();
        /// <summary>
        /// Register views updated from REGR replies. Their Status setters also recolour any labels
        /// attached to them.
        /// </summary>
        public Dev_Com_RALVIDOR_MC._TRG_REG_Status TRG_Status = new Dev_Com_RALVIDOR_MC._TRG_REG_Status();
        public Dev_Com_RALVIDOR_MC._IND_ADC_x_Status ADC_A_Status = new Dev_Com_RALVIDOR_MC._IND_ADC_x_Status();
        public Dev_Com_RALVIDOR_MC._IND_ADC_x_Status ADC_B_Status = new Dev_Com_RALVIDOR_MC._IND_ADC_x_Status();
        public Dev_Com_RALVIDOR_MC._Lx_Config L1_Status = new Dev_Com_RALVIDOR_MC._Lx_Config();
        public Dev_Com_RALVIDOR_MC._Lx_Config L2_Status = new Dev_Com_RALVIDOR_MC._Lx_Config();
        /// <summary>
        /// Field 3 of the last CONFRD reply for channel 0–2.
        /// </summary>
        public string ConfValue = "";
        /// <summary>
        /// Values of ip1–ip13 replies stored at the reply number minus one, so only entries 0–12
        /// are ever filled.
        /// </summary>
        public string[] IPvalueID = new string[15];
        /// <summary>
        /// Field 2 of the last IPREGR reply for index 0–2.
        /// </summary>
        public string Registervalue = "";

        #region Initialisierung
        /// <summary>
        /// Builds the fixed-size arrays with their start values and the timers, but opens nothing;
        /// Open applies the port settings. Max and Min sentinels start inverted (Max −999999, Min
        /// 999999), so the first value shown replaces both.
        /// </summary>
        public Dev_Com_RALVIDOR_MC()
        {
            LOGGING = new clsLoggingTextFile();
            RALVIDOR_AES = new RALVIDOR_aes_encrypt();

            #region _Motor_Status_konstruktor
            // _Motor_Status is a class, so each entry needs its own instance. The struct arrays
            // further down start with all fields at their defaults.
            MOT_Status = new _Motor_Status[3];
            MOT_Status[0] = new _Motor_Status();
            MOT_Status[1] = new _Motor_Status();
            MOT_Status[2] = new _Motor_Status();
            TRG_CFG = new _TRG_Status();
            #endregion
            // Only the port object; PortName and the line settings are applied by Open.
            VCP = new SerialPort();
            _DevPort = "COM1";
            // Commands from SetCommand and the motor methods, kept as plain text. GetMesswert
            // takes one per call and adds the frame.
            _SendQueue = new ConcurrentQueue<String>();
            _ReceiveQueue = new Queue<string>();
            _LastError = "";
            // Move commands default to relative moves at speed, which MotorPositionUpCMD turns
            // into p4.
            PosiArt = _PosArt.Realtiv;
            PosiTyp = _PosTyp.speed;
            
            // Placeholders until the device answers; Wait_COM_Ident clears FWversion before
            // identifying.
            DeviceInformation.Kennung = "00000000";
            DeviceInformation.Seriennummer = "00000000";
            DeviceInformation.FWversion = "0.0.0.0";
            DeviceInformation.ConState = false;

            // Measurement polling is on from the start.
            Messwertflag.MesswertFlag = true;

            Debug.DebugFlag = false;

            PU42.CMD = 0;
            AdjTable.Refresh = _RALVIDORConnect_State.OK;
            AdjTable.Ch = 0;
            AdjTable.Num = 0;
            AdjTable.Coeff = 0;
            AdjTable.Value = 0;
            AdjTable.RealVal = 0;
            AdjTable.Error = false;
            ChEn.SelCh = 0;
            
            RegisterVal.HighByte = "";
            RegisterVal.LowByte = "";
            RegisterVal.Read = false;

            SettingsMFP.Val = "";
            SettingsMFP.Read = false;

            // Struct array, so all fields already have default values; newVal is also set to false
            // explicitly.
            Foot = new _Footswitch[6];
            Foot[0].newVal = false;
            Foot[1].newVal = false;
            Foot[2].newVal = false;
            Foot[3].newVal = false;
            Foot[4].newVal = false;
            Foot[5].newVal = false;

            // T1–T3 default to status "04", linear factor 1 and offset 0, with MinVal and MaxVal
            // inverted.
            Temperatur = new _Temp[3];
              
            Temperatur[0].CH.Status = "04";
            Temperatur[0].Name = "T1";
            Temperatur[0].MinVal = 999999;
            Temperatur[0].MaxVal = -999999;
            Temperatur[0].UBorder = 21;
            Temperatur[0].LBorder = 19;
            Temperatur[0].LinFaktor = 1;
            Temperatur[0].Offset = 0;

            Temperatur[1].CH.Status = "04";
            Temperatur[1].Name = "T2";
            Temperatur[1].MinVal = 999999;
            Temperatur[1].MaxVal = -999999;
            Temperatur[1].UBorder = 21;
            Temperatur[1].LBorder = 19;
            Temperatur[1].LinFaktor = 1;
            Temperatur[1].Offset = 0;

            Temperatur[2].CH.Status = "04";
            Temperatur[2].Name = "T3";
            Temperatur[2].MinVal = 999999;
            Temperatur[2].MaxVal = -999999;
            Temperatur[2].UBorder = 21;
            Temperatur[2].LBorder = 19;
            Temperatur[2].LinFaktor = 1;
            Temperatur[2].Offset = 0;

            #region _Mess_Struktur_Initialisieren

            // Each channel starts with no extra math (CalcType 0, Unit 0, Coeff 1, TKState 0),
            // four decimals, tolerance bounds at ±999999, and inverted Max/Min so the first
            // reading sets both.
            Kanal = new _Mess[6];

            Kanal[0].Name = "X1";
            Kanal[0].Messwert = "0.000000";
            Kanal[0].Value = 0;
            Kanal[0].Max = -999999;
            Kanal[0].Min = 999999;
            Kanal[0].Unit = 0;
            Kanal[0].Res = 4;
            Kanal[0].Preset = 0;
            Kanal[0].Offset = false;
            Kanal[0].Coeff = 1;
            Kanal[0].CalcType = 0;
            Kanal[0].LTolerance = -999999;
            Kanal[0].UTolerance = 999999;
            Kanal[0].TKVal = 0;
            Kanal[0].TKState = 0;
            Kanal[0].calcChannel = 0;
            Kanal[0].calcChannelString = "X1";
            Kanal[0].Error = false;
            Kanal[0].Errorcode = "";

            Kanal[1].Name = "X2";
            Kanal[1].Messwert = "0.000000";
            Kanal[1].Value = 0;
            Kanal[1].Max = -999999;
            Kanal[1].Min = 999999;
            Kanal[1].Unit = 0;
            Kanal[1].Res = 4;
            Kanal[1].Preset = 0;
            Kanal[1].Offset = false;
            Kanal[1].Coeff = 1;
            Kanal[1].CalcType = 0;
            Kanal[1].LTolerance = -999999;
            Kanal[1].UTolerance = 999999;
            Kanal[1].TKVal = 0;
            Kanal[1].TKState = 0;
            Kanal[1].calcChannel = 0;
            Kanal[1].calcChannelString = "X2";
            Kanal[1].Error = false;
            Kanal[1].Errorcode = "";

            Kanal[2].Name = "Y1";
            Kanal[2].Messwert = "0.000000";
            Kanal[2].Value = 0;
            Kanal[2].Max = -999999;
            Kanal[2].Min = 999999;
            Kanal[2].Unit = 0;
            Kanal[2].Res = 4;
            Kanal[2].Preset = 0;
            Kanal[2].Offset = false;
            Kanal[2].Coeff = 1;
            Kanal[2].CalcType = 0;
            Kanal[2].LTolerance = -999999;
            Kanal[2].UTolerance = 999999;
            Kanal[2].TKVal = 0;
            Kanal[2].TKState = 0;
            Kanal[2].calcChannel = 0;
            Kanal[2].calcChannelString = "Y1";
            Kanal[2].Error = false;
            Kanal[2].Errorcode = "";

            Kanal[3].Name = "Y2";
            Kanal[3].Messwert = "0.000000";
            Kanal[3].Value = 0;
            Kanal[3].Max = -999999;
            Kanal[3].Min = 999999;
            Kanal[3].Unit = 0;
            Kanal[3].Res = 4;
            Kanal[3].Preset = 0;
            Kanal[3].Offset = false;
            Kanal[3].Coeff = 1;
            Kanal[3].CalcType = 0;
            Kanal[3].LTolerance = -999999;
            Kanal[3].UTolerance = 999999;
            Kanal[3].TKVal = 0;
            Kanal[3].TKState = 0;
            Kanal[3].calcChannel = 0;
            Kanal[3].calcChannelString = "Y2";
            Kanal[3].Error = false;
            Kanal[3].Errorcode = "";

            Kanal[4].Name = "A";
            Kanal[4].Messwert = "0.000000";
            Kanal[4].Value = 0;
            Kanal[4].Max = -999999;
            Kanal[4].Min = 999999;
            Kanal[4].Unit = 0;
            Kanal[4].Res = 4;
            Kanal[4].Preset = 0;
            Kanal[4].Offset = false;
            Kanal[4].Coeff = 1;
            Kanal[4].CalcType = 0;
            Kanal[4].LTolerance = -999999;
            Kanal[4].UTolerance = 999999;
            Kanal[4].TKVal = 0;
            Kanal[4].TKState = 0;
            Kanal[4].calcChannel = 0;
            Kanal[4].calcChannelString = "A";
            Kanal[4].Error = false;
            Kanal[4].Errorcode = "";

            Kanal[5].Name = "B";
            Kanal[5].Messwert = "0.000000";
            Kanal[5].Value = 0;
            Kanal[5].Max = -999999;
            Kanal[5].Min = 999999;
            Kanal[5].Unit = 0;
            Kanal[5].Res = 4;
            Kanal[5].Preset = 0;
            Kanal[5].Offset = false;
            Kanal[5].Coeff = 1;
            Kanal[5].CalcType = 0;
            Kanal[5].LTolerance = -999999;
            Kanal[5].UTolerance = 999999;
            Kanal[5].TKVal = 0;
            Kanal[5].TKState = 0;
            Kanal[5].calcChannel = 0;
            Kanal[5].calcChannelString = "B";
            Kanal[5].Error = false;
            Kanal[5].Errorcode = "";
            #endregion


            // All three axes start at zero with Refresh false, so GetMesswert queues "ij,0" until
            // the first reply arrives.
            Joystick = new _Joystick[3];
            Joystick[0].Aktuell = 0;
            Joystick[0].Min = 0;
            Joystick[0].Max = 0;
            Joystick[0].Nullbereich = 0;
            Joystick[0].Nullwert = 0;
            Joystick[0].Refresh = false;

            Joystick[1].Aktuell = 0;
            Joystick[1].Min = 0;
            Joystick[1].Max = 0;
            Joystick[1].Nullbereich = 0;
            Joystick[1].Nullwert = 0;
            Joystick[1].Refresh = false;

            Joystick[2].Aktuell = 0;
            Joystick[2].Min = 0;
            Joystick[2].Max = 0;
            Joystick[2].Nullbereich = 0;
            Joystick[2].Nullwert = 0;
            Joystick[2].Refresh = false;

            #region DigitalDevice
            // Ten selectable sources. Index is the device-side code of each source, not its
            // position in this list.
            DigitalDevice.Digitalinterface = new _DigSource[10];
            DigitalDevice.Digitalinterface[0].Bezeichnung = "Sylvac Simplex";
            DigitalDevice.Digitalinterface[0].Index = 0;
            DigitalDevice.Digitalinterface[1].Bezeichnung = "Sylvac Duplex";
            DigitalDevice.Digitalinterface[1].Index = 1;
            DigitalDevice.Digitalinterface[2].Bezeichnung = "IBRit-md1";
            DigitalDevice.Digitalinterface[2].Index = 5;
            DigitalDevice.Digitalinterface[3].Bezeichnung = "Mahr Extramess 2000/2001";
            DigitalDevice.Digitalinterface[3].Index = 6;
            DigitalDevice.Digitalinterface[4].Bezeichnung = "Millimar S1840";
            DigitalDevice.Digitalinterface[4].Index = 9;
            DigitalDevice.Digitalinterface[5].Bezeichnung = "Optimar PB100";
            DigitalDevice.Digitalinterface[5].Index = 10;
            DigitalDevice.Digitalinterface[6].Bezeichnung = "Heidenhain ND287";
            DigitalDevice.Digitalinterface[6].Index = 11;
            DigitalDevice.Digitalinterface[7].Bezeichnung = "RALVIDOR PU23";
            DigitalDevice.Digitalinterface[7].Index = 23;
            DigitalDevice.Digitalinterface[8].Bezeichnung = "Sios Laser RE06";
            DigitalDevice.Digitalinterface[8].Index = 57;
            DigitalDevice.Digitalinterface[9].Bezeichnung = "RALVIDOR IKF (X2)";
            DigitalDevice.Digitalinterface[9].Index = 255;

            // No external request is pending at start.
            DigitalDevice.State = _RALVIDORConnect_State.Gelesen;
            DigitalDevice.Value = 0;
            DigitalDevice.AktListIndex = 0;
            DeviceTyp = _RALVIDOR_DEVICE_TYP.TypUnknown;
            #endregion

            // Entries 0 and 1 start undef and entries 2 and 3 start NO, until an IPISR answer sets
            // Aktiv or Inaktiv.
            Conf = new _Conf[4];
            Conf[0].Regelung = _Ink_Steuerung.undef;
            Conf[0].RefPoint = _Ink_Steuerung.undef;
            Conf[1].Regelung = _Ink_Steuerung.undef;
            Conf[1].RefPoint = _Ink_Steuerung.undef;
            Conf[2].Regelung = _Ink_Steuerung.NO;
            Conf[2].RefPoint = _Ink_Steuerung.undef;
            Conf[3].Regelung = _Ink_Steuerung.NO;
            Conf[3].RefPoint = _Ink_Steuerung.undef;

            // Main loop on the UI dispatcher, started by Open and stopped by Close; all framing,
            // parsing hand-off and sending happen in its ticks.
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0,0,0,0,10);
            dispatcherTimer_Config.send_apt = 0;
            dispatcherTimer_Config.send_time = 10;
            // Number of ticks between sends: send_time 10 ms divided by the 10 ms interval gives
            // 1. The tick counts send_apt from 0 to 1 and calls send() on the following tick, so
            // send() runs every second tick, about every 20 ms plus the time each tick takes.
            dispatcherTimer_Config.send_apt_max = dispatcherTimer_Config.send_time/ dispatcherTimer.Interval.Milliseconds;

            // DataReceived is raised on a SerialPort worker thread, so ReceiveEvent only appends
            // to the locked buffer and touches no UI.
            VCP.DataReceived += (p1, p2) => { ReceiveEvent(p1, p2); };

            // Connection watchdog, started by Open only after a successful identification.
            TimeOut = new DispatcherTimer();
            TimeOut.Tick += new EventHandler(TimeOut_Tick);
            TimeOut.Interval = new TimeSpan(0, 0, 0, 1, 0);

            // Timeout clock for the request methods; each one starts it before waiting and stops
            // it afterwards.
            WDT = new DispatcherTimer();
            WDT.Tick += new EventHandler(WDT_Tick);
            WDT.Interval = new TimeSpan(0, 0, 0, 0, 200);
            
            // The handlers are wired here; DoWork runs only once RunWorkerAsync is called.
            worker = new BackgroundWorker { WorkerReportsProgress = true, WorkerSupportsCancellation = true };
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerComplete);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
        }
        /// <summary>
        /// Sets the type that send() uses to pick polls. Call it before Open, because the
        /// identification query only leaves the queue for a known type.
        /// </summary>
        public void SetDeviceTyp(_RALVIDOR_DEVICE_TYP _Typ)
        {
            DeviceTyp = _Typ;             
        }
        /// <summary>
        /// Clears Refresh for one axis; for axis 0 this lets GetMesswert queue "ij,0" again.
        /// </summary>
        public void JoystickReState(int _channel)
        {
            Joystick[_channel].Refresh = false;
        }
        /// <summary>
        /// Port name used by the next Open; a port that is already open is not switched.
        /// </summary>
        public void SetDevPort(string _Port)
        {
            _DevPort = _Port;          
        }

        /// <summary>
        /// Opens the port, starts the 10 ms loop, then identifies the device. Returns 0 on success
        /// and also when the port is already open. Returns 1 with _LastError set on an exception or
        /// a failed identification; after a failed identification the port is closed again.
        /// </summary>
        public int Open()
        {
            int res = 0;
            if (!VCP.IsOpen)
            {
                try
                {
                    VCP.PortName = _DevPort;
                    VCP.DataBits = 8;
                    VCP.BaudRate = 256000;
                    // Parsing these names gives StopBits.One, Parity.None and Handshake.None, so
                    // the line runs at 256000 baud, 8N1, without handshake.
                    VCP.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    VCP.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                    VCP.Handshake = (Handshake)Enum.Parse(typeof(Handshake), "None");
                    VCP.Open();
                    // The loop has to run before Wait_COM_Ident, because only its ticks send the
                    // "i?" query and cut the reply out of the receive buffer.
                    dispatcherTimer.Start();
                    if (Wait_COM_Ident())
                    {
                        res = 0;

                        // Green "connected" indicator. The watchdog starts only here, so after a
                        // failed Open nothing reconnects unless TimeOut is already running or the
                        // caller calls Open again.
                        SolidColorBrush _active = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                        if (DeviceInformation.lbConState != null) { DeviceInformation.lbConState.Background = (Brush)_active; }
                        if (DeviceInformation.lbConStateText != null) { DeviceInformation.lbConStateText.Content = "connected"; }
                        TimeOut.Start();
                    }
                    else
                    {
                        // Closes the port so a wrong device is not polled further.
                        Close();
                        res = 1;
                        _LastError = "Wrong Device Ident";
                    }
                }
                catch (Exception Exp)
                {
                    res = 1;
                    _LastError = Exp.Message;
                }
            }
            return res;
        }
        /// <summary>
        /// Returns 1 for an open port and 0 otherwise.
        /// </summary>
        public int IsOpen()
        {
            int res = 0;
            if (VCP.IsOpen)
            {
                res = 1;
            }
            else
            {
                res = 0;
            }
                return res;
        }
        public bool Wait_COM_Ident()
        {
            bool res = false;
            // Cleared so that a version from an earlier connection cannot pass the check.
            DeviceInformation.FWversion = "";
            // Goes through the send queue, so it needs the loop started by Open and a DeviceTyp
            // other than TypUnknown.
            SetCommand("i?");
            for (int timeout = 0; timeout < 50; timeout++)
            {
                Thread.Sleep(1);
                Dev_Com_RALVIDOR_MC.DoEvents.Do();
            }
            // Split on '.' must give more than two parts for the device to count as identified.
            if (DeviceInformation.FWversion.Split('.').Length > 2)
            {
                res = true;
            }
                return res;
        }
        /// <summary>
        /// Stops the loop and the watchdog, then closes the port. Returns 0 also when the port was
        /// already closed, and 1 with _LastError on an exception.
        /// </summary>
        public int Close()
        {
            int res = 0;
            if (VCP.IsOpen)
            {
                try
                {
                    dispatcherTimer.Stop();
                    TimeOut.Stop();
                    VCP.Close();
                    System.GC.Collect();
                    res = 0;
                }
                catch (Exception Exp)
                {
                    res = 1;
                    _LastError = Exp.Message;
                }
            }
            return res;
        }
        /// <summary>
        /// Stops the watchdog so no automatic reconnect happens; a later successful Open starts it
        /// again.
        /// </summary>
        public void Close_TimeOut_Tick()
        {
            TimeOut.Stop();
        }

        /// <summary>
        /// Text of the last failure from Open, Close, GetMesswert, CMD_Parser or the worker. It is
        /// not cleared on success, so it can describe an older failure.
        /// </summary>
        public string GetLastError()
        {
            return _LastError;
        }
        #endregion

        #region
        /// <summary>
        /// Sends at most one frame per call. When the send queue holds a command, it takes the
        /// oldest, frames it and writes it. When the queue is empty, it only queues polls and
        /// writes nothing in that call. Channels 0–3 poll "i0,n", −1 polls "PRI,0" and −2 polls the
        /// TypPU23 command chosen by PU42.CMD. Channels 0–4 also queue "ij,0" while
        /// Joystick[0].Refresh is false. Returns 1 with _LastError for a channel outside −2…4 or a
        /// failed write, otherwise 0.
        /// </summary>
        public int GetMesswert(int channel)
        {
            var cmd = string.Empty;
            var res = 0;

            if (channel < -2 || channel > 4)
            {
                _LastError = "wrong channel";
                res = 1;
            }
            else
            {
                // Trace for TypPU36 with an empty queue: call 1 queues "PRI,0" and call 2 sends
                // "$PRI,0*57\r". For channel 0, call 1 queues "i0,0" and "ij,0", calls 2 and 3
                // send them, and call 4 queues again.
                if (_SendQueue.Count >= 1)
                {
                    lock (_SendQueue)
                    {
                        _SendQueue.TryDequeue(out cmd);
                    }
                    // The frame is added only here, so everything in the queue stays plain command
                    // text.
                    cmd = GenerateChecksum(cmd);
                }
                else
                {
                    if (this.Messwertflag.MesswertFlag)
                    {
                        lock (_SendQueue)
                        {
                            switch (channel)
                            {
                                case 0:
                                case 1:
                                case 2:
                                case 3:
                                    _SendQueue.Enqueue(string.Format("i0,{0}", channel));
                                    break;
                                case -1:
                                    _SendQueue.Enqueue("PRI,0");
                                    break;
                                case -2:
                                    switch (this.PU42.CMD)
                                    {
                                        case 0:
                                            _SendQueue.Enqueue("GET");                                   
                                            break;
                                        case 1:
                                            _SendQueue.Enqueue("PRI,5");  
                                            break;
                                        case 2:
                                            _SendQueue.Enqueue("PRI,6");    
                                            break;
                                        default:
                                            break;
                                    }
                                    break;
                            }                            
                        }
                        // Records which TypMFP2 channel was polled last; send() reads this to
                        // alternate X1 with ChEn.SelCh.
                        switch (channel)
                        {
                            case 0:
                                lastCMD = 1;
                                break;
                            case 1:
                            case 2:
                            case 3:
                                lastCMD = 0;
                                break;
                            default:
                                break;
                        }
                    }
                    if (channel >= 0)
                    {
                        lock (_SendQueue)
                        {
                            // Joystick polling pauses once a reply sets Refresh and resumes after
                            // JoystickReState(0).
                            if (!this.Joystick[0].Refresh)
                            {_SendQueue.Enqueue("ij,0");}
                        }
                    }
                }
                if (cmd.Length > 0)
                {
                    try
                    {
                        // If the port closed before this point, the already dequeued command is
                        // dropped and res stays 0.
                        if (VCP.IsOpen)
                        {
                            VCP.Write(cmd);
                            // When reached through send(), this runs on the UI thread, which
                            // Log_System needs for its TextBox.
                            Log_System(TransmitTextBox, cmd);
                            res = 0;
                        }
                    }
                    catch (Exception exp)
                    {
                        _LastError = exp.Message;
                        res = 1;
                    }
                }
            }
            return res;
        }

        /// <summary>
        /// Wraps a command as '$', the command bytes, '*', the XOR of all command bytes as two
        /// upper-case hex digits, and CR. Example: "i?" gives 0x69 ^ 0x3F = 0x56, so the frame is
        /// "$i?*56\r". The buffer is sized from message.Length, one byte per character, which
        /// matches the ASCII encoding used.
        /// </summary>
        public string GenerateChecksum(string message)
        {
            byte[] b_values = Encoding.ASCII.GetBytes(message);
            byte checksum = 0;
            // For a command of length n: index 0 holds '$', 1…n the command, n + 1 '*', n + 2 and
            // n + 3 the hex digits, and n + 4 the CR.
            byte[] b_message = new byte[message.Length + 5];
            b_message[0] = (byte)'$';
            b_message[message.Length + 1] = (byte)'*';
            b_message[b_message.Length - 1] = 0x0D;
            for (int i = 0; i < message.Length; i++)
            {
                checksum ^= b_values[i];
                b_message[1 + i] = b_values[i];
            }
            byte[] b_checksum = Encoding.ASCII.GetBytes(String.Format("{0:X2}", checksum));
            b_message[b_message.Length - 3] = b_checksum[0];
            b_message[b_message.Length - 2] = b_checksum[1];

            // While Debug.DebugFlag is set, ExtTextBox has to be attached through SetDebugTB,
            // because it is written without a null check.
            if (this.Debug.DebugFlag)
            {
                this.ExtTextBox.Text = Encoding.ASCII.GetString(b_message);
            }

            return Encoding.ASCII.GetString(b_message);
        }

        /// <summary>
        /// Verifies a received frame: it XORs the bytes between the first '$' and the first '*' and
        /// compares the result with the two hex digits after '*'. A frame without '*' fails to
        /// parse, and one with fewer than two characters after '*' fails in Substring; the catch
        /// returns false for both. Example: "$i?*56\r\n" gives receive "i?" and returns true.
        /// </summary>
        public bool Check_Checksum(string message, ref string receive)
        {
            try
            {
                int m_eof = message.IndexOf('$');
                int m_checksum = message.IndexOf('*');
                byte checksum = 0;
                byte chksum;           
                byte[] b_message = Encoding.ASCII.GetBytes(message);
                chksum = Convert.ToByte(message.Substring(m_checksum + 1, 2), 16);
                for (int i = m_eof + 1; i < m_checksum; i++)
                {
                    checksum ^= b_message[i];
                }
                // Assigned before the comparison, so a caller sees the payload even when false is
                // returned.
                receive = message.Substring(m_eof + 1, m_checksum - (m_eof + 1));
                if (checksum == chksum)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion
        //Check if senser is connected or not
        private void TimeOut_Tick(object sender, EventArgs e)
        {
            // CMD_Parser sets ConState for every received frame before checking its checksum, so
            // even corrupted frames keep this branch from running.
            if (!DeviceInformation.ConState)
            {
                SolidColorBrush _inactive = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                if (DeviceInformation.lbConState != null) { DeviceInformation.lbConState.Background = (Brush)_inactive; }
                if (DeviceInformation.lbConStateText != null) { DeviceInformation.lbConStateText.Content = "disconnected"; }

                // In this branch Close has already stopped this timer, so it is started again
                // when Open fails. In the other branch the timer keeps running, and Open is tried
                // every second.
                if (IsOpen() == 1)
                {
                    Close();
                    // Blocks the UI thread for 500 ms between closing and reopening the port.
                    Thread.Sleep(500);
                    if (Open() != 0)
                        TimeOut.Start();
                }
                else
                {
                    Open();
                }
            }
            // Cleared on every tick, so the next tick finds it true only if a frame arrived in
            // between.
            DeviceInformation.ConState = false;
        }

        /// <summary>
        /// One loop step on the UI thread: cut complete frames from _sReceive into _ReceiveQueue,
        /// start a parser task if none is running, and call send() every second tick. The timer is
        /// stopped on entry and started again at the end, so the 10 ms interval counts from the end
        /// of each step and steps never overlap.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();                                         // Stop Timer

            // 0x24 is '$' and 0x0A is LF; a frame is the text from a '$' up to and including the
            // next LF.
            int eof = 0x24;
            int checksum = 0x0A;
            if (VCP.IsOpen)
            {
                lock (_sReceiveLock)
                {
                    // A '$' without a later LF is an incomplete frame and stays in the buffer for
                    // a later tick. Example: the buffer "x\n$a*61\r\n$b" first loses "x\n", then
                    // gives the frame "$a*61\r\n", and "$b" waits for more data. Text before a '$'
                    // that has no LF ahead of that '$' is left in place.
                    while (this._sReceive.Contains((char)checksum) && this._sReceive.Contains((char)eof))
                    {
                        int e_eof = this._sReceive.IndexOf((char)eof);
                        int e_checksum = this._sReceive.IndexOf((char)checksum);
                        // Text before the first '$' that holds an LF is no frame and is dropped.
                        if (e_checksum < e_eof)
                        {
                            this._sReceive = this._sReceive.Remove(0, e_eof);
                            continue;
                        }
                        // Takes the frame including '$' and LF; Check_Checksum later ignores the
                        // CR and LF after the hex digits.
                        var _sbuffer = this._sReceive.Substring(e_eof, e_checksum - e_eof + 1);
                        this._sReceive = this._sReceive.Remove(e_eof, e_checksum - e_eof + 1);
                        lock (_ReceiveQueue)
                        {
                            // _ReceiveQueue is shared with ReceiveTask on a pool thread, so every
                            // access locks it.
                            this._ReceiveQueue.Enqueue(_sbuffer);
                        }
                        // Written on the UI thread when a ReceiveTextBox is attached and
                        // LoggingFlag is set.
                        Log_System(ReceiveTextBox, _sbuffer);
                    }
                }
                // A task that is still draining picks up new frames through the shared queue. A
                // frame queued just after a task found the queue empty waits for a later tick.
                if (RXtask == null || RXtask.IsCompleted)
                {
                    if (_ReceiveQueue.Count > 0)
                    {
                        RXtask = ReceiveTask();
                    }
                }
                // send_apt counts ticks since the last send().
                if (dispatcherTimer_Config.send_apt >= dispatcherTimer_Config.send_apt_max)
                {
                    dispatcherTimer_Config.send_apt = 0;
                    send();
                }
                else
                {
                    dispatcherTimer_Config.send_apt++;
                }
            }
            dispatcherTimer.Start();                                        // Restart Timer
        }

        /// <summary>
        /// Parses queued frames in order on one thread-pool thread until the queue is empty, then
        /// ends. CMD_Parser runs here, off the UI thread, which is why its UI updates go through
        /// Application.Current.Dispatcher. An exception out of CMD_Parser ends the task as faulted;
        /// that frame is not parsed again, and the next tick starts a new task for the frames still
        /// queued.
        /// </summary>
        private Task ReceiveTask()
        {
            return Task.Run(() =>
            {
                // Sets the priority class of the whole process, not only this thread, every time a
                // task starts.
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;
                while (true)
                {
                    string frame;
                    lock (_ReceiveQueue)
                    {
                        // The lock is released before parsing, so the timer can keep adding frames
                        // while one is being handled.
                        if (_ReceiveQueue.Count == 0) { break; }
                        frame = _ReceiveQueue.Dequeue();
                    }
                    CMD_Parser(frame);
                }
            });
        }

        /// <summary>
        /// Picks the next poll for GetMesswert by device type: TypMFP2 uses channel 0, TypPU36 uses
        /// −1, TypPU23 uses −2, and an unknown type calls nothing. The first block runs while
        /// lastCMD is 0 or no second channel is selected. The second runs only for TypMFP2 with
        /// ChEn.SelCh 1–3 after an X1 poll was queued, so X1 and the selected channel are queued in
        /// turn. Both blocks can run in the same call, which then makes two GetMesswert calls.
        /// </summary>
        private void send()
        {
            if ((VCP.IsOpen && lastCMD == 0) || (VCP.IsOpen && ChEn.SelCh == 0))
            {
                switch (this.DeviceTyp)
                {
                    default:
                    case _RALVIDOR_DEVICE_TYP.TypUnknown:
                        break;
                    case _RALVIDOR_DEVICE_TYP.TypMFP2:
                        GetMesswert(0);
                        break;
                    case _RALVIDOR_DEVICE_TYP.TypPU36:
                        GetMesswert(-1);
                        break;
                    case _RALVIDOR_DEVICE_TYP.TypPU23:
                        GetMesswert(-2);
                        break;
                }
            }
            // Here GetMesswert usually finds the queue filled by the first block and sends the
            // oldest command; the selected channel is queued once the queue runs empty.
            if (this.DeviceTyp == _RALVIDOR_DEVICE_TYP.TypMFP2 && VCP.IsOpen && ChEn.SelCh != 0 && lastCMD == 1)
            {
                switch (ChEn.SelCh)
                {
                    case 1:
                        GetMesswert(1);
                        break;
                    case 2:
                        GetMesswert(2);
                        break;
                    case 3:
                        GetMesswert(3);
                        break;
                    default:
                        break;
                }            
            }
        }

        /// <summary>
        /// Appends a timestamped line to a log box when one is attached and Debug.LoggingFlag is
        /// set; "hh" gives a 12-hour clock. It touches the TextBox, so it has to run on the UI
        /// thread.
        /// </summary>
        private void Log_System(TextBox TextBox, string cmd)
        {
            if (TextBox != null && this.Debug.LoggingFlag)
            {
                // Above 5000 characters, it removes cmd.Length + 9 characters starting at index
                // cmd.Length + 9 before appending.
                if (TextBox.Text.Length > 5000)
                {
                    TextBox.Text = TextBox.Text.Remove(cmd.Length + 9, cmd.Length + 9);
                }
                TextBox.Text += String.Format("{0} {1}", DateTime.Now.ToString("hh:mm:ss.fff"), cmd);
                TextBox.SelectionStart = TextBox.Text.Length;
                TextBox.ScrollToEnd();
            }
        }
        /// <summary>
        /// Runs on the serial port's event thread: reads all bytes available now and appends them
        /// to _sReceive under the lock, one char per byte, with the char code equal to the byte
        /// value. Framing is left to dispatcherTimer_Tick, so a reply split across several events
        /// is put back together there.
        /// </summary>
        private void ReceiveEvent(object p1, SerialDataReceivedEventArgs p2)
        {
            String str = "";
            int i = 0;
            if (VCP.IsOpen)
            {
                if (VCP.BytesToRead > 0)
                {
                    // p1 is VCP, the only port this handler is attached to.
                    SerialPort serial_port = p1 as SerialPort;
                    byte[] buf = new byte[serial_port.BytesToRead];
                    serial_port.Read(buf, 0, buf.Length);
                    do
                    {
                        str += Convert.ToChar(buf[i]).ToString();
                        i++;
                    } while (i < buf.Length);
                    lock (_sReceiveLock)
                    {
                        _sReceive += str;
                    }
                    
                    Console.WriteLine(str);
                }
            }
               
        }
        /// <summary>
        /// State machine that reads the port one byte at a time. idle waits in 1 ms steps for data;
        /// read appends bytes and switches to give after LF; give puts the collected line into
        /// _ReceiveQueue and goes back to read or idle. A closed port discards the partial line.
        /// The loop ends once cancellation is requested through CancelAsync.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            workerstate status = workerstate.idle;
            Int32 buffer = 0;
            String cache = "";
            do
            {
                switch (status)
                {
                    case workerstate.idle:
                        Thread.Sleep(1);
                        if (VCP.IsOpen)
                        {
                            if (VCP.BytesToRead > 0)
                            {
                                status = workerstate.read;
                            }
                        }
                        break;
                    case workerstate.read:
                        if (VCP.IsOpen)
                        {
                            if (VCP.BytesToRead > 0)
                            {
                                buffer = VCP.ReadByte();
                                if (buffer == 10)
                                {
                                    status = workerstate.give;
                                }
                                // The LF is appended before give runs, so every queued line ends
                                // with it.
                                cache += Convert.ToChar(buffer).ToString();
                            }
                            else
                            {
                                status = workerstate.idle;
                            }
                        }
                        else
                        {
                            status = workerstate.idle;
                            buffer = 0;
                            cache = "";
                        }
                        Thread.Sleep(1);
                        break;
                    case workerstate.give:
                        if (VCP.IsOpen)
                        {
                            // Enqueued without the lock that dispatcherTimer_Tick and ReceiveTask
                            // take on _ReceiveQueue.
                            _ReceiveQueue.Enqueue(cache);
                            cache = "";
                            if (VCP.BytesToRead == 0)
                            {
                                status = workerstate.idle;
                            }
                            if (VCP.BytesToRead >= 1)
                            {
                                status = workerstate.read;
                            }
                        }
                        else
                        {
                            status = workerstate.idle;
                            buffer = 0;
                            cache = "";
                        }
                        break;
                    default:
                        status = workerstate.idle;
                        break;
                }
                if (worker.CancellationPending) 
                {
                    e.Cancel = true;
                }
            } while (e.Cancel == false);
        }

        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }

        /// <summary>
        /// Records the worker's outcome as text in _LastError.
        /// </summary>
        private void worker_RunWorkerComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled)
            {
                // CANCELLED
                _LastError = "Operation Cancelled";
            }
            else if (e.Error != null)
            {
                // ERROR
                _LastError = "Error in Process :" + e.Error;
            }
            else
            {
                // SUCCESS
                _LastError = "Operation Completed :" + e.Result;
            }
        }

        /// <summary>
        /// Stops both timers and the port and requests worker cancellation. Returns true while the
        /// worker is still running, and false once it has ended or was never running.
        /// </summary>
        public bool BGW_Destroy()
        {
            if(dispatcherTimer.IsEnabled)
            {
                dispatcherTimer.Stop();
            }
            if(VCP.IsOpen)
            {
                VCP.Close();
            }
            if (TimeOut.IsEnabled)
            {
                TimeOut.Stop();
            }
            if (worker.IsBusy)
            {
                worker.CancelAsync();
            }

            return (worker.IsBusy);
        }
        
        /// <summary>
        /// Queues a raw command text, which GetMesswert frames later. The command is dropped
        /// without notice when the port is closed. While 20 commands are queued, this pumps the
        /// dispatcher on its thread and sleeps in 20 ms steps elsewhere. The queue shrinks by one
        /// frame per send(), which runs on the dispatcher thread.
        /// </summary>
        public void SetCommand(string cmd)
        {
            if (VCP.IsOpen)
            {
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    // Pumping rather than sleeping on the UI thread lets timer ticks keep sending,
                    // which is what frees queue slots.
                    if (Application.Current.Dispatcher.CheckAccess())
                        DoEvents.Do();
                    else
                        Thread.Sleep(MAXQUEUE);
                }
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }

        /// <summary>
        /// Drops every queued command, polls included, and queues "c", so the stop goes out with
        /// the next send(). A "c" reply whose third field is "ok" turns the drive label white.
        /// </summary>
        public void MotorStop()
        {
            while (_SendQueue.Count > 0)
            {
                String cmd;
                _SendQueue.TryDequeue(out cmd);
            }
            _SendQueue.Enqueue("c");
        }
        /// <summary>
        /// 0-PosArt_Absolut; 1-PosArt_Realtiv;
        /// </summary>
        public _PosArt PosiArt { get; set; }
        /// <summary>
        /// 0-PosTyp_Speed; 1-PosTyp_Exactly;
        /// </summary>
        public _PosTyp PosiTyp { get; set; }

        public _brush brush { get; set; }

        /// <summary>
        /// Rewrites the position text for the device: it parses it with the current culture,
        /// treating empty as 0, and writes it back with '.' as decimal separator, so "1,5" under a
        /// German culture becomes "1.5". Text that does not parse is dropped, with neither a
        /// command nor an error.
        /// </summary>
        public void MotorPositionUp(int channel, String MMpos)
        {
            try
            {
                MMpos = Convert.ToString(double.Parse(MMpos == "" ? "0" : MMpos), CultureInfo.CurrentCulture).Replace(',', '.');
                MotorPositionUpCMD(channel, MMpos);
            }
            catch { }
        }

        /// <summary>
        /// Builds the move command from PosiArt and PosiTyp: absolute at speed is p3, absolute
        /// exactly p5, relative at speed p4, relative exactly p6, each as "pX,channel,position".
        /// MMpos goes in as given, because the N6 format has no effect on a string: channel 1 with
        /// "2.5", relative at speed, gives "p4,1,2.5". The move is kept in _lastcmd for a CHK
        /// repeat, and MOT_Status[0] waits for ok whatever the channel.
        /// </summary>
        public void MotorPositionUpCMD(int channel, String MMpos)
        {
            String cmd = "";
            switch (PosiArt)
            {
                case (_PosArt.Absolut):
                    if (PosiTyp == _PosTyp.speed)
                    {
                        cmd = string.Format("p3,{0},{1:N6}", channel, MMpos);
                    }
                    if (PosiTyp == _PosTyp.exactly)
                    {
                        cmd = string.Format("p5,{0},{1:N6}", channel, MMpos);
                    }
                    break;
                case (_PosArt.Realtiv):
                    if (PosiTyp == _PosTyp.speed)
                    {
                        cmd = string.Format("p4,{0},{1:N6}", channel, MMpos);
                    }
                    if (PosiTyp == _PosTyp.exactly)
                    {
                        cmd = string.Format("p6,{0},{1:N6}", channel, MMpos);
                    }
                    break;
            }
            if (cmd.Length > 0)
            {
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = cmd;
                // Blocks the calling thread in 20 ms sleeps while the queue is full; only send(),
                // called from the UI timer, shrinks it.
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    Thread.Sleep(MAXQUEUE);
                }
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }


        /// <summary>
        /// Turns a raw channel value into display text in four steps: channel math by CalcType,
        /// unit scaling by Unit, a temperature term by TKState, and rounding by Res. It then
        /// colours the value and border labels against the tolerances and stores the result in
        /// Kanal[channel].Value. Example: CalcType 1, Unit 1, Res 4 and raw 1234.5 give −1234.5,
        /// then −1.2345, formatted as "-1.2345".
        /// </summary>
        public string MathCalc(int channel, double TempVal)
        {
            var FormValue = string.Empty;
            switch (Kanal[channel].CalcType)   // Calctype
            {
                case 1:   // Channel Invert
                    TempVal *= -1;
                    break;
                case 2:    //CustomFaktor
                    TempVal *= Kanal[channel].Coeff;
                    break;
                case 3:   // Channel Group A plus B
                    // Types 3–5 combine with the channel at index calcChannel, reading that
                    // channel's Messwert text with the current culture, the way DisplayValue
                    // stores it.
                    TempVal += Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert);
                    break;
                case 4:     // Risttiefe
                    TempVal -= Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert);
                    break;
                case 5:     // Stegdicke                    
                    TempVal = -TempVal + Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert);
                    break;
            }
            // Units other than 1 and 3–6, such as the default 0, leave the value unchanged.
            switch (Kanal[channel].Unit)   // Einheit
            {
                case 1:
                    TempVal /= 1000;
                    break;
                case 3:
                    TempVal *= 1000;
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
                default:
                    break;
            }
            // Any TKState other than 1 and 2 adds nothing.
            if (Kanal[channel].TKState == 1)  // Channl is TK addition
            {
                TempVal += Kanal[channel].TKVal;
            }
            else if (Kanal[channel].TKState == 2) // Channel is TK substraction
            {
                TempVal -= Kanal[channel].TKVal;
            }

            // Res outside 0–6 leaves the value unrounded and the returned text empty. The N
            // formats use the current culture with group separators, so 1234.5 at Res 4 shows as
            // "1,234.5000" under en-US.
            switch (Kanal[channel].Res)    //Resolution
            {
                case 0:
                    TempVal = Math.Round(TempVal, 0);
                    FormValue = string.Format("{0:N0}", TempVal);
                    break;
                case 1:
                    TempVal = Math.Round(TempVal, 1);
                    FormValue = string.Format("{0:N1}", TempVal);
                    break;
                case 2:
                    TempVal = Math.Round(TempVal, 2);
                    FormValue = string.Format("{0:N2}", TempVal);
                    break;
                case 3:
                    TempVal = Math.Round(TempVal, 3);
                    FormValue = string.Format("{0:N3}", TempVal);
                    break;
                case 4:
                    TempVal = Math.Round(TempVal, 4);
                    FormValue = string.Format("{0:N4}", TempVal);
                    break;
                case 5:
                    TempVal = Math.Round(TempVal, 5);
                    FormValue = string.Format("{0:N5}", TempVal);
                    break;
                case 6:
                    TempVal = Math.Round(TempVal, 6);
                    FormValue = string.Format("{0:N6}", TempVal);
                    break;
            }
            // The comparisons use the rounded value. A value below LTolerance or above UTolerance
            // turns its border label and the value label red.
            if ((TempVal < Kanal[channel].LTolerance))
            {
                Brush_Foreground_BorderLT(channel, _brush.red);
                Brush_Foreground_Value(channel, _brush.red);
            }
            else
            {
                Brush_Foreground_BorderLT(channel, _brush.black);
            }
            if ((TempVal > Kanal[channel].UTolerance))
            {
                Brush_Foreground_BorderUT(channel, _brush.red);
                Brush_Foreground_Value(channel, _brush.red);
            }
            else
            {
                Brush_Foreground_BorderUT(channel, _brush.black);
            }
            // Only a value strictly inside turns the value black, so a value exactly on a border
            // keeps the value colour it had before.
            if ((TempVal < Kanal[channel].UTolerance) && (TempVal > Kanal[channel].LTolerance))
            {
                Brush_Foreground_Value(channel, _brush.black);
            }

            // Value now holds the computed result, which DisplayValue then compares with Max and
            // Min.
            Kanal[channel].Value = TempVal;
            return (FormValue);
        }

        /// <summary>
        /// Colours the value label on the UI thread. BeginInvoke returns at once, so the colour is
        /// applied after MathCalc returns. Green, white, red and black map to fixed ARGB colours;
        /// any other value gives white.
        /// </summary>
        void Brush_Foreground_Value(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                if (Kanal[channel].lbMesswert != null)
                {
                    SolidColorBrush aBrush;
                    switch (int_brush)
                    {
                        case _brush.green:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                            break;
                        case _brush.white:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                        case _brush.red:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                            break;
                        case _brush.black:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff000000");
                            break;
                        default:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                    }
                    Kanal[channel].lbMesswert.Foreground = (Brush)aBrush;
                }
            
            }), DispatcherPriority.Normal, new object[] { });
           
        }
        /// <summary>
        /// Same colour mapping as Brush_Foreground_Value, applied to the upper tolerance label.
        /// </summary>
        void Brush_Foreground_BorderUT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                if (Kanal[channel].lbBorderUT != null)
                {
                    SolidColorBrush aBrush;
                    switch (int_brush)
                    {
                        case _brush.green:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                            break;
                        case _brush.white:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                        case _brush.red:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                            break;
                        case _brush.black:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff000000");
                            break;
                        default:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                    }
                    Kanal[channel].lbBorderUT.Foreground = (Brush)aBrush;
                }
            }), DispatcherPriority.Normal, new object[] { });
           
        }
        /// <summary>
        /// Same colour mapping as Brush_Foreground_Value, applied to the lower tolerance label.
        /// </summary>
        void Brush_Foreground_BorderLT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                if (Kanal[channel].lbBorderLT != null)
                {
                    SolidColorBrush aBrush;
                    switch (int_brush)
                    {
                        case _brush.green:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                            break;
                        case _brush.white:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                        case _brush.red:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                            break;
                        case _brush.black:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff000000");
                            break;
                        default:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                    }
                    Kanal[channel].lbBorderLT.Foreground = (Brush)aBrush;
                }
            }), DispatcherPriority.Normal, new object[] { });
          
        }

        /// <summary>
        /// Like MotorPositionUp, but in relative mode a positive distance is negated so the move
        /// goes down: "2" becomes "-2" and queues "p4,0,-2" for channel 0 at speed. A negative
        /// input stays negative, and absolute targets keep their sign.
        /// </summary>
        public void MotorPositionDown(int channel, String MMpos)
        {
            try
            {
                double PosVal = double.Parse(MMpos == "" ? "0" : MMpos);
                if (PosVal > 0 && PosiArt == _PosArt.Realtiv)
                {
                    PosVal = PosVal * -1;
                }
                MMpos = Convert.ToString(PosVal, CultureInfo.CurrentCulture).Replace(',', '.');
                MotorPositionDownCMD(channel, MMpos);
            }
            catch { }
        }

        /// <summary>
        /// Same command table as MotorPositionUpCMD; only the sign of MMpos decides the direction.
        /// </summary>
        public void MotorPositionDownCMD(int channel, String MMpos)
        {
            String cmd = "";
            switch (PosiArt)
            {
                case (_PosArt.Absolut):
                    if (PosiTyp == _PosTyp.speed)
                    {
                        cmd = string.Format("p3,{0},{1:N6}", channel, MMpos);
                    }
                    if (PosiTyp == _PosTyp.exactly)
                    {
                        cmd = string.Format("p5,{0},{1:N6}", channel, MMpos);
                    }
                    break;
                case (_PosArt.Realtiv):
                    if (PosiTyp == _PosTyp.speed)
                    {
                        cmd = string.Format("p4,{0},{1:N6}", channel, MMpos);
                    }
                    if (PosiTyp == _PosTyp.exactly)
                    {
                        cmd = string.Format("p6,{0},{1:N6}", channel, MMpos);
                    }
                    break;
            }
            if (cmd.Length > 0)
            {
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = cmd;
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    Thread.Sleep(MAXQUEUE);
                }
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
         }

        /// <summary>
        /// Queues an absolute move at speed to 0 ("p3,channel,0") whatever PosiArt and PosiTyp are,
        /// waiting in 20 ms steps while the queue is full.
        /// </summary>
        public void MotorInit(int channel)
        {
            string motpos = "0";
            string cmd = string.Format("p3,{0},{1:N6}", channel, motpos);
            if (cmd.Length > 0)
            {
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = cmd;
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    Thread.Sleep(MAXQUEUE);
                }
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }

        #region REGISTER
        /// <summary>
        /// Register addresses as the device reports them in REGR and EEPW replies. CMD_Parser
        /// parses the hex address of a reply and matches it against these values, so a member added
        /// here also needs a case there.
        /// </summary>
        public enum _RegAdr
        {
            //System
            DEV_TYPE = 0x00,
            DEV_SNR = 0x04,
            FW_VER = 0x08,
            HW_VER = 0x0C,
            HW_SNR = 0x10,
            I1_CFG0 = 0x70,
            I1_CFG1 = 0x7C,
            I1_CFG2 = 0x80,
            I2_CFG0 = 0xB0,
            I2_CFG1 = 0xBC,
            I2_CFG2 = 0xC0,
            I1_DIV_L = 0x74,
            I1_DIV_H = 0x78,
            I2_DIV_L = 0xB4,
            I2_DIV_H = 0xB8,
            E1_DIV_L = 0xF4,
            E1_DIV_H = 0xF8,
            E2_DIV_L = 0x124,
            E2_DIV_H = 0x128,
            //Motor
            M1_SP = 0x26C,
            M1_AC = 0x268,
            M1_POSTOL_H = 0x278,
            M1_POSTOL_L = 0x274,
            //Trigger
            TRG_CFG = 0x1E0,
            //Stop Interrupt
            M1_Status = 0x990,
            M2_Status = 0x9B0,
            M3_Status = 0x9D0,
            M1_SelInput = 0x9A0,
            M2_SelInput = 0x9C0,
            M3_SelInput = 0x9E0,
            TRG_Status = 0x920,
            //LINEARIZATION
            L1_CFG = 0x150,
            L2_CFG = 0x180,

            IND_CHA_Status = 0x2038,
            IND_CHB_Status = 0x2058,

            /*PU23 */
            VID = 0x20,
            PID = 0x24,
            USB_Type_1 = 0x28,
            USB_Type_2 = 0x2C,
            USB_Type_3 = 0x30,
            USB_Type_4 = 0x34,
            USB_Type_5 = 0x38,
            USB_Type_6 = 0x3C,
            USB_Type_7 = 0x40,
            USB_Type_8 = 0x44,

            Motion_1 = 0x260,
            Motion_2 = 0x3C0,
            Motion_3 = 0x520,

            /// <summary>
            /// Per-channel error registers. For X1 and X2 the parser keeps only the top byte as
            /// Errorcode; for the others it keeps the full text.
            /// </summary>
            ErrReg_X1 = 0x800,
            ErrReg_X2 = 0x828,
            ErrReg_Y1 = 0x850,
            ErrReg_Y2 = 0x878,
            ErrReg_A = 0x8A0,
            ErrReg_B = 0x8C8,

            I1_OFFSET = 0x68,
            I2_OFFSET = 0xA8,
            E1_OFFSET = 0xE8,
            E2_OFFSET = 0x118,
            L1_OFFSET = 0x148,
            L2_OFFSET = 0x178,

            LVDT_1_SIGNAL = 0x2060,
            LVDT_1_SENS = 0x2080,
            LVDT_2_SIGNAL = 0x2064,
            LVDT_2_SENS = 0x2084,

        };
        /// <summary>
        /// Device families; the value picks the poll in send().
        /// </summary>
        public enum _RALVIDOR_DEVICE_TYP
        {
            TypUnknown = 0,
            TypMFP2 = 1,
            TypPU36 = 2,
            TypPU23 = 3,

        };
        /// <summary>
        /// Request and reply states shared by several structs: the parser sets Fehler for an error
        /// reply, Gelesen once data arrived, and OK or Anfrage as the individual replies require.
        /// </summary>
        public enum _RALVIDORConnect_State
        {
            Fehler,
            Gesendet,
            OK,
            Anfrage,
            Gelesen,
            Angefordert
        }
        public struct _RegisterVal
        {
            public string HighByte;
            public string LowByte;
            public bool Read;
        }
        /// <summary>
        /// Reads a register as a floating-point value. High and Low are hex addresses given without
        /// "0x". With Low empty, the High register is read as a 32-bit float. With Low given, High
        /// and then Low are joined as the upper and lower halves of a 64-bit double. Returns 0 when
        /// either read times out after 6 WDT ticks, about 1.2 s. The wait pumps the dispatcher,
        /// so other handlers run meanwhile.
        /// </summary>
        public double RegCoord(string High, string Low)
        {
            String Register;
            UInt64 Reg;
            // The address is sent with a "0x" prefix; the parser accepts the address in the reply
            // with or without one.
            Register = "REGR,0x" + High;
            Double TempValue = 0;
            int Timeout = 6;
            RegisterVal.HighByte = "";
            RegisterVal.LowByte = "";
            RegisterVal.Read = false;
            SetCommand(Register);
            apt = 0;
            WDT.Start();
            // Ends when CMD_Parser sets RegisterVal.Read, which only replies for the DIV_H/DIV_L,
            // M1_SP, M1_AC and M1_POSTOL registers do. Any other address waits out the full
            // timeout.
            while (apt < Timeout && RegisterVal.Read == false)
            {
                DoEvents.Do();
            }
            WDT.Stop();
            if (apt < Timeout)
            {
                if (Low != "")
                {
                    Register = "REGR,0x" + Low;
                    RegisterVal.Read = false;
                    SetCommand(Register);
                    apt = 0;
                    WDT.Start();
                    // This second wait has the same apt limit; it ends when a LowByte or HighByte
                    // reply sets RegisterVal.Read again.
                    while (apt < Timeout && RegisterVal.Read == false)
                    {
                        DoEvents.Do();
                    }
                    WDT.Stop();
                    if (apt < Timeout)
                    {
                        // Example: HighByte "3FF00000" and LowByte "00000000" give
                        // 0x3FF0000000000000, the bits of 1.0. The halves only line up when both
                        // replies have eight hex digits.
                        Reg = UInt64.Parse(RegisterVal.HighByte + RegisterVal.LowByte, NumberStyles.HexNumber);
                        TempValue = BitConverter.Int64BitsToDouble((long)Reg);
                    }
                }
                else
                {
                    // Example: "3F800000" is taken as the bits of a 32-bit float and gives 1.0.
                    Reg = UInt32.Parse(RegisterVal.HighByte, NumberStyles.HexNumber);
                    byte[] bytes = BitConverter.GetBytes((UInt32)Reg);
                    TempValue = BitConverter.ToSingle(bytes, 0);
                }
            }
            else
            {
                TempValue = 0;
            }
            return TempValue;
        }

        public struct _SettingsMFP
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool Read;
        }
        /// <summary>
        /// Reads a register by hex address and waits like GetSettings for SettingsMFP.Read, at most
        /// six WDT ticks.
        /// </summary>
        public double RegBin(string cmd1)
        {
            double TempValue = 0;
            int Timeout = 6;
            SettingsMFP.Read = false;
            SettingsMFP.Val = "";
            SettingsMFP.cmd = "";
            SetCommand("REGR,0x" + cmd1);
            apt = 0;
            WDT.Start();
            while (apt < Timeout && SettingsMFP.Read == false)
            {
                DoEvents.Do();
            }
            WDT.Stop();
            if (apt < Timeout)
            {
                string binary = Convert.ToString(Convert.ToInt64(SettingsMFP.Val, 16), 2);
            }
            return TempValue;
        }

        /// <summary>
        /// Sends cmd and pumps the dispatcher until a reply arrives whose name equals the text
        /// before the first comma, or six WDT ticks pass. For example, "DTF,0,?" waits for a "DTF"
        /// reply. Returns the stored value, or "0" on timeout, the same text a reply of 0 gives.
        /// </summary>
        public string GetSettings(String cmd)
        {
            string Data;
            SettingsMFP.Read = false;
            SettingsMFP.Val = "";
            SettingsMFP.cmd = "";
            SetCommand(cmd);

            int Timeout = 6;
            string[] words = cmd.Split(',');
            apt = 0;
            WDT.Start();
            // Only replies that also set SettingsMFP.cmd can end this wait early; EEPW and the
            // REGR cases that set only Read run into the timeout.
            while (apt < Timeout && (SettingsMFP.Read == false || words[0] != SettingsMFP.cmd))
            {
                DoEvents.Do();
            }
            WDT.Stop();
            if (apt >= Timeout)
            {
                Data = "0";
            }
            else
            {
                Data = SettingsMFP.Val;
            }
            return Data;
        }

        /// <summary>
        /// Runs on the UI dispatcher every 200 ms while WDT is started.
        /// </summary>
        void WDT_Tick(object sender, EventArgs e)
        {
            apt++;
        }

        /// <summary>
        /// Sends a write command and waits at most six WDT ticks for any reply that sets
        /// SettingsMFP.Read, such as an EEPW echo for a listed address. The outcome is not reported
        /// to the caller.
        /// </summary>
        public void SetReg(string cmd)
        {
            int Timeout = 6;
            SettingsMFP.Read = false;
            SetCommand(cmd);
            apt = 0;
            WDT.Start();
            while (apt < Timeout && SettingsMFP.Read == false)
            {
                DoEvents.Do();
            }
            WDT.Stop();
        }

        /// <summary>
        /// Handles one received frame on the ReceiveTask thread: marks the link as alive, verifies
        /// the checksum, splits the payload at commas into Antwort (reply name first, then the
        /// fields) and dispatches on the name. Results go into this object's public fields and
        /// flags, and labels are changed through Application.Current.Dispatcher. Some replies queue
        /// follow-up commands with SetCommand, which sleeps on this thread while the queue is full.
        /// A reply with fewer fields than its case reads throws, which ends the current
        /// ReceiveTask.
        /// </summary>
        private void CMD_Parser(string _recieve)
        {
            int Channel = 0;
            string rec = "";
            // Set before the checksum test, so a corrupted frame also keeps the watchdog from
            // reconnecting.
            DeviceInformation.ConState = true;                                                                // Verbindung besteht
            if (Check_Checksum(_recieve, ref rec))                                                            // Prüfsumme prüfen, rec enthält die Nutzdaten
            {
                string[] Antwort = rec.Split(',');                                                            // Antwort[0] Befehl, danach die Parameter
                // Echoes one frame. DebugFlag is cleared inside the invoke, so each arming shows
                // the next frame whose name equals Debug.cmd, or the next frame of any name while
                // RegFile is set. ExtReceiveTextBox is emptied once it grows past 1000 characters.
                if ((Debug.DebugFlag && Antwort[0] == Debug.cmd) || (Debug.DebugFlag && Debug.RegFile))
                {
                    Application.Current.Dispatcher.Invoke(new System.Action(() => {
                        if (ExtReceiveTextBox.Text.Length > 1000)
                        {
                            ExtReceiveTextBox.Clear();
                        }
                        ExtReceiveTextBox.Text += _recieve;
                        ExtReceiveTextBox.SelectionStart = ExtReceiveTextBox.Text.Length;
                        ExtReceiveTextBox.ScrollToEnd();
                        Debug.DebugFlag = false;
                    }));
                }
                // Frames that fail the checksum skip this switch entirely, so they change nothing
                // but ConState.
                switch (Antwort[0])
                {
                    #region Measured_values_FMSTG_range
                    case "e30":
                        break;
                    case "e05":
                        break;
                    case "e25":
                        break;
                    case "GRID":
                        break;
                    case "REGW":
                        break;
                    // Fields: channel 0–3, then either the value or "error" followed by a code,
                    // which is shown next to it.
                    case "i0": //Daten nur von iXX
                        switch (Antwort[1])
                        {
                            case "0":
                                Channel = 0;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                    {
                                        Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                    }
                                }
                                else
                                {
                                    DisplayValue(Channel, Antwort[2]);
                                    // Each good X1 value also queues a read of register 0x990, so
                                    // M1_Status and its limit and emergency labels follow the
                                    // measurement polls.
                                    SetCommand("REGR,0990");
                                }
                                break;
                            case "1":
                                Channel = 1;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                    {
                                        Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                    }
                                }
                                else
                                {
                                    DisplayValue(Channel, Antwort[2]);
                                    Kanal[1].Error = false;
                                }
                                break;
                            case "2":
                                Channel = 2;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                    {
                                        Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                    }
                                }
                                else
                                {
                                    DisplayValue(Channel, Antwort[2]);
                                }
                                break;

                            case "3":
                                Channel = 3;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                    {
                                        Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                    }
                                }
                                else
                                {
                                    DisplayValue(Channel, Antwort[2]);
                                }
                                break;

                            default:
                                break;
                        }
                        break;
                    // i2 replies carry Y1 and Y2 under indexes 0 and 1.
                    case "i2": //Daten nur von i2x
                        switch (Antwort[1])
                        {
                            case "0":
                                Channel = 2;
                                DisplayValue(Channel, Antwort[2]);
                                break;
                            case "1":
                                Channel = 3;
                                DisplayValue(Channel, Antwort[2]);
                                break;
                            default:
                                break;
                        }
                        break;
                    // A numeric field is parsed with the invariant culture, so the device must
                    // send '.' decimals; "query received" and "error" only set State.
                    case "i3": //Query from Software to Display
                        switch (Antwort[1])
                        {
                            case "query received":
                                DigitalDevice.State = _RALVIDORConnect_State.Anfrage;
                                break;
                            case "error":
                                DigitalDevice.State = _RALVIDORConnect_State.Fehler;
                                break;
                            default:
                                DigitalDevice.Value = Convert.ToDouble(Antwort[1], CultureInfo.InvariantCulture);
                                DigitalDevice.State = _RALVIDORConnect_State.OK;
                                break;
                        }
                        break;
                    #endregion

                    #region Temperature
                    // Field 1 picks T1–T3, field 2 is the value with '.' decimals, and field 3 the
                    // status text; any other index is ignored.
                    case "t0":     //Temperatursensor
                        switch (Antwort[1])
                        {
                            case "0":
                                Temperatur[0].CH.Value = Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                Temperatur[0].CH.Status = Antwort[3];
                                Temperatur[0].Refresh = _RALVIDORConnect_State.Gelesen;
                                break;
                            case "1":
                                Temperatur[1].CH.Value = Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                Temperatur[1].CH.Status = Antwort[3];
                                Temperatur[1].Refresh = _RALVIDORConnect_State.Gelesen;
                                break;
                            case "2":
                                Temperatur[2].CH.Value = Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                Temperatur[2].CH.Status = Antwort[3];
                                Temperatur[2].Refresh = _RALVIDORConnect_State.Gelesen;
                                break;
                        }
                        break;
                    #region Neues t_v1_18_Protokoll(temp_v1_18)
                    // Old protocol: field 1 is the sensor and field 2 the raw factor. "error" or
                    // "FFFF" resets LinFaktor to 1 and marks Fehler; otherwise LinFaktor is raw /
                    // 1000, so "1002" gives 1.002. Field 2 is parsed with the current culture.
                    case "trd":     //LinFaktor auslesen trd
                        if (!NewTempProt)
                        {
                            if ((Antwort[2] == "error") || Antwort[2] == "FFFF")
                            {
                                Temperatur[Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Fehler;
                                Temperatur[Convert.ToInt16(Antwort[1])].LinFaktor = 1;
                            }
                            else
                            {
                                //LinFaktor = Factor_TT / 1000
                                Temperatur[Convert.ToInt16(Antwort[1])].LinFaktor = Convert.ToDouble(Antwort[2]) / 1000.0;
                                Temperatur[Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Gelesen;
                            }
                        }
                        else
                        {
                            // New protocol: field 2 selects the value, 0 for the factor (raw /
                            // 1000) and 1 for the offset (raw / 100, so "-25" gives −0.25). A
                            // failed field resets the factor to 1 or the offset to 0; any other
                            // selector is ignored.
                            switch (Antwort[2])
                            {
                                case "0":   //LinFaktor
                                    if ((Antwort[3] == "error") || Antwort[3] == "FFFF")
                                    {
                                        Temperatur[Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Fehler;
                                        Temperatur[Convert.ToInt16(Antwort[1])].LinFaktor = 1;
                                    }
                                    else
                                    {
                                        Temperatur[Convert.ToInt16(Antwort[1])].LinFaktor = Convert.ToDouble(Antwort[3]) / 1000.0;
                                        Temperatur[Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Gelesen;
                                    }
                                    break;
                                case "1":  //Offset
                                    if ((Antwort[3] == "error") || Antwort[3] == "FFFF")
                                    {
                                        Temperatur[Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Fehler;
                                        Temperatur[Convert.ToInt16(Antwort[1])].Offset = 0;
                                    }
                                    else
                                    {
                                        Temperatur[Convert.ToInt16(Antwort[1])].Offset = Convert.ToDouble(Antwort[3]) / 100.0;
                                        Temperatur[Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Gelesen;
                                    }
                                    break;
                            }
                        }
                        break;
                    case "twr":         //schreiben, Quittung wird nicht ausgewertet
                        if (!NewTempProt)
                        {
                            switch (Antwort[1])
                            {
                                case "0":
                                case "1":
                                case "2":
                                    if (Antwort[2] == "ok")
                                    {
                                    }
                                    else if (Antwort[2] == "error")
                                    {
                                    }
                                    break;
                            }
                        }
                        else
                        {
                            switch (Antwort[1])
                            {
                                case "0":
                                case "1":
                                case "2":
                                    if (Antwort[2] == "0" || Antwort[2] == "1")
                                    {
                                        //überprüfe ok oder error 
                                        if (Antwort[3] == "ok")
                                        {
                                        }
                                        else if (Antwort[3] == "error")
                                        {
                                        }
                                    }
                                    break;
                            }
                        }
                        break;
                    #endregion
                    #endregion

                    #region IP_Parameter

                    case "IPREGR":

                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                Registervalue = Antwort[2];
                                break;
                                default:
                                    break;
                        }
                        break;

                    // The number after "ip" picks the slot: "ip7,0,123" stores "123" in
                    // IPvalueID[6].
                    case "ip1":
                    case "ip2":
                    case "ip3":
                    case "ip4":
                    case "ip5":
                    case "ip6":
                    case "ip7":
                    case "ip8":
                    case "ip9":
                    case "ip10":
                    case "ip11":
                    case "ip12":
                    case "ip13":
                        ParID = Convert.ToInt16(Antwort[0].Substring(2));
                        IPvalueID[ParID - 1] = Antwort[2];
                        break;
                    // Speed reply for motor 1's slider. An error in field 1 marks the slider label
                    // red with "update Firmware" and disables the controls. A value in field 2 is
                    // shown with a white border and moves the slider. An error in field 2 shows
                    // "Error" with the red brush that _active still holds.
                    case "ip14":
                        Application.Current.Dispatcher.Invoke(new System.Action(() =>
                        { 
                            SolidColorBrush _active = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                            if (Antwort[1] == "error")
                            {
                                if (this.MOT_Status[0]._SliderSpeedLabel != null) { MOT_Status[0]._SliderSpeedLabel.Content = "update Firmware"; }
                                if (this.MOT_Status[0]._SliderSpeedLabel != null) { MOT_Status[0]._SliderSpeedLabel.BorderBrush = (Brush)_active; }
                                if (this.MOT_Status[0]._SliderSpeed != null) { MOT_Status[0]._SliderSpeed.IsEnabled = false; }
                                if (this.MOT_Status[0]._SliderSpeed != null) { MOT_Status[0]._SliderBTN.IsEnabled = false; }
                            }
                            else if (Antwort[2] != "error")
                            {
                                _active = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                                if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                { MOT_Status[0]._SliderSpeedLabel.BorderBrush = (Brush)_active; }
                                if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                { MOT_Status[0]._SliderSpeedLabel.Content = Antwort[2]; }
                                // Field 2 is parsed as a 16-bit integer, so a decimal value throws
                                // inside the invoke.
                                if (this.MOT_Status[0]._SliderSpeed != null) 
                                { MOT_Status[0]._SliderSpeed.Value = (double)Convert.ToInt16(Antwort[2]); }
                            }
                        else
                            {
                                if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                { MOT_Status[0]._SliderSpeedLabel.Content = "Error"; }
                                if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                { MOT_Status[0]._SliderSpeedLabel.BorderBrush = (Brush)_active; }
                            }
                        
                        }));

                        break;
                    // Acknowledgement of a speed change, shown only while the speed label is
                    // attached: a green border for a value, a red border and "Error" otherwise,
                    // and the slider is disabled on an error in field 1.
                    case "sp14":
                        Application.Current.Dispatcher.Invoke(new System.Action(() =>
                        {
                       
                            SolidColorBrush _active;
                            if (this.MOT_Status[0]._SliderSpeedLabel != null)
                            {
                                if (Antwort[1] == "error")
                                {
                                    _active = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                    { MOT_Status[0]._SliderSpeedLabel.BorderBrush = (Brush)_active; }
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                    { MOT_Status[0]._SliderSpeedLabel.Content = "Error"; }
                                    if (this.MOT_Status[0]._SliderSpeed != null) 
                                    { MOT_Status[0]._SliderSpeed.IsEnabled = false; }
                                }
                                else if (Antwort[2] != "error") 
                                {
                                    _active = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                    { MOT_Status[0]._SliderSpeedLabel.BorderBrush = (Brush)_active; }
                                }
                                else
                                {
                                    _active = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                    { MOT_Status[0]._SliderSpeedLabel.BorderBrush = (Brush)_active; }
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null) 
                                    { MOT_Status[0]._SliderSpeedLabel.Content = "Error"; }
                                }
                            }
                            
                        }));
                        break;

                    // Fields 2–6 are the current value, min, max, zero value and zero band, as
                    // integers. Refresh is set even for an error reply, which also stops
                    // GetMesswert from queueing "ij,0" for axis 0.
                    case "ij":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                if (!(Antwort[2] == "error"))
                                {
                                    this.Joystick[Convert.ToInt16(Antwort[1])].Aktuell = Convert.ToInt16(Antwort[2]);
                                    this.Joystick[Convert.ToInt16(Antwort[1])].Min = Convert.ToInt16(Antwort[3]);
                                    this.Joystick[Convert.ToInt16(Antwort[1])].Max = Convert.ToInt16(Antwort[4]);
                                    this.Joystick[Convert.ToInt16(Antwort[1])].Nullwert = Convert.ToInt16(Antwort[5]);
                                    this.Joystick[Convert.ToInt16(Antwort[1])].Nullbereich = Convert.ToInt16(Antwort[6]);
                                }
                                this.Joystick[Convert.ToInt16(Antwort[1])].Refresh = true;
                            break;
                        }
                        break;

                    case "i?":
                        DeviceInformation.FWversion = Antwort[1];
                        try
                        {
                            string[] lines;
                            lines = DeviceInformation.FWversion.Split('.');
                            if (Convert.ToInt32(lines[0]) >= 1)
                            {
                                if (Convert.ToInt32(lines[1]) > 1)
                                {
                                    NewTempProt = true;

                                }
                                else
                                {
                                    NewTempProt = false;

                                }
                            }
                        }
                        catch
                        {
                            NewTempProt = false;

                        }

                        break;

                    #endregion
                    #region Conf

                    // An "ok" to a write queues the matching query "IPISR,n,?", whose answer 0 or
                    // 1 sets Conf[n].Regelung to Inaktiv or Aktiv; n has to be 0–3.
                    case "IPISR":
                        if (Antwort[2] == "ok")
                        {
                            SetCommand("IPISR," + Antwort[1] + ",?");
                        }
                        else if (Antwort[2] == "error")
                        {
                        }
                        else
                        {
                            switch (Antwort[2])
                            {
                                case "0":
                                    Conf[Convert.ToInt16(Antwort[1])].Regelung = _Ink_Steuerung.Inaktiv;
                                    break;

                                case "1":
                                    Conf[Convert.ToInt16(Antwort[1])].Regelung = _Ink_Steuerung.Aktiv;
                                    break;
                            }
                        }
                        break;


                    // Stores field 3 for channel 0–2 in ConfValue, overwriting the previous value.
                    case "CONFRD":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                ConfValue = Antwort[3];
                                break;
                            default:
                                break;
                        }                        
                        break;
                    #endregion
                    #region Motion
                    #region _MOT_StatusFlags

                    // Motion reply: field 1 is the motor index and field 2 the state. ok, r, a and
                    // error set DriveState, state and ActiveCMD of MOT_Status[0] and colour the
                    // drive label. Only ok empties _lastcmd, so a later CHK does not repeat a
                    // confirmed move. Then the status register of the named motor is queued: 0
                    // reads 0x990, 1 reads 0x9B0, 2 reads 0x9D0.
                    case "p2":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                _lastcmd = "";
                                MOT_Status[0].ActiveCMD = _drivestate.ok;
                                break;
                            case "r":
                                Brush_External_Drive_Label(_brush.white);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.ready;
                                break;
                            case "a":
                                Brush_External_Drive_Label(_brush.red);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.limit;
                                break;
                            case "error":
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.error;
                                break;
                        }
                        switch (Antwort[1])
                        {
                            case "0":
                                SetCommand("REGR,0990");
                                break;
                            case "1":
                                SetCommand("REGR,09B0");
                                break;
                            case "2":
                                SetCommand("REGR,09D0");
                                break;
                            default:
                                break;
                        }
                        break;

                    // Same handling as p2.
                    case "p3":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                _lastcmd = "";
                                MOT_Status[0].ActiveCMD = _drivestate.ok;
                                break;
                            case "r":
                                Brush_External_Drive_Label(_brush.white);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.ready;
                                break;
                            case "a":
                                Brush_External_Drive_Label(_brush.red);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.limit;
                                break;
                            case "error":
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.error;
                                break;
                        }
                        switch (Antwort[1])
                        {
                            case "0":
                                SetCommand("REGR,0990");
                                break;
                            case "1":
                                SetCommand("REGR,09B0");
                                break;
                            case "2":
                                SetCommand("REGR,09D0");
                                break;
                            default:
                                break;
                        }
                        break;

                    // Same handling as p2.
                    case "p4":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                _lastcmd = "";
                                MOT_Status[0].ActiveCMD = _drivestate.ok;
                                break;
                            case "r":
                                Brush_External_Drive_Label(_brush.white);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.ready;
                                break;
                            case "a":
                                Brush_External_Drive_Label(_brush.red);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.limit;
                                break;
                            case "error":
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.error;
                                break;
                        }
                        switch (Antwort[1])
                        {
                            case "0":
                                SetCommand("REGR,0990");
                                break;
                            case "1":
                                SetCommand("REGR,09B0");
                                break;
                            case "2":
                                SetCommand("REGR,09D0");
                                break;
                            default:
                                break;
                        }
                        break;
                    // Same handling as p2.
                    case "p5":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                _lastcmd = "";
                                MOT_Status[0].ActiveCMD = _drivestate.ok;
                                break;
                            case "r":
                                Brush_External_Drive_Label(_brush.white);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.ready;
                                break;
                            case "a":
                                Brush_External_Drive_Label(_brush.red);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.limit;
                                break;
                            case "error":
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.error;
                                break;
                        }
                        switch (Antwort[1])
                        {
                            case "0":
                                SetCommand("REGR,0990");
                                break;
                            case "1":
                                SetCommand("REGR,09B0");
                                break;
                            case "2":
                                SetCommand("REGR,09D0");
                                break;
                            default:
                                break;
                        }
                        break;

                    // Same handling as p2.
                    case "p6":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                _lastcmd = "";
                                MOT_Status[0].ActiveCMD = _drivestate.ok;
                                break;
                            case "r":
                                Brush_External_Drive_Label(_brush.white);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.ready;
                                break;
                            case "a":
                                Brush_External_Drive_Label(_brush.red);
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.limit;
                                break;
                            case "error":
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.error;
                                break;
                        }
                        switch (Antwort[1])
                        {
                            case "0":
                                SetCommand("REGR,0990");
                                break;
                            case "1":
                                SetCommand("REGR,09B0");
                                break;
                            case "2":
                                SetCommand("REGR,09D0");
                                break;
                            default:
                                break;
                        }
                        break;

                    // Like p2, but only ok and error are handled and the drive label is not
                    // coloured.
                    case "IDR":
                        switch (Antwort[2])
                        {
                            case "ok":
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                _lastcmd = "";
                                MOT_Status[0].ActiveCMD = _drivestate.ok;
                                break;
                            case "error":
                                MOT_Status[0].DriveState = false;
                                MOT_Status[0].state = Antwort[2];
                                MOT_Status[0].ActiveCMD = _drivestate.error;
                                break;
                        }
                        switch (Antwort[1])
                        {
                            case "0":
                                SetCommand("REGR,0990");
                                break;
                            case "1":
                                SetCommand("REGR,09B0");
                                break;
                            case "2":
                                SetCommand("REGR,09D0");
                                break;
                            default:
                                break;
                        }
                        break;
                    // Stop acknowledgement: "ok" in field 2 clears DriveState and makes the drive
                    // label white; ActiveCMD keeps its value.
                    case "c":
                        if (Antwort[2] == "ok")
                        {
                            Brush_External_Drive_Label(_brush.white);
                            MOT_Status[0].DriveState = false;
                        }
                        break;

                    // Min/max reset for channel 0–3: on ok, Max becomes −99999 and Min 99999, so
                    // the next displayed value with tracking labels attached replaces both.
                    case "e02":
                    case "e03":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                            case "3":
                                Channel = Convert.ToInt16(Antwort[1]);
                                switch (Antwort[2])
                                {
                                    case "ok":
                                        Kanal[Channel].Max = -99999;
                                        Kanal[Channel].Min = 99999;
                                        break;

                                    case "error":
                                        break;
                                }
                                break;
                        }
                        break;
                    // Drive state per motor: "0" clears DriveState and any other text sets it.
                    case "ips":
                        switch (Antwort[1])
                        {
                            case "0":
                                if (Antwort[2] == "0")
                                {
                                    MOT_Status[0].DriveState = false;
                                }
                                else
                                {
                                    MOT_Status[0].DriveState = true;
                                }
                                break;
                            case "1":
                                if (Antwort[2] == "0")
                                {
                                    MOT_Status[1].DriveState = false;
                                }
                                else
                                {
                                    MOT_Status[1].DriveState = true;
                                }
                                break;
                            case "2":
                                if (Antwort[2] == "0")
                                {
                                    MOT_Status[2].DriveState = false;
                                }
                                else
                                {
                                    MOT_Status[2].DriveState = true;
                                }
                                break;
                            default:
                                break;
                        }
                        break;
                    // Adjustment-table entry: channel, number, coefficient, value and real value,
                    // the last three with '.' decimals.
                    case "ipt":
                        if (Antwort[2] != "error")
                        {
                            AdjTable.Ch = Convert.ToInt32(Antwort[1]);
                            AdjTable.Num = Convert.ToInt32(Antwort[2]);
                            AdjTable.Coeff = Convert.ToDouble(Antwort[3], CultureInfo.InvariantCulture);
                            AdjTable.Value = Convert.ToDouble(Antwort[4], CultureInfo.InvariantCulture);
                            AdjTable.RealVal = Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture);
                            AdjTable.Refresh = _RALVIDORConnect_State.Gelesen;
                        }
                        else
                        {
                            AdjTable.Error = true;
                        }
                        break;

                    #endregion

                    #region _pri_PRI_Befehle
                    // Measurement frame for every type except TypPU23: fields 1–6 are X1, X2, Y1,
                    // Y2, A and B, and field 7 is the footswitch.
                    case "PRI": 	//Daten nur von PRI
                        if (DeviceTyp != _RALVIDOR_DEVICE_TYP.TypPU23)
                        {
                            if (_LogPRI)
                            {
                                LOGGING.LogMessage(rec);
                                _LogPRI = false;
                            }
                            if (Antwort[1] != "error")
                            {                                
                                DisplayValue(0, Antwort[1]);
                                Kanal[0].Error = false;
                            }
                            else
                            {
                                // On the first error after a good value, X1 queues a read of its
                                // error register 0x800 and sets Error, so the read is queued once
                                // per run of errors. The label shows the Errorcode from the last
                                // such read, so the first error frame can still show the previous
                                // code.
                                if ((Kanal[0].lbMesswert != null) && (Kanal[0].Error != true))
                                {
                                    SetCommand("REGR,0x800");
                                    Kanal[0].Error = true;
                                }
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    // Errorcode holds the top byte of the error register, so
                                    // "99000000" gives "99", which is shown as "Reference" instead
                                    // of "error 99".
                                    if ((Kanal[0].lbMesswert != null) && (Kanal[0].Errorcode != "99"))
                                    {
                                        Kanal[0].lbMesswert.Content = "error " + Kanal[0].Errorcode;
                                    }                                    
                                    else 
                                    {
                                        if (Kanal[0].lbMesswert != null) 
                                        { Kanal[0].lbMesswert.Content = "Reference"; }
                                    }
                                }));
                            }
                            if (Antwort[2] != "error")
                            {
                                DisplayValue(1, Antwort[2]);
                                Kanal[1].Error = false;
                            }
                            else
                            {
                                // Same error handling for X2, reading register 0x828.
                                if ((Kanal[1].lbMesswert != null) && (Kanal[1].Error != true))
                                {
                                    SetCommand("REGR,0x828");
                                    Kanal[1].Error = true;
                                }
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    if ((Kanal[1].lbMesswert != null) && (Kanal[1].Errorcode != "99"))
                                    {
                                        Kanal[1].lbMesswert.Content = "error " + Kanal[1].Errorcode;
                                    }                                        
                                    else
                                    {
                                        if (Kanal[1].lbMesswert != null) 
                                        { Kanal[1].lbMesswert.Content = "Reference"; }
                                    }
                                }));
                            }
                            // Y1 and Y2 errors only show "error", with no register read.
                            if (Antwort[3] != "error")
                            {
                                DisplayValue(2, Antwort[3]);
                            }
                            else
                            {
                                if (Kanal[2].lbMesswert != null) { Application.Current.Dispatcher.Invoke(new System.Action(() => { Kanal[2].lbMesswert.Content = "error"; })); }
                            }
                            if (Antwort[4] != "error")
                            {
                                DisplayValue(3, Antwort[4]);
                            }
                            else
                            {
                                if (Kanal[3].lbMesswert != null) { Application.Current.Dispatcher.Invoke(new System.Action(() => { Kanal[3].lbMesswert.Content = "error"; })); }
                            }
                            // A and B also refresh the two channel labels with five decimals. Both
                            // blocks rewrite both labels, so each label shows its latest good
                            // field.
                            if (Antwort[5] != "error")
                            {
                                DisplayValue(4, Antwort[5]);
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    if ((Antwort[5] != "error") && (ChannelALabel != null))
                                    {
                                        ChannelALabel.Content = Math.Round(Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    }
                                    if ((Antwort[6] != "error") && (ChannelBLabel != null))
                                    {
                                        ChannelBLabel.Content = Math.Round(Convert.ToDouble(Antwort[6], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    }
                                }));
                            }
                            else
                            {
                                if (Kanal[4].lbMesswert != null) { Application.Current.Dispatcher.Invoke(new System.Action(() => { Kanal[4].lbMesswert.Content = "error"; })); }
                            }
                            if (Antwort[6] != "error")
                            {
                                DisplayValue(5, Antwort[6]);
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    if ((Antwort[5] != "error") && (ChannelALabel != null))
                                    {
                                        ChannelALabel.Content = Math.Round(Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    }
                                    if ((Antwort[6] != "error") && (ChannelBLabel != null))
                                    {
                                        ChannelBLabel.Content = Math.Round(Convert.ToDouble(Antwort[6], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    }
                                }));
                            }
                            else
                            {
                                if (Kanal[5].lbMesswert != null) { Application.Current.Dispatcher.Invoke(new System.Action(() => { Kanal[5].lbMesswert.Content = "error"; })); }
                            }
                            // Footswitch field 1 copies the label texts just written by this frame
                            // into Foot[0..5].Val, with "error" for failed fields; Foot[0].newVal
                            // marks that a capture is ready.
                            if ((Antwort[7] != "error"))
                            {
                                switch (Antwort[7])
                                {
                                    case "0":
                                        break;
                                    case "1":                                        
                                        Foot[0].newVal = true;
                                        Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                           if (Antwort[1] != "error") { Foot[0].Val = Convert.ToString(Kanal[0].lbMesswert != null ? Kanal[0].lbMesswert.Content : null); }
                                           else { Foot[0].Val = "error"; }
                                           if (Antwort[2] != "error") { Foot[1].Val = Convert.ToString(Kanal[1].lbMesswert != null ? Kanal[1].lbMesswert.Content : null); }
                                           else { Foot[1].Val = "error"; }
                                           if (Antwort[3] != "error") { Foot[2].Val = Convert.ToString(Kanal[2].lbMesswert != null ? Kanal[2].lbMesswert.Content : null); }
                                           else { Foot[2].Val = "error"; }
                                           if (Antwort[4] != "error") { Foot[3].Val = Convert.ToString(Kanal[3].lbMesswert != null ? Kanal[3].lbMesswert.Content : null); }
                                           else { Foot[3].Val = "error"; }
                                           if (Antwort[5] != "error") { Foot[4].Val = Convert.ToString(Kanal[4].lbMesswert != null ? Kanal[4].lbMesswert.Content : null); }
                                           else { Foot[4].Val = "error"; }
                                           if (Antwort[6] != "error") { Foot[5].Val = Convert.ToString(Kanal[5].lbMesswert != null ? Kanal[5].lbMesswert.Content : null); }
                                           else { Foot[5].Val = "error"; }
                                    }));
                                        break;
                                    case "2":
                                        break;
                                    default:
                                        break;
                                }
                            }
                        }
                        else // PU23 AirGauge
                        {
                            // TypPU23 frames with at most three fields hold channel A in field 1
                            // and the footswitch in field 2; a footswitch other than "0" copies
                            // the A label into Foot[0]. Longer frames only refresh the A and B
                            // labels from fields 5 and 6.
                            if (Antwort.Length < 4)
                            {
                                if (Antwort[1] != "error")
                                {
                                    DisplayValue(4, Antwort[1]);
                                    if (Antwort[2] != "0")
                                    {
                                        Application.Current.Dispatcher.Invoke(new System.Action(() => { Foot[0].Val = Convert.ToString(Kanal[4].lbMesswert != null ? Kanal[4].lbMesswert.Content : null); }));
                                        Foot[0].newVal = true;
                                    }
                                }
                                else
                                {
                                    if (Kanal[4].lbMesswert != null) { Application.Current.Dispatcher.Invoke(new System.Action(() => { Kanal[4].lbMesswert.Content = "error"; })); }
                                }
                            }
                            else
                            {
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    if ((Antwort[5] != "error") && (ChannelALabel != null))
                                    {
                                        ChannelALabel.Content = Math.Round(Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    }
                                    if ((Antwort[6] != "error") && (ChannelBLabel != null))
                                    {
                                        ChannelBLabel.Content = Math.Round(Convert.ToDouble(Antwort[6], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    }
                                }));
                            }
                        }
                        break;
                    // The GET reply text is matched literally, trailing spaces included; anything
                    // else goes to channel A through DisplayValue.
                    case "GET": //Daten nur von GET   
                        if (Antwort[1] == "A+B: Missing Probe  " || Antwort[1] == "A-B: Missing Probe  ")
                        {
                            Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                if (Kanal[4].lbMesswert != null)
                                {
                                    Kanal[4].lbMesswert.Content = "Missing Probe";
                                }
                            }));
                        }
                        else if (Antwort[1] == "A+B:  Out of Range  " || Antwort[1] == "A-B:  Out of Range  ")
                        {
                            Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                if (Kanal[4].lbMesswert != null)
                                {
                                    Kanal[4].lbMesswert.Content = "Out of Range";
                                }
                            }));
                        }
                        else
                        {
                            DisplayValue(4, Antwort[1]);
                        }
                        break;

                    case "MATH":
                        if (Antwort[1] != "error")
                        {

                        }
                        else
                        {

                        }
                        break;
                    #endregion
                    #region SET_Read_only
                    case "DTA":
                    case "SMR":
                        /*
                         * DTA is read only to read status from sensor
                         */
                        SettingsMFP.Val = Antwort[1];
                        SettingsMFP.cmd = Antwort[0];
                        SettingsMFP.Read = true;
                        break;
                    #endregion
                    #region Set_and_Get
                    // Replies of the form name,channel,value; the value goes to SettingsMFP.Val,
                    // where GetSettings reads it.
                    case "DTF":
                    case "DT?":
                    case "DTKA":
                    case "DTK":
                    case "DTKP":
                    case "ipk":
                    case "DTT":
                    case "REF":
                        SettingsMFP.Val = Antwort[2];
                        SettingsMFP.channel = Antwort[1];
                        SettingsMFP.cmd = Antwort[0];
                        SettingsMFP.Read = true;
                        break;

                    #endregion
                    #region SET_only
                    case "DTS":
                        switch (Antwort[1])
                        {
                            case "ok":
                                break;
                            case "error":
                                break;
                            default:
                                break;
                        }
                        break;
                    #endregion

                    // Write echo: field 1 is the hex address. For the listed addresses it sets
                    // SettingsMFP.Read, so SetReg returns early; other addresses wait out the
                    // timeout.
                    case "EEPW":
                        switch (Convert.ToUInt32(Antwort[1], 16))
                        {
                            case (UInt32)_RegAdr.DEV_TYPE:
                            case (UInt32)_RegAdr.VID:
                            case (UInt32)_RegAdr.PID:
                            case (UInt32)_RegAdr.USB_Type_1:
                            case (UInt32)_RegAdr.USB_Type_2:
                            case (UInt32)_RegAdr.USB_Type_3:
                            case (UInt32)_RegAdr.USB_Type_4:
                            case (UInt32)_RegAdr.USB_Type_5:
                            case (UInt32)_RegAdr.USB_Type_6:
                            case (UInt32)_RegAdr.USB_Type_7:
                            case (UInt32)_RegAdr.USB_Type_8:
                            case (UInt32)_RegAdr.Motion_1:
                            case (UInt32)_RegAdr.Motion_2:
                            case (UInt32)_RegAdr.Motion_3:
                                SettingsMFP.Read = true;
                                break;
                            default:
                                break;
                        }
                        break;

                    // Register read reply: field 1 is the hex address, with or without "0x", and
                    // field 2 the value in hex. Addresses not listed are ignored.
                    case "REGR":
                        UInt32 temp;
                        switch (Convert.ToUInt32(Antwort[1], 16))
                        {

                            case (UInt32)_RegAdr.DEV_TYPE:
                                DeviceInformation.Kennung = Antwort[2];
                                SettingsMFP.Read = true;
                                break;
                            case (UInt32)_RegAdr.DEV_SNR:
                                // Serial number shown as eight decimal digits: "000000FF" becomes
                                // "00000255".
                                DeviceInformation.Seriennummer = String.Format("{0:00000000}", UInt32.Parse(Antwort[2], NumberStyles.HexNumber));
                                break;
                            case (UInt32)_RegAdr.FW_VER:
                                DeviceInformation.FWversion = string.Format("{0}.{1}.{2}.{3}", UInt16.Parse(Antwort[2].Substring(0, 2), NumberStyles.HexNumber), UInt16.Parse(Antwort[2].Substring(2, 2), NumberStyles.HexNumber), UInt16.Parse(Antwort[2].Substring(4, 2), NumberStyles.HexNumber), UInt16.Parse(Antwort[2].Substring(6, 2), NumberStyles.HexNumber));
                                try
                                {
                                    string[] lines;
                                    lines = DeviceInformation.FWversion.Split('.');
                                    if (Convert.ToInt32(lines[0]) >= 1)
                                    {
                                        if (Convert.ToInt32(lines[1]) > 1)
                                        {
                                            NewTempProt = true;

                                        }
                                        else
                                        {
                                            NewTempProt = false;

                                        }
                                    }
                                }
                                catch
                                {
                                    NewTempProt = false;

                                }
                                break;
                            case (UInt32)_RegAdr.ErrReg_X1:
                                // Keeps bits 24–31 as lower-case hex without a leading zero:
                                // "1A000000" gives "1a".
                                temp = (UInt32.Parse(Antwort[2], NumberStyles.HexNumber) & 0xFF000000) >> 24;
                                Kanal[0].Errorcode = Convert.ToString(temp, 16);
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (UInt32)_RegAdr.ErrReg_X2:
                                temp = (UInt32.Parse(Antwort[2], NumberStyles.HexNumber) & 0xFF000000) >> 24;
                                Kanal[1].Errorcode = Convert.ToString(temp, 16);                                
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (UInt32)_RegAdr.ErrReg_Y1:
                                // The other channels keep the full register text as Errorcode.
                                Kanal[2].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (UInt32)_RegAdr.ErrReg_Y2:
                                Kanal[3].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (UInt32)_RegAdr.ErrReg_A:
                                Kanal[4].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (UInt32)_RegAdr.ErrReg_B:
                                Kanal[5].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;

                            // Offset and sensor registers hand their raw hex text to GetSettings,
                            // with "REGR" as the reply name.
                            case (UInt32)_RegAdr.I1_OFFSET:
                            case (UInt32)_RegAdr.I2_OFFSET:
                            case (UInt32)_RegAdr.E1_OFFSET:
                            case (UInt32)_RegAdr.E2_OFFSET:
                            case (UInt32)_RegAdr.L1_OFFSET:
                            case (UInt32)_RegAdr.L2_OFFSET:
                            case (UInt32)_RegAdr.LVDT_1_SIGNAL:
                            case (UInt32)_RegAdr.LVDT_1_SENS:
                            case (UInt32)_RegAdr.LVDT_2_SIGNAL:
                            case (UInt32)_RegAdr.LVDT_2_SENS:
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Read = true;
                                SettingsMFP.Val = Antwort[2];
                                break;

                            case (UInt32)_RegAdr.I1_DIV_H:
                            case (UInt32)_RegAdr.I2_DIV_H:
                            case (UInt32)_RegAdr.E1_DIV_H:
                            case (UInt32)_RegAdr.E2_DIV_H:
                            case (UInt32)_RegAdr.M1_SP:
                            case (UInt32)_RegAdr.M1_AC:
                            case (UInt32)_RegAdr.M1_POSTOL_H:
                                // High half for RegCoord; the matching low registers below fill
                                // LowByte.
                                RegisterVal.HighByte = Antwort[2];
                                RegisterVal.Read = true;
                                break;

                            case (UInt32)_RegAdr.I1_DIV_L:
                            case (UInt32)_RegAdr.I2_DIV_L:
                            case (UInt32)_RegAdr.E1_DIV_L:
                            case (UInt32)_RegAdr.E2_DIV_L:
                            case (UInt32)_RegAdr.M1_POSTOL_L:
                                RegisterVal.LowByte = Antwort[2];
                                RegisterVal.Read = true;
                                break;

                            case (UInt32)_RegAdr.I1_CFG0:
                                Convert.ToUInt32(Antwort[2], 16);
                                break;

                            case (UInt32)_RegAdr.TRG_CFG:
                                SettingsMFP.Read = true;
                                SettingsMFP.Val = Antwort[2];
                                // Also sets SettingsMFP.Read and Val, so a GetSettings-style wait
                                // on this register ends with the raw text.
                                TRG_CFG.TRGStatus = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                break;
                            case (UInt32)_RegAdr.L1_CFG:
                                L1_Status.Status = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                break;
                            case (UInt32)_RegAdr.L2_CFG:
                                L2_Status.Status = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                break;
                            case (UInt32)_RegAdr.TRG_Status:
                                TRG_Status.Status = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                break;
                            case (UInt32)_RegAdr.IND_CHA_Status:
                                ADC_A_Status.Status = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                break;
                            case (UInt32)_RegAdr.IND_CHB_Status:
                                ADC_B_Status.Status = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                break;
                            case (UInt32)_RegAdr.M1_Status:
                                // The MxStatus setter recolours labels, so the value is assigned
                                // on the UI thread.
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    MOT_Status[0].MxStatus = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                }));
                                
                                break;
                            case (UInt32)_RegAdr.M2_Status:
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    MOT_Status[1].MxStatus = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                }));                               
                                break;
                            case (UInt32)_RegAdr.M3_Status:
                                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                                    MOT_Status[2].MxStatus = UInt32.Parse(Antwort[2], NumberStyles.HexNumber);
                                }));                                                          
                                break;
                            default:
                                break;
                        }
                        break;
                    // Acknowledgement of an adjustment-table write: "ok" sets Refresh to OK,
                    // anything else to Fehler.
                    case "spt":
                        if (Antwort[2] == "ok")
                        {
                            AdjTable.Refresh = _RALVIDORConnect_State.OK;
                        }
                        else
                        {
                            AdjTable.Refresh = _RALVIDORConnect_State.Fehler;
                        }
                        break;
                    // Answers the challenge in Antwort[1] with "CHK," and the value from
                    // RALVIDOR_AES, then queues _lastcmd again. The answer is queued first, so it
                    // goes out before the repeated command. Each "ok" motion reply empties
                    // _lastcmd, so only a move not yet confirmed is repeated.
                    case "CHK":
                        SetCommand("CHK," + RALVIDOR_AES.EncryptRALVIDOR(Antwort[1]));
                        MOT_Status[0].DriveState = false;
                        SetCommand(_lastcmd);
                        break;
                    // Any other reply name is only recorded in _LastError.
                    default:
                        _LastError = "unknown cmd";
                        break;
                }

                #endregion

            }
        }
        #endregion

        #region
        /// <summary>
        /// Sets the drive label background asynchronously on the UI thread: green, white or red,
        /// and white for black or any other value.
        /// </summary>
        private void Brush_External_Drive_Label (_brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new System.Action(() => {
                if (ExtDriveLabel != null)
                {
                    SolidColorBrush aBrush;
                    switch (int_brush)
                    {
                        case _brush.green:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                            break;
                        case _brush.white:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                        case _brush.red:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                            break;
                        default:
                            aBrush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                            break;
                    }
                    ExtDriveLabel.Background = (Brush)aBrush;
                }
            }), DispatcherPriority.Normal, new object[] { });
        }
        /// <summary>
        /// Stores a received value for a channel and shows it. Messwert keeps the value as
        /// current-culture text, MathCalc computes and formats the shown text, and on the UI thread
        /// the value label is set and Max/Min move when the result goes past them. Any exception
        /// shows "error" on the value label.
        /// </summary>
        private void DisplayValue(int channel, string value)
        {
            string TempString = "";
            try
            {
                if ((DeviceTyp == _RALVIDOR_DEVICE_TYP.TypPU23) && (PU42.CMD == 0))
                {
                    // With TypPU23 and PU42.CMD 0, the number between ':' and the next 'u' is
                    // taken: "A: 2500u" gives 2500, divided by 1000 to 2.5.
                    string[] Result = value.Split(':')[1].Split('u');
                    TempString = Result[0].Trim();
                    double fTemp = Convert.ToDouble(TempString, CultureInfo.InvariantCulture) / 1000.0;
                    TempString = Convert.ToString(fTemp, CultureInfo.CurrentCulture);
                    Kanal[channel].Messwert = TempString;
                }
                else
                {
                    double fTemp = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    TempString = Convert.ToString(fTemp, CultureInfo.CurrentCulture);
                    Kanal[channel].Messwert = TempString;
                }
                // Round trip through the current-culture text, so Value equals the parsed number
                // until MathCalc replaces it with the computed one.
                Kanal[channel].Value = Convert.ToDouble(Kanal[channel].Messwert, CultureInfo.CurrentCulture);
                TempString = MathCalc(channel, Kanal[channel].Value);
                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                    if (Kanal[channel].lbMesswert != null)
                    {
                        Kanal[channel].lbMesswert.Content = TempString;
                    }
                    // Max and Min only move while their labels are attached, and they are compared
                    // with the computed value, not the raw one.
                    if ((Kanal[channel].lbMaxVal != null) && (Kanal[channel].Value > Kanal[channel].Max))
                    {
                        Kanal[channel].Max = Kanal[channel].Value;
                        Kanal[channel].lbMaxVal.Content = TempString;
                    }
                    if ((Kanal[channel].lbMinVal != null) && (Kanal[channel].Value < Kanal[channel].Min))
                    {
                        Kanal[channel].Min = Kanal[channel].Value;
                        Kanal[channel].lbMinVal.Content = TempString;
                    }
                }));
            }
            catch
            {
                // Runs synchronously on the UI thread, so the label shows "error" before this
                // frame's handling continues.
                Application.Current.Dispatcher.Invoke(new System.Action(() => {
                    if (Kanal[channel].lbMesswert != null)
                    {
                        Kanal[channel].lbMesswert.Content = "error";
                    }
                }));
            }
        }
        #endregion

        #region ENUM_Datenstruktur_KANAL
        #region Motor Status
        /// <summary>
        /// Status of one motor: the last status register value and optional labels coloured from
        /// its bits. The MxStatus setter stores the value and paints each attached label red when
        /// its bit is set and white otherwise, so it must run on the UI thread. Example: 0x240 sets
        /// EL_UP (0x200) and Emergency (0x40) but not EL_DOWN (0x100).
        /// </summary>
        public class _Motor_Status
        {
            const UInt32 Mx_Flag_ERR = 0xFFFF0000;
            const UInt32 Mx_Flag_NOTDEF2 = 0xFC00;
            const UInt32 Mx_Flag_HN1 = 0x0200;
            const UInt32 Mx_Flag_HN0 = 0x100;
            const UInt32 Mx_Flag_NOTDEF1 = 0x80;
            const UInt32 Mx_Flag_EMCY = 0x40;
            const UInt32 Mx_Flag_JPOS = 0x20;
            const UInt32 Mx_Flag_Pos = 0x10;
            const UInt32 Mx_Flag_Refs = 0x8;
            const UInt32 Mx_vInit = 0x4;
            const UInt32 Mx_Flag_AV = 0x2;
            const UInt32 Mx_vEN = 0x1;

            UInt32 _MxStatus;
            Label _EL_up;
            Label _EL_down;
            Label _Emergency;
            SolidColorBrush aBrush_Green;
            SolidColorBrush aBrush_White;
            SolidColorBrush aBrush_Red;

            public bool ElMod;
            public string state = "";
            /// <summary>
            /// True after an ok motion reply or an ips reply other than "0", and false after ready,
            /// limit, error, stop or CHK.
            /// </summary>
            public bool DriveState;
            public bool Check;
            /// <summary>
            /// Speed controls updated by ip14 and sp14 replies.
            /// </summary>
            public Label _SliderSpeedLabel;
            public Slider _SliderSpeed;
            public Button _SliderBTN;

            public _Motor_Status()
            {
                _MxStatus = 0;
                _EL_up = null;
                _EL_down = null;
                _Emergency = null;
                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                ElMod = false;
                DriveState = false;
                Check = false;
                state = "";
                ActiveCMD = _drivestate.ready;
            }

            /// <summary>
            /// Write-only: the bits are read back through EL_UP, EL_DOWN and Emergency.
            /// </summary>
            public UInt32 MxStatus
            {
                set
                {
                    _MxStatus = value;
                    if (_EL_up != null)
                    {
                        if (EL_UP == true)
                        {
                            _EL_up.Background = (Brush)aBrush_Red;
                        }
                        else
                        {
                            _EL_up.Background = (Brush)aBrush_White;
                        }
                    }
                    if (_EL_down != null)
                    {
                        if (EL_DOWN == true)
                        {
                            _EL_down.Background = (Brush)aBrush_Red;
                        }
                        else
                        {
                            _EL_down.Background = (Brush)aBrush_White;
                        }
                    }
                    if (_Emergency != null)
                    {
                        if (Emergency == true)
                        {
                            _Emergency.Background = (Brush)aBrush_Red;

                        }
                        else
                        {
                            _Emergency.Background = (Brush)aBrush_White;

                        }
                    }
                }
            }
            public bool EL_UP
            {
                get
                {
                    if ((_MxStatus & Mx_Flag_HN1) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool EL_DOWN
            {
                get
                {
                    if ((_MxStatus & Mx_Flag_HN0) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool Emergency
            {
                get
                {
                    if ((_MxStatus & Mx_Flag_EMCY) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }

            public void SetLB_ELup(ref Label ELup)
            {
                _EL_up = ELup;
            }
            public void ClearLB_ELup()
            {
                _EL_up = null;
            }
            public void SetLB_ELdown(ref Label ELdown)
            {
                _EL_down = ELdown;
            }
            public void ClearLB_ELdown()
            {
                _EL_down = null;
            }
            public void SetLB_EMCY(ref Label EMCY)
            {
                _Emergency = EMCY;
            }
            public void ClearLB_EMCY()
            {
                _Emergency = null;
            }

            public void SetSliderSpeedLabel(ref Label SliderSpeedLabel)
            {
                _SliderSpeedLabel = SliderSpeedLabel;
            }
            public void ClearSliderSpeedLabel()
            {
                _SliderSpeedLabel = null;
            }
            public void SetSliderSpeed(ref Slider SliderSpeed)
            {
                _SliderSpeed = SliderSpeed;
            }
            public void ClearSliderSpeed()
            {
                _SliderSpeed = null;
            }
            public void SetSliderSpeedBTN(ref Button SliderSpeedBTN)
            {
                _SliderBTN = SliderSpeedBTN;
            }
            public void ClearSliderSpeedBTN()
            {
                _SliderBTN = null;
            }

            /// <summary>
            /// State of the last motion command: wait_ok from the motor methods until a reply sets
            /// ok, ready, limit or error.
            /// </summary>
            public _drivestate ActiveCMD;
        }
        #endregion

        #region Trigger
        /// <summary>
        /// View of the trigger configuration register. TRG_Function is bits 24–27 and TRG_Channel
        /// is bits 16–23: 0x02050000 gives function 2 and channel 5, which the private enums name
        /// SET_ZERO and CH_IG_B.
        /// </summary>
        public class _TRG_Status
        {
            const UInt32 TRG_Flag_TRFC = 0xF000000;
            const UInt32 TRG_Flag_TRCH = 0xFF0000;
            const UInt32 TRG_Flag_NOTDEF = 0xFF00;
            const UInt32 TRG_Flag_EM_SLP = 0x80;
            const UInt32 TRG_Flag_BF_SLP = 0x40;
            const UInt32 TRG_Flag_TR_SLP = 0x20;
            const UInt32 TRG_Flag_TL_SLP = 0x10;
            const UInt32 TRG_Flag_EN_EN = 0x8;
            const UInt32 TRG_Flag_BF_EN = 0x4;
            const UInt32 TRG_Flag_TR_EN = 0x2;
            const UInt32 TRG_Flag_TL_EN = 0x1;
            private enum _TRG_FC_Flag
            {
                LATCH_PRINT = 0x0,
                PUSH_PRINT = 0x1,
                SET_ZERO = 0x2,
                SET_PRESET = 0x3,
                CLEAR_OFF_PRE = 0x4,
            }
            private enum _TRG_CH_Flag
            {
                CH_X1 = 0x0,
                CH_X2 = 0x1,
                CH_Y1 = 0x2,
                CH_Y2 = 0x3,
                CH_IG_A = 0x4,
                CH_IG_B = 0x5,
                CH_ALL = 0xFF,
            }

            UInt32 _TRGStatus;
            ComboBox _cbTRGFC;
            ComboBox _cbTRGCH;
            SolidColorBrush aBrush_Green;
            SolidColorBrush aBrush_White;
            SolidColorBrush aBrush_Red;

            public _TRG_Status()
            {
                _TRGStatus = 0;
                _cbTRGCH = null;
                _cbTRGFC = null;
                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
            }

            public void Set_cbTRGFC(ref ComboBox extCBTRGFC) { _cbTRGFC = extCBTRGFC; }
            public void Clear_cbTRGFC() { _cbTRGFC = null; }
            public void Set_cbTRGCH(ref ComboBox extCBTRGCH) { _cbTRGCH = extCBTRGCH; }
            public void Clear_cbTRGCH() { _cbTRGCH = null; }

            public UInt32 TRGStatus
            {
                set
                {
                    _TRGStatus = value;
                    switch (TRG_Function)
                    {
                        case (int)_TRG_FC_Flag.LATCH_PRINT:
                            break;
                        case (int)_TRG_FC_Flag.PUSH_PRINT:
                            break;
                        case (int)_TRG_FC_Flag.SET_ZERO:
                            break;
                        case (int)_TRG_FC_Flag.SET_PRESET:
                            break;
                        case (int)_TRG_FC_Flag.CLEAR_OFF_PRE:
                            break;
                        default:
                            break;
                    }
                    switch (TRG_Channel)
                    {
                        case (int)_TRG_CH_Flag.CH_X1:
                            break;
                        case (int)_TRG_CH_Flag.CH_X2:
                            break;
                        case (int)_TRG_CH_Flag.CH_Y1:
                            break;
                        case (int)_TRG_CH_Flag.CH_Y2:
                            break;
                        case (int)_TRG_CH_Flag.CH_IG_A:
                            break;
                        case (int)_TRG_CH_Flag.CH_IG_B:
                            break;

                        default:
                            break;
                    }
                }
            }
            /// <summary>
            /// The mask keeps four bits, so TRG_Function ranges 0–15, while TRG_Channel ranges
            /// 0–255.
            /// </summary>
            public int TRG_Function { get { return (int)((_TRGStatus & TRG_Flag_TRFC) >> 24); } }
            public int TRG_Channel { get { return (int)((_TRGStatus & TRG_Flag_TRCH) >> 16); } }

        }

        /// <summary>
        /// View of the trigger input register. Bits 0–3 are the live inputs read by BUT_LEFT,
        /// BUT_RIGHT, BUT_FIRE and Emergency; bits 8–10 are the trigger sources read by
        /// TRG_BUT_LEFT, TRG_BUT_RIGHT and TRG_BY_SOFT. Example: 0x105 sets BUT_LEFT, BUT_FIRE and
        /// TRG_BUT_LEFT.
        /// </summary>
        public class _TRG_REG_Status
        {
            const uint T_Flag_NOTDEF1 = 0xFFFFF8F0;
            const uint T_Flag_TRG_SW = 0x0400;
            const uint T_Flag_TRG_TRGR = 0x0200;
            const uint T_Flag_TRG_TRGL = 0x0100;
            const uint T_Flag_IN_EMS = 0x08;
            const uint T_Flag_IN_BFS = 0x04;
            const uint T_Flag_IN_TRR = 0x02;
            const uint T_Flag_IN_TRL = 0x01;

            UInt32 _TrgStatus;
            Label _But_Left;
            Label _But_Right;
            Label _But_Fire;
            Label _Emergency;
            SolidColorBrush aBrush_Green;
            SolidColorBrush aBrush_White;
            SolidColorBrush aBrush_Red;
            

            public _TRG_REG_Status()
            {
                _TrgStatus = 0;
                _But_Left = null;
                _But_Right = null;
                _But_Fire = null;
                _Emergency = null;
                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
            }

            /// <summary>
            /// Paints each attached input label red for a set bit and white otherwise; with labels
            /// attached, it needs the UI thread.
            /// </summary>
            public uint Status
            {
                set
                {
                    _TrgStatus = value;
                    if (_But_Left != null)
                    {
                        if (BUT_LEFT == true)
                        {
                            _But_Left.Background = (Brush)aBrush_Red;
                        }
                        else
                        {
                            _But_Left.Background = (Brush)aBrush_White;
                        }
                    }
                    if (_But_Right != null)
                    {
                        if (BUT_RIGHT == true)
                        {
                            _But_Right.Background = (Brush)aBrush_Red;
                        }
                        else
                        {
                            _But_Right.Background = (Brush)aBrush_White;
                        }
                    }
                    if (_But_Fire != null)
                    {
                        if (BUT_FIRE == true)
                        {
                            _But_Fire.Background = (Brush)aBrush_Red;
                        }
                        else
                        {
                            _But_Fire.Background = (Brush)aBrush_White;
                        }
                    }
                    if (_Emergency != null)
                    {
                        if (Emergency == true)
                        {
                            _Emergency.Background = (Brush)aBrush_Red;
                        }
                        else
                        {
                            _Emergency.Background = (Brush)aBrush_White;
                        }
                    }
                }
            }

            public bool BUT_LEFT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_TRL) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool BUT_RIGHT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_TRR) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool BUT_FIRE
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_BFS) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool Emergency
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_EMS) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }

            /// <summary>
            /// The TRG_ properties read bits 8–10, which the Status setter does not show on any
            /// label.
            /// </summary>
            public bool TRG_BUT_LEFT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_TRG_TRGL) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool TRG_BUT_RIGHT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_TRG_TRGR) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool TRG_BY_SOFT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_TRG_SW) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }

            public void SetLB_BUT_LEFT(ref Label ButLeft)
            {
                _But_Left = ButLeft;
            }
            public void ClearLB_BUT_LEFT()
            {
                _But_Left = null;
            }
            public void SetLB_BUT_RIGHT(ref Label ButRight)
            {
                _But_Right = ButRight;
            }
            public void ClearLB_BUT_RIGHT()
            {
                _But_Right = null;
            }
            public void SetLB_BUT_FIRE(ref Label ButFire)
            {
                _But_Fire = ButFire;
            }
            public void ClearLB_BUT_FIRE()
            {
                _But_Fire = null;
            }
            public void SetLB_EMCY(ref Label EMCY)
            {
                _Emergency = EMCY;
            }
            public void ClearLB_EMCY()
            {
                _Emergency = null;
            }
        }
        #endregion

        #region ADC und Linearisierung
        /// <summary>
        /// View of an ADC status register: bit 0 flags overflow and bit 1 underflow. Its Status
        /// setter switches to the UI thread by itself.
        /// </summary>
        public class _IND_ADC_x_Status
        {
            const uint ADC_Samplevalue = 0xFFFFC000;
            const uint ADC_Flag_NOTDEF1 = 0x3FFC;
            const uint ADC_Flag_OF = 0x1;
            const uint ADC_Flag_UF = 0x2;

            UInt32 _ADC_x_Status;
            Label _Lbl_UF;
            Label _LbL_OF;
            SolidColorBrush aBrush_Green;
            SolidColorBrush aBrush_White;
            SolidColorBrush aBrush_Red;
            /// <summary>
            /// Never assigned, so it holds default(Visibility), which is Visible.
            /// </summary>
            Visibility Unsichtbar;
            Visibility Sichtbar = Visibility.Hidden;

            public _IND_ADC_x_Status()
            {
                _ADC_x_Status = 0;
                _Lbl_UF = null;
                _LbL_OF = null;
                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
            }

            /// <summary>
            /// A set flag makes its label Visible (Unsichtbar) and a clear flag Hidden (Sichtbar):
            /// Status 0x2 shows the underflow label and hides the overflow label.
            /// </summary>
            public uint Status
            {
                set
                {
                    _ADC_x_Status = value;
                    Application.Current.Dispatcher.Invoke(new System.Action(() => {
                        if (_Lbl_UF != null)
                        {
                            if (ADC_FLOW_UF == true)
                            {
                                _Lbl_UF.Visibility = Unsichtbar;
                            }
                            else
                            {
                                _Lbl_UF.Visibility = Sichtbar;
                            }
                        }
                        if (_LbL_OF != null)
                        {
                            if (ADC_FLOW_OF == true)
                            {
                                _LbL_OF.Visibility = Unsichtbar;
                            }
                            else
                            {
                                _LbL_OF.Visibility = Sichtbar;
                            }
                        }
                    }));
                }
            }

            public bool ADC_FLOW_UF
            {
                get
                {
                    if ((_ADC_x_Status & ADC_Flag_UF) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool ADC_FLOW_OF
            {
                get
                {
                    if ((_ADC_x_Status & ADC_Flag_OF) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }

            public void SetLB_UF(ref Label underflow)
            {
                _Lbl_UF = underflow;
            }
            public void ClearLB_UF()
            {
                _Lbl_UF = null;
            }
            public void SetLB_OF(ref Label overflow)
            {
                _LbL_OF = overflow;
            }
            public void ClearLB_OF()
            {
                _LbL_OF = null;
            }
        }

        /// <summary>
        /// View of L1_CFG or L2_CFG: bit 0 enable, bits 2–3 math mode, bits 4–5 resolution, and bit
        /// 8 the flag read by Lx_RESMAX. Example: 0x135 gives enable true, math 1, resolution 3 and
        /// Lx_RESMAX true. The setter paints the enable label green when enabled and red otherwise.
        /// </summary>
        public class _Lx_Config
        {
            const uint Lx_Flag_NOTDEF3 = 0xFFFFFE00;
            const uint Lx_Flag_FR = 0x100;
            const uint Lx_Flag_NOTDEF2 = 0xC0;
            const uint Lx_Flag_RES = 0x30;
            const uint Lx_Flag_MATH = 0xC;
            const uint Lx_Flag_NOTDEF1 = 0x2;
            const uint Lx_Flag_EN = 0x1;

            UInt32 _Lx_x_Status;
            Label _Lbl_EN;
            SolidColorBrush aBrush_Green;
            SolidColorBrush aBrush_White;
            SolidColorBrush aBrush_Red;

            public _Lx_Config()
            {
                _Lx_x_Status = 0;
                _Lbl_EN = null;
                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffffffff");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
            }

            public uint Status
            {
                set
                {
                    _Lx_x_Status = value;
                    if (_Lbl_EN != null)
                    {
                        if (Lx_ENABLE == true)
                        {
                            _Lbl_EN.Background = (Brush)aBrush_Green;
                        }
                        else
                        {
                            _Lbl_EN.Background = (Brush)aBrush_Red;
                        }
                    }
                }
            }

            public bool Lx_ENABLE
            {
                get
                {
                    if ((_Lx_x_Status & Lx_Flag_EN) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            public bool Lx_RESMAX
            {
                get
                {
                    if ((_Lx_x_Status & Lx_Flag_FR) == 0)
                    {
                        return (false);
                    }
                    else
                    {
                        return (true);
                    }
                }
            }
            /// <summary>
            /// Two bits, so the value ranges 0–3.
            /// </summary>
            public byte Lx_GET_RESOLUTION
            {
                get
                {
                    return (byte)((_Lx_x_Status & Lx_Flag_RES) >> 4);
                }
            }
            public byte Lx_GET_MATH
            {
                get
                {
                    return (byte)((_Lx_x_Status & Lx_Flag_MATH) >> 2);
                }
            }

            public void SetLB_EN(ref Label lblEnable)
            {
                _Lbl_EN = lblEnable;
            }
            public void ClearLB_EN()
            {
                _Lbl_EN = null;
            }
        }
        #endregion
        #endregion
        #region Motion
        /// <summary>
        /// Absolut selects p3/p5 moves; Realtiv selects p4/p6 and makes MotorPositionDown negate
        /// positive distances.
        /// </summary>
        public enum _PosArt
        {
            Absolut = 0,
            Realtiv = 1,
        };
        /// <summary>
        /// speed selects p3/p4 and exactly selects p5/p6.
        /// </summary>
        public enum _PosTyp
        {
            speed = 0,
            exactly = 1,
        };

        //states for cmd
        public enum _drivestate
        {
            ok,
            ready,
            limit,
            send_cmd,
            wait_ok,
            error,
        };
        #endregion
        #region Datenstrukturen

        public enum _brush
        {
            green,
            white,
            red,
            black,
        };
        /// <summary>
        /// SelCh 1–3 adds that channel to TypMFP2 polling; 0 polls X1 only.
        /// </summary>
        public struct _ChannelEnabled
        {
            public int SelCh;
        };
        /// <summary>
        /// Only CMD 0–2 produce a TypPU23 poll.
        /// </summary>
        public struct _PU42
        {
            public int CMD;
        };
        public struct _DigDevice
        {
            public _DigSource[] Digitalinterface;
            public int AktListIndex;
            public double Value;
            public _RALVIDORConnect_State State;
        };
        public struct _DigSource
        {
            public string Bezeichnung;
            public int Index;
        };
        /// <summary>
        /// send_apt counts ticks up to send_apt_max; send_time is the wanted spacing in ms, which
        /// the constructor divides by the timer interval.
        /// </summary>
        public struct _dispatcherTimer_Config
        {
            public int send_apt_max;
            public int send_apt;
            public int send_time;
        };

        /// <summary>
        /// ConState is the watchdog flag: CMD_Parser sets it for each frame and TimeOut_Tick clears
        /// it.
        /// </summary>
        public struct _DevInfo
        {
            public string Kennung;
            public string Seriennummer;
            public string FWversion;
            public bool ConState;
            public Label lbConState;
            public Label lbConStateText;
        };

        public struct _Joystick
        {
            public bool Refresh;
            public int Min;
            public int Max;
            public int Nullwert;
            public int Nullbereich;
            public int Aktuell;
        };
        public struct _AdjTable
        {
            public _RALVIDORConnect_State Refresh;
            public int Ch;
            public int Num;
            public double Coeff;
            public double Value;
            public double RealVal;
            public bool Error;
        };
        public enum _Ink_Steuerung
        {
            Inaktiv,
            Aktiv,
            NO,
            undef
        }
        public struct _Conf
        {
            public _Ink_Steuerung RefPoint;
            public double Grid;
            public _Ink_Steuerung Regelung;
        };
        /// <summary>
        /// One channel: Messwert is the last raw value as current-culture text, Value the last
        /// computed value, Max/Min the tracked extremes, plus the settings MathCalc reads
        /// (CalcType, calcChannel, Coeff, Unit, TKState, TKVal, Res, LTolerance, UTolerance).
        /// </summary>
        public struct _Mess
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

        };
        public struct _MesswertFlag
        {
            public bool MesswertFlag;
        };

        public struct _Debug
        {
            public bool DebugFlag;
            public bool LoggingFlag;
            public string cmd;
            public bool RegFile;
        };

        public struct _TSensor
        {
            public double Value;
            public string Status;
        };
        /// <summary>
        /// Refresh is Gelesen after a good t0 or trd reply and Fehler after a failed trd reply.
        /// </summary>
        public struct _Temp
        {
            public _TSensor CH;
            public string Name;
            public double MaxVal;
            public double MinVal;
            public double UBorder;
            public double LBorder;
            public _RALVIDORConnect_State Refresh;
            public double LinFaktor;
            public double Offset;

        }

        #endregion
        #region Threading
        /// <summary>
        /// States of the reader in worker_DoWork.
        /// </summary>
        private enum workerstate
        {
            idle,
            read,
            give,
            wait,
        };
        
        /// <summary>
        /// Runs queued dispatcher work on the current thread before returning. It pushes a nested
        /// frame and queues ExitFrame at Background priority, so operations queued earlier at that
        /// priority or a higher one, DispatcherTimer ticks included, run first. Each call handles
        /// only what is queued at that moment, which is why the waiting loops call it repeatedly;
        /// handlers may re-enter this object meanwhile.
        /// </summary>
        public static class DoEvents
        {
            public static void Do()
            {
                DispatcherFrame frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
                Dispatcher.PushFrame(frame);
            }
            /// <summary>
            /// Setting Continue to false makes PushFrame return once this callback is done.
            /// </summary>
            public static object ExitFrame(object f)
            {
                ((DispatcherFrame)f).Continue = false;
                return null;
            }
        }
        #endregion
        /// <summary>
        /// Val holds the captured label text; newVal is only ever set to true by the parser, never
        /// cleared by it.
        /// </summary>
        public struct _Footswitch
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool newVal;
        }
    }
}
