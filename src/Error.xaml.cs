/*
 * Shows a device's error status as checkboxes, one per status bit. A caller attaches a device with
 * SetDevice, which triggers Refresh. Refresh reads three registers through Device.GetSettings and
 * parses each reply as hex. Each Decode method takes one byte from that value and from a second
 * register it reads itself, and sets the checkbox pairs X1/X2, Y1/Y2 and A/B. F5 reads everything
 * again, and closing the window detaches the device. The START key in run.ini chooses the language
 * index used for the title and the read-error message.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Windows.Threading;
using System.Net.Sockets;
using System.Globalization;

namespace WpfApplication1
{
    /// <summary>
    /// Interaktionslogik für Error.xaml
    /// </summary>
    public partial class Error : Window
    {

        /// <summary>
        /// Device being read; null until SetDevice is called and again after the window closes, and
        /// Refresh does nothing while it is null.
        /// </summary>
        Dev_Com_PU4x Device;
        /// <summary>
        /// Holds the localized texts as arrays indexed by the language index (0 or 1).
        /// </summary>
        frameError Language;

        /// <summary>
        /// Index into the Language arrays for the read-error message; it keeps its default of 0
        /// unless run.ini selects English.
        /// </summary>
        public int LanguageFlag;
        /// <summary>
        /// Stores the given device and reads its status at once, so the checkboxes are filled as
        /// soon as a device is attached.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;

            Refresh();
        }
        
        /// <summary>
        /// Detaches the device so that a later Refresh does nothing instead of reading from it.
        /// </summary>
        public void ClearDevice()
        {
            Device = null;
        }
        /// <summary>
        /// Created by a field initializer, so it exists before the constructor body reads the
        /// LANGUAGE section.
        /// </summary>
        IniFile RunIni = new IniFile("run.ini");
        /// <summary>
        /// Chooses the language from the START value: "Deutsch" gives index 0, "Englisch" gives
        /// index 1, and any other value or a missing key falls back to index 0 for the title.
        /// </summary>
        public Error()
        {
            InitializeComponent();

            Language = new frameError();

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
            {
                ChangeLanguage(0);
            }
        }

        /// <summary>
        /// Sets the title of the element named Window from the Language text at the given index; an
        /// index outside the array would throw.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            Window.Title = Language.Window[IDXLanguage];
        }


        /// <summary>
        /// Takes the top byte of the passed value for the X1 boxes and the top byte of register
        /// 0x828 for the X2 boxes. If bits 0x80, 0x10, 0x08 and 0x01 are all set (mask 0x99), only
        /// the ZSTAT box is checked and the other boxes keep their previous state. For example,
        /// 0x83000000 gives the byte 0x83, and 0x83 &amp; 0x99 = 0x81, so COMMUNICATION, SIGNAL and
        /// EGAIN are checked.
        /// </summary>
        void Decode_Ix_Status(uint IxStatus_value)
        {
            // Masking before shifting isolates bits 24 to 31, so the byte is between 0 and 255.
            uint wert = (IxStatus_value & 0xFF000000) >> 24;
            string Hex_value = Convert.ToString(wert, 2);

            if ((wert & 0x99) == 0x99)
            {
                cBERR_IPM_ZSTAT_X1.IsChecked = true;
            }
            else
            {
                cBERR_IPM_ZSTAT_X1.IsChecked = false;
                if ((wert & 0x01) == 0x01)
                {
                    cBERR_IPM_COMMUNICATION_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_COMMUNICATION_X1.IsChecked = false;
                }

                if ((wert & 0x02) == 0x02)
                {
                    cBERR_IPM_SIGNAL_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_SIGNAL_X1.IsChecked = false;
                }

                if ((wert & 0x04) == 0x04)
                {
                    cBERR_IPM_TRG_OVL_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_TRG_OVL_X1.IsChecked = false;
                }

                if ((wert & 0x80) == 0x80)
                {
                    cBERR_IPM_EGAIN_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EGAIN_X1.IsChecked = false;
                }

                if ((wert & 0x40) == 0x40)
                {
                    cBERR_IPM_EOFF_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EOFF_X1.IsChecked = false;
                }

                if ((wert & 0x20) == 0x20)
                {
                    cBERR_IPM_EADC_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EADC_X1.IsChecked = false;
                }

                if ((wert & 0x10) == 0x10)
                {
                    cBERR_IPM_EFAST_X1.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EFAST_X1.IsChecked = false;
                }
            }

            // This second read happens inside the decode, so a failed read or a bad hex reply
            // throws to Refresh's catch after the X1 boxes have already been updated.
            wert = (uint.Parse(Device.GetSettings("REGR,0x828"), NumberStyles.HexNumber) & 0xFF000000) >> 24;
            Hex_value = Convert.ToString(wert, 2);

            if ((wert & 0x99) == 0x99)
            {
                cBERR_IPM_ZSTAT_X2.IsChecked = true;
            }
            else
            {
                cBERR_IPM_ZSTAT_X2.IsChecked = false;
                if ((wert & 0x01) == 0x01)
                {
                    cBERR_IPM_COMMUNICATION_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_COMMUNICATION_X2.IsChecked = false;
                }

                if ((wert & 0x02) == 0x02)
                {
                    cBERR_IPM_SIGNAL_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_SIGNAL_X2.IsChecked = false;
                }

                if ((wert & 0x04) == 0x04)
                {
                    cBERR_IPM_TRG_OVL_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_TRG_OVL_X2.IsChecked = false;
                }

                if ((wert & 0x80) == 0x80)
                {
                    cBERR_IPM_EGAIN_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EGAIN_X2.IsChecked = false;
                }

                if ((wert & 0x40) == 0x40)
                {
                    cBERR_IPM_EOFF_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EOFF_X2.IsChecked = false;
                }

                if ((wert & 0x20) == 0x20)
                {
                    cBERR_IPM_EADC_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EADC_X2.IsChecked = false;
                }

                if ((wert & 0x10) == 0x10)
                {
                    cBERR_IPM_EFAST_X2.IsChecked = true;
                }
                else
                {
                    cBERR_IPM_EFAST_X2.IsChecked = false;
                }
            }
        }
        /// <summary>
        /// Uses the lowest byte, first from the passed value for Y1 and then from register 0x878
        /// for Y2. The same 0x99 test decides between checking ZSTAT alone and showing the OVL bit
        /// 0x02.
        /// </summary>
        void Decode_Ex_Status(uint ExStatus_value)
        {
            // No shift is needed here because the low byte is already in bits 0 to 7.
            uint wert = (ExStatus_value & 0xFF);
            string Hex_value = Convert.ToString(wert, 2);

            if ((wert & 0x99) == 0x99)
            {
                cBERR_ENCODER_ZSTAT_Y1.IsChecked = true;
            }
            else
            {
                cBERR_ENCODER_ZSTAT_Y1.IsChecked = false;
                if ((wert & 0x02) == 0x02)
                {
                    cBERR_ENCODER_OVL_Y1.IsChecked = true;
                }
                else
                {
                    cBERR_ENCODER_OVL_Y1.IsChecked = false;
                }
            }

            // A failure here leaves the Y1 boxes updated and the Y2 boxes unchanged.
            wert = (uint.Parse(Device.GetSettings("REGR,0x878"), NumberStyles.HexNumber) & 0xFF);
            Hex_value = Convert.ToString(wert, 2);

            if ((wert & 0x99) == 0x99)
            {
                cBERR_ENCODER_ZSTAT_Y2.IsChecked = true;
            }
            else
            {
                cBERR_ENCODER_ZSTAT_Y2.IsChecked = false;
                if ((wert & 0x02) == 0x02)
                {
                    cBERR_ENCODER_OVL_Y2.IsChecked = true;
                }
                else
                {
                    cBERR_ENCODER_OVL_Y2.IsChecked = false;
                }
            }
        }

        /// <summary>
        /// Unlike the other decodes, there is no combined-state test here. Every listed bit of the
        /// top byte sets its own box: 0x01, 0x02, 0x04, 0x08, 0x10, 0x20 and 0x80. The passed value
        /// drives the A set, and register 0x8C8 drives the B set. For example, a top byte of 0x24
        /// checks TIMEOUT and CONFIG and clears the rest.
        /// </summary>
        void Decode_Lx_Status(uint LxStatus_value)
        {
            uint wert = (LxStatus_value & 0xFF000000) >> 24;
            string Hex_value = Convert.ToString(wert, 2);

            if ((wert & 0x01) == 0x01)
            {
                cBERR_DTM_MODULE_NOT_READY_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_MODULE_NOT_READY_A.IsChecked = false;
            }

            if ((wert & 0x02) == 0x02)
            {
                cBERR_DTM_INVALID_STATE_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_INVALID_STATE_A.IsChecked = false;
            }

            if ((wert & 0x04) == 0x04)
            {
                cBERR_DTM_TIMEOUT_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_TIMEOUT_A.IsChecked = false;
            }

            if ((wert & 0x08) == 0x08)
            {
                cBERR_DTM_BUSY_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_BUSY_A.IsChecked = false;
            }

            if ((wert & 0x10) == 0x10)
            {
                cBERR_DTM_DATA_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_DATA_A.IsChecked = false;
            }

            if ((wert & 0x20) == 0x20)
            {
                cBERR_DTM_CONFIG_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_CONFIG_A.IsChecked = false;
            }

            if ((wert & 0x80) == 0x80)
            {
                cBERR_DTM_OVERFLOW_A.IsChecked = true;
            }
            else
            {
                cBERR_DTM_OVERFLOW_A.IsChecked = false;
            }

            // Read only after all A boxes are set, so a failure leaves the B boxes unchanged.
            wert = (uint.Parse(Device.GetSettings("REGR,0x8C8"), NumberStyles.HexNumber) & 0xFF000000) >> 24;
            Hex_value = Convert.ToString(wert, 2);

            if ((wert & 0x01) == 0x01)
            {
                cBERR_DTM_MODULE_NOT_READY_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_MODULE_NOT_READY_B.IsChecked = false;
            }

            if ((wert & 0x02) == 0x02)
            {
                cBERR_DTM_INVALID_STATE_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_INVALID_STATE_B.IsChecked = false;
            }

            if ((wert & 0x04) == 0x04)
            {
                cBERR_DTM_TIMEOUT_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_TIMEOUT_B.IsChecked = false;
            }

            if ((wert & 0x08) == 0x08)
            {
                cBERR_DTM_BUSY_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_BUSY_B.IsChecked = false;
            }

            if ((wert & 0x10) == 0x10)
            {
                cBERR_DTM_DATA_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_DATA_B.IsChecked = false;
            }

            if ((wert & 0x20) == 0x20)
            {
                cBERR_DTM_CONFIG_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_CONFIG_B.IsChecked = false;
            }

            if ((wert & 0x80) == 0x80)
            {
                cBERR_DTM_OVERFLOW_B.IsChecked = true;
            }
            else
            {
                cBERR_DTM_OVERFLOW_B.IsChecked = false;
            }
        }

        /// <summary>
        /// Takes the upper 16 bits of the passed value and of register 0x878 into local variables
        /// only. A failed read or parse throws to the caller.
        /// </summary>
        void Decode_Mx_Status(uint MxStatus_value)
        {
            uint wert = (MxStatus_value & 0xFFFF0000) >> 16;
            string Hex_value = Convert.ToString(wert, 2);

            wert = (uint.Parse(Device.GetSettings("REGR,0x878"), NumberStyles.HexNumber) & 0xFFFF0000) >> 16;
            Hex_value = Convert.ToString(wert, 2);

        }


        /// <summary>
        /// The three reads run in order: Ix, then Ex, then Lx. Any exception from GetSettings, from
        /// the hex parse or from a decode stops the remaining steps and shows a single message.
        /// Boxes set before the failure keep their new state.
        /// </summary>
        void Refresh()
        {
            if (Device != null)
            {
                try
                {
                    // Parsing with HexNumber accepts only hex digits without a "0x" prefix, and a
                    // value above 32 bits throws an OverflowException that the catch handles.
                    Decode_Ix_Status(uint.Parse(Device.GetSettings("REGR,0x800"), NumberStyles.HexNumber));
                    Decode_Ex_Status(uint.Parse(Device.GetSettings("REGR,0x850"), NumberStyles.HexNumber));
                    Decode_Lx_Status(uint.Parse(Device.GetSettings("REGR,0x8A0"), NumberStyles.HexNumber));
                }
                catch
                {
                    // Uses LanguageFlag rather than the constructor's fallback logic, so the
                    // message language follows that field.
                    MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
                }
            }
        }

        /// <summary>
        /// F5 reads the registers again on demand; Refresh itself ignores the key while no device
        /// is attached.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
                Refresh();
        }

        /// <summary>
        /// Detaching here means no further reads go to the device once the window is closing.
        /// </summary>
        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ClearDevice();
        }

    }
}
