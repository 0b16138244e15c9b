/*
 * Edits a measurement test plan held in App.Test_1.listofTests, where each entry has a point list
 * (LPP), a limit (value) and a repeat count. ReadIni loads a .dat INI file into fixed list
 * indices, UpdateScreen and calcCorrTable show the entry that readCh picks from cbPruefplan, and
 * save_to_class plus SaveIni write edits back to the file named in entry 0. Point edits go through
 * an overlay: the Edit or Insert button stores the pending action in fkt, and OK or Cancel runs
 * Switch_Adj_Table, which performs it and resets fkt. Search scans the standard folder for .dat
 * files per device and fills the tree, from which a double-click loads a plan. Search, ReadIni and
 * SaveIni each replace the shared RunIni field, so every later read or write goes to whichever
 * file was assigned last.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Input;

namespace WpfApplication1
{
    /// <summary>
    /// Interaction logic for prüfpunkttabelle.xaml
    /// </summary>
	public partial class Prüfpunkttabelle : Window
	{
		/// <summary>
		/// Stays true until the constructor has loaded its data, so cbNorm_SelectionChanged does
		/// not save and reload while the constructor is still setting control values.
		/// </summary>
		bool delay = true;
		/// <summary>
		/// Pushes a nested dispatcher frame and queues ExitFrame at Background priority, so queued
		/// work of higher priority, such as layout and input, runs before the frame ends.
		/// </summary>
		public static class DoEvents
		{
			public static void Do()
			{
				System.Windows.Threading.DispatcherFrame frame = new System.Windows.Threading.DispatcherFrame();
				System.Windows.Threading.Dispatcher.CurrentDispatcher.BeginInvoke(
					System.Windows.Threading.DispatcherPriority.Background, new System.Windows.Threading.DispatcherOperationCallback(ExitFrame), frame);
				// Blocks here, pumping messages, until ExitFrame sets Continue to false.
				System.Windows.Threading.Dispatcher.PushFrame(frame);
			}
			public static Object ExitFrame(Object f)
			{
				((System.Windows.Threading.DispatcherFrame)f).Continue = false; ;
				return null;
			}
		}

		/// <summary>
		/// The overlay action still pending: the Edit or Insert button sets it, and
		/// Switch_Adj_Table consumes it and sets it back to none.
		/// </summary>
		private enum Funktion
		{
			none,
			editieren,
			insert
		};

        /// <summary>
        /// Holds the list index most recently returned by readCh.
        /// </summary>
        private int _ch = 0;
        private readonly System.Windows.Threading.DispatcherTimer WdtTimer = new System.Windows.Threading.DispatcherTimer();
        public string pruefdat_name = Properties.Settings.Default.Standard_pruefdat_MFP30;
        private Funktion fkt;
        private readonly frameAdjustment Language;
        /// <summary>
        /// A shared INI handle that is reassigned by the constructor, Search, ReadIni and SaveIni;
        /// readSection reads from it without opening a file itself.
        /// </summary>
        private IniFile RunIni = new IniFile("run.ini");
        private Dev_Com_PU4x Device;
        /// <summary>
        /// Index into the Language message arrays, where 0 is chosen for "Deutsch" and 1 for
        /// "Englisch".
        /// </summary>
        public int LanguageFlag = 0;

		public Prüfpunkttabelle()
		{
            InitializeComponent();
            Language = new frameAdjustment();
            InitializeComponent();
            ConnectionViewModel xX = new ConnectionViewModel();
            this.DataContext = xX;
            // Any value in run.ini other than "Englisch", including a missing one, falls back to
            // language 0.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
                LanguageFlag = 0;
            }
            else
            {
                if (RunIni.Read("LANGUAGE", "START") == "Englisch")
                {
                    ChangeLanguage(1);
                    LanguageFlag = 1;
                }
                else
                {
                    ChangeLanguage(0);
                    LanguageFlag = 0;
                }
            }
            // With index 0 selected, readCh maps to entry 0 until the user picks another plan.
            cbPruefplan.SelectedIndex = 0;
            gbAdjCorrPoints.Visibility = System.Windows.Visibility.Hidden;
            WdtTimer.Interval = new TimeSpan(0, 0, 0, 0, 100);
            ConnectionViewModel x = (ConnectionViewModel)DataContext;
            // Needs at least one device in App.Geraete.list_of_Devices, or indexing throws here.
            x.GeraeteEntry = App.Geraete.list_of_Devices[0].Name;
            // Switches RunIni to the file of entry 0 and reads the plan name; any failure is
            // swallowed, and tbName keeps its current text.
            try
            {
                RunIni = new IniFile(App.Test_1.listofTests[0].filename);
                tbName.Text = RunIni.ReadDefault("Name", "NAME", "noVal");
            }
            catch {
                
            }
            
            // Cleared only now, so selection changes from here on trigger save and reload.
            delay = false;
            UpdateScreen();//Werte aus Klasse an Oberfläche
            Search();//Suche nach Prüfplänen
            lbDat_Name.Content = App.Test_1.listofTests[0].filename;
            // The third application property picks the device combo index; unknown names fall back
            // to 0.
            switch (App._Properties.listofProperties[2].value)
            {
                case "MFP30": //MFP30
                    cbGeraet.SelectedIndex = 0;
                    break;
                case "MFP50": //MFP50
                    cbGeraet.SelectedIndex = 1;
                    break;
                case "MFP100": //MFP100
                    cbGeraet.SelectedIndex = 2;
                    break;
                case "BMG": //BMG
                    cbGeraet.SelectedIndex = 3;
                    break;
                default: //MFP30
                    cbGeraet.SelectedIndex = 0;
                    break;
            }
        }

        /// <summary>
        /// Stores the caller's device reference; ClearDevice drops it again.
        /// </summary>
        public void SetDevice(ref Dev_Com_PU4x _xDev)
        {
            Device = _xDev;
        }
        private void ChangeLanguage(int IDXLanguage)
        {
        }
        public void ClearDevice()
        {
            Device = null;
        }

        /// <summary>
        /// Rebuilds the point list from scratch; Nr is the one-based position and Sollwert is
        /// formatted with N5, for example 2.5 as "2.50000", so the handlers convert Nr back with -1
        /// before indexing LPP.
        /// </summary>
        public void calcCorrTable(int channel)
        {
            lvAdjTable.Items.Clear();
            for (int i = 0; i <= App.Test_1.listofTests[channel].LPP.Count - 1; i++)
            {
                MyItem item = new MyItem();
                item.Nr = i + 1;
                item.Sollwert = String.Format("{0:N5}", App.Test_1.listofTests[channel].LPP[i]);
                lvAdjTable.Items.Add(item);
            }
        }

        /// <summary>
        /// Replaces the selected point, at index Nr - 1, with the parsed text of tbEinzelwert;
        /// without a selection, or if reading the selection fails, idx stays 0 and the first point
        /// is replaced.
        /// </summary>
        private void edit_Adj_Table()
        {
            MyItem item = new MyItem();
            int idx = 0;
            if (lvAdjTable.SelectedItem != null)
            {
                try
                {
                    item = (MyItem)lvAdjTable.SelectedItems[0];
                    idx = Convert.ToInt16(item.Nr) - 1;
                }
                catch
                {
                    MessageBox.Show("fehlgeschlagen");
                }
            }
            else
            {
                item.Nr = idx;
            }
            item.Sollwert = tbEinzelwert.Text;
            double newVal;
            // An empty list fails here too, because idx 0 is not less than a count of 0, so the
            // message appears and nothing changes.
            if (double.TryParse(item.Sollwert, out newVal) && idx < App.Test_1.listofTests[readCh()].LPP.Count)
            {
                App.Test_1.listofTests[readCh()].LPP[idx] = newVal;
            }
            else
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
            // The table is redrawn whether or not the value was stored.
            calcCorrTable(readCh());
        }
        private void btnAdjOk_Click(object sender, RoutedEventArgs e)
        {
            Switch_Adj_Table();
        }
        /// <summary>
        /// Enables only OK and Cancel and disables the table buttons, so no second action can start
        /// while fkt is pending.
        /// </summary>
        private void Show_Overlay()
        {
            try
            {
                gbAdjCorrPoints.Visibility = System.Windows.Visibility.Visible;
                btnAdjOk.IsEnabled = true;
                btnAdjCancel.IsEnabled = true;
                btnAdjInsert.IsEnabled = false;
                btnAdjDelete.IsEnabled = false;
                btnAdjEdit.IsEnabled = false;
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }
        /// <summary>
        /// Fills the input with the selected value; with no selection the exception is swallowed
        /// and the field stays empty, and edit_Adj_Table will then change point 1.
        /// </summary>
        private void btnAdjEdit_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem item = (MyItem)lvAdjTable.SelectedItems[0];
                tbEinzelwert.Text = item.Sollwert;
            }
            catch
            {
            }
            fkt = Funktion.editieren;
            // Editing uses only the single value, so the range fields are locked.
            tbStart.IsEnabled = false;
            tbEnd.IsEnabled = false;
            tbStep.IsEnabled = false;
            Show_Overlay();
        }
        /// <summary>
        /// Clears all four inputs, so the next opening of the overlay starts empty and an old
        /// single value cannot take priority over a new range.
        /// </summary>
        private void Hide_Overlay()
        {
            gbAdjCorrPoints.Visibility = System.Windows.Visibility.Hidden;
            btnAdjOk.IsEnabled = false;
            btnAdjCancel.IsEnabled = false;
            btnAdjInsert.IsEnabled = true;
            btnAdjDelete.IsEnabled = true;
            btnAdjEdit.IsEnabled = true;
            tbStart.Text = "";
            tbEinzelwert.Text = "";
            tbEnd.Text = "";
            tbStep.Text = "";
        }

        /// <summary>
        /// Inserts at index Nr, so new points land after the selected row; with no selection they
        /// go to the front. A value that parses in tbEinzelwert takes priority, and the range
        /// fields are used only when it does not parse.
        /// </summary>
        private void Insert()
        {
            MyItem item = new MyItem();
            int idx = 0;
            if (lvAdjTable.SelectedItem != null)
            {
                try
                {
                    item = (MyItem)lvAdjTable.SelectedItems[0];
                    idx = Convert.ToInt16(item.Nr);
                }
                catch
                {
                    MessageBox.Show("fehlgeschlagen");
                }
            }
            else
            {
                item.Nr = idx;
            }
            try
            {
                double singleVal = 0;
                if (double.TryParse(tbEinzelwert.Text, out singleVal))
                {
                    item.Sollwert = tbEinzelwert.Text;
                    App.Test_1.listofTests[readCh()].LPP.Insert(idx, Convert.ToDouble(item.Sollwert));
                }
                else
                {
                    double vStart, vEnd, step;
                    if (double.TryParse(tbStart.Text, out vStart) && double.TryParse(tbEnd.Text, out vEnd) && double.TryParse(tbStep.Text, out step))
                    {
                        // Size is floor(round((end - start) / step, 6)) + 1. For start 0, end 1
                        // and step 0.25 this gives 4 + 1 = 5 slots: 0, 0.25, 0.5, 0.75, 1.
                        // Rounding to six places lets 0.3 / 0.1 count as 3 and not 2. When end is
                        // below start with a positive step the size is negative, the array
                        // constructor throws, and the outer catch shows the message.
                        double[] values = new double[(int)Math.Floor(Math.Round((vEnd - vStart) / step, 6)) + 1];
                        values[0] = vStart;
                        for (int i = 1; i <= (int)Math.Floor(Math.Round((vEnd - vStart) / step, 6)); i++)
                        {
                            // Each point is built from the one before plus step, rounded to six
                            // places so float error does not add up; a slot that would pass vEnd
                            // keeps its default 0.
                            if (Math.Round(values[i - 1] + step, 6) <= vEnd)
                            {
                                values[i] = Math.Round(values[i - 1] + step, 6);
                            }

                            item.Sollwert = Convert.ToString(values[i]);
                        }
                        // The whole run goes in as one block at idx, in ascending order.
                        App.Test_1.listofTests[readCh()].LPP.InsertRange(idx, values);
                        // Writes the full resulting list to the trace output.
                        for (int i = 0; i < App.Test_1.listofTests[readCh()].LPP.Count; i++)
                        {
                            System.Diagnostics.Trace.WriteLine(App.Test_1.listofTests[readCh()].LPP[i]);
                        }
                     }
                    else
                    {
                        MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
                    }
                }
                // Redraws after either path, including after a parse failure that only showed the
                // message.
                calcCorrTable(readCh());
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Insert allows a range, so the start, end and step fields are enabled, unlike in edit
        /// mode.
        /// </summary>
        private void btnAdjInsert_Click(object sender, RoutedEventArgs e)
        {
            fkt = Funktion.insert;
            tbStart.IsEnabled = true;
            tbEnd.IsEnabled = true;
            tbStep.IsEnabled = true;
            Show_Overlay();
        }
        /// <summary>
        /// OK ends here with the pending action; Cancel sets fkt to none first, so only the reset
        /// and Hide_Overlay take effect.
        /// </summary>
        private void Switch_Adj_Table()
        {
            switch (fkt)
            {
                case Funktion.editieren:
                    edit_Adj_Table();
                    break;
                case Funktion.insert:
                    Insert();
                    break;
                case Funktion.none:
                    break;
            }
            fkt = Funktion.none;
            Hide_Overlay();
        }
        /// <summary>
        /// Removes point Nr - 1 of the current entry; without a selection, SelectedItems[0] throws
        /// and the catch shows the message.
        /// </summary>
        private void btnAdjDelete_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem item = (MyItem)lvAdjTable.SelectedItems[0];
                int idx = Convert.ToInt16(item.Nr);
                App.Test_1.listofTests[readCh()].LPP.RemoveAt(idx - 1);
                calcCorrTable(readCh());
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }
        private void btnAdjCancel_Click(object sender, RoutedEventArgs e)
        {
            fkt = Funktion.none;
            Switch_Adj_Table();
        }
        private void btnAdjRead_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// Row model for lvAdjTable: Nr is the one-based position in LPP, and Sollwert is the
        /// displayed text of the value.
        /// </summary>
        public class MyItem
        {
            public int Nr
            {
                get;
                set;
            }
            public string Sollwert
            {
                get;
                set;
            }
        }

        /// <summary>
        /// Tree node model: the root and device nodes have no Path, file leaves carry one, and a
        /// double-click acts only on nodes that have a Path.
        /// </summary>
        public class MenuItem
        {
            public int Nr
            {
                get;
                set;
            }
            public string Title
            {
                get;
                set;
            }
            public string Geraet
            {
                get;
                set;
            }
            public string Path
            {
                get;
                set;
            }
            public System.Collections.ObjectModel.ObservableCollection<MenuItem> Items
            {
                get;
                set;
            }
            public MenuItem()
            {
                Items = new System.Collections.ObjectModel.ObservableCollection<MenuItem>();
            }
        }

        /// <summary>
        /// Builds one root with a child per device. Under each child it adds a leaf for every line,
        /// in any .dat file below Standardpfad, that contains "Geraet=" plus the device name, so a
        /// file with two matching lines appears twice. Nr counts leaves across all devices.
        /// </summary>
        private void Search()
        {
            int cnt_all = 0;
            // Set up the ItemsControl.
            tvList.Items.Clear();
            // Make the child items.
            MenuItem menu1 = new MenuItem() { Title = "Prüfpläne nach Gerät" };
            for (int j = 0; j < App.Geraete.list_of_Devices.Count; j++)
            {
                try
                {
                    MenuItem menu = new MenuItem() { Title = App.Geraete.list_of_Devices[j].Name };
                    // The query is lazy: the files are read while the foreach loop runs, and again
                    // when Count is called.
                    var files = from file in Directory.EnumerateFiles(Properties.Settings.Default.Standardpfad, "*.dat", SearchOption.AllDirectories)
                                from line in File.ReadLines(file)
                                where line.Contains("Geraet=" + App.Geraete.list_of_Devices[j].Name)
                                select new
                                {
                                    File = file,
                                    Line = line,
                                };
                    foreach (var f in files)
                    {
                        cnt_all++;
                        // Each hit replaces RunIni, so after Search it points to the last file
                        // found.
                        RunIni = new IniFile(f.File);
                        menu.Items.Add(new MenuItem
                        {
                            Nr = cnt_all,
                            Title = RunIni.Read("Name", "NAME"),
                            Geraet = RunIni.Read("Geraet", "NAME"),
                            Path = f.File
                        });
                        Console.WriteLine(f.File + "\t" + f.Line);
                    }
                    // Count() runs the whole directory scan and file reads a second time.
                    System.Console.WriteLine("{0} files found.", files.Count().ToString());
                    menu1.Items.Add(menu);
                }
                catch (UnauthorizedAccessException UAEx)
                {
                    Console.WriteLine(UAEx.Message);
                }
                catch (PathTooLongException PathEx)
                {
                    Console.WriteLine(PathEx.Message);
                }
            }
            tvList.Items.Add(menu1);
        }
        /// <summary>
        /// Loads the chosen file, but leaves listofTests[0].filename unchanged, so a later save
        /// writes to the file that was stored there before.
        /// </summary>
        private void btnLoadFile_Click(object sender, RoutedEventArgs e)
        {
            Microsoft.Win32.OpenFileDialog ofd = new Microsoft.Win32.OpenFileDialog();
            ofd.Filter = "Messreihen (*.dat)|*.dat";
            bool? result = ofd.ShowDialog();
            if (result == true)
            {
                ReadIni(ofd.FileName);
            }
        }

        /// <summary>
        /// Maps the plan combo to a list index: 0→0, 1→1, 2→4, 3→5, 4→9, anything else→0. Entries
        /// 2, 3, 6, 7 and 8 cannot be chosen this way.
        /// </summary>
        public int readCh()
        {
            switch (cbPruefplan.SelectedIndex)
            {
                case 0: //hinaus
                    _ch = 0;
                    break;
                case 1: //hinein
                    _ch = 1;
                    break;
                case 2: //WH
                    _ch = 4;
                    break;
                case 3: //Punktemodus
                    _ch = 5;
                    break;
                case 4: //k
                    _ch = 9;
                    break;
                default:
                    _ch = 0;
                    break;
            }
            return (_ch);
        }
        private void cbChannelAdj_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            Console.WriteLine("Repeat[" + readCh() + "] " + App.Test_1.listofTests[readCh()].Repeat);
            UpdateScreen();
        }

        /// <summary>
        /// Unparseable text leaves the stored Repeat or value as it was. The null checks cover
        /// calls made before these controls exist.
        /// </summary>
        private void save_to_class()
        {//Werte aus der Oberfläche in Klasse
            if (tbCycle != null)
            {
                short repeat;
                if (short.TryParse(tbCycle.Text, out repeat))
                {
                    App.Test_1.listofTests[readCh()].Repeat = repeat;
                }
            }
            if (tbAdjPos != null)
            {
                double pos;
                if (double.TryParse(tbAdjPos.Text, out pos))
                {
                    App.Test_1.listofTests[readCh()].value = pos;
                }
            }
        }
        /// <summary>
        /// Reloads entry 0's file, replacing the in-memory points, limits and repeat counts of the
        /// six file-backed entries.
        /// </summary>
        private void btnDisable_Click(object sender, RoutedEventArgs e)
        {
            ReadIni(App.Test_1.listofTests[0].filename);
        }
        /// <summary>
        /// The checkbox shows checked whenever Repeat is above 0, mirroring cbFges_En_Click, which
        /// sets the cycle text to 1 or 0.
        /// </summary>
        private void UpdateScreen()
        {//Werte aus Klasse an Oberfläche
            if (tbCycle != null)
            {
                tbCycle.Text = Convert.ToString(App.Test_1.listofTests[readCh()].Repeat);
            }
            if (tbAdjPos != null)
            {
                tbAdjPos.Text = Convert.ToString(App.Test_1.listofTests[readCh()].value);
            }
            if (cbFges_En != null)
            {
                cbFges_En.IsChecked = (App.Test_1.listofTests[readCh()].Repeat > 0);
            }
            calcCorrTable(readCh());
        }
        /// <summary>
        /// Shows a wait cursor while loading. Any exception, including one from readSection, ends
        /// the load with a message, so entries read before the failure keep their new data while
        /// later ones keep their old data. The cursor is reset in both cases.
        /// </summary>
        private void ReadIni(String ini_name)
        {
            Mouse.OverrideCursor = System.Windows.Input.Cursors.Wait;
            try
            {
                RunIni = new IniFile(ini_name);
                lbDat_Name.Content = ini_name;
                switch (RunIni.ReadDefault("Geraet", "NAME", "noVal"))
                {
                    case "MFP30": //MFP30
                        cbGeraet.SelectedIndex = 0;
                        break;
                    case "MFP50": //MFP50
                        cbGeraet.SelectedIndex = 1;
                        break;
                    case "MFP100": //MFP100
                        cbGeraet.SelectedIndex = 2;
                        break;
                    case "BMG": //BMG
                        cbGeraet.SelectedIndex = 3;
                        break;
                    default: //MFP30
                        cbGeraet.SelectedIndex = 0;
                        break;
                }

                tbName.Text = RunIni.ReadDefault("Name", "NAME", "noVal");

                // Each file section loads into a fixed list index, and the entry's name and typ
                // are then overwritten; entries 2, 3, 7 and 8 are not read and keep their current
                // values.
                readSection("VALUES_UP", 0, "f_up");
                App.Test_1.listofTests[0].name = "hinausgehend";
                App.Test_1.listofTests[0].typ = "00";

                readSection("VALUES_DOWN", 1, "f_down");
                App.Test_1.listofTests[1].name = "hineingehend";
                App.Test_1.listofTests[1].typ = "01";

                readSection("VALUES_REP", 4, "f_w");
                App.Test_1.listofTests[4].name = "Wiederholbarkeit";
                App.Test_1.listofTests[4].typ = "30";

                readSection("VALUES_PART_UP", 5, "f_t_up");
                App.Test_1.listofTests[5].name = "Teilmessbereich herausgehend";
                App.Test_1.listofTests[5].typ = "20";

                readSection("VALUES_PART_DOWN", 6, "f_t_down");
                App.Test_1.listofTests[6].name = "Teilmessbereich hineingehend";
                App.Test_1.listofTests[6].typ = "21";

                readSection("VALUES_COR", 9, "f_ok");
                App.Test_1.listofTests[9].name = "Stützpunkte Korrektur";
                App.Test_1.listofTests[9].typ = "oK";
                UpdateScreen();
            }
            catch
            {
                MessageBox.Show("Problem beim Laden der Daten.");
            }
            Mouse.OverrideCursor = null;
        }

        /// <summary>
        /// Reads keys "1", "2" and so on from the section until the first key that returns the
        /// "noVal" default. For keys 1 to 3 present and 4 missing this gives three points; a gap at
        /// key 3 stops at two. Needs listofTests to reach the given channel index.
        /// </summary>
        private void readSection(String section, int channel, String shortcut)
        {
            int count = 1;
            App.Test_1.listofTests[channel].LPP.Clear();
            while (RunIni.ReadDefault(Convert.ToString(count), section, "noVal") != "noVal")
            {
                try
                {
                    // The list was just cleared, so this indexer throws for every key and the
                    // catch appends the value; a value that is not a number throws again inside
                    // the catch and ends ReadIni.
                    App.Test_1.listofTests[channel].LPP[count - 1] = Convert.ToDouble(RunIni.ReadDefault(Convert.ToString(count), section, "noVal"));
                }
                catch
                {
                    App.Test_1.listofTests[channel].LPP.Add(Convert.ToDouble(RunIni.ReadDefault(Convert.ToString(count), section, "noVal")));
                }
                count++;
            }
            // A missing limit or rep key yields "noVal", which fails to convert and ends the load
            // through ReadIni's catch.
            App.Test_1.listofTests[channel].value = Convert.ToDouble(RunIni.ReadDefault(shortcut, "PARAMETER", "noVal"));
            App.Test_1.listofTests[channel].Repeat = Convert.ToInt32(RunIni.ReadDefault("rep", section, "noVal"));
        }
        private void btnSend_Click(object sender, RoutedEventArgs e)
        {
        }

        /// <summary>
        /// After construction, this stores the fields, then reloads entry 0's file, whose values
        /// replace those of the six file-backed entries.
        /// </summary>
        private void cbNorm_SelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            if (delay == false)
            {
                save_to_class();
                ReadIni(App.Test_1.listofTests[0].filename);
            }
        }

        /// <summary>
        /// Rescans the folder after saving, so a changed name or device shows in the tree.
        /// </summary>
        private void btnSaveFile_Click(object sender, RoutedEventArgs e)
        {
            save_to_class();
            SaveIni(App.Test_1.listofTests[0].filename);
            Search();
        }
        /// <summary>
        /// Deletes all eight sections first, so points removed in the editor do not survive as
        /// stale keys. PARAMETER gets the limits of all ten entries, but point sections are written
        /// only for entries 0, 1, 4, 5, 6 and 9, so the list needs ten entries.
        /// </summary>
        private void SaveIni(string ini_name)
        {
            RunIni = new IniFile(ini_name);
            RunIni.DeleteSection("NAME");
            RunIni.DeleteSection("PARAMETER");
            RunIni.DeleteSection("VALUES_UP");
            RunIni.DeleteSection("VALUES_DOWN");
            RunIni.DeleteSection("VALUES_REP");
            RunIni.DeleteSection("VALUES_PART_UP");
            RunIni.DeleteSection("VALUES_PART_DOWN");
            RunIni.DeleteSection("VALUES_COR");

            RunIni.Write("Geraet", cbGeraet.SelectedItem.ToString(), "NAME");
            RunIni.Write("Name", tbName.Text, "NAME");
            // Only stores a derived file name such as "Plan1_MFP50.dat" as a key; the file written
            // to is still ini_name.
            RunIni.Write("File", tbName.Text + "_" + cbGeraet.Text + ".dat", "NAME");

            RunIni.Write("unit", "µm", "PARAMETER");
            RunIni.Write("f_ges", Convert.ToString(App.Test_1.listofTests[2].value), "PARAMETER");
            RunIni.Write("f_up", Convert.ToString(App.Test_1.listofTests[0].value), "PARAMETER");
            RunIni.Write("f_down", Convert.ToString(App.Test_1.listofTests[1].value), "PARAMETER");
            RunIni.Write("f_u", Convert.ToString(App.Test_1.listofTests[3].value), "PARAMETER");
            RunIni.Write("f_w", Convert.ToString(App.Test_1.listofTests[4].value), "PARAMETER");
            RunIni.Write("f_t_up", Convert.ToString(App.Test_1.listofTests[5].value), "PARAMETER");
            RunIni.Write("f_t_down", Convert.ToString(App.Test_1.listofTests[6].value), "PARAMETER");
            RunIni.Write("f_teil", Convert.ToString(App.Test_1.listofTests[7].value), "PARAMETER");
            RunIni.Write("f_u_teil", Convert.ToString(App.Test_1.listofTests[8].value), "PARAMETER");
            RunIni.Write("f_ok", Convert.ToString(App.Test_1.listofTests[9].value), "PARAMETER");

            writeSection(0, "VALUES_UP");
            writeSection(1, "VALUES_DOWN");
            writeSection(4, "VALUES_REP");
            writeSection(5, "VALUES_PART_UP");
            writeSection(6, "VALUES_PART_DOWN");
            writeSection(9, "VALUES_COR");
        }

        /// <summary>
        /// Numbers keys from 1 with no gaps, the form readSection stops on at the first missing
        /// key.
        /// </summary>
        private void writeSection(int idx, string section)
        {
            // Point sections are tagged "mm", while the PARAMETER section is tagged "µm".
            RunIni.Write("unit", "mm", section);
            RunIni.Write("rep", Convert.ToString(App.Test_1.listofTests[idx].Repeat), section);
            for (int i = 0; i < App.Test_1.listofTests[idx].LPP.Count; i++)
            {
                RunIni.Write(Convert.ToString(i + 1), Convert.ToString(App.Test_1.listofTests[idx].LPP[i]), section);
            }
        }

        /// <summary>
        /// Stores the path as entry 0's filename before loading, so later saves and reloads use
        /// this file.
        /// </summary>
        private void tvList_MouseDoubleClick(object sender, MouseButtonEventArgs e)
        {
            MenuItem member = (MenuItem)tvList.SelectedItem;
            if (member != null)
            {
                if (member.Path != "" && member.Path != null)
                {
                    Console.WriteLine(member.Path);
                    App.Test_1.listofTests[0].filename = member.Path;
                    ReadIni(member.Path);
                }
            }
        }

        private void cbPruefplan_PreviewMouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            save_to_class();
        }

        /// <summary>
        /// Moves the selected point one place up by removing it and reinserting it from the
        /// displayed text, so it comes back rounded to five decimals. Nr 3 gives idx 2, which is
        /// removed and reinserted at 1; the first row does nothing.
        /// </summary>
        private void btnScaleUp_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem item = (MyItem)lvAdjTable.SelectedItems[0];
                int idx = Convert.ToInt16(item.Nr) - 1;
                if (idx > 0)
                {
                    App.Test_1.listofTests[readCh()].LPP.RemoveAt(idx);
                    App.Test_1.listofTests[readCh()].LPP.Insert(idx - 1, Convert.ToDouble(item.Sollwert));
                    calcCorrTable(readCh());
                }
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// The mirror of moving up, where the last row does nothing; moved values are also rounded
        /// to the five decimals of Sollwert.
        /// </summary>
        private void btnScaleDown_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                MyItem item = (MyItem)lvAdjTable.SelectedItems[0];
                int idx = Convert.ToInt16(item.Nr) - 1;
                if (idx < App.Test_1.listofTests[readCh()].LPP.Count - 1)
                {
                    App.Test_1.listofTests[readCh()].LPP.RemoveAt(idx);
                    App.Test_1.listofTests[readCh()].LPP.Insert(idx + 1, Convert.ToDouble(item.Sollwert));
                    calcCorrTable(readCh());
                }
            }
            catch
            {
                MessageBox.Show(Language.msgBNoPoint[LanguageFlag]);
            }
        }

        /// <summary>
        /// Only changes the cycle text; it reaches the entry on the next save_to_class.
        /// </summary>
        private void cbFges_En_Click(object sender, RoutedEventArgs e)
        {
            if (cbFges_En.IsChecked.Value == true)
            {
                tbCycle.Text = "1";
            }
            else
            {
                tbCycle.Text = "0";
            }
        }

        /// <summary>
        /// Replaces the whole list with ten default entries. Their order matters, because readCh,
        /// ReadIni and SaveIni address entries by fixed index.
        /// </summary>
        private void btnNew_Click(object sender, RoutedEventArgs e)
        {
            lvAdjTable.Items.Clear();
            App.Test_1.listofTests.Clear();
            tbAdjPos.Text = "0";
            tbCycle.Text = "0";
            cbFges_En.IsChecked = false;
            cbPruefplan.SelectedItem = 0; //hinaus
            cbGeraet.Text = "";
            tbName.Text = "";

            // A new plan gets entries 0 to 9, each with one point 0.0 and a limit of 1.0.
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "fe -->", name = "Gesamtmessbereich hinaus", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "00", state = App.Test_1.Test._state.wait, next_flag = false }); //0
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "fe <--", name = "Gesamtmessbereich hinein", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "01", state = App.Test_1.Test._state.wait, next_flag = false }); //1
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "fg <-->", name = "Gesamtmessbereich", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "03", next_flag = false }); //2
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "fu", name = "Umkehrspanne", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "04", next_flag = false }); //3
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "fw", name = "Wiederholbarkeit", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "30", state = App.Test_1.Test._state.wait, next_flag = false }); //4
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "ft -->", name = "Teilmessbereich heraus", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "20", state = App.Test_1.Test._state.wait, next_flag = false }); //5
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "ft <--", name = "Teilmessbereich hinein", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "21", state = App.Test_1.Test._state.wait, next_flag = false }); //6
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "ft_g", name = "Teilmessbereich Gesamt", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "23", next_flag = false }); //7
            App.Test_1.listofTests.Add(new App.Test_1.Test() { _short = "ft_u", name = "Teilmessbereich Umkehrspanne", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "24", next_flag = false }); //8
            App.Test_1.listofTests.Add(new App.Test_1.Test() { name = "Stützpunkte Korrektur", value = 1.0, LPP = new List<Double>() { 0.0 }, Repeat = 0, Repeat_cur = 1, typ = "oK", state = App.Test_1.Test._state.wait, next_flag = false }); //9
            // Shows the single default point 0.0 of whichever entry readCh now reports.
            calcCorrTable(readCh());
        }
    }
}
