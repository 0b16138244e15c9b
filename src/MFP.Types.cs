/*
 * Declares a struct nested in the MFP window class that holds one boolean flag.
 */
using System.IO.Ports;
using System.Net.Sockets;
using System.Timers;
using System.Windows;
using System.Windows.Controls;

namespace WpfApplication1
{
    /// <summary>
    /// Interactie Logica voor MFP.xaml
    /// </summary>
    public partial class MFP : System.Windows.Window
    {
        public struct Windowflag
        {
            /// <summary>
            /// Starts as false in any default-initialized instance of the struct.
            /// </summary>
            public bool Temperatur;
        }
    }
}
