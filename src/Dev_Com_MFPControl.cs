/*
 * Drives a measuring and motor-control device over a serial port and mirrors its replies into
 * fields and WPF controls. Commands wait in _SendQueue, and a 20 ms dispatcher timer writes them
 * framed as $payload*XX with an XOR checksum, queuing a measurement poll whenever nothing else
 * waits. Bytes from the port's DataReceived event collect in _sReceive; each tick cuts them into
 * $…LF frames and a background task hands each frame to CMD_Parser, which updates channels, motor
 * and trigger status, settings and device info. Blocking reads pump the dispatcher until the
 * parser flags a reply or a 300 ms tick counter runs out. SetDevPort, SetDeviceTyp and the label
 * setters belong before Open.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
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
    /// The three timers are DispatcherTimers created in the constructor, so they tick on the
    /// constructing thread. Open, GetSettings, SetReg and RegBin pump the calling thread's
    /// dispatcher while they wait, so they only see replies when called on that same thread.
    /// </summary>
    public class Dev_Com_MFPControl
    {
        
        #region public
        /// <summary>
        /// Progress of a request/reply exchange. The parser sets Anfrage on an i3 "query received"
        /// reply, Fehler on an i3 or spt error, OK on an i3 value or an spt "ok", and Gelesen once
        /// an ipt reply is stored. Callers watch DigitalDevice.State and AdjTable.Refresh for these
        /// changes.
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

        /// <summary>
        /// Set through SetDeviceTyp and TypUnknown after construction. send polls measurements only
        /// for TypMFP2, and DisplayValue uses its colon-and-u parsing path only for TypPU23 while
        /// PU42.CMD is 0.
        /// </summary>
        public enum _RALVIDOR_DEVICE_TYP
        {
            TypUnknown,
            TypMFP2,
            TypPU36,
            TypPU23
        }

        /// <summary>
        /// Colour choices for the brush helpers: green, white, red and black map to #FF00DC60,
        /// #FFFFFFFF, #FFDE0000 and #FF000000. Brush_External_Drive_Label has no black case and
        /// uses white for it.
        /// </summary>
        public enum _brush
        {
            green,
            white,
            red,
            black
        }

        /// <summary>
        /// Movement state kept in MOT_Status[0].ActiveCMD. The position methods set wait_ok when
        /// they queue a p3–p6 command; CMD_Parser then sets ok, ready, limit or error from the
        /// reply's second field "ok", "r", "a" or "error".
        /// </summary>
        public enum _drivestate
        {
            ok,
            ready,
            limit,
            send_cmd,
            wait_ok,
            error
        }

        /// <summary>
        /// Chooses the polling and parsing paths described at _RALVIDOR_DEVICE_TYP; with the
        /// constructor's TypUnknown, send never calls GetMesswert.
        /// </summary>
        public _RALVIDOR_DEVICE_TYP DeviceTyp;

        /// <summary>
        /// Holds one motor's status word and its UI bindings. Writing MxStatus stores the word and
        /// at once recolours each bound label, red when its bit is set and white when clear, so the
        /// write touches WPF controls and has to run on their thread; CMD_Parser therefore assigns
        /// it inside Dispatcher.Invoke. DriveState, state and ActiveCMD are plain fields written by
        /// the parser from motion replies.
        /// </summary>
        public class _Motor_Status
        {
            public _Motor_Status()
            {
                _MxStatus = 0;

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

            private uint _MxStatus;

            private Label _EL_up;
            private Label _EL_down;
            private Label _Emergency;

            private SolidColorBrush aBrush_Green;
            private SolidColorBrush aBrush_White;
            private SolidColorBrush aBrush_Red;

            /// <summary>
            /// Bit masks over the 32-bit status word. Of these, only HN1 (0x200), HN0 (0x100) and
            /// EMCY (0x40) are tested, by EL_UP, EL_DOWN and Emergency. Example: a word of
            /// 0x00000240 gives EL_UP and Emergency true and EL_DOWN false.
            /// </summary>
            private const uint Mx_Flag_ERR = 0xFFFF0000;
            private const uint Mx_Flag_NOTDEF2 = 0x0000FC00;
            private const uint Mx_Flag_HN1 = 0x00000200;
            private const uint Mx_Flag_HN0 = 0x00000100;
            private const uint Mx_Flag_NOTDEF1 = 0x00000080;
            private const uint Mx_Flag_EMCY = 0x00000040;
            private const uint Mx_Flag_JPOS = 0x00000020;
            private const uint Mx_Flag_Pos = 0x00000010;
            private const uint Mx_Flag_Refs = 0x00000008;
            private const uint Mx_vInit = 0x00000004;
            private const uint Mx_Flag_AV = 0x00000002;
            private const uint Mx_vEN = 0x00000001;

            public bool ElMod;
            public bool DriveState;
            public bool Check;
            public string state = "";
            public Label _SliderSpeedLabel;
            public Slider _SliderSpeed;
            public Button _SliderBTN;
            public _drivestate ActiveCMD;          

            /// <summary>
            /// Write-only: the raw word can be read back only through the three flag properties. A
            /// label that was never bound, or was dropped with its Clear method, is skipped.
            /// </summary>
            public uint MxStatus
            {
                set
                {
                    _MxStatus = value;

                    if (_EL_up != null)
                    {
                        if (EL_UP)
                            _EL_up.Background = aBrush_Red;
                        else
                            _EL_up.Background = aBrush_White;
                    }

                    if (_EL_down != null)
                    {
                        if (EL_DOWN)
                            _EL_down.Background = aBrush_Red;
                        else
                            _EL_down.Background = aBrush_White;
                    }

                    if (_Emergency != null)
                    {
                        if (Emergency)
                            _Emergency.Background = aBrush_Red;
                        else
                            _Emergency.Background = aBrush_White;
                    }
                }
            }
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
            /// The Set/Clear pairs only store or drop a reference. ref passes the caller's
            /// variable, but the field keeps the Label object itself, so reassigning that variable
            /// later does not change the binding. A new binding shows the state only from the next
            /// MxStatus write.
            /// </summary>
            public void SetLB_ELup(ref Label ELup)
            {
                this._EL_up = ELup;
            }
            public void ClearLB_ELup()
            {
                _EL_up = null;
            }
            public void SetLB_ELdown(ref Label ELdown)
            {
                this._EL_down = ELdown;
            }
            public void ClearLB_ELdown()
            {
                _EL_down = null;
            }
            public void SetLB_EMCY(ref Label EMCY)
            {
                this._Emergency = EMCY;
            }

            public void ClearLB_EMCY()
            {
                _Emergency = null;
            }

            public void SetSliderSpeedLabel(ref Label SliderSpeedLabel)
            {
                this._SliderSpeedLabel = SliderSpeedLabel;
            }

            public void ClearSliderSpeedLabel()
            {
                this._SliderSpeedLabel = null;
            }

            public void SetSliderSpeed(ref Slider SliderSpeed)
            {
                this._SliderSpeed = SliderSpeed;
            }

            public void ClearSliderSpeed()
            {
                this._SliderSpeed = null;
            }

            public void SetSliderSpeedBTN(ref Button SliderSpeedBTN)
            {
                this._SliderBTN = SliderSpeedBTN;
            }

            public void ClearSliderSpeedBTN()
            {
                this._SliderBTN = null;
            }
        }
        /// <summary>
        /// The constructor creates one element, and every access in this class uses index 0.
        /// </summary>
        public _Motor_Status[] MOT_Status;

        /// <summary>
        /// Decodes a trigger configuration word into a function code and a channel code whose
        /// numbering matches _TRG_FC_Flag and _TRG_CH_Flag.
        /// </summary>
        public class _TRG_Status
        {
            private enum _TRG_FC_Flag
            { 
                LATCH_PRINT,
                PUSH_PRINT,
                SET_ZERO,
                SET_PRESET,
                CLEAR_OFF_PRE
            }

            private enum _TRG_CH_Flag
            {
                CH_X1,
                CH_X2,
                CH_Y1,
                CH_Y2,
                CH_IG_A,
                CH_IG_B,
                CH_ALL = 0xFF
            }

            private uint _TRGStatus;

            private ComboBox _cbTRGFC;
            private ComboBox _cbTRGCH;

            private SolidColorBrush aBrush_Green;
            private SolidColorBrush aBrush_White;
            private SolidColorBrush aBrush_Red;

            private const uint TRG_Flag_TRFC = 0xF000000;
            private const uint TRG_Flag_TRCH = 0x00FF0000;
            private const uint TRG_Flag_NOTDEF = 0x0000FF00;
            private const uint TRG_Flag_EM_SLP = 0x00000080;
            private const uint TRG_Flag_BF_SLP = 0x00000040;
            private const uint TRG_Flag_TR_SLP = 0x00000020;
            private const uint TRG_Flag_TL_SLP = 0x00000010;
            private const uint TRG_Flag_EN_EN = 0x00000008;
            private const uint TRG_Flag_BF_EN = 0x00000004;
            private const uint TRG_Flag_TR_EN = 0x00000002;
            private const uint TRG_Flag_TL_EN = 0x00000001;

            /// <summary>
            /// Value of bits 24–27. Example: 0x03020000 gives 3 here (SET_PRESET) and 2 in
            /// TRG_Channel (CH_Y1).
            /// </summary>
            public int TRG_Function
            {
                get
                {
                    return (int)((_TRGStatus & TRG_Flag_TRFC) >> 24);
                }
            }
            /// <summary>
            /// Value of bits 16–23, so CH_ALL is 0xFF in that byte.
            /// </summary>
            public int TRG_Channel
            {
                get
                {
                    return (int)((_TRGStatus & TRG_Flag_TRCH) >> 16);
                }
            }

            public _TRG_Status()
            {
                _TRGStatus = 0;

                _cbTRGCH = null;
                _cbTRGFC = null;

                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
            }

            public void Set_cbTRGFC(ref ComboBox extCBTRGFC)
            {
                this._cbTRGFC = extCBTRGFC;
            }
            public void Clear_cbTRGFC()
            {
                this._cbTRGFC = null;
            }

            public void Set_cbTRGCH(ref ComboBox extCBTRGCH)
            {
                this._cbTRGCH = extCBTRGCH;
            }
            public void Clear_cbTRGCH()
            {
                this._cbTRGCH = null;
            }

            /// <summary>
            /// Write-only; the stored word is read back through TRG_Function and TRG_Channel.
            /// </summary>
            public uint TRGStatus
            {
                set
                {
                    _TRGStatus = value;


                    switch ((_TRG_FC_Flag)TRG_Function)
                    {
                        case _TRG_FC_Flag.LATCH_PRINT: break;
                        case _TRG_FC_Flag.PUSH_PRINT: break;
                        case _TRG_FC_Flag.SET_ZERO: break;
                        case _TRG_FC_Flag.SET_PRESET: break;
                        case _TRG_FC_Flag.CLEAR_OFF_PRE: break;
                    }

                    switch ((_TRG_CH_Flag)TRG_Channel)
                    {
                        case _TRG_CH_Flag.CH_X1: break;
                        case _TRG_CH_Flag.CH_X2: break;
                        case _TRG_CH_Flag.CH_Y1: break;
                        case _TRG_CH_Flag.CH_Y2: break;
                        case _TRG_CH_Flag.CH_IG_A: break;
                        case _TRG_CH_Flag.CH_IG_B: break;
                    }
                }
            }
        }
        /// <summary>
        /// Created in the constructor, unlike TRG_Status, which a field initializer creates before
        /// the constructor body runs.
        /// </summary>
        public _TRG_Status TRG_CFG;

        /// <summary>
        /// Decodes the trigger register that CMD_Parser reads at _RegAdr.TRG_Status. Writing Status
        /// recolours the four bound labels from the input bits; the TRG_* properties report bits
        /// 8–10, which no label shows.
        /// </summary>
        public class _TRG_REG_Status
        {
            public _TRG_REG_Status()
            {
                _TrgStatus = 0;

                _But_Left = null;
                _But_Right = null;
                _But_Fire = null;
                _Emergency = null;

                aBrush_Green = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60");
                aBrush_White = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF");
                aBrush_Red = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000");
            }

            private uint _TrgStatus;

            private Label _But_Left;
            private Label _But_Right;
            private Label _But_Fire;
            private Label _Emergency;

            private SolidColorBrush aBrush_Green;
            private SolidColorBrush aBrush_White;
            private SolidColorBrush aBrush_Red;

            /// <summary>
            /// Bits 0–3 are live inputs (left, right, fire, emergency) and bits 8–10 the trigger
            /// sources (left button, right button, software). Example: 0x00000105 gives BUT_LEFT,
            /// BUT_FIRE and TRG_BUT_LEFT true and every other property false.
            /// </summary>
            private const uint T_Flag_NOTDEF1 = 0xFFFFF8F0;
            private const uint T_Flag_TRG_SW = 0x00000400;
            private const uint T_Flag_TRG_TRGR = 0x00000200;
            private const uint T_Flag_TRG_TRGL = 0x00000100;
            private const uint T_Flag_IN_EMS = 0x00000008;
            private const uint T_Flag_IN_BFS = 0x00000004;
            private const uint T_Flag_IN_TRR = 0x00000002;
            private const uint T_Flag_IN_TRL = 0x00000001;

            /// <summary>
            /// Same pattern as _Motor_Status.MxStatus: set-only, run on the labels' thread, red for
            /// a set bit and white for a clear one, unbound labels skipped.
            /// </summary>
            public uint Status
            {
                set
                {
                    _TrgStatus = value;

                    if (_But_Left != null)
                    {
                        if (BUT_LEFT)
                            _But_Left.Background = aBrush_Red;
                        else
                            _But_Left.Background = aBrush_White;
                    }

                    if (_But_Right != null)
                    {
                        if (BUT_RIGHT)
                            _But_Right.Background = aBrush_Red;
                        else
                            _But_Right.Background = aBrush_White;
                    }

                    if (_But_Fire != null)
                    {
                        if (BUT_FIRE)
                            _But_Fire.Background = aBrush_Red;
                        else
                            _But_Fire.Background = aBrush_White;
                    }

                    if (_Emergency != null)
                    {
                        if (Emergency)
                            _Emergency.Background = aBrush_Red;
                        else
                            _Emergency.Background = aBrush_White;
                    }
                }
            }
            public bool BUT_LEFT
            {
                get
                {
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

            public void SetLB_BUT_LEFT(ref Label ButLeft)
            {
                this._But_Left = ButLeft;
            }
            public void ClearLB_BUT_LEFT()
            {
                _But_Left = null;
            }
            public void SetLB_BUT_RIGHT(ref Label ButRight)
            {
                this._But_Right = ButRight;
            }
            public void ClearLB_BUT_RIGHT()
            {
                _But_Right = null;
            }
            public void SetLB_BUT_FIRE(ref Label ButFire)
            {
                this._But_Fire = ButFire;
            }
            public void ClearLB_BUT_FIRE()
            {
                _But_Fire = null;
            }
            public void SetLB_EMCY(ref Label EMCY)
            {
                this._Emergency = EMCY;
            }

            public void ClearLB_EMCY()
            {
                _Emergency = null;
            }
        }
        public _TRG_REG_Status TRG_Status = new _TRG_REG_Status();

        /// <summary>
        /// Runs queued dispatcher work on the calling thread without returning to its message loop.
        /// A nested frame is pushed, and ExitFrame, posted at Background priority, ends it once
        /// work queued ahead of it at that priority or higher has run. The blocking waits call this
        /// in loops so timer ticks, replies and rendering carry on while they spin; it needs a
        /// thread that owns a running dispatcher.
        /// </summary>
        public static class DoEvents
        {
            public static void Do()
            {
                var frame = new DispatcherFrame();
                Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background, new DispatcherOperationCallback(ExitFrame), frame);
                Dispatcher.PushFrame(frame);
            }

            /// <summary>
            /// Clearing Continue makes PushFrame in Do return; the null result is ignored.
            /// </summary>
            public static object ExitFrame(object f)
            {
                ((DispatcherFrame)f).Continue = false;

                return null;
            }
        }

        /// <summary>
        /// With _PosTyp this selects the motion command: Absolut+speed is p3, Absolut+exactly p5,
        /// Realtiv+speed p4 and Realtiv+exactly p6. MotorPositionDown negates a positive distance
        /// only in Realtiv mode.
        /// </summary>
        public enum _PosArt
        {
            Absolut,
            Realtiv
        }

        public enum _PosTyp
        {
            speed,
            exactly
        }
            
        /// <summary>
        /// CMD is read only by DisplayValue, which takes the TypPU23 parsing path while it is 0.
        /// </summary>
        public struct _PU42
        {
            public int CMD;
        }
        public _PU42 PU42;

        /// <summary>
        /// Filled by an ipt reply (Num, Coeff, Value, RealVal, then Refresh = Gelesen) or marked
        /// with Error on an ipt error; an spt reply sets Refresh to OK or Fehler.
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

        /// <summary>
        /// Hand-off slot between CMD_Parser on the parser task and the blocking readers
        /// GetSettings, SetReg and RegBin. A reader clears Read and waits; the parser fills Val,
        /// and for some replies cmd, and sets Read. Because the code always writes through the
        /// field this.SettingsMFP, both sides work on the same struct and not on copies.
        /// </summary>
        public struct _SettingsMFP
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool Read;
        }
        public _SettingsMFP SettingsMFP;

        public struct _Footswitch
        {
            public string Val;
            public string channel;
            public string cmd;
            public bool newVal;
        }
        public _Footswitch Foot;

        /// <summary>
        /// Identity and connection state. FWversion is overwritten by an i? reply, as free text
        /// whose first word Wait_COM_Ident checks, and by a FW_VER register read, as dotted
        /// decimal. ConState is set by every frame CMD_Parser receives and cleared on each TimeOut
        /// tick, so it serves as a one-second heartbeat.
        /// </summary>
        public struct _DevInfo
        {
            public string Kennung;
            public string Seriennummer;
            public string FWversion;
            public bool ConState;
            public Label lbConState;
            public Label lbConStateText;
        }
        public _DevInfo DeviceInformation;

        /// <summary>
        /// Filled from an ij reply as five Int16 fields. Refresh goes true after every ij reply,
        /// error or not, and JoystickReState clears it so a caller can wait for the next reply.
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
        /// <summary>
        /// Three elements are allocated; the ij reply fills element 0.
        /// </summary>
        public _Joystick[] Joystick;

        /// <summary>
        /// Register addresses sent as hex with "REGR,0x…" and matched against the hex address that
        /// comes back in the second field of a REGR reply. Addresses without a case in CMD_Parser
        /// fall into its empty default and never set SettingsMFP.Read, so a SetReg or GetSettings
        /// waiting on them ends only by timeout.
        /// </summary>
        public enum _RegAdr
        {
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

            M1_SP = 0x26C,
            M1_AC = 0x268,
            M1_POSTOL_H = 0x278,
            M1_POSTOL_L = 0x274,

            TRG_CFG = 0x1E0,

            M1_Status = 0x990,
            M2_Status = 0x9B0,
            M3_Status = 0x9D0,
            M1_SelInput = 0x9A0,
            M2_SelInput = 0x9C0,
            M3_SelInput = 0x9E0,

            TRG_Status = 0x920,

            L1_CFG = 0x150,
            L2_CFG = 0x180,

            IND_CHA_Status = 0x2038,
            IND_CHB_Status = 0x2058,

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
            L2_OFFSET = 0x178
        }

        /// <summary>
        /// ExtTextBox shows each packet GenerateChecksum builds and ExtReceiveTextBox the raw frame
        /// CMD_Parser echoes, both only while Debug.DebugFlag is set and both without a null check,
        /// so they have to be bound before that flag is turned on.
        /// </summary>
        public void SetDebugTB(ref TextBox _ExtDebugTB, ref TextBox _ExtReceiveTB)
        {
            this.ExtTextBox = _ExtDebugTB;
            this.ExtReceiveTextBox = _ExtReceiveTB;
        }

        /// <summary>
        /// ComTextBox receives "out:"/"in:" frame traffic and SystemTextBox status and error lines,
        /// both through Log_System and only while Debug.LoggingFlag is set. A null box is skipped.
        /// </summary>
        public void SetLoggingTB(ref TextBox _ExtComTB, ref TextBox _ExtSystemTB)
        {
            this.ComTextBox = _ExtComTB;
            this.SystemTextBox = _ExtSystemTB;
        }
        public void ClearLoggingTB()
        {
            this.ComTextBox = null;
            this.SystemTextBox = null;
        }

        /// <summary>
        /// Binds the five display labels of Kanal[0]. DisplayValue writes the reading, maximum and
        /// minimum there, and MathCalc colours the value and the two tolerance labels; any label
        /// left null is skipped by those writers.
        /// </summary>
        public void SetChannelX1(ref Label _extMess, ref Label _extMax, ref Label _extMin, ref Label _extLT, ref Label _extUT)
        {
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
        /// Binds only the reading label of Kanal[0], leaving the maximum, minimum and tolerance
        /// labels as they were.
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
        /// Brush_External_Drive_Label colours this label's background from motion replies: green on
        /// "ok", white on "r", red on "a".
        /// </summary>
        public void SetDriveLabel(ref Label _ExtDriveLabel)
        {
            this.ExtDriveLabel = _ExtDriveLabel;
        }

        public void ClearDriveLabel()
        {
            this.ExtDriveLabel = null;
        }
        
        /// <summary>
        /// Open turns these green with the text "connected"; TimeOut_Tick turns them red with
        /// "disconnected" when a second passes without a frame.
        /// </summary>
        public void SetConStateLabel(ref Label _lbConState, ref Label _lbConStateText)
        {
            this.DeviceInformation.lbConState = _lbConState;
            this.DeviceInformation.lbConStateText = _lbConStateText;
        }

        public void SetDeviceTyp(_RALVIDOR_DEVICE_TYP _Typ)
        {
            this.DeviceTyp = _Typ;
        }

        /// <summary>
        /// The index must lie in 0–2, the size of Joystick; the ij reply sets Refresh on element 0
        /// only.
        /// </summary>
        public void JoystickReState(int _channel)
        {
            this.Joystick[_channel].Refresh = false;
        }

        /// <summary>
        /// Only stored; the name is applied to the port at the next Open, and the constructor's
        /// default is COM1.
        /// </summary>
        public void SetDevPort(string _Port)
        {
            this._DevPort = _Port;
        }

        /// <summary>
        /// Returns 0 on success or when the port is already open, and 1 when opening throws or the
        /// device does not identify itself, in which case the port is closed again. The poll timer
        /// starts before Wait_COM_Ident because the i? request is written and its reply parsed only
        /// through that timer's ticks. The serial settings are fixed at 57600 baud, 8 data bits,
        /// one stop bit, no parity and no handshake.
        /// </summary>
        public int Open()
        {
            int _returnVal = 0;

            if (!VCP.IsOpen)
            {
                try
                {
                    VCP.PortName = this._DevPort;
                    VCP.DataBits = 8;
                    VCP.BaudRate = 57600;                 // workaround: since USB VCP is used, it can have every possible speed
                    VCP.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    VCP.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                    VCP.Handshake = (Handshake)Enum.Parse(typeof(Handshake), "None");
                    

                    VCP.Open();
                    dispatcherTimer.Start(); 
                    /*Wait for Answer of device*/
                    if (Wait_COM_Ident())
                    {
                        _returnVal = 0;
                        var bc = new BrushConverter();
                        SolidColorBrush brush = (SolidColorBrush)bc.ConvertFrom("#ff00dc60");
                        if (DeviceInformation.lbConState != null)
                            DeviceInformation.lbConState.Background = brush;
                        if (DeviceInformation.lbConStateText != null)
                            DeviceInformation.lbConStateText.Content = "connected";

                        // Starts the one-second heartbeat, which from now on closes and reopens
                        // the port whenever a second passes without a received frame.
                        TimeOut.Start();
                        Log_System(SystemTextBox, "Verbunden an Port: " + VCP.PortName, "\r");
                    }
                    else
                    {
                        // Close also stops both timers again before the error is recorded and
                        // returned.
                        Close();
                        _returnVal = 1;
                        _LastError = "Wrong Device Ident on Port" + VCP.PortName;
                        Log_System(SystemTextBox, _LastError, "\r");
                    }
                }
                catch (Exception error)
                {
                    _returnVal  = 1;
                    _LastError = error.Message;
                    Log_System(SystemTextBox, _LastError, "\r");
                }
            }
            
            return _returnVal;
        }

        /// <summary>
        /// Returns 1 or 0 instead of a bool; TimeOut_Tick compares the result with 1.
        /// </summary>
        public int IsOpen()
        {
            int _returnVal = 0;

            if (VCP.IsOpen)
            {
                _returnVal = 1;
            }
            else
            {
                _returnVal = 0;
            }

            return _returnVal;
        }
         
        /// <summary>
        /// Clears FWversion, queues i?, then pumps the dispatcher 50 times with a 1 ms sleep each,
        /// giving the poll timer time to write the request and the parser task time to store the
        /// reply. The device is accepted when the first space-separated word of the reply contains
        /// "MFP" or "BMG". If no reply was parsed in time, FWversion is still empty, its first word
        /// is "", and the result is false.
        /// </summary>
        public bool Wait_COM_Ident()
        {
            bool _returnVal = false;
            bool MFP2_found, BMG_found;
            
            DeviceInformation.FWversion = "";
            SetCommand("i?");
            
            for (int i = 0; i < 50; i++)
            {
                Thread.Sleep(1); // wait to get the response
                DoEvents.Do();
            }
            string[] temp = DeviceInformation.FWversion.Split(' ');
            MFP2_found = temp[0].Contains("MFP");
            BMG_found = temp[0].Contains("BMG");
            if (MFP2_found)
                _returnVal = true;
            if (BMG_found)
                _returnVal = true;
            

            return _returnVal;
        }

        /// <summary>
        /// Returns 0 also when the port was already closed. Stopping both timers first means no
        /// further sends, frame splitting or reconnect attempts run after the port closes.
        /// </summary>
        public int Close()
        {
            int _returnVal = 0;

            if (VCP.IsOpen)
            {
                try
                {
                    dispatcherTimer.Stop();
                    TimeOut.Stop();
                    VCP.Close();
                    GC.Collect();
                    _returnVal = 0;
                }
                catch (Exception error)
                {
                    _returnVal = 1;
                    _LastError = error.Message;
                    Log_System(SystemTextBox, _LastError, "\r");
                }
            }

            return _returnVal;
        }
        /// <summary>
        /// Stops the heartbeat without closing the port, so no automatic reconnect happens until
        /// Open starts it again.
        /// </summary>
        public void Close_TimeOut_Tick()
        {
            this.TimeOut.Stop();
        }

        public string GetLastError()
        {
            return this._LastError;
        }

        /// <summary>
        /// Called from send on each send period. It may queue an i0 poll and then writes at most
        /// one queued command, framed by GenerateChecksum. Returns 1 for a channel outside -2..4 or
        /// when the write throws, otherwise 0.
        /// </summary>
        public int GetMesswert(int channel)
        {
            string SendString = "";
            int _returnVal = 0;

            if ((channel < -2) || (channel > 4))
            {
                _LastError = "wrong channel";
                Log_System(SystemTextBox, _LastError, "\r");
                _returnVal = 1;
            }
            else
            {
                // A poll is added only when the queue is empty, so queued commands always go out
                // first and this path never stacks polls. lastCMD records the channel just polled:
                // 1 after channel 0, 0 after channels 1–3. Channels -2, -1 and 4 pass the range
                // check but queue nothing and leave lastCMD unchanged.
                if ((_SendQueue.Count < 1) && (Messwertflag.MesswertFlag))
                {
                    lock (_SendQueue)
                    {
                        switch (channel)
                        {
                            case 0:
                            case 1:
                            case 2:
                            case 3:
                                _SendQueue.Enqueue("i0");
                                break;
                        }
                    }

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

                // When the port is closed nothing is dequeued and 0 is still returned; a write
                // that throws is logged and returns 1.
                if (_SendQueue.Count >= 1)
                {
                    try
                    {
                        if (VCP.IsOpen)
                        {
                            lock (_SendQueue)
                            {
                                _SendQueue.TryDequeue(out SendString);
                            }
                            SendString = GenerateChecksum(SendString);
                            VCP.Write(SendString);
                            Log_System(ComTextBox, SendString, "out: ");
                        }
                        _returnVal = 0;
                    }
                    catch (Exception error)
                    {
                        _LastError = error.Message;
                        Log_System(SystemTextBox, _LastError, "\r");
                        _returnVal = 1;
                    }
                }
            }

            return _returnVal;
        }

        /// <summary>
        /// Frames a command as '$', the ASCII payload, '*', two upper-case hex digits of the XOR of
        /// all payload bytes, then CR (0x0D), making message.Length + 5 bytes. Example: "i0" gives
        /// 0x69 ^ 0x30 = 0x59 and the packet "$i0*59\r".
        /// </summary>
        public string GenerateChecksum(string message)
        {
            byte[] msgBytes = Encoding.ASCII.GetBytes(message);
            byte checksum = 0;
            byte[] packet = new byte[message.Length + 5];
            packet[0] = (byte)'$';
            packet[message.Length + 1] = (byte)'*';
            packet[packet.Length - 1] = 0x0D;

            for (int i = 0; i < message.Length; i++)
            {
                checksum ^= msgBytes[i];
                packet[1 + i] = msgBytes[i];
            }

            byte[] checksumHex = Encoding.ASCII.GetBytes(String.Format("{0:X2}", checksum));
            packet[packet.Length - 3] = checksumHex[0];
            packet[packet.Length - 2] = checksumHex[1];

            if (Debug.DebugFlag)
                ExtTextBox.Text = Encoding.ASCII.GetString(packet);

            return Encoding.ASCII.GetString(packet);
        }

        /// <summary>
        /// Takes the first '$' and the first '*' in the frame, XORs the bytes between them and
        /// compares the result with the two hex digits after '*'. receive is assigned the text
        /// between the markers before the comparison, so it is filled even when the sums differ.
        /// Any exception, for example from non-hex characters after '*', returns false. Example:
        /// "$i0*59\r\n" gives receive "i0" and true.
        /// </summary>
        public bool Check_Checksum(string message, ref string receive)
        {
            try
            {
                int sop_index = message.IndexOf('$');
                int star_index = message.IndexOf('*');
                byte checksum = 0;
                byte[] msgBytes = Encoding.ASCII.GetBytes(message);
                byte expected = Convert.ToByte(message.Substring(star_index + 1, 2), 16);

                for (int i = sop_index + 1; i < star_index; i++)
                {
                    checksum ^= msgBytes[i];
                }

                receive = message.Substring(sop_index + 1, star_index - (sop_index + 1));

                if (checksum == expected)
                    return true;
                return false;
            }
            catch
            {
                return false;
            }
        }

        #endregion

        #region RALVIDOR_Device_Variable
        /*RALVIDOR_Style*/
        public struct _Mess
        {
            public string Name;                     // Kanalname                                === readonly
            public string Messwert;                 // Messwert mit EInheitenumrechnung         === No Change  
            public double Value;                    // LetzterMesswerte
            public double Max;                      // HighLight für Max
            public double Min;                      // HighLight für Min
            public int Unit;                        // Einheiten                                === readonly
            public int Res;                         // Anzahl Nachkommastellen                  === Change  
            public double Coeff;                    // Koeffizient                              === Change  
            public int CalcType;                    // Mathfunktionen                           === Change  
            public double Preset;                   // Aktueller Wert Preset                    === Change  
            public bool Offset;                     // Nullpunktverschiebung                    === Id.Nr.: 0x3404  
            public double UTolerance;               // Upper Tolerance                          === Change  
            public double LTolerance;               // Lower Tolerance                          === Change  
            public int calcChannel;                 // Kanalnr für die Mathematikfunktion       === Change  
            public string calcChannelString;        // Kanalname für Anzeige in Psition 3       === No Change  
            public double TKVal;                    // Temperaturausdehnungskoeffizient         === Change  
            public int TKState;                     // Zustand TKa (0 = off, 1 = additiv, - 1 = subtraktiv) === Change  

            public Label lbMesswert;                // Anzeige Messergebnis
            public Label lbMaxVal;                  // Anzeige Max
            public Label lbMinVal;                  // Anzeige Min
            public Label lbBorderUT;                // Anzeige Toleranz Limit oben
            public Label lbBorderLT;                // Anzeige Toleranz Limit unten

            public bool Error;                      // = true, Error im Kanal
            public string Errorcode;                // String mit Info des Codes

        }
        /// <summary>
        /// Per-channel state; the constructor creates only Kanal[0] ("X1"). Because _Mess is a
        /// struct, every change is written through Kanal[i].field so it lands in the array element
        /// and not in a copy.
        /// </summary>
        public _Mess[] Kanal;      

        public struct _MesswertFlag
        {
            public bool MesswertFlag;               // = true, Porchausfruf von Messtimer

        }
        /// <summary>
        /// When MesswertFlag is false, GetMesswert stops queuing i0 polls but still writes commands
        /// already queued.
        /// </summary>
        public _MesswertFlag Messwertflag;

        public struct _Debug
        {
            public bool DebugFlag;                  // = false normal, = true, Debug Betriebsmodus
            public bool LoggingFlag;                // = false normal, = true, Debug Betriebsmodus
            public string cmd;
            public bool RegFile;
        }
        /// <summary>
        /// DebugFlag turns on the packet display in GenerateChecksum and a one-shot echo in
        /// CMD_Parser that clears the flag again; LoggingFlag gates every Log_System write.
        /// </summary>
        public _Debug Debug;

        public struct _ChannelEnabled
        {
            public int SelCh;                       // 0 = Cyclic X1, 1 = Cyclic X2
        }
        /// <summary>
        /// send reads SelCh: 0 polls channel 0 each send period, 1 adds a second poll, as traced at
        /// send.
        /// </summary>
        public _ChannelEnabled ChEn;

        #endregion

        #region Digital_Variable
        /// <summary>
        /// Pairs a display name with the numeric index the device uses for that interface; the
        /// constructor fills ten fixed entries.
        /// </summary>
        public struct _DigSource
        {
            public string Bezeichnung;
            public int Index;
        }

        /// <summary>
        /// Value and State are filled from i3 replies: a number sets Value and OK, "query received"
        /// sets Anfrage, "error" sets Fehler.
        /// </summary>
        public struct _DigDevice
        {
            public _DigSource[] Digitalinterface;
            public int AktListIndex;
            public double Value;
            public _RALVIDORConnect_State State;
        }
        public _DigDevice DigitalDevice;

        #endregion

        #region INK variable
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
        }
        public _Conf[] Conf;

        public int apt;                             //Antwort Counter für das Warten
        /// <summary>
        /// GetMesswert sets this to 1 after polling channel 0 and to 0 after channels 1–3; send
        /// uses it to decide whether a second poll follows in the same period.
        /// </summary>
        public int lastCMD;                         // ID des lesende  Bereiches von Conf[2a/b]
        public int ParID;                           //Lesende ID der Parameter                                      
        #endregion

        #region privat        
        private RALVIDOR_aes_encrypt RALVIDOR_AES;
        private System.ComponentModel.BackgroundWorker worker;

        /// <summary>
        /// Builds all state with defaults and wires up the timers and the receive handler, but does
        /// not open the port. send_apt_max is send_time divided by the poll interval, 40 / 20 = 2,
        /// so dispatcherTimer_Tick calls send on every third tick.
        /// </summary>
        public Dev_Com_MFPControl()
        {
            RALVIDOR_AES = new RALVIDOR_aes_encrypt();
            MOT_Status = new _Motor_Status[1];
            MOT_Status[0] = new _Motor_Status();
            TRG_CFG = new _TRG_Status();
            VCP = new SerialPort();

            _DevPort = "COM1";
            _SendQueue = new ConcurrentQueue<string>();
            _ReceiveQueue = new Queue<string>();
            _LastError = "";

            PosiArt = _PosArt.Realtiv;
            PosiTyp = _PosTyp.speed;

            DeviceInformation.Kennung = "00000000";
            DeviceInformation.Seriennummer = "00000000";
            DeviceInformation.FWversion = "0.0.0.0";
            DeviceInformation.ConState = false;

            // Polling is on from the start, so a poll is queued as soon as the port is open and
            // the queue is empty.
            Messwertflag.MesswertFlag = true;

            Debug.DebugFlag = false;

            this.PU42.CMD = 0;

            AdjTable.Refresh = _RALVIDORConnect_State.OK;
            AdjTable.Ch = 0;
            AdjTable.Num = 0;
            AdjTable.Coeff = 0;
            AdjTable.Value = 0;
            AdjTable.RealVal = 0;
            AdjTable.Error = false;

            ChEn.SelCh = 0;

            SettingsMFP.Val = "";
            SettingsMFP.Read = false;

            Foot.newVal = false;

            // Max starts at -999999 and Min at 999999 so the first reading replaces both, and the
            // ±999999 tolerances keep ordinary readings inside the band, where their text is
            // black.
            Kanal = new _Mess[1];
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

            Joystick = new _Joystick[3];
            Joystick[0].Aktuell = 0;
            Joystick[0].Min = 0;
            Joystick[0].Max = 0;
            Joystick[0].Nullbereich = 0;
            Joystick[0].Nullwert = 0;
            Joystick[0].Refresh = false;

            // Ten selectable digital interfaces, each with the index code the device uses for it;
            // the codes are not contiguous, so list position and Index differ.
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
            DigitalDevice.State = _RALVIDORConnect_State.Gelesen;
            DigitalDevice.Value = 0;
            DigitalDevice.AktListIndex = 0;

            DeviceTyp = _RALVIDOR_DEVICE_TYP.TypUnknown;

            Conf = new _Conf[4];
            Conf[0].Regelung = _Ink_Steuerung.undef;
            Conf[0].RefPoint = _Ink_Steuerung.undef;
            Conf[1].Regelung = _Ink_Steuerung.undef;
            Conf[1].RefPoint = _Ink_Steuerung.undef;
            Conf[2].Regelung = _Ink_Steuerung.NO;
            Conf[2].RefPoint = _Ink_Steuerung.undef;
            Conf[3].Regelung = _Ink_Steuerung.NO;
            Conf[3].RefPoint = _Ink_Steuerung.undef;

            // The poll timer: frame splitting, parser start and sending, as handled in
            // dispatcherTimer_Tick.
            dispatcherTimer = new DispatcherTimer();
            dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
            dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 20); // 20ms Intervall

            // The heartbeat timer, started by Open after a good identification.
            TimeOut = new DispatcherTimer();
            TimeOut.Tick += new EventHandler(this.TimeOut_Tick);
            TimeOut.Interval = new TimeSpan(0, 0, 0, 1);

            // The wait counter timer: each 300 ms tick increments apt, and the blocking reads give
            // up after six ticks.
            WDT = new DispatcherTimer();
            WDT.Tick += new EventHandler(WDT_Tick);
            WDT.Interval = new TimeSpan(0, 0, 0, 0, 300);

            this.dispatcherTimer_Config.send_apt = 0;
            this.dispatcherTimer_Config.send_time = 40;
            this.dispatcherTimer_Config.send_apt_max = this.dispatcherTimer_Config.send_time / this.dispatcherTimer.Interval.Milliseconds;

            // DataReceived fires on a serial worker thread, so ReceiveEvent only appends to
            // _sReceive under _sReceiveLock and leaves framing to the UI-thread tick.
            VCP.DataReceived += new SerialDataReceivedEventHandler((p1, p2) => ReceiveEvent(p1, p2));

        }

        /// <summary>
        /// Heartbeat, once per second. If no frame reached CMD_Parser since the last tick, the
        /// connection labels turn red and the port is reopened: closed and opened again when it is
        /// open, or just opened when it is not.
        /// </summary>
        private void TimeOut_Tick(object sender, EventArgs e)
        {
            if (DeviceInformation.ConState == false)
            {
                var bc = new BrushConverter();
                SolidColorBrush brush = (SolidColorBrush)bc.ConvertFrom("#ffde0000");
                if (DeviceInformation.lbConState != null)
                    DeviceInformation.lbConState.Background = brush;
                if (DeviceInformation.lbConStateText != null)
                    DeviceInformation.lbConStateText.Content = "disconnected";
                if (IsOpen() == 1)
                {
                    Close();
                    // Blocks the UI thread for half a second between closing and reopening. Close
                    // stopped this timer, so it is restarted only when Open fails; a successful
                    // Open restarts it itself.
                    Thread.Sleep(500);
                    if (Open() != 0)
                        TimeOut.Start();
                }
                else
                {
                    // Close was not called here, so this timer keeps running and retries Open
                    // every second until the port opens.
                    Open();
                }
            }

            // Cleared after every tick, so the next tick sees true only if CMD_Parser received a
            // frame in the meantime.
            DeviceInformation.ConState = false;
        }

        /*Com*/
        #region Com_Receive
        string _lastcmd = "";                       // letzter Send String zur Prüfung ob Response korrekt ist.
        /// <summary>
        /// Raw text from ReceiveEvent, appended on the serial thread and cut into frames on the UI
        /// thread; both of these accesses hold _sReceiveLock.
        /// </summary>
        public string _sReceive = "";               // Receive String zur Zwischenspeicherung aller ankommenden Daten
        private readonly object _sReceiveLock = new object();

        /// <summary>
        /// Stops itself first and restarts at the end, so the 20 ms interval counts from the end of
        /// each pass. Each pass cuts complete frames out of _sReceive, starts a parser task when
        /// none runs, and every third pass calls send. With the port closed, a pass only restarts
        /// the timer.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            dispatcherTimer.Stop();
            const int sop = '$';
            const int eop = 0x0A;

            if (VCP.IsOpen)
            {
                //CMD von Device empfangen und abspalten vom Rest
                lock (_sReceiveLock)
                while (_sReceive.Contains((char)eop) && _sReceive.Contains((char)sop))
                {
                    // A frame runs from the first '$' to the first LF (0x0A). If an LF comes
                    // before the '$', everything up to that LF is dropped and the loop tries
                    // again. Example: "*1\r\n$a*61\r\n$b" first drops "*1\r\n", then takes
                    // "$a*61\r\n", leaving "$b" to wait for its LF.
                    int sop_index = _sReceive.IndexOf((char)sop);
                    int eop_index = _sReceive.IndexOf((char)eop);
                    if (eop_index < sop_index)
                    {
                        _sReceive = _sReceive.Remove(0, eop_index + 1);
                        continue;
                    }
                    string cmd = _sReceive.Substring(sop_index, eop_index - sop_index + 1);
                    _sReceive = _sReceive.Remove(sop_index, eop_index - sop_index + 1);

                    lock (_ReceiveQueue)
                    {
                        _ReceiveQueue.Enqueue(cmd);
                    }

                    Log_System(ComTextBox, cmd, "in:  ");

                }
                

                // At most one parser task runs at a time, so frames are parsed in arrival order. A
                // new task starts only after the previous one has finished and frames are waiting;
                // frames queued after a task's last check wait for the next tick.
                if ((RXtask == null)||(RXtask.IsCompleted))
                    if (_ReceiveQueue.Count > 0)
                        RXtask = ReceiveTask();

                if (dispatcherTimer_Config.send_apt < dispatcherTimer_Config.send_apt_max)
                {
                    dispatcherTimer_Config.send_apt++;
                }
                else
                {
                    dispatcherTimer_Config.send_apt = 0;
                    send();
                }
            }

            dispatcherTimer.Start();
        }

        Task RXtask;
        /// <summary>
        /// Drains _ReceiveQueue on a thread-pool thread, holding the lock only while dequeuing so
        /// the tick can keep adding frames during parsing, and ends once the queue is empty. Since
        /// CMD_Parser runs off the UI thread, its label changes go through the dispatcher. Each run
        /// also sets the whole process's priority class to RealTime.
        /// </summary>
        Task ReceiveTask()
        {
            return Task.Run(() =>
            {
                Process.GetCurrentProcess().PriorityClass = ProcessPriorityClass.RealTime;

                while (true)
                {
                    string frame;
                    lock (_ReceiveQueue)
                    {
                        if (_ReceiveQueue.Count == 0)
                            break;
                        frame = _ReceiveQueue.Dequeue();
                    }
                    CMD_Parser(frame);
                }

            });
        }

        /// <summary>
        /// SetCommand waits while the queue holds this many commands or more; the motor methods and
        /// the i0 poll enqueue without that check.
        /// </summary>
        const int MAXQUEUE = 10;
        private ConcurrentQueue<string> _SendQueue;         // Queue welches alle Zuschickende Informationen speichert 
        private Queue<string> _ReceiveQueue;

        private SerialPort VCP;
        private string _DevPort;
        private string _LastError;
        private DispatcherTimer dispatcherTimer;
        private DispatcherTimer TimeOut;
        private DispatcherTimer WDT;

        public struct _dispatcherTimer_Config
        {
            public int send_apt_max;
            public int send_apt;
            public int send_time;
        }
        private _dispatcherTimer_Config dispatcherTimer_Config;

        /// <summary>
        /// In this class, queued commands leave only through GetMesswert, which send calls only for
        /// TypMFP2. With SelCh 0 each period writes one item, since lastCMD no longer matters. With
        /// SelCh 1, an empty queue and lastCMD 0, GetMesswert(0) writes a poll and sets lastCMD to
        /// 1, then GetMesswert(1) writes a second poll and sets it back to 0, so two i0 requests go
        /// out per period.
        /// </summary>
        private void send()
        {
            if ((VCP.IsOpen) && (lastCMD == 0) || (VCP.IsOpen) && (ChEn.SelCh == 0))
            {
                switch (DeviceTyp)
                {
                    case _RALVIDOR_DEVICE_TYP.TypMFP2: GetMesswert(0); break;
                }
            }

            if ((DeviceTyp == _RALVIDOR_DEVICE_TYP.TypMFP2) && (VCP.IsOpen) && (ChEn.SelCh != 0) && (lastCMD == 1) && (ChEn.SelCh == 1))
            {
                GetMesswert(1);
            }
        }

        private TextBox ExtTextBox;
        private TextBox ExtReceiveTextBox;

        private Label ExtDriveLabel;

        private TextBox ComTextBox;
        private TextBox SystemTextBox;
        /// <summary>
        /// Posts the write to the UI dispatcher, so it can be called from the parser task. Past
        /// 10000 characters, a span whose start and length both equal cmd.Length + dir.Length + 9
        /// is cut out before the new entry is appended with a 12-hour timestamp.
        /// </summary>
        private void Log_System(TextBox TextBox, string cmd, string dir)
        {
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() =>
                {
                    if ((TextBox != null) && (Debug.LoggingFlag))
                    {
                        if (TextBox.Text.Length > 10000)
                            TextBox.Text = TextBox.Text.Remove((cmd.Length + 9 + dir.Length), (cmd.Length + 9 + dir.Length));
                        TextBox.Text += dir + DateTime.Now.ToString("hh:mm:ss.fff") + " " + cmd;
                        TextBox.SelectionStart = TextBox.Text.Length;
                        TextBox.ScrollToEnd();
                    }
                    return;
                }));

        }

        /// <summary>
        /// Reads every byte currently buffered and turns each into the char with the same code, so
        /// bytes above 127 become U+0080–U+00FF rather than being decoded. The text is appended
        /// under _sReceiveLock and also written to the console.
        /// </summary>
        private void ReceiveEvent(object p1, SerialDataReceivedEventArgs p2)
        {
            string str = "";
            int i = 0;
            if (VCP.IsOpen)
            {
                if (VCP.BytesToRead > 0)
                {
                    SerialPort port = (SerialPort)p1;
                    byte[] buffer = new byte[port.BytesToRead];

                    port.Read(buffer, 0, buffer.Length);
                    do
                    {
                        str += Convert.ToChar(buffer[i]);
                        i += 1;
                    } while (i < buffer.Length);
                    lock (_sReceiveLock)
                    {
                        _sReceive += str;
                    }
                    Console.WriteLine(str);
                }
            }
        }
        #endregion

        #region CMD_Send
        /// <summary>
        /// Blocks the caller while 10 or more commands wait, pumping the dispatcher on the UI
        /// thread and sleeping in 20 ms steps elsewhere. A command given while
        /// the port is closed is dropped.
        /// </summary>
        public void SetCommand(string cmd)
        {
            if (VCP.IsOpen)
            {
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    if (dispatcherTimer.Dispatcher.CheckAccess())
                        DoEvents.Do();
                    else
                        Thread.Sleep(20);
                }
                // The same queue object is locked by GetMesswert and the motor methods, so this
                // enqueue does not fall between their check-and-enqueue or dequeue steps.
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }

        /// <summary>
        /// Enqueues the stop command directly, without SetCommand's open-port check and queue
        /// limit, so it is queued even while the port is closed. It goes out with the next
        /// GetMesswert write; a "c,ok" reply turns the drive label green and clears DriveState.
        /// </summary>
        public void MotorStop()
        {
            this._SendQueue.Enqueue("c");
        }

        public _PosArt PosiArt { get; set; }
        public _PosTyp PosiTyp { get; set; }
        public _brush brush { get; set; }
        /// <summary>
        /// Normalises the distance to a dot decimal: an empty string means 0, the text is parsed
        /// and printed in the current culture, then ',' becomes '.'. Example: "1,5" under a German
        /// culture gives 1.5 and then "1.5". A parse failure is swallowed and nothing is queued.
        /// </summary>
        public void MotorPositionUp(string MMpos)
        {
            try
            {
                MMpos = Convert.ToString(
                    double.Parse(MMpos == "" ? "0" : MMpos), CultureInfo.CurrentCulture).Replace(',', '.');

                this.MotorPositionUpCMD(MMpos);

            }
            catch { }
        }
        /// <summary>
        /// Builds the command from PosiArt and PosiTyp as listed at _PosArt. MMpos is a string, so
        /// {0:N6} inserts it unchanged: "1.5" with Realtiv and speed gives "p4,1.5". Queuing sets
        /// ActiveCMD to wait_ok until a p3–p6 reply arrives.
        /// </summary>
        public void MotorPositionUpCMD(string MMpos)
        {
            string SendString = "";
            switch (this.PosiArt)
            {
                case _PosArt.Absolut:
                    if (this.PosiTyp == _PosTyp.speed)
                    {
                        SendString = String.Format("p3,{0:N6}", MMpos);
                    }
                    if (this.PosiTyp == _PosTyp.exactly)
                    {
                        SendString = String.Format("p5,{0:N6}", MMpos);
                    }
                    break;
                case _PosArt.Realtiv:
                    if (this.PosiTyp == _PosTyp.speed)
                    {
                        SendString = String.Format("p4,{0:N6}", MMpos);
                    }
                    if (this.PosiTyp == _PosTyp.exactly)
                    {
                        SendString = String.Format("p6,{0:N6}", MMpos);
                    }
                    break;
            }
            if (SendString.Length > 0)
            {
                _lastcmd = SendString;
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                System.Diagnostics.Trace.WriteLine(SendString + " " + DateTime.Now.ToString("hh:mm:ss.F"));
                lock (this._SendQueue)
                {
                    this._SendQueue.Enqueue(SendString);
                }
            }
        }

        /// <summary>
        /// Turns a raw reading into display text. It applies CalcType (1 negates, 2 multiplies by
        /// Coeff, 3 and 4 add or subtract the reading of channel calcChannel, 5 negates and adds
        /// it), then the unit factor, then the temperature term, then rounds to Res places. It
        /// colours the labels and stores the result in Value. Example: 1.5 with CalcType 2, Coeff
        /// 2, Unit 1 and Res 4 becomes 3.0, then 0.003, giving "0.0030".
        /// </summary>
        public string MathCalc(int channel, double TempVal)
        {
            string tmpErg = "";
            switch (Kanal[channel].CalcType)
            {
                case 1: TempVal *= -1; break;
                case 2: TempVal *= Kanal[channel].Coeff; break;
                // The other channel's Messwert string is parsed in the current culture, as
                // DisplayValue stores it.
                case 3: TempVal += Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert); break;
                case 4: TempVal -= Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert); break;
                case 5: TempVal = (TempVal * -1) + Convert.ToDouble(Kanal[Kanal[channel].calcChannel].Messwert); break;
                default: break;
            }

            // Units 0 and 2 and any unlisted code leave the value unchanged; the listed cases
            // scale by the factor shown.
            switch (Kanal[channel].Unit)
            {
                case 1: TempVal /= 1000; break;         // mm auf µm
                case 3: TempVal *= 1000; break;         // µm auf mm
                case 4: TempVal *= 0.0393701; break;    // mm  auf in
                case 5: TempVal *= 39.37007874; break;  // µm  auf in
                case 6: TempVal *= 39370.07874; break;  // mm  auf in
            }

            // TKState 1 adds TKVal and 2 subtracts it; any other value, including 0 and -1, leaves
            // the value alone.
            if (Kanal[channel].TKState == 1)
                TempVal += Kanal[channel].TKVal;
            else if (Kanal[channel].TKState == 2)
                TempVal -= Kanal[channel].TKVal;

            // Res outside 0–6 leaves tmpErg empty and the value unrounded. The N formats use the
            // current culture and insert group separators: 1234.5 with Res 2 gives "1,234.50"
            // under an English culture.
            switch (Kanal[channel].Res)
            {
                case 0:
                    TempVal = Math.Round(TempVal); tmpErg = String.Format("{0:N0}", TempVal); break;
                case 1:
                    TempVal = Math.Round(TempVal, 1); tmpErg = String.Format("{0:N1}", TempVal); break;
                case 2:
                    TempVal = Math.Round(TempVal, 2); tmpErg = String.Format("{0:N2}", TempVal); break;
                case 3:
                    TempVal = Math.Round(TempVal, 3); tmpErg = String.Format("{0:N3}", TempVal); break;
                case 4:
                    TempVal = Math.Round(TempVal, 4); tmpErg = String.Format("{0:N4}", TempVal); break;
                case 5:
                    TempVal = Math.Round(TempVal, 5); tmpErg = String.Format("{0:N5}", TempVal); break;
                case 6:
                    TempVal = Math.Round(TempVal, 6); tmpErg = String.Format("{0:N6}", TempVal); break;
            }

            //red letters
            if (TempVal < Kanal[channel].LTolerance)
            {
                this.Brush_Foreground_BorderLT(channel, _brush.red);
                Brush_Foreground_Value(channel, _brush.red);
            }
            else this.Brush_Foreground_BorderLT(channel, _brush.black);

            if (TempVal > Kanal[channel].UTolerance)
            {
                this.Brush_Foreground_BorderUT(channel, _brush.red);
                Brush_Foreground_Value(channel, _brush.red);
            }
            else this.Brush_Foreground_BorderUT(channel, _brush.black);

            if ((TempVal < Kanal[channel].UTolerance) && (TempVal > Kanal[channel].LTolerance))
                Brush_Foreground_Value(channel, _brush.black);

            // Value holds the processed reading, not the raw one, and DisplayValue compares it
            // with Max and Min.
            Kanal[channel].Value = TempVal;
            return tmpErg;
        }

        /// <summary>
        /// Posted with BeginInvoke, so it can be called from the parser task. The label is looked
        /// up when the action runs, so a label cleared in between is skipped.
        /// </summary>
        private void Brush_Foreground_Value(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (Kanal[channel].lbMesswert != null)
                    {
                        SolidColorBrush brush;
                        switch (int_brush)
                        {
                            case _brush.green:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60"); break;
                            case _brush.white:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                            case _brush.red:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000"); break;
                            case _brush.black:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF000000"); break;
                            default:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                        }
                        Kanal[channel].lbMesswert.Foreground = brush;
                    }
                    return;
                }));
        }
        /// <summary>
        /// Same as Brush_Foreground_Value, for the upper tolerance label.
        /// </summary>
        private void Brush_Foreground_BorderUT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (Kanal[channel].lbBorderUT != null)
                    {
                        SolidColorBrush brush;
                        switch (int_brush)
                        {
                            case _brush.green:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60"); break;
                            case _brush.white:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                            case _brush.red:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000"); break;
                            case _brush.black:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF000000"); break;
                            default:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                        }
                        Kanal[channel].lbBorderUT.Foreground = brush;
                    }
                    return;
                }));
        }
        /// <summary>
        /// Same as Brush_Foreground_Value, for the lower tolerance label.
        /// </summary>
        private void Brush_Foreground_BorderLT(int channel, _brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (Kanal[channel].lbBorderLT != null)
                    {
                        SolidColorBrush brush;
                        switch (int_brush)
                        {
                            case _brush.green:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60"); break;
                            case _brush.white:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                            case _brush.red:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000"); break;
                            case _brush.black:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF000000"); break;
                            default:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                        }
                        Kanal[channel].lbBorderLT.Foreground = brush;
                    }
                    return;
                }));
        }

        /// <summary>
        /// In Realtiv mode a positive distance is negated so the move goes the other way; negative
        /// input and any Absolut position pass unchanged. Example: "2" in Realtiv speed mode queues
        /// "p4,-2". The number is normalised as in MotorPositionUp, and parse failures are
        /// swallowed.
        /// </summary>
        public void MotorPositionDown(string MMpos)
        {
            try
            {
                double temp = double.Parse(MMpos == "" ? "0" : MMpos);
                if ((temp > 0) && (this.PosiArt == _PosArt.Realtiv))
                    temp *= -1;
                MMpos = Convert.ToString(temp, CultureInfo.CurrentCulture).Replace(',', '.');
                this.MotorPositionDownCMD(MMpos);

            }
            catch{}
        }
        /// <summary>
        /// Same command table and bookkeeping as MotorPositionUpCMD; the sign was already applied
        /// by MotorPositionDown.
        /// </summary>
        public void MotorPositionDownCMD(string MMpos)
        {
            string SendString = "";
            switch (this.PosiArt)
            {
                case _PosArt.Absolut:
                    if (this.PosiTyp == _PosTyp.speed)
                    {
                        SendString = String.Format("p3,{0:N6}", MMpos);
                    }
                    if (this.PosiTyp == _PosTyp.exactly)
                    {
                        SendString = String.Format("p5,{0:N6}", MMpos);
                    }
                    break;
                case _PosArt.Realtiv:
                    if (this.PosiTyp == _PosTyp.speed)
                    {
                        SendString = String.Format("p4,{0:N6}", MMpos);
                    }
                    if (this.PosiTyp == _PosTyp.exactly)
                    {
                        SendString = String.Format("p6,{0:N6}", MMpos);
                    }
                    break;
            }
            if (SendString.Length > 0)
            {
                _lastcmd = SendString;
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                System.Diagnostics.Trace.WriteLine(SendString + " " + DateTime.Now.ToString("hh:mm:ss.F"));
                lock (this._SendQueue)
                {
                    this._SendQueue.Enqueue(SendString);
                }
            }
        }

        /// <summary>
        /// Queues "p3,0", the Absolut+speed command to position 0, whatever PosiArt and PosiTyp
        /// are, and marks the drive as waiting for its reply.
        /// </summary>
        public void MotorInit()
        {
            string SendString = String.Format("p3,0");
            if (SendString.Length > 0)
            {
                MOT_Status[0].ActiveCMD = _drivestate.wait_ok;
                _lastcmd = SendString;
                lock (this._SendQueue)
                {
                    this._SendQueue.Enqueue(SendString);
                }
            }
        }
        /// <summary>
        /// Requests register cmd1, given as hex digits without the 0x prefix, and pumps the
        /// dispatcher until the parser sets SettingsMFP.Read or six WDT ticks of 300 ms, about 1.8
        /// s, have passed.
        /// </summary>
        public double RegBin(string cmd1)
        {
            double TempVal = 0;
            int TimeOut = 6;

            SettingsMFP.Read = false;
            SettingsMFP.Val = "";
            SetCommand("REGR,0x" + cmd1);
            apt = 0;
            this.WDT.Start();
            while ((apt < TimeOut) && (!this.SettingsMFP.Read))
            {
                DoEvents.Do();
            }
            this.WDT.Stop();

            if ((this.SettingsMFP.Read) && (SettingsMFP.Val != ""))
            {
                String strBinVal = Convert.ToString(Convert.ToInt64(SettingsMFP.Val, 16), 2);
            }
            return TempVal;
        }

        /// <summary>
        /// Sends cmd and waits up to six WDT ticks, about 1.8 s, for a matching reply. The reply
        /// matches only when the parser has set Read and its cmd equals the text before the first
        /// comma of the request; replies set cmd for REGR error and offset registers and for ipk.
        /// Returns the reply's value, or "0" on timeout.
        /// </summary>
        public string GetSettings(string cmd)
        {
            SettingsMFP.Read = false;
            SettingsMFP.Val = "";
            SettingsMFP.cmd = "";

            SetCommand(cmd);
            int TimeOut = 6;
            string TempVal = "";
            string[] Antwort = cmd.Split(',');

            this.apt = 0;
            System.Console.WriteLine("WDT_Timer Start  @ " + DateTime.Now.ToString("hh:mm:ss.fff"));
            this.WDT.Start();
            // Pumping the dispatcher keeps the poll timer sending and parsing and lets WDT advance
            // apt. Example: GetSettings("REGR,0x68") ends when the I1_OFFSET reply sets cmd
            // "REGR", and returns that reply's third field.
            while ((this.apt < TimeOut) && ((!SettingsMFP.Read) || (Antwort[0] != SettingsMFP.cmd)))
            {
                DoEvents.Do();
            }
            this.WDT.Stop();
            System.Console.WriteLine("WDT_Timer Stop  @ " + DateTime.Now.ToString("hh:mm:ss.fff"));
            if (this.apt >= TimeOut)
            {
                TempVal = "0";
            }
            else
            {
                TempVal = SettingsMFP.Val;
            }

            return TempVal;
        }

        /// <summary>
        /// Sends cmd and waits up to six WDT ticks for any reply that sets SettingsMFP.Read,
        /// without checking which command answered; returns nothing either way.
        /// </summary>
        public void SetReg(string cmd)
        {
            int TimeOut = 6;
            SettingsMFP.Read = false;
            SetCommand(cmd);
            this.apt = 0;
            this.WDT.Start();
            while ((this.apt < TimeOut) && (!SettingsMFP.Read))
            {
                DoEvents.Do();
            }
            this.WDT.Stop();
        }
        #endregion

        #region CMD_Parser
        //Wait for answer
        private void WDT_Tick(object sender, EventArgs e) { this.apt++; }

        public string ConfValue = "";
        /// <summary>
        /// Filled by ip1–ip13 replies, reply n going to index n-1; the array has 15 slots.
        /// </summary>
        public string[] IPvalueID = new string[15];
        public string Registervalue = "";

        /// <summary>
        /// Handles one received frame on the parser task. The checksum is verified, the payload is
        /// split on commas, and the first field selects the reply type, which updates channels,
        /// motor state, device info or the SettingsMFP hand-off. A bad checksum drops the frame
        /// silently; an unknown type or any exception only logs "unknown cmd".
        /// </summary>
        private void CMD_Parser(string _recieve)
        {
            string[] Antwort;
            int Channel = 0;
            string temp = "";
            // Set before the checksum test, so any frame, even a corrupt one, counts as a
            // heartbeat for TimeOut_Tick.
            DeviceInformation.ConState = true;
            try
            {
                if (Check_Checksum(_recieve, ref temp))
                {
                    Antwort = temp.Split(',');
                    // One-shot echo: with DebugFlag set, a frame whose first field equals
                    // Debug.cmd, or any frame while RegFile is set, is appended to
                    // ExtReceiveTextBox (cleared past 1000 characters), and DebugFlag is then
                    // cleared.
                    if (((Debug.DebugFlag) && (Antwort[0] == Debug.cmd)) || ((Debug.DebugFlag) && (Debug.RegFile)))
                    {
                        Application.Current.Dispatcher.Invoke((Action)(() =>
                        {
                            if (ExtReceiveTextBox.Text.Length > 1000)
                                ExtReceiveTextBox.Clear();
                            ExtReceiveTextBox.Text += _recieve;
                            ExtReceiveTextBox.SelectionStart = ExtReceiveTextBox.Text.Length;
                            ExtReceiveTextBox.ScrollToEnd();
                        }));
                        Debug.DebugFlag = false;
                    }
                    switch (Antwort[0])
                    {
                        case "e30":
                            break;
                        // Measurement of channel 0. An "error" reply shows "error" plus the third
                        // field on the reading label; any other value goes through DisplayValue.
                        case "i0":
                            Channel = 0;
                            if (Antwort[1] == "error")
                            {
                                if (Kanal[Channel].lbMesswert != null)
                                    Application.Current.Dispatcher.Invoke((Action)(() =>
                                    {
                                        Kanal[Channel].lbMesswert.Content = Antwort[1] + " " + Antwort[2];
                                    }));
                            }
                            else
                            {
                                DisplayValue(Channel, Antwort[1]);
                            }
                            break;
                        // Reply to a digital-device query: "query received" and "error" set the
                        // state, anything else is parsed as an invariant-culture number into Value
                        // with state OK.
                        case "i3":
                            switch (Antwort[1])
                            {
                                case "query received": DigitalDevice.State = _RALVIDORConnect_State.Anfrage; break;
                                case "error": DigitalDevice.State = _RALVIDORConnect_State.Fehler; break;
                                default:
                                    DigitalDevice.Value = Convert.ToDouble(Antwort[1], CultureInfo.InvariantCulture);
                                    DigitalDevice.State = _RALVIDORConnect_State.OK;
                                    break;

                            }
                            break;
                        case "IPREGR":
                            Registervalue = Antwort[1];
                            break;
                        // The number after "ip" becomes ParID and the index into IPvalueID.
                        // Example: "ip7,12.5" stores "12.5" at IPvalueID[6].
                        case "ip1": case "ip2": case "ip3": case "ip4": case "ip5": case "ip6": case "ip7":
                        case "ip8": case "ip9": case "ip10": case "ip11": case "ip12": case "ip13":
                            ParID = Convert.ToInt16(Antwort[0].Substring(2));
                            IPvalueID[ParID - 1] = Antwort[1];
                            break;
                        // Fields 1–5 are current value, minimum, maximum, zero value and zero
                        // range. Refresh is set after an "error" reply too, with the numbers
                        // unchanged.
                        case "ij":
                            if (Antwort[1] != "error")
                            {

                                Joystick[0].Aktuell = Convert.ToInt16(Antwort[1]);
                                Joystick[0].Min = Convert.ToInt16(Antwort[2]);
                                Joystick[0].Max = Convert.ToInt16(Antwort[3]);
                                Joystick[0].Nullwert = Convert.ToInt16(Antwort[4]);
                                Joystick[0].Nullbereich = Convert.ToInt16(Antwort[5]);
                               
                            }
                            Joystick[0].Refresh = true;
                            break;
                        // Free-text identity; Wait_COM_Ident reads its first space-separated word.
                        case "i?":
                            DeviceInformation.FWversion = Antwort[1];
                            try { string[] FWversionString = DeviceInformation.FWversion.Split(' '); }
                            catch { }
                            break;
                        // Reply to a motion command: "ok" turns the drive label green, sets
                        // DriveState and ActiveCMD ok and clears _lastcmd; "r" gives white and
                        // ready; "a" gives red and limit; "error" sets error without recolouring.
                        // Other values change nothing.
                        case "p2":      //motion.SP,.AC,.TOL,.ZERO,.DEC,.RET,.JMDST
                            switch (Antwort[1])
                            {
                                case "ok":
                                    Brush_External_Drive_Label(_brush.green);
                                    MOT_Status[0].DriveState = true;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    _lastcmd = "";
                                    break;
                                case "r":
                                    Brush_External_Drive_Label(_brush.white);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                                case "a":
                                    Brush_External_Drive_Label(_brush.red);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.limit;
                                    break;
                                case "error":
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        // p3 to p6 answer the position commands queued by the motor methods and
                        // are handled exactly like p2.
                        case "p3":
                            switch (Antwort[1])
                            {
                                case "ok":
                                    Brush_External_Drive_Label(_brush.green);
                                    MOT_Status[0].DriveState = true;
                                    MOT_Status[0].state = Antwort[1];
                                    _lastcmd = "";
                                    MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "r":
                                    Brush_External_Drive_Label(_brush.white);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                                case "a":
                                    Brush_External_Drive_Label(_brush.red);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.limit;
                                    break;
                                case "error":
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        case "p4":
                            switch (Antwort[1])
                            {
                                case "ok":
                                    Brush_External_Drive_Label(_brush.green);
                                    MOT_Status[0].DriveState = true;
                                    MOT_Status[0].state = Antwort[1];
                                    _lastcmd = "";
                                    MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "r":
                                    Brush_External_Drive_Label(_brush.white);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                                case "a":
                                    Brush_External_Drive_Label(_brush.red);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.limit;
                                    break;
                                case "error":
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        case "p5":
                            switch (Antwort[1])
                            {
                                case "ok":
                                    Brush_External_Drive_Label(_brush.green);
                                    MOT_Status[0].DriveState = true;
                                    MOT_Status[0].state = Antwort[1];
                                    _lastcmd = "";
                                    MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "r":
                                    Brush_External_Drive_Label(_brush.white);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                                case "a":
                                    Brush_External_Drive_Label(_brush.red);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.limit;
                                    break;
                                case "error":
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        case "p6":
                            switch (Antwort[1])
                            {
                                case "ok":
                                    Brush_External_Drive_Label(_brush.green);
                                    MOT_Status[0].DriveState = true;
                                    MOT_Status[0].state = Antwort[1];
                                    _lastcmd = "";
                                    MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "r":
                                    Brush_External_Drive_Label(_brush.white);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.ready;
                                    break;
                                case "a":
                                    Brush_External_Drive_Label(_brush.red);
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.limit;
                                    break;
                                case "error":
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        // Same ok/error handling as the motion replies, without touching the drive
                        // label.
                        case "IDR":
                            switch (Antwort[1])
                            {
                                case "ok":
                                    MOT_Status[0].DriveState = true;
                                    MOT_Status[0].state = Antwort[1];
                                    _lastcmd = "";
                                    MOT_Status[0].ActiveCMD = _drivestate.ok;
                                    break;
                                case "error":
                                    MOT_Status[0].DriveState = false;
                                    MOT_Status[0].state = Antwort[1];
                                    MOT_Status[0].ActiveCMD = _drivestate.error;
                                    break;
                            }
                            break;
                        // The second field is the register address in hex and the third its value,
                        // usually also hex. Only some registers set SettingsMFP.Read; the others
                        // update state or do nothing.
                        case "REGR":
                            uint currRegister = Convert.ToUInt32(Antwort[1], 16);
                            switch (currRegister)
                            {
                                case (uint)_RegAdr.I1_CFG1: /*Adr 124*/
                                    break;
                                case (uint)_RegAdr.I1_CFG2: /*Adr 128*/
                                    break;
                                case (uint)_RegAdr.I2_CFG0: /*Adr 176*/
                                    break;
                                case (uint)_RegAdr.I2_CFG1: /*Adr 188*/
                                    break;
                                case (uint)_RegAdr.I2_CFG2: /*Adr 192*/
                                    break;
                                case (uint)_RegAdr.M1_SelInput: /*Adr 2464*/
                                    break;
                                // Stores the raw value and sets Read, but leaves SettingsMFP.cmd
                                // and Val untouched.
                                case (uint)_RegAdr.DEV_TYPE: /*Adr 0*/
                                    DeviceInformation.Kennung = Antwort[2];
                                    SettingsMFP.Read = true;
                                    break;
                                // Hex value shown as eight decimal digits with leading zeros.
                                // Example: "0000007B" gives "00000123".
                                case (uint)_RegAdr.DEV_SNR: /*Adr 4*/
                                    DeviceInformation.Seriennummer = String.Format("{0:00000000}", uint.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber));
                                    break;
                                case (uint)_RegAdr.FW_VER: /*Adr 8*/
                                    DeviceInformation.FWversion = String.Format("{0}.{1}.{2}.{3}",
                                                                ushort.Parse(Antwort[2].Substring(0, 2),
                                                                    System.Globalization.NumberStyles.HexNumber),
                                                                ushort.Parse(Antwort[2].Substring(2, 2),
                                                                    System.Globalization.NumberStyles.HexNumber),
                                                                ushort.Parse(Antwort[2].Substring(4, 2),
                                                                    System.Globalization.NumberStyles.HexNumber),
                                                                ushort.Parse(Antwort[2].Substring(6, 2),
                                                                    System.Globalization.NumberStyles.HexNumber));
                                    try { string[] FWversionString = DeviceInformation.FWversion.Split('.'); }
                                    catch { }
                                    break;
                                // Keeps only the top byte as lower-case hex without padding.
                                // Example: "1A000000" gives "1a" and "05000000" gives "5". The
                                // full value also goes to the hand-off for GetSettings.
                                case (uint)_RegAdr.ErrReg_X1: 
                                    uint Tempaktuell = (uint.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber) & 0xFF000000) >> 24;
                                    Kanal[0].Errorcode = Convert.ToString(Tempaktuell, 16);
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                case (uint)_RegAdr.ErrReg_X2: 
                                    uint Tempaktuell2 = (uint.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber) & 0xFF000000) >> 24;
                                    Kanal[1].Errorcode = Convert.ToString(Tempaktuell2, 16);
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                // These error registers keep the whole raw value instead of the
                                // top byte.
                                case (uint)_RegAdr.ErrReg_Y1:
                                    Kanal[2].Errorcode = Antwort[2];
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                case (uint)_RegAdr.ErrReg_Y2:
                                    Kanal[3].Errorcode = Antwort[2];
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                case (uint)_RegAdr.ErrReg_A:
                                    Kanal[4].Errorcode = Antwort[2];
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                case (uint)_RegAdr.ErrReg_B:
                                    Kanal[5].Errorcode = Antwort[2];
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                // The six offset registers only fill the hand-off, so GetSettings
                                // returns the raw value.
                                case (uint)_RegAdr.I1_OFFSET: /*Adr 104 ex. IND1.L1.OFFSET*/
                                case (uint)_RegAdr.I2_OFFSET: /*Adr 168 ex. IND1.L2.OFFSET*/
                                case (uint)_RegAdr.E1_OFFSET: /*Adr 232 ex. EXT1.L1.OFFSET*/
                                case (uint)_RegAdr.E2_OFFSET: /*Adr 280 ex. EXT2.L1.OFFSET*/
                                case (uint)_RegAdr.L1_OFFSET: /*Adr 328 ex. LVDT1.L1.OFFSET*/
                                case (uint)_RegAdr.L2_OFFSET: /*Adr 376 ex. LVDT2.L1.OFFSET*/
                                    SettingsMFP.Read = true;
                                    SettingsMFP.cmd = Antwort[0];
                                    SettingsMFP.Val = Antwort[2];
                                    break;
                                case (uint)_RegAdr.I1_CFG0: /*Adr 112*/
                                    uint Temp_test = Convert.ToUInt32(Antwort[2], 16);
                                    break;
                                // Status recolours labels, so it is assigned synchronously on the
                                // UI thread and the parser task waits for it.
                                case (uint)_RegAdr.TRG_Status: /*Adr 2336 ex. BUS.Trigger_STMFP*/
                                    Application.Current.Dispatcher.Invoke((Action)(() =>
                                    {
                                        TRG_Status.Status = uint.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                    }));
                                    break;
                                // As for TRG_Status, MxStatus touches labels and is set through
                                // Invoke.
                                case (uint)_RegAdr.M1_Status:             /*Adr 2448*/
                                    Application.Current.Dispatcher.Invoke((Action)(() =>
                                    {
                                        MOT_Status[0].MxStatus = uint.Parse(Antwort[2], System.Globalization.NumberStyles.HexNumber);
                                    }));
                                    break;
                                default: break;
                            }
                            break;
                        // Stop confirmation: the drive label turns green and DriveState is
                        // cleared; other answers are ignored.
                        case "c":
                            if (Antwort[1] == "ok")
                            {
                                Brush_External_Drive_Label(_brush.green);
                                MOT_Status[0].DriveState = false;
                            }
                            break;
                        // Any value other than "0" counts as driving.
                        case "ips":
                            if (Antwort[1] == "0")
                                MOT_Status[0].DriveState = false;
                            else
                                MOT_Status[0].DriveState = true;
                            break;
                        // An error reply sets Error and leaves Num, Coeff, Value, RealVal and
                        // Refresh as they were; a good reply does not reset Error.
                        case "ipt":
                            if (Antwort[1] != "error")
                            {
                                // The reply uses a dot decimal, so it is parsed with the invariant
                                // culture.
                                AdjTable.Num = Convert.ToInt32(Antwort[1]);
                                AdjTable.Coeff = Convert.ToDouble(Antwort[2], CultureInfo.InvariantCulture);
                                AdjTable.Value = Convert.ToDouble(Antwort[3], CultureInfo.InvariantCulture);
                                AdjTable.RealVal = Convert.ToDouble(Antwort[4], CultureInfo.InvariantCulture);
                                AdjTable.Refresh = _RALVIDORConnect_State.Gelesen;
                                
                            }
                            else
                                AdjTable.Error = true;
                            break;
                        // Fills the hand-off and sets Read last, so GetSettings("ipk,…") returns
                        // the second field.
                        case "ipk":
                            SettingsMFP.Val = Antwort[1];
                            SettingsMFP.cmd = Antwort[0];
                            SettingsMFP.Read = true;
                            break;
                        // Any answer other than "ok" sets Fehler.
                        case "spt":
                            if (Antwort[1] == "ok")
                                AdjTable.Refresh = _RALVIDORConnect_State.OK;
                            else
                                AdjTable.Refresh = _RALVIDORConnect_State.Fehler;
                            break;


                        // Reply types not listed above are logged and otherwise ignored.
                        default:
                            _LastError = "unknown cmd";
                            Log_System(SystemTextBox, _LastError, "\r");
                            break;
                    }
                }
            }
            catch
            {
                // Index and parse exceptions from short or malformed payloads end here with the
                // same message as an unknown type.
                _LastError = "unknown cmd";
                Log_System(SystemTextBox, _LastError, "\r");
            }
        }

        /// <summary>
        /// Posted with BeginInvoke, so the parser task can call it without waiting. Black has no
        /// case of its own and gives white through the default.
        /// </summary>
        private void Brush_External_Drive_Label(_brush int_brush)
        {
            Application.Current.Dispatcher.BeginInvoke(
                System.Windows.Threading.DispatcherPriority.Normal,
                new Action(() =>
                {
                    if (ExtDriveLabel != null)
                    {
                        SolidColorBrush brush;
                        switch (int_brush)
                        {
                            case _brush.green:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FF00DC60"); break;
                            case _brush.white:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                            case _brush.red:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFDE0000"); break;
                            default:
                                brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#FFFFFFFF"); break;
                        }
                        ExtDriveLabel.Background = brush;
                    }
                    return;
                }));
        }

        /// <summary>
        /// Parses a channel-0 reading, stores it as current-culture text in Messwert, runs MathCalc
        /// and then, synchronously on the UI thread, shows the result and updates Max and Min. Any
        /// exception puts "error" on the reading label instead.
        /// </summary>
        private void DisplayValue(int channel, string value)
        {          
            string TempString = "";

            try
            {
                // TypPU23 replies carry text around the number: the part after the first ':' is
                // cut at the first 'u', trimmed, parsed and divided by 1000. Example: "X: 1234 um"
                // gives "1234" and then 1.234.
                if ((this.DeviceTyp == _RALVIDOR_DEVICE_TYP.TypPU23) && (this.PU42.CMD == 0))   //Fix for PU23
                {
                    var tempssssss = value.Split(':');
                    var substrings = tempssssss[1].Split('u');
                    TempString = substrings[0].Trim();
                    double TempVal = Convert.ToDouble(TempString, CultureInfo.InvariantCulture) / 1000;
                    TempString = Convert.ToString(TempVal, CultureInfo.CurrentCulture);
                    this.Kanal[channel].Messwert = TempString;
                }
                else
                {                   
                    double TempVal = Convert.ToDouble(value, CultureInfo.InvariantCulture);
                    TempString = Convert.ToString(TempVal, CultureInfo.CurrentCulture);
                    this.Kanal[channel].Messwert = TempString;
                }

                // Messwert is read back in the current culture, the same culture it was just
                // written in, so the number survives the round trip.
                this.Kanal[channel].Value = Convert.ToDouble(Kanal[channel].Messwert, CultureInfo.CurrentCulture);
                TempString = MathCalc(channel, Kanal[channel].Value);

                // Max and Min advance only while their labels are bound, so an unbound label also
                // stops the extreme from being tracked. Both compare the processed Value from
                // MathCalc, and the text shown is MathCalc's formatted string.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    if (Kanal[channel].lbMesswert != null)
                        Kanal[channel].lbMesswert.Content = TempString;  //Anzeige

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
                // Replaces the reading with "error"; Max, Min and the colours keep their last
                // values.
                Application.Current.Dispatcher.Invoke((Action)(() =>
                {
                    if (Kanal[channel].lbMesswert != null)
                        Kanal[channel].lbMesswert.Content = "error";
                })); 
            }
        }

        #endregion
        #endregion
    }
}
