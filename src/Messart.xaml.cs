/*
 * Implements a dialog for choosing a measurement type and a TK entry. The constructor picks a text
 * set from the LANGUAGE/START entry of run.ini. Three buttons each store a fixed German key in
 * _Value (Innenmessung, Aussenmessung or Normalmessung) while the label shows localized text. A
 * caller can preset the choice through Wert, assign TKL and call ViewTKlist to fill the combo box,
 * then read Wert, Result and TKLindex after the window closes.
 */
#pragma warning disable 1591

namespace WpfApplication1 {
    using System;
    using System.IO.Ports;
    using System.Windows;
    using System.Windows.Automation;
    using System.Windows.Controls;
    using System.Windows.Documents;
    using System.Windows.Ink;
    using System.Windows.Media.Animation;
    using WpfApplication1;
    using Microsoft.Win32;
    using System.Net.Sockets;
    using Newtonsoft.Json;
    using System.Collections.Generic;
    using InteractiveDataDisplay.WPF;
    using System.Windows.Media.Effects;
    using System.Windows.Markup;
    
    public partial class Messart : System.Windows.Window {
        
        /// <summary>
        /// Messart-Type
        /// </summary> 
        public double Preset = 0;
        public object temp;

        private string _Value;
        private bool _Result;

        /// <summary>
        /// Language
        /// </summary>
        private frameMessart Language;

        /// <summary>
        /// RunIni
        /// </summary>
        IniFile RunIni = new IniFile("run.ini");
        public Messart()
        {
            InitializeComponent();
            Language = new frameMessart();

            // Deutsch maps to text index 0 and Englisch to index 1; any other or missing entry
            // falls back to index 0.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                ChangeLanguage(1);
            }
            else
            { //Alle anderen Sprachen
                ChangeLanguage(0);
            }
        }

        /// <summary>
        /// Indexes every frameMessart text array with IDXLanguage, so each array needs entries at
        /// the indexes the constructor passes, 0 and 1.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            Window.Title = Language.Window[IDXLanguage];
            btnConfirm.Content = Language.btnConfirm[IDXLanguage];
            btnCancel.Content = Language.btnCancel[IDXLanguage];
            gbProbevalue.Header = Language.gbProbevalue[IDXLanguage];
            btnSet1_Copy1.ToolTip = Language.NormalTooltipContent[IDXLanguage];
            btnSet1.ToolTip = Language.InnenTooltipContent[IDXLanguage];
            btnSet1_Copy.ToolTip = Language.AussenToolTipContent[IDXLanguage];
        }
        private void btnCancel_Click(object sender, RoutedEventArgs e) //Auswahl (btnCancel) vorhanden
        {
            Result = false;
            // Cancel sets Result to false, unlike OK. The label and _Value are emptied, so Wert
            // reads "" afterwards.
            lbPresetVal.Content = " ";
            _Value = "";

            this.Close();
        }
        private void btnSet1_Click(object sender, RoutedEventArgs e)
        {
            // Choosing a measurement type re-enables the Normal button, which btnSet1_Copy1_Click
            // disables.
            btnSet1_Copy1.IsEnabled = true;

            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                lbPresetVal.Content = "Innenmessung";
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                lbPresetVal.Content = "Internal measurement";
            }
            else 
            {
                // For any other language setting the label is not updated here; the German texts
                // are re-applied to the window instead.
                ChangeLanguage(0);
            }
            // _Value holds the German key whatever the display language, so callers reading Wert
            // compare against these fixed strings.
            _Value = "Innenmessung";
        }

        
        /// <summary>
        /// The setter shows the stored key itself, not a localized label, so presetting
        /// Aussenmessung displays that German word even with English texts.
        /// </summary>
        public string Wert
        {
            get { return _Value; }
            set
            {
                _Value = value;
                lbPresetVal.Content = _Value.ToString();
            }
        }

        /// <summary>
        /// Only btnConfirm sets this to true and only btnCancel sets it to false; closing through
        /// the title bar keeps the previous value, which is false unless a caller set it.
        /// </summary>
        public bool Result
        {
            get { return _Result; }
            set { _Result = value; }
        }

        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            Result = true;
            this.Close();
        }

        private void btnSet1_Copy_Click(object sender, RoutedEventArgs e)
        {
            btnSet1_Copy1.IsEnabled = true;

            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                lbPresetVal.Content = "Aussenmessung";
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                lbPresetVal.Content = "External measurement";
            }
            else
            {
                ChangeLanguage(0);
            }
            _Value = "Aussenmessung";
        }
        private void btnSet1_Copy1_Click(object sender, RoutedEventArgs e)
        {
            // Picking Normal disables its own button until another type is chosen; the label reads
            // "no type of measurement" while _Value stores Normalmessung.
            btnSet1_Copy1.IsEnabled = false;

            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                lbPresetVal.Content = "keine Messart";
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                lbPresetVal.Content = "no type of measurement";
            }
            else
            {
                ChangeLanguage(0);
            }
            _Value = "Normalmessung";
        }

        private List<TK_Klasse> _TKL;
        public List<TK_Klasse> TKL
        {
            get { return _TKL; }
            set { _TKL = value; }
        }

        /// <summary>
        /// Reads the combo box selection directly, so it is -1 when nothing is selected.
        /// </summary>
        public int TKLindex
        {
            get { return cbTKsel.SelectedIndex; }
        }
        /// <summary>
        /// Rebuilds the combo box with one Bezeichnung per TKL entry in list order, so combo
        /// indexes equal TKL indexes. It then selects the first entry whose Aktiv is true: with
        /// Aktiv flags false, true, true it selects index 1. A null TKL leaves the combo box
        /// untouched.
        /// </summary>
        public void ViewTKlist()
        {
            if (_TKL != null)
            {
                cbTKsel.Items.Clear();

                for (int x = 0; x < _TKL.Count; x++)
                {
                    cbTKsel.Items.Add(_TKL[x].Bezeichnung);
                }

                for (int x = 0; x < _TKL.Count; x++)
                {
                    if (_TKL[x].Aktiv == true)
                    {
                        cbTKsel.SelectedIndex = x;
                        return;
                    }
                }
            }
        }
    }
}
