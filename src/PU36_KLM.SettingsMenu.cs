using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for PU36_KLM.xaml
    /// </summary>
    public partial class PU36_KLM : Window
    {
        #region Method
        /// <summary>
        /// Opens digital value display window. If it's not open, then opens it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDigVal_Click(object sender, RoutedEventArgs e)
        {
            // Digit is null on first use. After its window has been closed IsLoaded is false, so a
            // new window is created. While the window is still open, a click does nothing, so
            // there is never a second instance.
            if (Digit == null) //Prüfung ob DigVal-Objekt schon besteht
            {
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                // cmbDigitalDevice needs a selected entry, because its SelectedIndex is used
                // directly as the list index. The command goes to the device before the window
                // opens.
                MFP2.SetCommand(string.Format("e30,{0}", MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index));   //Sendet Befehl um die Differenz zu messen
                Digit = new DigVal();
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }
            else if (Digit.IsLoaded == false)                               //Wird geprüft ob Objekt geladen ist
            {
                MFP2.DigitalDevice.AktListIndex = cmbDigitalDevice.SelectedIndex;
                MFP2.SetCommand(string.Format("e30,{0}", MFP2.DigitalDevice.Digitalinterface[MFP2.DigitalDevice.AktListIndex].Index));   //Sendet Befehl um die Differenz zu messen
                Digit = new DigVal();
                Digit.SetDevice(ref MFP2);
                Digit.Topmost = true;
                Digit.Show();
            }
        }

        /// <summary>
        /// Opens Lissajous graph window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnLissayou_Click(object sender, RoutedEventArgs e)
        {
            // No check here: every click opens another window.
            Lissajous = new SinCos();
            Lissajous.Topmost = true;
            Lissajous.Show();
            Lissajous.SetDevice(ref MFP2);
        }

        /// <summary>
        /// Opens support points adjustment manager window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenAdjX1_Click(object sender, RoutedEventArgs e)
        {
            // The window opens only when the text equals the master password. Otherwise nothing
            // happens and the text stays.
            if (tbAdjX1.Text == Constants.MasterPassword)
            {
                Adj = new Stuetzpunktkorrektur();
                Adj.Topmost = true;
                MFP2.Messwertflag.MesswertFlag = true;
                Adj.SetDevice(ref MFP2);
                Adj.Show();
                // The field is cleared so that the next opening needs the password again.
                tbAdjX1.Text = "";
            }
        }

        /// <summary>
        /// Opens temperature manager window
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenTemp_Click(object sender, RoutedEventArgs e)
        {
            // Each of the six borders is parsed on its own. A failed one gets its default, 19 for
            // a lower border or 21 for an upper one, both in the box and in the device object,
            // while the others keep their entered values. Empty text fails and gets the default
            // too. Lower below upper is not checked.
            bool inputError = false;
            try
            {
                MFP2.Temperatur[0].LBorder = Convert.ToDouble(tbT1LB.Text);
            }
            catch
            {
                tbT1LB.Text = "19";
                inputError = true;
                MFP2.Temperatur[0].LBorder = 19.0;
            }
            try
            {
                MFP2.Temperatur[0].UBorder = Convert.ToDouble(tbT1UB.Text);
            }
            catch
            {
                tbT1UB.Text = "21";
                inputError = true;
                MFP2.Temperatur[0].UBorder = 21.0;
            }
            try
            {
                MFP2.Temperatur[1].LBorder = Convert.ToDouble(tbT2LB.Text);
            }
            catch
            {
                tbT2LB.Text = "19";
                inputError = true;
                MFP2.Temperatur[1].LBorder = 19.0;
            }
            try
            {
                MFP2.Temperatur[1].UBorder = Convert.ToDouble(tbT2UB.Text);
            }
            catch
            {
                tbT2UB.Text = "21";
                inputError = true;
                MFP2.Temperatur[1].UBorder = 21.0;
            }
            try
            {
                MFP2.Temperatur[2].LBorder = Convert.ToDouble(tbT3LB.Text);
            }
            catch
            {
                tbT3LB.Text = "19";
                inputError = true;
                MFP2.Temperatur[2].LBorder = 19.0;
            }
            try
            {
                MFP2.Temperatur[2].UBorder = Convert.ToDouble(tbT3UB.Text);
            }
            catch
            {
                tbT3UB.Text = "21";
                inputError = true;
                MFP2.Temperatur[2].UBorder = 21.0;
            }
            // Any parse error shows a message and the window stays closed. The defaults are
            // already stored, so a second click opens it.
            if (inputError == true)
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
                return;
            }
            // Same pattern as the digital display: reuse the window while it is loaded, otherwise
            // create a new one.
            if (TempMan == null)
            {
                TempMan = new Temperatur();
                TempMan.SetDevice(ref MFP2);
                TempMan.Topmost = true;
                TempMan.Show();
            }
            else if (TempMan.IsLoaded == false)
            {
                TempMan = new Temperatur();
                TempMan.SetDevice(ref MFP2);
                TempMan.Topmost = true;
                TempMan.Show();
            }
        }

        /// <summary>
        /// If the password is true then enters it into the equipment
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmPasswordGridX1_closing(object sender, EventArgs e)
        {
            if (Password.Result == true) //Wenn der Returnwert true ist wird das dargestellt was im Messgerät eingestellt wurde
            {
                // The grid period is sent only when the dialog was confirmed and the entry equals
                // the master password. A wrong password only shows a message.
                if (Password.Wert == Constants.MasterPassword)
                {
                    string grid = "";
                    try
                    {
                        Convert.ToDouble(tbPeriodeX1.Text);
                        grid = tbPeriodeX1.Text.Replace(",", ".");
                        grid = string.Format("GRID,0,{0}", grid);
                        MFP2.SetCommand(grid); //Schickt den Wert an das Messgerät
                    }
                    catch
                    {
                        // On invalid text the box is reset to the comma form "0,008" and nothing
                        // is sent to the device.
                        tbPeriodeX1.Text = "0,008";
                        MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                    }
                }
                else
                {
                    MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
                }
            }
            // After every outcome, including cancel and a wrong password, the box is refilled from
            // the device's register readout, so it shows what the device holds rather than what
            // was typed.
            tbPeriodeX1.Text = Convert.ToString(MFP2.RegCoord("0078", "0074")); //Zwischen REGCOOR Wert nach der Passworteingabe ja/nein wieder ausgeben lassen
            Password.Closed -= frmKeyPreX1_closing;
        }

        /// <summary>
        /// If Maser Password is typed, then opens the password window to enter a password into device
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetGridX1_Click(object sender, RoutedEventArgs e)
        {
            //Öffnen und Anzeigen eines Fensters in der die Eine Zahlen bsp(0.005) eingetragen wird 
            if (Password == null)
            {
                // Result is preset to false, so closing the dialog without confirming counts as
                // cancel in the closing handler.
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += frmPasswordGridX1_closing;
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
            else if (Password.IsLoaded == false)
            {
                Password = new PasswordBox();
                Password.Result = false;
                Password.Closed += frmPasswordGridX1_closing;
                Password.WindowStartupLocation = WindowStartupLocation.CenterScreen;
                Password.Topmost = true;
                Password.Show();
            }
        }

        /// <summary>
        /// Sets the probe value for channel 1
        /// according to the measuring mode (NO/IC/OC) for door leaf 
        /// (value range see constants)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetTKVal1X1_Click(object sender, RoutedEventArgs e)
        {
            // This button has three roles, chosen by ProbeValueStat. In normal mode it sends the
            // probe value to the device. In insert mode it stores a new list entry. In edit mode
            // it saves the selected entry. The insert and edit cases also switch back to normal
            // mode.
            switch (ProbeValueStat)
            {
                case _PVmodus.normal:
                    if (MFP2 != null)
                    {
                        ManuelLvListTK(lvListTK, ProbeValueSelIndex);
                        // TKState is 0, 1 or 2 for NO, IC or OC. If no radio button is checked,
                        // the previous state stays.
                        if (rbtnMessart_NO.IsChecked == true)
                            MFP2.Kanal[0].TKState = 0;
                        if (rbtnMessart_IC.IsChecked == true)
                            MFP2.Kanal[0].TKState = 1;
                        if (rbtnMessart_OC.IsChecked == true)
                            MFP2.Kanal[0].TKState = 2;

                        try
                        {
                            MFP2.Kanal[0].TKVal = Convert.ToDouble(tbPV1X1.Text);
                        }
                        catch
                        {
                            MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
                            break;
                        }
                        // The selection handler is called with a null event argument, so it must
                        // not read e.
                        cbCalcX1_SelectionChanged(sender, null);
                    }
                    break;

                case _PVmodus.insert:
                    gbPVoverlay.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];
                    // Entries added here start inactive and are marked as changeable by the user.
                    TK_Liste.Add(new TK_Klasse()
                    {
                        Bezeichnung = tbPVBezeichnung.Text,
                        Value = tbPVWert.Text,
                        Aktiv = false,
                        Changeable = true
                    });

                    // The count returned by TK_RefreshFileEntry is compared with the list count. A
                    // mismatch only shows an info box and the list is kept.
                    int testWert = TK_RefreshFileEntry();
                    if (testWert != TK_Liste.Count)
                    {
                        MessageBox.Show("Listentry File != List", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    lvListTK.Items.Refresh();
                    // Selects the last entry after the refresh.
                    lvListTK.SelectedIndex = lvListTK.Items.Count - 1;
                    break;

                case _PVmodus.edit:
                    gbPVoverlay.Visibility = Visibility.Hidden;
                    btnAdjDelete.Visibility = Visibility.Visible;
                    btnAdjEdit.Visibility = Visibility.Visible;
                    ProbeValueStat = _PVmodus.normal;
                    btnAdjInsert.Content = Language.btnAdjInsert[LanguageFlag];

                    // After an edit, the insert button is shown only while the list holds fewer
                    // than 11 entries.
                    if (TK_Liste.Count < 11)
                    {
                        btnAdjInsert.Visibility = Visibility.Visible;
                    }
                    else
                    {
                        btnAdjInsert.Visibility = Visibility.Hidden;
                    }

                    TK_Liste[lvListTK.SelectedIndex].Bezeichnung = tbPVBezeichnung.Text;
                    TK_Liste[ProbeValueSelIndex].Value = tbPVWert.Text;

                    int testWert2 = TK_RefreshFileEntry();
                    if (testWert2 != TK_Liste.Count)
                    {
                        MessageBox.Show("Listentry File != List", "Info", MessageBoxButton.OK, MessageBoxImage.Information);
                    }

                    lvListTK.Items.Refresh();
                    lvListTK.SelectedIndex = lvListTK.Items.Count - 1;
                    break;
            }
        }

        /// <summary>
        /// Sets the probe value for channel 1
        /// according to the measuring mode (NO/IC/OC) for door leaf 
        /// (value range see constants)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetTKVal2X1_Click(object sender, RoutedEventArgs e)
        {
            if (MFP2 != null)
            {
                // For the second probe value, TKState is always 2, whatever radio button is
                // checked.
                MFP2.Kanal[0].TKState = 2; //Technischer Offset wird im PU42 automatisch gemacht
                MFP2.Kanal[0].TKVal = Convert.ToDouble(tbPV2X1.Text);
                cbCalcX1_SelectionChanged(sender, null);
            }
        }

        /// <summary>
        /// Also called directly with a null SelectionChangedEventArgs, so this must work without e.
        /// Channel index 0 belongs to the "X1" controls.
        /// </summary>
        private void cbCalcX1_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            verrechnung(0, "X1", lbNameDeviceX1, cbCalcX1, cbChannelC2X1);
        }

        private void ComboBoxItem_Selected(object sender, RoutedEventArgs e)
        {
        }

        #region Radio button on PU4x for side meni choise
        /// <summary>
        /// On this, sets the visibility of the digital measurement management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDigMessmittelMFP_Click(object sender, RoutedEventArgs e)
        {
            // Exactly one of these seven panels is visible after each handler. A new panel has to
            // be added to all seven handlers.
            dpDigMessmittel.Visibility = Visibility.Visible;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// On this, sets the visibility of the excel measurement management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnExcelMFP_Click(object sender, RoutedEventArgs e)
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
        /// On this, sets the visibility of the external trigger management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnExtTriggerMFP_Click(object sender, RoutedEventArgs e)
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
        /// On this, sets the visibility of the manufacturer management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnFactory_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Hidden;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Visible;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // The password field is cleared each time this menu is shown.
            tbPCFactory.Text = "";
        }

        /// <summary>
        /// On this, sets the visibility of the service management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnService_Click(object sender, RoutedEventArgs e)
        {
            dpDigMessmittel.Visibility = Visibility.Hidden;
            dpExtTrigger.Visibility = Visibility.Hidden;
            dpService.Visibility = Visibility.Visible;
            dpServiceMenu.Visibility = Visibility.Hidden;
            dpFactory.Visibility = Visibility.Hidden;
            dpTemperature.Visibility = Visibility.Hidden;
            dpExcelTransfer.Visibility = Visibility.Hidden;
            // The password field is cleared each time this menu is shown.
            tbPC.Text = "";
        }

        /// <summary>
        /// On this, sets the visibility of the temperature management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnTemperature(object sender, RoutedEventArgs e)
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
        /// On this, sets the visibility of the probe value menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnProbeValue1MFP_Click(object sender, RoutedEventArgs e)
        {
            // Second panel group (six panels). As above, each handler leaves exactly one of them
            // visible.
            dpProbeValue1X1.Visibility = Visibility.Visible;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// On this, sets the visibility of the probe value menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnProbeValue2MFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue2X1.Visibility = Visibility.Visible;
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// On this, sets the visibility of the resolution management menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnResolutionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Visible;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
        }

        /// <summary>
        /// On this, sets the visibility of the adjustment knot and password menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnAdjustmentMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Visible;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            // The adjustment password field is cleared each time this menu is shown.
            tbAdjX1.Text = "";
        }

        /// <summary>
        /// On this, sets the visibility of the definition menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDefinitionMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Hidden;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// On this, sets the visibility of the grid menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnGridMFP_Click(object sender, RoutedEventArgs e)
        {
            dpProbeValue1X1.Visibility = Visibility.Hidden;
            dpProbeValue2X1.Visibility = Visibility.Hidden;
            dpResolutionX1.Visibility = Visibility.Hidden;
            dpGridX1.Visibility = Visibility.Visible;
            dpAdjustmentX1.Visibility = Visibility.Hidden;
            dpDefinitionX1.Visibility = Visibility.Hidden;
            // The grid period and reference state are read from the device each time this menu is
            // shown.
            tbPeriodeX1.Text = Convert.ToString(MFP2.RegCoord("0078", "0074"));
            // Only the reply "1" counts as on. Any other reply, including an empty one, shows off.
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
        /// On this, sets the visibility of the definition menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnDefinitionA_Click(object sender, RoutedEventArgs e)
        {
            // Third panel group (three panels), separate from the two above.
            dpResolutionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
            dpDefinitionA.Visibility = Visibility.Visible;
        }

        /// <summary>
        /// On this, sets the visibility of the resolution menu
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void rbtnResolutionA_Click(object sender, RoutedEventArgs e)
        {
            dpResolutionA.Visibility = Visibility.Visible;
            dpDefinitionA.Visibility = Visibility.Hidden;
            dpCalibration.Visibility = Visibility.Hidden;
        }
        #endregion 

        /// <summary>
        /// Sets the coefficient of channel 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbCoeffX1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // TextChanged fires on every keystroke, so intermediate text such as "" or "-"
                // fails to parse and resets the box to "1" with a message. Setting "1" raises
                // TextChanged again, but it parses, so the reset does not loop.
                MFP2.Kanal[0].Coeff = Convert.ToDouble(tbCoeffX1.Text);
                // Index 2 is the multiply mode, shown as "name * coeff".
                if (cbCalcX1.SelectedIndex == 2)
                {
                    lbNameDeviceX1.Content = MFP2.Kanal[0].Name + " * " + MFP2.Kanal[0].Coeff.ToString();
                }

            }
            catch
            {
                tbCoeffX1.Text = "1";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
        }

        /// <summary>
        /// Sets the preset of the channel 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbPresetX1_TextChanged(object sender, TextChangedEventArgs e)
        {
            try
            {
                // Same per-keystroke parsing as the coefficient. Invalid or empty text resets to
                // "0".
                MFP2.Kanal[0].Preset = Convert.ToDouble(tbPresetX1.Text);
            }
            catch
            {
                tbPresetX1.Text = "0";
                MessageBox.Show(Language.msgBNoDezimal[LanguageFlag]);
            }
            // N5 gives five decimals in the current culture, e.g. 1.5 gives "1.50000".
            btnPreShortX1.Content = string.Format("{0:N5}", MFP2.Kanal[0].Preset);
        }

        /// <summary>
        /// On Reference Checked will be set the reference on the PU42
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglbtnRefPntX1_Click(object sender, RoutedEventArgs e)
        {
            // "REF,0,1" and "REF,0,0" match the "1" reply read back by "REF,0,?" when the grid
            // menu opens.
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
        /// Sets up the debug mode to read from the selected device, or access the "for manufacturers only" commands.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnDebug_Click(object sender, RoutedEventArgs e)
        {
            // The enabled state of btnTransmit serves as the debug-mode switch. Disabled means
            // debug mode is off and this click turns it on.
            if (btnTransmit.IsEnabled == false)
            {
                tbTransmit.Clear();
                tbSend.Clear();
                tbReceive.IsEnabled = true;
                tbReceive.Clear();
                tbReceive.ScrollToHome();
                tbReceive.IsEnabled = true;
                btnTransmit.IsEnabled = true;
                tbTransmit.IsEnabled = true;
                btnClearReceive.IsEnabled = true;

                // The measured-value flag is cleared while the debug console is active and set
                // again when it is left.
                MFP2.Messwertflag.MesswertFlag = false;
            }
            else
            {
                btnTransmit.IsEnabled = false;
                tbTransmit.IsEnabled = false;
                btnClearReceive.IsEnabled = false;
                MFP2.Messwertflag.MesswertFlag = true;
            }
        }

        /// <summary>
        /// Send string to MFP
        /// 
        /// Mehrere Befehle können in einer Zeile behandelt werden wenn statt '\n' '+' verwendet wird
        /// Bsp. LA,1+MA,1 --> LA,1 und MA,1 in einem Befehl behandelt
        /// Ausnahme --> REGxxxx-Befehle bsp. REG0160,00000002+REG01A0,0000000C
        /// 
        /// Befehlsliste alle wichtigen Befehle im Factory,Service und Anwenderhandbuch für das MFP
        /// 
        /// Digital gebundete Eingänge können auf dem MFP zugewiesen werden und dann überwacht 
        /// werden welcher Zustand es einnimmt. #LMS für Digitalen Messschieber und LMH für Digitalen 
        /// Messtaster
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnTransmit_Click(object sender, RoutedEventArgs e)
        {
            // Empty input is ignored. Keywords starting with '#' must match exactly, case
            // included. They write register presets instead of being sent as text.
            if (tbTransmit.Text != "")
            {
                // Menu Auswahl für Dallavel Device
                if (tbTransmit.Text == "#PU41motion")
                {
                    // These registers are written in this fixed order with fixed values. Unlike
                    // "#PU41" and "#PU42", this keyword does not call DTMInit.
                    MFP2.SetReg("EEPW,0000,A1014000");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F004");
                    MFP2.SetReg("EEPW,0028,31425550");
                    MFP2.SetReg("EEPW,002C,746F6D20");
                    MFP2.SetReg("EEPW,0030,006E6F69");
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");
                    MFP2.SetReg("EEPW,0260,00010003");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#PU41")//Menu Auswahl für Dallavel Device =F005 bei der Meldung mitgeben)
                {
                    MFP2.SetReg("EEPW,0000,00054210");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F005");
                    MFP2.SetReg("EEPW,0028,31425550");
                    MFP2.SetReg("EEPW,002C,00000000");
                    MFP2.SetReg("EEPW,0030,00000000");
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");
                    MFP2.SetReg("EEPW,0260,00000000");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");
                    // DTMInit runs only after all register writes for this preset are done.
                    DTMInit("Dallavel");
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#PU42")//Menu Auswahl für RALVIDOR-Device =F006 bei der Meldung mitgeben)
                {
                    MFP2.SetReg("EEPW,0000,00044211");
                    MFP2.SetReg("EEPW,0020,00000D1D");
                    MFP2.SetReg("EEPW,0024,0000F006");
                    MFP2.SetReg("EEPW,0028,32425550");
                    MFP2.SetReg("EEPW,002C,00000000");
                    MFP2.SetReg("EEPW,0030,00000000");
                    MFP2.SetReg("EEPW,0038,00000000");
                    MFP2.SetReg("EEPW,003C,00000000");
                    MFP2.SetReg("EEPW,0040,00000000");
                    MFP2.SetReg("EEPW,0044,00000000");
                    MFP2.SetReg("EEPW,0260,00000000");
                    MFP2.SetReg("EEPW,03C0,00000000");
                    MFP2.SetReg("EEPW,0520,00000000");
                    DTMInit("RALVIDOR");
                    MessageBox.Show(Language.msgBRegSend[LanguageFlag]);
                }
                else if (tbTransmit.Text == "#LMS")//Setup of the digital messslide
                {
                    // "#LMS" and "#LMH" differ only in the GRID,3 value (0.005 against 0.0002).
                    // Neither shows a confirmation message.
                    MFP2.SetReg("GRID,0,0.008");
                    MFP2.SetReg("IPIPR,0,2000");
                    MFP2.SetReg("GRID,2,0.005");
                    MFP2.SetReg("GRID,3,0.005");
                }
                else if (tbTransmit.Text == "#LMH")//Setup of the digital gage indicator
                {
                    MFP2.SetReg("GRID,0,0.008");
                    MFP2.SetReg("IPIPR,0,2000");
                    MFP2.SetReg("GRID,2,0.005");
                    MFP2.SetReg("GRID,3,0.0002");
                }
                else if (tbTransmit.Text == "#DTM-INIT")
                {
                    DTMInit("Dallavel");
                }
                else
                {
                    // Only the first comma-separated token is stored as the debug command, and the
                    // full text is sent unchanged. For example, "LA,1+MA,1" stores "LA" and sends
                    // "LA,1+MA,1".
                    string[] tbTran = tbTransmit.Text.Split(',');
                    MFP2.Debug.cmd = tbTran[0];
                    MFP2.Debug.DebugFlag = true;
                    MFP2.SetCommand(tbTransmit.Text);
                }
            }
        }

        /// <summary>
        /// Opens the DTM window to send the DMT structure to the PU4x device
        /// </summary>
        /// <param name="ChType"></param>
        private void DTMInit(string ChType)
        {
            // The wait cursor covers the synchronous DTM initialisation and is reset at the end.
            System.Windows.Input.Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            DTM_Modul DTM = new DTM_Modul();
            DTM.SetDevice(ref MFP2);
            switch (ChType)
            {
                case "Dallavel":
                    DTM.DTM_FirstINIT_PU41();
                    break;
                case "RALVIDOR":
                    DTM.DTM_FirstINIT_PU42();
                    break;
                // Any type other than "Dallavel" or "RALVIDOR" falls back to the PU41 initialisation.
                default:
                    DTM.DTM_FirstINIT_PU41();
                    break;
            }
            // The DTM module releases the device before it is dropped.
            DTM.ClearDevice();
            DTM = null;
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Clears the receive text box
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearReceive_Click(object sender, RoutedEventArgs e)
        {
            tbReceive.Clear();
        }

        /// <summary>
        /// On TabItem Focus
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void TabPU36_GotFocus(object sender, RoutedEventArgs e)
        {
            // GotFocus is a bubbling routed event, so this runs whenever any control inside the
            // tab gets focus, not only the tab itself.
            ResizeWindow();
            MFP2.Messwertflag.MesswertFlag = true;
        }

        /// <summary>
        /// On pressing Enter after the manufacturer password was set, sets the menu to the manufacturer settings.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tbPC_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == System.Windows.Input.Key.Return)
            {
                // Enter acts like the connect button, moves the focus, and is marked handled so
                // the key goes no further.
                btnConPC_Click(sender, new RoutedEventArgs());
                tglbtnRegelungX1.Focus();
                e.Handled = true;
            }
        }

        #region MFP-Regelung

        /// <summary>
        /// Closes the PU4x Control Loop for channel 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetIPCLE1_Click(object sender, RoutedEventArgs e)
        {
            //Regelung schliessen für Kanal 1
            MFP2.SetCommand("IPCLE,0");
        }

        /// <summary>
        /// Closes the PU4x Control Loop for channel 2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetIPCLE2_Click(object sender, RoutedEventArgs e)
        {
            //Regelung schliessen für Kanal 2
            MFP2.SetCommand("IPCLE,1");
        }

        /// <summary>
        /// Sets up the interpolation rate for channel 1
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetIPRateX1_Click(object sender, RoutedEventArgs e)
        {
            double IPRate = 0.0;
            // The combo text is parsed in the current culture and formatted back the same way.
            // Whole numbers carry no separator, so "2000" becomes "IPIPR,0,2000".
            IPRate = Convert.ToDouble(cbInterpolationsrateX1.Text);
            MFP2.SetCommand(string.Format("IPIPR,0,{0}", IPRate));
        }

        /// <summary>
        /// Sets up the interpolation rate for channel 2
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSetIPRateX2_Click(object sender, RoutedEventArgs e)
        {
            double IPRate = 0.0;
            IPRate = Convert.ToDouble(cbInterpolationsrateX2.Text);
            MFP2.SetCommand(string.Format("IPIPR,1,{0}", IPRate));
        }

        /// <summary>
        /// Closes the Control Loop for channel 1 and sets te On/Off switch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglbtnRegelungX1_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRegelungX1.IsChecked == true)
            {
                // Channel index 0 belongs to X1 and 1 to X2. The last argument 1 switches on and 0
                // switches off.
                MFP2.SetCommand("IPISR,0,1");
            }
            else
            {
                MFP2.SetCommand("IPISR,0,0");
            }
        }

        /// <summary>
        /// Closes the Control Loop for channel 2 and sets te On/Off switch
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void tglbtnRegelungX2_Click(object sender, RoutedEventArgs e)
        {
            if (tglbtnRegelungX2.IsChecked == true)
            {
                MFP2.SetCommand("IPISR,1,1");
            }
            else
            {
                MFP2.SetCommand("IPISR,1,0");
            }
        }

        #endregion 

        /// <summary>
        /// Closes the connection to the device and waits 0.5 second and then reopens it.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void lbConStateColor_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            // Thread.Sleep blocks the UI thread for the 500 ms between closing and reopening the
            // connection.
            MFP2.Close();
            Thread.Sleep(500);
            MFP2.Open();
        }
        #endregion

        #region Calibration Methods
        /// <summary>
        /// Selects the channel for the calibration, calculation and name displayed in the box.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cbCalcA_SelectionChanged_1(object sender, SelectionChangedEventArgs e)
        {
            // IG_Channel 4 uses the "A" settings and 5 the "B" settings. Any other value is
            // handled like 4.
            switch (IG_Channel)
            {
                case 4:
                    verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A);
                    if (cbCalcA.SelectedIndex == 2)
                    {
                        // When index 2 is selected, the label set by verrechnung is overwritten
                        // with "name * coeff".
                        lbNameDevice1.Content = MFP2.Kanal[IG_Channel].Name + " * " + MFP2.Kanal[IG_Channel].Coeff.ToString();
                    }
                    break;
                case 5:
                    verrechnung(5, "B", lbNameDevice1, cbCalcA, cbChannelC2A);
                    if (cbCalcA.SelectedIndex == 2)
                    {
                        lbNameDevice1.Content = MFP2.Kanal[IG_Channel].Name + " * " + MFP2.Kanal[IG_Channel].Coeff.ToString();
                    }
                    break;
                default:
                    verrechnung(4, "A", lbNameDevice1, cbCalcA, cbChannelC2A);
                    if (cbCalcA.SelectedIndex == 2)
                    {
                        lbNameDevice1.Content = MFP2.Kanal[IG_Channel].Name + " * " + MFP2.Kanal[IG_Channel].Coeff.ToString();
                    }
                    break;
            }
        }
        #endregion
    }
}
