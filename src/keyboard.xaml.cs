/*
 * Implements an on-screen numeric keypad dialog that builds a number as text in lbPresetVal. The
 * digit, sign and decimal-point buttons each try to parse the candidate text and apply it only
 * when parsing succeeds, tracking the running number in Preset. A caller may seed the display
 * through Wert, show the window, and then read Wert and Result. OK parses the label with the
 * invariant culture into Wert and sets Result, while Cancel closes without changing either.
 */
#pragma warning disable 1591

namespace WpfApplication1 {
    using System;
    using System.IO.Ports;
    using System.Net.Sockets;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Media.Effects;
    using System.Windows.Input;
    using System.Windows.Media.Animation;
    using WpfApplication1;
    using InteractiveDataDisplay.WPF;
    using Microsoft.Win32;
    using System.Globalization;

    public partial class Keyboard : System.Windows.Window {

        /// <summary>
        /// Holds the running numeric value of the display, updated by the keys whenever the new
        /// text parses; it is separate from Wert, which only OK and the Wert setter change.
        /// </summary>
        public double Preset = 0;
        /// <summary>
        /// Holds the candidate text from the last digit key, kept even when that text did not
        /// parse.
        /// </summary>
        public object temp;

        private double _Value;
        private bool _Result;

        /// <summary>
        /// Spracheinstellungen
        /// </summary>
        private frameKeyboard Language;
        /// <summary>
        /// Index used for the error message on OK; it stays 0 for languages other than Englisch.
        /// </summary>
        public int LanguageFlag = 0;

        /// <summary>
        /// RunIni
        /// </summary>
        IniFile RunIni = new IniFile("run.ini");

        /// <summary>
        /// Sets the window texts and LanguageFlag from run.ini the same way: Deutsch gives 0,
        /// Englisch 1, anything else the German texts.
        /// </summary>
        public Keyboard()
        {
            InitializeComponent();
            Language = new frameKeyboard();

            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
                LanguageFlag = 0;
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                ChangeLanguage(1);
                LanguageFlag = 1;
            }
            else
            { //Alle anderen Sprachen
                ChangeLanguage(0);
            }

        }

        private void ChangeLanguage(int IDXLanguage)
        {
            Window.Title = Language.Window[IDXLanguage];
            btnDelete.Content = Language.btnDelete[IDXLanguage];
            btnConfirm.Content = Language.btnConfirm[IDXLanguage];
            btnCancel.Content = Language.btnCancel[IDXLanguage];
        }
        /// <summary>
        /// Closes without touching _Value or _Result, so a caller still sees the values from before
        /// the window opened.
        /// </summary>
        private void btnCancel_Click(object sender, RoutedEventArgs e)  
        {
            this.Close();
        }
        private void btnSet1_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "1";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet2_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "2";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet3_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "3";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet4_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "4";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet5_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "5";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet6_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "6";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet7_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "7";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet8_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "8";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        private void btnSet9_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "9";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        /// <summary>
        /// Follows the same pattern as the other digit keys; a leading zero stays in the text, so 0
        /// then 5 shows 05 while Preset becomes 5.
        /// </summary>
        private void btnSet0_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + "0";
            try
            {
                Preset = Convert.ToDouble(temp);
                lbPresetVal.Content = temp;
            }
            catch
            { }
        }
        /// <summary>
        /// Parses the display with the invariant culture and writes back the negated number in
        /// invariant form, which normalizes the text: 2.50 becomes -2.5. An empty display fails to
        /// parse and is left as it is.
        /// </summary>
        private void btnSet__Click(object sender, RoutedEventArgs e)
        {
            try
            {
                Preset = Convert.ToDouble(lbPresetVal.Content, CultureInfo.InvariantCulture);
                Preset = Preset * (-1);
                lbPresetVal.Content = string.Format(CultureInfo.InvariantCulture, "{0}", Preset);
            }
            catch
            { }
        }
        /// <summary>
        /// Checks that the text plus .0 parses before appending a point, which blocks a second
        /// point: 2.5 gives 2.5.0, which fails, so nothing changes. An empty display gives .0,
        /// which parses, so the label becomes a bare point and Preset 0.
        /// </summary>
        private void btnSet_1_Click(object sender, RoutedEventArgs e)
        {
            temp = lbPresetVal.Content?.ToString() + ".0"; 
            try
            {
                Preset = Convert.ToDouble(temp, CultureInfo.InvariantCulture);
                lbPresetVal.Content = lbPresetVal.Content?.ToString() + ".";
            }
            catch
            { }
        }
        /// <summary>
        /// The trimmed text is written only after the untrimmed content parses under the current
        /// culture, so an empty display, or one that does not parse, stays unchanged. Preset
        /// receives the value from before trimming: 123 yields the label 12 and Preset 123.
        /// </summary>
        private void btnDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                string T;
                T = lbPresetVal.Content.ToString();
                T = T.Substring(0, T.Length - 1);

                Preset = Convert.ToDouble(lbPresetVal.Content);
                lbPresetVal.Content = T;

            }
            catch
            {
            }
        }

        /// <summary>
        /// Resets the display and Preset only; Wert and Result stay as they were until OK is
        /// pressed.
        /// </summary>
        private void btnClear_Click(object sender, RoutedEventArgs e)
        {
            lbPresetVal.Content = "";
            Preset = 0;
        }
        /// <summary>
        /// Commits the display to _Value using the invariant culture. Text that fails to parse,
        /// such as an empty display or a bare point, shows the localized message and sets Result to
        /// false; the window closes in both cases.
        /// </summary>
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _Value = Convert.ToDouble(lbPresetVal.Content,System.Globalization.CultureInfo.InvariantCulture);
                _Result = true;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                _Result = false;
            }
            this.Close();
        }
        /// <summary>
        /// The setter round-trips the value through invariant text, so the display and _Value
        /// agree, for example 2.5 shows as 2.5. The keys change only the display and Preset, never
        /// this value.
        /// </summary>
        public double Wert
        {
            get { return _Value; }
            set
            {
                lbPresetVal.Content = value.ToString(CultureInfo.InvariantCulture);
                _Value = Convert.ToDouble(lbPresetVal.Content, CultureInfo.InvariantCulture);
            }
        }

        public bool Result
        {
            get { return _Result; }
            set { _Result = value; }
        }
    }
}
