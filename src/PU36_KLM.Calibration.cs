/*
 * Handles channel A calibration, measurement-mode selection and the probe-value list for the
 * PU36_KLM window. The coefficient is checked as it is typed, sent to the MFP2 device with
 * "DTF,0,<value>", and only then can it be stored with "DTS". The calibration panel opens only
 * after the password dialog closes with the master password. Opening it loads the current
 * coefficient from the device and starts the CalibrateChA timer, which mirrors the live
 * measurement labels. The probe-value overlay is driven by ProbeValueStat, which the insert and
 * edit buttons switch between normal, insert and edit.
 */
using Microsoft.Win32;
using System;
using System.IO;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json.Linq;


namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für PU36_KLM.xaml
    /// </summary>
    public partial class PU36_KLM : Window
    {
        /// <summary>
        /// Trims the last character whenever the text does not parse as a double in the current
        /// culture, so "1.2x" becomes "1.2". Setting Text raises this handler again, so trimming
        /// repeats until the text parses. On empty text TryParse fails and Substring(0, -1) throws,
        /// which the empty catch swallows.
        /// </summary>
        private void tbCoeffChA_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                Double Wert;

                if (double.TryParse(tbCoeffChA.Text, out Wert) == false)
                {
                    tbCoeffChA.Text = tbCoeffChA.Text.Substring(0, tbCoeffChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch
            {
            }
        }

        private void btnSetCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            double coeff;
            // The text is parsed in the current culture but sent in invariant culture, so a German
            // "1,25" reaches the device as "DTF,0,1.25".
            if (!double.TryParse(tbCoeffChA.Text, out coeff))
            {
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                return;
            }
            ChannelA.coeff = coeff;
            MFP2.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff, System.Globalization.CultureInfo.InvariantCulture));

            // Saving is offered only after a value has been sent successfully.
            btnSaveCoeffChA.Opacity = 100;
            btnSaveCoeffChA.IsEnabled = true;
        }

        private void btnSaveCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            // "DTS" carries no value, so it stores whatever the last "DTF" command sent. The
            // button is disabled again until the next successful Set.
            MFP2.SetCommand("DTS");

            btnSaveCoeffChA.IsEnabled = false;
            btnSaveCoeffChA.Opacity = 50;
        }

        /// <summary>
        /// Handler for the password dialog's Closed event, so it runs once per dialog. Nothing
        /// happens unless the dialog set Result to true. A wrong code shows msgBWrongPC and leaves
        /// the calibration panel hidden.
        /// </summary>
        private void frmPasswordCalA_closing(object sender, EventArgs e)
        {
            if (Password.Result == true)
            {
                if (Password.Wert == Constants.MasterPassword)
                {
                    try
                    {
                        double cof;

                        if (CalibrateChA != null)
                        {
                            // A 50 ms interval refreshes the copied readings about twenty times a
                            // second.
                            CalibrateChA.Interval = new TimeSpan(0, 0, 0, 0, 50);
                        }
                        CalibrateChA.Start();

                        dpResolutionA.Visibility = Visibility.Hidden;
                        dpDefinitionA.Visibility = Visibility.Hidden;

                        dpCalibration.Visibility = Visibility.Visible;

                        try
                        {
                            cof = Convert.ToDouble(MFP2.GetSettings("DTF,0,?"), System.Globalization.CultureInfo.InvariantCulture);
                            tbCoeffChA.Text = Convert.ToString(cof, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        catch
                        {
                            // Falls back to a coefficient of 1.0 when the device reply cannot be
                            // converted.
                            cof = 1.0;
                            tbCoeffChA.Text = Convert.ToString(cof, System.Globalization.CultureInfo.CurrentCulture);
                        }
                        ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
                    }
                    catch
                    {
                        MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
        }

        /// <summary>
        /// Keeps at most one password dialog open. A new one is created when none exists or the
        /// previous one is no longer loaded (closed). While one is still loaded, the click does
        /// nothing.
        /// </summary>
        private void rbtnCalibrationA_Click(object sender, RoutedEventArgs e)
        {
            if (Password == null)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new EventHandler(frmPasswordCalA_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;

                Password.Show();
            }
            else if (!Password.IsLoaded)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new EventHandler(frmPasswordCalA_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;

                Password.Show();
            }
        }

        /// <summary>
        /// Copies the current measurement labels into the calibration panel on each timer tick.
        /// </summary>
        private void CalibrateChA_Tick(object sender, EventArgs e)
        {
            lbValueChA.Content = lbMeas1.Content;
            lbValueChX.Content = lbMeas.Content;
        }

        private void btnError1_Click(object sender, RoutedEventArgs e)
        {
            // Each click opens a new Error window bound to MFP2.
            _error = new Error(); _error.SetDevice(ref MFP2); _error.Topmost = true; _error.Show();
        }

        private void rbtnMessart_NO_Click(object sender, RoutedEventArgs e)
        {
            lbInnenmessung.Visibility = Visibility.Hidden;
            imgInnenmessung.Visibility = Visibility.Hidden;
            lbAussenmessung_Copy.Visibility = Visibility.Hidden;
            imgAussenmessung.Visibility = Visibility.Hidden;

            // Mode 0 is stored through RunIni with the MODE and MEASUREMENT arguments. The IC and
            // OC handlers store 1 and 2 the same way.
            RunIni.Write("MODE","0","MEASUREMENT");
            gbProbevalue.IsEnabled = true;

            //Auto Default if Standard is selektet
            btnSetTKVal1X1_Click(sender, e);
        }

        private void rbtnMessart_IC_Click(object sender, RoutedEventArgs e)
        {
            lbInnenmessung.Visibility = Visibility.Visible;
            imgInnenmessung.Visibility = Visibility.Visible;
            lbAussenmessung_Copy.Visibility = Visibility.Hidden;
            imgAussenmessung.Visibility = Visibility.Hidden;

            RunIni.Write("MODE", "1", "MEASUREMENT");
            gbProbevalue.IsEnabled = true;
        }

        private void rbtnMessart_OC_Click(object sender, RoutedEventArgs e)
        {
            lbInnenmessung.Visibility = Visibility.Hidden;
            imgInnenmessung.Visibility = Visibility.Hidden;
            lbAussenmessung_Copy.Visibility = Visibility.Visible;
            imgAussenmessung.Visibility = Visibility.Visible;

            RunIni.Write("MODE", "2", "MEASUREMENT");
            gbProbevalue.IsEnabled = true;
        }

        /// <summary>
        /// The first click in normal state opens the overlay with the defaults "NAME" and "0.000",
        /// hides edit and delete, and relabels this button. A further click in insert or edit state
        /// closes the overlay and returns to normal.
        /// </summary>
        private void btnAdjInsert_Click(object sender, RoutedEventArgs e)
        {
            switch (ProbeValueStat)
            {
                default:
                    break;

                case _PVmodus.normal:
                    tbPVBezeichnung.Text = "NAME";
                    tbPVWert.Text = "0.000";

                    gbPVoverlay.Visibility = Visibility.Visible;

                    btnAdjDelete.Visibility = Visibility.Hidden;
                    btnAdjEdit.Visibility = Visibility.Hidden;

                    ProbeValueStat = _PVmodus.insert;
                    btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                    break;

                case _PVmodus.insert:
                    gbPVoverlay.Visibility = Visibility.Hidden;

                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;

                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                    break;

                case _PVmodus.edit:
                    gbPVoverlay.Visibility = Visibility.Hidden;

                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;

                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];

                    // With 11 or more entries the insert button is hidden, so the list cannot grow
                    // past that through it.
                    if (TK_Liste.Count < 11)
                    {
                        btnAdjInsert.Visibility = Visibility.Visible; ;
                    }
                    else
                    {
                        btnAdjInsert.Visibility = Visibility.Hidden;
                    }
                    break;
            }
        }

        /// <summary>
        /// Shows edit and delete only for entries marked Changeable and re-evaluates insert against
        /// the 11-entry limit.
        /// </summary>
        private void lvListTK_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            int index;

            index = (sender as ListView).SelectedIndex;

            if (index >= 0)
            {
                if (TK_Liste[index].Changeable)
                {

                    btnAdjEdit.Visibility = Visibility.Visible;
                    btnAdjDelete.Visibility = Visibility.Visible;
                }
                else
                {
                    btnAdjEdit.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Hidden;
                }

                if (TK_Liste.Count < 11)
                {
                    btnAdjInsert.Visibility = Visibility.Visible;
                }
                else
                {
                    btnAdjInsert.Visibility = Visibility.Hidden;
                }
            }
            // The index is stored even when it is -1 (no selection), and the edit and delete
            // handlers check for this before indexing TK_Liste.
            ProbeValueSelIndex = index;
        }

        /// <summary>
        /// Removes the selected entry only when it is Changeable. A protected entry stays, but the
        /// file refresh and list reset below still run.
        /// </summary>
        private void btnAdjDelete_Click(object sender, RoutedEventArgs e)
        {
            if (ProbeValueSelIndex >= 0)
            {
                TK_Klasse pv = TK_Liste[ProbeValueSelIndex];

                if (pv.Changeable == true)
                {
                    TK_Liste.Remove(pv);
                }

                // TK_RefreshFileEntry returns a count that is compared with the in-memory list. A
                // difference only shows an information box and does not undo the removal.
                if (TK_RefreshFileEntry() != TK_Liste.Count)
                {
                    System.Windows.MessageBox.Show("Listentry File != List", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                }

                lvListTK.Items.Refresh();
                // Selecting index 0 raises SelectionChanged, which updates the button visibility
                // and ProbeValueSelIndex for the new first entry.
                lvListTK.SelectedIndex = 0;
            }
        }

        /// <summary>
        /// Switches the Dallavel area between its resolution and definition panels. Only one is
        /// visible at a time.
        /// </summary>
        private void rbtnResolutionDallavel_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionDallavel.Visibility = Visibility.Visible;
            dpDefinitionDallavel.Visibility = Visibility.Hidden;
        }

        private void rbtnDefinitionDallavel_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionDallavel.Visibility = Visibility.Hidden;
            dpDefinitionDallavel.Visibility = Visibility.Visible;
        }

        private void btnResPlusDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnResMinusDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void cbCalcY2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {

        }

        private void tbCoeffDallavel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void tbPresetDallavel_TextChanged(object sender, TextChangedEventArgs e)
        {

        }

        private void btnClrDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        private void btnSetZeroDallavel_Click(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// For a Changeable entry in normal state, fills the overlay with that entry's Bezeichnung
        /// and Value and enters edit state. The insert button is shown relabelled even if the list
        /// is full. In insert state the default branch returns, so an open insert overlay is left
        /// as it is.
        /// </summary>
        private void btnAdjEdit_Click(object sender, RoutedEventArgs e)
        {
            if (ProbeValueSelIndex >= 0)
            {
                TK_Klasse pv = TK_Liste[ProbeValueSelIndex];

                if (pv.Changeable == true)
                {
                    switch (ProbeValueStat)
                    {
                        default:
                            return;

                        case _PVmodus.normal:
                            tbPVBezeichnung.Text = pv.Bezeichnung;
                            tbPVWert.Text = pv.Value;

                            gbPVoverlay.Visibility = Visibility.Visible;

                            btnAdjDelete.Visibility = Visibility.Hidden;
                            btnAdjEdit.Visibility = Visibility.Hidden;

                            ProbeValueStat = _PVmodus.edit;
                            btnAdjInsert.Content = Language.btnAdjInsert_V1[LanguageFlag];
                            btnAdjInsert.Visibility = Visibility.Visible;
                            break;

                        // Closes the edit overlay without copying the text boxes back into the
                        // entry.
                        case _PVmodus.edit:
                            gbPVoverlay.Visibility = Visibility.Hidden;

                            btnAdjDelete.Visibility = Visibility.Visible;
                            btnAdjEdit.Visibility = Visibility.Visible;

                            ProbeValueStat = _PVmodus.normal;
                            btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// Convert.ToInt16 throws on non-numeric text or values outside −32768..32767, and any such
        /// failure only shows msgBNoDezimal. The column box is read first, but SetRow takes the row
        /// first: column "5" and row "3" call SetRow(3, 5).
        /// </summary>
        private void btnSetExcelRow_Click(object sender, RoutedEventArgs e)
        {
            int row = 0;
            int col = 0;

            try
            {
                col = Convert.ToInt16(tbExcAdrCol.Text);
                row = Convert.ToInt16(tbExcAdrRow.Text);
                SendData.SetRow(row, col);
            }
            catch
            {
                System.Windows.MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
    }
}
