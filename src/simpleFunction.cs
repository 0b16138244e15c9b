/*
 * Two helpers: one appends timestamped entries to a log file, the other makes the WPF dispatcher
 * process queued work before returning.
 */
using System;
using System.IO;
using System.Windows;
using System.Windows.Threading;

namespace WpfApplication1
{
    class clsLoggingTextFile
    {
        public void LogMessage(string Message)
        {
            // The relative path is resolved against the working directory. AppendText creates the
            // file if absent, and using closes it after each message.
            using (StreamWriter w = File.AppendText("log.txt"))
            {
                Log(Message, w);
            }
        }

        private static void Log(string logMessage, TextWriter w)
        {
            w.Write("\r\nLog Entry : ");
            w.WriteLine("{0} {1}", DateTime.Now.ToLongTimeString(),
                DateTime.Now.ToLongDateString());
            w.WriteLine("  :");
            w.WriteLine("  :{0}", logMessage);
            w.WriteLine("-------------------------------");
        }
    }

    public static class DoEvents
    {
        public static void Do()
        {
            DispatcherFrame frame = new DispatcherFrame();
            Dispatcher.CurrentDispatcher.BeginInvoke(DispatcherPriority.Background,
            new DispatcherOperationCallback(ExitFrame), frame);
            // PushFrame blocks here, pumping messages, until ExitFrame clears Continue.
            Dispatcher.PushFrame(frame);
        }
        public static Object ExitFrame(Object f)
        {
            ((DispatcherFrame)f).Continue = false;
            return null;
        }
    }
}
