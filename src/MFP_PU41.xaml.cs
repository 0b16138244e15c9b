/*
 * Holds the two-language display text for one screen as a flat set of string-array fields, with no
 * methods or logic of its own. Each field is a two-element array with the German wording at index
 * 0 and the English at index 1, so a caller picks a language by reading the same index from every
 * field. Field names match element names such as tbTabMessen or btnSetExcelRow, which lets a
 * caller pair each entry with the control that shows it. Some entries are short captions or
 * message prompts. Others are long help paragraphs whose bold first line is split from the body by
 * "\r\n". There is no shared state beyond these arrays and no required call order, because every
 * array is built when an instance is constructed.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media.Animation;
using System.Windows.Interop;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using Newtonsoft.Json;
using System.Windows.Input;
using Microsoft.Win32;

namespace WpfApplication1
{
    /// <summary>
    /// A plain container: the implicit parameterless constructor runs every field initializer
    /// below, so each new instance allocates its own set of arrays. The fields are readonly, so
    /// their references can't be replaced after construction, but the array elements stay writable.
    /// Assigning, say, frame.lbTyp1[1] = "Kind" changes that text for every reader of the same
    /// instance and for no other instance. Each array holds exactly two entries, so reading index 2
    /// or higher on any field throws IndexOutOfRangeException.
    /// </summary>
    public class framePU41
    {
        /// <summary>
        /// A caller that has chosen English reads tbTabMessen[1] and gets "Measure", and German
        /// reads [0] and gets "Messen". Every field below keeps this German-then-English order. A
        /// new entry must follow it too, or one language index will no longer select one language
        /// across the whole class.
        /// </summary>
        public readonly string[] tbTabMessen = new string[] { "Messen", "Measure" };
        public readonly string[] btnSelect = new string[] { "Messart", "Type of measurement" };
        public readonly string[] tbTabSettings = new string[] { "Einstellungen", "Settings" };
        public readonly string[] TabPU36SettingsGeneral = new string[] { "Allgemein", "General" };
        public readonly string[] rbtnDigMessmittelMFP = new string[] { "Digitale Messmittel", "Digital instruments" };
        /// <summary>
        /// The heading letters are Unicode mathematical sans-serif bold characters, not font
        /// formatting. Each one takes two UTF-16 code units, so the heading's share of the string
        /// Length is twice its visible letter count, and cutting the string by char index can split
        /// a pair. The heading shows bold only with a font that has glyphs for these characters.
        /// "\r\n" ends the heading and starts the plain body.
        /// </summary>
        public readonly string[] tbDigitMess = new string[] { "𝗗𝗶𝗴𝗶𝘁𝗮𝗹𝗲 𝗠𝗲𝘀𝘀𝗺𝗶𝘁𝘁𝗲𝗹\r\nÜber den hinteren RS232 Anschluss können verschiedene digitale Messmittel angeschlossen werden. Die unterstützten Messmittel sind im unteren Auswahl-Menü aufgelistet.", "𝗗𝗶𝗴𝗶𝘁𝗮𝗹 𝗺𝗲𝗮𝘀𝘂𝗿𝗶𝗻𝗴 𝗶𝗻𝘀𝘁𝗿𝘂𝗺𝗲𝗻𝘁𝘀\r\nVarious digital measuring devices can be connected via the rear RS232 connection. The supported measuring devices are listed in the lower selection menu." };
        public readonly string[] lbTypDigit = new string[] { "Typ", "Type" };
        /// <summary>
        /// Both entries read "Show". Where a word is the same in both languages, the array still
        /// keeps two elements so that index 1 stays valid.
        /// </summary>
        public readonly string[] btnDigVal = new string[] { "Show", "Show" };
        public readonly string[] rbtnExtTriggerMFP = new string[] { "Externer Trigger", "External trigger" };
        /// <summary>
        /// The body names two modes, latched storage and immediate push over USB. It also names two
        /// triggers, the print key and the foot switch. Like the other help paragraphs, it starts
        /// with a bold heading built from the same two-unit characters.
        /// </summary>
        public readonly string[] tbDescriptionPrintMode = new string[] { "𝗣𝗿𝗶𝗻𝘁 𝗠𝗼𝗱𝗲\r\nDieser Menüpunkt definiert, ob die aktuellen Messwerte beim Bestätigen der Print-Taste oder des Fußschalters gespeichert (Latch) oder über die USB-Schnittstelle sofort (Push) ausgegeben werden sollen.", "𝗣𝗿𝗶𝗻𝘁 𝗠𝗼𝗱𝗲\r\nThis menu item defines whether the current measured values are to be stored (latched) or immediately sent via USB (push) when the print key or the foot switch is pressed." };
        public readonly string[] tbExternerTrigger = new string[] { "𝗘𝘅𝘁𝗲𝗿𝗻𝗲𝗿 𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHier kann die Systemreaktion bei einem Triggersignal (Fußschalter) eingestellt werden.", "𝗘𝘅𝘁𝗲𝗿𝗻𝗮𝗹 𝘁𝗿𝗶𝗴𝗴𝗲𝗿\r\nThe system reaction can be set during a trigger signal (foot switch)." };
        public readonly string[] rbtnExcelMFP = new string[] { "Excel Transfer", "Excel transfer" };
        /// <summary>
        /// The quotation marks around the value name are escaped as \" inside the literal. An edit
        /// that drops the backslash ends the string early and breaks the build. The body ends with
        /// a question, and the next two fields, "Automatic" and "Manually", hold the choices that
        /// answer it.
        /// </summary>
        public readonly string[] tbHinweisExcel = new string[] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nDie Datenübernahme kann durch klicken auf den Messwert \"X1/ Messsystem\" ausgelöst werden. Die Daten werden immer in das erste Tabellenblatt geschrieben! \r\nSoll die Excel-Datei automatisch generiert werden oder soll eine bereits bestehende Datei verwendet werden?", "𝗡𝗼𝘁𝗲\r\nThe data transfer can be triggered by clicking on the measured value \"X1 / measuring system\". The data is always written in the first worksheet!\r\nIs the Excel file to be generated automatically or should an existing file be used?" };
        public readonly string[] rbtnExcelMod = new string[] { "Automatisch", "Automatic" };
        public readonly string[] rbtnExcelMan = new string[] { "Manuell", "Manually" };
        public readonly string[] tbTrigger = new string[] { "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nWie soll die Datenübernahme ausgelöst werden.", "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHow should the data transfer be triggered?" };
        public readonly string[] lbTyp1 = new string[] { "Typ", "Type" };
        public readonly string[] lbTimeStep = new string[] { "Zeit (s)", "Time (s)" };
        /// <summary>
        /// The start address is given as column by row. lbSpalte, lbZeile and btnSetExcelRow hold
        /// the captions for entering and confirming it. msgBErrorExcelConfig further down asks for
        /// this same row and column when the configuration fails, so wording changes should keep
        /// the two consistent.
        /// </summary>
        public readonly string[] tbZeilenadresse = new string[] { "𝗭𝗲𝗶𝗹𝗲𝗻𝗮𝗱𝗿𝗲𝘀𝘀𝗲\r\nStartpunkt der Datenaufzeichnung (Spalte x Zeile)", "𝗔𝗱𝗱𝗿𝗲𝘀𝘀\r\nStarting point for data transfer (column x row)" };
        public readonly string[] lbSpalte = new string[] { "Spalte", "Column" };
        public readonly string[] lbZeile = new string[] { "Zeile", "Row" };
        public readonly string[] btnSetExcelRow = new string[] { "Bestätigen", "Confirm" };
        /// <summary>
        /// The note covers one case: changing the export selection while the spreadsheet is open
        /// does not rewrite the header already in it.
        /// </summary>
        public readonly string[] tbHinweisExport = new string[] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nWenn Sie die Exportdaten bei geöffneter Excel-Datei ändern wird der Protokollkopf nicht automatisch angepasst!", "𝗡𝗼𝘁𝗲\r\nIf you change the export data while excel file is open, the header will not automatically adapted." };
        public readonly string[] gbExport = new string[] { "Exportdaten", "Export data" };
        /// <summary>
        /// The twelve fields from cBX1 to cBY2_Max repeat three captions (value, minimum, maximum)
        /// for channels X1, A, Y1 and Y2, in that order. Each is a separate array even where the
        /// text is equal, so changing one caption leaves the other eleven as they were.
        /// </summary>
        public readonly string[] cBX1 = new string[] { "Messwert", "Measured value" };
        public readonly string[] cBX1_Min = new string[] { "Minimalwert", "Minimum value" };
        public readonly string[] cBX1_Max = new string[] { "Maximalwert", "Maximum value" };
        public readonly string[] cBA = new string[] { "Messwert", "Measured value" };
        public readonly string[] cBA_Min = new string[] { "Minimalwert", "Minimum value" };
        public readonly string[] cBA_Max = new string[] { "Maximalwert", "Maximum value" };
        public readonly string[] cBY1 = new string[] { "Messwert", "Measured value" };
        public readonly string[] cBY1_Min = new string[] { "Minimalwert", "Minimum value" };
        public readonly string[] cBY1_Max = new string[] { "Maximalwert", "Maximum value" };
        public readonly string[] cBY2 = new string[] { "Messwert", "Measured value" };
        public readonly string[] cBY2_Min = new string[] { "Minimalwert", "Minimum value" };
        public readonly string[] cBY2_Max = new string[] { "Maximalwert", "Maximum value" };
        /// <summary>
        /// Captions for the temperature and digital-instrument parts of the export selection.
        /// cBDigital offers only a measured value, with no minimum or maximum entry.
        /// </summary>
        public readonly string[] lbNameTemp = new string[] { "Temperatur", "Temperature" };
        public readonly string[] lbDigitExport = new string[] { "Digitales Messmittel", "Digital measuring instruments" };
        public readonly string[] cBDigital = new string[] { "Messwert", "Measured value" };
        /// <summary>
        /// The hint tells the user that clicking a channel name lets them rename the sensor. The
        /// limit captions that follow come in one lower and one upper entry for each of channels T1
        /// to T3.
        /// </summary>
        public readonly string[] tbHinweisTemperature = new string[] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nKlicken Sie auf die Kanalbezeichnung um den Namen des Sensors zu ändern.", "𝗡𝗼𝘁𝗲\r\nClick on the channel name to change the name of the sensor." };
        /// <summary>
        /// lbLowerT1 to lbLowerT3 and lbUpperT1 to lbUpperT3 are six independent arrays with only
        /// two distinct texts. Rewording the lower or upper caption means editing three arrays to
        /// keep the channels alike.
        /// </summary>
        public readonly string[] lbLowerT1 = new string[] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbLowerT2 = new string[] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbLowerT3 = new string[] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbUpperT1 = new string[] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] lbUpperT2 = new string[] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] lbUpperT3 = new string[] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] btnOpenTemp = new string[] { "Open", "Open" };
        /// <summary>
        /// tbServiceMode and tbServiceMode1 hold identical text in two separate arrays, so a
        /// wording change has to be made in both. lbPasswort and btnConPC hold the captions for the
        /// password entry that goes with this notice.
        /// </summary>
        public readonly string[] tbServiceMode = new string[] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der Nordhain Messtechnik AG zugänglich.", "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of Nordhain Messtechnik AG." };
        public readonly string[] lbPasswort = new string[] { "Passwort", "Password" };
        public readonly string[] btnConPC = new string[] { "Bestätigen", "Confirm" };
        public readonly string[] tbServiceMode1 = new string[] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der Nordhain Messtechnik AG zugänglich.", "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of Nordhain Messtechnik AG." };
        /// <summary>
        /// The service captions come in pairs, one for X1 and one for X2: resetting the error
        /// register, switching the control on or off, and the interpolation rate. Debug, Lissajous
        /// and DTM configuration button texts follow.
        /// </summary>
        public readonly string[] lbFehlercodes = new string[] { "Fehlercodes auslesen", "Read out error codes" };
        public readonly string[] lbX1ErrorDelete = new string[] { "Fehlerregister zurücksetzen X1", "Reset error register X1" };
        public readonly string[] lbX2ErrorDelete = new string[] { "Fehlerregister zurücksetzen X2", "Reset error register X2" };
        public readonly string[] lbRegelungX1 = new string[] { "Regelung X1 An/ Aus", "Control X1 On / Off" };
        public readonly string[] lbRegelungX2 = new string[] { "Regelung X2 An/ Aus", "Control X2 On / Off" };
        public readonly string[] lbInterpolationX1 = new string[] { "Interpolationsrate X1", "Interpolation rate X1" };
        public readonly string[] lbInterpolationX2 = new string[] { "Interpolationsrate X2", "Interpolation rate X2" };
        public readonly string[] btnDebug = new string[] { "Debug-Modus", "Debug-mode" };
        public readonly string[] btnLissayou = new string[] { "Lissajous Figur", "Lissajous figure" };
        public readonly string[] btnDTM = new string[] { "DTM Konfiguration", "DTM Configuration" };
        /// <summary>
        /// The factory-reset paragraph warns that every setting returns to its delivered state. The
        /// confirmation prompt msgBReset further down repeats that warning as a yes/no question.
        /// lbPassFactory and btnConFactory hold the password and confirm captions for this step.
        /// </summary>
        public readonly string[] tbFactory = new string[] { "𝗪𝗲𝗿𝗸𝘀𝘇𝘂𝘀𝘁𝗮𝗻𝗱\r\nNutzen Sie diese Funktion nur wenn Sie sich absolut sicher sind. Sämtliche Einstellungen werden auf den Werkszustand zurück gesetzt.", "𝗙𝗮𝗰𝘁𝗼𝗿𝘆 𝗦𝗲𝘁𝘁𝗶𝗻𝗴𝘀\r\nUse this function only if you are absolutely sure. All settings are reset to the factory state." };
        public readonly string[] lbPassFactory = new string[] { "Passwort", "Password" };
        public readonly string[] btnConFactory = new string[] { "Bestätigen", "Confirm" };
        /// <summary>
        /// The start-menu paragraph and btnShowStartMenu cover showing the start menu again on the
        /// next launch.
        /// </summary>
        public readonly string[] tbStartmenu = new string[] { "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻ü\r\nStart Menü erneut beim nächsten Start erneut anzeigen.", "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻𝘂\r\nRestart the Start menu again at the next start." };
        public readonly string[] btnShowStartMenu = new string[] { "Bestätigen", "Confirm" };
        /// <summary>
        /// This starts the X1 channel block, which runs in this order: axis description, preset,
        /// calculation help, coefficient, tolerance help and limits, grid help and caption,
        /// reference-point help and caption. The Y1 and Y2 blocks further down follow the same
        /// order. The A block has no preset, grid or reference-point entries.
        /// </summary>
        public readonly string[] lbNameX1TB = new string[] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] lbPresetX1 = new string[] { "Preset", "Preset" };
        /// <summary>
        /// "\t" puts a tab before the legend, and the double angle brackets in "&lt;&lt;C&gt;&gt; =
        /// &lt;&lt;Channel&gt;&gt;" are ordinary characters. String.Format treats only braces
        /// specially, so formatting through it would leave them unchanged. The same paragraph is
        /// repeated for Y1, Y2 and A in separate arrays.
        /// </summary>
        public readonly string[] tbBerechnungX1 = new string[] { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)", "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffX1 = new string[] { "Faktor", "Coefficient" };
        /// <summary>
        /// The tolerance help says that crossing a limit lights the border of the maximum or
        /// minimum display. lbLowerBorderX1 and lbUpperBorderX1 hold the captions for the two
        /// limits it describes.
        /// </summary>
        public readonly string[] tbBordersX1 = new string[] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige.", "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderX1 = new string[] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderX1 = new string[] { "obere Toleranz", "Upper tolerance" };
        /// <summary>
        /// The text gives a grid period range of 0.01 μm to 999.99 μm and a typical period of 8 μm,
        /// which is 0.008 mm (8 / 1000). This X1 version refers to 1Vss/11µAss signals and a period
        /// before interpolation. The Y1 and Y2 versions refer to TTL signals and a period after
        /// interpolation, so the three paragraphs are not interchangeable.
        /// </summary>
        public readonly string[] tbDefGridX1 = new string[] { "Der eingestellte Wert für inkrementelle 1Vss/ 11µAss Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝘃𝗼𝗿 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nNordhain Messtechnik Messsysteme haben eine Periode von 8μm (0,008mm).", "The set value for incremental 1Vss / 11μAss probes corresponds to the distance in μm per period (raster constant) of the transducer 𝗯𝗲𝗳𝗼𝗿𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nNordhain Messtechnik measuring systems have a step of 8μm (0.008mm)." };
        public readonly string[] lbGridX1 = new string[] { "Periode", "Grid" };
        /// <summary>
        /// The reference-point help describes two states. With the reference on, the value is set
        /// to 0 when the reference mark is detected, and "REF ?" is shown at power-up until that
        /// happens. lbRefPntX1 shows the off state, and RefOn and RefOff further down hold both
        /// state texts.
        /// </summary>
        public readonly string[] tbRefPointX1 = new string[] { "Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde.", "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected." };
        public readonly string[] lbRefPntX1 = new string[] { "Referenzpunkt aus", "Reference point off" };
        /// <summary>
        /// The three measurement types are normal, internal and external. The formula lines below
        /// give how the probe value is applied for the last two.
        /// </summary>
        public readonly string[] rbtnMessart_NO = new string[] { "Normal", "Normal" };
        public readonly string[] rbtnMessart_IC = new string[] { "Innenmessung", "Internal measurement" };
        public readonly string[] rbtnMessart_OC = new string[] { "Außenmessung", "External measurement" };
        /// <summary>
        /// Worked example: a displayed value of 10.000 mm with a probe value of 2.000 mm gives
        /// 12.000 mm for internal measurement (10.000 + 2.000). External measurement, in the
        /// formula fields below, gives 8.000 mm (10.000 − 2.000).
        /// </summary>
        public readonly string[] lbInnenmessung = new string[] { "Innenmessung: Istwert = Anzeigewert + Tasterkonstante", "Internal measurement: real value = displayed value + probe value" };
        /// <summary>
        /// lbAussenmessung_Copy and lbAussenmessung hold the same formula text in separate arrays,
        /// so the two have to be edited together to stay in step.
        /// </summary>
        public readonly string[] lbAussenmessung_Copy = new string[] { "Außenmessung: Istwert = Anzeigewert - Tasterkonstante", "External measurement: real value = displayed value - probe value" };
        public readonly string[] lbProbeValueX1 = new string[] { "Tasterkonstante", "Probe value" };
        public readonly string[] lbAussenmessung = new string[] { "Außenmessung: Istwert = Anzeigewert - Tasterkonstante", "External measurement: real value = displayed value - probe value" };
        /// <summary>
        /// lbProbeValue2X1 holds the caption for a second probe value and matches the settings
        /// entry rbtnProbeValue2MFP further down.
        /// </summary>
        public readonly string[] lbProbeValue2X1 = new string[] { "Tasterkonstante", "Probe value" };
        /// <summary>
        /// The base-point correction notice goes with a password caption (lbPasswortAdj) and a
        /// confirm caption (btnOpenAdjX1), the same pattern as the service and factory-reset steps.
        /// </summary>
        public readonly string[] tbAdjustmentX1 = new string[] { "𝗦𝘁ü𝘁𝘇𝗽𝘂𝗻𝗸𝘁𝗸𝗼𝗿𝗿𝗲𝗸𝘁𝘂𝗿\r\nDie Stützpunktkorrektur ist nur für unterwiesenes Personal der Nordhain Messtechnik AG zugänglich.", "𝗕𝗮𝘀𝗲 𝗽𝗼𝗶𝗻𝘁 𝗰𝗼𝗿𝗿𝗲𝗰𝘁𝗶𝗼𝗻\r\nThe base point correction is only available for the instructed personnel of Nordhain Messtechnik AG." };
        public readonly string[] lbPasswortAdj = new string[] { "Passwort", "Password" };
        public readonly string[] btnOpenAdjX1 = new string[] { "Bestätigen", "Confirm" };
        /// <summary>
        /// The Y1 block mirrors the X1 fields in the same order, with names ending in Y1. The grid
        /// help differs: it describes TTL signals after interpolation.
        /// </summary>
        public readonly string[] lbNameY1TB = new string[] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] lbPresetY1 = new string[] { "Preset", "Preset" };
        public readonly string[] tbBerechnungY1 = new string[] { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)", "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffY1 = new string[] { "Faktor", "Coefficient" };
        public readonly string[] tbBordersY1 = new string[] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige.", "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀 \r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderY1 = new string[] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderY1 = new string[] { "obere Toleranz", "Upper tolerance" };
        /// <summary>
        /// The Y1 and Y2 grid paragraphs state the same 0.01–999.99 μm range and the same 8 μm
        /// example. They differ from the X1 paragraph only in signal type and in whether the period
        /// is counted before or after interpolation.
        /// </summary>
        public readonly string[] tbDefGridY1 = new string[] { "Der eingestellte Wert für inkrementelle TTL-Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝗻𝗮𝗰𝗵 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nNordhain Messtechnik Messsysteme haben eine Periode von 8μm (0,008mm).", "The set value for incremental TTL probes corresponds to the distance in μm per period (raster constant) of the transducer  𝗮𝗳𝘁𝗲𝗿 𝘁𝗵𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nNordhain Messtechnik measuring systems have a step of 8μm (0.008mm)." };
        public readonly string[] lbGridY1 = new string[] { "Periode", "Grid" };
        public readonly string[] tbRefPointY1 = new string[] { "Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde.", "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected." };
        public readonly string[] lbRefPntY1 = new string[] { "Referenzpunkt aus", "Reference point off" };
        /// <summary>
        /// The Y2 block repeats the Y1 fields one for one with names ending in Y2.
        /// </summary>
        public readonly string[] lbNameY2TB = new string[] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] lbPresetY2 = new string[] { "Preset", "Preset" };
        public readonly string[] tbBerechnungY2 = new string[] { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)", "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffY2 = new string[] { "Faktor", "Coefficient" };
        public readonly string[] tbBordersY2 = new string[] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige.", "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderY2 = new string[] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderY2 = new string[] { "obere Toleranz", "Upper tolerance" };
        public readonly string[] tbDefGridY2 = new string[] { "Der eingestellte Wert für inkrementelle TTL-Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝗻𝗮𝗰𝗵 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nNordhain Messtechnik Messsysteme haben eine Periode von 8μm (0,008mm).", "The set value for incremental TTL probes corresponds to the distance in μm per period (raster constant) of the transducer  𝗮𝗳𝘁𝗲𝗿 𝘁𝗵𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nNordhain Messtechnik measuring systems have a step of 8μm (0.008mm)." };
        public readonly string[] lbGridY2 = new string[] { "Periode", "Grid" };
        public readonly string[] tbRefPointY2 = new string[] { "Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde.", "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected." };
        public readonly string[] lbRefPntY2 = new string[] { "Referenzpunkt aus", "Reference point off" };
        /// <summary>
        /// The A block holds only the description, calculation help, coefficient and tolerance
        /// entries. Its calibration text (tbKalibrierung) appears further down.
        /// </summary>
        public readonly string[] lbNameATB = new string[] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] tbBerechnungA = new string[] { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)", "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffA = new string[] { "Faktor", "Coefficient" };
        public readonly string[] tbBordersA = new string[] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige.", "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderA = new string[] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderA = new string[] { "obere Toleranz", "Upper tolerance" };
        /// <summary>
        /// Device and program information captions. The values they label are not stored in this
        /// class.
        /// </summary>
        public readonly string[] lbDeviceInformation = new string[] { "Geräteinformationen", "Device information" };
        public readonly string[] lbDeviceName = new string[] { "Gerätekennung", "Device identification" };
        public readonly string[] lbSerialnumber = new string[] { "Seriennummer", "Serial number" };
        public readonly string[] lbFirmwareVersion = new string[] { "Firmware Version", "Firmware version" };
        public readonly string[] lbPrograminformation = new string[] { "Programinformationen", "Program information" };
        public readonly string[] lbVersion = new string[] { "Version", "Version" };
        /// <summary>
        /// Both legal paragraphs use "\r\n" to separate lines. Each pair starts a new line only
        /// where the text goes into an element that shows multiple lines. The strings are stored
        /// exactly as written, including spaces before line breaks.
        /// </summary>
        public readonly string[] tbRights = new string[] { "Copyright 2017 Nordhain Messtechnik AG\r\nWeitergabe sowie Vervielfältigung des Programs und aller zugehörigen Dokumente, Verwertung und Mitteilung des Inhalts sind verboten, soweit nicht ausdrücklich schriftlich durch Nordhain Messtechnik AG gestattet. Zuwiderhandlungen verpflichten zum Schadenersatz. Alle Rechte für den Fall der Patent-, Gebrauchsmuster- oder Geschmacksmustereintragung vorbehalten.", "Copyright 2017 Nordhain Messtechnik AG\r\nPassing on as well as duplication of the program and all related documents, exploitation and communication of the contents are prohibited unless expressly permitted in writing by Nordhain Messtechnik AG. Contraventions shall require compensation. All rights reserved in the case of patent, utility model or taste sample registration." };
        public readonly string[] tbImpressum = new string[] { "𝗜𝗺𝗽𝗿𝗲𝘀𝘀𝘂𝗺\r\nNordhain Messtechnik AG\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 000 000-0\r\nTelefax: +49 000 000-100\r\nE-Mail: info@nordhain-messtechnik.example\r\nInternet: http://www.nordhain-messtechnik.example \r\nVertretungsberechtigte Geschäftsführer:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nRegistergericht: Amtsgericht Musterstadt\r\nRegisternummer: HRB 000000\r\nUmsatzsteuer-Identifikationsnummer gemäß § 27 a Umsatzsteuergesetz: DE 000000000", "𝗜𝗺𝗽𝗿𝗶𝗻𝘁\r\nNordhain Messtechnik AG\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 000 000-0\r\nTelefax: +49 000 000-100\r\nE-Mail: info@nordhain-messtechnik.example\r\nInternet: http://www.nordhain-messtechnik.example \r\nAuthorized representatives:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nCourt of Registry: District Court Musterstadt\r\nRegistration number: HRB 000000\r\nVAT identification number according to § 27a Sales tax law DE 000000000 " };
        /// <summary>
        /// RefOff has the same words as lbRefPntX1, lbRefPntY1 and lbRefPntY2, and RefOn gives the
        /// opposite state. Keep the four "off" arrays worded alike if either state text changes.
        /// </summary>
        public readonly string[] RefOn = new string[] { "Referenzpunkt an", "Reference point on" };
        public readonly string[] RefOff = new string[] { "Referenzpunkt aus", "Reference point off" };
        /// <summary>
        /// The four trigger choices for data transfer are manual, the F9 key, a timer in seconds,
        /// and an external trigger. The timer choice goes with lbTimeStep, and msgBTimeStep further
        /// down asks for that interval in whole seconds.
        /// </summary>
        public readonly string[] cbiMan = new string[] { "manuell", "manually" };
        public readonly string[] cbiKeyboard = new string[] { "Tastatur \"F9\"", "Keyboard \"F9\"" };
        public readonly string[] cbiTimer = new string[] { "Timer (s)", "Timer (s)" };
        public readonly string[] cbiExtTrigger = new string[] { "ext. Trigger", "ext. Trigger" };
        /// <summary>
        /// The hint texts that follow come in sets per channel: zero, preset, clear, preset value
        /// and disable for X1, Y1 and Y2. Channel A has zero, clear and disable only, with no
        /// preset entries.
        /// </summary>
        public readonly string[] ttlbMeas = new string[] { "Tippen Sie hier um Ihre Messwerte an Excel zu übertragen.", "Tap here to transfer your measured values to Excel." };
        public readonly string[] ttbtnSetZeroX1 = new string[] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefX1 = new string[] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrX1 = new string[] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnPreShortX1 = new string[] { "Preset-Wert", "Preset value" };
        public readonly string[] ttbtnChX1Dis = new string[] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttbtnSelect = new string[] { "Ändert die gewünschte Messart", "Changes the measurement type" };
        public readonly string[] ttbtnSetZeroY1 = new string[] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefY1 = new string[] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrY1 = new string[] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnChY1Dis = new string[] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttbtnPreShortY1 = new string[] { "Preset-Wert", "Preset value" };
        public readonly string[] ttbtnSetZeroY2 = new string[] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefY2 = new string[] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrY2 = new string[] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnChY2Dis = new string[] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttbtnPreShortY2 = new string[] { "Preset-Wert", "Preset value" };
        /// <summary>
        /// Scale down and scale up texts for the analog display's resolution, worded as opposites.
        /// </summary>
        public readonly string[] ttbtnScaleDown = new string[] { "Verringert die Auflösung der Analoganzeige", "Decreases the resolution of the analog display" };
        public readonly string[] ttbtnScaleUp = new string[] { "Erhöht die Auflösung der Analoganzeige", "Increases the resolution of the analog display" };
        public readonly string[] ttbtnSetZeroA = new string[] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnClrA = new string[] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnChADis = new string[] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttlbConStateColor = new string[] { "Connect/ Disconnect", "Connect/ Disconnect" };
        /// <summary>
        /// The automatic choice warns that the generated spreadsheet is not saved by itself. The
        /// manual choice says recording starts at the row/column address set with the Zeilenadresse
        /// fields.
        /// </summary>
        public readonly string[] ttrbtnExcelMod = new string[] { "Erstellt automatisch eine neue Excel Datei mit definierter Kopfzeile. (Achtung: Die Datei muss manuell gespeichert werden!)", "Automatically creates a new Excel file with a defined header. (Attention: The file must be saved manually!)" };
        public readonly string[] ttrbtnExcelMan = new string[] { "Öffnen Sie eine bereits bestehende Datei. Die Datenaufzeichnung beginnt an der eingestellten Zeilenadresse.", "Open an existing file. Data recording begins at the specified line address." };
        /// <summary>
        /// Both hints move channel A's value by the amount picked in a drop-down, in micrometres.
        /// For example, choosing 5 and pressing the rise button once raises the value by 5 µm, or
        /// 0.005 mm.
        /// </summary>
        public readonly string[] ttbtnReduceChA = new string[] { "Senkt den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.", "Decreases the measured value of the selected channel by the amount in microns in the drop-down list." };
        public readonly string[] ttbtnRiseChA = new string[] { "Erhöht den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.", "Increases the measured value of the selected channel by the amount in microns in the drop-down list." };
        /// <summary>
        /// The calibration paragraph states a direct gain range of 0.5 to 1.5, so 1.2 falls inside
        /// it and 1.6 outside. It quotes the words "Senden"/"Send" and "Übernehmen"/"Accept".
        /// btnSaveCoeffChA holds exactly those words. btnSetCoeffChA holds "Übertragen" in German
        /// but "Send" in English. Changing either button's text means updating the quote in this
        /// paragraph to match.
        /// </summary>
        public readonly string[] tbKalibrierung = new string[] { "𝗞𝗮𝗹𝗶𝗯𝗿𝗶𝗲𝗿𝘂𝗻𝗴\r\nÜber dieses Menü lässt sich die Steigung (Gain) des Induktivtasters anpassen. Mit den Pfeiltasten erhöhen  oder senken Sie die Steigung um den in der Auswahlbox dargestellten Wert. Sie können auch einen Faktor im Bereich von 0,5 bis 1,5 direkt vorgeben (tragen Sie den Wert dafür in die Textbox ein). Bestätigen Sie den Faktor mit \"Senden\". Der Wert wird im Gerät fest eingespeichert wenn Sie \"Übernehmen\" drücken. Ansonsten wird der ursprüngliche Wert nach einem Neustart wiederhergestellt.", "𝗖𝗮𝗹𝗶𝗯𝗿𝗮𝘁𝗶𝗼𝗻\r\nThe gain of the inductive probe can be adjusted in this menu. Use the arrow keys to increase or decrease the gain by the vvalue shown in the selection box. You can also directly specify a factor in the range of 0.5 to 1.5 (enter the value in the text box). Confirm the factor \"Send\". The value is permanently stored in the device when you press \"Accept\". Otherwise, the original value is restored after a reboot." };
        public readonly string[] lbCoeffGain = new string[] { "Verstärkungsfaktor", "Gain-Coefficient" };
        public readonly string[] btnSetCoeffChA = new string[] { "Übertragen", "Send" };
        public readonly string[] lbStepGain = new string[] { "Step", "Step" };
        public readonly string[] btnSaveCoeffChA = new string[] { "Übernehmen", "Accept" };
        /// <summary>
        /// The two position headings give millimetres as the unit, one for channel A and one for
        /// channel X.
        /// </summary>
        public readonly string[] gbISTValueCal = new string[] { "Ist-Position Kanal A (mm)", "Real-Position Channel A (mm)" };
        public readonly string[] gbISTValueCHX = new string[] { "Ist-Position Kanal X (mm)", "Real-Position Channel X (mm)" };
        /// <summary>
        /// The fields from msgBLicence to msgBWrongPC hold message prompts rather than captions.
        /// Several end in a question, such as msgBReset and msgBIPCLE, and so read as yes/no
        /// prompts.
        /// </summary>
        public readonly string[] msgBLicence = new string[] { "Das Programm befindet sich derzeit im Demo-Modus. Sämtliche Menü-Funktionen sind gesperrt. Um vollen Zugriff auf alle Funktionen zu erhalten wenden Sie sich bitte an das Service Personal der Nordhain Messtechnik AG.", "The program is currently in demo mode. All menu functions are disabled. For full access to all functions, please contact the service staff of Nordhain Messtechnik AG." };
        public readonly string[] msgBError = new string[] { "Ungültige Eingabe!", "Invalid Input!" };
        public readonly string[] msgBNoDezimal = new string[] { "Keine gültige Dezimalzahl", "No valid decimal number" };
        public readonly string[] msgBRegSend = new string[] { "Alle Registerbefehle gesendet. Bitte starten Sie das Gerät neu!", "All register commands sent. Please restart the device!" };
        /// <summary>
        /// The prompt asks for whole seconds, so "5" fits its wording while "2.5" does not.
        /// </summary>
        public readonly string[] msgBTimeStep = new string[] { "Kein gültiger Zahlenwert als Zeitkonstante zur Datenübertragung eingetragen. Bitte geben Sie den Wert in ganzen Sekunden an.", "No valid numeric value entered as time constant for data transmission. Please enter the value in complete seconds." };
        /// <summary>
        /// The reset prompt warns that the factory settings may no longer match the connected
        /// measuring device before asking for confirmation.
        /// </summary>
        public readonly string[] msgBReset = new string[] { "Die PU41 wird auf Werkseinstellungen zurück gesetzt! Unter Umständen passen die Einstellungen nicht mehr zu Ihrem Messsgerät. Sind Sie sich sicher?", "The PU41 is reset to factory settings! The settings may no longer match your measuring device. Are you sure?" };
        public readonly string[] msgBNoChange = new string[] { "Es wurden keine Änderungen vorgenommen.", "No changes were made." };
        public readonly string[] msgBErrorExcelConfig = new string[] { "Fehler bei der Konfiguration des Excel-Files. Ist eine gültige Startadresse eingegeben (Zeile/ Spalte)?", "Error when configuring the Excel file. Is a valid start address entered (row / column)?" };
        public readonly string[] msgBCoeffError = new string[] { "Faktor konnte nicht angepasst werden.", "Factor could not be adjusted." };
        /// <summary>
        /// The prompt says resetting the error memory deletes all references.
        /// </summary>
        public readonly string[] msgBIPCLE = new string[] { "Es ist ein Fehler aufgetreten. Fehlerspeicher zurücksetzen? (Alle Referenzen werden gelöscht!)", "An error has occurred. Reset error? (All references are deleted!)" };
        /// <summary>
        /// msgSimpleServiceMenu covers the restricted service mode, and msgBWrongPC covers a
        /// rejected password. Both refer the user to the manufacturer's service staff.
        /// </summary>
        public readonly string[] msgSimpleServiceMenu = new string[] { "Der Service-Modus wurde im eingeschränkten Modus gestartet. Der volle Funktionsumfang ist nur für geschultes Personal der FA Nordhain Messtechnik verfügbar!", "Service mode started in restricted mode. The full range of functions is only available for trained staff at FA Nordhain Messtechnik!" };
        public readonly string[] msgBWrongPC = new string[] { "Falsches Passwort! Bitte wenden Sie sich an das Service Personal der Nordhain Messtechnik AG.", "Wrong password! Please contact the service staff of Nordhain Messtechnik AG." };
        /// <summary>
        /// Settings menu entries follow: temperature, service and factory settings, then the
        /// definition, resolution and grid entries for each channel.
        /// </summary>
        public readonly string[] rbtnTemperatur = new string[] { "Temperatur", "Temperature" };
        public readonly string[] rbtnService = new string[] { "Service", "Service" };
        public readonly string[] rbtnFactory = new string[] { "Werkseinstellungen", "Factory settings" };
        public readonly string[] rbtnDefinitionMFP = new string[] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionMFP = new string[] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridMFP = new string[] { "Raster", "Grid" };
        /// <summary>
        /// The X1 menu has two probe-value entries, rbtnProbeValue1MFP and rbtnProbeValue2MFP,
        /// while gbProbevalue holds the group heading "Tasterkonstante"/"Probevalue".
        /// </summary>
        public readonly string[] rbtnProbeValue1MFP = new string[] { "Messart / Tasterkonst.", "Mode / Probe value" };
        public readonly string[] gbProbevalue = new string[] { "Tasterkonstante", "Probevalue" };
        public readonly string[] rbtnProbeValue2MFP = new string[] { "Tasterkonstante 2", "Probe value 2" };
        public readonly string[] rbtnAdjustmentMFP = new string[] { "Stützpunktkorrektur", "Adjustment" };
        /// <summary>
        /// Definition, resolution and grid entries repeat for Y1 and Y2. A has definition,
        /// resolution and calibration but no grid entry.
        /// </summary>
        public readonly string[] rbtnDefinitionY1 = new string[] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionY1 = new string[] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridY1 = new string[] { "Raster", "Grid" };
        public readonly string[] rbtnDefinitionY2 = new string[] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionY2 = new string[] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridY2 = new string[] { "Raster", "Grid" };
        public readonly string[] rbtnDefinitionA = new string[] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionA = new string[] { "Auflösung", "Resolution" };
        public readonly string[] rbtnCalibrationA = new string[] { "Kalibrierung", "Calibration" };
        /// <summary>
        /// Six unit choices, each only in an X1 version. For reference, 1 in = 25.4 mm, 1 thou =
        /// 0.001 in = 25.4 µm, and 1 µin = 0.0254 µm, so the same length reads 1000 times larger in
        /// µm than in mm.
        /// </summary>
        public readonly string[] rbtnMX1 = new string[] { "Meter (m)", "meter (m)" };
        public readonly string[] rbtnMMX1 = new string[] { "Millimeter (mm)", "millimeter (mm)" };
        public readonly string[] rbtnUMX1 = new string[] { "Mikrometer (µm)", "micrometer (µm)" };
        public readonly string[] rbtnINCHX1 = new string[] { "Inch (in)", "inch (in)" };
        public readonly string[] rbtnMILX1 = new string[] { "1/1000 Inch (thou)", "thou inch (thou)" };
        public readonly string[] rbtnGaugeX1 = new string[] { "Mikro Inch (µin)", "micro inch (µin)" };
        /// <summary>
        /// TKlistID0 holds "Ohne"/"without". It is the only entry in this class for a list item.
        /// </summary>
        public readonly string[] TKlistID0 = new string[] { "Ohne", "without" };
        /// <summary>
        /// Button texts for the adjustment step: OK, new, cancel, edit and delete. btnAdjInsert_V1
        /// holds "Abbruch"/"Cancel", which differs from btnAdjInsert's "Neu"/"New" even though the
        /// names share a stem.
        /// </summary>
        public readonly string[] btnAdjOk = new string[] { "OK", "OK" };
        public readonly string[] btnAdjInsert = new string[] { "Neu", "New" };
        public readonly string[] btnAdjInsert_V1 = new string[] { "Abbruch", "Cancel" };
        public readonly string[] btnAdjEdit = new string[] { "Ändern", "Edit" };
        public readonly string[] btnAdjDelete = new string[] { "Entfernen", "Delete" };
    }
}
