/*
 * Keeps the program's fixed user-interface texts in German and English. Every field is a
 * two-element string array with index 0 in German and index 1 in English, so one language index
 * picks matching wording across all fields. An index outside 0 to 1 throws
 * IndexOutOfRangeException. The class holds data only: no methods, no shared state and no call
 * order to keep. Field names follow prefixes such as lb, tb, btn, rbtn, cB, gb, tt and msgB.
 * Several longer texts open with a heading written in Unicode bold letters, followed by \r\n.
 */
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Diagnostics;
using System.Threading;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Controls.Primitives;
using System.Windows.Input;
using System.Windows.Markup;
using WpfApplication1;

namespace WpfApplication1
{
    /// <summary>
    /// Every field is an instance field with an initializer, so each new frameUMP allocates its own
    /// copies of all arrays. readonly only blocks reassigning a field. The strings inside an array
    /// can still be replaced through their index, and every reader of that instance would then see
    /// the change.
    /// </summary>
    public class frameUMP
    {
        #region Conversion dictionaries
        /// <summary>
        /// Only some of the fields whose names start with tb contain \r\n line breaks. Captions
        /// such as this one are single-line in both languages.
        /// </summary>
        public readonly string[] tbTabMessen = new string[2] { "Messen", "Measure" };
            /// <summary>
            /// The tooltip text for this same name is kept separately in ttbtnSelect.
            /// </summary>
            public readonly string[] btnSelect = new string[2] {"Messart", "Type of measurement"};
        public readonly string[] tbTabSettings = new string[2] { "Einstellungen", "Settings" };
        public readonly string[] TabPU36SettingsGeneral = new string[2] { "Allgemein", "General" };
        public readonly string[] rbtnMotorparameterMFP = new string[2] { "Motorparameter", "Drive parameter" };
        /// <summary>
        /// The heading word is spelled with Unicode mathematical bold letters rather than plain
        /// letters with formatting. It looks bold in any font that has those glyphs, but a
        /// plain-text search for the same word will not match it. The \r\n pairs force line breaks
        /// wherever the text is shown, and the German element ends with a space before its closing
        /// quote.
        /// </summary>
        public readonly string[] tbBetriebsmodiMotor = new string[2] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nVerändern Sie diese Parameter nur mit Bedacht! Alle Parameter bis auf die Stromeinstellung gehen nach \r\neinem Neustart der Steuereinheit UMPmotion verloren. ", "𝗔𝗱𝘃𝗶𝗰𝗲 \r\nModify these parameters carefully! All parameters except for the current setting are lost \r\nafter a restart of the control unit UMPmotion." };
        /// <summary>
        /// Both languages name an acceleration coefficient here, which the field name alone does
        /// not say.
        /// </summary>
        public readonly string[] lbVelocity = new string[2] { "Beschleunigungsfaktor", "Acceleration coefficient" };
        public readonly string[] lbMicrosteps = new string[2] { "Mikroschritte", "Microsteps" };
        public readonly string[] lbCurrent = new string[2] { "Motorstrom", "Motor current" };
        public readonly string[] lbAutoOff = new string[2] { "Zeit bis AutoOff", "Auto Off time" };
        public readonly string[] lbStep_p2 = new string[2] { "Schrittweite für p2", "Stepwidth p2" };
        public readonly string[] lbInitDrive = new string[2] { "Initialisierungsfahrt wiederholen / Messsystem neu referenzieren", "Re-Start initialization / referencing measuring system" };
        /// <summary>
        /// Both elements read the same, yet the array still has two entries, so the language index
        /// works exactly as for translated pairs. The same holds for the following button captions
        /// down to btnSetInitDrive.
        /// </summary>
        public readonly string[] btnSetVel = new string[2] { "Set", "Set" };
        public readonly string[] btnSetMicrosteps = new string[2] { "Set", "Set" };
        public readonly string[] btnSetCur = new string[2] { "Set", "Set" };
        public readonly string[] btnSetAutoOff = new string[2] { "Set", "Set" };
        public readonly string[] btnSetStep_p2 = new string[2] { "Set", "Set" };
        public readonly string[] btnSetInitDrive = new string[2] { "Start", "Start" };
        public readonly string[] rbtnDigMessmittelMFP = new string[2] { "Digitale Messmittel", "Digital instruments" };
        /// <summary>
        /// Like tbBetriebsmodiMotor, both elements open with a bold Unicode heading line. The body
        /// then refers to a selection menu of supported devices.
        /// </summary>
        public readonly string[] tbDigitMess = new string[2] { "𝗗𝗶𝗴𝗶𝘁𝗮𝗹𝗲 𝗠𝗲𝘀𝘀𝗺𝗶𝘁𝘁𝗲𝗹\r\nÜber den hinteren RS232 Anschluss können verschiedene digitale Messmittel angeschlossen werden. Die unterstützten Messmittel sind im unteren Auswahl-Menü aufgelistet.", "𝗗𝗶𝗴𝗶𝘁𝗮𝗹 𝗺𝗲𝗮𝘀𝘂𝗿𝗶𝗻𝗴 𝗶𝗻𝘀𝘁𝗿𝘂𝗺𝗲𝗻𝘁𝘀\r\nVarious digital measuring devices can be connected via the rear RS232 connection. The supported measuring devices are listed in the lower selection menu." };
        public readonly string[] lbTypDigit = new string[2] { "Typ", "Type" };
        public readonly string[] btnDigVal = new string[2] { "Show", "Show" };
        public readonly string[] rbtnExcelMFP = new string[2] { "Excel Transfer", "Excel transfer" };
        /// <summary>
        /// The escaped quotes put literal quotation marks around the value name. The two languages
        /// spell that name differently, with and without a space before the slash, so any search
        /// for the label must use the active language's wording.
        /// </summary>
        public readonly string[] tbHinweisExcel = new string[2] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nDie Datenübernahme kann durch klicken auf den Messwert \"X1/ Messsystem\" ausgelöst werden.\r\nSoll die Excel-Datei automatisch generiert werden oder soll eine bereits bestehende Datei verwendet werden?", "𝗡𝗼𝘁𝗲\r\nThe data transfer can be triggered by clicking on the measured value \"X1 / measuring system\".\r\nIs the Excel file to be generated automatically or should an existing file be used?" };
        public readonly string[] rbtnExcelMod = new string[2] { "Automatisch", "Automatic" };
        public readonly string[] rbtnExcelMan = new string[2] { "Manuell", "Manually" };
        public readonly string[] tbTrigger = new string[2] { "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nWie soll die Datenübernahme ausgelöst werden.", "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHow should the data transfer be triggered?" };
        public readonly string[] lbTyp1 = new string[2] { "Typ", "Type" };
        public readonly string[] lbTimeStep = new string[2] { "Zeit (s)", "Time (s)" };
        /// <summary>
        /// The body gives the address as column by row. lbSpalte and lbZeile, which follow, hold
        /// the two captions in that same order.
        /// </summary>
        public readonly string[] tbZeilenadresse = new string[2] { "𝗭𝗲𝗶𝗹𝗲𝗻𝗮𝗱𝗿𝗲𝘀𝘀𝗲\r\nStartpunkt der Datenaufzeichnung (Spalte x Zeile)", "𝗔𝗱𝗱𝗿𝗲𝘀𝘀\r\nStarting point for data transfer (column x row)" };
        public readonly string[] lbSpalte = new string[2] { "Spalte", "Column" };
        public readonly string[] lbZeile = new string[2] { "Zeile", "Row" };
        public readonly string[] tbHinweisExport = new string[2] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nWenn Sie die Exportdaten bei geöffneter Excel-Datei ändern wird der Protokollkopf nicht automatisch angepasst!", "𝗡𝗼𝘁𝗲\r\nIf you change the export data while excel file is open, the header will not automatically adapted." };
        public readonly string[] gbExport = new string[2] { "Exportdaten", "Export data" };
        /// <summary>
        /// cBDigital repeats this text exactly but is a separate array, so editing one leaves the
        /// other unchanged.
        /// </summary>
        public readonly string[] cBX1 = new string[2] { "Messwert", "Measured value" };
        public readonly string[] cBX1_Min = new string[2] { "Minimalwert", "Minimum value" };
        public readonly string[] cBX1_Max = new string[2] { "Maximalwert", "Maximum value" };
        public readonly string[] lbMeasData = new string[2] { "Messdaten", "Measuring-Data" };
        public readonly string[] cBNr = new string[2] { "Nummer", "Number" };
        public readonly string[] cBTime = new string[2] { "Zeit", "Time" };
        public readonly string[] lbDigitExport = new string[2] { "Digitales Messmittel", "Digital measuring instruments" };
        public readonly string[] cBDigital = new string[2] { "Messwert", "Measured value" };
        /// <summary>
        /// tbServiceMode1 holds identical text in its own array, so changing an element here does
        /// not change that field. The bold heading is the same in both languages.
        /// </summary>
        public readonly string[] tbServiceMode = new string[2] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der Example Gauges GmbH zugänglich.", "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of Example Gauges GmbH." };
        public readonly string[] lbPasswort = new string[2] { "Passwort", "Password" };
        public readonly string[] btnConPC = new string[2] { "Bestätigen", "Confirm" };
        public readonly string[] tbServiceMode1 = new string[2] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der Example Gauges GmbH zugänglich.", "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of Example Gauges GmbH." };
        public readonly string[] btnDebug = new string[2] { "Debug-Modus", "Debug-mode" };
        /// <summary>
        /// Unlike the Service Mode texts, the bold heading here is translated along with the body.
        /// </summary>
        public readonly string[] tbFactory = new string[2] { "𝗪𝗲𝗿𝗸𝘀𝘇𝘂𝘀𝘁𝗮𝗻𝗱\r\nNutzen Sie diese Funktion nur wenn Sie sich absolut sicher sind. Sämtliche Einstellungen werden auf den Werkszustand zurück gesetzt.", "𝗙𝗮𝗰𝘁𝗼𝗿𝘆 𝗦𝗲𝘁𝘁𝗶𝗻𝗴𝘀\r\nUse this function only if you are absolutely sure. All settings are reset to the factory state." };
        public readonly string[] lbPassFactory = new string[2] { "Passwort", "Password" };
        public readonly string[] btnConFactory = new string[2] { "Bestätigen", "Confirm" };
        /// <summary>
        /// The bold heading also writes its digits as Unicode mathematical bold digits. The device
        /// name in the heading therefore will not match a search with plain digits, while the body
        /// uses plain digits for the same name.
        /// </summary>
        public readonly string[] tbSperre = new string[2] { "𝗣𝗮𝘀𝘀𝘄𝗼𝗿𝘁𝘀𝗽𝗲𝗿𝗿𝗲 𝗣𝗨𝟮𝟲\r\nSie können die Passwortsperre der PU26 aufheben oder zurücksetzen. Wenn Sie kein neues Passwort eingeben bleibt \r\ndas Passwort im Gerät erhalten.", "𝗣𝗮𝘀𝘀𝘄𝗼𝗿𝗱 𝗣𝗿𝗼𝘁𝗲𝗰𝘁𝗶𝗼𝗻 𝗣𝗨𝟮𝟲\r\nYou can cancel or reset the password lock on the PU26. If you do not enter a new password, \r\nthe password remains in the device." };
        public readonly string[] lbPassCode = new string[2] { "Passwort", "Password" };
        public readonly string[] btnPassCode = new string[2] { "Bestätigen", "Confirm" };
        public readonly string[] tbStartmenu = new string[2] { "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻ü\r\nStart Menü erneut beim nächsten Start erneut anzeigen.", "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻𝘂\r\nRestart the Start menu again at the next start." };
        public readonly string[] btnShowStartMenu = new string[2] { "Bestätigen", "Confirm" };
        /// <summary>
        /// lbNameX1TB1 and lbNameKey carry the same pair of texts, and all three are independent
        /// arrays.
        /// </summary>
        public readonly string[] lbNameX1TB = new string[2] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] lbPresetX1 = new string[2] { "Preset", "Preset" };
        public readonly string[] tbBerechnungX1 = new string[2] { "𝗠𝗲𝘀𝘀𝗿𝗶𝗰𝗵𝘁𝘂𝗻𝗴𝘀𝘂𝗺𝗸𝗲𝗵𝗿 \r\nÜber das Dropdown-Menü lässt sich die Messrichtung und der Kanal für den UMP3 festlegen.", "𝗗𝗶𝗿𝗲𝗰𝘁𝗶𝗼𝗻 𝗼𝗳 𝗺𝗲𝗮𝘀𝘂𝗿𝗲𝗺𝗲𝗻𝘁 \r\nUse the drop-down menu to specify the direction of measurement and the channel for the UMP3." };
        public readonly string[] lbCoeffX1 = new string[2] { "Faktor", "Coefficient" };
        /// <summary>
        /// Apart from the break after the heading, the long body has no \r\n, so any line wrapping
        /// is left to whatever displays the text.
        /// </summary>
        public readonly string[] tbBordersX1 = new string[2] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige.", "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderX1 = new string[2] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderX1 = new string[2] { "obere Toleranz", "Upper tolerance" };
        public readonly string[] lbNameX1TB1 = new string[2] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] lbNameKey = new string[2] { "Achsenbezeichnung", "Axle description" };
        public readonly string[] lbDeviceInformation = new string[2] { "Geräteinformationen", "Device information" };
        public readonly string[] lbDeviceName = new string[2] { "Gerätekennung", "Device identification" };
        public readonly string[] lbSerialnumber = new string[2] { "Seriennummer", "Serial number" };
        public readonly string[] lbFirmwareVersion = new string[2] { "Firmware Version", "Firmware version" };
        public readonly string[] lbPrograminformation = new string[2] { "Programinformationen", "Program information" };
        public readonly string[] lbVersion = new string[2] { "Version", "Version" };
        /// <summary>
        /// This entry has no bold heading. Its first line is plain text ending in \r\n, and the
        /// rest is one unbroken paragraph.
        /// </summary>
        public readonly string[] tbRights = new string[2] { "Copyright 2017 Example Gauges GmbH\r\nWeitergabe sowie Vervielfältigung des Programs und aller zugehörigen Dokumente, Verwertung und Mitteilung des Inhalts sind verboten, soweit nicht ausdrücklich schriftlich durch Example Gauges GmbH gestattet. Zuwiderhandlungen verpflichten zum Schadenersatz. Alle Rechte für den Fall der Patent-, Gebrauchsmuster- oder Geschmacksmustereintragung vorbehalten.", "Copyright 2017 Example Gauges GmbH\r\nPassing on as well as duplication of the program and all related documents, exploitation and communication of the contents are prohibited unless expressly permitted in writing by Example Gauges GmbH. Contraventions shall require compensation. All rights reserved in the case of patent, utility model or taste sample registration." };
        /// <summary>
        /// A block of short lines separated by \r\n. Apart from the heading and the labels, the
        /// lines match in both elements, and the English element ends with a trailing space.
        /// </summary>
        public readonly string[] tbImpressum = new string[2] { "𝗜𝗺𝗽𝗿𝗲𝘀𝘀𝘂𝗺\r\nExample Gauges GmbH\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 0000 000-0\r\nTelefax: +49 0000 000-100\r\nE-Mail: info@gauges.example\r\nInternet: http://www.gauges.example \r\nVertretungsberechtigte Geschäftsführer:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nRegistergericht: Amtsgericht Musterstadt\r\nRegisternummer: HRB 000000\r\nUmsatzsteuer-Identifikationsnummer gemäß § 27 a Umsatzsteuergesetz: DE 000000000", "𝗜𝗺𝗽𝗿𝗶𝗻𝘁\r\nExample Gauges GmbH\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 0000 000-0\r\nTelefax: +49 0000 000-100\r\nE-Mail: info@gauges.example\r\nInternet: http://www.gauges.example \r\nAuthorized representatives:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nCourt of Registry: District Court Musterstadt\r\nRegistration number: HRB 000000\r\nVAT identification number according to § 27a Sales tax law DE 000000000 " };

        /// <summary>
        /// This and the next three fields each hold one trigger choice caption: manual, the F9 key,
        /// a timer in seconds and an external trigger.
        /// </summary>
        public readonly string[] cbiMan = new string[2] { "manuell", "manually"};
        /// <summary>
        /// The escaped quotes make the key name appear in quotation marks in both languages.
        /// </summary>
        public readonly string[] cbiKeyboard = new string[2] { "Tastatur \"F9\"", "Keyboard \"F9\""};
        public readonly string[] cbiTimer = new string[2] { "Timer (s)", "Timer (s)" };
        public readonly string[] cbiExtTrigger = new string[2] { "ext. Trigger", "ext. Trigger" };

        // tooltips

        public readonly string[] ttlbMeas = new string[2] { "Tippen Sie hier um Ihre Messwerte an Excel zu übertragen.", "Tap here to transfer your measured values to Excel."};
        /// <summary>
        /// The X1, Y1, Y2 and A tooltip groups repeat the same wording per channel, each in its own
        /// array. A wording change has to be made in every group that should show it.
        /// </summary>
        public readonly string[] ttbtnSetZeroX1 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnSetRefX1 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position"};
        public readonly string[] ttbtnClrX1 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnPreShortX1 = new string[2] { "Preset-Wert", "Preset value"};
        public readonly string[] ttbtnChX1Dis = new string[2] { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttbtnSelect = new string[2] { "Ändert die gewünschte Messart", "Changes the measurement type"};
        public readonly string[] ttbtnSetZeroY1 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnSetRefY1 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position"};
        public readonly string[] ttbtnClrY1 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnChY1Dis = new string[2] { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttbtnPreShortY1 = new string[2] { "Preset-Wert", "Preset value"};
        public readonly string[] ttbtnSetZeroY2 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnSetRefY2 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position"};
        public readonly string[] ttbtnClrY2 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnChY2Dis = new string[2] { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttbtnPreShortY2 = new string[2] { "Preset-Wert", "Preset value"};
        /// <summary>
        /// This tooltip and ttbtnScaleUp mirror each other's wording for opposite directions.
        /// </summary>
        public readonly string[] ttbtnScaleDown = new string[2] { "Verringert die Auflösung der Analoganzeige", "Decreases the resolution of the analog display"};
        public readonly string[] ttbtnScaleUp = new string[2] { "Erhöht die Auflösung der Analoganzeige", "Increases the resolution of the analog display"};
        public readonly string[] ttbtnSetZeroA = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnClrA = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnChADis = new string[2] { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttlbConStateColor = new string[2] { "Connect/ Disconnect", "Connect/ Disconnect"};
        /// <summary>
        /// The parenthetical warning is part of the string itself, so it appears wherever this text
        /// is shown.
        /// </summary>
        public readonly string[] ttrbtnExcelMod = new string[2] { "Erstellt automatisch eine neue Excel Datei mit definierter Kopfzeile. (Achtung: Die Datei muss manuell gespeichert werden!)", "Automatically creates a new Excel file with a defined header. (Attention: The file must be saved manually!)"};
        public readonly string[] ttrbtnExcelMan = new string[2] { "Öffnen Sie eine bereits bestehende Datei. Die Datenaufzeichnung beginnt an der eingestellten Zeilenadresse.", "Open an existing file. Data recording begins at the specified line address."};
        /// <summary>
        /// The amount is described as coming from a drop-down list and is given in micrometres. The
        /// German uses the µm symbol where the English writes microns.
        /// </summary>
        public readonly string[] ttbtnReduceChA = new string[2] { "Senkt den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.", "Decreases the measured value of the selected channel by the amount in microns in the drop-down list."};
        public readonly string[] ttbtnRiseChA = new string[2] { "Erhöht den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.", "Increases the measured value of the selected channel by the amount in microns in the drop-down list."};

        // settings tooltips

        public readonly string[] tbKalibrierung = new string[2] { "𝗞𝗮𝗹𝗶𝗯𝗿𝗶𝗲𝗿𝘂𝗻𝗴\r\nÜber dieses Menü lässt sich die Steigung (Gain) des Induktivtasters anpassen. Mit den Pfeiltasten erhöhen  oder senken Sie die Steigung um den in der Auswahlbox dargestellten Wert. Sie können auch einen Faktor im Bereich von 0,5 bis 1,5 direkt vorgeben (tragen Sie den Wert dafür in die Textbox ein). Bestätigen Sie den Faktor mit \"Senden\". Der Wert wird im Gerät fest eingespeichert wenn Sie \"Übernehmen\" drücken. Ansonsten wird der ursprüngliche Wert nach einem Neustart wiederhergestellt.", "𝗖𝗮𝗹𝗶𝗯𝗿𝗮𝘁𝗶𝗼𝗻\r\nThe gain of the inductive probe can be adjusted in this menu. Use the arrow keys to increase or decrease the gain by the vvalue shown in the selection box. You can also directly specify a factor in the range of 0.5 to 1.5 (enter the value in the text box). Confirm the factor \"Send\". The value is permanently stored in the device when you press \"Accept\". Otherwise, the original value is restored after a reboot." };
       

            public readonly string[] lbCoeffGain = new string[2] { "Verstärkungsfaktor", "Gain-Coefficient" };
        /// <summary>
        /// The English captions here and in btnSaveCoeffChA, Send and Accept, are the button names
        /// quoted in the English calibration help text.
        /// </summary>
        public readonly string[] btnSetCoeffChA = new string[2] { "Übertragen", "Send" };
        public readonly string[] lbStepGain = new string[2] { "Step", "Step" };
        public readonly string[] btnSaveCoeffChA = new string[2] { "Übernehmen", "Accept"};

        /// <summary>
        /// The unit mm is fixed in the caption text in both languages, as in gbISTValueCHX.
        /// </summary>
        public readonly string[] gbISTValueCal = new string[2] { "Ist-Position Kanal A (mm)", "Real-Position Channel A (mm)" };
        public readonly string[] gbISTValueCHX = new string[2] { "Ist-Position Kanal X (mm)", "Real-Position Channel X (mm)" };

        //frameDebugMode message boxes
        public readonly string[] msgBError = new string[2] { "Ungültige Eingabe!", "Invalid Input!"};
        /// <summary>
        /// None of the message texts contains \r\n, so each shows as a single paragraph.
        /// </summary>
        public readonly string[] msgBNoDezimal = new string[2] { "Keine gültige Dezimalzahl", "No valid decimal number" };
        public readonly string[] msgBRegSend = new string[2] { "Alle Registerbefehle gesendet. Bitte starten Sie das Gerät neu!", "All register commands sent. Please restart the device!" };
        /// <summary>
        /// Asks for whole seconds, which fits the seconds unit in the lbTimeStep caption.
        /// </summary>
        public readonly string[] msgBTimeStep = new string[2] { "Kein gültiger Zahlenwert als Zeitkonstante zur Datenübertragung eingetragen. Bitte geben Sie den Wert in ganzen Sekunden an.", "No valid numeric value entered as time constant for data transmission. Please enter the value in complete seconds."};
        /// <summary>
        /// Phrased as a yes-or-no question, unlike most messages here, which state a result or an
        /// error.
        /// </summary>
        public readonly string[] msgBReset = new string[2] { "Die PU41 wird auf Werkseinstellungen zurück gesetzt! Unter Umständen passen die Einstellungen nicht mehr zu Ihrem Messsgerät. Sind Sie sich sicher?", "The PU41 is reset to factory settings! The settings may no longer match your measuring device. Are you sure?" };
        public readonly string[] msgBNoChange = new string[2] { "Es wurden keine Änderungen vorgenommen.", "No changes were made." };
        public readonly string[] msgBLicence = new string[2] { "Das Programm befindet sich derzeit im Demo-Modus. Sämtliche Menü-Funktionen sind gesperrt. Um vollen Zugriff auf alle Funktionen zu erhalten wenden Sie sich bitte an das Service Personal der Example Gauges GmbH.", "The program is currently in demo mode. All menu functions are disabled. For full access to all functions, please contact the service staff of Example Gauges GmbH."};
        public readonly string[] msgBErrorExcelConfig = new string[2] { "Fehler bei der Konfiguration des Excel-Files. Ist eine gültige Startadresse eingegeben (Zeile/ Spalte)?", "Error when configuring the Excel file. Is a valid start address entered (row / column)?"};
        public readonly string[] msgBCoeffError = new string[2] { "Faktor konnte nicht angepasst werden.", "Factor could not be adjusted." };
        /// <summary>
        /// Also phrased as a question, and it warns that accepting deletes all references.
        /// </summary>
        public readonly string[] msgBIPCLE = new string[2] { "Es ist ein Fehler aufgetreten. Fehlerspeicher zurücksetzen? (Alle Referenzen werden gelöscht!)", "An error has occurred. Reset error? (All references are deleted!)"};
        public readonly string[] msgSimpleServiceMenu = new string[2] { "Der Service-Modus wurde im eingeschränkten Modus gestartet. Der volle Funktionsumfang ist nur für geschultes Personal der FA Example Gauges verfügbar!", "Service mode started in restricted mode. The full range of functions is only available for trained staff at FA Example Gauges!" };
        public readonly string[] msgBWrongPC = new string[2] { "Falsches Passwort! Bitte wenden Sie sich an das Service Personal der Example Gauges GmbH.", "Wrong password! Please contact the service staff of Example Gauges GmbH."};
        public readonly string[] msgBOuterDim = new string[2] { "Wert außerhalb der zulässigen Toleranzen!", "Value outside the permissible tolerances!"};
        
            // Temperature
            public readonly string[] rbtnTemperatur = new string[2] { "Temperatur", "Temperature"};
        // Service
        public readonly string[] rbtnService = new string[2] { "Service", "Service"};
        // Factory Setting
        public readonly string[] rbtnFactory = new string[2] { "Werkseinstellungen", "Factory settings"};

        // UMP-Main frame
        // general
        public readonly string[] rbtnDefinitionMFP = new string[2] { "Definition", "Definition"};
        /// <summary>
        /// The channel groups for Y1, Y2 and A repeat the Definition and Resolution captions as
        /// separate arrays.
        /// </summary>
        public readonly string[] rbtnResolutionMFP = new string[2] { "Auflösung", "Resolution"};
        public readonly string[] rbtnGridMFP = new string[2] { "Raster", "Grid"};
        public readonly string[] rbtnProbeValue1MFP = new string[2] { "Messart / Tasterkonst.", "Mode / Probe value" };
        public readonly string[] gbProbevalue = new string[2] { "Tasterkonstante", "Probevalue" };
        public readonly string[] rbtnProbeValue2MFP = new string[2] { "Tasterkonstante 2", "Probe value 2" };
        public readonly string[] rbtnAdjustmentMFP = new string[2] { "Stützpunktkorrektur", "Adjustment" };

        // channel: Y1
        public readonly string[] rbtnDefinitionY1 = new string[2] { "Definition", "Definition"};
        public readonly string[] rbtnResolutionY1 = new string[2] { "Auflösung", "Resolution"};
        public readonly string[] rbtnGridY1 = new string[2] { "Raster", "Grid"};

        // channel: Y2
        public readonly string[] rbtnDefinitionY2 = new string[2] { "Definition", "Definition"};
        public readonly string[] rbtnResolutionY2 = new string[2] { "Auflösung", "Resolution"};
        public readonly string[] rbtnGridY2 = new string[2] { "Raster", "Grid"};

        // channel A
        public readonly string[] rbtnDefinitionA = new string[2] { "Definition", "Definition"};
        /// <summary>
        /// Channel A pairs Definition and Resolution with Calibration instead of Grid.
        /// </summary>
        public readonly string[] rbtnResolutionA = new string[2] { "Auflösung", "Resolution"};
        public readonly string[] rbtnCalibrationA = new string[2] { "Kalibrierung", "Calibration"};

        // channel X1
        public readonly string[] rbtnMX1 = new string[2] { "Meter (m)", "meter (m)" };
        /// <summary>
        /// Unit captions for channel X1, from metre down to micro inch. The English elements start
        /// in lower case, while the German ones start with a capital letter or a digit.
        /// </summary>
        public readonly string[] rbtnMMX1 = new string[2] { "Millimeter (mm)", "millimeter (mm)" };
        public readonly string[] rbtnUMX1 = new string[2] { "Mikrometer (µm)", "micrometer (µm)" };
        public readonly string[] rbtnINCHX1 = new string[2] { "Inch (in)", "inch (in)" };
        public readonly string[] rbtnMILX1 = new string[2] { "1/1000 Inch (thou)", "thou inch (thou)" };
        /// <summary>
        /// Despite the field name, the text names the micro inch unit.
        /// </summary>
        public readonly string[] rbtnGaugeX1 = new string[2] { "Mikro Inch (µin)", "micro inch (µin)"};

           

        //Tastkonstanten
        public readonly string[] TKlistID0 = new string[2] { "Ohne", "without" };

        // Adjustment-Flags
        public readonly string[] btnAdjOk = new string[2] { "OK", "OK" };
        /// <summary>
        /// btnAdjInsert_V1 shares this base name with a _V1 suffix but holds cancel wording rather
        /// than new.
        /// </summary>
        public readonly string[] btnAdjInsert = new string[2] { "Neu", "New" };
        public readonly string[] btnAdjInsert_V1 = new string[2] { "Abbruch", "Cancel" };
        public readonly string[] btnAdjEdit = new string[2] { "Ändern", "Edit" };
        public readonly string[] btnAdjDelete = new string[2] { "Entfernen", "Delete" };

        public readonly string[] NameKeyboard = new string[2] { "Tastatur", "Keyboard" };

        #endregion
    }
}
