/*
 * Drives the main window's per-channel controls for a device reached through MFP2. These controls
 * cover reference, zero and clear commands, resolution stepping, showing and hiding channel
 * panels, preset entry through an on-screen keyboard, sending one row of current readings, and
 * unlocking the service menu. Handlers build text commands such as "e02,<channel>,<value>" and
 * pass them to MFP2.SetCommand, then mirror the change in the matching MFP2.Kanal entry and in
 * labels. Enable flags and resolution steps are stored with RunIni.Write under one section per
 * channel. The shared Key field holds the keyboard window, and each window's Closed handler copies
 * the entered value back into a preset.
 */
using InteractiveDataDisplay.WPF;
using Microsoft.Win32;
using System;
using System.IO.Ports;
using System.Runtime.CompilerServices;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Interop;
using System.Windows.Threading;
using WpfApplication1.Security;
using static WpfApplication1.Constants;
using static WpfApplication1.Dev_Com_PU4x;
using Newtonsoft.Json;

namespace WpfApplication1
{
	public partial class MainWindow : System.Windows.Window
	{
		/// <summary>
		/// Sends channel 0's preset to the device as a reference with command e02. When the channel
		/// reports Error and the user answers Yes, IPCLE,0 is sent first. The e02 command is sent
		/// whether or not the user agreed.
		/// </summary>
		private void btnSetRefX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			if (MFP2.Kanal[0].Error && System.Windows.MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
			{
				MFP2.SetCommand("IPCLE,0");
			}
			// Convert.ToString follows the current culture, so a preset of 1.5 can come out as
			// "1,5". Replacing commas turns it into "e02,0,1.5" for the device.
			text = System.Convert.ToString(MFP2.Kanal[0].Preset);
			text = "e02,0," + text.Replace(",", ".");
			MFP2.SetCommand(text);
			// Resets the tracked extremes by inverting them: Max starts at -99999 and Min at
			// 99999.
			MFP2.Kanal[0].Max = -99999.0;
			MFP2.Kanal[0].Min = 99999.0;
			// Offset = true goes together with showing the lbDZ_X1 marker; btnClrX1_Click reverses
			// both.
			MFP2.Kanal[0].Offset = true;
			lbDZ_X1.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Zeroes channel 0 by sending e02 with value 0.0. If Error is set, the zero is sent only
		/// after the user agrees to clear the error with IPCLE,0. If the user declines, nothing
		/// goes to the device, but the extremes, the offset field and the Offset flag below are
		/// still reset and the marker is shown.
		/// </summary>
		private void btnSetZeroX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (MFP2.Kanal[0].Error)
			{
				if (System.Windows.MessageBox.Show(Language.msgBIPCLE[LanguageFlag], "Warning", System.Windows.MessageBoxButton.YesNo) == System.Windows.MessageBoxResult.Yes)
				{
					// IPCLE,0 is sent before the zero command, so the error is cleared before the
					// new reference is applied.
					MFP2.SetCommand("IPCLE,0");
					MFP2.SetCommand("e02,0,0.0");
				}
			}
			else
			{
				MFP2.SetCommand("e02,0,0.0");
			}
			MFP2.Kanal[0].Max = -99999.0;
			MFP2.Kanal[0].Min = 99999.0;
			offset = 0.0;
			MFP2.Kanal[0].Offset = true;
			lbDZ_X1.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Removes channel 0's reference with e03 and resets the extremes and the offset field.
		/// Offset becomes false and the marker is hidden, undoing what the set handlers turned on.
		/// </summary>
		private void btnClrX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MFP2.SetCommand("e03,0,0.0");
			MFP2.Kanal[0].Max = -99999.0;
			MFP2.Kanal[0].Min = 99999.0;
			offset = 0.0;
			MFP2.Kanal[0].Offset = false;
			lbDZ_X1.Visibility = System.Windows.Visibility.Hidden;
		}

		/// <summary>
		/// Steps the resolution of channel IG_Channel up by one. The current step is found by
		/// matching lbResY3's text against DefaultRes[0] to DefaultRes[5]. For example, label
		/// DefaultRes[2] becomes DefaultRes[3] with Res = 3. At DefaultRes[6], or for text that
		/// matches no entry, neither the label nor Res changes.
		/// </summary>
		private void btnResAPlus_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResY3.Content);
			if (text == DefaultRes[0])
			{
				lbResY3.Content = DefaultRes[1];
				MFP2.Kanal[IG_Channel].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResY3.Content = DefaultRes[2];
				MFP2.Kanal[IG_Channel].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResY3.Content = DefaultRes[3];
				MFP2.Kanal[IG_Channel].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResY3.Content = DefaultRes[4];
				MFP2.Kanal[IG_Channel].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResY3.Content = DefaultRes[5];
				MFP2.Kanal[IG_Channel].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResY3.Content = DefaultRes[6];
				MFP2.Kanal[IG_Channel].Res = 6;
			}
			// Only channels 4 and 5 persist their resolution, in sections CHA and CHB. For any
			// other IG_Channel the new Res is kept in memory only.
			if (IG_Channel == 4)
			{
				RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHA");
			}
			if (IG_Channel == 5)
			{
				RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHB");
			}
		}

		/// <summary>
		/// Steps the resolution of channel IG_Channel down by one, mirroring the plus handler.
		/// DefaultRes[0] is the lower end and leaves the label and Res unchanged.
		/// </summary>
		private void btnResAMinus_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResY3.Content);
			if (text == DefaultRes[6])
			{
				lbResY3.Content = DefaultRes[5];
				MFP2.Kanal[IG_Channel].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResY3.Content = DefaultRes[4];
				MFP2.Kanal[IG_Channel].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResY3.Content = DefaultRes[3];
				MFP2.Kanal[IG_Channel].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResY3.Content = DefaultRes[2];
				MFP2.Kanal[IG_Channel].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResY3.Content = DefaultRes[1];
				MFP2.Kanal[IG_Channel].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResY3.Content = DefaultRes[0];
				MFP2.Kanal[IG_Channel].Res = 0;
			}
			if (IG_Channel == 4)
			{
				RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHA");
			}
			if (IG_Channel == 5)
			{
				RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[IG_Channel].Res), "CHB");
			}
		}

		/// <summary>
		/// Turns analog channel A off. It hides the bar, resizes the window, unticks the toggle so
		/// it agrees with the panel, and stores EN=0 under CHA.
		/// </summary>
		private void btnChADis_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			cvAnalogBar_A.Visibility = System.Windows.Visibility.Hidden;
			ResizeWindow();
			// The timer is stopped only when it exists and is running; it may not have been
			// created yet.
			if (dispatcherTimer != null && dispatcherTimer.IsEnabled)
			{
				dispatcherTimer.Stop();
			}
			tglbtnAEn.IsChecked = false;
			lbAEnabled.Content = "Disabled";
			RunIni.Write("EN", "0", "CHA");
		}

		/// <summary>
		/// Turns channel X1 off by hiding its panel, resizing, unticking the toggle and storing
		/// EN=0 under CHX1. There is no timer to stop here.
		/// </summary>
		private void btnChX1Dis_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			cvDigitalControl_X1.Visibility = System.Windows.Visibility.Hidden;
			ResizeWindow();
			tglbtnX1En.IsChecked = false;
			lbX1Enabled.Content = "Disabled";
			RunIni.Write("EN", "0", "CHX1");
		}

		/// <summary>
		/// Same disable sequence as X1, for channel Y1 and section CHY1.
		/// </summary>
		private void btnChY1Dis_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			cvDigitalControl_Y1.Visibility = System.Windows.Visibility.Hidden;
			ResizeWindow();
			tglbtnY1En.IsChecked = false;
			lbY1Enabled.Content = "Disabled";
			RunIni.Write("EN", "0", "CHY1");
		}

		/// <summary>
		/// Same disable sequence as X1, for channel Y2 and section CHY2.
		/// </summary>
		private void btnChY2Dis_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			cvDigitalControl_Y2.Visibility = System.Windows.Visibility.Hidden;
			ResizeWindow();
			tglbtnY2En.IsChecked = false;
			lbY2Enabled.Content = "Disabled";
			RunIni.Write("EN", "0", "CHY2");
		}

		/// <summary>
		/// IsChecked is a nullable bool, so only true shows the panel. False and the indeterminate
		/// null both count as off and store EN=0.
		/// </summary>
		private void tglbtnX1En_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (tglbtnX1En.IsChecked == true)
			{
				cvDigitalControl_X1.Visibility = System.Windows.Visibility.Visible;
				lbX1Enabled.Content = "Enabled";
				RunIni.Write("EN", "1", "CHX1");
			}
			else
			{
				cvDigitalControl_X1.Visibility = System.Windows.Visibility.Hidden;
				lbX1Enabled.Content = "Disabled";
				RunIni.Write("EN", "0", "CHX1");
			}
		}

		/// <summary>
		/// Same show-or-hide and store logic as the X1 toggle, for Y1 and section CHY1.
		/// </summary>
		private void tglbtnY1En_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (tglbtnY1En.IsChecked == true)
			{
				cvDigitalControl_Y1.Visibility = System.Windows.Visibility.Visible;
				lbY1Enabled.Content = "Enabled";
				RunIni.Write("EN", "1", "CHY1");
			}
			else
			{
				cvDigitalControl_Y1.Visibility = System.Windows.Visibility.Hidden;
				lbY1Enabled.Content = "Disabled";
				RunIni.Write("EN", "0", "CHY1");
			}
		}

		/// <summary>
		/// The channel A toggle also drives dispatcherTimer. It starts the timer on enable if the
		/// timer exists, and stops it on disable only while it is running.
		/// </summary>
		private void tglbtnAEn_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (tglbtnAEn.IsChecked == true)
			{
				cvAnalogBar_A.Visibility = System.Windows.Visibility.Visible;
				lbAEnabled.Content = "Enabled";
				if (dispatcherTimer != null)
				{
					dispatcherTimer.Start();
				}
				RunIni.Write("EN", "1", "CHA");
			}
			else
			{
				cvAnalogBar_A.Visibility = System.Windows.Visibility.Hidden;
				lbAEnabled.Content = "Disabled";
				if (dispatcherTimer != null && dispatcherTimer.IsEnabled)
				{
					dispatcherTimer.Stop();
				}
				RunIni.Write("EN", "0", "CHA");
			}
		}

		/// <summary>
		/// Same show-or-hide and store logic as the X1 toggle, for Y2 and section CHY2.
		/// </summary>
		private void tglbtnY2En_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (tglbtnY2En.IsChecked == true)
			{
				cvDigitalControl_Y2.Visibility = System.Windows.Visibility.Visible;
				lbY2Enabled.Content = "Enabled";
				RunIni.Write("EN", "1", "CHY2");
			}
			else
			{
				cvDigitalControl_Y2.Visibility = System.Windows.Visibility.Hidden;
				lbY2Enabled.Content = "Disabled";
				RunIni.Write("EN", "0", "CHY2");
			}
		}

		private void rbtnProbeValue1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		private void rbtnProbeValue2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		private void TabX1_GotFocus(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		private void rbtnResolutionX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
		}

		/// <summary>
		/// Clears the reference on channel 2 (Y1) with e03 and resets its extremes and Offset flag.
		/// Unlike the X1 clear, this handler leaves the shared offset field untouched.
		/// </summary>
		private void btnClrY1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MFP2.SetCommand("e03,2,0.0");
			MFP2.Kanal[2].Max = -99999.0;
			MFP2.Kanal[2].Min = 99999.0;
			MFP2.Kanal[2].Offset = false;
			lbDZ_Y1.Visibility = System.Windows.Visibility.Hidden;
		}

		/// <summary>
		/// Same clear sequence for channel 3 (Y2), also leaving the offset field untouched.
		/// </summary>
		private void btnClrY2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MFP2.SetCommand("e03,3,0.0");
			MFP2.Kanal[3].Max = -99999.0;
			MFP2.Kanal[3].Min = 99999.0;
			MFP2.Kanal[3].Offset = false;
			lbDZ_Y2.Visibility = System.Windows.Visibility.Hidden;
		}

		/// <summary>
		/// Opens the on-screen Keyboard loaded with channel 0's preset. A new window is made only
		/// when Key is null or the previous window is no longer loaded, so clicks while a keyboard
		/// is open do nothing. Result starts false, so closing without confirming keeps the old
		/// preset.
		/// </summary>
		private void btnPreShortX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (Key == null)
			{
				Key = new Keyboard();
				Key.Wert = MFP2.Kanal[0].Preset;
				Key.Result = false;
				Key.Closed += frmKeyPreX1_closing;
				Key.Topmost = true;
				Key.Show();
			}
			else if (!Key.IsLoaded)
			{
				Key = new Keyboard();
				Key.Wert = MFP2.Kanal[0].Preset;
				Key.Result = false;
				Key.Closed += frmKeyPreX1_closing;
				Key.Topmost = true;
				Key.Show();
			}
		}

		/// <summary>
		/// Runs when the X1 keyboard closes. It copies Wert into channel 0's preset only if Result
		/// is true, then detaches itself from Key.Closed. It then shows the preset with five
		/// decimals, for example 1.5 as "1.50000", using the culture's separators.
		/// </summary>
		private void frmKeyPreX1_closing(object sender, System.EventArgs e)
		{
			if (Key.Result)
			{
				MFP2.Kanal[0].Preset = Key.Wert;
			}
			Key.Closed -= frmKeyPreX1_closing;
			btnPreShortX1.Content = string.Format("{0:N5}", MFP2.Kanal[0].Preset);
		}

		/// <summary>
		/// Close handler for the Y1 keyboard: the same steps, writing to channel 2 and
		/// btnPreShortY1.
		/// </summary>
		private void frmKeyPreY1_closing(object sender, System.EventArgs e)
		{
			if (Key.Result)
			{
				MFP2.Kanal[2].Preset = Key.Wert;
			}
			Key.Closed -= frmKeyPreY1_closing;
			btnPreShortY1.Content = string.Format("{0:N5}", MFP2.Kanal[2].Preset);
		}

		/// <summary>
		/// Close handler for the Y2 keyboard: the same steps, writing to channel 3 and
		/// btnPreShortY2.
		/// </summary>
		private void frmKeyPreY2_closing(object sender, System.EventArgs e)
		{
			if (Key.Result)
			{
				MFP2.Kanal[3].Preset = Key.Wert;
			}
			Key.Closed -= frmKeyPreY2_closing;
			btnPreShortY2.Content = string.Format("{0:N5}", MFP2.Kanal[3].Preset);
		}

		/// <summary>
		/// Opens the keyboard for channel 2's preset, with the same single-window check as the X1
		/// button.
		/// </summary>
		private void btnPreShortY1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (Key == null)
			{
				Key = new Keyboard();
				Key.Wert = MFP2.Kanal[2].Preset;
				Key.Result = false;
				Key.Closed += frmKeyPreY1_closing;
				Key.Topmost = true;
				Key.Show();
			}
			else if (!Key.IsLoaded)
			{
				Key = new Keyboard();
				Key.Wert = MFP2.Kanal[2].Preset;
				Key.Result = false;
				Key.Closed += frmKeyPreY1_closing;
				Key.Topmost = true;
				Key.Show();
			}
		}

		/// <summary>
		/// Opens the keyboard for channel 3's preset, with the same single-window check as the X1
		/// button.
		/// </summary>
		private void btnPreShortY2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			if (Key == null)
			{
				Key = new Keyboard();
				Key.Wert = MFP2.Kanal[3].Preset;
				Key.Result = false;
				Key.Closed += frmKeyPreY2_closing;
				Key.Topmost = true;
				Key.Show();
			}
			else if (!Key.IsLoaded)
			{
				Key = new Keyboard();
				Key.Wert = MFP2.Kanal[3].Preset;
				Key.Result = false;
				Key.Closed += frmKeyPreY2_closing;
				Key.Topmost = true;
				Key.Show();
			}
		}

		/// <summary>
		/// Steps X1's resolution down, matching lbResX1 against DefaultRes. Unlike the channel A
		/// handler, it always writes the resulting Res to CHX1, even when already at the lower end.
		/// </summary>
		private void btnResMinusX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResX1.Content);
			if (text == DefaultRes[6])
			{
				lbResX1.Content = DefaultRes[5];
				MFP2.Kanal[0].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResX1.Content = DefaultRes[4];
				MFP2.Kanal[0].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResX1.Content = DefaultRes[3];
				MFP2.Kanal[0].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResX1.Content = DefaultRes[2];
				MFP2.Kanal[0].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResX1.Content = DefaultRes[1];
				MFP2.Kanal[0].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResX1.Content = DefaultRes[0];
				MFP2.Kanal[0].Res = 0;
			}
			RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[0].Res), "CHX1");
		}

		/// <summary>
		/// Steps Y1 (channel 2) down and stores the result under CHY1.
		/// </summary>
		private void btnResMinusY1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResY1.Content);
			if (text == DefaultRes[6])
			{
				lbResY1.Content = DefaultRes[5];
				MFP2.Kanal[2].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResY1.Content = DefaultRes[4];
				MFP2.Kanal[2].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResY1.Content = DefaultRes[3];
				MFP2.Kanal[2].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResY1.Content = DefaultRes[2];
				MFP2.Kanal[2].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResY1.Content = DefaultRes[1];
				MFP2.Kanal[2].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResY1.Content = DefaultRes[0];
				MFP2.Kanal[2].Res = 0;
			}
			RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[2].Res), "CHY1");
		}

		/// <summary>
		/// Steps Y2 (channel 3) down and stores the result under CHY2.
		/// </summary>
		private void btnResMinusY2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResY2.Content);
			if (text == DefaultRes[6])
			{
				lbResY2.Content = DefaultRes[5];
				MFP2.Kanal[3].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResY2.Content = DefaultRes[4];
				MFP2.Kanal[3].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResY2.Content = DefaultRes[3];
				MFP2.Kanal[3].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResY2.Content = DefaultRes[2];
				MFP2.Kanal[3].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResY2.Content = DefaultRes[1];
				MFP2.Kanal[3].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResY2.Content = DefaultRes[0];
				MFP2.Kanal[3].Res = 0;
			}
			RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[3].Res), "CHY2");
		}

		/// <summary>
		/// Steps X1 up. At DefaultRes[6] nothing changes, but the unchanged Res is still written.
		/// </summary>
		private void btnResPlusX1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResX1.Content);
			if (text == DefaultRes[0])
			{
				lbResX1.Content = DefaultRes[1];
				MFP2.Kanal[0].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResX1.Content = DefaultRes[2];
				MFP2.Kanal[0].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResX1.Content = DefaultRes[3];
				MFP2.Kanal[0].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResX1.Content = DefaultRes[4];
				MFP2.Kanal[0].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResX1.Content = DefaultRes[5];
				MFP2.Kanal[0].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResX1.Content = DefaultRes[6];
				MFP2.Kanal[0].Res = 6;
			}
			RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[0].Res), "CHX1");
		}

		/// <summary>
		/// Steps Y1 (channel 2) up and stores the result under CHY1.
		/// </summary>
		private void btnResPlusY1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResY1.Content);
			if (text == DefaultRes[0])
			{
				lbResY1.Content = DefaultRes[1];
				MFP2.Kanal[2].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResY1.Content = DefaultRes[2];
				MFP2.Kanal[2].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResY1.Content = DefaultRes[3];
				MFP2.Kanal[2].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResY1.Content = DefaultRes[4];
				MFP2.Kanal[2].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResY1.Content = DefaultRes[5];
				MFP2.Kanal[2].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResY1.Content = DefaultRes[6];
				MFP2.Kanal[2].Res = 6;
			}
			RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[2].Res), "CHY1");
		}

		/// <summary>
		/// Steps Y2 (channel 3) up and stores the result under CHY2.
		/// </summary>
		private void btnResPlusY2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(lbResY2.Content);
			if (text == DefaultRes[0])
			{
				lbResY2.Content = DefaultRes[1];
				MFP2.Kanal[3].Res = 1;
			}
			else if (text == DefaultRes[1])
			{
				lbResY2.Content = DefaultRes[2];
				MFP2.Kanal[3].Res = 2;
			}
			else if (text == DefaultRes[2])
			{
				lbResY2.Content = DefaultRes[3];
				MFP2.Kanal[3].Res = 3;
			}
			else if (text == DefaultRes[3])
			{
				lbResY2.Content = DefaultRes[4];
				MFP2.Kanal[3].Res = 4;
			}
			else if (text == DefaultRes[4])
			{
				lbResY2.Content = DefaultRes[5];
				MFP2.Kanal[3].Res = 5;
			}
			else if (text == DefaultRes[5])
			{
				lbResY2.Content = DefaultRes[6];
				MFP2.Kanal[3].Res = 6;
			}
			RunIni.Write("RES", System.Convert.ToString(MFP2.Kanal[3].Res), "CHY2");
		}

		/// <summary>
		/// Sends channel 2's preset as a reference, with the same comma-to-dot conversion as X1.
		/// Unlike X1, there is no Error check or IPCLE prompt.
		/// </summary>
		private void btnSetRefY1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(MFP2.Kanal[2].Preset);
			text = "e02,2," + text.Replace(",", ".");
			MFP2.SetCommand(text);
			MFP2.Kanal[2].Max = -99999.0;
			MFP2.Kanal[2].Min = 99999.0;
			MFP2.Kanal[2].Offset = true;
			lbDZ_Y1.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Sends channel 3's preset as a reference, without an error prompt.
		/// </summary>
		private void btnSetRefY2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			string text = "";
			text = System.Convert.ToString(MFP2.Kanal[3].Preset);
			text = "e02,3," + text.Replace(",", ".");
			MFP2.SetCommand(text);
			MFP2.Kanal[3].Max = -99999.0;
			MFP2.Kanal[3].Min = 99999.0;
			MFP2.Kanal[3].Offset = true;
			lbDZ_Y2.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Zeroes channel 2 directly with e02 value 0.0, without an error prompt and without
		/// touching the offset field.
		/// </summary>
		private void btnSetZeroY1_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MFP2.SetCommand("e02,2,0.0");
			MFP2.Kanal[2].Max = -99999.0;
			MFP2.Kanal[2].Min = 99999.0;
			MFP2.Kanal[2].Offset = true;
			lbDZ_Y1.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Zeroes channel 3 directly, in the same way as channel 2.
		/// </summary>
		private void btnSetZeroY2_Click(object sender, System.Windows.RoutedEventArgs e)
		{
			MFP2.SetCommand("e02,3,0.0");
			MFP2.Kanal[3].Max = -99999.0;
			MFP2.Kanal[3].Min = 99999.0;
			MFP2.Kanal[3].Offset = true;
			lbDZ_Y2.Visibility = System.Windows.Visibility.Visible;
		}

		/// <summary>
		/// Collects one row of current readings and passes it to SendData.WriteData together with
		/// column headers. Each Transfer flag selects one value, in a fixed order: X1
		/// value/min/max, Y1, Y2, a third value/min/max set, three temperatures, a digit value, and
		/// analog A.
		/// </summary>
		private void cvValX1_MouseDown(object sender, System.Windows.Input.MouseButtonEventArgs e)
		{
			// Slots 0 and 1 hold the "Nummer" and "Zeit" headers. Each set flag appends the next
			// HeaderCheckBox entry, taken in sequence rather than by flag index. For example, with
			// only Transfer[0] and Transfer[3] set, slots 2 and 3 get HeaderCheckBox[0] and
			// HeaderCheckBox[1].
			string[] array = new string[idx + 3];
			int num = 1;
			array[0] = "Nummer";
			array[1] = "Zeit";
			for (int i = 0; i < Transfer.Length; i++)
			{
				if (Transfer[i])
				{
					num++;
					array[num] = HeaderCheckBox[num - 2];
				}
			}
			// array2 holds the values and array3 marks which ones were read. num2 advances before
			// each read, so every set flag keeps its slot even when parsing fails or a window is
			// closed. That slot's array3 entry then stays false, which keeps values lined up with
			// headers.
			double[] array2 = new double[idx + 1];
			bool[] array3 = new bool[idx + 1];
			int num2 = -1;
			try
			{
				// When Foot[0].newVal is set, the value comes from Foot[0].Val; otherwise the
				// lbMeas text is parsed. In both cases lbMeas's content goes to the clipboard, and
				// passing true keeps it there after the application exits.
				if (Transfer[0])
				{
					num2++;
					if (MFP2.Foot[0].newVal)
					{
						array2[num2] = Convert.ToDouble(MFP2.Foot[0].Val);
						array3[num2] = true;
						System.Windows.Clipboard.SetDataObject(lbMeas.Content, true);
					}
					else
					{
						array2[num2] = Convert.ToDouble(lbMeas.Content);
						array3[num2] = true;
						System.Windows.Clipboard.SetDataObject(lbMeas.Content, true);
					}
				}
			}
			catch
			{
			}
			// Each read has its own try, so a label that does not parse only leaves its own slot
			// unmarked and the remaining flags are still processed.
			try
			{
				if (Transfer[1])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMinX1.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[2])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMaxX1.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				// Foot[0].newVal also decides the source for this value, which is then taken from
				// Foot[2].Val instead of lbMeasY1.
				if (Transfer[3])
				{
					num2++;
					if (MFP2.Foot[0].newVal)
					{
						array2[num2] = Convert.ToDouble(MFP2.Foot[2].Val);
						array3[num2] = true;
					}
					else
					{
						array2[num2] = Convert.ToDouble(lbMeasY1.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[4])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMinY1.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[5])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMaxY1.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				// Same choice between a value and a label, reading Foot[3].Val or lbMeasY2.
				if (Transfer[6])
				{
					num2++;
					if (MFP2.Foot[0].newVal)
					{
						array2[num2] = Convert.ToDouble(MFP2.Foot[3].Val);
						array3[num2] = true;
					}
					else
					{
						array2[num2] = Convert.ToDouble(lbMeasY2.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[7])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMinY2.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[8])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMaxY2.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				// Same choice between a value and a label, reading Foot[4].Val or lbMeas1.
				if (Transfer[9])
				{
					num2++;
					if (MFP2.Foot[0].newVal)
					{
						array2[num2] = Convert.ToDouble(MFP2.Foot[4].Val);
						array3[num2] = true;
					}
					else
					{
						array2[num2] = Convert.ToDouble(lbMeas1.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[10])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMin1.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[11])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMax1.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			try
			{
				// Temperatures are read from the TempMan window's labels only while that window is
				// loaded; otherwise the reserved slot stays unmarked.
				if (Transfer[12])
				{
					num2++;
					if (TempMan != null && TempMan.IsLoaded)
					{
						array2[num2] = Convert.ToDouble(TempMan.lbT1Temp.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[13])
				{
					num2++;
					if (TempMan != null && TempMan.IsLoaded)
					{
						array2[num2] = Convert.ToDouble(TempMan.lbT2Temp.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[14])
				{
					num2++;
					if (TempMan != null && TempMan.IsLoaded)
					{
						array2[num2] = Convert.ToDouble(TempMan.lbT3Temp.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				// The digit value comes from the Digit window only while that window is loaded.
				if (Transfer[15])
				{
					num2++;
					if (Digit != null && Digit.IsLoaded)
					{
						array2[num2] = Convert.ToDouble(Digit.lbDigVal.Content);
						array3[num2] = true;
					}
				}
			}
			catch
			{
			}
			try
			{
				if (Transfer[16])
				{
					num2++;
					array2[num2] = Convert.ToDouble(lbMeasA.Content);
					array3[num2] = true;
				}
			}
			catch
			{
			}
			// The header list is one entry longer than the value arrays because of the extra
			// "Nummer" and "Zeit" columns.
			SendData.WriteData(array2, array3, array);
		}
		/// <summary>
		/// Unlocks the service menu. It accepts three inputs: a code built from the current time,
		/// which gives the full menu; Constants.MasterPassword, which gives a reduced menu; or
		/// running under a specific user domain, which gives the full menu.
		/// </summary>
		private void btnConPC_Click(object sender, RoutedEventArgs e)
		{
			DateTime now = DateTime.Now;
			new WpfApplication1.Security.RALVIDOR_check_entry();
			// The code is the first letter of the weekday enum name, followed by the day, hour,
			// month and minute with no zero padding. For example, Tuesday 5 March at 14:07 gives
			// "T" + "5" + "14" + "3" + "7" = "T51437".
			if (tbPC.Text == Convert.ToString(now.DayOfWeek).Substring(0, 1) + Convert.ToString(now.Day) + Convert.ToString(now.Hour) + Convert.ToString(now.Month) + Convert.ToString(now.Minute))
			{
				dpService.Visibility = Visibility.Hidden;
				dpServiceMenu.Visibility = Visibility.Visible;
				btnDebug.IsEnabled = true;
				btnSetIPCLE1.IsEnabled = true;
				tglbtnRegelungX1.IsEnabled = true;
				tglbtnRegelungX2.IsEnabled = true;
				btnSetIPRateX1.IsEnabled = true;
				btnSetIPRateX2.IsEnabled = true;
				btnDTM.IsEnabled = true;
				// For both regulation channels 0 and 1, an undefined state sends IPISR,<j>,? to
				// query the device. Aktiv or Inaktiv sets the matching toggle.
				for (int j = 0; j < 2; j++)
				{
					switch (MFP2.Conf[j].Regelung)
					{
						case _Ink_Steuerung.undef:
							MFP2.SetCommand($"IPISR,{j},?");
							break;
						case _Ink_Steuerung.Aktiv:
							if (j == 0)
							{
								tglbtnRegelungX1.IsChecked = true;
							}
							if (j == 1)
							{
								tglbtnRegelungX2.IsChecked = true;
							}
							break;
						case _Ink_Steuerung.Inaktiv:
							if (j == 0)
							{
								tglbtnRegelungX1.IsChecked = false;
							}
							if (j == 1)
							{
								tglbtnRegelungX2.IsChecked = false;
							}
							break;
					}
				}
			}
			else if (tbPC.Text == Constants.MasterPassword)
			{
				System.Windows.MessageBox.Show(Language.msgSimpleServiceMenu[LanguageFlag]);
				dpService.Visibility = Visibility.Hidden;
				dpServiceMenu.Visibility = Visibility.Visible;
				btnDebug.IsEnabled = false;
				btnSetIPCLE1.IsEnabled = false;
				tglbtnRegelungX1.IsEnabled = false;
				tglbtnRegelungX2.IsEnabled = false;
				btnSetIPRateX1.IsEnabled = false;
				btnSetIPRateX2.IsEnabled = false;
				btnDTM.IsEnabled = false;
			}
			else if (System.Environment.UserDomainName == "EXAMPLEDOMAIN")
			{
				dpService.Visibility = Visibility.Hidden;
				dpServiceMenu.Visibility = Visibility.Visible;
				btnDebug.IsEnabled = true;
				btnSetIPCLE1.IsEnabled = true;
				tglbtnRegelungX1.IsEnabled = true;
				tglbtnRegelungX2.IsEnabled = true;
				btnSetIPRateX1.IsEnabled = true;
				btnSetIPRateX2.IsEnabled = true;
				btnDTM.IsEnabled = true;
				for (int k = 0; k < 2; k++)
				{
					switch (MFP2.Conf[k].Regelung)
					{
						case _Ink_Steuerung.undef:
							MFP2.SetCommand($"IPISR,{k},?");
							break;
						case _Ink_Steuerung.Aktiv:
							if (k == 0)
							{
								tglbtnRegelungX1.IsChecked = true;
							}
							if (k == 1)
							{
								tglbtnRegelungX2.IsChecked = true;
							}
							break;
						case _Ink_Steuerung.Inaktiv:
							if (k == 0)
							{
								tglbtnRegelungX1.IsChecked = false;
							}
							if (k == 1)
							{
								tglbtnRegelungX2.IsChecked = false;
							}
							break;
					}
				}
			}
			else
			{
				System.Windows.MessageBox.Show(Language.msgBWrongPC[LanguageFlag]);
			}
			// Focus moves to rbtnService in every case, including a rejected code.
			rbtnService.Focus();
		}


	}
}
