/*
 * Talks to one serial device over a virtual COM port at 9600 baud, 8 data bits, one stop bit and
 * no handshake, after finding candidate ports in the Windows registry by USB vendor and product
 * ID. A BackgroundWorker does all serial I/O as a small state machine: it sends commands from
 * _SendQueue, adds its own "?" poll, and pushes each received line onto _ReceiveQueue. A
 * DispatcherTimer drains that queue one line per tick into CMD_Parser, which reads the line
 * according to _last_cmd and updates DeviceInformation or Read_Ch_1 and its labels. Open must
 * succeed first, because it starts the worker and the timer, and SetCommand discards commands
 * while the port is closed.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Microsoft.Win32;
using System.Text.RegularExpressions;

namespace WpfApplication1
{
    public class Dev_Com_Dallavel_USB
    {
        SerialPort Dallavel_USB_VCP;
        string _DevPort_Dallavel_USB;
        string _LastError_Dallavel_USB;
        /// <summary>
        /// Identity strings that CMD_Parser fills from the replies to "ID?", "VER?" and "SN?", next
        /// to connection state and two labels for showing it.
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
        /// <summary>
        /// Latest measurement with its running extremes; CMD_Parser writes Val, str, cmd and _new,
        /// and the three labels bound by SetChannel_Dallavel receive the formatted text.
        /// </summary>
        public struct _ReadPar
        {
            public double Val;
            public double Max;
            public double Min;
            public string str;
            public string cmd;
            public string error;
            public bool _new;
            public bool _en;

            public Label lbMesswert;
            public Label lbMaxVal;
            public Label lbMinVal;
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
        private enum workerstate
        {
            idle,
            read,
            give,
            send,
            wait,
        }
        public _ReadPar Read_Ch_1;
        /// <summary>
        /// Any of the labels may be null, in which case that display is skipped; a null min or max
        /// label also stops that extreme from being tracked.
        /// </summary>
        public void SetChannel_Dallavel(ref Label _extMess, ref Label _extMin, ref Label _extMax)
        {
            this.Read_Ch_1.lbMesswert = _extMess;
            this.Read_Ch_1.lbMinVal = _extMin;
            this.Read_Ch_1.lbMaxVal = _extMax;
        }
        /// <summary>
        /// Command most recently written, without its terminator; CMD_Parser uses it to decide what
        /// a reply means and then resets it to null, and null tells the worker that no reply is
        /// outstanding.
        /// </summary>
        string _last_cmd;
        DispatcherTimer Com_dispatcherTimer;
        DispatcherTimer apt_Com;
        /// <summary>
        /// MAXQUEUE (10) is used three ways: the send queue limit in SetCommand, the tick interval
        /// of Com_dispatcherTimer in milliseconds, and the byte value that ends a received line in
        /// worker_DoWork.
        /// </summary>
        const int MAXQUEUE = 10;
        public int apt_com;
        public int apt_com_max = 5;
        public bool apt_com_rdy;
        BackgroundWorker worker;
        /// <summary>
        /// Filled by SetCommand from any thread, including the worker's own "?" poll; emptied only
        /// by send on the worker thread.
        /// </summary>
        ConcurrentQueue<string> _SendQueue;
        /// <summary>
        /// Complete lines from the worker thread, consumed by Com_dispatcherTimer_Tick; both sides
        /// lock it because Queue&lt;T&gt; is not thread-safe.
        /// </summary>
        Queue<string> _ReceiveQueue;
        public _DevInfo DeviceInformation;
        public _VCPSettings VCP;
        /// <summary>
        /// Sets placeholders and creates the port, timers and worker, but starts neither the worker
        /// nor the receive timer; Open does that once the port is open.
        /// </summary>
        public Dev_Com_Dallavel_USB()
        {
            DeviceInformation.Kennung = "00000000";
            DeviceInformation.Seriennummer = "00000000";
            DeviceInformation.FWversion = "0.0.0.0";
            DeviceInformation.ConState = false;

            _LastError_Dallavel_USB = "";

            Dallavel_USB_VCP = new SerialPort();
            _DevPort_Dallavel_USB = "COM1";

            Read_Ch_1.cmd = "";
            Read_Ch_1.Val = 0;
            Read_Ch_1._en = true;
            Read_Ch_1.error = "";
            // Max starts at -100 and Min at 100, so the first reading between those bounds
            // replaces both; a first value of 3.5 becomes both Max and Min.
            Read_Ch_1.Max = -100;
            Read_Ch_1.Min = 100;

            Com_dispatcherTimer = new DispatcherTimer();
            Com_dispatcherTimer.Tick += new EventHandler(Com_dispatcherTimer_Tick);
            // With MAXQUEUE as the interval in milliseconds, the receive timer ticks every 10 ms.
            Com_dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, MAXQUEUE);

            apt_Com = new DispatcherTimer();
            apt_Com.Tick += new EventHandler(apt_com_Tick);
            apt_Com.Interval = new TimeSpan(0, 0, 0, 0, 150);

            _SendQueue = new ConcurrentQueue<string>();
            _ReceiveQueue = new Queue<string>();

            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerComplete);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
        }
        /// <summary>
        /// The command is queued without its terminator, which send adds later. When ten or more
        /// commands are waiting, the caller blocks in 20 ms steps until the worker drains the queue
        /// below MAXQUEUE.
        /// </summary>
        public void SetCommand(string cmd)
        {
            if (Dallavel_USB_VCP.IsOpen)
            {
                while (_SendQueue.Count >= MAXQUEUE)
                {
                    Thread.Sleep(20);
                }
                lock (_SendQueue)
                {
                    _SendQueue.Enqueue(cmd);
                }
            }
        }
        /// <summary>
        /// The tick runs on the timer's dispatcher thread, so the label updates in CMD_Parser
        /// happen there; with one line per 10 ms tick, a burst of several lines is parsed over
        /// several ticks.
        /// </summary>
        private void Com_dispatcherTimer_Tick(object sender, EventArgs e)
        {
            lock (_ReceiveQueue)
            {
                if (_ReceiveQueue.Count > 0)
                {
                    CMD_Parser(_ReceiveQueue.Dequeue());
                }
            }

        }
        /// <summary>
        /// Sends at most one queued command. Returns 1 only when the write throws, keeping the
        /// message in _LastError_Dallavel_USB. An empty queue returns 0.
        /// </summary>
        private int send()
        {
            string cmd = "";
            int Writesucc = 0;

            if (_SendQueue.Count >= 1)
            {
                lock (_SendQueue)
                {
                    _SendQueue.TryDequeue(out cmd);
                }
            }
            // cmd stays empty when nothing could be dequeued, and this check then skips the write
            // and returns 0.
            if (cmd.Length > 0)
            {
                try
                {
                    // complete_cmd records _last_cmd before the write, so the reply is matched to
                    // this command; when the port is closed, nothing is written but _last_cmd is
                    // still set and 0 is returned.
                    cmd = complete_cmd(cmd);
                    if (Dallavel_USB_VCP.IsOpen)
                    {
                        Dallavel_USB_VCP.Write(cmd);
                    }
                    Writesucc = 0;
                }
                catch (Exception ex)
                {
                    _LastError_Dallavel_USB = ex.Message;
                    Writesucc = 1;
                }
            }

            return Writesucc;
        }
        /// <summary>
        /// Stores cmd as _last_cmd and appends a carriage return, so "VER?" goes out as "VER?\r".
        /// </summary>
        public string complete_cmd(string cmd)
        {
            _last_cmd = cmd;
            cmd = String.Format("{0}\r", cmd);

            return cmd;
        }
        /// <summary>
        /// Runs on the worker thread until cancellation, one state step per pass: idle decides,
        /// send writes one command, read takes one byte per pass, and give publishes a finished
        /// line. rec0 and logmessage carry a partial line across passes and are cleared when the
        /// port closes mid-line.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            workerstate state = workerstate.idle;
            int rec0 = 0;
            string logmessage = "";
            do
            {
                switch (state)
                {
                    case workerstate.idle:
                        Thread.Sleep(1);
                        {
                            // The three checks run in order and later ones overwrite state, so
                            // waiting input wins over sending; a send happens when no reply is
                            // outstanding (_last_cmd is null) or a command is queued.
                            if (Dallavel_USB_VCP.IsOpen)
                            {
                                if (_last_cmd == null)
                                {
                                    state = workerstate.send;
                                }
                                if (_SendQueue.Count >= 1)
                                {
                                    state = workerstate.send;
                                }
                                if (Dallavel_USB_VCP.BytesToRead > 0)
                                {
                                    state = workerstate.read;
                                }
                            }
                        }
                        break;
                    case workerstate.read:
                        if (Dallavel_USB_VCP.IsOpen)
                        {
                            if (Dallavel_USB_VCP.BytesToRead > 0)
                            {
                                // A byte equal to MAXQUEUE (10) ends the line, and that byte is
                                // still appended to logmessage below.
                                rec0 = Dallavel_USB_VCP.ReadByte();
                                if (rec0 == MAXQUEUE)
                                {
                                    state = workerstate.give;
                                }
                                logmessage +=Convert.ToChar(rec0).ToString();
                            }
                            else state = workerstate.idle;
                        }
                        else
                        {
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        Thread.Sleep(1);
                        break;
                    case workerstate.give:
                        // After publishing, the worker goes straight back to read if more bytes
                        // are buffered, so consecutive lines are split without a pass through
                        // idle.
                        lock (_ReceiveQueue)
                        {
                            _ReceiveQueue.Enqueue(logmessage);
                        }
                        logmessage = "";
                        if (Dallavel_USB_VCP.BytesToRead == 0)
                        {
                            state = workerstate.idle;
                        }
                        if (Dallavel_USB_VCP.BytesToRead >= 1)
                        {
                            state = workerstate.read;
                        }
                        break;
                    case workerstate.send:
                        // The poll "?" is queued only when no command is pending, and send() takes
                        // the oldest entry. A queued "ID?" therefore goes out first, and the poll
                        // follows on a later pass.
                        if (_SendQueue.Count == 0) SetCommand("?");
                        // After one send the loop returns to idle, and with _last_cmd now set it
                        // waits for a reply or a queued command before sending again.
                        send();
                        state = workerstate.idle;
                        break;
                    default:
                        state = workerstate.idle;
                        break;
                }
                // Cancellation is checked once per pass, so Close or BGW_Destroy stop the loop
                // only after the current step, including its sleep, finishes.
                if (worker.CancellationPending) e.Cancel = true;
            } while (e.Cancel != true);
        }
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Because worker_DoWork sets e.Cancel, a stop through CancelAsync lands in the first
        /// branch, and an exception thrown by the loop lands in the second.
        /// </summary>
        private void worker_RunWorkerComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) _LastError_Dallavel_USB = "Operation Cancelled";
            else if (e.Error != null) _LastError_Dallavel_USB = "Error in Process :" + e.Error;
            else _LastError_Dallavel_USB = "Operation Completed :" + e.Result;
        }

        /// <summary>
        /// Closes the port first, so the worker falls back to idle, then asks it to stop; the
        /// returned IsBusy can still be true right after the request, because the loop only notices
        /// it at the end of a pass.
        /// </summary>
        public bool BGW_Destroy()
        {
            if (Dallavel_USB_VCP.IsOpen)
            {
                Dallavel_USB_VCP.Close();
            }
            if (worker.IsBusy != false)
            {
                worker.CancelAsync();
            }
            return (worker.IsBusy);
        }
        public void SetDevPort(String _Port)
        {
            _DevPort_Dallavel_USB = _Port;
        }
        /// <summary>
        /// Ticks every 150 ms. Starting from 0 with apt_com_max at 5, five ticks raise apt_com to
        /// 5, and the sixth sets apt_com_rdy, stops the timer and resets the counter, about 900 ms
        /// in all.
        /// </summary>
        private void apt_com_Tick(object sender, EventArgs e)
        {
            if (apt_com >= apt_com_max)
            {
                apt_com_rdy = true;
                apt_com = 0;
                apt_Com.Stop();
            }
            else
            {
                apt_com++;
            }
        }
        /// <summary>
        /// Blocks the caller until apt_Com signals readiness, pumping the dispatcher between checks
        /// so that timer ticks can still run when this is called on their dispatcher thread.
        /// </summary>
        public void wait_com_ident()
        {
            apt_com_rdy = false;
            apt_Com.Start();
            while (!apt_com_rdy)
            {
                for (int j = 0; j < 100; j++)
                {
                    this.DoEvents();
                }
            }
        }
        /// <summary>
        /// Invokes an empty delegate at Background priority, which makes the dispatcher first
        /// process queued work of higher priority; without a current Application it returns at
        /// once.
        /// </summary>
        protected void DoEvents()
        {
            if (Application.Current != null)
            {
                Application.Current.Dispatcher.Invoke(DispatcherPriority.Background, new ThreadStart(() => { }));
            }
        }
        /// <summary>
        /// Walks HKLM\SYSTEM\CurrentControlSet\Enum two levels deep for keys matching the pattern,
        /// case-insensitively, and collects the PortName value under each instance's Device
        /// Parameters key. The list follows registry enumeration order and may hold null where
        /// PortName is absent. A missing subkey makes OpenSubKey return null and the next call
        /// throw, which LoadDallavelUSB catches.
        /// </summary>
        private List<string> ComPortNames(String VID, String PID)

        {

            // With VID "03EB" and PID "2018", a key named "VID_03EB&PID_2018" matches; the
            // unescaped '.' accepts any single separator character.
            String pattern = String.Format("^VID_{0}.PID_{1}", VID, PID);

            Regex _rx = new Regex(pattern, RegexOptions.IgnoreCase);

            List<string> comports = new List<string>();


            RegistryKey rk1 = Registry.LocalMachine;

            RegistryKey rk2 = rk1.OpenSubKey("SYSTEM\\CurrentControlSet\\Enum");

            foreach (String s3 in rk2.GetSubKeyNames())

            {

                RegistryKey rk3 = rk2.OpenSubKey(s3);

                foreach (String s in rk3.GetSubKeyNames())

                {

                    if (_rx.Match(s).Success)

                    {

                        RegistryKey rk4 = rk3.OpenSubKey(s);

                        foreach (String s2 in rk4.GetSubKeyNames())

                        {

                            RegistryKey rk5 = rk4.OpenSubKey(s2);

                            RegistryKey rk6 = rk5.OpenSubKey("Device Parameters");

                            comports.Add((string)rk6.GetValue("PortName"));

                        }

                    }

                }

            }

            return comports;

        }
        /// <summary>
        /// Tries the registry candidates in order: the first is set and opened, and only if that
        /// fails are the remaining non-null entries tried until Open returns 0. Open is called with
        /// autom true, so its "COM1" argument goes unused and the name comes from SetDevPort. If
        /// the search throws or finds nothing, an empty port name is set and no other port is
        /// tried.
        /// </summary>
        public void LoadDallavelUSB()
        {
            String comport = "";
            List<string> comports;

            try
            {
                comports = ComPortNames("03EB", "2018");

                if (comports.Count != 0)
                {
                    comport = comports[0];
                }
            }
            catch
            {
                comport = "";
                comports = new List<string>();
            }
            SetDevPort(comport);
            if (Open(true, "COM1") == 1 && comports.Count > 1)
            {
                for (int i = 1; i < comports.Count; i++)
                {
                    if (comports[i] != null)
                    {
                        comport = comports[i];
                        SetDevPort(comport);
                        if (Open(true, "COM1") == 0)
                        { break; }
                    }
                }
            }
        }
        /// <summary>
        /// Returns 0 on success or when the port is already open, and 1 when configuring or opening
        /// throws, with the message in _LastError_Dallavel_USB. A worker that is still running is
        /// cancelled, and the dispatcher is pumped so its completion can be delivered and IsBusy
        /// can clear. The worker and the receive timer start only after the port opens, so a
        /// failure leaves the worker stopped.
        /// </summary>
        public int Open(bool autom, string com)
        {
            int Error = 0;

            if (!Dallavel_USB_VCP.IsOpen)
            {
                try
                {
                    if (worker.IsBusy)
                    {
                        worker.CancelAsync();
                        while (worker.IsBusy) this.DoEvents();
                    }
                    Dallavel_USB_VCP.PortName = _DevPort_Dallavel_USB;
                    Dallavel_USB_VCP.DataBits = 8;
                    Dallavel_USB_VCP.BaudRate = 9600;
                    Dallavel_USB_VCP.StopBits = (StopBits)Enum.Parse(typeof(StopBits), "One");
                    Dallavel_USB_VCP.Handshake = (Handshake)Enum.Parse(typeof(Handshake), "None");
                    Dallavel_USB_VCP.Parity = (Parity)Enum.Parse(typeof(Parity), "None");
                    // With autom the name from SetDevPort is used; otherwise com replaces it just
                    // before opening.
                    if (autom) { Dallavel_USB_VCP.Open(); Error = 0; }
                    else
                    {
                        Dallavel_USB_VCP.PortName = com;
                        Dallavel_USB_VCP.Open();
                    }
                    worker.RunWorkerAsync();
                    Com_dispatcherTimer.Start();
                }
                catch (Exception ex)
                {
                    Error = 1;
                    _LastError_Dallavel_USB = ex.Message;
                }
            }
            return Error;
        }

        /// <summary>
        /// Returns 1 when the port is open and 0 when it is closed.
        /// </summary>
        public int IsOpen()
        {
            int Error = 0;

            if(Dallavel_USB_VCP.IsOpen)
            {
                Error = 1;
            }
            else
            {
                Error = 0;
            }

            return Error;
        }

        /// <summary>
        /// Stops the receive timer and requests the worker to stop before closing. Lines already in
        /// _ReceiveQueue stay there until a later Open restarts the timer. Returns 0 when the port
        /// was not open.
        /// </summary>
        public int Close()
        {
            int Error = 0;

            if (Dallavel_USB_VCP.IsOpen)
            {
                try
                {
                    Com_dispatcherTimer.Stop();
                    worker.CancelAsync();
                    Dallavel_USB_VCP.Close();
                    Error = 0;
                }
                catch (Exception ex)
                {
                    Error = 1;
                    _LastError_Dallavel_USB = ex.Message;
                }
            }

            return Error;
        }

        /// <summary>
        /// Removes every line feed and carriage return, then reads the line according to _last_cmd.
        /// A "?" reply must be a number in invariant format such as "12.5". A failed conversion, or
        /// a null or unrecognised _last_cmd, leaves "unknown cmd" in _LastError_Dallavel_USB.
        /// _last_cmd is cleared in every case, which lets the worker send the next poll.
        /// </summary>
        private void CMD_Parser(string _recieve)
        {
            try
            {
                foreach (var c in new[] { "\n", "\r" })
                {
                    _recieve = _recieve.Replace(c, string.Empty);
                }
                Console.WriteLine(_recieve);
                switch (_last_cmd)
                {
                    case "?":
                        Read_Ch_1.Val = Convert.ToDouble(_recieve, CultureInfo.InvariantCulture);
                        Read_Ch_1.cmd = _last_cmd;
                        Read_Ch_1._new = true;
                        Read_Ch_1.str = DisplayValue(Read_Ch_1.Val);
                        if (Read_Ch_1.lbMesswert != null)
                        {
                            Read_Ch_1.lbMesswert.Content = Read_Ch_1.str;
                        }
                        // For readings 2.0, 5.0 and 1.0, the first sets both extremes to 2.0, the
                        // second moves Max to 5.0 and the third moves Min to 1.0.
                        if (Read_Ch_1.lbMaxVal != null && Read_Ch_1.Val > Read_Ch_1.Max)
                        {
                            Read_Ch_1.Max = Read_Ch_1.Val;
                            Read_Ch_1.lbMaxVal.Content = Read_Ch_1.str;
                        }
                        if (Read_Ch_1.lbMinVal != null && Read_Ch_1.Val < Read_Ch_1.Min)
                        {
                            Read_Ch_1.Min = Read_Ch_1.Val;
                            Read_Ch_1.lbMinVal.Content = Read_Ch_1.str;
                        }
                        break;
                    case "ID?":
                        DeviceInformation.Kennung = _recieve;
                        break;
                    case "VER?":
                        DeviceInformation.FWversion = _recieve;
                        break;
                    case "SN?":
                        DeviceInformation.Seriennummer = _recieve;
                        break;
                    default:
                        _LastError_Dallavel_USB = "unknown cmd";
                        break;
                }
            }
            catch
            {
                _LastError_Dallavel_USB = "unknown cmd";
            }
            _last_cmd = null;
        }
        /// <summary>
        /// Formats Read_Ch_1.Val with four decimals and comma group separators, so 1234.5 becomes
        /// "1,234.5000".
        /// </summary>
        private string DisplayValue(double Messwert)
        {
            try
            {
                return String.Format(CultureInfo.InvariantCulture, "{0:N4}", Read_Ch_1.Val);
            }
            catch
            {
                return "error";
            }
        }
    }
}
