/*
 * Talks to a measuring device over a serial port and mirrors its replies into public state and
 * registered WPF controls. Commands wait in a send queue. A 10 ms UI-thread tick cuts
 * '$'-to-line-feed frames from the text that the port's DataReceived handler appends, and on every
 * second tick it either sends one queued command framed with an XOR checksum or queues a poll. A
 * thread-pool task parses frames one at a time and marshals UI writes to the dispatcher. Blocking
 * reads pump the dispatcher until the parser sets a flag or a 200 ms watchdog counts six ticks,
 * and a one-second timer reopens a silent port.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO.Ports;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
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
    /// One instance owns one serial port and all state decoded from it. The constructor creates
    /// DispatcherTimers and brushes, and both bind to the creating thread. So the object belongs on
    /// the UI thread that later runs the ticks. The usual order is SetDevPort, the label and text
    /// box setters, SetDeviceTyp, then Open.
    /// </summary>
    public class Dev_Com_PU4x
    {



        #region Logging 

        /// <summary>
        /// Arms a one-shot log. CMD_Parser writes the next PRI reply from a device other than
        /// TypPU23 through LOGGING and then clears the flag.
        /// </summary>
        public void LogPriNow()
        {
            _LogPRI = true;
        }
        /// <summary>
        /// Disarms the one-shot PRI log if no PRI reply has used it yet.
        /// </summary>
        public void LogPriEnd()
        {
            _LogPRI = false;
        }
        #endregion

        #region Variable


        /// <summary>
        /// Holds the last move command built by the motor methods. A CHK reply queues it again, and
        /// an ok reply to p2–p6 or IDR sets it back to empty.
        /// </summary>
        private string _lastcmd = "";
        /// <summary>
        /// Raw received text. ReceiveEvent appends to it on the serial port's event thread, and the
        /// dispatcher tick cuts frames out of it; both take _receiveLock around their access.
        /// </summary>
        public string _sReceive = "";
        /// <summary>
        /// Decoded from REGR replies for address 0x0920; CMD_Parser sets it inside
        /// Dispatcher.Invoke because its setter colors labels.
        /// </summary>
        public _TRG_REG_Status TRG_Status = new _TRG_REG_Status();
        /// <summary>
        /// Set from REGR 0x2038 (A) and 0x2058 (B) replies; unlike the other status objects, their
        /// setter marshals to the UI thread by itself.
        /// </summary>
        public _IND_ADC_x_Status ADC_A_Status = new _IND_ADC_x_Status();
        public _IND_ADC_x_Status ADC_B_Status = new _IND_ADC_x_Status();
        /// <summary>
        /// Updated from REGR 0x0150 (L1) and 0x0180 (L2) replies inside Dispatcher.Invoke, since
        /// the setter recolors the enable label.
        /// </summary>
        public _Lx_Config L1_Status = new _Lx_Config();
        public _Lx_Config L2_Status = new _Lx_Config();

        /// <summary>
        /// Kennung comes from REGR 0x0000 and Seriennummer from REGR 0x0004. FWversion comes from
        /// an i? reply or REGR 0x0008. ConState is set by every frame CMD_Parser receives and
        /// cleared by the timeout tick.
        /// </summary>
        public struct _DevInfo
        {
            public string Kennung;
            public string Seriennummer;
            public string FWversion;
            public bool ConState;
            public System.Windows.Controls.Label lbConState;
            public System.Windows.Controls.Label lbConStateText;
        }
        /// <summary>
        /// Mailbox between CMD_Parser and the blocking readers. The parser fills Val, channel or
        /// cmd and sets Read. RegBin, GetSettings and SetReg clear Read before sending and pump the
        /// dispatcher until it turns true or the watchdog runs out.
        /// </summary>
        public struct _SettingsMFP
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool Read;
        }
        public _SettingsMFP SettingsMFP;

        /// <summary>
        /// Hex text of register replies for RegCoord. HighByte is filled for addresses 0x0078,
        /// 0x00B8, 0x00F8, 0x0128, 0x0268, 0x026C and 0x0278. LowByte is filled for 0x0074, 0x00B4,
        /// 0x00F4, 0x0124 and 0x0274. A reply from either group sets Read.
        /// </summary>
        public struct _RegisterVal
        {
            public string HighByte;
            public string LowByte;
            public bool Read;
        }
        public _RegisterVal RegisterVal;



        /// <summary>
        /// CMD picks the TypPU23 poll in GetMesswert: 0 queues GET, 1 queues PRI,5 and 2 queues
        /// PRI,6, while any other value queues nothing. DisplayValue strips the text around the
        /// number only while CMD is 0.
        /// </summary>
        public struct _PU42
        {
            public int CMD;
        }
        public _PU42 PU42;



        /// <summary>
        /// Used only for the one-shot PRI log armed by LogPriNow.
        /// </summary>
        private clsLoggingTextFile LOGGING = new clsLoggingTextFile();
        /// <summary>
        /// Computes the answer text that the CHK case sends back to the device.
        /// </summary>
        private RALVIDOR_aes_encrypt RALVIDOR_AES = new RALVIDOR_aes_encrypt();

        /// <summary>
        /// Created once in the constructor with its DataReceived handler attached. Open and Close
        /// reuse this same object, so Open sets the port name and line settings again each time.
        /// </summary>
        private SerialPort VCP;
        private string _DevPort;
        private string _LastError;
        /// <summary>
        /// Outgoing commands as plain text. GenerateChecksum adds '$', '*', the checksum and a
        /// carriage return only when GetMesswert takes a command out. Producers wait while it holds
        /// MAXQUEUE entries, and MotorStop empties it.
        /// </summary>
        private ConcurrentQueue<string> _SendQueue;
        /// <summary>
        /// Complete frames handed from the dispatcher tick to ReceiveTask. Access is guarded by
        /// locking this queue object itself, not _receiveLock.
        /// </summary>
        private Queue<string> _ReceiveQueue;
        /// <summary>
        /// Guards _sReceive between ReceiveEvent and the dispatcher tick.
        /// </summary>
        private readonly object _receiveLock = new object();
        /// <summary>
        /// The current parser task. The tick starts a new one only when there is none or the last
        /// has completed, so frames are parsed one at a time in arrival order.
        /// </summary>
        Task RXtask;


        /// <summary>
        /// 0 idel
        /// 1 arbeiten
        /// 2 endlage oben oder unten
        /// 3 CMD send
        /// 4 waiting for OK
        /// </summary>
        public _Motor_Status[] MOT_Status = new _Motor_Status[3];
        /// <summary>
        /// Selects the poll command in send and the reply layout in the PRI case and in
        /// DisplayValue. It starts as TypUnknown, for which send queues no poll.
        /// </summary>
        public _RALVIDOR_DEVICE_TYP DeviceTyp;

        /// <summary>
        /// Status of one motor channel. The MxStatus setter stores the status word read from REGR
        /// 0x0990, 0x09B0 or 0x09D0 (index 0, 1, 2) and recolors up to three registered labels.
        /// Because it touches labels it has to run on the UI thread; CMD_Parser calls it inside
        /// Dispatcher.Invoke.
        /// </summary>
        public class _Motor_Status
        {
            public bool ElMod;
            /// <summary>
            /// Set true by an ok reply to a move and false by other move states. The c, CHK and ips
            /// replies also change it.
            /// </summary>
            public bool DriveState;
            public bool Check;

            uint _MxStatus;
            public System.Windows.Controls.Label _SliderSpeedLabel;
            public System.Windows.Controls.Slider _SliderSpeed;
            public System.Windows.Controls.Button _SliderBTN;
            /// <summary>
            /// wait_ok from the moment a motor method queues a move. An answer to p2–p6 or IDR then
            /// sets ok, ready, limit or error.
            /// </summary>
            public _drivestate ActiveCMD;

            System.Windows.Controls.Label _EL_up;
            System.Windows.Controls.Label _EL_down;
            System.Windows.Controls.Label _Emergency;

            System.Windows.Media.SolidColorBrush aBrush_Green;
            System.Windows.Media.SolidColorBrush aBrush_White;
            System.Windows.Media.SolidColorBrush aBrush_Red;


            /// <summary>
            /// As a mask, 4294901760 is 0xFFFF0000, the upper sixteen bits of the status word.
            /// </summary>
            const uint Mx_Flag_ERR = 4294901760;        // max Byte

            const uint Mx_Flag_NOTDEF2 = 64512;         // bit 6-11 not defined

            /// <summary>
            /// 512 is 0x200 (bit 9), read by EL_UP; 256 is 0x100 (bit 8), read by EL_DOWN.
            /// </summary>
            const uint Mx_Flag_HN1 = 512;               // bit 9 End Limit upper ( falling edge ) Hardware switch

            const uint Mx_Flag_HN0 = 256;               // bit 8 End Limit lower ( falling edge ) Hardware switch

            const uint Mx_Flag_NOTDEF1 = 128;           // bit 7 not defined

            const uint Mx_Flag_EMCY = 64;               // bit 6 External Emergency stop active HIGH/LOW

            const uint Mx_Flag_JPOS = 32;               // bit 5  state joystick 

            const uint Mx_Flag_Pos = 16;                // bit 4 target in range

            const uint Mx_Flag_Refs = 8;                // bit3  reference run is complete

            const uint Mx_vInit = 4;                    // bit 2 init driver state ( sendet )

            const uint Mx_Flag_AV = 2;                  // bit 1 Activate Drive Power

            const uint Mx_vEN = 1;                      // bit 0 start/stop set ( send ), state ( read )



            /// <summary>
            /// True when bit 9 is set. For example, status word 0x0240 has bit 9 (0x200) and bit 6
            /// (0x40) set, so EL_UP and Emergency are true and EL_DOWN is false.
            /// </summary>
            public bool EL_UP
            {
                get
                {
                    if ((_MxStatus & Mx_Flag_HN1) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool EL_DOWN
            {
                get
                {
                    if ((_MxStatus & Mx_Flag_HN0) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool Emergency
            {
                get
                {
                    if ((_MxStatus & Mx_Flag_EMCY) == 0)
                        return false;
                    else
                        return true;
                }
            }
            /// <summary>
            /// Raw field 2 of the last p2–p6 or IDR reply, such as ok, r, a or error.
            /// </summary>
            public string state;

            /// <summary>
            /// Write-only; the flags are read back through EL_UP, EL_DOWN and Emergency. A set bit
            /// paints its label with aBrush_Red and a clear bit with aBrush_White. A label that was
            /// never registered, or was cleared, is skipped.
            /// </summary>
            public uint MxStatus
            {
                set
                {
                    _MxStatus = value;

                    if (_EL_up != null)
                        if (EL_UP)
                            _EL_up.Background = aBrush_Red;
                        else
                            _EL_up.Background = aBrush_White;

                    if (_EL_down != null)
                        if (EL_DOWN)
                            _EL_down.Background = aBrush_Red;
                        else
                            _EL_down.Background = aBrush_White;

                    if (_Emergency != null)
                        if (Emergency)
                            _Emergency.Background = aBrush_Red;
                        else
                            _Emergency.Background = aBrush_White;
                }
            }

            /// <summary>
            /// The ref parameter only passes the caller's variable; the label object itself is
            /// stored. Reassigning that variable later is not seen here. The Clear method drops the
            /// reference so status updates stop touching the control.
            /// </summary>
            public void SetLB_ELup(ref System.Windows.Controls.Label ELup)
            {
                _EL_up = ELup;
            }
            public void ClearLB_ELup()
            {
                _EL_up = null;
            }
            public void SetLB_ELdown(ref System.Windows.Controls.Label ELdown)
            {
                _EL_down = ELdown;
            }
            public void ClearLB_ELdown()
            {
                _EL_down = null;
            }
            public void SetLB_EMCY(ref System.Windows.Controls.Label EMCY)
            {
                _Emergency = EMCY;
            }
            public void ClearLB_EMCY()
            {
                _Emergency = null;
            }


            /// <summary>
            /// refresh Slider Label ( max speed of driver )
            /// </summary>
            /// <param name="SliderSpeedLabel"></param>
            public void SetSliderSpeedLabel(ref System.Windows.Controls.Label SliderSpeedLabel)
            {
                // Used by the ip14 and sp14 replies, and only for MOT_Status[0], to show the speed
                // read back and to flag errors through its border.
                _SliderSpeedLabel = SliderSpeedLabel;
            }
            public void ClearSliderSpeedLabel()
            {
                _SliderSpeedLabel = null;
            }
            /// <summary>
            /// refresh Slider Control 
            /// </summary>
            /// <param name="SliderSpeed"></param>
            public void SetSliderSpeed(ref System.Windows.Controls.Slider SliderSpeed)
            {
                // The ip14 reply sets this slider's Value from the reported speed and disables it
                // when the device answers error.
                _SliderSpeed = SliderSpeed;
            }
            public void ClearSliderSpeed()
            {
                _SliderSpeed = null;
            }
            /// <summary>
            /// refresh Slider Control Button
            /// </summary>
            /// <param name="SliderSpeedBTN"></param>
            public void SetSliderSpeedBTN(ref System.Windows.Controls.Button SliderSpeedBTN)
            {
                // The ip14 reply disables this button when field 1 is error.
                _SliderBTN = SliderSpeedBTN;
            }
            public void ClearSliderSpeedBTN()
            {
                _SliderBTN = null;
            }

            /// <summary>
            /// The brushes are unfrozen SolidColorBrush objects. They belong to the thread that
            /// creates them, so labels can only take them on that thread.
            /// </summary>
            public _Motor_Status()
            {
                _MxStatus = 0x0000;
                _EL_up = null;
                _EL_down = null;
                _Emergency = null;

                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");

                ElMod = false;
                DriveState = false;
                Check = false;
                state = "";
                ActiveCMD = _drivestate.ready;
            }
        }
        /// <summary>
        /// Trigger configuration decoded from REGR 0x01E0. That reply also sets SettingsMFP.Read,
        /// so a blocking reader can wait for it.
        /// </summary>
        public _TRG_Status TRG_CFG;


        /// <summary>
        /// BF_SLP = break fire button slope, BF_EN = button fire enable, TL_SLP = trigger left slope, TL_EN = trigger left enable, TR_SLP = trigger right slope, TR_EN = trigger right enable, EM_SLP = emergency stop slope, EM_EN = emergency stop enable,
        /// TRFC = trigger function, TRCH = trigger channel, SLP = slope, EN = enable
        /// </summary>
        public class _TRG_Status
        {
            /// <summary>
            /// The whole configuration word. Bits 24–27 hold the trigger function and bits 16–23
            /// the trigger channel.
            /// </summary>
            private uint _TRGStatus;
            private System.Windows.Controls.ComboBox _cbTRGFC;
            private System.Windows.Controls.ComboBox _cbTRGCH;
            /// <summary>
            /// 251658240 is 0x0F000000 and 16711680 is 0x00FF0000. TRG_Function and TRG_Channel use
            /// these masks and then shift the result down by 24 and 16.
            /// </summary>
            private const uint TRG_Flag_TRFC = 251658240;       // bit 24-27
            private const uint TRG_Flag_TRCH = 16711680;        // bit 16-23
            private const uint TRG_Flag_NOTDEF = 65280;         // bit 8-15

            private const uint TRG_Flag_EM_SLP = 128;           // bit 7 Emergency Slope       
            private const uint TRG_Flag_BF_SLP = 64;            // bit 6 break fire Slope
            private const uint TRG_Flag_TR_SLP = 32;            // bit 5 trigger right Slope     0= not switched 1= switched
            private const uint TRG_Flag_TL_SLP = 16;            // bit 4 trigger left Slope      0= not switched 1= switched
            private const uint TRG_Flag_EN_EN = 8;              // bit 3 emergency enable        0= disable      1= enable
            private const uint TRG_Flag_BF_EN = 4;              // bit 2 fire button enable      0= disable      1= enable
            private const uint TRG_Flag_TR_EN = 2;              // bit 1 trigger right enable    0= disable      1= enable
            private const uint TRG_Flag_TL_EN = 1;              // bit 0 trigger left enable     0= disable      1= enable

            private System.Windows.Media.SolidColorBrush aBrush_Green;
            private System.Windows.Media.SolidColorBrush aBrush_White;
            private System.Windows.Media.SolidColorBrush aBrush_Red;

            /// <summary>
            /// Values that TRG_Channel can be cast to. Only 0–5 and 255 have names, so any other
            /// channel byte casts to an unnamed value.
            /// </summary>
            enum _TRG_CH_Flag
            {
                CH_X1 = 0,
                CH_X2 = 1,
                CH_Y1 = 2,
                CH_Y2 = 3,
                CH_IG_A = 4,
                CH_IG_B = 5,
                CH_ALL = 255
            }

            /// <summary>
            /// Function codes 0–4 as decoded from bits 24–27.
            /// </summary>
            enum _TRG_FC_Flag
            {
                LATCH_PRINT = 0,
                PUSH_PRINT = 1,
                SET_ZERO = 2,
                SET_PRESET = 3,
                CLEAR_OFF_PRE = 4
            }

            public _TRG_Status()
            {
                _TRGStatus = 0x0000;
                _cbTRGCH = null;
                _cbTRGFC = null;

                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
            }

            /// <summary>
            /// Stores the combo box reference; Clear_cbTRGFC drops it again.
            /// </summary>
            public void Set_cbTRGFC(ref System.Windows.Controls.ComboBox extCBTRGFC)
            {
                _cbTRGFC = extCBTRGFC;
            }
            public void Clear_cbTRGFC()
            {
                _cbTRGFC = null;
            }

            public void Set_cbTRGCH(ref System.Windows.Controls.ComboBox extCBTRGCH)
            {
                _cbTRGCH = extCBTRGCH;
            }
            public void Clear_cbTRGCH()
            {
                _cbTRGCH = null;
            }



            /// <summary>
            /// write status before send
            /// read status
            /// </summary>
            public uint TRGStatus
            {
                // Stores the word; the getters below decode it each time they are read.
                set
                {
                    _TRGStatus = value;

                    switch ((_TRG_FC_Flag)TRG_Function)
                    {
                        case _TRG_FC_Flag.LATCH_PRINT:
                            break;
                        case _TRG_FC_Flag.PUSH_PRINT:
                            break;
                        case _TRG_FC_Flag.SET_ZERO:
                            break;
                        case _TRG_FC_Flag.SET_PRESET:
                            break;
                        case _TRG_FC_Flag.CLEAR_OFF_PRE:
                            break;
                    }
                    switch ((_TRG_CH_Flag)TRG_Channel)
                    {
                        case _TRG_CH_Flag.CH_X1:
                            break;
                        case _TRG_CH_Flag.CH_X2:
                            break;
                        case _TRG_CH_Flag.CH_Y1:
                            break;
                        case _TRG_CH_Flag.CH_Y2:
                            break;
                        case _TRG_CH_Flag.CH_IG_A:
                            break;
                        case _TRG_CH_Flag.CH_IG_B:
                            break;
                    }
                }
            }

            /// <summary>
            /// get the trigger functions
            /// </summary>
            public int TRG_Function
            {
                get
                {
                    // The mask keeps bits 24–27 and the shift moves them to 0–3. For example,
                    // 0x02050000 gives function 2 (SET_ZERO), and TRG_Channel gives 5 (CH_IG_B).
                    return ((int)_TRGStatus & (int)TRG_Flag_TRFC) >> 24;
                }
            }


            /// <summary>
            /// get the trigger channel
            /// </summary>
            public int TRG_Channel
            {
                get
                {
                    // Bits 16–23 shifted down give a channel number from 0 to 255.
                    return ((int)_TRGStatus & (int)TRG_Flag_TRCH) >> 16;
                }
            }
        }
        /// <summary>
        /// BUT_LEFT = button left state,  BUT_RIGHT = button right state, BUT_FIRE = button fire (env) state, EMERGENCY = state of emergency stop,
        /// 0 = open, 0 = close
        /// </summary>
        public class _TRG_REG_Status
        {
            /// <summary>
            /// Input word from REGR 0x0920. Bits 0–3 hold the live inputs and bits 8–10 the trigger
            /// sources.
            /// </summary>
            private uint _TrgStatus;             // all Flags
            private System.Windows.Controls.Label _But_Left;
            private System.Windows.Controls.Label _But_Right;
            private System.Windows.Controls.Label _But_Fire;
            private System.Windows.Controls.Label _Emergency;


            /// <summary>
            /// 0xFFFFF8F0 covers bits 4–7 and 11–31, which none of the getters reads.
            /// </summary>
            private const uint T_Flag_NOTDEF1 = 0xFFFFF8F0;          // bit 4 - 7 and bit 11 - 31
            private const uint T_Flag_TRG_SW = 0x00000400;           // bit 10 Trigger by Software
            private const uint T_Flag_TRG_TRGR = 0x00000200;         // bit 9 Trigger right
            private const uint T_Flag_TRG_TRGL = 0x00000100;         // bit 8 Trigger left
            private const uint T_Flag_IN_EMS = 0x00000008;           // bit 3 Input emergency stop
            private const uint T_Flag_IN_BFS = 0x00000004;           // bit 2 Input button fire
            private const uint T_Flag_IN_TRR = 0x00000002;           // bit 1 Input button right
            private const uint T_Flag_IN_TRL = 0x00000001;           // bit 0 Input button left

            private System.Windows.Media.SolidColorBrush aBrush_Green;
            private System.Windows.Media.SolidColorBrush aBrush_White;
            private System.Windows.Media.SolidColorBrush aBrush_Red;

            public _TRG_REG_Status()
            {
                _TrgStatus = 0x0000;
                _But_Left = null;
                _But_Right = null;
                _But_Fire = null;
                _Emergency = null;


                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
            }


            /// <summary>
            /// refresh trg-status
            /// </summary>
            public uint Status
            {
                // Each of the four input bits paints its registered label with aBrush_Red when set
                // and aBrush_White when clear. The trigger bits 8–10 change no label. CMD_Parser
                // calls this inside Dispatcher.Invoke because the labels belong to the UI thread.
                set
                {
                    _TrgStatus = value;

                    if (_But_Left != null)
                        if (BUT_LEFT)
                            _But_Left.Background = aBrush_Red;
                        else
                            _But_Left.Background = aBrush_White;

                    if (_But_Right != null)
                        if (BUT_RIGHT)
                            _But_Right.Background = aBrush_Red;
                        else
                            _But_Right.Background = aBrush_White;

                    if (_But_Fire != null)
                        if (BUT_FIRE)
                            _But_Fire.Background = aBrush_Red;
                        else
                            _But_Fire.Background = aBrush_White;

                    if (_Emergency != null)
                        if (Emergency)
                            _Emergency.Background = aBrush_Red;
                        else
                            _Emergency.Background = aBrush_White;
                }
            }
            public bool BUT_LEFT
            {
                get
                {
                    // Bit 0. For example, 0x0105 has bits 0, 2 and 8 set, so BUT_LEFT, BUT_FIRE
                    // and TRG_BUT_LEFT are true and the others are false.
                    if ((_TrgStatus & T_Flag_IN_TRL) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool BUT_RIGHT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_TRR) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool BUT_FIRE
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_BFS) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool Emergency
            {
                get
                {
                    if ((_TrgStatus & T_Flag_IN_EMS) == 0)
                        return false;
                    else
                        return true;
                }
            }
            /// <summary>
            /// Bits 8, 9 and 10 are read by TRG_BUT_LEFT, TRG_BUT_RIGHT and TRG_BY_SOFT. They are
            /// separate from input bits 0–3, and no label shows them.
            /// </summary>
            public bool TRG_BUT_LEFT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_TRG_TRGL) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool TRG_BUT_RIGHT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_TRG_TRGR) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool TRG_BY_SOFT
            {
                get
                {
                    if ((_TrgStatus & T_Flag_TRG_SW) == 0)
                        return false;
                    else
                        return true;
                }
            }


            /// <summary>
            /// The Set/Clear pairs register or drop the label that the Status setter colors for
            /// each input.
            /// </summary>
            public void SetLB_BUT_LEFT(ref System.Windows.Controls.Label ButLeft)
            {
                _But_Left = ButLeft;
            }
            public void ClearLB_BUT_LEFT()
            {
                _But_Left = null;
            }
            public void SetLB_BUT_RIGHT(ref System.Windows.Controls.Label ButRight)
            {
                _But_Right = ButRight;
            }
            public void ClearLB_BUT_RIGHT()
            {
                _But_Right = null;
            }
            public void SetLB_BUT_FIRE(ref System.Windows.Controls.Label ButFire)
            {
                _But_Fire = ButFire;
            }
            public void ClearLB_BUT_FIRE()
            {
                _But_Fire = null;
            }
            public void SetLB_EMCY(ref System.Windows.Controls.Label EMCY)
            {
                _Emergency = EMCY;
            }
            public void ClearLB_EMCY()
            {
                _Emergency = null;
            }
        }


        /// <summary>
        /// Under- and overflow flags of one indicator ADC channel, read from REGR 0x2038 or 0x2058.
        /// CMD_Parser sets Status from the parser task without wrapping, so the setter itself
        /// invokes onto the UI thread.
        /// </summary>
        public class _IND_ADC_x_Status
        {
            private uint _ADC_x_Status;                        // all Flags
            private System.Windows.Controls.Label _Lbl_UF;
            private System.Windows.Controls.Label _LbL_OF;
            private System.Windows.Media.SolidColorBrush aBrush_Green;
            private System.Windows.Media.SolidColorBrush aBrush_White;
            private System.Windows.Media.SolidColorBrush aBrush_Red;

            /// <summary>
            /// Sichtbar is Hidden. Unsichtbar is never assigned, so it holds Visibility's default
            /// value, Visible. A set flag therefore shows its label and a clear flag hides it.
            /// </summary>
            private System.Windows.Visibility Sichtbar = System.Windows.Visibility.Hidden;
            private System.Windows.Visibility Unsichtbar;

            /// <summary>
            /// 0xFFFFC000 covers bits 14–31. Only bits 0 and 1 are read by the getters.
            /// </summary>
            private const uint ADC_Samplevalue = 0xFFFFC000;   // bit 14-31
            private const uint ADC_Flag_NOTDEF1 = 0x00003FFC;  // bit 2-13
            private const uint ADC_Flag_OF = 0x00000001;       // bit 0
            private const uint ADC_Flag_UF = 0x00000002;       // bit 1

            public _IND_ADC_x_Status()
            {
                _ADC_x_Status = 0x0000;
                _Lbl_UF = null;
                _LbL_OF = null;

                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
            }
            public uint Status
            {
                set
                {
                    _ADC_x_Status = value;

                    // Invoke blocks the parser task until the UI thread has applied the
                    // visibility. For example, 0x00000002 sets only bit 1, so the underflow label
                    // becomes visible and the overflow label is hidden.
                    Application.Current.Dispatcher.Invoke((Action)(() => {

                        if (_Lbl_UF != null)
                            if (ADC_FLOW_UF == true)
                                _Lbl_UF.Visibility = Unsichtbar;
                            else
                                _Lbl_UF.Visibility = Sichtbar;

                        if (_LbL_OF != null)
                            if (ADC_FLOW_OF == true)
                                _LbL_OF.Visibility = Unsichtbar;
                            else
                                _LbL_OF.Visibility = Sichtbar;
                    }
                    ));
                }
            }
            /// <summary>
            /// Bit 1 is underflow and bit 0, read by ADC_FLOW_OF, is overflow.
            /// </summary>
            public bool ADC_FLOW_UF
            {
                get
                {
                    if ((_ADC_x_Status & ADC_Flag_UF) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool ADC_FLOW_OF
            {
                get
                {
                    if ((_ADC_x_Status & ADC_Flag_OF) == 0)
                        return false;
                    else
                        return true;
                }
            }


            public void SetLB_UF(ref System.Windows.Controls.Label underflow)
            {
                _Lbl_UF = underflow;
            }
            public void ClearLB_UF()
            {
                _Lbl_UF = null;
            }
            public void SetLB_OF(ref System.Windows.Controls.Label overflow)
            {
                _LbL_OF = overflow;
            }
            public void ClearLB_OF()
            {
                _LbL_OF = null;
            }
        }

        /// <summary>
        /// Configuration word of channel L1 or L2, read from REGR 0x0150 or 0x0180. It holds an
        /// enable bit, a bit for full resolution, a two-bit resolution code and a two-bit math
        /// code.
        /// </summary>
        public class _Lx_Config
        {
            private uint _Lx_x_Status;                        // all Flags
            private System.Windows.Controls.Label _Lbl_EN;
            private System.Windows.Media.SolidColorBrush aBrush_Green;
            private System.Windows.Media.SolidColorBrush aBrush_White;
            private System.Windows.Media.SolidColorBrush aBrush_Red;

            private const uint Lx_Flag_NOTDEF3 = 0xFFFFFE00;  // bit 9-31
            private const uint Lx_Flag_FR = 0x00000100;       // bit 8 external trigger requests internal resolution
            private const uint Lx_Flag_NOTDEF2 = 0x000000C0;  // bit 7-6
            private const uint Lx_Flag_RES = 0x00000030;      // bit 4-5 display resolution
            private const uint Lx_Flag_MATH = 0x0000000C;      // bit 2-3 channel math function
            private const uint Lx_Flag_NOTDEF1 = 0x00000002;  // bit 1
            private const uint Lx_Flag_EN = 0x00000001;       // bit 0 enable

            public _Lx_Config()
            {
                _Lx_x_Status = 0x0000;
                _Lbl_EN = null;

                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
            }
            public uint Status
            {
                set
                {
                    _Lx_x_Status = value;

                    // The enable label gets aBrush_Green when bit 0 is set and aBrush_Red
                    // otherwise. The setter must run on the UI thread, and CMD_Parser calls it
                    // inside Dispatcher.Invoke.
                    if (_Lbl_EN != null)
                        if (Lx_ENABLE == true)
                            _Lbl_EN.Background = aBrush_Green;
                        else
                            _Lbl_EN.Background = aBrush_Red;
                }
            }
            public bool Lx_ENABLE
            {
                get
                {
                    if ((_Lx_x_Status & Lx_Flag_EN) == 0)
                        return false;
                    else
                        return true;
                }
            }
            public bool Lx_RESMAX
            {
                get
                {
                    if ((_Lx_x_Status & Lx_Flag_FR) == 0)
                        return false;
                    else
                        return true;
                }
            }
            /// <summary>
            /// Bits 4–5 give a value from 0 to 3. For example, with 0x0135 this gives (0x35 &amp;
            /// 0x30) &gt;&gt; 4 = 3 and Lx_GET_MATH gives (0x35 &amp; 0x0C) &gt;&gt; 2 = 1. Bit 0
            /// makes Lx_ENABLE true and bit 8 (0x100) makes Lx_RESMAX true.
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

            public void SetLB_EN(ref System.Windows.Controls.Label lblEnable)
            {
                _Lbl_EN = lblEnable;
            }
            public void ClearLB_EN()
            {
                _Lbl_EN = null;
            }
        }


        /// <summary>
        /// Lets a blocking wait keep the dispatcher running. Do pushes a nested frame and queues
        /// ExitFrame at Background priority. Queued work of higher priority, such as input,
        /// rendering and the parser's Invoke calls, runs before the frame ends. Work already queued
        /// at the same priority runs in queue order. It acts on Dispatcher.CurrentDispatcher, so it
        /// pumps the UI only when called on the UI thread.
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
            /// Setting Continue to false makes the PushFrame call in Do return once this callback
            /// has finished.
            /// </summary>
            public static object ExitFrame(object f)
            {
                ((DispatcherFrame)f).Continue = false;

                return null;
            }
        }

        #endregion

        #region CTOR



        /// <summary>
        /// Builds every array, timer and default but opens nothing; Open starts the send tick.
        /// DispatcherTimer and the brushes bind to the thread that runs this constructor.
        /// </summary>
        public Dev_Com_PU4x()
        {


            // Index 0, 1 and 2 match the status registers 0x0990, 0x09B0 and 0x09D0. Move replies
            // update only index 0.
            MOT_Status[0] = new _Motor_Status();
            MOT_Status[1] = new _Motor_Status();
            MOT_Status[2] = new _Motor_Status();
            TRG_CFG = new _TRG_Status();



            // The port name stays COM1 until SetDevPort is called. Baud rate and the other line
            // settings are set in Open.
            VCP = new SerialPort();
            _DevPort = "COM1";
            _SendQueue = new ConcurrentQueue<string>();
            _ReceiveQueue = new Queue<string>();
            _LastError = "";

            // Realtiv with speed makes the motor methods send p4 moves until a caller changes
            // these properties.
            PosiArt = _PosArt.Realtiv;
            PosiTyp = _PosTyp.speed;


            // FWversion "0" has only one dot-separated part, which Wait_COM_Ident treats as not
            // identified.
            DeviceInformation.Kennung = "00000000";
            DeviceInformation.Seriennummer = "00000000";
            DeviceInformation.FWversion = "0";
            DeviceInformation.ConState = false;


            // MesswertFlag true lets GetMesswert queue polls whenever the send queue is empty.
            // DebugFlag false keeps GenerateChecksum and the parser's reply echo silent.
            Messwertflag.MesswertFlag = true;
            Debug.DebugFlag = false;

            PU42.CMD = 0;

            // Refresh starts at OK. An ipt reply sets it to Gelesen, and spt replies set OK or
            // Fehler.
            AdjTable.Refresh = _RALVIDORConnect_State.OK;
            AdjTable.Ch = 0;
            AdjTable.Num = 0;
            AdjTable.Coeff = 0.0;
            AdjTable.Value = 0.0;
            AdjTable.RealVal = 0.0;
            AdjTable.Error = false;

            // With SelCh 0, a TypMFP2 is polled on channel 0 only.
            ChEn.SelCh = 0;

            // Cleared again by RegCoord before each read.
            RegisterVal.HighByte = "";
            RegisterVal.LowByte = "";
            RegisterVal.Read = false;

            SettingsMFP.Val = "";
            SettingsMFP.Read = false;



            // Six entries matching the six channels of a PRI reply. The parser sets newVal true
            // when it copies footswitch values, and the constructor is the only place shown that
            // sets it false.
            Foot = new _Footswitch[6];

            Foot[0].newVal = false;
            Foot[1].newVal = false;
            Foot[2].newVal = false;
            Foot[3].newVal = false;
            Foot[4].newVal = false;
            Foot[5].newVal = false;



            // Three sensors, indexed by field 1 of t0 and trd replies. MinVal and MaxVal start at
            // 999999 and -999999, and the borders at 19 and 21. LinFaktor 1.0 and Offset 0 hold
            // until a trd reply replaces them.
            Temperatur = new _Temp[3];

            Temperatur[0].CH.Status = "04";
            Temperatur[0].Name = "T1";
            Temperatur[0].MinVal = 999999;
            Temperatur[0].MaxVal = -999999;
            Temperatur[0].UBorder = 21;
            Temperatur[0].LBorder = 19;
            Temperatur[0].LinFaktor = 1.0;
            Temperatur[0].Offset = 0;
            Temperatur[1].CH.Status = "04";
            Temperatur[1].Name = "T2";
            Temperatur[1].MinVal = 999999;
            Temperatur[1].MaxVal = -999999;
            Temperatur[1].UBorder = 21;
            Temperatur[1].LBorder = 19;
            Temperatur[1].LinFaktor = 1.0;
            Temperatur[1].Offset = 0;
            Temperatur[2].CH.Status = "04";
            Temperatur[2].Name = "T3";
            Temperatur[2].MinVal = 999999;
            Temperatur[2].MaxVal = -999999;
            Temperatur[2].UBorder = 21;
            Temperatur[2].LBorder = 19;
            Temperatur[2].LinFaktor = 1.0;
            Temperatur[2].Offset = 0;

            // Six channels, index 0–5 for X1, X2, Y1, Y2, A, B, matching the value fields of a PRI
            // reply. Max starts at -999999 and Min at 999999, so the first displayed value
            // replaces both. Res 4 gives four decimals. CalcType 0 and Unit 0 leave values
            // unchanged, and the ±999999 tolerance band keeps values black.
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

            // Three entries, but GetMesswert only ever requests ij,0. Refresh false means the next
            // poll on a channel of 0 or more adds that request.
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



            //fill the digital input source list with known devices

            DigitalDevice.Digitalinterface = new _DigSource[10];
            // Ten display names, each with a device code in Index that is not its array position;
            // for example, entry 2 has Index 5 and entry 9 has Index 255.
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
            // The i3 replies later set State to Anfrage, Fehler or OK.
            DigitalDevice.State = _RALVIDORConnect_State.Gelesen;
            DigitalDevice.Value = 0;
            DigitalDevice.AktListIndex = 0;


            // With TypUnknown, send queues no poll until SetDeviceTyp chooses a type.
            DeviceTyp = _RALVIDOR_DEVICE_TYP.TypUnknown;

            // Four entries. An IPISR read-back sets Regelung of the index given in field 1.
            // RefPoint is only initialised here.
            Conf = new _Conf[4];
            Conf[0].Regelung = _Ink_Steuerung.undef;
            Conf[0].RefPoint = _Ink_Steuerung.undef;
            Conf[1].Regelung = _Ink_Steuerung.undef;
            Conf[1].RefPoint = _Ink_Steuerung.undef;
            Conf[2].Regelung = _Ink_Steuerung.NO;
            Conf[2].RefPoint = _Ink_Steuerung.undef;
            Conf[3].Regelung = _Ink_Steuerung.NO;
            Conf[3].RefPoint = _Ink_Steuerung.undef;



            // Send/receive tick. It is started by Open and stopped by Close.
            dispatcherTimer = new DispatcherTimer();

            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 10);

            // send_apt_max = 10 / 10 = 1. The tick sends when send_apt >= 1, so the count goes 0,
            // then 1, then send and reset: one send every two ticks, about every 20 ms. A
            // send_time of 50 would give 5 and one send every sixth tick.
            dispatcherTimer_Config.send_apt = 0;
            dispatcherTimer_Config.send_time = 10;
            dispatcherTimer_Config.send_apt_max = dispatcherTimer_Config.send_time / dispatcherTimer.Interval.Milliseconds;


            // The lambda runs on the thread that SerialPort raises DataReceived on, not on the UI
            // thread. It is attached once, so reopening the port keeps it.
            VCP.DataReceived += (p1, p2) => ReceiveEvent(p1, p2);

            // Connection watchdog with a one-second period, started by a successful Open.
            TimeOut = new DispatcherTimer();

            TimeOut.Tick += new EventHandler(TimeOut_Tick);
            TimeOut.Interval = new TimeSpan(0, 0, 0, 1, 0);

            // Each WDT tick adds 1 to apt. The blocking readers give up at apt 6, about 1.2 s, and
            // the timer can only tick while they pump the dispatcher.
            WDT = new DispatcherTimer();

            WDT.Tick += new EventHandler(WDT_Tick);
            WDT.Interval = new TimeSpan(0, 0, 0, 0, 200);
        }

        #endregion


        #region DeviceSetting


        /// <summary>
        /// Can change at any time; the next send uses the new poll command, and the next PRI or GET
        /// reply is read with the new layout.
        /// </summary>
        public void SetDeviceTyp(_RALVIDOR_DEVICE_TYP _Typ)
        {
            DeviceTyp = _Typ;
        }
        #endregion


        #region DispatcherTimer

        /// <summary>
        ///     Dispatcher timer for send and receive
        /// </summary>
        DispatcherTimer dispatcherTimer;
        /// <summary>
        ///     Dispatcher timer for timeout of connection
        /// </summary>
        DispatcherTimer TimeOut;
        /// <summary>
        /// Started and stopped around each blocking wait; its ticks drive apt.
        /// </summary>
        DispatcherTimer WDT;
        System.ComponentModel.BackgroundWorker worker;

        /// <summary>
        ///     Struct for dispatcherTimer
        ///     send_apt_max    -  Value to send cmd every x time
        ///     send_apt        -  Value to detect send cmd
        ///     send_time       -  Time to send cmd
        /// </summary>
        public struct _dispatcherTimer_Config
        {
            /// <summary>
            /// Number of ticks between sends, derived in the constructor from send_time and the
            /// tick interval.
            /// </summary>
            public int send_apt_max;
            public int send_apt;
            public int send_time;
        }
        /// <summary>
        /// Counter state for the send tick. Only the constructor and dispatcherTimer_Tick change
        /// it.
        /// </summary>
        private _dispatcherTimer_Config dispatcherTimer_Config;

        /// <summary>
        /// Runs once a second. CMD_Parser sets ConState on every frame and this tick clears it at
        /// the end, so a full second without any frame shows "disconnected" and reopens the port.
        /// The Close call stops this timer; a successful Open starts it again, and after a failed
        /// Open this tick restarts it. The 500 ms sleep and the ident wait both block the UI thread
        /// while they last.
        /// </summary>
        private void TimeOut_Tick(object sender, EventArgs e)
        {
            if (!DeviceInformation.ConState)
            {
                SolidColorBrush Brush_Red;
                Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");


                if (DeviceInformation.lbConState != null)
                    DeviceInformation.lbConState.Background = Brush_Red;
                
                if (DeviceInformation.lbConStateText != null)
                    DeviceInformation.lbConStateText.Content = "disconnected";

                // When the port is still open, it is closed and opened again, which also repeats
                // the identity check in Wait_COM_Ident.
                if (IsOpen() == 1)
                {
                    Close();
                    System.Threading.Thread.Sleep(500);
                    // If Open throws, for example because the port is missing, Close is not
                    // reached and TimeOut keeps running. An ident failure inside Open calls Close,
                    // and Close stops TimeOut.
                    if (Open() != 0)
                        TimeOut.Start();
                }
                else
                    Open();
            }
            DeviceInformation.ConState = false;
        }
        /// <summary>
        /// Selects the layout of trd and twr replies. The i? case and REGR 0x0008 set it true when
        /// the firmware major part is at least 1 and the minor part is above 1.
        /// </summary>
        private bool NewTempProt;
        /// <summary>
        ///     timer to receive and send
        /// </summary>
        /// <param name="sender"> Element that calls the event</param>
        /// <param name="e"> Params for event</param>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            // Stopped while the tick works and restarted at its end, so the 10 ms interval counts
            // from the end of the previous tick. The restart happens even while the port is
            // closed.
            dispatcherTimer.Stop();

            // 0x24 is '$' and 0x0A is line feed, the two frame markers.
            const int id_start = 0x24;
            const int id_end = 0x0A;

            if (VCP.IsOpen)
            {
                // A frame runs from the first '$' to the first line feed, and both markers are
                // kept. A frame whose line feed has not arrived yet stays in _sReceive until a
                // later tick finds it complete. Text before the first '$' stays in the buffer
                // unless a line feed lies in it, and then it is dropped.
                lock (_receiveLock)
                while (_sReceive.Contains((char)id_end) && _sReceive.Contains((char)id_start))
                {
                    int _start = _sReceive.IndexOf((char)id_start);
                    int _end = _sReceive.IndexOf((char)id_end);

                    if (_end < _start)
                    {
                        _sReceive = _sReceive.Remove(0, _start);
                        continue;
                    }

                    // For example, with buffer "xx$A*41\r\n$B" the frame "$A*41\r\n" is taken with
                    // both markers. "xx$B" remains, and "$B" waits for its line feed.
                    string  _rec = _sReceive.Substring(_start, _end - _start + 1);
                    _sReceive = _sReceive.Remove(_start, _end - _start + 1);
                    // Only the queue is locked for the hand-off, so the parser task can dequeue
                    // without needing _receiveLock.
                    lock (_ReceiveQueue)
                        _ReceiveQueue.Enqueue(_rec);
                    // This runs inside _receiveLock, so ReceiveEvent waits while the COM log box
                    // is updated.
                    Log_System(ComTextBox, _rec, "in:  ");

                }
                // At most one parser task runs. Its loop also takes frames queued while it works;
                // otherwise a later tick starts a new task.
                if (RXtask == null || RXtask.IsCompleted)
                {
                    if (_ReceiveQueue.Count > 0)
                        RXtask = ReceiveTask();
                }


                // The counter only advances while the port is open; see the constructor for how
                // send_apt_max is derived.
                if (dispatcherTimer_Config.send_apt >= dispatcherTimer_Config.send_apt_max)
                {
                    dispatcherTimer_Config.send_apt = 0;
                    send();
                }
                else
                    dispatcherTimer_Config.send_apt++;
            }
            // Restarted whether or not the port is open, so the tick keeps running until Close
            // stops it.
            dispatcherTimer.Start();
        }

        /// <summary>
        ///     request the next measurement value depending on device type and selected channel
        /// </summary>
        private void send()
        {
            // GetMesswert queues a poll and changes lastCMD only when the send queue is empty;
            // otherwise it writes the next queued command. On a TypMFP2 with SelCh 1–3,
            // GetMesswert(0) can set lastCMD to 1, so the second test may also pass in the same
            // call. The next call then skips the first test and serves the selected channel.
            if ((VCP.IsOpen && lastCMD == 0) || (VCP.IsOpen && ChEn.SelCh == 0))
            {
                switch (DeviceTyp)
                {
                    // TypMFP2 polls channel 0 with i0,0. TypPU36 passes -1 for PRI,0, and TypPU23
                    // passes -2 for the command chosen by PU42.CMD. TypUnknown polls nothing.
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
            if (DeviceTyp == _RALVIDOR_DEVICE_TYP.TypMFP2 && VCP.IsOpen && ChEn.SelCh != 0 && lastCMD == 1)
            {
                // Only SelCh 1, 2 or 3 adds a request; other values poll nothing extra.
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
                }
            }
        }
        #endregion
        #region CMDParser

        /// <summary>
        /// Drains _ReceiveQueue on a thread-pool thread, holding the lock only for each dequeue so
        /// the tick can add frames meanwhile. The task ends as soon as it finds the queue empty.
        /// </summary>
        private Task ReceiveTask()
        {
            return Task.Run(() =>
            {
                // Sets the priority class of the whole process, not only of this task, each time a
                // parser task starts.
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;

                string _frame;
                while (true)
                {
                    lock (_ReceiveQueue)
                    {
                        if (_ReceiveQueue.Count == 0)
                            break;
                        _frame = _ReceiveQueue.Dequeue();
                    }
                    // CMD_Parser runs outside the lock. It blocks whenever it calls
                    // Dispatcher.Invoke, until the UI thread has run the update.
                    CMD_Parser(_frame);
                }
            });
        }

        #endregion
        #region Open Close Device


        /// <summary>
        /// Takes effect at the next Open; a port that is already open keeps its name.
        /// </summary>
        public void SetDevPort(string _Port)
        {
            _DevPort = _Port;
        }
        /// <returns>
        ///     0 - No error
        ///     1 - Could not open serial port, please verify that you have selected the correct serial port
        /// </returns>
        public int Open()
        {
            // Return codes: 0 for success or an already open port, 1 for any failure.
            int ret = 0;
            //Check if the device is already open
            if (VCP.IsOpen == false)
            {
                try
                {
                    // Set on every Open: 256000 baud, 8 data bits, one stop bit, no parity, no
                    // handshake. Enum.Parse of these names gives the same values as StopBits.One,
                    // Parity.None and Handshake.None.
                    VCP.PortName = _DevPort;
                    VCP.DataBits = 8;
                    VCP.BaudRate = 256000;
                    VCP.StopBits = (System.IO.Ports.StopBits)Enum.Parse(typeof(System.IO.Ports.StopBits), "One");
                    VCP.Parity = (System.IO.Ports.Parity)Enum.Parse(typeof(System.IO.Ports.Parity), "None");
                    VCP.Handshake = (System.IO.Ports.Handshake)Enum.Parse(typeof(System.IO.Ports.Handshake), "None");
                    VCP.Open();                                         //open COM PORT

                    // The send tick has to run before the ident wait, because only the tick sends
                    // the queued i? and cuts the reply out of _sReceive.
                    dispatcherTimer.Start();                            // time for sync send/receive

                    // Succeeds only if an identity reply arrives within the pumped wait and
                    // carries a version with at least three parts.
                    if (Wait_COM_Ident())
                    {


                        ret = 0;
                        SolidColorBrush Brush_Green;
                        Brush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");

                        if (DeviceInformation.lbConState != null)
                            DeviceInformation.lbConState.Background = Brush_Green;
                        if (DeviceInformation.lbConStateText != null)
                            DeviceInformation.lbConStateText.Content = "connected"; 
                        // TimeOut starts only after a verified identity. From then on, a second
                        // without any frame closes and reopens the port.
                        TimeOut.Start();
                        Log_System(SystemTextBox, "Verbunden an Port: " + VCP.PortName, "\r");
                    }
                    else
                    {
                        // Close stops both timers and closes the port again, so a failed identity
                        // check leaves no timer running.
                        Close();
                        ret = 1;

                        _LastError = "Wrong Device Ident on Port" + VCP.PortName;
                        Log_System(SystemTextBox, _LastError, "\r");
                    }
                }
                catch (Exception e)
                {
                    // Any exception, for example from VCP.Open on an unknown or busy port, returns
                    // 1 and keeps the message for GetLastError.
                    ret = 1;
                    _LastError = e.Message;
                    Log_System(SystemTextBox, _LastError, "\r");
                }
            }

            // An already open port returns 0 without checking the device again.
            return ret;
        }
        /// <summary>
        /// Reports the port state as 1 (open) or 0 (closed).
        /// </summary>
        public int IsOpen()
        {
            int _ret = 0;
            if (VCP.IsOpen == true)
                _ret = 1;
            else
                _ret = 0;

            return _ret;
        }

        /// <summary>
        /// Replies are cut from the buffer only by the send tick and parsed on a separate task. So
        /// this pumps the dispatcher 50 times with a 1 ms sleep each, and the real wait depends on
        /// the system timer resolution. Success means FWversion, set by an i? reply or a REGR
        /// 0x0008 reply, has at least three dot-separated parts. It is reset to "0", which has only
        /// one part, before the query.
        /// </summary>
        public bool Wait_COM_Ident()
        {
            bool ret = false;
            DeviceInformation.FWversion = "0";
            // SetCommand drops the request while the port is closed, so this check fails whenever
            // it runs before Open.
            SetCommand("i?");
            for (int i = 0; i < 50; i++)
            {
                System.Threading.Thread.Sleep(1);
                DoEvents.Do();
            }
            // For example, a reply of "1.2.3" splits into three parts and passes, while "0" or
            // "1.2" fail.
            if (DeviceInformation.FWversion.Split('.').Length > 2)
                ret = true;

            return ret;
        }
        /// <summary>
        /// On a port that is already closed it returns 0 and leaves labels and timers as they are.
        /// </summary>
        public int Close()
        {
            int ret = 0;

            if (VCP.IsOpen == true)
            {
                try
                {
                    SolidColorBrush Brush_Red;
                    Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");

                    if (DeviceInformation.lbConState != null)
                        DeviceInformation.lbConState.Background = Brush_Red;
                    
                    if (DeviceInformation.lbConStateText != null)
                        DeviceInformation.lbConStateText.Content = "disconnected";
                    // ConState is cleared and both timers stopped before the port closes. A parser
                    // task that is already running keeps working through the frames still queued.
                    DeviceInformation.ConState = false;
                    dispatcherTimer.Stop();
                    TimeOut.Stop();
                    VCP.Close();
                    GC.Collect();
                    ret = 0;
                }
                catch (Exception e)
                {
                    ret = 1;
                    _LastError = e.Message;
                    Log_System(SystemTextBox, _LastError, "\r");
                }
            }

            return ret;
        }
        /// <summary>
        /// Stops only the reconnect timer. The port and the send tick keep running, but a lost
        /// connection is no longer reopened.
        /// </summary>
        public void Close_TimeOut_Tick()
        {
            TimeOut.Stop();
        }
        #endregion
        #region Set Debug

        /// <summary>
        /// ExtTextBox shows every framed command while Debug.DebugFlag is set, and
        /// ExtReceiveTextBox receives the echo of a matching reply. Neither is checked for null
        /// where it is used, so set both before turning DebugFlag on.
        /// </summary>
        public void SetDebugTB(ref System.Windows.Controls.TextBox _ExtDebugTB, ref System.Windows.Controls.TextBox _ExtReceiveTB)
        {
            ExtTextBox = _ExtDebugTB;
            ExtReceiveTextBox = _ExtReceiveTB;
        }
        /// <summary>
        /// ComTextBox receives the in and out frames, and SystemTextBox receives connection
        /// messages and errors. Nothing is written unless Debug.LoggingFlag is true.
        /// </summary>
        public void SetLoggingTB(ref System.Windows.Controls.TextBox _ExtComTB, ref System.Windows.Controls.TextBox _ExtSystemTB)
        {
            ComTextBox = _ExtComTB;
            SystemTextBox = _ExtSystemTB;
        }
        public void ClearLoggingTB()
        {
            ComTextBox = null;
            SystemTextBox = null;
        }

        /// <summary>
        /// Does nothing without a text box or while Debug.LoggingFlag is false. It changes the
        /// control directly, so it has to run on the UI thread; CMD_Parser wraps its one call in
        /// Dispatcher.Invoke.
        /// </summary>
        private void Log_System(TextBox TextBox, string cmd, string dir)
        {
            if (TextBox != null && Debug.LoggingFlag)
            {
                if (TextBox.Text.Length > 10000)
                    TextBox.Text = TextBox.Text.Remove(cmd.Length + 9 + dir.Length, cmd.Length + 9 + dir.Length);
                // Each entry is dir, a hh:mm:ss.fff stamp on the 12-hour clock with milliseconds,
                // a space and the text, for example "out: 03:07:09.042 $GET*56".
                TextBox.Text = TextBox.Text + dir + DateTime.Now.ToString("hh:mm:ss.fff") + " " + cmd;

                TextBox.SelectionStart = TextBox.Text.Length;
                TextBox.ScrollToEnd();
            }
        }

        #endregion
        #region Read

        /// <summary>
        /// Runs on the serial port's event thread. It reads the bytes buffered now, and the text is
        /// framed later by the dispatcher tick.
        /// </summary>
        private void ReceiveEvent(object p1, SerialDataReceivedEventArgs p2)
        {

            string _sReceiving = "";
            int i = 0;

            if (VCP.IsOpen)
            {
                if (VCP.BytesToRead > 0)
                {
                    // ttt is the port that raised the event, the same object as VCP.
                    SerialPort ttt = p1 as SerialPort;
                    byte[] r_buffer = new byte[ttt.BytesToRead];
                    ttt.Read(r_buffer, 0, r_buffer.Length);
                    do
                    {
                        // Convert.ToChar(byte) keeps the byte value as the character code 0–255,
                        // so bytes are widened rather than decoded.
                        _sReceiving = _sReceiving + System.Convert.ToChar(r_buffer[i]);
                        i++;
                    }
                    while (i < r_buffer.Length);
                    // The append is the only step under the lock, which keeps ReceiveEvent short
                    // while the tick may hold the buffer.
                    lock (_receiveLock)
                        _sReceive += _sReceiving;
                    // Each received chunk is also echoed to the console.
                    Console.WriteLine(_sReceiving);

                }
            }
        }

        #endregion
        #region write

        /// <summary>
        /// Write command to send queue
        /// </summary>
        /// <param name="cmd">the raw command to send</param>
        public void SetCommand(string cmd)
        {
            // Commands given while the port is closed are dropped without notice. While the queue
            // holds MAXQUEUE (20) entries, a caller on the UI thread pumps the dispatcher and any
            // other caller sleeps MAXQUEUE milliseconds per check. Only
            // the send tick on the UI thread drains the queue, so this wait ends only while that
            // tick can run.
            if (VCP.IsOpen)
            {
                while (_SendQueue.Count >= MAXQUEUE)
                    if (Application.Current.Dispatcher.CheckAccess())
                        DoEvents.Do();
                    else
                        Thread.Sleep(MAXQUEUE);

                // This lock matches the one taken in GetMesswert and the motor methods. MotorStop
                // empties the queue without it.
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }

        }
        #endregion
        #region Last Error
        /// <summary>
        /// return last com-error
        /// </summary>
        /// <returns></returns>
        public string GetLastError()
        {
            // Set by failures in Open, Close and GetMesswert and by unknown replies in CMD_Parser.
            // A later success does not clear it.
            return _LastError;
        }
        #endregion
        #region Queue

        /// <summary>
        /// The send queue limit of 20 entries is also used as a 20 ms sleep in the waits of
        /// SetCommand and the motor methods.
        /// </summary>
        private const int MAXQUEUE = 20;
        #endregion
        #region Checksum

        /// <summary>
        /// Frames a command as '$', the text, '*', the XOR of all its bytes as two upper-case hex
        /// digits, and a carriage return. For "GET": 0x47 ^ 0x45 = 0x02, then 0x02 ^ 0x54 = 0x56,
        /// giving "$GET*56\r".
        /// </summary>
        public string GenerateChecksum(string message)
        {
            // ASCII encoding turns each non-ASCII character into one '?' byte, so there is still
            // one byte per character and the array size message.Length + 5 fits.
            Byte[] ASCII_byte = System.Text.Encoding.ASCII.GetBytes(message);
            Byte checksum = 0;
            Byte[] result_byte = new byte[message.Length + 5];
            result_byte[0] = 0x24;                              // "$"
            result_byte[message.Length + 1] = 0x2A;             // "*"
            result_byte[result_byte.Length - 1] = 0x0D;         // "\r"

            for (int i = 0; i < message.Length; i++) // XOR all element of \o/
            {
                checksum = (byte)(checksum ^ ASCII_byte[i]);
                result_byte[1 + i] = ASCII_byte[i];
            }

            // hex format to ASCII
            Byte[] ASCII_hex = System.Text.Encoding.ASCII.GetBytes(String.Format("{0:X2}", checksum));

            result_byte[result_byte.Length - 3] = ASCII_hex[0];
            result_byte[result_byte.Length - 2] = ASCII_hex[1];

            // With Debug.DebugFlag set, the framed text is also shown in ExtTextBox; the caller
            // here is the send tick on the UI thread.
            if (Debug.DebugFlag)
            {
                ExtTextBox.Text = System.Text.Encoding.ASCII.GetString(result_byte);
            }
            return System.Text.Encoding.ASCII.GetString(result_byte);
        }
        /// <summary>
        /// XORs the bytes between the first '$' and the first '*' and compares the result with the
        /// two hex digits after '*'. For "$GET*56\r\n", receive becomes "GET" and the result is
        /// true. A frame without '*' ends in the catch, because the two characters at the start do
        /// not parse as hex, and returns false.
        /// </summary>
        public bool Check_Checksum(string message, ref string receive)
        {
            try
            {
                int start, stop;
                Byte checksum2 = 0;

                start = message.IndexOf('$');                   // get start and stop
                stop = message.IndexOf('*');                    //

                Byte[] _byte = System.Text.Encoding.ASCII.GetBytes(message);        // convert string to bytes
                Byte checksum = System.Convert.ToByte((message.Substring(stop + 1, 2)), 16);        // get checksum

                for (int i = start + 1; i < stop; i++)                      // checksum
                {
                    checksum2 = (byte)(checksum2 ^ _byte[i]);
                }
                // receive is only assigned after the checksum digits have parsed, so after an
                // exception the caller's string is left as it was.
                receive = message.Substring(start + 1, stop - (start + 1));
                if (checksum2 == checksum)
                    return true;
                else
                    return false;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        /// <summary>
        /// Setting Refresh to false makes the next poll on a channel of 0 or more queue ij,0 again.
        /// The ij reply sets Refresh true whether or not it carried data.
        /// </summary>
        public void JoystickReState(int _channel)
        {
            Joystick[_channel].Refresh = false;
        }
        
        #region requestMessages
        /// <summary>
        /// Simple send a request for measurement value from channel.
        /// The gui labels will be refreshed via events in CMD-Parser
        /// </summary>
        /// <param name="channel"></param>
        /// <returns></returns>
        public int GetMesswert(int channel)
        {
            // cmd stays empty unless a queued command is taken below; only then is anything
            // written.
            string cmd = "";
            int ret = 0;

            // Channels -2 to 4 are accepted. -2 and -1 choose the TypPU23 and TypPU36 polls, and
            // 0–3 send i0,<channel>. Channel 4 passes the check but queues no poll.
            if (!(channel >= -2 && channel <= 4))
            {
                _LastError = "wrong channel";
                Log_System(SystemTextBox, _LastError, "\r");
                ret = 1;         // wrong channel
            }
            else
            {
                // If anything is queued, exactly one command is taken, framed and written, and no
                // poll is added in this call. Polls are queued only when the queue is empty, so
                // queued commands go out before any new poll.
                if (_SendQueue.Count >= 1)
                {
                    lock (_SendQueue)
                    {
                        _SendQueue.TryDequeue(out cmd);
                    }
                    cmd = GenerateChecksum(cmd);
                }
                else
                {
                    // With MesswertFlag false no poll is queued, but the joystick request below
                    // can still be added.
                    if (Messwertflag.MesswertFlag)
                    {
                        lock (_SendQueue)
                        {
                            switch (channel)
                            {
                                case 0:
                                case 2:
                                case 3:
                                case 1:
                                    // Channels 0–3 become "i0,0" to "i0,3".
                                    _SendQueue.Enqueue(String.Format("i0,{0}", channel));
                                    break;
                                case -1: _SendQueue.Enqueue(String.Format(@"PRI,0"));
                                    break;
                                case -2:
                                    // PU42.CMD selects the TypPU23 request; a value other than 0,
                                    // 1 or 2 queues nothing.
                                    switch (PU42.CMD)
                                    {
                                        case 0: _SendQueue.Enqueue(String.Format("GET"));
                                            break;
                                        case 1: _SendQueue.Enqueue(String.Format(@"PRI,5"));
                                            break;
                                        case 2: _SendQueue.Enqueue(String.Format(@"PRI,6"));
                                            break;
                                    }
                                    break;
                            }
                        }
                        // Channel 0 sets lastCMD to 1 and channels 1–3 set it to 0. send uses this
                        // to alternate a TypMFP2 between channel 0 and ChEn.SelCh.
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
                        }
                    }

                    // Only for channels 0–4. The request is queued after the poll, so it goes out
                    // on a later send, and it stops once an ij reply sets Joystick[0].Refresh.
                    if (channel >= 0)
                    {                           //read joystick states every refresh
                        lock (_SendQueue)
                        {
                            if (!Joystick[0].Refresh)
                                _SendQueue.Enqueue(String.Format("ij,0"));
                        }
                    }
                }

                // When this call only queued polls, cmd is still empty and nothing is written.
                if (cmd.Length > 0)
                {
                    try
                    {
                        // A closed port writes nothing, and the method still returns 0.
                        if (VCP.IsOpen)
                        {
                            // SerialPort.Write(string) encodes the text with the port's Encoding,
                            // which is ASCII by default.
                            VCP.Write(cmd);
                            Log_System(ComTextBox, cmd, "out: ");
                            ret = 0;
                        }
                    }
                    catch (Exception e)
                    {
                        // A write failure keeps the message, logs it and returns 1; the command is
                        // not requeued.
                        _LastError = e.Message;
                        Log_System(SystemTextBox, _LastError, "\r");
                        ret = 1;         // VCP Error
                    }

                }
            }
            return ret;
        }



        /// <summary>
        /// Field 3 of the last CONFRD reply for index 0–2.
        /// </summary>
        public string ConfValue = "";
        /// <summary>
        /// An ipN reply for N from 1 to 13 stores its field 2 at index N-1, so these replies fill
        /// only indexes 0–12.
        /// </summary>
        public string[] IPvalueID = new string[15];
        /// <summary>
        /// Field 2 of the last IPREGR reply for index 0–2.
        /// </summary>
        public string Registervalue = "";

        /// <summary>
        /// blocking request, returns 0 on timeout
        /// </summary>
        /// <param name="High">address for high byte</param>
        /// <param name="Low">address or blank for low byte</param>
        /// <returns></returns>
        public double RegCoord(string High, string Low)
        {
            // High and Low are hex register addresses without the prefix; "0x" is added here.
            string cmd = "REGR,0x" + High;
            double ret = 0;
            // Six watchdog ticks of 200 ms give about 1.2 s for each of the two reads.
            int maxapt = 6;
            // Cleared before sending, so only a reply that arrives after this point can end the
            // wait. A reply for any address in the HighByte or LowByte group sets Read.
            RegisterVal.HighByte = "";
            RegisterVal.LowByte = "";
            RegisterVal.Read = false;

            SetCommand(cmd);
            // apt is shared by all blocking calls; resetting it and starting WDT gives this wait
            // its own count.
            apt = 0;
            WDT.Start();

            // On the UI thread this loop pumps the dispatcher, so the send tick, the watchdog and
            // the parser's Invoke calls keep running during the wait.
            while ((apt < maxapt) && (RegisterVal.Read == false))
            {
                DoEvents.Do();
            }


            WDT.Stop();

            // apt below 6 means a reply came in time.
            if (apt < maxapt)
            {
                // An empty Low asks for a 32-bit float; any other Low starts a second read for the
                // low half of a 64-bit double.
                if (Low != "")
                {
                    cmd = "REGR,0x" + Low;

                    RegisterVal.Read = false;
                    SetCommand(cmd);
                    apt = 0;
                    WDT.Start();

                    // This second wait has the same timeout. It ends earlier when a reply for an
                    // address in the HighByte or LowByte group arrives.
                    while ((apt < maxapt) && (RegisterVal.Read == false))
                    {
                        DoEvents.Do();
                    }
                    WDT.Stop();

                    // The two hex texts are joined with the high part first and read as the bits
                    // of a double; for example, "3FF00000" and "00000000" give 1.0.
                    if (RegisterVal.Read)
                        ret = BitConverter.Int64BitsToDouble(Int64.Parse(RegisterVal.HighByte + RegisterVal.LowByte, System.Globalization.NumberStyles.HexNumber));
                }
                else
                {
                    // The high text is read as the bits of a float. GetBytes and ToSingle use the
                    // same byte order, so "3F800000" gives 1.0.
                    ret = BitConverter.ToSingle(BitConverter.GetBytes(UInt32.Parse(RegisterVal.HighByte, System.Globalization.NumberStyles.HexNumber)), 0);
                }
            }
            else
                ret = 0;

            return ret;
        }



        /// <summary>
        /// Request binary value from address. Only complete bytes    
        /// </summary>
        /// <param name="cmd1">register address</param>
        /// <returns></returns>
        public double RegBin(string cmd1)
        {
            // The result stays 0 on timeout.
            double ret = 0;
            int maxapt = 6;

            // Cleared before sending. The wait ends on the first reply that sets SettingsMFP.Read.
            SettingsMFP.Read = false;
            SettingsMFP.Val = "";
            SettingsMFP.cmd = "";

            SetCommand("REGR,0x" + cmd1);
            apt = 0;
            WDT.Start();

            while ((apt < maxapt) && (SettingsMFP.Read == false))
            {
                DoEvents.Do();
            }


            WDT.Stop();
            if (apt < maxapt)
                ret = System.Convert.ToDouble(System.Convert.ToString(Convert.ToInt64(SettingsMFP.Val, 16), 2), CultureInfo.InvariantCulture);

            return ret;
        }
        /// <summary>
        /// send a command and wait for response until timeout
        /// </summary>
        /// <param name="cmd"></param>
        /// <returns>value or "0" on timeout</returns>
        public string GetSettings(string cmd)
        {
            // Cleared before sending, so only a reply that arrives afterwards can satisfy the
            // wait.
            SettingsMFP.Read = false;
            SettingsMFP.Val = "";
            SettingsMFP.cmd = "";

            String ret = "";
            int maxapt = 6;

            SetCommand(cmd);
            // Only the name before the first comma is matched against the reply's cmd, so "DTF,1"
            // waits for any reply whose first field is DTF.
            string[] cmdAdr = cmd.Split(',');
            apt = 0;
            WDT.Start();

            // The wait needs Read and a matching name. The REGR case writes "REGR" into cmd for
            // most addresses, so a REGR request waits for one of those.
            while ((apt < maxapt) && ((SettingsMFP.Read == false) || cmdAdr[0] != SettingsMFP.cmd))
            {
                DoEvents.Do();
            }

            WDT.Stop();
            // On timeout the text "0" is returned; otherwise the value stored by the parser.
            if (apt >= maxapt)
                ret = "0";
            else
                ret = SettingsMFP.Val;


            return ret;
        }
        /// <summary>
        /// Counts 200 ms steps for the blocking readers; it runs only between their WDT.Start and
        /// WDT.Stop calls.
        /// </summary>
        private void WDT_Tick(object sender, EventArgs e)
        {
            apt++;
        }

        /// <summary>
        /// Sends a command and waits up to about 1.2 s for any reply that sets SettingsMFP.Read,
        /// such as a REGW or EEPW acknowledgement. It returns nothing; SettingsMFP.Val afterwards
        /// holds whatever the parser stored, such as "ok" or "error".
        /// </summary>
        public void SetReg(string cmd)
        {
            int maxapt = 6;

            SettingsMFP.Read = false;

            SetCommand(cmd);
            apt = 0;
            WDT.Start();

            while ((apt < maxapt) && (SettingsMFP.Read == false))
            {
                DoEvents.Do();
            }

            WDT.Stop();
        }



        /// <summary>
        /// Shared tick counter for all blocking waits; each wait resets it before starting WDT.
        /// </summary>
        public int apt;
        #endregion

        #region CMD Parser
        /// <summary>
        /// Runs on the parser task for one frame. The connection is marked alive for every frame,
        /// even one whose checksum fails. A passing frame is split at commas and handled by its
        /// first field. Fields are indexed without length checks, so a reply that is too short
        /// throws out of this method and ends the running parser task. Frames still queued then
        /// wait for the next task the tick starts.
        /// </summary>
        private void CMD_Parser(string _recieve)
        {
            int Channel = 0;
            string TempString = "";
            DeviceInformation.ConState = true;

            if (Check_Checksum(_recieve, ref TempString))
            {


                string[] Antwort = TempString.Split(',');

                // With Debug.DebugFlag set, a reply whose name equals Debug.cmd, or any reply
                // while Debug.RegFile is true, is appended raw to ExtReceiveTextBox. DebugFlag is
                // then cleared, so each debug request echoes one reply. The box is emptied once it
                // passes 1000 characters.
                if ((Debug.DebugFlag && Antwort[0] == Debug.cmd) || (Debug.DebugFlag && Debug.RegFile == true))
                {

                    Application.Current.Dispatcher.Invoke(new Action(() => {

                        if (ExtReceiveTextBox.Text.Length > 1000)
                            ExtReceiveTextBox.Clear();

                        ExtReceiveTextBox.Text += _recieve;
                        ExtReceiveTextBox.SelectionStart = ExtReceiveTextBox.Text.Length;
                        ExtReceiveTextBox.ScrollToEnd();

                        Debug.DebugFlag = false;

                    }));
                }


                // verarbeitung der Antwort

                switch (Antwort[0])
                {
                    // These error replies are accepted without changing any state.
                    case "e30"://error
                    case "e05"://error
                    case "e25"://error
                        break;
                    case "GRID":
                        break;
                    // Field 1 is the channel, and field 2 is either the value or "error" followed
                    // by a code in field 3.
                    case "i0":
                        switch (Antwort[1])
                        {
                            case ("0"):
                                Channel = 0;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                }
                                else
                                {
                                    // After each channel 0 value, the status of motor 1 (REGR
                                    // 0990) is requested as well, so its limit and emergency
                                    // labels follow the channel 0 polls.
                                    DisplayValue(Channel, Antwort[2]);
                                    SetCommand("REGR,0990");
                                }
                                break;
                            case ("1"):
                                Channel = 1;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                }
                                else
                                {
                                    DisplayValue(Channel, Antwort[2]);
                                    Kanal[1].Error = false;
                                }
                                break;
                            case ("2"):
                                Channel = 2;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                }
                                else
                                    DisplayValue(Channel, Antwort[2]);
                                break;
                            case ("3"):
                                Channel = 3;
                                if (Antwort[2] == "error")
                                {
                                    if (Kanal[Channel].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[Channel].lbMesswert.Content = Antwort[2] + " " + Antwort[3];
                                        }));
                                }
                                else
                                    DisplayValue(Channel, Antwort[2]);
                                break;
                        }
                        break;
                    // i2 maps index 0 to channel 2 (Y1) and index 1 to channel 3 (Y2).
                    case "i2":
                        switch (Antwort[1])
                        {
                            case ("0"):
                                Channel = 2;
                                DisplayValue(Channel, Antwort[2]);
                                break;
                            case ("1"):
                                Channel = 3;
                                DisplayValue(Channel, Antwort[2]);
                                break;
                        };
                        break;
                    // Field 1 is a status text or the value. A value such as "12.5" is parsed with
                    // the invariant culture and sets State to OK.
                    case "i3":
                        switch (Antwort[1])
                        {
                            case "query received": DigitalDevice.State = _RALVIDORConnect_State.Anfrage;
                                break;
                            case "error": DigitalDevice.State = _RALVIDORConnect_State.Fehler;
                                break;
                            default:
                                DigitalDevice.Value = System.Convert.ToDouble(Antwort[1], CultureInfo.InvariantCulture);
                                DigitalDevice.State = _RALVIDORConnect_State.OK;
                                break;
                        };
                        break;
                    // Field 1 selects sensor 0–2, field 2 is the value parsed with the invariant
                    // culture, field 3 the status text; Refresh becomes Gelesen.
                    case "t0":
                        switch (Antwort[1])
                        {
                            case "0":
                                Temperatur[0].CH.Value = System.Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                Temperatur[0].CH.Status = Antwort[3];
                                Temperatur[0].Refresh = _RALVIDORConnect_State.Gelesen;
                                break;
                            case "1":
                                Temperatur[1].CH.Value = System.Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                Temperatur[1].CH.Status = Antwort[3];
                                Temperatur[1].Refresh = _RALVIDORConnect_State.Gelesen;
                                break;
                            case "2":
                                Temperatur[2].CH.Value = System.Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                Temperatur[2].CH.Status = Antwort[3];
                                Temperatur[2].Refresh = _RALVIDORConnect_State.Gelesen;
                                break;
                        };
                        break;
                    // In the old layout (NewTempProt false), field 2 is the linear factor in
                    // thousandths. In the new layout, field 2 selects the item: 0 for the factor
                    // in thousandths, 1 for the offset in hundredths, with the value in field 3.
                    // So "trd,1,0,1500" sets LinFaktor 1.5 and "trd,1,1,250" sets Offset 2.5.
                    // "error" or "FFFF" resets the item and sets Refresh to Fehler. Numbers are
                    // parsed with the current culture.
                    case "trd":
                        if (!NewTempProt)
                        {
                            if (Antwort[2] == "error" || Antwort[2] == "FFFF")
                            {
                                Temperatur[System.Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Fehler;
                                Temperatur[System.Convert.ToInt16(Antwort[1])].LinFaktor = 1.0;
                            }
                            else
                            {
                                Temperatur[System.Convert.ToInt16(Antwort[1])].LinFaktor = System.Convert.ToDouble(Antwort[2]) / 1000.0;
                                Temperatur[System.Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Gelesen;
                            }
                        }
                        else
                        {

                            switch (Antwort[2])
                            {
                                case "0":
                                    if (Antwort[3] == "error" || Antwort[3] == "FFFF")
                                    {
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Fehler;
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].LinFaktor = 1.0;
                                    }
                                    else
                                    {
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].LinFaktor = System.Convert.ToDouble(Antwort[3]) / 1000.0;
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Gelesen;
                                    }
                                    break;
                                case "1":
                                    if (Antwort[3] == "error" || Antwort[3] == "FFFF")
                                    {
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Fehler;
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].Offset = 0;
                                    }
                                    else
                                    {
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].Offset = System.Convert.ToDouble(Antwort[3]) / 100.0;
                                        Temperatur[System.Convert.ToInt16(Antwort[1])].Refresh = _RALVIDORConnect_State.Gelesen;
                                    }
                                    break;
                            }
                        };
                        break;
                    // Write acknowledgements in both layouts; ok and error are accepted without
                    // changing any state.
                    case "twr":
                        if (!NewTempProt)
                        {
                            switch (Antwort[1])
                            {
                                case "0":
                                case "1":
                                case "2":
                                    switch (Antwort[2])
                                    {
                                        case "ok":
                                            break;
                                        case "error":
                                            break;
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
                                    switch (Antwort[2])
                                    {
                                        case "0":
                                        case "1":
                                            switch (Antwort[3])
                                            {
                                                case "ok":
                                                    break;
                                                case "error":
                                                    break;
                                            }
                                            break;
                                    }
                                    break;
                            }
                        };
                        break;
                    // Stores field 2 of a register read for index 0–2 in Registervalue.
                    case "IPREGR":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                Registervalue = Antwort[2];
                                break;
                        }

                        break;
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
                        // The number after "ip" picks the slot: ip7 sets ParID to 7 and stores
                        // field 2 in IPvalueID[6].
                        ParID = System.Convert.ToInt16(Antwort[0].Substring(2));
                        IPvalueID[ParID - 1] = Antwort[2];
                        break;
                    // Read-back of motor 1's speed. If field 1 is "error", the slider and its
                    // button are disabled and the label shows "update Firmware" with a red border.
                    // Otherwise field 2 is either the speed, shown in the label and set as the
                    // slider value, or "error".
                    case "ip14":

                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {

                            SolidColorBrush Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
                            if (Antwort[1] == "error")
                            {
                                if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                    this.MOT_Status[0]._SliderSpeedLabel.Content = "update Firmware";

                                if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                    this.MOT_Status[0]._SliderSpeedLabel.BorderBrush = Brush_Red;
                                if (this.MOT_Status[0]._SliderSpeed != null)
                                    this.MOT_Status[0]._SliderSpeed.IsEnabled = false;
                                if (this.MOT_Status[0]._SliderSpeed != null)
                                    this.MOT_Status[0]._SliderBTN.IsEnabled = false;
                            }
                            else
                            {
                                if (Antwort[2] != "error")
                                {
                                    SolidColorBrush Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                        this.MOT_Status[0]._SliderSpeedLabel.BorderBrush = Brush_White;
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                        this.MOT_Status[0]._SliderSpeedLabel.Content = Antwort[2];
                                    // Field 2 must be an integer within Int16 range. Other text
                                    // throws inside Invoke, and the exception returns to the
                                    // parser task.
                                    if (this.MOT_Status[0]._SliderSpeed != null)
                                        this.MOT_Status[0]._SliderSpeed.Value = (double)System.Convert.ToInt16(Antwort[2]);
                                }
                                else
                                {

                                    if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                        this.MOT_Status[0]._SliderSpeedLabel.Content = "Error";
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                        this.MOT_Status[0]._SliderSpeedLabel.BorderBrush = Brush_Red;
                                }
                            }
                        }));

                        break;
                    // Acknowledgement of a speed write. It only recolors the label border,
                    // disables the slider on error, and does nothing unless a speed label is
                    // registered.
                    case "sp14":
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            SolidColorBrush Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
                            if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                if (Antwort[1] == "error")
                                {
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                        this.MOT_Status[0]._SliderSpeedLabel.BorderBrush = Brush_Red;
                                    if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                        this.MOT_Status[0]._SliderSpeedLabel.Content = "Error";
                                    if (this.MOT_Status[0]._SliderSpeed != null)
                                        this.MOT_Status[0]._SliderSpeed.IsEnabled = false;
                                }
                                else
                                {
                                    if (Antwort[2] != "error")
                                    {

                                        SolidColorBrush Brush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                                        if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                            this.MOT_Status[0]._SliderSpeedLabel.BorderBrush = Brush_Green;
                                    }
                                    else
                                    {
                                        if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                            this.MOT_Status[0]._SliderSpeedLabel.BorderBrush = Brush_Red;
                                        if (this.MOT_Status[0]._SliderSpeedLabel != null)
                                            this.MOT_Status[0]._SliderSpeedLabel.Content = "Error";
                                    }
                                }
                        }));
                        break;
                    // Fields 2–6 go to Aktuell, Min, Max, Nullwert and Nullbereich of the joystick
                    // in field 1. Refresh becomes true even for an error reply, which stops the
                    // ij,0 requests until JoystickReState.
                    case "ij":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                if (Antwort[2] != "error")
                                {
                                    this.Joystick[System.Convert.ToInt16(Antwort[1])].Aktuell = System.Convert.ToInt16(Antwort[2]);
                                    this.Joystick[System.Convert.ToInt16(Antwort[1])].Min = System.Convert.ToInt16(Antwort[3]);
                                    this.Joystick[System.Convert.ToInt16(Antwort[1])].Max = System.Convert.ToInt16(Antwort[4]);
                                    this.Joystick[System.Convert.ToInt16(Antwort[1])].Nullwert = System.Convert.ToInt16(Antwort[5]);
                                    this.Joystick[System.Convert.ToInt16(Antwort[1])].Nullbereich = System.Convert.ToInt16(Antwort[6]);
                                }
                                this.Joystick[System.Convert.ToInt16(Antwort[1])].Refresh = true;
                                break;
                        }
                        break;
                    // Stores field 1 as the firmware version that Wait_COM_Ident checks. "1.2.0"
                    // sets NewTempProt true and "1.1.5" sets it false. A major part of 0 leaves it
                    // unchanged, and text that does not parse sets it false.
                    case "i?":
                        DeviceInformation.FWversion = Antwort[1];

                        try
                        {
                            string[] vers = DeviceInformation.FWversion.Split('.');

                            if (Convert.ToInt32(vers[0]) >= 1)
                            {
                                if (Convert.ToInt32(vers[1]) > 1)
                                    NewTempProt = true;
                                else
                                    NewTempProt = false;
                            }
                        }
                        catch
                        {
                            NewTempProt = false;
                        }


                        break;
                    // An ok reply queues a read-back "IPISR,<n>,?" and "error" is ignored. A
                    // read-back value of 0 or 1 sets Conf[n].Regelung to Inaktiv or Aktiv.
                    case "IPISR":

                        if (Antwort[2] == "ok")
                            SetCommand("IPISR," + Antwort[1] + ",?");
                        else
                            if (Antwort[2] == "error")
                            //do nothing
                            break;
                        else
                            switch (Antwort[2])
                            {
                                case "0": Conf[System.Convert.ToInt16(Antwort[1])].Regelung = _Ink_Steuerung.Inaktiv; break;
                                case "1": Conf[System.Convert.ToInt16(Antwort[1])].Regelung = _Ink_Steuerung.Aktiv; break;
                            }
                        break;
                    // Keeps field 3 of a configuration read for index 0–2 in ConfValue.
                    case "CONFRD":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                ConfValue = Antwort[3];
                                break;
                        }
                        break;
                    // Reply to a move command: field 1 is the motor and field 2 its state. ok, r,
                    // a and error set ActiveCMD to ok, ready, limit or error, and the first three
                    // recolor the drive label. Only ok clears _lastcmd. The state always goes to
                    // MOT_Status[0]. Replies p2 to p6 share this handling.
                    case "p2":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                this._lastcmd = "";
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
                        // Requests the status register of the motor in field 1 (0990, 09B0, 09D0).
                        // Its reply updates that motor's limit and emergency labels.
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
                                this._lastcmd = "";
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
                        };

                        break;
                    // Same handling as p2.
                    case "p4":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                this._lastcmd = "";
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
                        };

                        break;
                    // Same handling as p2.
                    case "p5":
                        switch (Antwort[2])
                        {
                            case "ok":
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                this._lastcmd = "";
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
                                this._lastcmd = "";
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
                        };

                        break;
                    // Like the move replies, but the drive label keeps its color and only ok and
                    // error change the state; the status read still follows.
                    case "IDR":
                        switch (Antwort[2])
                        {
                            case "ok":
                                MOT_Status[0].DriveState = true;
                                MOT_Status[0].state = Antwort[2];
                                this._lastcmd = "";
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
                        }
                        break;
                    // Acknowledgement of the "c" command queued by MotorStop: ok whitens the drive
                    // label and clears DriveState.
                    case "c":
                        if (Antwort[2] == ("ok"))
                        {
                            Brush_External_Drive_Label(_brush.white);
                            MOT_Status[0].DriveState = false;
                        }
                        break;
                    // An ok for channel 0–3 restarts min/max tracking with Max -99999 and Min
                    // 99999, so the next value between those bounds replaces both.
                    case "e02":
                    case "e03":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                            case "3":
                                Channel = System.Convert.ToInt16(Antwort[1]);
                                switch (Antwort[2])
                                {
                                    case "ok":

                                        Kanal[Channel].Max = -99999;
                                        Kanal[Channel].Min = 99999;
                                        break;
                                    case "error": break;
                                }
                                break;
                        }
                        break;
                    // Field 1 picks motor 0–2. A field 2 of "0" clears DriveState, and any other
                    // value sets it.
                    case "ips":
                        switch (Antwort[1])
                        {
                            case "0":
                            case "1":
                            case "2":
                                if (Antwort[2] == "0")
                                    //Nicht fahren
                                    MOT_Status[System.Convert.ToInt16(Antwort[1])].DriveState = false;
                                else
                                    //Fahren
                                    MOT_Status[System.Convert.ToInt16(Antwort[1])].DriveState = true;
                                break;
                        }
                        break;
                    // Fields 1–5 fill channel, number, coefficient, raw value and corrected value,
                    // the last three parsed with the invariant culture, and Refresh becomes
                    // Gelesen. An error reply only sets Error, which stays set.
                    case "ipt":
                        if (Antwort[2] != "error")
                        {
                            AdjTable.Ch = System.Convert.ToInt32(Antwort[1]);
                            AdjTable.Num = System.Convert.ToInt32(Antwort[2]);
                            AdjTable.Coeff = System.Convert.ToDouble(Antwort[3], CultureInfo.InvariantCulture);
                            AdjTable.Value = System.Convert.ToDouble(Antwort[4], CultureInfo.InvariantCulture);
                            AdjTable.RealVal = System.Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture);
                            AdjTable.Refresh = _RALVIDORConnect_State.Gelesen;
                        }
                        else
                            AdjTable.Error = true;
                        break;
                    // For devices other than TypPU23, fields 1–6 carry the values of X1, X2, Y1,
                    // Y2, A and B, and field 7 the footswitch state.
                    case "PRI":
                        if (DeviceTyp != _RALVIDOR_DEVICE_TYP.TypPU23)
                        {
                            // Consumes the one-shot log armed by LogPriNow, writing the payload
                            // without its frame markers.
                            if (_LogPRI)
                            {
                                LOGGING.LogMessage(TempString);
                                _LogPRI = false;
                            }
                            if (Antwort[1] != "error")
                            {
                                DisplayValue(0, Antwort[1]);
                                Kanal[0].Error = false;
                            }
                            else
                            {
                                // On the first error after a good reading, channel 0 requests its
                                // error register 0x800 once; the Error flag blocks repeats until a
                                // good value clears it. The label shows "error " plus Errorcode,
                                // or "Reference" when the code is "99". Until the register reply
                                // arrives, the previous code is shown.
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    if (Kanal[0].lbMesswert != null && Kanal[0].Error == false)
                                    {
                                        SetCommand("REGR,0x800");
                                        Kanal[0].Error = true;
                                    }
                                    if (Kanal[0].lbMesswert != null)
                                    {
                                        if (Kanal[0].Errorcode != "99")
                                            Kanal[0].lbMesswert.Content = "error " + Kanal[0].Errorcode;
                                        else
                                            Kanal[0].lbMesswert.Content = "Reference";
                                    }
                                }));
                            }


                            // Channel 1 handles errors the same way, using error register 0x828.
                            if (Antwort[2] != "error")
                            {
                                DisplayValue(1, Antwort[2]);
                                Kanal[1].Error = false;
                            }
                            else
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    if (Kanal[1].lbMesswert != null && Kanal[1].Error == false)
                                    {
                                        SetCommand("REGR,0x828");
                                        Kanal[1].Error = true;
                                    }
                                    if (Kanal[1].lbMesswert != null)
                                    {
                                        if (Kanal[1].Errorcode != "99")
                                            Kanal[1].lbMesswert.Content = "error " + Kanal[1].Errorcode;
                                        else
                                            Kanal[1].lbMesswert.Content = "Reference";
                                    }
                                }));
                            }


                            // Channels 2–5 show a plain "error" and request no error register.
                            switch (Antwort[3])
                            {
                                case "error":
                                    if (Kanal[2].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[2].lbMesswert.Content = "error";
                                        }));

                                    break;
                                default:
                                    DisplayValue(2, Antwort[3]);
                                    break;
                            };

                            switch (Antwort[4])
                            {
                                case "error":
                                    if (Kanal[3].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[3].lbMesswert.Content = "error";
                                        }));

                                    break;
                                default:
                                    DisplayValue(3, Antwort[4]);
                                    break;
                            };

                            switch (Antwort[5])
                            {
                                case "error":
                                    if (Kanal[4].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[4].lbMesswert.Content = "error";
                                        }));

                                    break;
                                default:
                                    // A value for channel A also refreshes the ChannelA and
                                    // ChannelB labels from fields 5 and 6, rounded to five
                                    // decimals and printed in the current culture. For example,
                                    // "1.234567" shows as 1.23457 where the decimal separator is a
                                    // point.
                                    DisplayValue(4, Antwort[5]);

                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        if (Antwort[5] != "error" && ChannelALabel != null)
                                            ChannelALabel.Content = Math.Round(Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                        if (Antwort[6] != "error" && ChannelBLabel != null)
                                            ChannelBLabel.Content = Math.Round(Convert.ToDouble(Antwort[6], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);

                                    }));



                                    break;
                            };
                            // A value for channel B refreshes both labels again in the same way.
                            switch (Antwort[6])
                            {
                                case "error":
                                    if (Kanal[5].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[5].lbMesswert.Content = "error";
                                        }));

                                    break;
                                default:
                                    DisplayValue(5, Antwort[6]);

                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        if (Antwort[5] != "error" && ChannelALabel != null)
                                            ChannelALabel.Content = Math.Round(Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                        if (Antwort[6] != "error" && ChannelBLabel != null)
                                            ChannelBLabel.Content = Math.Round(Convert.ToDouble(Antwort[6], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);

                                    }));



                                    break;
                            };

                            // Footswitch state 1 copies the text now shown in each channel's label
                            // into Foot[0..5].Val, or "error" for a failed field, and sets
                            // Foot[0].newVal. DisplayValue updated the labels synchronously above,
                            // so the copies hold this frame's values. States 0 and 2 change
                            // nothing.
                            switch (Antwort[7])
                            {
                                case "0":
                                    break;
                                case "1":
                                    Foot[0].newVal = true;
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        if (Antwort[1] != "error")
                                            Foot[0].Val = System.Convert.ToString(Kanal[0].lbMesswert != null ? Kanal[0].lbMesswert.Content : null);
                                        else
                                            Foot[0].Val = "error";
                                        if (Antwort[2] != "error")
                                            Foot[1].Val = System.Convert.ToString(Kanal[1].lbMesswert != null ? Kanal[1].lbMesswert.Content : null);
                                        else
                                            Foot[1].Val = "error";
                                        if (Antwort[3] != "error")
                                            Foot[2].Val = System.Convert.ToString(Kanal[2].lbMesswert != null ? Kanal[2].lbMesswert.Content : null);
                                        else
                                            Foot[2].Val = "error";
                                        if (Antwort[4] != "error")
                                            Foot[3].Val = System.Convert.ToString(Kanal[3].lbMesswert != null ? Kanal[3].lbMesswert.Content : null);
                                        else
                                            Foot[3].Val = "error";
                                        if (Antwort[5] != "error")
                                            Foot[4].Val = System.Convert.ToString(Kanal[4].lbMesswert != null ? Kanal[4].lbMesswert.Content : null);
                                        else
                                            Foot[4].Val = "error";
                                        if (Antwort[6] != "error")
                                            Foot[5].Val = System.Convert.ToString(Kanal[5].lbMesswert != null ? Kanal[5].lbMesswert.Content : null);
                                        else
                                            Foot[5].Val = "error";
                                    }));
                                    break;
                                case "2":
                                    break;
                            };
                        }
                        else
                        {
                            // For TypPU23, a reply with fewer than four fields carries one value
                            // in field 1, shown on channel A, and a footswitch flag in field 2.
                            // Any flag other than "0" copies channel A's label into Foot[0].Val.
                            // Longer replies only refresh the ChannelA and ChannelB labels from
                            // fields 5 and 6.
                            if (Antwort.Length < 4)
                            {
                                if (Antwort[1] != ("error"))
                                {
                                    DisplayValue(4, Antwort[1]);
                                    switch (Antwort[2])
                                    {
                                        case ("0"):
                                            break;
                                        default:
                                            Application.Current.Dispatcher.Invoke(new Action(() =>
                                            {
                                                Foot[0].Val = System.Convert.ToString(Kanal[4].lbMesswert != null ? Kanal[4].lbMesswert.Content : null);
                                            }));
                                            Foot[0].newVal = true;
                                            break;
                                    };
                                }
                                else
                                {
                                    if (Kanal[4].lbMesswert != null)
                                        Application.Current.Dispatcher.Invoke(new Action(() =>
                                        {
                                            Kanal[4].lbMesswert.Content = "error";
                                        }));

                                }
                            }
                            else
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    if (Antwort[5] != "error" && ChannelALabel != null)
                                        ChannelALabel.Content = Math.Round(Convert.ToDouble(Antwort[5], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);
                                    if (Antwort[6] != "error" && ChannelBLabel != null)
                                        ChannelBLabel.Content = Math.Round(Convert.ToDouble(Antwort[6], CultureInfo.InvariantCulture), 5).ToString("###0.00000", CultureInfo.CurrentCulture);

                                }));
                            }
                        }
                        break;
                    // Reply to the TypPU23 GET poll. The four padded message texts must match
                    // exactly, including their spaces, to show Missing Probe or Out of Range on
                    // channel A. Any other text goes to DisplayValue.
                    case "GET":
                        if (Antwort[1] == "A+B: Missing Probe  " || Antwort[1] == "A-B: Missing Probe  ")
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                if (Kanal[4].lbMesswert != null)
                                    Kanal[4].lbMesswert.Content = "Missing Probe";
                            }));
                        }
                        else if (Antwort[1] == "A+B:  Out of Range  " || Antwort[1] == "A-B:  Out of Range  ")
                        {
                            Application.Current.Dispatcher.Invoke(new Action(() =>
                            {
                                if (Kanal[4].lbMesswert != null)
                                    Kanal[4].lbMesswert.Content = "Out of Range";
                            }));
                        }
                        else
                            DisplayValue(4, Antwort[1]);
                        break;
                    // MATH replies are accepted without changing any state.
                    case "MATH":
                        switch (Antwort[1])
                        {
                            case "error":
                            default:
                                break;
                        };
                        break;
                    // The value is in field 1; Read lets a GetSettings wait for DTA or SMR finish.
                    case "DTA":
                    case "SMR":
                        SettingsMFP.Val = Antwort[1];
                        SettingsMFP.cmd = Antwort[0];
                        SettingsMFP.Read = true;
                        break;
                    // Field 1 is the channel and field 2 the value. GetSettings matches cmd
                    // against its request name.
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
                    // Acknowledgements accepted without changing any state.
                    case "DTS":
                        switch (Antwort[1])
                        {
                            case "ok":
                                break;
                            case "error":
                                break;
                        }
                        break;
                    // Field 1 is the address in hex. For the device type, USB and motion addresses
                    // listed in _RegAdr only Read is set. For the motor direction addresses, ok
                    // stores cmd and Val "ok", and anything else sets Val "error". Other addresses
                    // change no flag, so a waiting reader times out.
                    case "EEPW":        // old MFP50
                        uint temn = System.Convert.ToUInt32(Antwort[1], 16);

                        switch (temn)
                        {
                            case (0x0000):
                            case (0x0020):
                            case (0x0024):
                            case (0x0028):
                            case (0x002C):
                            case (0x0030):
                            case (0x0034):
                            case (0x0038):
                            case (0x003C):
                            case (0x0040):
                            case (0x0044):
                            case (0x0260):
                            case (0x03C0):
                            case (0x0520):
                                SettingsMFP.Read = true;
                                break;
                            case (0x02AC):
                            case (0x02FC):
                            case (0x034C):
                            case (0x040C):
                            case (0x045C):
                            case (0x04AC):
                            case (0x056C):
                            case (0x05BC):
                            case (0x060C):
                                if (Antwort[2] == "ok")
                                {
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Read = true;
                                    SettingsMFP.Val = Antwort[2];
                                }
                                else
                                {
                                    SettingsMFP.Read = true;
                                    SettingsMFP.Val = "error";
                                }
                                break;
                        }
                        break;
                    // Only the motor direction addresses are acknowledged, with Val "ok" or
                    // "error" as for EEPW.
                    case "REGW":        // new independent of used hardware
                        temn = System.Convert.ToUInt32(Antwort[1], 16);

                        switch (temn)
                        {
                            case (0x02AC):
                            case (0x02FC):
                            case (0x034C):
                            case (0x040C):
                            case (0x045C):
                            case (0x04AC):
                            case (0x056C):
                            case (0x05BC):
                            case (0x060C):

                                if (Antwort[2] == "ok")
                                {
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Read = true;
                                    SettingsMFP.Val = Antwort[2];
                                }
                                else
                                {
                                    SettingsMFP.Read = true;
                                    SettingsMFP.Val = "error";
                                }
                                break;
                        }
                        break;
                    // For the motor direction addresses the value in field 2 is stored for the
                    // waiting reader.
                    case "EEPR":        // old
                        temn = System.Convert.ToUInt32(Antwort[1], 16);

                        switch (temn)
                        {
                            case (0x02AC):
                            case (0x02FC):
                            case (0x034C):
                            case (0x040C):
                            case (0x045C):
                            case (0x04AC):
                            case (0x056C):
                            case (0x05BC):
                            case (0x060C):
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Read = true;
                                SettingsMFP.Val = Antwort[2];
                                break;
                        }
                        break;
                    // Field 1 is the register address and field 2 its value, both in hex. The
                    // address decides which state is updated; the values match _RegAdr.
                    case "REGR":        // new
                        temn = System.Convert.ToUInt32(Antwort[1], 16);

                        switch (temn)
                        {
                            // Sets Read but not cmd, so a GetSettings call waiting for "REGR" does
                            // not end on this reply.
                            case (0x0000): DeviceInformation.Kennung = Antwort[2];
                                SettingsMFP.Read = true;
                                break;
                            // The hex value is printed as at least eight decimal digits, so
                            // "0000007B" gives "00000123". This case sets no Read flag.
                            case (0x0004): DeviceInformation.Seriennummer = String.Format("{0:00000000}", UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber));
                                break;
                            case (0x0008): DeviceInformation.FWversion = String.Format("{0}.{1}.{2}.{3}", UInt16.Parse(Antwort[2].Substring(0, 2), System.Globalization.NumberStyles.HexNumber),
                                                                                                              UInt16.Parse(Antwort[2].Substring(2, 2), System.Globalization.NumberStyles.HexNumber),
                                                                                                              UInt16.Parse(Antwort[2].Substring(4, 2), System.Globalization.NumberStyles.HexNumber),
                                                                                                              UInt16.Parse(Antwort[2].Substring(6, 2), System.Globalization.NumberStyles.HexNumber));
                                try
                                {
                                    string[] vers = DeviceInformation.FWversion.Split('.');

                                    if (Convert.ToInt32(vers[0]) >= 1)
                                    {
                                        if (Convert.ToInt32(vers[1]) > 1)
                                            NewTempProt = true;
                                        else
                                            NewTempProt = false;
                                    }
                                }
                                catch
                                {
                                    NewTempProt = false;
                                }



                                break;

                            // The top byte of the register becomes Kanal[0].Errorcode, as
                            // lower-case hex without leading zeros. "99000012" gives 0x99 and the
                            // code "99", which the PRI case shows as Reference; "0A000000" gives
                            // "a".
                            case (0x0800):
                                uint ret800 = (UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber) & 0xFF000000) >> 24;
                                Kanal[0].Errorcode = Convert.ToString(ret800, 16);
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (0x0828):
                                uint ret828 = (UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber) & 0xFF000000) >> 24;
                                Kanal[1].Errorcode = Convert.ToString(ret828, 16);
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            // Y1, Y2, A and B store the whole register text as Errorcode, not only
                            // its top byte.
                            case (0x0850):
                                Kanal[2].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (0x0878):
                                Kanal[3].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (0x08A0):
                                Kanal[4].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            case (0x08C8):
                                Kanal[5].Errorcode = Antwort[2];
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            // Offset registers of the interfaces and L channels; the value is
                            // passed to the waiting reader.
                            case (0x0068):
                            case (0x00A8):
                            case (0x00E8):
                            case (0x0118):
                            case (0x0148):
                            case (0x0178):
                                SettingsMFP.Read = true;
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Val = Antwort[2];
                                break;
                            // Motor direction and LVDT registers; cmd, Read and Val are set for
                            // GetSettings or RegBin.
                            case (0x02AC):
                            case (0x02FC):
                            case (0x034C):
                            case (0x040C):
                            case (0x045C):
                            case (0x04AC):
                            case (0x056C):
                            case (0x05BC):
                            case (0x060C):
                            case (0x2060):
                            case (0x2064):
                            case (0x206C):
                            case (0x2080):
                            case (0x2084):
                            case (0x208C):
                                SettingsMFP.cmd = Antwort[0];
                                SettingsMFP.Read = true;
                                SettingsMFP.Val = Antwort[2];
                                break;
                            // High halves read by RegCoord.
                            case (0x0078):
                            case (0x00B8):
                            case (0x00F8):
                            case (0x0128):
                            case (0x0268):
                            case (0x026C):
                            case (0x0278):
                                RegisterVal.HighByte = Antwort[2];
                                RegisterVal.Read = true;
                                break;
                            // Low halves read by RegCoord.
                            case (0x0074):
                            case (0x00B4):
                            case (0x00F4):
                            case (0x0124):
                            case (0x0274):
                                RegisterVal.LowByte = Antwort[2];
                                RegisterVal.Read = true;
                                break;
                            // Sets the trigger configuration directly without Invoke, because that
                            // setter touches no control.
                            case (0x01E0):
                                SettingsMFP.Read = true;
                                SettingsMFP.Val = Antwort[2];
                                TRG_CFG.TRGStatus = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                break;
                            // L1 and L2 setters color a label, so they run through
                            // Dispatcher.Invoke.
                            case (0x0150):
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    L1_Status.Status = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                }));
                                break;
                            case (0x0180):
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    L2_Status.Status = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                }));
                                break;
                            case (0x0070):
                                System.Convert.ToUInt32(Antwort[2], 16);
                                break;
                            // The input labels belong to the UI thread, hence the Invoke.
                            case (0x0920):
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    TRG_Status.Status = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                }));
                                break;
                            // The three motor status registers map to MOT_Status[0], [1] and [2].
                            case (0x0990):

                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    this.MOT_Status[0].MxStatus = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                }));
                                break;
                            case (0x09B0):

                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    this.MOT_Status[1].MxStatus = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                }));
                                break;
                            case (0x09D0):

                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    this.MOT_Status[2].MxStatus = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                }));
                                break;
                            // ADC setters marshal to the UI thread themselves, so they are called
                            // directly here.
                            case (0x2038):
                                ADC_A_Status.Status = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                break;
                            case (0x2058):
                                ADC_B_Status.Status = UInt32.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                break;

                        };
                        break;
                    // Result of an adjustment table write: ok sets Refresh to OK, anything else to
                    // Fehler.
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

                    case "CHK":
                        // Answers the CHK field through RALVIDOR_AES, then queues the last motor
                        // command again; _lastcmd holds that command until an ok reply clears it.
                        // The queue is first in, first out, so the answer goes out before the
                        // repeated command.
                        SetCommand(("CHK," + RALVIDOR_AES.EncryptRALVIDOR(Antwort[1])));
                        MOT_Status[0].DriveState = false;
                        SetCommand(this._lastcmd);
                        break;

                    // Unknown reply names set _LastError and log it on the UI thread. Frames whose
                    // checksum failed never reach this switch.
                    default: _LastError = "unknown cmd";
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            Log_System(SystemTextBox, _LastError, "\r");
                        }));
                        break;
                }
            }
        }
        #endregion
        #region color
        /// <summary>
        /// Queues the recolor with BeginInvoke, so the parser task does not wait for it. green,
        /// white and red map to their brushes, and anything else, black included, maps to the white
        /// brush. Without a registered drive label nothing changes.
        /// </summary>
        private void Brush_External_Drive_Label(_brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (ExtDriveLabel != null)
                    switch (int_brush)
                    {
                        case (_brush.green):
                            {
                                SolidColorBrush Brush_Green;
                                Brush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");

                                ExtDriveLabel.Background = Brush_Green;
                            }
                            break;
                        case (_brush.white):
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");

                                ExtDriveLabel.Background = Brush_White;
                            }
                            break;
                        case (_brush.red):
                            {
                                SolidColorBrush Brush_Red;
                                Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");

                                ExtDriveLabel.Background = Brush_Red;
                            }
                            break;
                        default:
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");

                                ExtDriveLabel.Background = Brush_White;
                            }
                            break;
                    }
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }
        /// <summary>
        /// black is used only for the value and limit labels in MathCalc.
        /// </summary>
        public enum _brush : int
        {
            green,
            white,
            red,
            black
        };
        #endregion

        #region Set Display Label
        /// <summary>
        /// Turns one reply value into display text for a channel. It parses the number, stores it
        /// as Messwert in the current culture and runs MathCalc. It then updates the value label
        /// and, when registered, the max and min labels. Any exception, such as text that is not a
        /// number, leaves only "error" on the value label.
        /// </summary>
        private void DisplayValue(int channel, string value)
        {
            string TempString = "";
            try
            {
                    // For TypPU23 with PU42.CMD 0, the number lies between the first ':' and the
                    // next 'u' after it, and is divided by 1000. For example, "A: 1500 u" yields
                    // "1500" and then 1.5.
                    if (DeviceTyp == _RALVIDOR_DEVICE_TYP.TypPU23 && PU42.CMD == 0)
                        {
                            string[] _Content = value.Split(':')[1].Split('u');

                            TempString = _Content[0].Trim();
                            
                            double _v = Convert.ToDouble(TempString, CultureInfo.InvariantCulture);
                            _v = _v / 1000;
                            // Messwert is text in the current culture, so a culture with a decimal
                            // comma stores "1,5".
                            TempString = Convert.ToString(_v, CultureInfo.CurrentCulture);


                            Kanal[channel].Messwert = TempString;
                        }
                        else
                        {
                            double _v = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                            TempString = Convert.ToString(_v, CultureInfo.CurrentCulture);
                            Kanal[channel].Messwert = TempString;
                        }

                        // Messwert is parsed back with the same current culture, so the round trip
                        // keeps the number.
                        Kanal[channel].Value = Convert.ToDouble(Kanal[channel].Messwert, CultureInfo.CurrentCulture);
                        TempString = MathCalc(channel, Kanal[channel].Value);

                        // Runs synchronously on the UI thread, so the labels already hold the new
                        // text when this method returns.
                        Application.Current.Dispatcher.Invoke(new Action(() =>
                        {
                            if (Kanal[channel].lbMesswert != null)
                                Kanal[channel].lbMesswert.Content = TempString;

                            // Max and Min follow the value after MathCalc, and only while their
                            // labels are registered. With the initial Max of -999999, the first
                            // value becomes the new maximum.
                            if (Kanal[channel].lbMaxVal != null)
                                if (Kanal[channel].Value > Kanal[channel].Max)
                                {
                                    Kanal[channel].Max = Kanal[channel].Value;
                                    Kanal[channel].lbMaxVal.Content = TempString;
                                }

                            if (Kanal[channel].lbMinVal != null)
                                if (Kanal[channel].Value < Kanal[channel].Min)
                                {
                                    Kanal[channel].Min = Kanal[channel].Value;
                                    Kanal[channel].lbMinVal.Content = TempString;
                                }
                        }));
            }
            catch
            {
                // On any failure the value label shows "error"; the max and min labels keep their
                // text.
                Application.Current.Dispatcher.Invoke(new Action(() =>
                {
                    if (Kanal[channel].lbMesswert != null)
                        Kanal[channel].lbMesswert.Content = "error";
                }));

            }
        }
        #endregion
        #region Joystick


        /// <summary>
        /// Filled from an ij reply: current position, limits, zero value and dead band as named.
        /// </summary>
        public struct _Joystick
        {
            public bool Refresh;
            public int Min;
            public int Max;
            public int Nullwert;
            public int Nullbereich;
            public int Aktuell;
        }
        public _Joystick[] Joystick;
        #endregion
        #region Adjustment Table

        /// <summary>
        /// Refresh : fresh value flag
        /// Ch      : Measurement Channel
        /// Num : present number
        /// coeff : interpolation factor
        /// Value   : Zero Value without correction
        /// RealVal    : corrected Value
        /// Error
        /// </summary>
        public struct _AdjTable
        {
            public _RALVIDORConnect_State Refresh;
            public int Ch;
            public int Num;
            public double Coeff;
            public double Value;
            public double RealVal;
            public bool Error;
        }
        public _AdjTable AdjTable;

        #endregion
        #region Channel Enabled

        /// <summary>
        /// SelCh 1–3 makes a TypMFP2 alternate channel 0 polls with polls of that channel; 0 polls
        /// channel 0 only.
        /// </summary>
        public struct _ChannelEnabled
        {
            public int SelCh;
        }
        public _ChannelEnabled ChEn;
        #endregion


        #region Device description

        /// <summary>
        /// Kennung : name of the device
        /// Seriennummer : Device Serial
        /// FWversion : Firmware version
        /// ConState : Bool Flag for connection ( for Timeout )
        /// lbConState and lbConStateText : Gui Labels
        /// <para>----------------------------</para>
        /// <para>For external Program use function "SetConStateLabel" to set the label reference.</para>
        /// <para>For external debug use the "SetDebugTB" function.</para>
        /// </summary>

        public _DevInfo DeviceInformation;

        /// <summary>
        /// Open, Close and TimeOut_Tick change these labels directly on the UI thread.
        /// </summary>
        public void SetConStateLabel(ref System.Windows.Controls.Label _lbConState, ref System.Windows.Controls.Label _lbConStateText)
        {
            DeviceInformation.lbConState = _lbConState;
            DeviceInformation.lbConStateText = _lbConStateText;
        }

        #endregion
        #region Messwerte
        /// <summary>
        /// Kanal[] (X1 X2 Y1 Y2 A B)
        /// </summary>
        public struct _Mess
        {
            /// <summary>
            /// Kanal is an array of this struct, so Kanal[i].Field = x changes the stored element,
            /// while changing a copied local changes nothing. CalcType 3–5 combine with channel
            /// calcChannel, TKState 1 or 2 adds or subtracts TKVal, and Res 0–6 is the number of
            /// decimals.
            /// </summary>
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

            public System.Windows.Controls.Label lbMesswert;
            public System.Windows.Controls.Label lbMaxVal;
            public System.Windows.Controls.Label lbMinVal;
            public System.Windows.Controls.Label lbBorderUT;
            public System.Windows.Controls.Label lbBorderLT;

            public bool Error;
            public string Errorcode;
        }
        /// <summary>
        /// MesswertFlag true by default
        /// </summary>
        public struct _MesswertFlag
        {
            /// <summary>
            /// false stops GetMesswert from queuing polls; queued commands still go out.
            /// </summary>
            public bool MesswertFlag;
        }

        /// <summary>
        /// set labels for measurement value display of channel X1
        /// </summary>      
        /// <para> For external program use functions "SetChannelX1" ... "ClearChannelX1" to set and clear label reference.</para>
        public void SetChannelX1(ref System.Windows.Controls.Label _extMess, ref System.Windows.Controls.Label _extMax, ref System.Windows.Controls.Label _extMin, ref System.Windows.Controls.Label _extLT, ref System.Windows.Controls.Label _extUT)
        {
            // Registers all five labels of X1. The value label receives text, and the limit labels
            // are only recolored.
            Kanal[0].lbMesswert = _extMess;
            Kanal[0].lbMaxVal = _extMax;
            Kanal[0].lbMinVal = _extMin;
            Kanal[0].lbBorderLT = _extLT;
            Kanal[0].lbBorderUT = _extUT;
        }
        public void ClearChannelX1()
        {
            Kanal[0].lbMesswert = null;
            Kanal[0].lbMaxVal = null;
            Kanal[0].lbMinVal = null;
            Kanal[0].lbBorderLT = null;
            Kanal[0].lbBorderUT = null;
        }
        /// <summary>
        /// Registers only the value label of X1; SetX2 does the same for X2.
        /// </summary>
        public void SetX1(ref System.Windows.Controls.Label _extMess)
        {
            Kanal[0].lbMesswert = _extMess;
        }
        public void ClearX1()
        {
            Kanal[0].lbMesswert = null;
        }
        public void SetX2(ref System.Windows.Controls.Label _extMess)
        {
            Kanal[1].lbMesswert = _extMess;
        }
        public void ClearX2()
        {
            Kanal[1].lbMesswert = null;
        }
        /// <summary>
        /// Maps the channel name to its index 0–5; an unknown name registers nothing.
        /// </summary>
        public void SetSecondChannel(string ChBezeichnung, ref System.Windows.Controls.Label _extMess, ref System.Windows.Controls.Label _extMax, ref System.Windows.Controls.Label _extMin, ref System.Windows.Controls.Label _extLT, ref System.Windows.Controls.Label _extUT)
        {
            int chNummer = -1;
            switch (ChBezeichnung)
            {
                case "X1":
                    chNummer = 0;
                    break;
                case "X2":
                    chNummer = 1;
                    break;
                case "Y1":
                    chNummer = 2;
                    break;
                case "Y2":
                    chNummer = 3;
                    break;
                case "A":
                    chNummer = 4;
                    break;
                case "B":
                    chNummer = 5;
                    break;
                default:
                    chNummer = -1;
                    break;
            };
            if (chNummer >= 0)
            {
                Kanal[chNummer].lbMesswert = _extMess;
                Kanal[chNummer].lbMaxVal = _extMax;
                Kanal[chNummer].lbMinVal = _extMin;
                Kanal[chNummer].lbBorderLT = _extLT;
                Kanal[chNummer].lbBorderUT = _extUT;
            }
        }
        /// <summary>
        /// The drive label is recolored by move and stop replies.
        /// </summary>
        public void SetDriveLabel(ref System.Windows.Controls.Label _ExtDriveLabel)
        {
            ExtDriveLabel = _ExtDriveLabel;
        }
        public void ClearDriveLabel()
        {
            ExtDriveLabel = null;
        }
        /// <summary>
        /// Filled from PRI fields 5 and 6 with five decimals.
        /// </summary>
        public void SetChannelALabel(ref System.Windows.Controls.Label _ChannelALabel)
        {
            ChannelALabel = _ChannelALabel;
        }
        public void ClearSetChannelALabel()
        {
            ChannelALabel = null;
        }
        public void SetChannelBLabel(ref System.Windows.Controls.Label _ChannelBLabel)
        {
            ChannelBLabel = _ChannelBLabel;
        }
        public void ClearSetChannelBLabel()
        {
            ChannelBLabel = null;
        }
        #endregion
        #region Messwertmodul

        /// <summary>
        /// Channel array created in the constructor with six entries.
        /// </summary>
        public _Mess[] Kanal;
        public _MesswertFlag Messwertflag;
        private System.Windows.Controls.Label ChannelALabel = null;
        private System.Windows.Controls.Label ChannelBLabel = null;
        private System.Windows.Controls.Label ExtDriveLabel = null;
        private System.Windows.Controls.TextBox ExtTextBox = null;
        private System.Windows.Controls.TextBox ExtReceiveTextBox = null;
        private System.Windows.Controls.TextBox ComTextBox = null;
        private System.Windows.Controls.TextBox SystemTextBox = null;

        /// <summary>
        /// Calculated value for every channel ( Unit and Calctype ) <para></para>
        /// function for measurement value display.
        /// </summary>
        /// <param name="channel">Channel 0-5</param>       
        /// <param name="TempVal">input value</param>
        public string MathCalc(int channel, double TempVal)
        {
            // Stays empty when Res is outside 0–6.
            string TempString = "";

            // Order of steps: channel math, unit scaling, the TKState adjustment, rounding, then
            // tolerance colors. For example, raw 12.34567 with CalcType 2 and Coeff 2 gives
            // 24.69134, Unit 1 gives 0.02469134, and Res 4 gives 0.0247.
            switch (Kanal[channel].CalcType)  // Mathematik
            {
                case (1):   //invert
                    TempVal = TempVal * -1;
                    break;
                case (2):   // Faktor
                    TempVal = TempVal * Kanal[channel].Coeff;
                    break;
                case (3):   // Addition
                    // Modes 3–5 use the Messwert text of channel calcChannel, parsed with the
                    // current culture. That text is the other channel's last value before its own
                    // math and unit steps.
                    TempVal = TempVal + System.Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert);
                    break;
                case (4):   // Suftraktion
                    TempVal = TempVal - System.Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert);
                    break;
                case (5):   // Invert add
                    TempVal = (TempVal * -1) + System.Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert);
                    break;
                case (0):   // Raw
                default:
                    break;
            }
            // Unit codes 1, 3, 4, 5 and 6 multiply by 1/1000, 1000, 0.0393701, 39.37007874 and
            // 39370.07874; 0, 2 and any other code leave the value as it is.
            switch (Kanal[channel].Unit)      // Einheit
            {
                case (1):                                       // um  -> mm
                    TempVal = TempVal / 1000;
                    break;
                case (3):                                       // mm  -> um
                    TempVal = TempVal * 1000;
                    break;
                case (4):
                    TempVal = TempVal * 0.0393701;              // mm  -> inch
                    break;
                case (5):
                    TempVal = TempVal * 39.37007874;           // um  -> mil
                    break;
                case (6):
                    TempVal = TempVal * 39370.07874;            // mm  -> mil
                    break;
            };

            // TKState 1 adds TKVal and 2 subtracts it; other states add nothing.
            switch (Kanal[channel].TKState)
            {
                case (1): TempVal = TempVal + Kanal[channel].TKVal;
                    break;
                case (2): TempVal = TempVal - Kanal[channel].TKVal;
                    break;
            }

            // Math.Round rounds halves to even, so 0.125 with Res 2 gives 0.12. The "N" format
            // adds the current culture's group separators, so 12345.678 with Res 2 reads
            // "12,345.68" in an English culture.
            switch (Kanal[channel].Res)    // Round
            {
                case (0):
                    TempVal = System.Math.Round(TempVal, 0);
                    TempString = String.Format("{0:N0}", TempVal);
                    break;
                case (1):
                    TempVal = System.Math.Round(TempVal, 1);
                    TempString = String.Format("{0:N1}", TempVal);
                    break;
                case (2):
                    TempVal = System.Math.Round(TempVal, 2);
                    TempString = String.Format("{0:N2}", TempVal);
                    break;
                case (3):
                    TempVal = System.Math.Round(TempVal, 3);
                    TempString = String.Format("{0:N3}", TempVal);
                    break;
                case (4):
                    TempVal = System.Math.Round(TempVal, 4);
                    TempString = String.Format("{0:N4}", TempVal);
                    break;
                case (5):
                    TempVal = System.Math.Round(TempVal, 5);
                    TempString = String.Format("{0:N5}", TempVal);
                    break;
                case (6):
                    TempVal = System.Math.Round(TempVal, 6);
                    TempString = String.Format("{0:N6}", TempVal);
                    break;
            };


            // Below LTolerance turns the lower limit label and the value red, and above UTolerance
            // does the same for the upper label. Only a value strictly between both limits turns
            // the value black, so a value exactly on a limit keeps its previous color. Colors are
            // queued with BeginInvoke and applied later.
            if (TempVal < Kanal[channel].LTolerance)
            {
                Brush_Foreground_BorderLT(channel, _brush.red);
                Brush_Foreground_Value(channel, _brush.red);
            }
            else
                Brush_Foreground_BorderLT(channel, _brush.black);

            if (TempVal > Kanal[channel].UTolerance)
            {
                Brush_Foreground_BorderUT(channel, _brush.red);
                Brush_Foreground_Value(channel, _brush.red);
            }
            else
                Brush_Foreground_BorderUT(channel, _brush.black);

            if (TempVal < Kanal[channel].UTolerance && TempVal > Kanal[channel].LTolerance)
                Brush_Foreground_Value(channel, _brush.black);

            // Value is overwritten with the converted, rounded number, which DisplayValue then
            // compares with Max and Min.
            Kanal[channel].Value = TempVal;
            return TempString;
        }

        /// <summary>
        /// Queues the foreground change and builds a new brush from its hex string on each call;
        /// unknown values fall back to the white brush.
        /// </summary>
        private void Brush_Foreground_Value(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Kanal[channel].lbMesswert != null)
                    switch (int_brush)
                    {
                        case (_brush.green):
                            {
                                SolidColorBrush Brush_Green;
                                Brush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                                Kanal[channel].lbMesswert.Foreground = Brush_Green;
                            }
                            break;
                        case (_brush.white):
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                Kanal[channel].lbMesswert.Foreground = Brush_White;
                            }
                            break;
                        case (_brush.red):
                            {
                                SolidColorBrush Brush_Red;
                                Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
                                Kanal[channel].lbMesswert.Foreground = Brush_Red;
                            }
                            break;
                        case (_brush.black):
                            {
                                SolidColorBrush Brush_Black;
                                Brush_Black = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF000000");
                                Kanal[channel].lbMesswert.Foreground = Brush_Black;
                            }
                            break;
                        default:
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                Kanal[channel].lbMesswert.Foreground = Brush_White;
                            }
                            break;
                    }
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }
        /// <summary>
        /// Same mapping as for the value label, applied to the upper limit label.
        /// </summary>
        private void Brush_Foreground_BorderUT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Kanal[channel].lbBorderUT != null)
                    switch (int_brush)
                    {
                        case (_brush.green):
                            {
                                SolidColorBrush Brush_Green;
                                Brush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                                Kanal[channel].lbBorderUT.Foreground = Brush_Green;
                            }
                            break;
                        case (_brush.white):
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                Kanal[channel].lbBorderUT.Foreground = Brush_White;
                            }
                            break;
                        case (_brush.red):
                            {
                                SolidColorBrush Brush_Red;
                                Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
                                Kanal[channel].lbBorderUT.Foreground = Brush_Red;
                            }
                            break;
                        case (_brush.black):
                            {
                                SolidColorBrush Brush_Black;
                                Brush_Black = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF000000");
                                Kanal[channel].lbBorderUT.Foreground = Brush_Black;
                            }
                            break;
                        default:
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                Kanal[channel].lbBorderUT.Foreground = Brush_White;
                            }
                            break;
                    }
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }
        /// <summary>
        /// Same mapping as for the value label, applied to the lower limit label.
        /// </summary>
        private void Brush_Foreground_BorderLT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(new Action(() =>
            {
                if (Kanal[channel].lbBorderLT != null)
                    switch (int_brush)
                    {
                        case (_brush.green):
                            {
                                SolidColorBrush Brush_Green;
                                Brush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                                Kanal[channel].lbBorderLT.Foreground = Brush_Green;
                            }
                            break;
                        case (_brush.white):
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                Kanal[channel].lbBorderLT.Foreground = Brush_White;
                            }
                            break;
                        case (_brush.red):
                            {
                                SolidColorBrush Brush_Red;
                                Brush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
                                Kanal[channel].lbBorderLT.Foreground = Brush_Red;
                            }
                            break;
                        case (_brush.black):
                            {
                                SolidColorBrush Brush_Black;
                                Brush_Black = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF000000");
                                Kanal[channel].lbBorderLT.Foreground = Brush_Black;
                            }
                            break;
                        default:
                            {
                                SolidColorBrush Brush_White;
                                Brush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                                Kanal[channel].lbBorderLT.Foreground = Brush_White;
                            }
                            break;
                    }
            }), System.Windows.Threading.DispatcherPriority.Normal);
        }

        #endregion

        #region Debug
        /// <summary>
        /// DebugFlag  false = not active / true = active
        /// </summary>   

        public struct _Debug
        {
            /// <summary>
            /// DebugFlag shows framed output and arms a one-reply echo. LoggingFlag enables
            /// Log_System. cmd is the reply name to echo, and RegFile echoes any reply.
            /// </summary>
            public bool DebugFlag;
            public bool LoggingFlag;
            public string cmd;
            public bool RegFile;
        }
        public _Debug Debug;

        #endregion
        #region Temperatur
        public enum _RALVIDORConnect_State : int
        {
            /// <summary>
            /// The parser sets Gelesen on new data, OK or Fehler on acknowledgements, and Anfrage
            /// on an i3 "query received".
            /// </summary>
            Fehler,
            Gesendet,
            OK,
            Anfrage,
            Gelesen,
            Angefordert
        };
        /// <summary>
        /// Value and Status come from fields 2 and 3 of a t0 reply.
        /// </summary>
        public struct _TSensor
        {
            public double Value;
            public string Status;
        }
        /// <summary>
        /// LinFaktor and Offset come from trd replies; Refresh marks new data from t0 and trd.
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

        public _Temp[] Temperatur;
        #endregion
        #region Digital Input

        /// <summary>
        /// One entry of the digital source list: display text and device code.
        /// </summary>
        public struct _DigSource
        {
            public string Bezeichnung;
            public int Index;
        }
        /// <summary>
        /// Value and State come from i3 replies; AktListIndex is only initialised here.
        /// </summary>
        public struct _DigDevice
        {
            public _DigSource[] Digitalinterface;
            public int AktListIndex;
            public double Value;
            public _RALVIDORConnect_State State;
        }
        /// <summary>
        /// TypUnknown queues no polls; the other three pick their poll in send.
        /// </summary>
        public enum _RALVIDOR_DEVICE_TYP
        {
            TypUnknown,
            TypMFP2,
            TypPU36,
            TypPU23
        }
        public _DigDevice DigitalDevice;
        #endregion
        #region Footswitch
        /// <summary>
        /// Val and newVal are filled from footswitch flags in PRI replies.
        /// </summary>
        public struct _Footswitch
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool newVal;
        }
        public _Footswitch[] Foot;
        #endregion





        #region Configuration
        /// <summary>
        /// Conf[n].Regelung starts as undef or NO; IPISR read-backs set Inaktiv or Aktiv.
        /// </summary>
        public enum _Ink_Steuerung
        {
            Inaktiv,
            Aktiv,
            NO,
            undef
        }
        /// <summary>
        /// Grid keeps its default; RefPoint is only initialised.
        /// </summary>
        public struct _Conf
        {
            public _Ink_Steuerung RefPoint;
            public double Grid;
            public _Ink_Steuerung Regelung;

        }
        public _Conf[] Conf;

        /// <summary>
        /// One-shot flag for logging the next PRI reply.
        /// </summary>
        private bool _LogPRI = false;
        #endregion

        #region Interface Communication 

        /// <summary>
        /// Number of the last ipN reply, 1–13.
        /// </summary>
        public int ParID;

        /// <summary>
        /// Register addresses as used in REGR and REGW requests; the parser compares the same
        /// values as numeric literals.
        /// </summary>
        public enum _RegAdr : int
        {
            DEV_TYPE = 0x0000,        // Section 1    Device generic information  PU42

            DEV_SNR = 0x0004,

            FW_VER = 0x0008,

            HW_VER = 0x000C,

            HW_SNR = 0x0010,

            I1_CFG0 = 0x0070,      // Section 1    Interface 1    Configuration 0  PU42

            I1_CFG1 = 0x007C,      // Section 1    Interface 1    Configuration 1  PU42

            I1_CFG2 = 0x0080,      // Section 2  Interface 1    Configuration 2  PU42       Set byte wide register to default value

            I2_CFG0 = 0x00B0,      // Section 1    Interface 2    Configuration 0  PU42

            I2_CFG1 = 0x00BC,      // Section 1    Interface 2    Configuration 1  PU42

            I2_CFG2 = 0x00C0,      // Section 1    Interface 2    Configuration 2  PU42

            I1_DIV_L = 0x0074,      // Section 1    Interface 1    Low Offset and Divident  PU42

            I1_DIV_H = 0x0078,      // Section 1    Interface 1    High Offset and Divident  PU42

            I2_DIV_L = 0x00B4,      // Section 1    Interface 2    Low Offset and Divident  PU42

            I2_DIV_H = 0x00B8,      // Section 1    Interface 2    High Offset and Divident  PU42

            E1_DIV_L = 0x00F4,      // Section 1    External Sensor 1  Low Offset and Divident

            E1_DIV_H = 0x00F8,      // Section 1    External Sensor 1  High Offset and Divident

            E2_DIV_L = 0x0124,      // Section 1    External Sensor 2  Low Offset and Divident

            E2_DIV_H = 0x0128,      // Section 1    External Sensor 2  High Offset and Divident

            M1_SP = 0x026C,      // Section 1    Motor 1  Speed

            M1_AC = 0x0268,      // Section 1    Motor 1  Acceleration

            M1_POSTOL_H = 0x0278,      // Section 1    Motor 1  Position Tolerance High

            M1_POSTOL_L = 0x0274,      // Section 1    Motor 1  Position Tolerance Low

            TRG_CFG = 0x01E0,      // Section 2    External Trigger Configuration

            M1_Status = 0x0990,      // Section 2    Motor 1 Status indicator

            M2_Status = 0x09B0,      // Section 2    Motor 2 Status indicator

            M3_Status = 0x09D0,      // Section 2    Motor 3 Status indicator

            M1_SelInput = 0x09A0,      // Section 2    Motor 1 Select Input

            M2_SelInput = 0x09C0,      // Section 2    Motor 2 Select Input

            M3_SelInput = 0x09E0,      // Section 2    Motor 3 Select Input

            TRG_Status = 0x0920,      // Section 2    External Trigger Status

            L1_CFG = 0x0150,      // Section 1    Channel L1 Configuration

            L2_CFG = 0x0180,      // Section 1    Channel L2 Configuration

            IND_CHA_Status = 0x2038,      // Section 1    Indicator Channel a Status alert UF and OF

            IND_CHB_Status = 0x2058,      // Section 1    Indicator Channel b Status alert UF and OF

            M1_Dir_MFP50 = 0x02AC,      // Section 2    Motor 1 Direction   old MFP50

            M2_Dir_MFP50 = 0x040C,      // Section 2    Motor 2 Direction   old MFP50

            M3_Dir_MFP50 = 0x056C,      // Section 2    Motor 3 Direction   old MFP50

            M1_Dir_MFP100 = 0x02FC,      // Section 2    Motor 1 Direction   new MFP100

            M2_Dir_MFP100 = 0x045C,      // Section 2    Motor 2 Direction   new MFP100

            M3_Dir_MFP100 = 0x05BC,      // Section 2    Motor 3 Direction   new MFP100

            M1_Dir_BMG = 0x034C,      // Section 2    Motor 1 Direction   bmg

            M2_Dir_BMG = 0x04AC,      // Section 2    Motor 2 Direction   bmg

            M3_Dir_BMG = 0x060C,      // Section 2    Motor 3 Direction   bmg

            VID = 0x0020,             // Section 1    USB Enumeration Parameter
            PID = 0x0024,             // Section 1    USB Enumeration Parameter
            USB_Type_1 = 0x0028,      // Section 1    USB Enumeration Parameter
            USB_Type_2 = 0x002C,      // Section 1    USB Enumeration Parameter
            USB_Type_3 = 0x0030,      // Section 1    USB Enumeration Parameter
            USB_Type_4 = 0x0034,      // Section 1    USB Enumeration Parameter
            USB_Type_5 = 0x0038,      // Section 1    USB Enumeration Parameter
            USB_Type_6 = 0x003C,      // Section 1    USB Enumeration Parameter
            USB_Type_7 = 0x0040,      // Section 1    USB Enumeration Parameter
            USB_Type_8 = 0x0044,      // Section 1    USB Enumeration Parameter
            Motion_1 = 0x0260,             // Section 3    Mot acceleration step width alpha
            Motion_2 = 0x03C0,             // Section 3    Mot acceleration step width alpha
            Motion_3 = 0x0520,             // Section 3    Mot acceleration step width alpha

            ErrReg_X1 = 0x0800,
            ErrReg_X2 = 0x0828,
            ErrReg_Y1 = 0x0850,
            ErrReg_Y2 = 0x0878,
            ErrReg_A = 0x08A0,
            ErrReg_B = 0x08C8,

            I1_OFFSET = 0x0068,
            I2_OFFSET = 0x00A8,
            E1_OFFSET = 0x00E8,
            E2_OFFSET = 0x0118,
            L1_OFFSET = 0x0148,
            L2_OFFSET = 0x0178,
            LVDT_1_SIGNAL = 0x2060,
            LVDT_1_SENS = 0x2080,

            LVDT_2_SIGNAL = 0x2064,
            LVDT_2_SENS = 0x2084,
            LVDT_1_Offset = 0x206C,
            LVDT_2_Offset = 0x208C,

        }

        #region Motor

        #region Motor Parameter

        /// <summary>
        /// Absolut sends p3 or p5 and Realtiv sends p4 or p6; relative moves down are sent negated.
        /// </summary>
        public enum _PosArt : int
        {
            Absolut,
            Realtiv
        }
        /// <summary>
        /// speed selects p3 or p4, exactly selects p5 or p6.
        /// </summary>
        public enum _PosTyp : int
        {
            speed,
            exactly
        }

        /// <summary>
        /// wait_ok is set by the motor methods until a reply sets ok, ready, limit or error.
        /// </summary>
        public enum _drivestate : int
        {
            ok,
            ready,
            limit,
            send_cmd,
            wait_ok,
            error
        }

        /// <summary>
        /// Alternation flag for TypMFP2 polling: 1 after a channel 0 poll was queued, 0 after a
        /// channel 1–3 poll.
        /// </summary>
        public int lastCMD;

        /// <summary>
        /// Read by the motor methods each time a command is built.
        /// </summary>
        public _PosArt PosiArt { get; set; }
        public _PosTyp PosiTyp { get; set; }
        public _brush brush { get; set; }

        #endregion

        #region Render Forward / Backward
        /// <summary>
        /// Set the active PU motor forward
        /// </summary>
        /// <param name="channel">
        /// Select Motor Channel (1 - 3)
        /// </param>
        /// <param name="MMpos">
        /// Forward rotation position (1 - 9999 mm)
        /// </param>
        public void MotorPositionUp(int channel, string MMpos)
        {
            try
            {
                // The text is parsed with the current culture and written back with '.' as
                // separator, so "2,5" in a comma culture becomes "2.5" and empty text becomes "0".
                // Unparsable text is swallowed by the catch and nothing is queued.
                MMpos = (Convert.ToString(double.Parse(MMpos == "" ? "0" : MMpos), CultureInfo.CurrentCulture)).Replace(',', '.');
                MotorPositionUpCMD(channel, MMpos);
            }
            catch { }
        }



        /// <summary>
        /// Builds "pN,&lt;channel&gt;,&lt;MMpos&gt;" from PosiArt and PosiTyp. MMpos is a string,
        /// so the N6 format is ignored and the text goes out as given; channel 1 with "2.5" in
        /// relative speed mode gives "p4,1,2.5".
        /// </summary>
        public void MotorPositionUpCMD(int channel, string MMpos)
        {
            string cmd = "";

            switch (PosiArt)
            {
                case _PosArt.Absolut:
                    if (PosiTyp == _PosTyp.speed)
                        cmd = String.Format("p3,{0},{1:N6}", channel, MMpos);

                    if (PosiTyp == _PosTyp.exactly)
                        cmd = String.Format("p5,{0},{1:N6}", channel, MMpos);
                    break;
                case _PosArt.Realtiv:
                    if (PosiTyp == _PosTyp.speed)
                        cmd = String.Format("p4,{0},{1:N6}", channel, MMpos);

                    if (PosiTyp == _PosTyp.exactly)
                        cmd = String.Format("p6,{0},{1:N6}", channel, MMpos);
                    break;
            }
            if (cmd.Length > 0)
            {
                // ActiveCMD waits for the reply, and _lastcmd keeps the command so that a CHK
                // reply can queue it again.
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = cmd;

                // Unlike SetCommand, this wait only sleeps without pumping the dispatcher, and
                // there is no open-port check, so a closed port still queues the command.
                while (_SendQueue.Count >= MAXQUEUE)
                    Thread.Sleep(MAXQUEUE);

                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }
        #endregion
        #region Render Down / Up

        /// <summary>
        /// Set the active PU motor down  
        /// </summary>
        /// <param name="channel">
        /// Select Motor Channel (1 - 3)
        /// </param>
        /// <param name="MMpos">
        /// Down rotation position (1 - 9999 mm)
        /// </param>
        public void MotorPositionDown(int channel, string MMpos)
        {
            
            try
            {
                // In relative mode a positive distance is negated, so "2.5" becomes -2.5 and is
                // sent as "-2.5"; negative input and absolute targets pass unchanged.
                double v = double.Parse(MMpos == "" ? "0" : MMpos);
                if (v > 0 && PosiArt == _PosArt.Realtiv)
                    v = v * -1.0;
                MMpos = (Convert.ToString(v, CultureInfo.CurrentCulture)).Replace(',', '.');
                MotorPositionDownCMD(channel, MMpos);
            }
            catch { }
        }
        /// <summary>
        /// Same command choice as MotorPositionUpCMD; the direction lies only in the sign
        /// MotorPositionDown applied.
        /// </summary>
        public void MotorPositionDownCMD(int channel, string MMpos)
        {
            string cmd = "";

            switch (PosiArt)
            {
                case _PosArt.Absolut:
                    if (PosiTyp == _PosTyp.speed)
                        cmd = String.Format("p3,{0},{1:N6}", channel, MMpos);

                    if (PosiTyp == _PosTyp.exactly)
                        cmd = String.Format("p5,{0},{1:N6}", channel, MMpos);
                    break;
                case _PosArt.Realtiv:
                    if (PosiTyp == _PosTyp.speed)
                        cmd = String.Format("p4,{0},{1:N6}", channel, MMpos);

                    if (PosiTyp == _PosTyp.exactly)
                        cmd = String.Format("p6,{0},{1:N6}", channel, MMpos);
                    break;
            }

            if (cmd.Length > 0)
            {
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = cmd;
                while (_SendQueue.Count >= MAXQUEUE)
                    Thread.Sleep(MAXQUEUE);

                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }

        #endregion
        #region Motor Init

        /// <summary>
        /// Move the PU motor to absolute position 0  
        /// </summary>
        /// <param name="channel">
        /// Select Motor Channel (1 - 3)
        /// </param>
        public void MotorInit(int channel)
        {
            // Always sends an absolute speed move to 0 with p3, for example "p3,1,0", whatever
            // PosiArt and PosiTyp hold.
            string position = "0";
            string cmd = String.Format("p3,{0},{1:N6}", channel, position);

            if (cmd.Length > 0)
            {
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = cmd;
                while (_SendQueue.Count >= MAXQUEUE)
                    Thread.Sleep(MAXQUEUE);

                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }
        #endregion
        #region Jog


        /// <summary>
        /// Empties the send queue, dropping pending polls and commands, and queues "c" so it is the
        /// next command written. The port state is not checked and no lock is taken.
        /// </summary>
        public void MotorStop()
        {
            while (_SendQueue.Count > 0)
            {
                string _ret;
                _SendQueue.TryDequeue(out _ret);
            }
            _SendQueue.Enqueue("c");

        }
        #endregion

        #endregion
        #endregion
    }
}
