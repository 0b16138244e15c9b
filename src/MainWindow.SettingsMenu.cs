/*
 * Event handlers for the settings menu of the main window, all working on the shared device object
 * MFP2. They open tool windows (digital value, Lissajous, one-point correction, temperature),
 * switch which settings panel is visible, and send text commands such as "GRID", "REF" and "e30"
 * to the device through SetCommand. Grid periods for X1, Y1 and Y2 are written only after a
 * password window closes with the master password, and the period text box is then reloaded from
 * the device. Numeric text boxes are parsed into channel fields as the user types, and any entry
 * that does not parse is reset to a default value with a message.
 */
using InteractiveDataDisplay.WPF;
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;
using System.IO.Ports;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;
using System.Windows.Threading;
using System.Windows.Controls.Primitives;

using System.Windows.Documents;
using Microsoft.Win32;

using Newtonsoft.Json.Bson;
using Newtonsoft.Json.Linq;
using WpfApplication1;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Windows.Markup;
using Path = System.IO.Path;
using System.ComponentModel.Design;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für MainWindow.xaml
    /// </summary>
    public partial class MainWindow : Window
    {
       

        /// <summary>
        /// Opens the digital value window for the device chosen in cmbDigitalDevice, or does
        /// nothing if one is still open. The selected index is stored first, because the "e30,"
        /// command sends the Index of that list entry, not the combo box position.
        /// </summary>
        void btnDigVal_Click(object sender, RoutedEventArgs e)
        {
            // Null means no window has been opened yet. A window that was closed stays referenced
            // but reports IsLoaded false, so the else branch builds a fresh one in that case.
            if (Digit == null)
            {
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand("e30," + MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index);
                Digit = new DigVal();
                // The device is handed over by reference, so the window works on the same MFP2
                // instance as the main window.
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }
            else
            {
                if (Digit.IsLoaded == false)
                {
                    MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                    MFP2.SetCommand("e30," + MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index);
                    Digit = new DigVal();
                    Digit.SetDevice(ref MFP2);
                    Digit.Topmost = true;
                    Digit.Show(); 
                }

            }
        }
        /// <summary>
        /// Unlike the other tool windows, a new Lissajous window is created on every click, so
        /// several can be open at once. Here SetDevice is called after Show, so the window is
        /// already displayed when it receives the device.
        /// </summary>
        void btnLissayou_Click(object sender, RoutedEventArgs e)
        {
            Lissajous = new SinCos();
            Lissajous.Topmost = true;
            Lissajous.Show();
            Lissajous.SetDevice(ref MFP2);
        }
        /// <summary>
        ///  Methode zum öffnen der Once-Point-Korrektur X1
        /// </summary>
        void btnOpenAdjX1_Click(object sender, RoutedEventArgs e)
        {
            // Nothing happens on a wrong entry; the box keeps its text. It is cleared only after a
            // match, so the password does not stay visible.
            if (tbAdjX1.Text == Constants.MasterPassword)
            {
                Adj = new Stuetzpunktkorrektur();
                Adj.Topmost = true;
                // The measured value flag is set before the correction window gets the device.
                // btnDebug_Click clears this same flag while the debug console is active.
                MFP2.Messwertflag.MesswertFlag = true;
                Adj.SetDevice(ref MFP2);
                Adj.Show();
                tbAdjX1.Text = "";
            }
        }
        ///<summary>
        ///  Methode die alle Temperatur Borders uebernimmt dann erst oeffnet und Temperaturueberwachung startet
        /// </summary>
        void btnOpenTemp_Click(object sender, RoutedEventArgs e)
        {
            // Collects whether any of the six border boxes failed to parse. Every box is still
            // tried, so all bad entries are reset in one pass rather than only the first.
            bool BorderError = false;

            // Each failed parse writes the fallback to both the text box and the device, so the
            // screen and MFP2 agree: 19 for a lower border and 21 for an upper border. Example:
            // tbT2UB holding "abc" becomes "21" and Temperatur[1].UBorder becomes 21.
            try { MFP2.Temperatur[0].LBorder = Convert.ToDouble(tbT1LB.Text); }
            catch { tbT1LB.Text = "19"; BorderError = true; MFP2.Temperatur[0].LBorder = 19; }

            try { MFP2.Temperatur[0].UBorder = Convert.ToDouble(tbT1UB.Text); }
            catch { tbT1UB.Text = "21"; BorderError = true; MFP2.Temperatur[0].UBorder = 21; }

            try { MFP2.Temperatur[1].LBorder = Convert.ToDouble(tbT2LB.Text); }
            catch { tbT2LB.Text = "19"; BorderError = true; MFP2.Temperatur[1].LBorder = 19; }

            try { MFP2.Temperatur[1].UBorder = Convert.ToDouble(tbT2UB.Text); }
            catch { tbT2UB.Text = "21"; BorderError = true; MFP2.Temperatur[1].UBorder = 21; }

            try { MFP2.Temperatur[2].LBorder = Convert.ToDouble(tbT3LB.Text); }
            catch { tbT3LB.Text = "19"; BorderError = true; MFP2.Temperatur[2].LBorder = 19; }

            try { MFP2.Temperatur[2].UBorder = Convert.ToDouble(tbT3UB.Text); }
            catch { tbT3UB.Text = "21"; BorderError = true; MFP2.Temperatur[2].UBorder = 21; }

            // With any fallback used, the temperature window is not opened, even though the
            // fallback borders are already stored on the device. The user has to check the reset
            // values and click again.
            if (BorderError)
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
                return;
            }
            // Same open-once pattern as the digital value window: a new window is made only if
            // none exists or the previous one has been closed.
            if (TempMan == null)
            {
                TempMan = new Temperatur();
                TempMan.SetDevice(ref MFP2);
                TempMan.Topmost = true;
                TempMan.Show();
            }
            else
            {
                if (TempMan.IsLoaded == false)
                {
                    TempMan = new Temperatur();
                    TempMan.SetDevice(ref MFP2);
                    TempMan.Topmost = true;
                    TempMan.Show();
                }
            }

        }
        /// <summary>
        ///  Methode die nach erfolgreicher Password-Eingabe das kommando zum stetzen des Gitterabstandes im 
        ///  spezifischen Modus x1 schreibt.
        /// </summary>
        private void frmPasswordGridX1_closing(object sender, System.EventArgs e)
        {
            // Result is set to false before the dialog is shown (see btnSetGridX1_Click), so a
            // window closed without confirming skips the write.
            if (Password.Result == true)
            {

                if (Password.Wert == Constants.MasterPassword)
                {
                    string val = "";
                    try
                    {
                        // This parse only checks that the text is a number in the current culture;
                        // the value is not kept. The command is built from the text itself.
                        Convert.ToDouble(tbPeriodeX1.Text);
                        // The device command uses a decimal point, so a comma typed by the user is
                        // swapped. Example: "0,008" gives the command "GRID,0,0.008".
                        val = tbPeriodeX1.Text.Replace(",", ".");
                        val = "GRID,0," + val;
                        MFP2.SetCommand(val);

                    }
                    catch
                    { tbPeriodeX1.Text = "0,008"; MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]); }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
            // Runs whatever the password outcome was, so the box always ends up showing the period
            // read back from the device through RegCoord, not the text the user typed.
            tbPeriodeX1.Text = Convert.ToString(MFP2.RegCoord("0078", "0074"));
            Password.Closed -= new System.EventHandler(this.frmKeyPreX1_closing);
        }
        /// <summary>
        /// The X1, Y1 and Y2 grid buttons share one Password field, so only one password window can
        /// be open at a time. While any of them is loaded, a click on another grid button does
        /// nothing.
        /// </summary>
        void btnSetGridX1_Click(object sender, RoutedEventArgs e)
        {
            if (Password == null)
            {
                Password = new PasswordBox();
                Password.Result = false;
                // The closing handler is attached to each new window, and it reads Password.Result
                // and Password.Wert when the window closes.
                Password.Closed += new System.EventHandler(this.frmPasswordGridX1_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else
            {
                if (Password.IsLoaded == false)
                {
                    Password = new PasswordBox();
                    Password.Result = false;
                    Password.Closed += new System.EventHandler(this.frmPasswordGridX1_closing);
                    Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    Password.Topmost = true;
                    Password.Show();
                }
            }
        }
        /// <summary>
        ///  Methode die nach erfolgreicher Password-Eingabe das kommando zum stetzen des Gitterabstandes Y1-Richtung im
        ///  spezifischen Modus y1 schreibt.
        /// </summary>
        private void frmPasswordGridY1_closing(object sender, System.EventArgs e)
        {
            // Same flow as the X1 handler, but for Y1: the command goes to axis 2 and the default
            // text is "0,02".
            if (Password.Result == true)
            {

                if (Password.Wert == Constants.MasterPassword)
                {
                    string val = "";
                    try
                    {
                        Convert.ToDouble(tbPeriodeY1.Text);
                        val = tbPeriodeY1.Text.Replace(",", ".");
                        // Example: "0,02" is sent as "GRID,2,0.02".
                        val = "GRID,2," + val;
                        MFP2.SetCommand(val);

                    }
                    catch
                    { tbPeriodeY1.Text = "0,02"; MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]); }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
            // Reloads the Y1 period from the device whatever the outcome, so a rejected or invalid
            // entry is replaced by the device value.
            tbPeriodeY1.Text = Convert.ToString(MFP2.RegCoord("00F8", "00F4"));
            Password.Closed -= new System.EventHandler(this.frmKeyPreX1_closing);
        }
        /// <summary>
        /// Opens the shared password window for the Y1 grid, using the same open-once rule as
        /// btnSetGridX1_Click.
        /// </summary>
        void btnSetGridY1_Click(object sender, RoutedEventArgs e)
        {
            if (Password == null)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new System.EventHandler(this.frmPasswordGridY1_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else
            {
                if (Password.IsLoaded == false)
                {
                    Password = new PasswordBox();
                    Password.Result = false;
                    Password.Closed += new System.EventHandler(this.frmPasswordGridY1_closing);
                    Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    Password.Topmost = true;
                    Password.Show();
                }
            }
        }

        /// <summary>
        ///  Methode die nach erfolgreicher Password-Eingabe das kommando zum stetzen des Gitterabstandes Y2-Richtung im
        ///  spezifischen Modus y2 schreibt.
        /// </summary>
        private void frmPasswordGridY2_closing(object sender, System.EventArgs e)
        {
            // Same flow for Y2, which the device addresses as axis 3 in both GRID and REF
            // commands.
            if (Password.Result == true)
            {

                if (Password.Wert == Constants.MasterPassword)
                {
                    string val = "";
                    try
                    {
                        Convert.ToDouble(tbPeriodeY2.Text);
                        val = tbPeriodeY2.Text.Replace(",", ".");
                        // Example: "0,05" is sent as "GRID,3,0.05".
                        val = "GRID,3," + val;
                        MFP2.SetCommand(val);

                    }
                    catch
                    { tbPeriodeY2.Text = "0,02"; MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]); }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
            // Reloads the Y2 period from the device whatever the outcome, so the text box ends up
            // matching the device.
            tbPeriodeY2.Text = Convert.ToString(MFP2.RegCoord("0128", "0124"));
            Password.Closed -= new System.EventHandler(this.frmKeyPreX1_closing);
        }
        /// <summary>
        /// Opens the shared password window for the Y2 grid. Only the attached closing handler
        /// differs from the Y1 button.
        /// </summary>
        void btnSetGridY2_Click(object sender, RoutedEventArgs e)
        {
            if (Password == null)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += new System.EventHandler(this.frmPasswordGridY2_closing);
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else
            {
                if (Password.IsLoaded == false)
                {
                    Password = new PasswordBox();
                    Password.Result = false;
                    Password.Closed += new System.EventHandler(this.frmPasswordGridY2_closing);
                    Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    Password.Topmost = true;
                    Password.Show();
                }
            }
        }

        /// <summary>
        /// This button's meaning depends on ProbeValueStat. In normal mode it applies the probe
        /// value to channel 0. In insert or edit mode it confirms the overlay form, saves the TK
        /// list and goes back to normal mode.
        /// </summary>
        void btnSetTKVal1X1_Click(object sender, RoutedEventArgs e)
        {
            switch(ProbeValueStat)
            {
                default: break;

                case _PVmodus.normal: if ( MFP2 != null  )
                    {
                        // The list entry at ProbeValueSelIndex is handed to ManuelLvListTK before
                        // the measurement mode and value are read from the form.
                        ManuelLvListTK(lvListTK, ProbeValueSelIndex);

                        // The three radio buttons map to TKState 0, 1 and 2. If none is checked,
                        // TKState keeps its earlier value.
                        if (rbtnMessart_NO.IsChecked == true) { MFP2.Kanal[0].TKState = 0; }
                        if (rbtnMessart_IC.IsChecked == true) { MFP2.Kanal[0].TKState = 1; }
                        if (rbtnMessart_OC.IsChecked == true) { MFP2.Kanal[0].TKState = 2; }

                        // If the value does not parse, the method returns before the
                        // recalculation. TKState may already have been changed above.
                        try { MFP2.Kanal[0].TKVal = Convert.ToDouble(tbPV1X1.Text); }
                        catch { MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]); return; }
                        // Calls the X1 calculation handler directly with null event args, so the
                        // X1 display is recomputed with the new TK value.
                        cbCalcX1_SelectionChanged(sender, null);
                    }
                    break;

                // Hides the overlay and restores the Delete and Edit buttons and the Insert
                // caption, leaving the form in normal mode before the new entry is stored.
                case _PVmodus.insert:
                    gbPVoverlay.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];

                    // New entries are always added inactive and changeable, with the name and
                    // value taken as raw text from the overlay.
                    TK_Liste.Add(new TK_Klasse { Bezeichnung = tbPVBezeichnung.Text, Value = tbPVWert.Text, Aktiv = false, Changeable = true} );
                    // TK_RefreshFileEntry returns an entry count that is checked against the list.
                    // A mismatch only shows an info box; the list change is not undone.
                    if (TK_RefreshFileEntry() != TK_Liste.Count)
                    {
                        MessageBox.Show("Listentry File != List", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    lvListTK.Items.Refresh();
                    // Selects the last row, which after an insert is the entry just added.
                    lvListTK.SelectedIndex = (lvListTK.Items.Count - 1);
                    break;

                case _PVmodus.edit:
                    gbPVoverlay.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];

                    // The Insert button stays visible only while the list holds fewer than 11
                    // entries, so at most 11 can be reached by inserting. Example: with 10 entries
                    // it stays visible, with 11 it is hidden.
                    if (TK_Liste.Count < 11) { btnAdjInsert.Visibility = Visibility.Visible; }
                    else { btnAdjInsert.Visibility = Visibility.Hidden; }

                    // The name is written at the list view's selected row, while the value is
                    // written at ProbeValueSelIndex.
                    TK_Liste[lvListTK.SelectedIndex].Bezeichnung = tbPVBezeichnung.Text;
                    TK_Liste[ProbeValueSelIndex].Value = tbPVWert.Text;

                    if (TK_RefreshFileEntry() != TK_Liste.Count)
                    {
                        MessageBox.Show("Listentry File != List", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    lvListTK.Items.Refresh();
                    // After an edit the last row is selected, not the edited one.
                    lvListTK.SelectedIndex = (lvListTK.Items.Count - 1);
                    break;
            }
        }
        /// <summary>
        /// Sets channel 0 to TKState 2 with the value from tbPV2X1, then recomputes X1 the same way
        /// as the first probe value button.
        /// </summary>
        void btnSetTKVal2X1_Click(object sender, RoutedEventArgs e)
        {
            if (MFP2 != null)
            {
              MFP2.Kanal[0].TKState = 2;
              MFP2.Kanal[0].TKVal = Convert.ToDouble(tbPV2X1.Text);
              cbCalcX1_SelectionChanged(sender, null);
            }
        }


        /// <summary>
        /// Recalculates channel 0 through verrechnung with its device label, its calculation combo
        /// box and its second channel combo box. Other handlers also call it directly with null
        /// args.
        /// </summary>
        void cbCalcX1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1, cbChannelC2X1);
        }
        /// <summary>
        /// Same as X1 for channel 3. With calculation index 2 the label is then set to the channel
        /// name followed by " * " and the coefficient.
        /// </summary>
        void cbCalcY2_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(3, "Y2", lbNameDeviceY2, cbCalcY2, cbChannelC2Y2);
            if (cbCalcY2.SelectedIndex == 2) { lbNameDeviceY2.Content = MFP2.Kanal[3].Name + " * " + MFP2.Kanal[3].Coeff; }
        }

        void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {

        }

        /// <summary>
        /// The seven settings panels act as pages: each of these handlers makes exactly one visible
        /// and hides the other six.
        /// </summary>
        void rbtnDigMessmittelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Visible;
            dpExtTrigger.Visibility    = Visibility.Hidden;
            dpService.Visibility       = Visibility.Hidden;
            dpServiceMenu.Visibility   = Visibility.Hidden;
            dpFactory.Visibility       = Visibility.Hidden;
            dpTemperature.Visibility   = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }
       

        /// <summary>
        /// Shows only the Excel transfer panel and hides the other six settings panels.
        /// </summary>
        void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Shows only the external trigger panel and hides the other six settings panels.
        /// </summary>
        void rbtnExtTriggerMFP_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Visible;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// The factory password box is emptied each time its panel is opened, so earlier input is
        /// not left in it.
        /// </summary>
        void rbtnFactory_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Visible;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            tbPCFactory.Text = "";
        }
        /// <summary>
        /// The service password box is emptied each time its panel is opened, the same as for the
        /// factory panel.
        /// </summary>
        void rbtnService_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Visible;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            tbPC.Text = "";
        }
        /// <summary>
        /// Shows only the temperature panel, where the border boxes read by btnOpenTemp_Click are
        /// entered.
        /// </summary>
        void rbtnTemperature(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Visible;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        
        /// <summary>
        /// The X1 channel has six sub-panels, and each handler in this group shows one of them and
        /// hides the other five.
        /// </summary>
        void rbtnProbeValue1MFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Visible;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Shows only the second probe value panel, which btnSetTKVal2X1_Click reads from.
        /// </summary>
        void rbtnProbeValue2MFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue2X1.Visibility = Visibility.Visible;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Shows only the resolution panel among the six X1 sub-panels.
        /// </summary>
        void rbtnResolutionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Visible;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Opening the adjustment panel also clears its password box, which btnOpenAdjX1_Click
        /// reads.
        /// </summary>
        void rbtnAdjustmentMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Visible;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            tbAdjX1.Text = "";
        }
        /// <summary>
        /// Shows only the definition panel among the six X1 sub-panels.
        /// </summary>
        void rbtnDefinitionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Besides switching panels, this handler reloads the X1 period and reference point state
        /// from the device, so the panel shows the device's current values and not old text.
        /// </summary>
        void rbtnGridMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Visible;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            tbPeriodeX1.Text = Convert.ToString(MFP2.RegCoord("0078", "0074"));
            // "REF,0,?" asks for the reference point state of axis 0. Only the reply "1" counts as
            // on; any other reply, including an empty one, is shown as off.
            if (MFP2.GetSettings("REF,0,?") == "1")
            {
                tglbtnRefPntX1.IsChecked = true;
                lbRefPntX1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                tglbtnRefPntX1.IsChecked = false;
                lbRefPntX1.Content = Language.RefOff[LanguageFlag];
            }
        }
        /// <summary>
        /// The Y1 and Y2 channels have three sub-panels each, switched the same way as the X1
        /// panels.
        /// </summary>
        void rbtnResolutionY1_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionY1.Visibility = Visibility.Visible;
            dpGridY1.Visibility = Visibility.Hidden;
            dpDefinitionY1.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Shows only the Y1 definition panel.
        /// </summary>
        void rbtnDefinitionY1_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionY1.Visibility = Visibility.Hidden;
            dpGridY1.Visibility = Visibility.Hidden;
            dpDefinitionY1.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Reloads the Y1 period and reference state from the device, using axis 2 for the REF
        /// query.
        /// </summary>
        void rbtnGridY1_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionY1.Visibility = Visibility.Hidden;
            dpGridY1.Visibility = Visibility.Visible;
            dpDefinitionY1.Visibility = Visibility.Hidden;
            tbPeriodeY1.Text = Convert.ToString(MFP2.RegCoord("00F8", "00F4"));
            if (MFP2.GetSettings("REF,2,?") == "1")
            {
                tglbtnRefPntY1.IsChecked = true;
                lbRefPntY1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                tglbtnRefPntY1.IsChecked = false;
                lbRefPntY1.Content = Language.RefOff[LanguageFlag];
            }


        }
        /// <summary>
        /// Shows only the Y2 resolution panel of its three sub-panels.
        /// </summary>
        void rbtnResolutionY2_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionY2.Visibility = Visibility.Visible;
            dpGridY2.Visibility = Visibility.Hidden;
            dpDefinitionY2.Visibility = Visibility.Hidden;
        }
        /// <summary>
        /// Shows only the Y2 definition panel.
        /// </summary>
        void rbtnDefinitionY2_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionY2.Visibility = Visibility.Hidden;
            dpGridY2.Visibility = Visibility.Hidden;
            dpDefinitionY2.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Reloads the Y2 period and reference state from the device, using axis 3 for the REF
        /// query.
        /// </summary>
        void rbtnGridY2_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionY2.Visibility = Visibility.Hidden;
            dpGridY2.Visibility = Visibility.Visible;
            dpDefinitionY2.Visibility = Visibility.Hidden;
            tbPeriodeY2.Text = Convert.ToString(MFP2.RegCoord("0128", "0124"));
            if (MFP2.GetSettings("REF,3,?") == "1")
            {
                tglbtnRefPntY2.IsChecked = true;
                lbRefPntY2.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                tglbtnRefPntY2.IsChecked = false;
                lbRefPntY2.Content = Language.RefOff[LanguageFlag];
            }

        }

        /// <summary>
        /// The A panels are switched the same way, with the calibration panel hidden in both cases.
        /// </summary>
        void rbtnDefinitionA_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
            dpDefinitionA.Visibility = Visibility.Visible;
        }
        /// <summary>
        /// Shows only the A resolution panel and hides the definition and calibration panels.
        /// </summary>
        void rbtnResolutionA_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionA.Visibility = Visibility.Visible;
            dpDefinitionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// Runs on every keystroke, so the coefficient is stored as soon as the text parses.
        /// Clearing the box or typing text that does not parse resets it to "1". That reset raises
        /// TextChanged again, and this time "1" parses, so the handler ends after one nested call.
        /// </summary>
        void tbCoeffX1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[0].Coeff = Convert.ToDouble(tbCoeffX1.Text);
                // The label is only rebuilt when calculation index 2 is selected, the same case
                // cbCalcY2_SelectionChanged handles for Y2.
                if (cbCalcX1.SelectedIndex == 2) { lbNameDeviceX1.Content = MFP2.Kanal[0].Name + " * " + MFP2.Kanal[0].Coeff; }
            }
            catch
            {
                tbCoeffX1.Text = "1";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        /// <summary>
        /// Same as the X1 coefficient handler but for channel 3, resetting to "1" on input that
        /// does not parse.
        /// </summary>
        void tbCoeffY2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[3].Coeff = Convert.ToDouble(tbCoeffY2.Text);
                if (cbCalcY2.SelectedIndex == 2) { lbNameDeviceY2.Content = MFP2.Kanal[3].Name + " * " + MFP2.Kanal[3].Coeff; }
            }
            catch
            {
                tbCoeffY2.Text = "1";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }
        /// <summary>
        /// Stores the X1 preset on each edit and resets the text to "0" on input that does not
        /// parse, which raises this handler again.
        /// </summary>
        void tbPresetX1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[0].Preset = Convert.ToDouble(tbPresetX1.Text);
            }
            catch
            {
                tbPresetX1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            // The short preset button shows the stored preset with five decimals in the current
            // culture. Example: 1.5 is shown with five decimal places, and after a reset it shows
            // zero with five decimals.
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2.Kanal[0].Preset);
        }
        /// <summary>
        /// Same preset handling for Y1, which is channel 2.
        /// </summary>
        void tbPresetY1_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                MFP2.Kanal[2].Preset = Convert.ToDouble(tbPresetY1.Text);
            }
            catch
            {
                tbPresetY1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortY1.Content = string.Format("{0:N5}", MFP2.Kanal[2].Preset);
        }
        /// <summary>
        /// Same preset handling for Y2, which is channel 3.
        /// </summary>
        void tbPresetY2_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {

            try
            {
                MFP2.Kanal[3].Preset = Convert.ToDouble(tbPresetY2.Text);
            }
            catch
            {
                tbPresetY2.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            btnPreShortY2.Content = string.Format("{0:N5}", MFP2.Kanal[3].Preset);
        }

        /// <summary>
        /// The reference point command is "REF,axis,state", with 1 for on and 0 for off. An
        /// unchecked or indeterminate toggle sends 0.
        /// </summary>
        void tglbtnRefPntX1_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntX1.IsChecked == true)
            {
                MFP2.SetCommand("REF,0,1");
                lbRefPntX1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                MFP2.SetCommand("REF,0,0");
                lbRefPntX1.Content = Language.RefOff[LanguageFlag];
            }
        }
        /// <summary>
        /// Switches the Y1 reference point, addressed as axis 2.
        /// </summary>
        void tglbtnRefPntY1_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntY1.IsChecked == true)
            {
                MFP2.SetCommand("REF,2,1");
                lbRefPntY1.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                MFP2.SetCommand("REF,2,0");
                lbRefPntY1.Content = Language.RefOff[LanguageFlag];
            }
        }
        /// <summary>
        /// Switches the Y2 reference point, addressed as axis 3.
        /// </summary>
        void tglbtnRefPntY2_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRefPntY2.IsChecked == true)
            {
                MFP2.SetCommand("REF,3,1");
                lbRefPntY2.Content = Language.RefOn[LanguageFlag];
            }
            else
            {
                MFP2.SetCommand("REF,3,0");
                lbRefPntY2.Content = Language.RefOff[LanguageFlag];
            }
        }

        /// <summary>
        /// Switches the debug console on and off, using whether btnTransmit is enabled as the
        /// current state.
        /// </summary>
        void btnDebug_Click(object sender, RoutedEventArgs e)
        {

            if (btnTransmit.IsEnabled == false)
            {
                // Turning the console on clears the command, send and receive boxes so that only
                // new traffic is shown.
                tbTransmit.Clear();             // Löschen des Textfeldes zur Eingabe des Kommandos 
                tbSend.Clear();

               tbReceive.IsEnabled = true;
                tbReceive.Clear();
                tbReceive.ScrollToHome();       // Scrollt den Text an den Anfang (oben links)

                tbReceive.IsEnabled = true;
                btnTransmit.IsEnabled = true;
                tbTransmit.IsEnabled = true;

                btnClearReceive.IsEnabled = true;
                // The measured value flag is cleared while the console is active and set again
                // when it is turned off; btnOpenAdjX1_Click also sets it.
                MFP2.Messwertflag.MesswertFlag = false;
            }
            else
            {
                // Turning the console off disables only the transmit and clear controls. The
                // receive box stays enabled and keeps its text.
                btnTransmit.IsEnabled = false;
                tbTransmit.IsEnabled = false;
                btnClearReceive.IsEnabled = false;
                MFP2.Messwertflag.MesswertFlag = true;
            }
        }
    }
}
