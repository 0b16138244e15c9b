using System;
using System.Diagnostics;
using System.Globalization;
using System.Windows;
using System.Windows.Controls;
using WpfApplication1.Security;

namespace WpfApplication1 {
    public partial class Manager : Window {
        public struct rApp {
            public string name;
            public int id;
            public int run;
        }
        rApp stcRun;
        IniFile RunIni = new IniFile("run.ini");
        frameManager Language;
        public int IDXLanguage;

        public Manager() {
            InitializeComponent();

            Language = new frameManager();

            if (RunIni.Read("LANGUAGE", "START") == "Deutsch") {
                rbtnDeutsch.IsChecked = true;
                rbtnDeutsch_Click(null, null);
            } else if (RunIni.Read("LANGUAGE", "START") == "Englisch") {
                rbtnEnglisch.IsChecked = true;
                rbtnEnglisch_Click(null, null);
            } else {
                rbtnDeutsch.IsChecked = true;
                rbtnDeutsch_Click(null, null);
            }

            switch (RunIni.Read("SMODE", "START")) {
                case "1":
                    WindowStartupLocation = WindowStartupLocation.CenterScreen;
                    break;
                default:
                    this.Left = SystemParameters.WorkArea.Left;
                    this.Top = SystemParameters.WorkArea.Top;
                    break;
            }

            Title = "Device Manager - Präzisionsmesssysteme der Beispiel Messtechnik " +
            " [V " + System.Reflection.Assembly.GetExecutingAssembly().GetName().Version.ToString() + "]";

            stcRun.name = "";
            stcRun.id = 1;
            stcRun.run = 0;

            gridDevice1.Visibility = System.Windows.Visibility.Visible;
            gridDevice2.Visibility = System.Windows.Visibility.Hidden;

            try {
                stcRun.run = Convert.ToInt16(RunIni.Read("RUN", "START"));
                stcRun.id = Convert.ToInt16(RunIni.Read("ID", "START"));
                stcRun.name = RunIni.Read("NAME", "START");

                if ((stcRun.run == 1)) {
                    RoutedEventArgs e = new RoutedEventArgs();

                    switch (stcRun.id) {
                        case 1:
                            btnLM1_Click(this, e);
                            break;
                        case 2:
                            btnMFP1_Click(this, e);
                            break;
                        case 3:
                            btnMFP2_Click(this, e);
                            break;
                        case 4:
                            btnBMG1_Click(this, e);
                            break;
                        case 5:
                            btnBMD1_Click(this, e);
                            break;
                        case 6:
                            btnKLM1_Click(this, e);
                            break;
                        case 7:
                            btnLM2_Click(this, e);
                            break;
                        case 8:
                            btnEMPII1_Click(this, e);
                            break;
                        case 9:
                            btnUMP3_Click(this, e);
                            break;
                        case 10:
                            btnIKFD_Click(this, e);
                            break;
                        case 12:
                            btnMFP50_Click(this, e);
                            break;
                    }
                }
            } catch {

            }

            btnRALVIDOR_MC.Visibility = Visibility.Hidden;

            RALVIDOR_check_entry fent = new RALVIDOR_check_entry();
            if (fent.CheckEntry(new string[] { "AST" }, new string[] { "*" }, new string[] { "AZ", "FZ", "SH" })) {
                btnRALVIDOR_MC.Visibility = Visibility.Visible;
            }
        }

        private void ChangeLanguage(int IDXLanguage) {
            btnMFP1.Content = Language.btnMFP1[IDXLanguage];
            tbTTMFP30.Text = Language.tbTTMFP30[IDXLanguage];

            btnMFP50.Content = Language.btnMFP50[IDXLanguage];
            tbTTMFP50.Text = Language.tbTTMFP50[IDXLanguage];

            btnMFP2.Content = Language.btnMFP2[IDXLanguage];
            tbTTMFP100.Text = Language.tbTTMFP100[IDXLanguage];

            btnBMD1.Content = Language.btnBMD1[IDXLanguage];
            tbTTBMD.Text = Language.tbTTBMD[IDXLanguage];

            btnKLM1.Content = Language.btnKLM1[IDXLanguage];
            tbTTKLM60.Text = Language.tbTTKLM60[IDXLanguage];

            btnLM1.Content = Language.btnLM1[IDXLanguage];
            tbTTLM300.Text = Language.tbTTLM300[IDXLanguage];

            btnLM2.Content = Language.btnLM2[IDXLanguage];
            tbTTLM600.Text = Language.tbTTLM600[IDXLanguage];

            btnEMPII1.Content = Language.btnEMPII1[IDXLanguage];
            tbTTEMPII.Text = Language.tbTTEMPII[IDXLanguage];

            btnBMG1.Content = Language.btnBMG1[IDXLanguage];
            tbTTBMG.Text = Language.tbTTBMG[IDXLanguage];

            cBDevManEn.Content = Language.cBDevManEn[IDXLanguage];
            btnUMP3.Content = Language.btnUMP3[IDXLanguage];
            tbTTUMP3.Text = Language.tbTTUMP3[IDXLanguage];

            btnIKFD.Content = Language.btnIKFD[IDXLanguage];
            tbTTIKFD.Text = Language.tbTTIKFD[IDXLanguage];
        }

        private void set_Properties(string Gegenstand, string Typ, string Messspanne) {
            IFormatProvider culture = CultureInfo.InvariantCulture;

            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Gegenstand", value = Gegenstand, autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Hersteller", value = "Beispiel Messtechnik GmbH", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Typ", value = Typ, autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Identnummer Prüfgerät", value = "", autom = false });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Identnummer Steuerung", value = "", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Messspanne", value = Messspanne, autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Teilung", value = "0,00001mm", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Auftraggeber", value = "", autom = false });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Auftragsnummer", value = "", autom = false });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Prüfvorschrift", value = "Werksnorm", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Normal", value = "Laserinterferometer F3776", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Bezugsnormal", value = "54107 PTB16", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Umgebungsbedingungen", value = "Die Kalibrierung wurde bei einer Temperatur von 20°C +/- 0,5°C und einer relativen Feuchte von 50% ± 20% durchgeführt.", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Messunsicherheit", value = "U = 0,08µm + 1 · 10^-6 · l", autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Datum", value = DateTime.Now.ToString("dd.MM.yyyy", culture), autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Prüfer", value = Environment.UserName, autom = true });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Kalibrierscheinnummer", value = "0", autom = false });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Bemerkung", value = "", autom = false });
            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Bewertung", value = "", autom = true });

            App._Properties.listofProperties.Add(new App._Properties.Properties { name = "Zeit", value = DateTime.Now.ToString("hh:mm:ss.F", culture), autom = true });
        }

        private void btnLM1_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "LM1", "START");
            RunIni.Write("ID", "1", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            MainWindow Start = new MainWindow();
            Start.Show();
            this.Close();
        }

        private void btnMFP1_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "MFP1", "START");
            RunIni.Write("ID", "2", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            set_Properties("Messuhren- und Feinzeigerprüfgerät", "MFP30", "30mm");
            MFP Start = new MFP();

            Start.Show();
            this.Close();
        }

        private void btnMFP2_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "MFP2", "START");
            RunIni.Write("ID", "3", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            set_Properties("Messuhren- und Feinzeigerprüfgerät", "MFP100", "100mm");
            MFP Start = new MFP();

            Start.Show();
            this.Close();
        }

        private void btnBMG1_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "BMG1", "START");
            RunIni.Write("ID", "4", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            set_Properties("Bandmaßprüfgerät", "BMG", "5000mm");
            MFP Start = new MFP();

            Start.Show();
            this.Close();
        }

        private void btnBMD1_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "BMD1", "START");
            RunIni.Write("ID", "5", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            MFP Start = new MFP();

            Start.Show();
            this.Close();
        }

        private void btnKLM1_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "KLM1", "START");
            RunIni.Write("ID", "6", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            PU36_KLM Start = new PU36_KLM();

            Start.Show();
            this.Close();
        }

        private void btnLM2_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "LM2", "START");
            RunIni.Write("ID", "7", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            MainWindow Start = new MainWindow();
            Start.Show();

            this.Close();
        }

        private void btnEMPII1_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "EMP2", "START");
            RunIni.Write("ID", "8", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            PU42 Start = new PU42();

            Start.Show();
            this.Close();
        }

        private void cBDevManEn_Click(object sender, RoutedEventArgs e) {
            if (((CheckBox)sender).IsChecked == true) {
                stcRun.run = 1;
            } else {
                stcRun.run = 0;
            }
        }

        private void rbtnDeutsch_Click(object sender, RoutedEventArgs e) {
            if (rbtnDeutsch.IsChecked == true) {
                RunIni.Write("LANGUAGE", "Deutsch", "START");
                ChangeLanguage(0);
            }
        }

        private void rbtnEnglisch_Click(object sender, RoutedEventArgs e) {
            if (rbtnEnglisch.IsChecked == true) {
                RunIni.Write("LANGUAGE", "Englisch", "START");
                ChangeLanguage(1);
            }
        }

        private void Button_Click(object sender, RoutedEventArgs e) {
            Error err = new Error();
            err.Show();
            this.Close();
        }

        private string BuidversionToTimestamp() {
            System.Version version = System.Reflection.Assembly.GetEntryAssembly().GetName().Version;
            DateTime buildDate = new DateTime(2000, 1, 1)
                                    .AddDays(version.Build)
                                    .AddSeconds(version.Revision * 2);
            var tz = TimeZone.CurrentTimeZone;
            var isDaylight = tz.IsDaylightSavingTime(buildDate);

#if DEBUG
            const string BuildType = "Debug";
#else
            const string BuildType = "Release";
#endif
            return buildDate.ToString() + " [" + BuildType + "]";
        }

        private void btnNextPage_Click(object sender, RoutedEventArgs e) {
            gridDevice1.Visibility = System.Windows.Visibility.Hidden;
            gridDevice2.Visibility = System.Windows.Visibility.Visible;
        }

        private void btnPreviousPage_Click(object sender, RoutedEventArgs e) {
            gridDevice1.Visibility = System.Windows.Visibility.Visible;
            gridDevice2.Visibility = System.Windows.Visibility.Hidden;
        }

        private void btnUMP3_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "UMP3", "START");
            RunIni.Write("ID", "9", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            set_Properties("Universal Messuhren Prüfplatz", "UMP3", "30mm");
            WpfApplication1.UMP Start = new WpfApplication1.UMP();

            Start.Show();
            this.Close();
        }

        private void btnIKFD_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "IKF-D", "START");
            RunIni.Write("ID", "10", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            IKF_D Start = new IKF_D();

            Start.Show();
            this.Close();
        }

        private void btnMFP50_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "MFP1", "START");
            RunIni.Write("ID", "12", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            set_Properties("Messuhren- und Feinzeigerprüfgerät", "MFP50", "50mm");
            MFP Start = new MFP();

            Start.Show();
            this.Close();
        }

        private void btnRALVIDOR_MC_Click(object sender, RoutedEventArgs e) {
            RunIni.Write("NAME", "RALVIDOR_MC", "START");
            RunIni.Write("ID", "11", "START");

            RunIni.Write("RUN", Convert.ToString(stcRun.run), "START");

            RALVIDOR_MC Start = new RALVIDOR_MC();

            Start.Show();
            this.Close();
        }
    }
}
