/*
 * Reads and writes the settings of a two-channel device through text commands on Dev_Com_PU4x.
 * Channel 0 is shown as A and channel 1 as B, queries go through GetSettings and writes through
 * SetCommand. SetDevice must run before any button is used: it hands over the live-value labels,
 * loads everything with ReadPar and starts a 100 ms timer that sends "PRI,0"; closing the window
 * stops the timer and releases the device. ChannelA and ChannelB hold each channel's working
 * values, while the text boxes are the editable view: saveToChA/saveToChB copy the boxes into the
 * structs before sending, and the probe-type radio buttons refill the boxes from the struct or
 * from DefaultSettings. Decimals travel with a dot to and from the device but appear with the
 * current culture's separator in the boxes, and the Save buttons send the separate "DTS" command.
 */
using System;
using System.Globalization;
using System.Windows;
using System.Windows.Input;
using System.Windows.Threading;

namespace WpfApplication1
{
    public partial class DTM : Window
    {
        /// <summary>
        /// Caption and message table; each member is an array indexed by the language number, 0 or
        /// 1, that the constructor chooses.
        /// </summary>
        private readonly frameDTM Language;
        /// <summary>
        /// Connection used by every read and write; set by SetDevice and set back to null by
        /// ClearDevice. Only SetDevice and the timer tick check it for null, so the button handlers
        /// depend on SetDevice having been given a device.
        /// </summary>
        private Dev_Com_PU4x Device;

        /// <summary>
        /// Read only in the constructor, for the START key of section LANGUAGE.
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");
        /// <summary>
        /// Ticks every 100 ms once SetDevice starts it; stopped and unhooked again in
        /// Window_Closing.
        /// </summary>
        private DispatcherTimer dispatcherTimer = new DispatcherTimer();

        /// <summary>
        /// Five entries, one per probe type, indexed by (int)_Tastertyp; ReadPar and the radio
        /// handlers read from it.
        /// </summary>
        public _default[] DefaultSettings;
        /// <summary>
        /// Working values of channel 0. _default is a struct, so ChannelA = DefaultSettings[i]
        /// copies the values, and later edits to ChannelA leave the table entry unchanged.
        /// </summary>
        public _default ChannelA;
        public _default ChannelB;
        /// <summary>
        /// Index into the Language message arrays for MessageBox texts; it stays 0 unless run.ini
        /// names "Englisch", where it becomes 1.
        /// </summary>
        public int LanguageFlag;

        /// <summary>
        /// InitializeComponent has to come first because ChangeLanguage writes to the named
        /// controls it creates, and Language must exist before ChangeLanguage indexes into it.
        /// </summary>
        public DTM()
        {
            InitializeComponent();
            Language = new frameDTM();
            //Sprache einstellen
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
                // A missing key or any other value falls back to the German captions; LanguageFlag
                // keeps its default of 0, so captions and message boxes still match.
                ChangeLanguage(0);
            }

            //Kanal A init
            ChannelA.Tastertyp = _Tastertyp.RALVIDOR;
            // Both channels start with the same values as DefaultSettings[0] (RALVIDOR) until
            // ReadPar replaces them with what the device reports.
            ChannelA.sense = 172;
            ChannelA.offset = 0;
            ChannelA.amp = 3000;
            ChannelA.freq = 20000;
            ChannelA.coeff = 1;
            ChannelA.phaseSek = 0;
            ChannelA.phasePri = 0;

            //Kanal B init
            ChannelB.Tastertyp = _Tastertyp.RALVIDOR;
            ChannelB.sense = 172;
            ChannelB.offset = 0;
            ChannelB.amp = 3000;
            ChannelB.freq = 20000;
            ChannelB.coeff = 1;
            ChannelB.phaseSek = 0;
            ChannelB.phasePri = 0;

            //Default Array init
            DefaultSettings = new _default[5];

            //Default RALVIDOR
            DefaultSettings[0].Tastertyp = _Tastertyp.RALVIDOR;
            // Entry i must hold the values for the type whose enum value is i, since every lookup
            // is DefaultSettings[(int)type]; the array starts zeroed, and all fields of all five
            // entries are set here.
            DefaultSettings[0].sense = 172;
            DefaultSettings[0].offset = 0;
            DefaultSettings[0].amp = 3000;
            DefaultSettings[0].freq = 20000;
            DefaultSettings[0].coeff = 1;
            DefaultSettings[0].phaseSek = 0;
            DefaultSettings[0].phasePri = 0;

            //Default Dallavel
            DefaultSettings[1].Tastertyp = _Tastertyp.Dallavel;
            // Fractional sensitivities such as 73.75 appear in the box with the current culture's
            // decimal separator, "73,75" under a German culture, and the Send handlers turn the
            // comma back into a dot for the device.
            DefaultSettings[1].sense = 73.75;
            DefaultSettings[1].offset = 0;
            DefaultSettings[1].amp = 3000;
            DefaultSettings[1].freq = 13000;
            DefaultSettings[1].coeff = 1;
            DefaultSettings[1].phaseSek = 0;
            DefaultSettings[1].phasePri = 0;

            //Default Mahr
            DefaultSettings[2].Tastertyp = _Tastertyp.Mahr;
            DefaultSettings[2].sense = 192;
            DefaultSettings[2].offset = 0;
            DefaultSettings[2].amp = 5000;
            DefaultSettings[2].freq = 19400;
            DefaultSettings[2].coeff = 1;
            DefaultSettings[2].phaseSek = 0;
            DefaultSettings[2].phasePri = 0;

            //Default Solatron
            DefaultSettings[3].Tastertyp = _Tastertyp.Solatron;
            DefaultSettings[3].sense = 100;
            DefaultSettings[3].offset = 0;
            DefaultSettings[3].amp = 3000;
            DefaultSettings[3].freq = 5000;
            DefaultSettings[3].coeff = 1;
            DefaultSettings[3].phaseSek = 0;
            DefaultSettings[3].phasePri = 0;

            //Default Marposs
            DefaultSettings[4].Tastertyp = _Tastertyp.Marposs;
            DefaultSettings[4].sense = 287.5;
            DefaultSettings[4].offset = 0;
            DefaultSettings[4].amp = 3500;
            DefaultSettings[4].freq = 7500;
            DefaultSettings[4].coeff = 1;
            DefaultSettings[4].phaseSek = 0;
            DefaultSettings[4].phasePri = 0;
        }

        /// <summary>
        /// Sets each caption, header and tooltip from the Language arrays at position IDXLanguage.
        /// Only 0 and 1 are passed; an index past an array's end would throw
        /// IndexOutOfRangeException.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            KanalA.Header = Language.KanalA[IDXLanguage];
            gbParam1.Header = Language.gbParam1[IDXLanguage];
            lbSense.Content = Language.lbSense[IDXLanguage];
            lbOff.Content = Language.lbOff[IDXLanguage];
            lbVolt.Content = Language.lbVolt[IDXLanguage];
            lbFreq.Content = Language.lbFreq[IDXLanguage];
            btnSendParamChA.Content = Language.btnSendParamChA[IDXLanguage];
            btnSaveParamChA.Content = Language.btnSaveParamChA[IDXLanguage];
            gbPhasenkorrektur1.Header = Language.gbPhasenkorrektur1[IDXLanguage];
            lbPhaseSek.Content = Language.lbPhaseSek[IDXLanguage];
            lbPhasePri.Content = Language.lbPhasePri[IDXLanguage];
            btnSetPhaseSekChA.Content = Language.btnSetPhaseSekChA[IDXLanguage];
            btnSetPhasePriChA.Content = Language.btnSetPhasePriChA[IDXLanguage];
            btnPhaseAutoChA.Content = Language.btnPhaseAutoChA[IDXLanguage];
            gbFaktor1.Header = Language.gbFaktor1[IDXLanguage];
            lbCoeffCalc.Content = Language.lbCoeffCalc[IDXLanguage];
            btnSetCoeffChA.Content = Language.btnSetCoeffChA[IDXLanguage];
            lbStep.Content = Language.lbStep[IDXLanguage];
            btnSaveCoeffChA.Content = Language.btnSaveCoeffChA[IDXLanguage];

            KanalB.Header = Language.KanalB[IDXLanguage];
            gbParam.Header = Language.gbParam[IDXLanguage];
            lbSenseB.Content = Language.lbSenseB[IDXLanguage];
            lbOffB.Content = Language.lbOffB[IDXLanguage];
            lbVoltB.Content = Language.lbVoltB[IDXLanguage];
            lbFreqB.Content = Language.lbFreqB[IDXLanguage];
            btnSendParamChB.Content = Language.btnSendParamChB[IDXLanguage];
            btnSaveParamChB.Content = Language.btnSaveParamChB[IDXLanguage];
            gbPhasenkorrektur.Header = Language.gbPhasenkorrektur[IDXLanguage];
            lbPhaseSekB.Content = Language.lbPhaseSekB[IDXLanguage];
            lbPhasePriB.Content = Language.lbPhasePriB[IDXLanguage];
            btnSetPhaseSekChB.Content = Language.btnSetPhaseSekChB[IDXLanguage];
            btnSetPhasePriChB.Content = Language.btnSetPhasePriChB[IDXLanguage];
            btnPhaseAutoChB.Content = Language.btnPhaseAutoChB[IDXLanguage];
            gbFaktor.Header = Language.gbFaktor[IDXLanguage];
            lbCoeffCalcB.Content = Language.lbCoeffCalcB[IDXLanguage];
            btnSetCoeffChB.Content = Language.btnSetCoeffChB[IDXLanguage];
            lbStepB.Content = Language.lbStepB[IDXLanguage];
            btnSaveCoeffChB.Content = Language.btnSaveCoeffChB[IDXLanguage];

            gbISTValue.Header = Language.gbISTValue[IDXLanguage];
            Allgemein.Header = Language.Allgemein[IDXLanguage];
            gbParam2.Header = Language.gbParam2[IDXLanguage];
            lbRes.Content = Language.lbRes[IDXLanguage];
            lbAverage.Content = Language.lbAverage[IDXLanguage];
            lbSamples.Content = Language.lbSamples[IDXLanguage];
            lbSNDTM.Content = Language.lbSNDTM[IDXLanguage];
            lbFirmwareDTM.Content = Language.lbFirmwareDTM[IDXLanguage];
            btnReadAllg.Content = Language.btnReadAllg[IDXLanguage];
            btnSetAllg.Content = Language.btnSetAllg[IDXLanguage];
            btnSaveAllg.Content = Language.btnSaveAllg[IDXLanguage];

            btnReduceChA.ToolTip = Language.ttbtnReduceChA[IDXLanguage];
            btnRiseChA.ToolTip = Language.ttbtnRiseChA[IDXLanguage];
            btnReduceChB.ToolTip = Language.ttbtnReduceChA[IDXLanguage];
            btnRiseChB.ToolTip = Language.ttbtnRiseChA[IDXLanguage];
        }

        /// <summary>
        /// Order matters here: the labels are handed over and ReadPar fills the boxes before the
        /// timer starts, so the first tick finds a device to send to. A null argument leaves Device
        /// null and the timer stopped.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;
            if (Device != null)
            {
                Device.SetChannelALabel(ref lbValueChA);
                Device.SetChannelBLabel(ref lbValueChB);
                // Each call adds one more Tick subscription while Window_Closing removes one, so
                // the window expects a single SetDevice call.
                dispatcherTimer.Tick += new EventHandler(dispatcherTimer_Tick);
                // TimeSpan(days, hours, minutes, seconds, milliseconds), so ticks are 100 ms
                // apart.
                dispatcherTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
                ReadPar();
                dispatcherTimer.Start();
            }
        }

        /// <summary>
        /// Undoes the label hand-over from SetDevice. Device is dereferenced before it is cleared,
        /// so it must not be null here; afterwards the timer tick skips its command.
        /// </summary>
        public void ClearDevice()
        {
            Device.ClearSetChannelALabel();
            Device.ClearSetChannelBLabel();
            Device = null;
        }

        /// <summary>
        /// Einstellungen vom Sensor auslesen
        /// </summary>
        public void ReadPar()
        {
            // All queries run in turn inside one try. The first reply that fails to convert, or is
            // too short for its Substring, jumps to the message and skips every later query, while
            // boxes already filled keep their new text.
            try
            {
                // ******** Kanal A ********
                string RecStr = Device.GetSettings("DTT,0,?");
                // Device reply codes are "0" RALVIDOR, "1" Mahr, "2" Dallavel, "3" Solatron and "4"
                // Marposs. For Dallavel and Mahr the code differs from the enum value. Any other reply
                // goes to default and leaves the radio buttons and ChannelA unchanged.
                switch (RecStr)
                {
                    case "0":
                        rbtnRALVIDORChA.IsChecked = true;
                        // Setting IsChecked raises Checked but not Click, so the handler is called
                        // directly to fill channel A's boxes. It runs while ChannelA still holds
                        // the previous type: if that equals the reported type the boxes get the
                        // old ChannelA values, otherwise the defaults of the reported type.
                        rbtnRALVIDORChA_Click(this, new RoutedEventArgs());
                        // From here ChannelA's sense, offset, amplitude and frequency are the
                        // type's defaults; coefficient and phases are overwritten below with the
                        // device's replies, and the boxes for the other four get register values
                        // further down.
                        ChannelA = DefaultSettings[(int)_Tastertyp.RALVIDOR];
                        break;
                    case "2":
                        rbtnDallavelChA.IsChecked = true;
                        rbtnDallavelChA_Click(this, new RoutedEventArgs());
                        ChannelA = DefaultSettings[(int)_Tastertyp.Dallavel];
                        break;
                    case "1":
                        rbtnMahrChA.IsChecked = true;
                        rbtnMahrChA_Click(this, new RoutedEventArgs());
                        ChannelA = DefaultSettings[(int)_Tastertyp.Mahr];
                        break;
                    case "3":
                        rbtnSolatronChA.IsChecked = true;
                        rbtnSolatronChA_Click(this, new RoutedEventArgs());
                        ChannelA = DefaultSettings[(int)_Tastertyp.Solatron];
                        break;
                    case "4":
                        rbtnMarpossChA.IsChecked = true;
                        rbtnMarpossChA_Click(this, new RoutedEventArgs());
                        ChannelA = DefaultSettings[(int)_Tastertyp.Marposs];
                        break;
                    default:
                        break;
                }

                //Faktor
                ChannelA.coeff = Convert.ToDouble(Device.GetSettings("DTF,0,?").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                tbCoeffChA.Text = Convert.ToString(ChannelA.coeff);

                //Phasekorrektur sekunder
                ChannelA.phaseSek = Convert.ToInt16(Device.GetSettings("DTK,0,?"));
                // The phase replies are parsed as whole numbers in the Int16 range, -32768 to
                // 32767; any other text throws into the catch.
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);

                //Paashekorrektur primär
                ChannelA.phasePri = Convert.ToInt16(Device.GetSettings("DTKP,0,?"));
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);

                // ******** Kanal B ********
                RecStr = Device.GetSettings("DTT,1,?");
                // Same reply codes and the same order of steps as channel A, with channel number
                // 1.
                switch (RecStr)
                {
                    case "0":
                        rbtnRALVIDORChB.IsChecked = true;
                        rbtnRALVIDORChB_Click(this, new RoutedEventArgs());
                        ChannelB = DefaultSettings[(int)_Tastertyp.RALVIDOR];
                        break;

                    case "2":
                        rbtnDallavelChB.IsChecked = true;
                        rbtnDallavelChB_Click(this, new RoutedEventArgs());
                        ChannelB = DefaultSettings[(int)_Tastertyp.Dallavel];
                        break;
                    case "1":
                        rbtnMahrChB.IsChecked = true;
                        rbtnMahrChB_Click(this, new RoutedEventArgs());
                        ChannelB = DefaultSettings[(int)_Tastertyp.Mahr];
                        break;
                    case "3":
                        rbtnSolatronChB.IsChecked = true;
                        rbtnSolatronChB_Click(this, new RoutedEventArgs());
                        ChannelB = DefaultSettings[(int)_Tastertyp.Solatron];
                        break;
                    case "4":
                        rbtnMarpossChB.IsChecked = true;
                        rbtnMarpossChB_Click(this, new RoutedEventArgs());
                        ChannelB = DefaultSettings[(int)_Tastertyp.Marposs];
                        break;
                    default:
                        break;
                }

                //Faktor
                ChannelB.coeff = Convert.ToDouble(Device.GetSettings("DTF,1,?").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));
                // Channel B's coefficient reply gets the same dot-to-separator swap before
                // parsing.
                tbCoeffChB.Text = Convert.ToString(ChannelB.coeff);

                //Phasekorrektur sekunder
                ChannelB.phaseSek = Convert.ToInt16(Device.GetSettings("DTK,1,?"));
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);

                //Paashekorrektur primär
                ChannelB.phasePri = Convert.ToInt16(Device.GetSettings("DTKP,1,?"));
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);

                // ******** Sensoreinstellungen ********
                string str1 = "0";
                //0 = Error, 
                str1 = Device.GetSettings("REGR,2060");
                // Register replies are read as hex text of at least eight characters. "0" marks an
                // error and skips the block; a shorter reply makes Substring throw into the catch.
                if (str1 != "0")
                {
                    //Amplitude, Frequenz Kanal A
                    uint x = Convert.ToUInt32(str1.Substring(0, 4), 16);
                    // The first four hex digits are the amplitude and the next four the frequency.
                    // Example: "0BB84E20" gives 0x0BB8 = 3000 and 0x4E20 = 20000, the RALVIDOR
                    // defaults.
                    tbVoltChA.Text = Convert.ToString(x);

                    x = Convert.ToUInt32(str1.Substring(4, 4), 16);
                    tbFreqChA.Text = Convert.ToString(x);
                }

                // Each block presets str1 to "0" and then overwrites it with the reply, so only
                // the reply decides whether the block runs.
                str1 = "0";
                //0 = Error, 
                str1 = Device.GetSettings("REGR,2080");
                if (str1 != "0")
                {
                    //Amplitude, Frequenz Kanal B
                    uint x = Convert.ToUInt32(str1.Substring(0, 4), 16);
                    tbVoltChB.Text = Convert.ToString(x);

                    x = Convert.ToUInt32(str1.Substring(4, 4), 16);
                    tbFreqChB.Text = Convert.ToString(x);
                }

                //Nullpunkt und Messbereich Kanal A
                str1 = "0";
                //0 = Error, 
                str1 = Device.GetSettings("REGR,2064");
                if (str1 != "0")
                {
                    // Digits three to eight form a 24-bit value in hundredths, and the first two
                    // digits are not read. Example: "00004330" gives 0x004330 = 17200, shown as
                    // 172.
                    uint x = Convert.ToUInt32(str1.Substring(2, 6), 16);
                    double y = x / 100d;
                    tbSenseChA.Text = Convert.ToString(y);
                }

                //Nullpunkt und Messbereich Kanal B
                str1 = "0";
                //0 = Error, 
                str1 = Device.GetSettings("REGR,2084");
                if (str1 != "0")
                {
                    // Same layout and scaling for channel B's register.
                    uint x = Convert.ToUInt32(str1.Substring(2, 6), 16);
                    double y = x / 100d;
                    tbSenseChB.Text = Convert.ToString(y);
                }

                //Offset Kanal A   
                str1 = "0";
                //0 = Error, 
                str1 = Device.GetSettings("REGR,206C");
                if (str1 != "0")
                {
                    uint x = Convert.ToUInt32(str1.Substring(0, 4), 16);
                    // The last four digits are read as a signed 16-bit value, so "0064" gives 100
                    // and "FFFF" gives -1.
                    Int16 y = Convert.ToInt16(str1.Substring(4, 4), 16);
                    tbOffChA.Text = Convert.ToString(y);
                }

                //Offset channel B
                str1 = "0";
                //0 = Error, 
                str1 = Device.GetSettings("REGR,208C");
                if (str1 != "0")
                {
                    uint x = Convert.ToUInt32(str1.Substring(0, 4), 16);
                    Int16 y = Convert.ToInt16(str1.Substring(4, 4), 16);
                    tbOffChB.Text = Convert.ToString(y);
                }
            }
            catch
            {
                // One message covers every failed query; LanguageFlag picks its language.
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
            }
        }

        /// <summary>
        /// While a device is set, each tick sends "PRI,0"; the null check lets ticks pass without
        /// effect after ClearDevice.
        /// </summary>
        private void dispatcherTimer_Tick(object sender, EventArgs e)
        {
            if (Device != null)
            {
                Device.SetCommand("PRI,0");
            }
        }

        /// <summary>
        /// Schreibt die Einstellungen vom Kanal A in das Gerät
        /// </summary>
        private void btnSendParamChA_Click_1(object sender, RoutedEventArgs e)
        {
            // saveToChA runs first so that ChannelA holds the typed values. Text that does not
            // convert throws there, before anything is sent; the handler then shows msgBError and
            // returns.
            try
            {
                saveToChA();
            }
            catch
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
                return;
            }

            // Save becomes usable only after a successful Send; btnSaveParamChA_Click disables it
            // again once DTS is sent.
            btnSaveParamChA.Opacity = 100d;
            btnSaveParamChA.IsEnabled = true;

            //Tastertyp setzen
            Int16 actualChA = Convert.ToInt16(Device.GetSettings("DTT,0,?"));
            // Converts the enum to the device's probe-type code: Dallavel (1) becomes 2, Mahr (2)
            // becomes 1, and the rest keep their value. Example: Mahr gives soll = 1, matching the
            // "DTT,0,1" case below.
            Int16 soll = Convert.ToInt16(ChannelA.Tastertyp == _Tastertyp.Dallavel ? 2 : ChannelA.Tastertyp == _Tastertyp.Mahr ? 1 : (int)ChannelA.Tastertyp);
            // The type is written only when it differs from what the device reports, so a Send
            // with an unchanged type sends just the DTM line.
            if (actualChA != soll)
            {
                switch (ChannelA.Tastertyp)
                {
                    case (_Tastertyp.RALVIDOR):
                        Device.SetCommand("DTT,0,0");
                        break;
                    case (_Tastertyp.Dallavel):
                        Device.SetCommand("DTT,0,2");
                        break;
                    case (_Tastertyp.Mahr):
                        Device.SetCommand("DTT,0,1");
                        break;
                    case (_Tastertyp.Solatron):
                        Device.SetCommand("DTT,0,3");
                        break;
                    case (_Tastertyp.Marposs):
                        Device.SetCommand("DTT,0,4");
                        break;
                    default:
                        break;
                }
            }

            //Sendet die Parameter Kanal A
            //Txt: DTM,Ch,Freq,Amp,Distance,Coeff,OffsetDC
            Device.SetCommand("DTM,0," + Convert.ToString(ChannelA.freq) + "," +
              Convert.ToString(ChannelA.amp) + "," + Convert.ToString(ChannelA.sense).Replace(",", ".") + "," + Convert.ToString(ChannelA.coeff).Replace(",", ".")
              + "," + Convert.ToString(ChannelA.offset));

            // The DTM line above carries frequency, amplitude, sensitivity, coefficient and offset
            // in that order, with decimal commas turned into dots; with the RALVIDOR defaults it
            // reads "DTM,0,20000,3000,172,1,0". ReadPar then reloads both channels so the boxes
            // show what the device holds.
            ReadPar();
        }

        /// <summary>
        /// Parameter im EEPROM Speichern Kanal A
        /// </summary>
        private void btnSaveParamChA_Click(object sender, RoutedEventArgs e)
        {
            // DTS carries no channel number; after it the Save button stays disabled until the
            // next Send.
            Device.SetCommand("DTS");

            btnSaveParamChA.IsEnabled = false;
            btnSaveParamChA.Opacity = 50d;
        }

        /// <summary>
        /// Copies channel A's radio selection and all seven boxes into ChannelA. With no radio
        /// button checked the type stays as it was. A box that does not parse throws at its field,
        /// and fields before it are already updated.
        /// </summary>
        private void saveToChA()
        {
            if (rbtnRALVIDORChA.IsChecked == true)
                ChannelA.Tastertyp = _Tastertyp.RALVIDOR;
            else if (rbtnDallavelChA.IsChecked == true)
                ChannelA.Tastertyp = _Tastertyp.Dallavel;
            else if (rbtnMahrChA.IsChecked == true)
                ChannelA.Tastertyp = _Tastertyp.Mahr;
            else if (rbtnSolatronChA.IsChecked == true)
                ChannelA.Tastertyp = _Tastertyp.Solatron;
            else if (rbtnMarpossChA.IsChecked == true)
                ChannelA.Tastertyp = _Tastertyp.Marposs;

            // Parsed with the current culture, so a German system expects "73,75", the form the
            // boxes show.
            ChannelA.sense = Convert.ToDouble(tbSenseChA.Text);
            // Offset, amplitude, frequency and both phases go through Convert.ToInt16, so each
            // must be a whole number from -32768 to 32767; a frequency of 40000 throws
            // OverflowException although the box's own Int32 check accepts it.
            ChannelA.offset = Convert.ToInt16(tbOffChA.Text);
            ChannelA.amp = Convert.ToInt16(tbVoltChA.Text);
            ChannelA.freq = Convert.ToInt16(tbFreqChA.Text);
            ChannelA.phaseSek = Convert.ToInt16(tbPhaseSekChA.Text);
            ChannelA.phasePri = Convert.ToInt16(tbPhasePriChA.Text);
            ChannelA.coeff = Convert.ToDouble(tbCoeffChA.Text);
        }

        /// <summary>
        /// Setzt die Sekundäre Phasekorrektur
        /// </summary>
        private void btnSetPhaseSekChA_Click(object sender, RoutedEventArgs e)
        {
            // saveToChA reads every box, not only the phase; if any of them does not parse, the
            // exception leaves this handler before DTK is sent.
            saveToChA();

            Device.SetCommand("DTK,0," + Convert.ToString(ChannelA.phaseSek));
            // DTS follows straight away, so a phase value is stored without using a Save button.
            Device.SetCommand("DTS");
        }

        /// <summary>
        /// Setzt die Primäre Phasekorrektur
        /// </summary>
        private void btnSetPhasePriChA_Click(object sender, RoutedEventArgs e)
        {
            saveToChA();

            Device.SetCommand("DTKP,0," + Convert.ToString(ChannelA.phasePri));
            Device.SetCommand("DTS");
        }

        /// <summary>
        /// Startet die automatische Phasekorrektur und liest das Ergebnis aus
        /// </summary>
        private void btnPhaseAutoChA_Click(object sender, RoutedEventArgs e)
        {
            // The boxes are read into ChannelA first, even though the automatic run then replaces
            // both phase values.
            saveToChA();

            // "DTKA,0,1" starts the run; "DTKA,0,?" is then polled until it answers "0".
            Device.SetCommand("DTKA,0,1");
            //Busy Curser setzen
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            string RecStr = "1";

            try
            {
                do
                {
                    // Waits 100 ms between polls; any reply other than "0" keeps the loop going,
                    // and an exception from the device ends it in the catch.
                    System.Threading.Thread.Sleep(100);
                    RecStr = Device.GetSettings("DTKA,0,?");
                } while (RecStr != "0");

                //Phasekorrektur sekunder
                ChannelA.phaseSek = Convert.ToInt16(Device.GetSettings("DTK,0,?"));
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);

                //Paashekorrektur primär
                ChannelA.phasePri = Convert.ToInt16(Device.GetSettings("DTKP,0,?"));
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);

                // DTS stores both phase values right after they are read back and shown.
                Device.SetCommand("DTS");
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
            }

            // The cursor is reset after the try and catch, so it returns to normal on success and
            // on failure.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Schreibt die Faktor CH. A in das Gerät
        /// </summary>
        private void btnSetCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            // As with the phase buttons, all seven boxes must parse before DTF is sent.
            saveToChA();

            // The coefficient goes out with a dot: 1,00025 in the box under a German culture
            // becomes "DTF,0,1.00025".
            Device.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff).Replace(",", "."));

            // DTF is sent without DTS here; the Save button is enabled so the user can send DTS.
            btnSaveCoeffChA.Opacity = 100d;
            btnSaveCoeffChA.IsEnabled = true;
        }

        /// <summary>
        /// Speichert den Coeff. EEPROM Kanal A
        /// </summary>
        private void btnSaveCoeffChA_Click(object sender, RoutedEventArgs e)
        {
            // Stores through DTS and disables itself until the next Set or Rise/Reduce.
            Device.SetCommand("DTS");

            btnSaveCoeffChA.IsEnabled = false;
            btnSaveCoeffChA.Opacity = 50d;
        }

        /// <summary>
        /// Koeffizient erhöhen
        /// </summary>
        private void btnRiseChA_Click(object sender, RoutedEventArgs e)
        {
            // Adjusts the coefficient from the current reading. The button is disabled while it
            // works and enabled again on both the success and the error path; the reading is
            // parsed from the live-value label with the current culture.
            btnRiseChA.IsEnabled = false;
            //aktiver messwert lesen
            double ISTvalue = Convert.ToDouble(lbValueChA.Content);
            //negativen Wert
            double ISTvalued = ISTvalue * -1;

            //Auswahl
            double step = 0;
            // Combo box indexes 0, 1 and 2 give steps of 0.001, 0.0001 and 0.00001; any other
            // index leaves step at 0, which for a non-zero reading keeps the coefficient apart
            // from rounding to six places.
            switch (cbRiseChA.SelectedIndex)
            {
                case 0:
                    step = 0.001;
                    break;
                case 1:
                    step = 0.0001;
                    break;
                case 2:
                    step = 0.00001;
                    break;
            }
            //offsetwert fpr 4mm
            double newISTvalue = ISTvalue - step;
            // The target reading is the current one minus the step; a reading of 4 with step 0.001
            // targets 3.999.
            double newISTvalued = newISTvalue * -1;

            try
            {
                //alten Coeff Wert der Tastertypdefault lesen 
                double Coeff = Convert.ToDouble(Device.GetSettings("DTF,0,?").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                //Absolutwert positiv delta
                double dev1 = Math.Abs(ISTvalue - ISTvalued);
                // The base coefficient comes from the device, not from the box. Both deviations
                // are twice an absolute value, |x - (-x)| = 2|x|, so the factor 2 cancels and the
                // new coefficient is Coeff * |reading| / |target|.
                double dev2 = Math.Abs(newISTvalue - newISTvalued);

                //Berechnung
                //neuen Coeff Wert berechnen
                double Coeffnew = Math.Round((Coeff * dev1) / dev2, 6);
                // Example: Coeff 1, reading 4, step 0.001 gives 8 / 7.998 = 1.000250..., rounded
                // to 1.00025. A reading of -4 targets -4.001 and gives 0.99975 instead; a reading
                // of 0 gives 0.
                tbCoeffChA.Text = Convert.ToString(Coeffnew);

                // The new value is written to the box and read back through saveToChA, so ChannelA
                // and the DTF command carry the rounded, culture-formatted value; a parse failure
                // in any other box also lands in the catch and shows msgBNoRead.
                saveToChA();
                Device.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff).Replace(",", "."));
                btnSaveCoeffChA.Opacity = 100d;
                btnSaveCoeffChA.IsEnabled = true;

                //polling freigeben
                btnRiseChA.IsEnabled = true;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
                btnRiseChA.IsEnabled = true;
            }
        }

        /// <summary>
        /// Koeffizient verringern
        /// </summary>
        private void btnReduceChA_Click(object sender, RoutedEventArgs e)
        {
            // Mirror of btnRiseChA_Click: the target is the current reading plus the step, so a
            // positive reading lowers the coefficient. It uses channel A's step box cbRiseChA as
            // well.
            btnReduceChA.IsEnabled = false;
            //aktiver messwert lesen
            double ISTvalue = Convert.ToDouble(lbValueChA.Content);
            //negativen Wert
            double ISTvalued = ISTvalue * -1;

            //Auswahl
            double step = 0;
            switch (cbRiseChA.SelectedIndex)
            {
                case 0:
                    step = 0.001;
                    break;
                case 1:
                    step = 0.0001;
                    break;
                case 2:
                    step = 0.00001;
                    break;
            }
            //offsetwert fpr 4mm
            double newISTvalue = ISTvalue + step;
            // Example: reading 4 with step 0.001 targets 4.001, and with Coeff 1 the result is 4 /
            // 4.001 = 0.99975 after rounding.
            double newISTvalued = newISTvalue * -1;

            try
            {
                //alten Coeff Wert der Tastertyp lesen 
                double Coeff = Convert.ToDouble(Device.GetSettings("DTF,0,?").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                //Absolutwert positiv delta
                double dev1 = Math.Abs(ISTvalue - ISTvalued);
                double dev2 = Math.Abs(newISTvalue - newISTvalued);

                //Berechnung
                //neuen Coeff Wert berechnen
                double Coeffnew = Math.Round((Coeff * dev1) / dev2, 6);
                tbCoeffChA.Text = Convert.ToString(Coeffnew);

                saveToChA();
                Device.SetCommand("DTF,0," + Convert.ToString(ChannelA.coeff).Replace(",", "."));
                btnSaveCoeffChA.Opacity = 100d;
                btnSaveCoeffChA.IsEnabled = true;

                //polling freigeben
                btnReduceChA.IsEnabled = true;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
                btnReduceChA.IsEnabled = true;
            }
        }

        /// <summary>
        /// Channel B counterpart of saveToChA, with the same Int16 ranges, culture parsing and
        /// unchanged type when no radio button is checked.
        /// </summary>
        private void saveToChB()
        {
            if (rbtnRALVIDORChB.IsChecked == true)
                ChannelB.Tastertyp = _Tastertyp.RALVIDOR;
            else if (rbtnDallavelChB.IsChecked == true)
                ChannelB.Tastertyp = _Tastertyp.Dallavel;
            else if (rbtnMahrChB.IsChecked == true)
                ChannelB.Tastertyp = _Tastertyp.Mahr;
            else if (rbtnSolatronChB.IsChecked == true)
                ChannelB.Tastertyp = _Tastertyp.Solatron;
            else if (rbtnMarpossChB.IsChecked == true)
                ChannelB.Tastertyp = _Tastertyp.Marposs;

            ChannelB.sense = Convert.ToDouble(tbSenseChB.Text);
            ChannelB.offset = Convert.ToInt16(tbOffChB.Text);
            ChannelB.amp = Convert.ToInt16(tbVoltChB.Text);
            ChannelB.freq = Convert.ToInt16(tbFreqChB.Text);
            ChannelB.phaseSek = Convert.ToInt16(tbPhaseSekChB.Text);
            ChannelB.phasePri = Convert.ToInt16(tbPhasePriChB.Text);
            ChannelB.coeff = Convert.ToDouble(tbCoeffChB.Text);
        }

        /// <summary>
        /// Channel B version of btnSendParamChA_Click, with channel number 1 in every command.
        /// </summary>
        private void btnSendParamChB_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                saveToChB();
            }
            catch
            {
                MessageBox.Show(Language.msgBError[LanguageFlag]);
                return;
            }
            btnSaveParamChB.Opacity = 100d;
            btnSaveParamChB.IsEnabled = true;

            //Tastertyp setzen
            Int16 actualChA = Convert.ToInt16(Device.GetSettings("DTT,1,?"));
            // Same enum-to-device mapping as channel A: Dallavel goes to 2, Mahr to 1, the rest
            // unchanged.
            Int16 soll = Convert.ToInt16(ChannelB.Tastertyp == _Tastertyp.Dallavel ? 2 : ChannelB.Tastertyp == _Tastertyp.Mahr ? 1 : (int)ChannelB.Tastertyp);
            if (actualChA != soll)
            {
                switch (ChannelB.Tastertyp)
                {
                    case (_Tastertyp.RALVIDOR):
                        Device.SetCommand("DTT,1,0");
                        break;
                    case (_Tastertyp.Dallavel):
                        Device.SetCommand("DTT,1,2");
                        break;
                    case (_Tastertyp.Mahr):
                        Device.SetCommand("DTT,1,1");
                        break;
                    case (_Tastertyp.Solatron):
                        Device.SetCommand("DTT,1,3");
                        break;
                    case (_Tastertyp.Marposs):
                        Device.SetCommand("DTT,1,4");
                        break;
                    default:
                        break;
                }
            }

            //Sendet die Parameter Kanal B
            //Txt: DTM,Ch,Freq,Amp,Distance,Coeff,OffsetDC
            Device.SetCommand("DTM,1," + Convert.ToString(ChannelB.freq) + "," +
              Convert.ToString(ChannelB.amp) + "," + Convert.ToString(ChannelB.sense).Replace(",", ".") + "," + Convert.ToString(ChannelB.coeff).Replace(",", ".")
              + "," + Convert.ToString(ChannelB.offset));

            // The DTM line above sends channel 1's fields in the same order as for channel A;
            // ReadPar then reloads both channels.
            ReadPar();
        }

        /// <summary>
        /// Parameter im EEPROM Speichern Kanal B
        /// </summary>
        private void btnSaveParamChB_Click(object sender, RoutedEventArgs e)
        {
            // Same DTS as the other Save buttons; Save stays disabled until the next Send on
            // channel B.
            Device.SetCommand("DTS");

            btnSaveParamChB.IsEnabled = false;
            btnSaveParamChB.Opacity = 50d;
        }

        /// <summary>
        /// Setzt die Sekundäre Phasekorrektur
        /// </summary>
        private void btnSetPhaseSekChB_Click(object sender, RoutedEventArgs e)
        {
            // All seven boxes of channel B must parse before DTK,1 is sent; DTS follows at once.
            saveToChB();

            Device.SetCommand("DTK,1," + Convert.ToString(ChannelB.phaseSek));
            Device.SetCommand("DTS");
        }

        /// <summary>
        /// Setzt die Primäre Phasekorrektur
        /// </summary>
        private void btnSetPhasePriChB_Click(object sender, RoutedEventArgs e)
        {
            saveToChB();

            Device.SetCommand("DTKP,1," + Convert.ToString(ChannelB.phasePri));
            Device.SetCommand("DTS");
        }

        /// <summary>
        /// Startet die automatische Phasekorrektur und liest das Ergebnis aus
        /// </summary>
        private void btnPhaseAutoChB_Click(object sender, RoutedEventArgs e)
        {
            // As on channel A: "DTKA,1,1" starts the run, "DTKA,1,?" is polled every 100 ms until
            // "0", then both phases are read back, shown and stored.
            saveToChB();

            Device.SetCommand("DTKA,1,1");
            //Busy Curser setzen
            System.Windows.Input.Mouse.OverrideCursor = Cursors.Wait;
            string RecStr = "1";

            try
            {
                do
                {
                    System.Threading.Thread.Sleep(100);
                    RecStr = Device.GetSettings("DTKA,1,?");
                } while (RecStr != "0");

                //Phasekorrektur sekunder
                ChannelB.phaseSek = Convert.ToInt16(Device.GetSettings("DTK,1,?"));
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);

                //Paashekorrektur primär
                ChannelB.phasePri = Convert.ToInt16(Device.GetSettings("DTKP,1,?"));
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);

                Device.SetCommand("DTS");
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
            }

            // Reset after both the success and the error path.
            System.Windows.Input.Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Schreibt den Faktor CH. B in das Gerät
        /// </summary>
        private void btnSetCoeffChB_Click(object sender, RoutedEventArgs e)
        {
            // Sends only the coefficient for channel 1 and leaves storing to the Save button.
            saveToChB();

            Device.SetCommand("DTF,1," + Convert.ToString(ChannelB.coeff).Replace(",", "."));

            btnSaveCoeffChB.Opacity = 100d;
            btnSaveCoeffChB.IsEnabled = true;
        }

        /// <summary>
        /// Speichert den Coeff. EEPROM Kanal B
        /// </summary>
        private void btnSaveCoeffChB_Click(object sender, RoutedEventArgs e)
        {
            // Sends DTS and disables itself until the next Set or Rise/Reduce on channel B.
            Device.SetCommand("DTS");

            btnSaveCoeffChB.IsEnabled = false;
            btnSaveCoeffChB.Opacity = 50d;
        }

        /// <summary>
        /// Koeffizient erhöhen
        /// </summary>
        private void btnRiseChB_Click(object sender, RoutedEventArgs e)
        {
            // Same calculation as btnRiseChA_Click, using channel B's label, combo box cbRiseChB
            // and "DTF,1,?".
            btnRiseChB.IsEnabled = false;
            //aktiver messwert lesen
            double ISTvalue = Convert.ToDouble(lbValueChB.Content);
            //negativen Wert
            double ISTvalued = ISTvalue * -1;

            //Auswahl
            double step = 0;
            switch (cbRiseChB.SelectedIndex)
            {
                case 0:
                    step = 0.001;
                    break;
                case 1:
                    step = 0.0001;
                    break;
                case 2:
                    step = 0.00001;
                    break;
            }
            //offsetwert fpr 4mm
            double newISTvalue = ISTvalue - step;
            // Example: reading -2 with step 0.0001 targets -2.0001, giving Coeff * 2 / 2.0001,
            // which is 0.99995 for Coeff 1.
            double newISTvalued = newISTvalue * -1;

            try
            {
                //alten Coeff Wert der Tastertyp lesen 
                double Coeff = Convert.ToDouble(Device.GetSettings("DTF,1,?").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                //Absolutwert positiv delta
                double dev1 = Math.Abs(ISTvalue - ISTvalued);
                double dev2 = Math.Abs(newISTvalue - newISTvalued);

                //Berechnung
                //neuen Coeff Wert berechnen
                double Coeffnew = Math.Round((Coeff * dev1) / dev2, 6);
                tbCoeffChB.Text = Convert.ToString(Coeffnew);

                saveToChB();
                Device.SetCommand("DTF,1," + Convert.ToString(ChannelB.coeff).Replace(",", "."));
                btnSaveCoeffChB.Opacity = 100d;
                btnSaveCoeffChB.IsEnabled = true;

                //polling freigeben
                btnRiseChB.IsEnabled = true;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
                btnRiseChB.IsEnabled = true;
            }
        }

        /// <summary>
        /// Koeffizient verringern
        /// </summary>
        private void btnReduceChB_Click(object sender, RoutedEventArgs e)
        {
            // Channel B decrease: the target reading is the current one plus the step.
            btnReduceChB.IsEnabled = false;
            //aktiver messwert lesen
            double ISTvalue = Convert.ToDouble(lbValueChB.Content);
            //negativen Wert
            double ISTvalued = ISTvalue * -1;

            //Auswahl
            double step = 0;
            switch (cbRiseChB.SelectedIndex)
            {
                case 0:
                    step = 0.001;
                    break;
                case 1:
                    step = 0.0001;
                    break;
                case 2:
                    step = 0.00001;
                    break;
            }
            //offsetwert fpr 4mm
            double newISTvalue = ISTvalue + step;
            // Example: reading 2, step 0.00001, Coeff 1 gives 2 / 2.00001 = 0.999995 after
            // rounding to six places.
            double newISTvalued = newISTvalue * -1;

            try
            {
                //alten Coeff Wert der Tastertyp lesen 
                double Coeff = Convert.ToDouble(Device.GetSettings("DTF,1,?").Replace(".", CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator));

                //Absolutwert positiv delta
                double dev1 = Math.Abs(ISTvalue - ISTvalued);
                double dev2 = Math.Abs(newISTvalue - newISTvalued);

                //Berechnung
                //neuen Coeff Wert berechnen
                double Coeffnew = Math.Round((Coeff * dev1) / dev2, 6);
                tbCoeffChB.Text = Convert.ToString(Coeffnew);

                saveToChB();
                Device.SetCommand("DTF,1," + Convert.ToString(ChannelB.coeff).Replace(",", "."));
                btnSaveCoeffChB.Opacity = 100d;
                btnSaveCoeffChB.IsEnabled = true;

                //polling freigeben
                btnReduceChB.IsEnabled = true;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
                btnReduceChB.IsEnabled = true;
            }
        }

        /// <summary>
        /// Fills the general section: "DT?" into the firmware label, "DTA,?" into the measure-rate
        /// box and "SMR,?" into the samples box, while the serial label takes
        /// Device.SettingsMFP.channel instead of a query. A failed query skips the rest and shows
        /// msgBNoRead.
        /// </summary>
        private void btnReadAllg_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                // ******** Firmware ********
                lbFirmware.Content = Device.GetSettings("DT?");
                lbSrNr.Content = Device.SettingsMFP.channel;
                tbMeasureRate.Text = Device.GetSettings("DTA,?");
                // Setting these boxes also runs their TextChanged checks, so a reply those checks
                // cannot parse brings up msgBError too.
                tbSamples.Text = Device.GetSettings("SMR,?");
            }
            catch
            {
                MessageBox.Show(Language.msgBNoRead[LanguageFlag]);
            }
        }

        /// <summary>
        /// Sends samples (SMR), measure rate (DTA) and resolution (RES, the combo box index, -1
        /// when nothing is selected) without reading back; box text goes out as typed, with commas
        /// turned into dots.
        /// </summary>
        private void btnSetAllg_Click(object sender, RoutedEventArgs e)
        {
            //Anzahl Messungen
            Device.SetCommand("SMR," + tbSamples.Text.Replace(",", "."));
            //Messrate
            Device.SetCommand("DTA," + tbMeasureRate.Text.Replace(",", "."));
            //Resolution
            Device.SetCommand("RES," + cbResolution.SelectedIndex);

            // Save for the general section is enabled only after Set.
            btnSaveAllg.Opacity = 100d;
            btnSaveAllg.IsEnabled = true;
        }

        /// <summary>
        /// Stores through DTS and disables itself until the next Set.
        /// </summary>
        private void btnSaveAllg_Click(object sender, RoutedEventArgs e)
        {
            Device.SetCommand("DTS");

            btnSaveAllg.IsEnabled = false;
            btnSaveAllg.Opacity = 50d;
        }

        /// <summary>
        /// Ändert die Parameter und Speichert sie zwischen beim Tastertypwahl
        /// </summary>
        private void rbtnRALVIDORChA_Click(object sender, RoutedEventArgs e)
        {
            // Rule shared by all ten probe-type handlers: if the channel already has this type,
            // its current ChannelA or ChannelB values are shown, otherwise the DefaultSettings
            // entry for the type. Only the boxes change; the struct and its type stay as they are
            // until saveToChA/saveToChB or ReadPar.
            if (ChannelA.Tastertyp == _Tastertyp.RALVIDOR)
            {
                tbSenseChA.Text = Convert.ToString(ChannelA.sense);
                tbOffChA.Text = Convert.ToString(ChannelA.offset);
                tbVoltChA.Text = Convert.ToString(ChannelA.amp);
                tbFreqChA.Text = Convert.ToString(ChannelA.freq);
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);
                tbCoeffChA.Text = Convert.ToString(ChannelA.coeff);
            }
            else
            {
                tbSenseChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].sense);
                tbOffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].offset);
                tbVoltChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].amp);
                tbFreqChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].freq);
                tbPhaseSekChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].phaseSek);
                tbPhasePriChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].phasePri);
                tbCoeffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].coeff);
            }
        }

        private void rbtnDallavelChA_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelA.Tastertyp == _Tastertyp.Dallavel)
            {
                tbSenseChA.Text = Convert.ToString(ChannelA.sense);
                tbOffChA.Text = Convert.ToString(ChannelA.offset);
                tbVoltChA.Text = Convert.ToString(ChannelA.amp);
                tbFreqChA.Text = Convert.ToString(ChannelA.freq);
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);
                tbCoeffChA.Text = Convert.ToString(ChannelA.coeff);
            }
            else
            {
                // Example: with ChannelA of type RALVIDOR, choosing Dallavel shows 73.75, 3000 and
                // 13000 from DefaultSettings[1], while choosing RALVIDOR again shows ChannelA's
                // own values.
                tbSenseChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].sense);
                tbOffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].offset);
                tbVoltChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].amp);
                tbFreqChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].freq);
                tbPhaseSekChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].phaseSek);
                tbPhasePriChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].phasePri);
                tbCoeffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].coeff);
            }
        }

        private void rbtnMahrChA_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelA.Tastertyp == _Tastertyp.Mahr)
            {
                tbSenseChA.Text = Convert.ToString(ChannelA.sense);
                tbOffChA.Text = Convert.ToString(ChannelA.offset);
                tbVoltChA.Text = Convert.ToString(ChannelA.amp);
                tbFreqChA.Text = Convert.ToString(ChannelA.freq);
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);
                tbCoeffChA.Text = Convert.ToString(ChannelA.coeff);
            }
            else
            {
                // DefaultSettings[2] supplies Mahr's 192, 5000 and 19400.
                tbSenseChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].sense);
                tbOffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].offset);
                tbVoltChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].amp);
                tbFreqChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].freq);
                tbPhaseSekChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].phaseSek);
                tbPhasePriChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].phasePri);
                tbCoeffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].coeff);
            }
        }

        private void rbtnSolatronChA_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelA.Tastertyp == _Tastertyp.Solatron)
            {
                tbSenseChA.Text = Convert.ToString(ChannelA.sense);
                tbOffChA.Text = Convert.ToString(ChannelA.offset);
                tbVoltChA.Text = Convert.ToString(ChannelA.amp);
                tbFreqChA.Text = Convert.ToString(ChannelA.freq);
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);
                tbCoeffChA.Text = Convert.ToString(ChannelA.coeff);
            }
            else
            {
                // Solatron's defaults are 100, 3000 and 5000.
                tbSenseChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].sense);
                tbOffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].offset);
                tbVoltChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].amp);
                tbFreqChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].freq);
                tbPhaseSekChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].phaseSek);
                tbPhasePriChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].phasePri);
                tbCoeffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].coeff);
            }
        }

        private void rbtnMarpossChA_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelA.Tastertyp == _Tastertyp.Marposs)
            {
                tbSenseChA.Text = Convert.ToString(ChannelA.sense);
                tbOffChA.Text = Convert.ToString(ChannelA.offset);
                tbVoltChA.Text = Convert.ToString(ChannelA.amp);
                tbFreqChA.Text = Convert.ToString(ChannelA.freq);
                tbPhaseSekChA.Text = Convert.ToString(ChannelA.phaseSek);
                tbPhasePriChA.Text = Convert.ToString(ChannelA.phasePri);
                tbCoeffChA.Text = Convert.ToString(ChannelA.coeff);
            }
            else
            {
                // Marposs's defaults are 287.5, 3500 and 7500; 287.5 appears as "287,5" under a
                // German culture.
                tbSenseChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].sense);
                tbOffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].offset);
                tbVoltChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].amp);
                tbFreqChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].freq);
                tbPhaseSekChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].phaseSek);
                tbPhasePriChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].phasePri);
                tbCoeffChA.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].coeff);
            }
        }

        /// <summary>
        /// The channel B handlers apply the same rule against ChannelB and its boxes.
        /// </summary>
        private void rbtnRALVIDORChB_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelB.Tastertyp == _Tastertyp.RALVIDOR)
            {
                tbSenseChB.Text = Convert.ToString(ChannelB.sense);
                tbOffChB.Text = Convert.ToString(ChannelB.offset);
                tbVoltChB.Text = Convert.ToString(ChannelB.amp);
                tbFreqChB.Text = Convert.ToString(ChannelB.freq);
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);
                tbCoeffChB.Text = Convert.ToString(ChannelB.coeff);
            }
            else
            {
                tbSenseChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].sense);
                tbOffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].offset);
                tbVoltChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].amp);
                tbFreqChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].freq);
                tbPhaseSekChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].phaseSek);
                tbPhasePriChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].phasePri);
                tbCoeffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.RALVIDOR].coeff);
            }
        }

        private void rbtnDallavelChB_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelB.Tastertyp == _Tastertyp.Dallavel)
            {
                tbSenseChB.Text = Convert.ToString(ChannelB.sense);
                tbOffChB.Text = Convert.ToString(ChannelB.offset);
                tbVoltChB.Text = Convert.ToString(ChannelB.amp);
                tbFreqChB.Text = Convert.ToString(ChannelB.freq);
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);
                tbCoeffChB.Text = Convert.ToString(ChannelB.coeff);
            }
            else
            {
                tbSenseChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].sense);
                tbOffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].offset);
                tbVoltChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].amp);
                tbFreqChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].freq);
                tbPhaseSekChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].phaseSek);
                tbPhasePriChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].phasePri);
                tbCoeffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Dallavel].coeff);
            }
        }

        private void rbtnMahrChB_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelB.Tastertyp == _Tastertyp.Mahr)
            {
                tbSenseChB.Text = Convert.ToString(ChannelB.sense);
                tbOffChB.Text = Convert.ToString(ChannelB.offset);
                tbVoltChB.Text = Convert.ToString(ChannelB.amp);
                tbFreqChB.Text = Convert.ToString(ChannelB.freq);
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);
                tbCoeffChB.Text = Convert.ToString(ChannelB.coeff);
            }
            else
            {
                tbSenseChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].sense);
                tbOffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].offset);
                tbVoltChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].amp);
                tbFreqChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].freq);
                tbPhaseSekChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].phaseSek);
                tbPhasePriChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].phasePri);
                tbCoeffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Mahr].coeff);
            }
        }

        private void rbtnSolatronChB_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelB.Tastertyp == _Tastertyp.Solatron)
            {
                tbSenseChB.Text = Convert.ToString(ChannelB.sense);
                tbOffChB.Text = Convert.ToString(ChannelB.offset);
                tbVoltChB.Text = Convert.ToString(ChannelB.amp);
                tbFreqChB.Text = Convert.ToString(ChannelB.freq);
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);
                tbCoeffChB.Text = Convert.ToString(ChannelB.coeff);
            }
            else
            {
                tbSenseChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].sense);
                tbOffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].offset);
                tbVoltChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].amp);
                tbFreqChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].freq);
                tbPhaseSekChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].phaseSek);
                tbPhasePriChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].phasePri);
                tbCoeffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Solatron].coeff);
            }
        }

        private void rbtnMarpossChB_Click(object sender, RoutedEventArgs e)
        {
            if (ChannelB.Tastertyp == _Tastertyp.Marposs)
            {
                tbSenseChB.Text = Convert.ToString(ChannelB.sense);
                tbOffChB.Text = Convert.ToString(ChannelB.offset);
                tbVoltChB.Text = Convert.ToString(ChannelB.amp);
                tbFreqChB.Text = Convert.ToString(ChannelB.freq);
                tbPhaseSekChB.Text = Convert.ToString(ChannelB.phaseSek);
                tbPhasePriChB.Text = Convert.ToString(ChannelB.phasePri);
                tbCoeffChB.Text = Convert.ToString(ChannelB.coeff);
            }
            else
            {
                tbSenseChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].sense);
                tbOffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].offset);
                tbVoltChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].amp);
                tbFreqChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].freq);
                tbPhaseSekChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].phaseSek);
                tbPhasePriChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].phasePri);
                tbCoeffChB.Text = Convert.ToString(DefaultSettings[(int)_Tastertyp.Marposs].coeff);
            }
        }

        /// <summary>
        /// Each TextChanged check parses the whole text with the current culture: double for
        /// sensitivity, coefficient and measure rate, Int32 for the others. On failure it shows
        /// msgBError. It runs on code-set text too, as from ReadPar and the radio handlers.
        /// </summary>
        private void tbSenseChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                double result;
                if (!double.TryParse(tbSenseChA.Text, out result))
                {
                    // For an empty box Length - 1 is -1, so Substring throws and the empty catch
                    // ends the handler without a message.
                    tbSenseChA.Text.Substring(0, tbSenseChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbOffChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                // The Int32 range here is wider than the Int16 that saveToChA uses, so values
                // beyond 32767 pass this check and fail on Send.
                if (!Int32.TryParse(tbOffChA.Text, out result))
                {
                    tbOffChA.Text.Substring(0, tbOffChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbVoltChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbVoltChA.Text, out result))
                {
                    tbVoltChA.Text.Substring(0, tbVoltChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbFreqChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbFreqChA.Text, out result))
                {
                    tbFreqChA.Text.Substring(0, tbFreqChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbPhaseSekChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbPhaseSekChA.Text, out result))
                {
                    tbPhaseSekChA.Text.Substring(0, tbPhaseSekChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbPhasePriChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbPhasePriChA.Text, out result))
                {
                    tbPhasePriChA.Text.Substring(0, tbPhasePriChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbCoeffChA_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                double result;
                if (!double.TryParse(tbCoeffChA.Text, out result))
                {
                    tbCoeffChA.Text.Substring(0, tbCoeffChA.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbVoltChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbVoltChB.Text, out result))
                {
                    tbVoltChB.Text.Substring(0, tbVoltChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbFreqChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbFreqChB.Text, out result))
                {
                    tbFreqChB.Text.Substring(0, tbFreqChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbPhaseSekChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbPhaseSekChB.Text, out result))
                {
                    tbPhaseSekChB.Text.Substring(0, tbPhaseSekChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbPhasePriChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbPhasePriChB.Text, out result))
                {
                    tbPhasePriChB.Text.Substring(0, tbPhasePriChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbCoeffChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                double result;
                if (!double.TryParse(tbCoeffChB.Text, out result))
                {
                    tbCoeffChB.Text.Substring(0, tbCoeffChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        /// <summary>
        /// Same double check as channel A's sensitivity box.
        /// </summary>
        private void tbSenseChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                double result;
                if (!double.TryParse(tbSenseChB.Text, out result))
                {
                    tbSenseChB.Text.Substring(0, tbSenseChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void tbOffChB_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbOffChB.Text, out result))
                {
                    tbOffChB.Text.Substring(0, tbOffChB.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        /// <summary>
        /// The samples count must parse as Int32; btnSetAllg_Click sends its text as typed.
        /// </summary>
        private void tbSamples_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                int result;
                if (!Int32.TryParse(tbSamples.Text, out result))
                {
                    tbSamples.Text.Substring(0, tbSamples.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        /// <summary>
        /// Parsed as double; btnSetAllg_Click sends the rate text with commas turned into dots.
        /// </summary>
        private void tbMeasureRate_TextChanged(object sender, System.Windows.Controls.TextChangedEventArgs e)
        {
            try
            {
                double result;
                if (!double.TryParse(tbMeasureRate.Text, out result))
                {
                    tbMeasureRate.Text.Substring(0, tbMeasureRate.Text.Length - 1);
                    MessageBox.Show(Language.msgBError[LanguageFlag]);
                }
            }
            catch { }
        }

        private void Window_Closing(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // Stopping first ends the PRI,0 ticks before the device is released.
            dispatcherTimer.Stop();
            System.Threading.Thread.Sleep(200);
            // A new delegate with the same target and method removes the handler added in
            // SetDevice.
            dispatcherTimer.Tick -= new EventHandler(dispatcherTimer_Tick);

            // ClearDevice dereferences Device, so closing depends on SetDevice having been given a
            // device.
            ClearDevice();
        }

        /// <summary>
        /// F5 reloads both channels from the device, like the two Read buttons.
        /// </summary>
        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.F5)
            {
                ReadPar();
            }
        }

        /// <summary>
        /// Both Read buttons reload channels A and B together, since ReadPar has no per-channel
        /// form.
        /// </summary>
        private void btnReadParamChA_Click(object sender, RoutedEventArgs e)
        {
            ReadPar();
        }

        private void btnReadParamChB_Click(object sender, RoutedEventArgs e)
        {
            ReadPar();
        }

        #region Amplifier type settings

        /// <summary>
        /// The enum values are used as indexes into DefaultSettings, so their order must match the
        /// array entries. They are not the device's probe-type codes: the device sends "1" for Mahr
        /// and "2" for Dallavel. Dallavel is 1 and Mahr is 2 here. Every DTT switch converts between the
        /// two by hand, so a new type needs an enum value, a DefaultSettings entry and cases in all
        /// four switches.
        /// </summary>
        public enum _Tastertyp
        {
            RALVIDOR = 0,
            Dallavel = 1,
            Mahr = 2,
            Solatron = 3,
            Marposs = 4,
        };

        /// <summary>
        /// Parameter set for one channel; the same layout serves ChannelA, ChannelB and every
        /// DefaultSettings entry, copied by value on assignment.
        /// </summary>
        public struct _default
        {
            public _Tastertyp Tastertyp;
            /// <summary>
            /// sense and coeff are the only double fields; the five int fields are filled through
            /// Int16 conversions in saveToChA and saveToChB.
            /// </summary>
            public double sense;
            public int offset;
            public int amp;
            public int freq;
            /// <summary>
            /// Starts at 1 in every default entry; Rise/Reduce and the DTF replies change it in
            /// six-decimal steps.
            /// </summary>
            public double coeff;
            public int phaseSek;
            public int phasePri;
        };
        #endregion
    }
}
