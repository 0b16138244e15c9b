/*
 * Polls a serial device on two channels in a fixed cycle and can add one extra command per cycle.
 * The constructor starts a BackgroundWorker that idles while the port is closed. Once Open has
 * opened the port with the settings in VCP, the worker writes Read_Ch_1.cmd, collects the reply up
 * to a carriage return into Read_Ch_1.Val, and then does the same for channel 2. It then sends
 * Read_Com.cmd if it is not empty and stores that reply in Read_Com.Val. Other code reads the Val
 * strings and sets Read_Com.cmd, and the worker clears Read_Com.cmd once its reply is stored.
 */
using System;
using System.ComponentModel;
using System.IO.Ports;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace WpfApplication1
{
    public class Dev_Com_UMP3
    {
        SerialPort PUx_VCP;
        string _DevPort_PUx;
        string _LastError_PUx;
  
        /// <summary>
        /// Identity strings plus two labels; Open colours lbConState and sets lbConStateText when
        /// the port opens.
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
        /// cmd is written as is, so it must carry its own terminator like the default "1\r"; Val
        /// holds the last reply with its trailing carriage return, and _en false makes the cycle
        /// skip this channel.
        /// </summary>
        public struct _ReadCh1
        {
            public string Val;
            public string cmd;
            public bool _new;
            public bool _en;
        }
        /// <summary>
        /// Same layout and rules as _ReadCh1, for the default command "2\r".
        /// </summary>
        public struct _ReadCh2
        {
            public string Val;
            public string cmd;
            public bool _new;
            public bool _en;
        }
        /// <summary>
        /// cmd holds a one-off command: a non-empty value is sent once per cycle after channel 2
        /// and cleared after its reply is stored in Val; _answer is read only when writing cmd
        /// throws.
        /// </summary>
        public struct _ReadCom
        {
            public string Val;
            public string cmd;
            public bool _new;
            public bool _answer;
        }
        /// <summary>
        /// Port settings read by Open; StopBits, Handshake and Parity hold enum member names such
        /// as "One" and "None" for Enum.Parse, so a misspelt name makes Open return 1.
        /// </summary>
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
        /// The states come in groups of four per step of the cycle: send, wait for the first byte,
        /// read byte by byte, and give the finished line.
        /// </summary>
        private enum workerstate
        {
            idle,
            send_ch1,
            wait_ch1,
            read_ch1,
            give_ch1,
            send_ch2,
            wait_ch2,
            read_ch2,
            give_ch2,
            send_com,
            wait_com,
            read_com,
            give_com,
            wait,
        }
        public _ReadCh1 Read_Ch_1;
        public _ReadCh2 Read_Ch_2;
        public _ReadCom Read_Com;
        BackgroundWorker worker;
        public _DevInfo DeviceInformation;
        public _VCPSettings VCP;
  
        /// <summary>
        /// Sets defaults for both channels, the extra command and the port, then starts the worker
        /// at once; it idles until Open succeeds, so Open needs to start nothing else.
        /// </summary>
        public Dev_Com_UMP3()
        {
            DeviceInformation.Kennung = "00000000";
            DeviceInformation.Seriennummer = "00000000";
            DeviceInformation.FWversion = "0.0.0.0";
            DeviceInformation.ConState = false;

            _LastError_PUx = "";

            PUx_VCP = new SerialPort();
            _DevPort_PUx = "COM1";

            Read_Ch_1.cmd = "1\r";
            Read_Ch_1.Val = "0";
            Read_Ch_1._new = false;
            Read_Ch_1._en = true;
            Read_Ch_2.cmd = "2\r";
            Read_Ch_2.Val = "0";
            Read_Ch_2._new = false;
            Read_Ch_2._en = true;
            Read_Com.cmd = "";
            Read_Com.Val = "0";
            Read_Com._new = false;
            Read_Com._answer = false;
            VCP.PortName = "COM1";
            VCP.DataBits = 8;
            VCP.BaudRate = 9600;
            VCP.StopBits = "One";
            VCP.Handshake = "None";
            VCP.Parity = "None";
            worker = new BackgroundWorker();
            worker.WorkerReportsProgress = true;
            worker.WorkerSupportsCancellation = true;
            worker.DoWork += new DoWorkEventHandler(worker_DoWork);
            worker.RunWorkerCompleted += new RunWorkerCompletedEventHandler(worker_RunWorkerComplete);
            worker.ProgressChanged += new ProgressChangedEventHandler(worker_ProgressChanged);
            worker.RunWorkerAsync();
        }

        /// <summary>
        /// Runs the polling cycle on the worker thread until cancellation; rec0, logmessage,
        /// command and Writesucc persist across passes, so a reply is built one byte per pass. No
        /// wait state has a timeout: with the port open and no reply, the loop stays there,
        /// sleeping 1 ms per pass, until a byte arrives or the port closes.
        /// </summary>
        private void worker_DoWork(object sender, DoWorkEventArgs e)
        {
            workerstate state = workerstate.idle;
            int rec0 = 0;
            string logmessage = "";
            string command = "";
            int Writesucc = 0;

            do
            {
                switch (state)
                {
                    case workerstate.idle:
                        Thread.Sleep(1);
                        // Each cycle starts at channel 1 once the port is open; while it is
                        // closed, each pass only sleeps 1 ms.
                        if (PUx_VCP.IsOpen)
                        {
                            state = workerstate.send_ch1;
                        }
                        break;
                    case workerstate.send_ch1:
                        // A disabled channel is skipped without a write; with both channels
                        // disabled and Read_Com.cmd empty, the loop cycles through the send states
                        // alone.
                        if (Read_Ch_1._en)
                        {
                            try
                            {
                                command = Read_Ch_1.cmd;
                                if (PUx_VCP.IsOpen)
                                {
                                    PUx_VCP.Write(command);
                                }
                                Writesucc = 0;
                            }
                            catch (Exception ex)
                            {
                                _LastError_PUx = ex.Message;
                                Writesucc = 1;
                            }

                            // A failed write restarts from idle instead of waiting for a reply.
                            // When the port is closed, nothing is written but Writesucc stays 0,
                            // and the wait state then falls back to idle.
                            if (Writesucc != 1)
                            {
                                state = workerstate.wait_ch1;
                            }
                            else
                            {
                                state = workerstate.idle;
                            }
                        }
                        else
                        {
                            state = workerstate.send_ch2;
                        }
                        break;
                    case workerstate.wait_ch1:
                        if (PUx_VCP.IsOpen)
                        {
                            if (PUx_VCP.BytesToRead > 0)
                            {
                                state = workerstate.read_ch1;
                            }
                            else
                            {
                                Thread.Sleep(1);
                            }
                        }
                        else
                        {
                            // Closing the port mid-reply drops the partial line and returns to
                            // idle.
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        break;
                    case workerstate.read_ch1:
                        if (PUx_VCP.IsOpen)
                        {
                            if (PUx_VCP.BytesToRead > 0)
                            {
                                rec0 = PUx_VCP.ReadByte();
                                // The carriage return ends the reply but is still appended below,
                                // so for the bytes "1", "2", ".", "5" and CR the value becomes
                                // "12.5" followed by CR.
                                if (rec0 == '\r')
                                {
                                    state = workerstate.give_ch1;
                                }
                                logmessage +=Convert.ToChar(rec0).ToString();
                            }
                            else state = workerstate.wait_ch1;
                        }
                        else
                        {
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        break;
                    case workerstate.give_ch1:
                        // When more bytes are already buffered, the next line overwrites
                        // Read_Ch_1.Val, so only the last of several queued lines is kept before
                        // channel 2 is polled.
                        Read_Ch_1.Val = logmessage;
                        logmessage = "";
                        if (PUx_VCP.BytesToRead == 0)
                        {
                            state = workerstate.send_ch2;
                        }
                        if (PUx_VCP.BytesToRead >= 1)
                        {
                            state = workerstate.read_ch1;
                        }
                        break;
                    case workerstate.send_ch2:
                        if (Read_Ch_2._en)
                        {
                            try
                            {
                                command = Read_Ch_2.cmd;
                                if (PUx_VCP.IsOpen)
                                {
                                    PUx_VCP.Write(command);
                                }
                                Writesucc = 0;
                            }
                            catch (Exception ex)
                            {
                                _LastError_PUx = ex.Message;
                                Writesucc = 1;
                            }

                            if (Writesucc != 1)
                            {
                                state = workerstate.wait_ch2;
                            }
                            else
                            {
                                state = workerstate.idle;
                            }
                        }
                        else
                        {
                            state = workerstate.send_com;
                        }
                        break;
                    case workerstate.wait_ch2:
                        if (PUx_VCP.IsOpen)
                        {
                            if (PUx_VCP.BytesToRead > 0)
                            {
                                state = workerstate.read_ch2;
                            }
                            else
                            {
                                Thread.Sleep(1);
                            }
                        }
                        else
                        {
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        break;
                    case workerstate.read_ch2:
                        if (PUx_VCP.IsOpen)
                        {
                            if (PUx_VCP.BytesToRead > 0)
                            {
                                rec0 = PUx_VCP.ReadByte();
                                if (rec0 == '\r')
                                {
                                    state = workerstate.give_ch2;
                                }
                                logmessage +=Convert.ToChar(rec0).ToString();
                            }
                            else state = workerstate.wait_ch2;
                        }
                        else
                        {
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        break;
                    case workerstate.give_ch2:
                        // As for channel 1, the last buffered line wins, and then the cycle moves
                        // on to the extra command.
                        Read_Ch_2.Val = logmessage;
                        logmessage = "";
                        if (PUx_VCP.BytesToRead == 0)
                        {
                            state = workerstate.send_com;
                        }
                        if (PUx_VCP.BytesToRead >= 1)
                        {
                            state = workerstate.read_ch2;
                        }
                        break;
                    case workerstate.send_com:
                        // An empty cmd leads straight back to channel 1, so without an extra
                        // command the cycle alternates between the two channels.
                        if (Read_Com.cmd != "")
                        {
                            try
                            {
                                command = Read_Com.cmd;
                                if (PUx_VCP.IsOpen)
                                {
                                    PUx_VCP.Write(command);
                                }
                                Writesucc = 0;
                            }
                            catch (Exception ex)
                            {
                                _LastError_PUx = ex.Message;
                                Writesucc = 1;
                            }

                            if (Writesucc != 1)
                            {
                                state = workerstate.wait_com;
                            }
                            else
                            {
                                // On a failed write cmd stays set, so a later cycle tries it
                                // again; _answer true restarts from idle, otherwise the loop
                                // sleeps 50 ms and goes to read_ch1.
                                if (Read_Com._answer)
                                {
                                    state = workerstate.idle;
                                }
                                else
                                {
                                    state = workerstate.read_ch1;
                                    Thread.Sleep(50);
                                }
                            }
                        }
                        else
                        {
                            state = workerstate.send_ch1;
                        }
                        break;
                    case workerstate.wait_com:
                        if (PUx_VCP.IsOpen)
                        {
                            if (PUx_VCP.BytesToRead > 0)
                            {
                                state = workerstate.read_com;
                            }
                            else
                            {
                                Thread.Sleep(1);
                            }
                        }
                        else
                        {
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        break;
                    case workerstate.read_com:
                        if (PUx_VCP.IsOpen)
                        {
                            if (PUx_VCP.BytesToRead > 0)
                            {
                                rec0 = PUx_VCP.ReadByte();
                                if (rec0 == '\r')
                                {
                                    state = workerstate.give_com;
                                }
                                logmessage +=Convert.ToChar(rec0).ToString();
                            }
                            else state = workerstate.wait_com;
                        }
                        else
                        {
                            state = workerstate.idle;
                            rec0 = 0;
                            logmessage = "";
                        }
                        break;
                    case workerstate.give_com:
                        // cmd is cleared only when no further byte is buffered; if more bytes
                        // follow, they are read as a new reply into Val, and cmd is cleared after
                        // that one.
                        Read_Com.Val = logmessage;
                        logmessage = "";
                        if (PUx_VCP.BytesToRead == 0)
                        {
                            state = workerstate.send_ch1;
                            Read_Com.cmd = "";
                        }
                        if (PUx_VCP.BytesToRead >= 1)
                        {
                            state = workerstate.read_com;
                        }
                        break;
                    default:
                        state = workerstate.idle;
                        break;
                }
                // Cancellation is checked once per pass. BGW_Destroy is the only caller of
                // CancelAsync here, and only the constructor starts the worker, so after
                // cancellation it does not run again.
                if (worker.CancellationPending) e.Cancel = true;
            } while (e.Cancel != true);
        }
        private void worker_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
        }
        /// <summary>
        /// Because worker_DoWork sets e.Cancel after a cancel request, a normal stop reports
        /// "Operation Cancelled".
        /// </summary>
        private void worker_RunWorkerComplete(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Cancelled) _LastError_PUx = "Operation Cancelled";
            else if (e.Error != null) _LastError_PUx = "Error in Process :" + e.Error;
            else _LastError_PUx = "Operation Completed :" + e.Result;
        }

        /// <summary>
        /// Closes the port, which sends the worker back to idle, then requests cancellation; the
        /// return value tells whether the worker is still running, which can be true right after
        /// the request.
        /// </summary>
        public bool BGW_Destroy()
        {
            if (PUx_VCP.IsOpen)
            {
                PUx_VCP.Close();
            }
            if (worker.IsBusy != false)
            {
                worker.CancelAsync();
            }
            return (worker.IsBusy);
        }
        public void SetDevPort(String _Port)
        {
            _DevPort_PUx = _Port;
        }
        /// <summary>
        /// Returns 0 on success or when the port is already open, and 1 with the message in
        /// _LastError_PUx if a setting is invalid or opening throws. Polling starts by itself,
        /// because the worker started by the constructor is already waiting in idle. On success the
        /// bound labels turn green and read "connected"; a null label is skipped.
        /// </summary>
        public int Open()
        {
            int Error = 0;

            if (!PUx_VCP.IsOpen)
            {
                try
                {
                    PUx_VCP.PortName = VCP.PortName;
                    PUx_VCP.DataBits = VCP.DataBits;
                    PUx_VCP.BaudRate = VCP.BaudRate;
                    PUx_VCP.StopBits = (StopBits)Enum.Parse(typeof(StopBits), VCP.StopBits);
                    PUx_VCP.Parity = (Parity)Enum.Parse(typeof(Parity), VCP.Parity);
                    PUx_VCP.Handshake = (Handshake)Enum.Parse(typeof(Handshake), VCP.Handshake);
                    PUx_VCP.Open();
                    Error = 0;

                    var bc = new BrushConverter();
                    SolidColorBrush GreenBrush = (SolidColorBrush)bc.ConvertFrom("#ff00dc60");
                    if (DeviceInformation.lbConState != null)
                    {
                        DeviceInformation.lbConState.Background = GreenBrush;
                    }
                    if (DeviceInformation.lbConStateText != null)
                    {
                        DeviceInformation.lbConStateText.Content = "connected";
                    }
                }
                catch (Exception ex)
                {
                    Error = 1;
                    _LastError_PUx = ex.Message;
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

            if (PUx_VCP.IsOpen)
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
        /// Closes the port without stopping the worker, which drops any partial reply and idles
        /// until the next Open. The Val fields keep their last replies, and the labels are left as
        /// they are. Returns 0 when the port was not open.
        /// </summary>
        public int Close()
        {
            int Error = 0;

            if (PUx_VCP.IsOpen)
            {
                try
                {
                    PUx_VCP.Close();
                    Error = 0;
                }
                catch (Exception ex)
                {
                    Error = 1;
                    _LastError_PUx = ex.Message;
                }
            }

            return Error;
        }
    }
}
