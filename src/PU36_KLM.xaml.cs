/*
 * Keeps TK_Liste, a list of named values shown in lvListTK, in step with the PCONST section of an
 * INI file through RunIni, and declares the window's device, frame and settings fields.
 * TK_Ten_Read rebuilds the list behind a fixed "OHNE" entry of value 0, and TK_RefreshFileEntry
 * writes every later entry back. A left double-click makes one entry the only active one and
 * passes its value on.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Documents;
using System.Windows.Input;
using System.Windows.Interop;
using System.Xaml;
using System.Windows.Threading;

using Microsoft.Win32;
using Newtonsoft.Json;
using WpfApplication1;
using MessageBox = System.Windows.MessageBox;
using TextBox = System.Windows.Controls.TextBox;

namespace WpfApplication1
{
    public partial class PU36_KLM : System.Windows.Window
    {
        // DEKLARATION FRAMES
        public Temperatur TempMan;
        public TrendX1 Trend;


        private framePU41 Language;

        private System.Windows.Threading.DispatcherTimer dispatcherTimer;

        public int LanguageFlag = 0;

        // KLASSENVARIABLEN 

        private Error _error = new Error();

        private DigVal Digit;

        public PasswordBox Password;
        private Dev_Com_PU4x MFP2 = new Dev_Com_PU4x();

        // Excel //
        private ExcelTransfer SendData = new ExcelTransfer();

        // Dallavel 12.11.18
        public Dev_Com_Dallavel_USB Dallavel = new Dev_Com_Dallavel_USB();

        public Keyboard Key;

        public Windowflag WF;

        public Messart Mess;

        public Stuetzpunktkorrektur Adj;

        public SinCos Lissajous;

        private _PVmodus ProbeValueStat = _PVmodus.normal;
        /// <summary>
        /// Reset to 0 by TK_Ten_Read after a complete read, matching the "OHNE" row it selects.
        /// </summary>
        private int ProbeValueSelIndex;

        public bool ExcelOpen;
        private double winkel;
        private double winkel_max;
        private double winkel_min;

        public bool KeyEvent = false;

        public int apt = 0;

        public DTM DTMConfig;

        public double curVal;
        public double actLength;
        public double offset;

        public _default[] DefaultSettings = new _default[12];

        public _default ChannelA = new _default();
        public _default ChannelB = new _default();

        // Messwertlisten
        private double mMin;

        private bool TK_Ten_Read()
        {
            TK_Liste.Clear();
            TK_Liste.Add(new TK_Klasse { Bezeichnung = "OHNE", Value = "0", Aktiv = true, Changeable = false }); // Sonderfall 0 ist nicht aus INI importierbar

            // Reads keys TK00 to TK09, where a missing key yields "-1". A pair is taken if either
            // key exists. The first pair with both keys missing returns false at once, keeping the
            // entries read so far and leaving the selection unchanged.
            for (int i = 0; i < 10; i++)
            {
                string name, wert;
                name = RunIni.ReadDefault(string.Format("TK0{0}_NAME", i), "PCONST", "-1");
                wert = RunIni.ReadDefault(string.Format("TK0{0}_VALUE", i), "PCONST", "-1");

                if (name != "-1" || wert != "-1")
                {
                    TK_Liste.Add(new TK_Klasse { Bezeichnung = name, Value = wert, Aktiv = false, Changeable = true });
                }
                else
                    return false;
            }
            // Reached only when all ten pairs were found, giving eleven entries with "OHNE".
            ProbeValueSelIndex = 0;
            lvListTK.SelectedIndex = 0;
            return true;
        }

        private int TK_RefreshFileEntry()
        {
            int retval = 0;
            try
            {
                // Removing the whole section first keeps entries deleted from the list from
                // lingering in the file.
                RunIni.DeleteSection("PCONST");
                if (TK_Liste.Count > 0)
                {
                    // Skips "OHNE" at index 0 and writes list index n as key TK0{n-1}. For
                    // example, four entries write TK00 to TK02 and return 4. The break keeps keys
                    // within TK00 to TK09. An empty list returns 0, and an exception returns -1.
                    retval = 1;
                    for (; retval < TK_Liste.Count; retval++)
                    {
                        if (retval > 10)
                            break;

                        RunIni.Write(string.Format("TK0{0}_NAME", retval - 1), TK_Liste[retval].Bezeichnung, "PCONST");
                        RunIni.Write(string.Format("TK0{0}_VALUE", retval - 1), TK_Liste[retval].Value, "PCONST");
                    }
                    return retval;
                }
                else
                    return retval;
            }
            catch
            { 
                return -1;
            }
        }

        private void lvListTK_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            // Redraws the rows so that changed Aktiv flags show up.
            lvListTK.Items.Refresh();
        }

        private void lvListTK_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            var item = (sender as ListView).SelectedItem;
            var lview = (sender as ListView);

            if (e.ChangedButton == MouseButton.Left && item != null)
            {
                ManuelLvListTK(sender, lview.SelectedIndex);
            }
        }

        private void ManuelLvListTK(object sender, int ItemIndex)
        {
            var refreshMe = sender as ListView;

            // Clearing every flag first leaves exactly one entry active.
            for (int i = 0; i < TK_Liste.Count; i++)
            {
                TK_Liste[i].Aktiv = false;
            }

            TK_Klasse temp = TK_Liste[ItemIndex];
            temp.Aktiv = true;
            TK_Liste[ItemIndex] = temp;
            refreshMe.Items.Refresh();
            // Value is parsed with the invariant culture, so "0.5" always means one half. It is
            // shown with three decimals, e.g. "0.500", and the same number becomes TKVal of
            // channel 0 of MFP2.
            tbPV1X1.Text = System.Convert.ToDouble(temp.Value, System.Globalization.CultureInfo.InvariantCulture).ToString("N3");
            MFP2.Kanal[0].TKVal = System.Convert.ToDouble(temp.Value, System.Globalization.CultureInfo.InvariantCulture);
        }
    }
}
