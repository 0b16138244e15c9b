/*
 * Drives a serial measuring device over a COM port. Queued commands are wrapped as STX ESC text
 * ETX and written one at a time, while received bytes are collected, cut into STX…ETX frames and
 * parsed into four readings that are shown in WPF labels. Three DispatcherTimers on the UI thread
 * share the work: Com_dispatcherTimer (20 ms) cuts frames, starts a background parse task and
 * paces sending; apt_Com (100 ms) ends the short reply wait used by Open; TimeOut (1 s) checks
 * that a frame arrived since its last tick and otherwise closes and reopens the port with a port
 * scan. The raw buffer is filled on the serial port's event thread and guarded by _receiveLock.
 * SetCommand drops commands while the port is closed, so Open must succeed first.
 */
using RALVIDOR;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Collections.Concurrent;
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
    /// Its DispatcherTimers are created in the constructor with the parameterless DispatcherTimer
    /// constructor, which binds them to the current thread's dispatcher, so the instance must be
    /// created on the UI thread that is to run them.
    /// </summary>
    public class Dev_Com_RE06
    {
        /// <summary>
        /// LoggingFlag gates every write made by Log_System; while it is false nothing reaches
        /// either text box.
        /// </summary>
        public struct _Debug
        {
            public bool DebugFlag;
            public bool LoggingFlag;
            public string cmd;
            public bool RegFile;
        }

        /// <summary>
        /// ConState works as a heartbeat: CMD_Parser sets it true for each frame that reaches its
        /// command switch and TimeOut_Tick clears it every second, so on a tick it is false only if
        /// no such frame came in during the last interval.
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
        /// One reading: Val holds the parsed and, for some channels, scaled number; str holds its
        /// display text; cmd holds the frame's command letter; _new is set when a frame updates it;
        /// error holds the Strahlunterbrechung text set by a 'k' frame; lbMesswert is the optional
        /// label that shows the value.
        /// </summary>
        public struct _ReadPar
        {
            public double Val;
            public double Val_mm;
            public string str;
            public string cmd;
            public string error;
            public bool _new;
            public bool _en;
            public System.Windows.Controls.Label lbMesswert;
        }

        public struct _VCPSettings
        {
            public string PortName;
            public int DataBits;
            public int BaudRate;
            public string StopBits;
            public string Handshake;
            public string Parity;
        }

        /// <summary>
        /// Paces sending: send_apt counts Com_dispatcherTimer ticks, and send_apt_max is the number
        /// of ticks in one send_time.
        /// </summary>
        public struct _dispatcherTimer_Config
        {
            public int send_apt_max;
            public int send_apt;
            public int send_time;
        }

        public SerialPort RE06_VCP;
        private string _DevPort_RE06;
        private string _LastError;

        /// <summary>
        /// Last status, set by Open, Close, send, TimeOut_Tick and the 'k' frame.
        /// </summary>
        private Error_Messages._Status _CS;
        /// <summary>
        /// Background task that drains _ReceiveQueue. A new one is started only after this one has
        /// completed, so at most one parser runs at a time and frames are handled in queue order.
        /// </summary>
        Task RXtask;

        private DispatcherTimer TimeOut;
        private DispatcherTimer Com_dispatcherTimer;
        private DispatcherTimer apt_Com;
        /// <summary>
        /// Upper bound of _SendQueue, enforced by SetCommand. The same value 10 also serves as the
        /// data length in CMD_Parser and in the log trimming offset.
        /// </summary>
        const int MAXQUEUE = 10;
        private BackgroundWorker worker;

        /// <summary>
        /// Commands waiting to be framed and written by send(), one per send interval.
        /// </summary>
        private ConcurrentQueue<string> _SendQueue;
        /// <summary>
        /// Complete STX…ETX frames cut from _sReceive on the UI thread and consumed by ReceiveTask;
        /// each access locks the queue itself.
        /// </summary>
        private Queue<string> _ReceiveQueue;
        /// <summary>
        /// Guards _sReceive between ReceiveEvent, which runs on the serial port's thread, and the
        /// frame cutting in Com_dispatcherTimer_Tick.
        /// </summary>
        private readonly object _receiveLock = new object();

        public _ReadPar Read_Ch_1;
        public _ReadPar Read_t1;
        public _ReadPar Read_t3;
        public _ReadPar Read_t6;

        /// <summary>
        /// apt_com counts apt_Com ticks; apt_com_rdy turns true when the count reaches apt_com_max,
        /// and that ends wait_com_ident.
        /// </summary>
        public int apt_com;
        public bool apt_com_rdy;

        _dispatcherTimer_Config dispatcherTimer_Config;
        public _DevInfo DeviceInformation;
        public _Debug Debug;
        private TextBox ComTextBox;
        private TextBox SystemTextBox;

        public _VCPSettings VCP;

        /// <summary>
        /// Empfangspuffer der seriellen Kommunikation
        /// </summary> 
        public string _sReceive = "";                      //Empfangene Zeichen
        /// <summary>
        /// With apt_Com ticking every 100 ms, a value of 5 gives a reply wait of about 600 ms (see
        /// apt_com_Tick).
        /// </summary>
        public int apt_com_max = 5;

        /// <summary>
        /// Stores the labels that CMD_Parser fills with the readings; CMD_Parser skips any label
        /// that is null.
        /// </summary>
        public void SetChannel_RE06(ref System.Windows.Controls.Label _extMess, ref System.Windows.Controls.Label _ext_t1, ref System.Windows.Controls.Label _ext_t3, ref System.Windows.Controls.Label _ext_t6)
        {
            Read_Ch_1.lbMesswert = _extMess;
            Read_t1.lbMesswert = _ext_t1;
            Read_t3.lbMesswert = _ext_t3;
            Read_t6.lbMesswert = _ext_t6;
        }

        /// <summary>
        /// These labels are coloured and captioned by Open, Close and TimeOut_Tick, and each is
        /// null-checked before use.
        /// </summary>
        public void SetConStateLabel(ref System.Windows.Controls.Label _lbConState, ref System.Windows.Controls.Label _lbConStateText)
        {
            DeviceInformation.lbConState = _lbConState;
            DeviceInformation.lbConStateText = _lbConStateText;
        }

        /// <summary>
        /// The first text box receives the in/out frame traffic, the second receives error and
        /// status messages.
        /// </summary>
        public void SetLoggingTB(ref System.Windows.Controls.TextBox _ExtComTB, ref System.Windows.Controls.TextBox _ExtDebugTB)
        {
            ComTextBox = _ExtComTB;
            SystemTextBox = _ExtDebugTB;
        }

        /// <summary>
        /// After this call Log_System writes nothing, because it needs a non-null text box.
        /// </summary>
        public void ClearLoggingTB()
        {
            ComTextBox = null;
            SystemTextBox = null;
        }

        /// <summary>
        /// Konstruktor
        /// </summary>

        public Dev_Com_RE06()
        {
            // Default identity values; the link starts in the disconnected state.
            DeviceInformation.Kennung = "00000000";
            DeviceInformation.Seriennummer = "00000000";
            DeviceInformation.FWversion = "0.0.0.0";
            DeviceInformation.ConState = false;

            _LastError = "";
            _CS = Error_Messages._Status.idle;
            // The port object is created once and reused: Open configures and reopens it, Close
            // only closes it.
            RE06_VCP = new SerialPort();

            _DevPort_RE06 = "COM1";

            // error must start as "" rather than null, because the 'N' case in CMD_Parser calls
            // Equals on it.
            Read_Ch_1.cmd = "";
            Read_Ch_1.Val = 0;
            Read_Ch_1._new = false;
            Read_Ch_1._en = true;
            Read_Ch_1.error = "";

            Read_t1.cmd = "";
            Read_t1.Val = 0;
            Read_t1._new = false;
            Read_t1._en = true;
            Read_t1.error = "";

            Read_t3.cmd = "";
            Read_t3.Val = 0;
            Read_t3._new = false;
            Read_t3._en = true;
            Read_t3.error = "";

            Read_t6.cmd = "";
            Read_t6.Val = 0;
            Read_t6._new = false;
            Read_t6._en = true;
            Read_t6.error = "";

            Com_dispatcherTimer = new DispatcherTimer();
            Com_dispatcherTimer.Tick += Com_dispatcherTimer_Tick;
            // 20 ms cycle for frame cutting and sending.
            Com_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 20);

            apt_Com = new DispatcherTimer();
            apt_Com.Tick += apt_com_Tick;
            // 100 ms for each count of the reply wait.
            apt_Com.Interval = new TimeSpan(0, 0, 0, 0, 100);

            TimeOut = new DispatcherTimer();
            TimeOut.Tick += TimeOut_Tick;
            // One-second connection watchdog.
            TimeOut.Interval = new TimeSpan(0, 0, 0, 1, 0);

            dispatcherTimer_Config.send_apt = 1;
            dispatcherTimer_Config.send_time = 100; //in ms
            // 100 / 20 = 5 ticks. Starting from send_apt = 1, the first send happens on the 5th
            // tick; after that the counter restarts at 0, so later sends come every 6th tick,
            // about 120 ms plus handling time.
            dispatcherTimer_Config.send_apt_max = dispatcherTimer_Config.send_time / Com_dispatcherTimer.Interval.Milliseconds;

            _SendQueue = new ConcurrentQueue<string>();
            _ReceiveQueue = new Queue<string>();

            // SerialPort raises DataReceived on a secondary thread, not the UI thread, which is
            // why ReceiveEvent only appends to _sReceive under a lock.
            RE06_VCP.DataReceived += (p1, p2) => ReceiveEvent(p1, p2);
        }

        /// <summary>
        /// Übergibt das Kommando dem Kommando-Buffer
        /// </summary>
        public void SetCommand(string cmd)
        {
            // Commands given while the port is closed are dropped without notice.
            if (RE06_VCP.IsOpen)
            {
                // Blocks the caller in 20 ms steps until the queue holds fewer than MAXQUEUE
                // entries; entries are removed only by send(), which Com_dispatcherTimer calls on
                // the UI dispatcher.
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    Thread.Sleep(20);
                }

                lock (_SendQueue)
                    _SendQueue.Enqueue(cmd);
            }
        }

        /// <summary>
        /// Queues the start-up commands in this fixed order. They leave one per send interval,
        /// roughly every 120 ms; nothing is queued while the port is closed.
        /// </summary>
        public void Init()
        {
            if (IsOpen() == 1)
            {
                SetCommand("Z00000");
                SetCommand("W1");
                SetCommand("f00002048");
                SetCommand("m00000256");
                SetCommand("B");
                SetCommand("N");
            }
        }

        /// <summary>
        /// Zeitüberwachung der Verbindung 
        /// </summary>
        private void TimeOut_Tick(object sender, EventArgs e)
        {
            // ConState is still false when no frame has been parsed since the previous tick, that
            // is, within the last second.
            if (!DeviceInformation.ConState)
            {
                // Red background and "disconnected" caption, the same as Close sets.
                SolidColorBrush brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                if (DeviceInformation.lbConState != null)
                {
                    DeviceInformation.lbConState.Background = brush;
                }
                if (DeviceInformation.lbConStateText != null)
                {
                    DeviceInformation.lbConStateText.Content = "disconnected";
                }

                _LastError = "RE06 Disconnected";
                _CS = Error_Messages._Status.disconnected;
                Log_System(SystemTextBox, _LastError, "");

                // Reconnects with a full port scan; in scan mode the com argument is ignored.
                // Close stops TimeOut, so TimeOut is restarted here when the scan fails, giving a
                // retry every second. A successful Open restarts it on its own. The 500 ms pause
                // blocks the UI thread.
                if (IsOpen() == 1)
                {
                    Close();
                    System.Threading.Thread.Sleep(500);
                    if (Open(true, "COM1") != 0)
                        TimeOut.Start();
                }
                else
                {
                    // The port is already closed here, so a scan is tried again. TimeOut was not
                    // stopped on this path and keeps ticking whatever the result.
                    Open(true, "COM1");
                }
            }

            // Resets the heartbeat for the next second. This also overwrites the true that a
            // successful Open within this same tick has just set.
            DeviceInformation.ConState = false;
        }

        /// <summary>
        /// Runs on the UI thread: cuts complete frames out of the raw buffer, hands them to a
        /// background parser and sends at most one queued command per send interval.
        /// </summary>
        void Com_dispatcherTimer_Tick(object sender, EventArgs e)
        {
            int STX = 0x02;
            int ETX = 0x03;

            // The timer is stopped during the body and restarted at the end, so each 20 ms
            // interval is counted from the end of one pass, not from its start.
            Com_dispatcherTimer.Stop();
            if (RE06_VCP.IsOpen)
            {
                // The lock covers the whole while loop, so ReceiveEvent waits until all complete
                // frames have been cut out.
                lock (_receiveLock)
                while (_sReceive.Contains((char)ETX) && _sReceive.Contains((char)STX))
                {
                    int stx, etx;
                    stx = _sReceive.IndexOf((char)STX);
                    etx = _sReceive.IndexOf((char)ETX);

                    // An ETX ahead of the first STX closes an incomplete frame, so everything up
                    // to and including that ETX is dropped. For example, "ab<ETX><STX>N…<ETX>"
                    // becomes "<STX>N…<ETX>", and the next pass extracts the frame.
                    if (stx > etx)
                    {
                        _sReceive = _sReceive.Remove(0, etx + 1);
                    }
                    else
                    {
                        // Takes STX through ETX inclusive and removes just that span; any text
                        // before the STX stays in the buffer.
                        string receive;
                        receive = _sReceive.Substring(stx, etx - stx + 1);
                        _sReceive = _sReceive.Remove(stx, etx - stx + 1);

                        lock (_ReceiveQueue)
                            _ReceiveQueue.Enqueue(receive);
                        Log_System(ComTextBox, receive, "in:  ");
                    }
                }


                if (RXtask == null || RXtask.IsCompleted)
                {
                    if (_ReceiveQueue.Count > 0)
                        RXtask = ReceiveTask();
                }

                // When send_apt reaches send_apt_max, the counter restarts at 0 and one command is
                // sent; send()'s return value is not used here.
                if (dispatcherTimer_Config.send_apt >= dispatcherTimer_Config.send_apt_max)
                {
                    dispatcherTimer_Config.send_apt = 0;
                    send();
                }
                else
                    dispatcherTimer_Config.send_apt++;
            }
            Com_dispatcherTimer.Start();
        }


        /// <summary>
        /// Starts a thread-pool task that dequeues frames one by one under the queue lock and
        /// parses each one outside the lock, stopping when the queue is empty. Each time it starts,
        /// it also sets the whole process to the RealTime priority class.
        /// </summary>
        private Task ReceiveTask()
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
                return;
            });
        }

        /// <summary>
        /// Takes the oldest command, frames it with complete_cmd, writes it if the port is open and
        /// logs it. Returns 1 only when framing, writing or logging throws; an empty queue returns
        /// 0.
        /// </summary>
        private int send() //Absendemöglichkeit
        {
            string cmd = "";
            int result = 0;
            if (_SendQueue.Count >= 1)
            {
                lock (_SendQueue)
                {
                    _SendQueue.TryDequeue(out cmd);
                }
            }

            // An empty string is treated like no command, and nothing is written.
            if (cmd.Length > 0)
            {
                try
                {
                    cmd = complete_cmd(cmd);

                    if (RE06_VCP.IsOpen)
                        RE06_VCP.Write(cmd);

                    Log_System(ComTextBox, cmd, "out: ");
                    result = 0;
                }
                catch (Exception e)
                {
                    _LastError = e.Message;
                    _CS = Error_Messages._Status.undefined;

                    Log_System(SystemTextBox, _LastError, "");
                    result = 1;
                }
            }
            return result;
        }




        /// <summary>
        /// Rahmt das Kommando mit STX, ESC und ETX ein
        /// </summary>

        public string complete_cmd(string cmd)
        {
            // For example, "N" becomes the four characters 0x02, 0x1B, 'N', 0x03.
            return string.Format("\u0002\u001B{0}\u0003", cmd);
        }


        /// <summary>
        /// Sting im Command Fenster ausgeben.
        /// </summary>
        /// <param name="cmd">String</param>
        /// <param name="dir">out|in</param>

        private void Log_System(TextBox TextBox, string cmd, string dir)
        {
            // Called from the UI timer, the parser task and the serial thread, so calls made off
            // the text box's thread are re-entered synchronously on its dispatcher.
            if (TextBox != null && !TextBox.Dispatcher.CheckAccess())
            {
                TextBox.Dispatcher.Invoke(new Action(() => Log_System(TextBox, cmd, dir)));
                return;
            }
            //logging falls das Fenster zur Ausgabe vorhanden ist
            if (TextBox != null && Debug.LoggingFlag)
            {
                //Log kürzen falls er zu lang wird.
                if (TextBox.Text.Length > 10000)
                {
                    // Above 10000 characters, a block is cut whose start and length both equal
                    // cmd.Length + 10 + dir.Length. For example, a 13-character frame with "in:  "
                    // (5 characters) removes 28 characters starting at index 28.
                    TextBox.Text = TextBox.Text.Remove(cmd.Length + MAXQUEUE + dir.Length, cmd.Length + MAXQUEUE + dir.Length);
                }
                // Each entry holds the direction, the 12-hour time with milliseconds and the text,
                // and ends with a carriage return only.
                TextBox.Text += dir + DateTime.Now.ToString("hh:mm:ss.fff") + " " + cmd + "\r";
                TextBox.SelectionStart = TextBox.Text.Length;
                TextBox.ScrollToEnd();
            }
        }


        /// <summary>
        /// Event Handler für empfangene serielle Daten
        /// </summary>
        /// <param name="p1"></param>
        /// <param name="p2"></param>
        private void ReceiveEvent(System.Object p1, System.IO.Ports.SerialDataReceivedEventArgs p2)
        {
            string Daten = "";
            int i = 0;
            if (RE06_VCP.IsOpen)
            {
                if (RE06_VCP.BytesToRead > 0)
                {
                    // Reads everything buffered at this moment. Each byte becomes one char with
                    // the same code, so 0x02 and 0x03 stay STX and ETX for the frame cutter.
                    System.IO.Ports.SerialPort port = p1 as System.IO.Ports.SerialPort;
                    Byte[] buffer = new Byte[port.BytesToRead];
                    port.Read(buffer, 0, buffer.Length);
                    do
                    {
                        Daten = Daten + Convert.ToChar(buffer[i]).ToString();
                        i += 1;
                    }
                    while (i < buffer.Length);
                    // Appended under _receiveLock because Com_dispatcherTimer_Tick edits the same
                    // string on the UI thread.
                    lock (_receiveLock)
                        _sReceive += Daten;
                    Console.WriteLine(Daten);
                }
            }
        }

        public void SetDevPort(string _Port)
        {
            _DevPort_RE06 = _Port;
        }

        /// <summary>
        /// Zähler für die Wartezeit auf eine Antwort
        /// </summary>
        private void apt_com_Tick(object sender, EventArgs e)
        {
            // Starting from 0, five ticks raise apt_com to 5, and the sixth tick sets apt_com_rdy,
            // stops the timer and resets the count, about 600 ms per wait.
            if (apt_com >= apt_com_max)
            {
                apt_com_rdy = true;
                apt_com = 0;
                apt_Com.Stop();
            }
            else
            {
                apt_com = apt_com + 1;
            }
        }

        /// <summary>
        /// Warten, bis Device geantwortet hat.
        /// </summary>
        public void wait_com_ident()
        {
            // Keeps the UI dispatcher running while waiting, since apt_Com and Com_dispatcherTimer
            // tick on it. Without this pumping the wait could not end and no reply would be cut
            // into frames.
            apt_com_rdy = false;
            apt_Com.Start();

            while (!apt_com_rdy)
            {
                for (int i = 0; i < 100; ++i) DoEvents();
            }
        }
        /// <summary>
        /// An Invoke at Background priority returns once the dispatcher has worked through the
        /// items queued ahead of it at that or a higher priority, such as pending timer ticks.
        /// </summary>
        protected void DoEvents()
        {
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background,
               new ThreadStart(delegate { }));
            }
        }

        /// <summary>
        /// Öffnen der COM-Port-Schnittstelle
        /// </summary>
        /// <returns>0..wenn Port geöffnet wurde</returns>
        public int Open(bool autom, string com)
        {
            // If the port is already open, none of the setup runs and result stays 0, so the
            // success block below still restarts TimeOut and queues Init again.
            int result = 0, i = 0;
            if (!RE06_VCP.IsOpen)
            {
                try
                {
                    // Cleared so that only a frame received on the port being tried can mark it as
                    // the device; the parser sets _new for 'B', 'k' and successfully parsed 'N'
                    // frames.
                    Read_Ch_1._new = false;
                    RE06_VCP.DataBits = 8;                  // Datenbits = 8
                    RE06_VCP.BaudRate = 19200;              //Baudrate
                    RE06_VCP.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    RE06_VCP.Handshake = (Handshake)Enum.Parse(typeof(Handshake), "None");
                    RE06_VCP.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                    // DataReceived fires as soon as one byte is waiting.
                    RE06_VCP.ReceivedBytesThreshold = 1;                        //1Bytes bis Event
                    RE06_VCP.ReadTimeout = 20;
                    string[] _ports = SerialPort.GetPortNames();    //verfügbare ports einlesen
                    // Scan mode tries each port in the order GetPortNames returns them and keeps
                    // the first one on which a frame arrives within one reply wait.
                    if (autom)
                    {
                        // The frame timer has to run during the wait so that replies get parsed
                        // and _new can change.
                        Com_dispatcherTimer.Start();
                        while (!Read_Ch_1._new && i < _ports.Length)
                        {
                            RE06_VCP.PortName = _ports[i];

                            try
                            {
                                // Closed before opening so the same port object can move on to the
                                // next name.
                                RE06_VCP.Close();
                                RE06_VCP.Open();

                                wait_com_ident();
                                // No frame arrived, so this port is closed and the scan moves on.
                                // On success i stays at the found port's index and the loop ends.
                                if (!Read_Ch_1._new)
                                {
                                    RE06_VCP.Close();
                                    i++;
                                }
                            }
                            catch (Exception er)
                            {
                                // A port that cannot be opened is skipped; result is set back to 0
                                // below if a later port answers.
                                result = 1;
                                _LastError = er.Message;
                                Log_System(SystemTextBox, _LastError, "");
                                _CS = Error_Messages._Status.disconnected;
                                i++;
                            }
                        }
                        // i equals the port count only when every port was tried without an
                        // answer, and this includes the case of no ports at all.
                        if (i == _ports.Length)
                        {
                            _LastError = "Kein Normal gefunden.";
                            MessageBox.Show(_LastError);
                            Log_System(SystemTextBox, _LastError, "");
                            result = 1;
                        }
                        else
                        {
                            result = 0;
                        }
                    }
                    else
                    {
                        // Manual mode opens the given port and waits once, but the result does not
                        // depend on a reply; only an exception makes it fail.
                        RE06_VCP.PortName = com;
                        RE06_VCP.Open();

                        Com_dispatcherTimer.Start();
                        wait_com_ident();
                    }
                }
                catch (Exception e)
                {
                    result = 1;
                    _LastError = e.Message;
                    Log_System(SystemTextBox, _LastError, "");
                    _CS = Error_Messages._Status.disconnected;
                }
            }

            // On success TimeOut starts, ConState is set so the first watchdog tick does not
            // report a loss, the label turns green and Init queues the start-up commands.
            if (result == 0)
            {
                TimeOut.Start();
                DeviceInformation.ConState = true;
                SolidColorBrush brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ff00dc60");
                if (DeviceInformation.lbConState != null)
                {
                    DeviceInformation.lbConState.Background = brush;
                }
                if (DeviceInformation.lbConStateText != null)
                {
                    DeviceInformation.lbConStateText.Content = "connected";
                }
                _CS = Error_Messages._Status.connected;
                Log_System(SystemTextBox, "Verbunden an Port: " + RE06_VCP.PortName, "");
                Init();
            }
            return result;
        }
        /// <summary>
        /// prüft ob COM  geöffnet ist.
        /// </summary>
        /// <returns></returns>
        public int IsOpen()
        {
            // Returns 1 when the port is open and 0 otherwise; Init and TimeOut_Tick use it as a
            // flag.
            int result = 0;
            if (RE06_VCP.IsOpen)
                result = 1;
            else
                result = 0;

            return result;
        }

        /// <summary>
        /// Schließen der COM-Port-Schnittstelle
        /// </summary>
        /// <returns>0..wenn Port geschlossen wurde</returns>
        public int Close()
        {
            // Does nothing and returns 0 when the port is already closed. Both the frame timer and
            // the watchdog are stopped before the port closes, so no frame cutting or sending runs
            // afterwards; apt_Com is left as it is.
            int result = 0;

            if (RE06_VCP.IsOpen)
            {
                try
                {
                    SolidColorBrush brush = (SolidColorBrush)new BrushConverter().ConvertFrom("#ffde0000");
                    if (DeviceInformation.lbConState != null)
                    {
                        DeviceInformation.lbConState.Background = brush;
                    }
                    if (DeviceInformation.lbConStateText != null)
                    {
                        DeviceInformation.lbConStateText.Content = "disconnected";
                    }
                    DeviceInformation.ConState = false;
                    Com_dispatcherTimer.Stop();
                    TimeOut.Stop();
                    RE06_VCP.Close();
                    result = 0;
                    _CS = Error_Messages._Status.disconnected;
                }
                catch (Exception e)
                {
                    result = 1;
                    _LastError = e.Message;
                    Log_System(SystemTextBox, _LastError, "");
                    _CS = Error_Messages._Status.undefined;
                }
            }

            return result;
        }

        /// <summary>
        /// Liefert Kommando und Daten zwischen STX und ETX.
        /// </summary>
        private string check_string(string receive)
        {
            // Needs a frame of at least 13 characters: STX, 11 characters of command and data,
            // then ETX. Shorter frames make Substring throw, which CMD_Parser catches; longer
            // frames are cut after the 12th character.
            string[] command;

            command = new string[3];
            command[0] = receive.Substring(0, 1); //<STX>
            command[1] = receive.Substring(1, 11); //<Kommando> + Daten max 10 Zeichen
            command[2] = receive.Substring(12, 1); //<ETX>

            return command[1];
        }

        /// <summary>
        /// Parser der CMDs von Device
        /// </summary>
        private void CMD_Parser(string _recieve)
        {
            // Any exception, for example from a frame too short for check_string, is swallowed by
            // the empty catch, and the frame is dropped.
            try
            {
                string temp = "";
                temp = check_string(_recieve);

                if (check_string(_recieve) != "")
                {
                    string[] _cmd;
                    _cmd = new string[2];

                    // The first character is the command letter; the next 10 (MAXQUEUE) are its
                    // data.
                    _cmd[0] = temp.Substring(0, 1);
                    _cmd[1] = temp.Substring(1, MAXQUEUE);

                    // Set before the switch, so any frame of valid length, even one with an
                    // unknown command, satisfies the watchdog.
                    DeviceInformation.ConState = true;

                    string[] result2;
                    switch (_cmd[0])    //CMD Begin
                    {
                        case "N":
                            // TryParse uses the current culture and writes 0 into Val when it
                            // fails. Values are taken only while error is not Strahlunterbrechung,
                            // and error is assigned only in the 'k' case below.
                            if (double.TryParse(_cmd[1], out Read_Ch_1.Val) && !Read_Ch_1.error.Equals("Strahlunterbrechung"))
                            {
                                // Scaled by -1/1000000: data "0001234567" gives 1234567 and a
                                // Val_mm of -1.234567, which the label shows with six decimals.
                                Read_Ch_1.Val_mm = Read_Ch_1.Val / -1000000;
                                Read_Ch_1.cmd = _cmd[0];
                                Read_Ch_1._new = true;
                                Read_Ch_1.str = DisplayValue(Read_Ch_1.Val_mm);
                                if (Read_Ch_1.lbMesswert != null)
                                {
                                    // This runs on the parser task, so the label is set through
                                    // the UI dispatcher, and the call blocks until that is done.
                                    Application.Current.Dispatcher.Invoke(new Action(() =>
                                    {
                                        Read_Ch_1.lbMesswert.Content = string.Format("{0:N6}", Read_Ch_1.Val_mm);
                                    }));
                                }
                            }
                            break;
                        case "B":
                            // Marks a reply that carries no value, which is enough to end the port
                            // scan in Open.
                            Read_Ch_1._new = true;
                            break;
                        case "t": //vv.vvvv nm			
                            {
                                // The channel digit comes first, then nine value characters; for
                                // example, "1000012345" gives channel 1 and "000012345".
                                result2 = new string[2];
                                result2[0] = _cmd[1].Substring(0, 1); //ReadCannel
                                result2[1] = _cmd[1].Substring(1, 9); //Daten
                                switch (result2[0])// identify read location
                                {//**********************************************
                                    case "1":// Read Channel 1
                                        if (double.TryParse(result2[1], out Read_t1.Val))
                                        {
                                            // For example, 12345 / 100 gives 123.45.
                                            Read_t1.Val = Read_t1.Val / 100;
                                            Read_t1.cmd = _cmd[0];
                                            Read_t1._new = true;
                                            Read_t1.str = DisplayValue(Read_t1.Val);
                                            if (Read_t1.lbMesswert != null)
                                            {
                                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    Read_t1.lbMesswert.Content = Read_t1.str;
                                                }));
                                            }
                                        }
                                        break;
                                    case "3":
                                        // Channel 3 is shown unscaled.
                                        if (double.TryParse(result2[1], out Read_t3.Val))
                                        {
                                            Read_t3.cmd = _cmd[0];
                                            Read_t3._new = true;
                                            Read_t3.str = DisplayValue(Read_t3.Val);
                                            if (Read_t3.lbMesswert != null)
                                            {
                                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    Read_t3.lbMesswert.Content = Read_t3.str;
                                                }));
                                            }
                                        }
                                        break;
                                    case "6":
                                        if (double.TryParse(result2[1], out Read_t6.Val))
                                        {
                                            // For example, 12345 / 100000 gives 0.12345.
                                            Read_t6.Val = Read_t6.Val / 100000;
                                            Read_t6.cmd = _cmd[0];
                                            Read_t6._new = true;
                                            Read_t6.str = DisplayValue(Read_t6.Val);
                                            if (Read_t6.lbMesswert != null)
                                            {
                                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                                {
                                                    Read_t6.lbMesswert.Content = Read_t6.str;
                                                }));
                                            }
                                        }
                                        break;
                                    // Unknown channel digits are logged in the same way as unknown
                                    // commands.
                                    default:
                                        _LastError = "unknown cmd";
                                        Log_System(SystemTextBox, _LastError, "");
                                        break;
                                }//**********************************************
                            }
                            break;
                        case "k"://Strahlunterbrechung	
                            // Sets the reading's text and error to Strahlunterbrechung, zeroes Val
                            // and sets _new, so this frame also counts as an answer in Open's
                            // scan.
                            Read_Ch_1.str = "Strahlunterbrechung";
                            _LastError = "Strahlunterbrechung";
                            Log_System(SystemTextBox, _LastError, "");
                            _CS = Error_Messages._Status.cancel;

                            Read_Ch_1.error = Read_Ch_1.str;
                            if (Read_Ch_1.lbMesswert != null)
                            {
                                Application.Current.Dispatcher.Invoke(new Action(() =>
                                {
                                    Read_Ch_1.lbMesswert.Content = Read_Ch_1.str;
                                }));
                            }
                            Read_Ch_1.Val = 0;
                            Read_Ch_1.cmd = _cmd[0];
                            Read_Ch_1._new = true;
                            break;
                        default:
                            _LastError = "unknown cmd";
                            Log_System(SystemTextBox, _LastError, "");
                            break;
                    }//CMD Ende
                }
            }
            catch
            {

            }
        }

        /// <summary>
        /// Formatiert einen Messwert für die Anzeige
        /// </summary>
        private string DisplayValue(double Messwert)
        {
            string wert;
            try
            {
                // Uses the current culture, so the decimal separator follows the system settings,
                // for example 123,45 under a German culture; "error" is returned if the conversion
                // throws.
                wert = Convert.ToString(Messwert, CultureInfo.CurrentCulture);
                return wert;
            }
            catch
            {
                return "error";

            }
        }
    }
}
