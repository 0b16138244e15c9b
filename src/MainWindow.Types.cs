/*
 * Declares types nested in MainWindow: a one-flag struct, a private four-state mode enum, a
 * five-member probe-type enum, and a struct that groups a probe type with numeric defaults.
 */
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.IO.Ports;
using System.IO.Compression;
using System.Windows;
using System.Windows.Controls;

using System.Windows.Threading;
using Microsoft.Win32;
using System.Windows.Forms;

using Excel = Microsoft.Office.Interop.Excel;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
        public struct Windowflag
        {
            public bool Temperatur;
        };

        /// <summary>
        /// Because it is private, _PVmodus can only be used inside MainWindow.
        /// </summary>
        private enum _PVmodus { normal, insert, edit, delete };
        public enum _Tastertyp { RALVIDOR, Dallavel, Mahr, Solatron, Marposs };
        /// <summary>
        /// A default-constructed _default has every number at zero and Tastertyp set to RALVIDOR,
        /// the enum's first member with value 0.
        /// </summary>
        public struct _default
        {
            public _Tastertyp Tastertyp;
            public double sense;
            public int offset;
            public int amp;
            public int freq;
            public double coeff;
            public int phaseSek;
            public int phasePri;
        }
    } // End partial Class MainWindow
} // End Namespace WpfApplication1
