/*
 * Holds the program's user-interface texts as public readonly string arrays. Every array has
 * exactly two entries: the German text at index 0 and the English text at index 1. The class has
 * no methods. Each field is filled by its initializer when an instance is created, and nothing
 * here chooses a language; a caller reads one entry by index. Captions, tooltip texts and
 * message-box texts sit side by side, and many tooltip texts start with a bold heading line, then
 * \r\n, then the body. A new text is added as another two-entry array in the same
 * German-then-English order.
 */
using System;

namespace WpfApplication1
{
    /// <summary>
    /// The fields are instance fields, not static, so each new instance builds its own set of
    /// arrays with the same contents. readonly stops the field from being pointed at a different
    /// array after construction; the strings themselves are read by index.
    /// </summary>
    public class framePU42
    {

        #region Umlaute

        /// <summary>
        /// The tab captions follow the rule every field here keeps: index 0 is German and index 1
        /// is English. Reading index 2 or higher throws IndexOutOfRangeException, because no array
        /// has more than two entries.
        /// </summary>
        public readonly string[] tbTabMessen = new string[] { "Messen", "Measure" };
        public readonly string[] tbTabSettings = new string[] { "Einstellungen", "Settings" };



        /// <summary>
        /// Caption for the general page of the settings tab.
        /// </summary>
        public readonly string[] TabPU36SettingsGeneral = new string[] { "Allgemein", "General" };
        
        /// <summary>
        /// Caption for the digital-instrument choice. Its tooltip text follows in tbDigitMess: a
        /// bold heading line, then an explanation of the rear RS232 connection and the device list
        /// below it.
        /// </summary>
        public readonly string[] rbtnDigMessmittelMFP = new string[] { "Digitale Messmittel", "Digital instruments" };
        //ToolTip
        public readonly string[] tbDigitMess = new string[]{"𝗗𝗶𝗴𝗶𝘁𝗮𝗹𝗲 𝗠𝗲𝘀𝘀𝗺𝗶𝘁𝘁𝗲𝗹\r\n" +
                                                            "Über den hinteren RS232 Anschluss können verschiedene digitale Messmittel angeschlossen werden. Die unterstützten Messmittel sind im unteren Auswahl-Menü aufgelistet.",
                                                            "𝗗𝗶𝗴𝗶𝘁𝗮𝗹 𝗺𝗲𝗮𝘀𝘂𝗿𝗶𝗻𝗴 𝗶𝗻𝘀𝘁𝗿𝘂𝗺𝗲𝗻𝘁𝘀\r\n" +
                                                            "Various digital measuring devices can be connected via the rear RS232 connection. The supported measuring devices are listed in the lower selection menu." };


        /// <summary>
        /// lbTypDigit and lbTyp1 further down hold the same pair but are separate arrays, so
        /// changing one leaves the other unchanged.
        /// </summary>
        public readonly string[] lbTypDigit = new string[] { "Typ", "Type" };
        /// <summary>
        /// Both entries are the English word, so this caption reads the same whichever index is
        /// used.
        /// </summary>
        public readonly string[] btnDigVal = new string[] { "Show", "Show" };



        /// <summary>
        /// Caption for the external-trigger choice. The two tooltip arrays after it each begin with
        /// a bold heading, and tbDescriptionPrintMode explains latch versus push when the print key
        /// or foot switch is pressed.
        /// </summary>
        public readonly string[] rbtnExtTriggerMFP = new string[] { "Externer Trigger", "External trigger" };
        //ToolTip
        public readonly string[] tbDescriptionPrintMode = new string[]{"𝗣𝗿𝗶𝗻𝘁 𝗠𝗼𝗱𝗲\r\n" +
                                                                        "Dieser Menüpunkt definiert, ob die aktuellen Messwerte beim Bestätigen der Print-Taste oder des Fußschalters gespeichert (Latch) oder über die USB-Schnittstelle sofort (Push) ausgegeben werden sollen.",
                                                                        "𝗣𝗿𝗶𝗻𝘁 𝗠𝗼𝗱𝗲\r\n" +
                                                                        "This menu item defines whether the current measured values are to be stored (latched) or immediately sent via USB (push) when the print key or the foot switch is pressed."};
        /// <summary>
        /// Tooltip for how the system reacts to a foot-switch trigger signal. The bold heading
        /// letters are Unicode mathematical bold characters outside the Basic Multilingual Plane.
        /// In .NET each of them takes two UTF-16 chars, so Length and Substring count them twice.
        /// </summary>
        public readonly string[] tbExternerTrigger = new string[]{  "𝗘𝘅𝘁𝗲𝗿𝗻𝗲𝗿 𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\n" +
                                                            "Hier kann die Systemreaktion bei einem Triggersignal (Fußschalter) eingestellt werden.",
                                                            "𝗘𝘅𝘁𝗲𝗿𝗻𝗮𝗹 𝘁𝗿𝗶𝗴𝗴𝗲𝗿\r\n" +
                                                             "The system reaction can be set during a trigger signal (foot switch)."};


        /// <summary>
        /// Both entries are equal, as with btnDigVal.
        /// </summary>
        public readonly string[] rbtnExcelMFP = new string[] { "Excel Transfer", "Excel Transfer" };
        /// <summary>
        /// Note for the Excel transfer. Escaped quotes wrap the measured-value label that starts
        /// the transfer, and \r\n splits heading, note and closing question. That question,
        /// automatic or existing file, is answered by the two choices labelled in rbtnExcelMod and
        /// rbtnExcelMan.
        /// </summary>
        public readonly string[] tbHinweisExcel = new string[]{ "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\n" +
                                                        "Die Datenübernahme kann durch klicken auf den Messwert \"X1/ Messsystem\" ausgelöst werden. Die Daten werden immer in das erste Tabellenblatt geschrieben! \r\n" +
                                                        "Soll die Excel-Datei automatisch generiert werden oder soll eine bereits bestehende Datei verwendet werden?",
                                                        "𝗡𝗼𝘁𝗲\r\n" +
                                                        "The data transfer can be triggered by clicking on the measured value \"X1 / measuring system\". The data is always written in the first worksheet!\r\n" +
                                                        "Is the Excel file to be generated automatically or should an existing file be used?"};
        /// <summary>
        /// Labels for the two Excel file choices. Their longer explanations are the tooltip texts
        /// ttrbtnExcelMod and ttrbtnExcelMan further down.
        /// </summary>
        public readonly string[] rbtnExcelMod = new string[] { "Automatisch", "Automatic" };
        public readonly string[] rbtnExcelMan = new string[] { "Manuell", "Manually" };


        /// <summary>
        /// Heading and question for how the data transfer is started. The choices offered in answer
        /// are worded in cbiMan, cbiKeyboard, cbiTimer and cbiExtTrigger further down.
        /// </summary>
        public readonly string[] tbTrigger = new string[]{ "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nWie soll die Datenübernahme ausgelöst werden.",
                                                   "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHow should the data transfer be triggered?"};
        public readonly string[] lbTyp1 = new string[] { "Typ", "Type" };
        /// <summary>
        /// The time label names seconds, the same unit as cbiTimer and as msgBTimeStep, which asks
        /// for whole seconds.
        /// </summary>
        public readonly string[] lbTimeStep = new string[] { "Zeit (s)", "Time (s)" };



        /// <summary>
        /// Tooltip for the start cell of the recording, given as column by row. lbSpalte and
        /// lbZeile label the two inputs, and btnSetExcelRow labels the confirm button.
        /// </summary>
        public readonly string[] tbZeilenadresse = new string[] {  "𝗭𝗲𝗶𝗹𝗲𝗻𝗮𝗱𝗿𝗲𝘀𝘀𝗲\r\n" +
                                                            "Startpunkt der Datenaufzeichnung (Spalte x Zeile)",
                                                            "𝗔𝗱𝗱𝗿𝗲𝘀𝘀\r\n" +
                                                            "Starting point for data transfer (column x row)" };


        public readonly string[] lbSpalte = new string[] { "Spalte", "Column" };
        public readonly string[] lbZeile = new string[] { "Zeile", "Row" };
        /// <summary>
        /// The pair Bestätigen/Confirm appears in btnSetExcelRow, btnConPC, btnConFactory and
        /// btnShowStartMenu as four separate arrays. Changing the wording everywhere means editing
        /// all four.
        /// </summary>
        public readonly string[] btnSetExcelRow = new string[] { "Bestätigen", "Confirm" };

        /// <summary>
        /// Warns that changing the export data while the Excel file is open does not update the
        /// header. The group caption for those export choices is gbExport.
        /// </summary>
        public readonly string[] tbHinweisExport = new string[] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nWenn Sie die Exportdaten bei geöffneter Excel-Datei ändern wird der Protokollkopf nicht automatisch angepasst!",
                                                          "𝗡𝗼𝘁𝗲\r\nIf you change the export data while excel file is open, the header will not automatically adapted." };

        public readonly string[] gbExport = new string[] { "Exportdaten", "Export data" };

        /// <summary>
        /// Label for the measuring-data part of the export choices.
        /// </summary>
        public readonly string[] lbMeasData = new string[] { "Messdaten", "Measuring-Data" };

        /// <summary>
        /// Check-box texts for the export columns: number, channel and time. cBA, cBA_Min and
        /// cBA_Max below add the measured value, the minimum and the maximum.
        /// </summary>
        public readonly string[] cBNr = new string[] { "Nummer", "Number" };
        public readonly string[] cBName = new string[] { "Kanal", "Channel" };
        public readonly string[] cBTime = new string[] { "Zeit", "Time" };


        /// <summary>
        /// Label for the channel currently shown.
        /// </summary>
        public readonly string[] lbNameA = new string[] { "Angezeigter Kanal", "Displayed channel" };

        public readonly string[] cBA = new string[] { "Messwert", "Measured value" };
        public readonly string[] cBA_Min = new string[] { "Minimalwert", "Minimum value" };
        public readonly string[] cBA_Max = new string[] { "Maximalwert", "Maximum value" };


        /// <summary>
        /// Temperature label and its note. The note tells the user that clicking a channel name
        /// renames the sensor.
        /// </summary>
        public readonly string[] lbNameTemp = new string[] { "Temperatur", "Temperature" };
        public readonly string[] tbHinweisTemperature = new string[] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\n" +
                                                                        "Klicken Sie auf die Kanalbezeichnung um den Namen des Sensors zu ändern.",
                                                                        "𝗡𝗼𝘁𝗲\r\n"+
                                                                        "Click on the channel name to change the name of the sensor."};
        /// <summary>
        /// The three lower-limit and three upper-limit labels, numbered 1 to 3, hold identical
        /// pairs. Each one is its own array, so a change in wording has to be made in every copy
        /// that should show it.
        /// </summary>
        public readonly string[] lbLowerT1 = new string[] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbLowerT2 = new string[] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbLowerT3 = new string[] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbUpperT1 = new string[] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] lbUpperT2 = new string[] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] lbUpperT3 = new string[] { "oberer Grenzwert", "Upper limit" };
        /// <summary>
        /// Both entries are the English word Open.
        /// </summary>
        public readonly string[] btnOpenTemp = new string[] { "Open", "Open" };

        /// <summary>
        /// Service-mode tooltip. tbServiceMode1 below holds the same two strings in a separate
        /// array.
        /// </summary>
        public readonly string[] tbServiceMode = new string[] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲 \r\nDer Service Mode ist nur für unterwiesenes Personal der Example Metrology Ltd zugänglich.",
                                                                "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲 \r\nThe service mode is only available for the instructed personnel of Example Metrology Ltd." };
        /// <summary>
        /// Password label for service-mode access. lbPassFactory holds the same pair for the
        /// factory-reset access.
        /// </summary>
        public readonly string[] lbPasswort = new string[] { "Passwort", "Password" };
        public readonly string[] btnConPC = new string[] { "Bestätigen", "Confirm" };


        /// <summary>
        /// Same texts as tbServiceMode, kept as a separate array, so the two can be edited apart.
        /// </summary>
        public readonly string[] tbServiceMode1 = new string[] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲 \r\nDer Service Mode ist nur für unterwiesenes Personal der Example Metrology Ltd zugänglich.",
                                                                "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲 \r\nThe service mode is only available for the instructed personnel of Example Metrology Ltd." };
        /// <summary>
        /// Captions for the service functions: reading error codes, debug mode and DTM
        /// configuration.
        /// </summary>
        public readonly string[] lbFehlercodes = new string[] { "Fehlercodes auslesen", "Read out error codes" };
        public readonly string[] btnDebug = new string[] { "Debug-Modus", "Debug-mode" };
        public readonly string[] btnDTM = new string[] { "DTM Konfiguration", "DTM Configuration" };


        /// <summary>
        /// Warning tooltip for the factory reset. msgBReset further down is the matching yes-or-no
        /// confirmation text.
        /// </summary>
        public readonly string[] tbFactory = new string[] { "𝗪𝗲𝗿𝗸𝘀𝘇𝘂𝘀𝘁𝗮𝗻𝗱\r\nNutzen Sie diese Funktion nur wenn Sie sich absolut sicher sind. Sämtliche Einstellungen werden auf den Werkszustand zurück gesetzt.",
                                                            "𝗙𝗮𝗰𝘁𝗼𝗿𝘆 𝗦𝗲𝘁𝘁𝗶𝗻𝗴𝘀\r\nUse this function only if you are absolutely sure. All settings are reset to the factory state."};
        public readonly string[] lbPassFactory = new string[] { "Passwort", "Password" };
        public readonly string[] btnConFactory = new string[] { "Bestätigen", "Confirm" };



        /// <summary>
        /// Tooltip asking to show the start menu again at the next start. btnShowStartMenu labels
        /// its confirm button.
        /// </summary>
        public readonly string[] tbStartmenu = new string[] { "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻ü\r\nStart Menü erneut beim nächsten Start erneut anzeigen.",
                                                               "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻𝘂 \r\nRestart the Start menu again at the next start."};
        public readonly string[] btnShowStartMenu = new string[] { "Bestätigen", "Confirm" };

        /// <summary>
        /// Caption for the channel settings tab.
        /// </summary>
        public readonly string[] TabPU36SettingsA = new string[] { "Kanal", "Channel" };


        /// <summary>
        /// Tooltip for the calculation factor of the displayed channel. lbCoeffA labels its input
        /// field.
        /// </summary>
        public readonly string[] tbBerechnungA = new string[] { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\n" +
                                                        "Über das Eingabefeld lässt sich ein Berechnungsfaktor für den angezeigten Kanal definieren.",
                                                          "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nThe input field can be used to define a calculation factor for the displayed channel." };

        public readonly string[] lbCoeffA = new string[] { "Faktor", "Coefficient"};

        /// <summary>
        /// Tolerance tooltip built from several literals joined with +. The spaces at the start or
        /// end of the pieces are what separates the sentences; if one is dropped, two sentences run
        /// together.
        /// </summary>
        public readonly string[] tbBordersA = new string[] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\n" +
                                                    "In diesem Menü können Toleranzgrenzen definiert werden. " +
                                                    "Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren." +
                                                    " Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige.",
                                                    "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. "+
                                                    "These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };

        /// <summary>
        /// Labels for the two tolerance inputs described in tbBordersA.
        /// </summary>
        public readonly string[] lbLowerBorderA = new string[] { "untere Toleranz", "Lower tolerance" };

        public readonly string[] lbUpperBorderA = new string[] { "obere Toleranz", "Upper tolerance" };

        /// <summary>
        /// Labels for the device-information block: group title, identification, serial number and
        /// firmware version.
        /// </summary>
        public readonly string[] lbDeviceInformation = new string[] { "Geräteinformationen", "Device information" };
        public readonly string[] lbDeviceName = new string[] { "Gerätekennung", "Device identification" };
        public readonly string[] lbSerialnumber = new string[] { "Seriennummer", "Serial number" };
        public readonly string[] lbFirmwareVersion = new string[] { "Firmware Version", "Firmware version" };

        /// <summary>
        /// Labels for the program-information block: title and version.
        /// </summary>
        public readonly string[] lbPrograminformation = new string[] { "Programminformationen", "Program information" };
        public readonly string[] lbVersion = new string[] { "Version", "Version" };
        /// <summary>
        /// Legal notice in both languages. The first line is a short notice line, then \r\n, then
        /// the body text.
        /// </summary>
        public readonly string[] tbRights = new string[] { "Copyright 2017 Example Metrology Ltd\r\nWeitergabe sowie Vervielfältigung des Programs und aller zugehörigen Dokumente, Verwertung und Mitteilung des Inhalts sind verboten, soweit nicht ausdrücklich schriftlich durch Example Metrology Ltd gestattet. Zuwiderhandlungen verpflichten zum Schadenersatz. Alle Rechte für den Fall der Patent-, Gebrauchsmuster- oder Geschmacksmustereintragung vorbehalten.",
                                                            "Copyright 2017 Example Metrology Ltd\r\nPassing on as well as duplication of the program and all related documents, exploitation and communication of the contents are prohibited unless expressly permitted in writing by Example Metrology Ltd. Contraventions shall require compensation. All rights reserved in the case of patent, utility model or taste sample registration."};


        /// <summary>
        /// Imprint text in both languages. Each line is a separate literal ending in \r\n, so the
        /// text shows as a multi-line block; the lines are joined with + into one string per
        /// language.
        /// </summary>
        public readonly string[] tbImpressum = new string[] { "𝗜𝗺𝗽𝗿𝗲𝘀𝘀𝘂𝗺\r\n" +
                                                    "Example Metrology Ltd\r\n" +
                                                    "Musterstraße 1\r\n" +
                                                    "D-00000 Musterstadt\r\n" +
                                                    "Telefon: +49 0000 000-0\r\n" +
                                                    "Telefax: +49 0000 000-100\r\n" +
                                                    "E-Mail: info@metrology.example\r\n" +
                                                    "Internet: http://www.metrology.example \r\n" +
                                                    "Vertretungsberechtigte Geschäftsführer:\r\n" +
                                                    "Dr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\n" +
                                                    "Registergericht: Amtsgericht Musterstadt\r\n" +
                                                    "Registernummer: HRB 000000\r\n" +
                                                    "Umsatzsteuer-Identifikationsnummer gemäß § 27 a Umsatzsteuergesetz: DE 000000000", 
                                                   
                                                    "𝗜𝗺𝗽𝗿𝗶𝗻𝘁\r\n" +
                                                    "Example Metrology Ltd\r\n" +
                                                    "Musterstraße 1\r\n" +
                                                    "D-00000 Musterstadt\r\n" +
                                                    "Telefon: +49 0000 000-0\r\n" +
                                                    "Telefax: +49 0000 000-100\r\n" +
                                                    "E-Mail: info@metrology.example\r\n" +
                                                    "Internet: http://www.metrology.example \r\n" +
                                                    "Authorized representatives:\r\n" +
                                                    "Dr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\n" +
                                                    "Court of Registry: District Court Musterstadt\r\n"+
                                                    "Registration number: HRB 000000\r\n" +
                                                    "VAT identification number according to § 27a Sales tax law DE 000000000 "};

        /// <summary>
        /// Texts for the trigger choices: manual, keyboard key, timer in seconds and external
        /// trigger. Escaped quotes wrap the key name in cbiKeyboard.
        /// </summary>
        public readonly string[] cbiMan = new string[] { "manuell", "manually" };
        public readonly string[] cbiKeyboard = new string[] { "Tastatur \"F9\"", "Keyboard \"F9\"" };
        public readonly string[] cbiTimer = new string[] { "Timer (s)", "Timer (s)" };
        public readonly string[] cbiExtTrigger = new string[] { "ext. Trigger", "ext. Trigger" };

        /// <summary>
        /// Labels for the gain adjustment: the factor label, the send button, the step size and the
        /// button that keeps the value.
        /// </summary>
        public readonly string[] lbCoeffGain = new string[] { "Verstärkungsfaktor", "Gain-Coefficient" };
        public readonly string[] btnSetCoeffChA = new string[] { "Übertragen", "Send" };
        public readonly string[] lbStepGain = new string[] { "Step", "Step" };
        public readonly string[] btnSaveCoeffChA = new string[] { "Übernehmen", "Accept" };

        /// <summary>
        /// Group caption for the current position shown during calibration.
        /// </summary>
        public readonly string[] gbISTValueCal = new string[] { "Aktuelle Position", "Current Position" };

        /// <summary>
        /// Calibration tooltip built from pieces that begin with a space, so that the sentences
        /// stay apart when joined. The range 0.5 to 1.5 is stated only in this text; nothing in
        /// this class checks a value. The English text quotes Send and Accept, which are the
        /// English captions of btnSetCoeffChA and btnSaveCoeffChA, so renaming those buttons means
        /// editing this text too.
        /// </summary>
        public readonly string[] tbKalibrierung = new string[] { "𝗞𝗮𝗹𝗶𝗯𝗿𝗶𝗲𝗿𝘂𝗻𝗴\r\n" +
                                                          "Über dieses Menü lässt sich die Steigung (Gain) des Induktivtasters anpassen. Mit den Pfeiltasten erhöhen " +
                                                          " oder senken Sie die Steigung um den in der Auswahlbox dargestellten Wert." +
                                                          " Sie können auch einen Faktor im Bereich von 0,5 bis 1,5 direkt vorgeben (tragen Sie den Wert dafür in die Textbox ein)." +
                                                          " Bestätigen Sie den Faktor mit \"Senden\"." +
                                                          " Der Wert wird im Gerät fest eingespeichert wenn Sie \"Übernehmen\" drücken. Ansonsten wird der ursprüngliche Wert nach einem Neustart wiederhergestellt.",

                                                          "𝗖𝗮𝗹𝗶𝗯𝗿𝗮𝘁𝗶𝗼𝗻\r\n" +
                                                          "The gain of the inductive probe can be adjusted in this menu." +
                                                          " Use the arrow keys to increase or decrease the gain by the vvalue shown in the selection box." +
                                                          " You can also directly specify a factor in the range of 0.5 to 1.5 (enter the value in the text box)." +
                                                          " Confirm the factor \"Send\"." +
                                                          " The value is permanently stored in the device when you press \"Accept\". Otherwise, the original value is restored after a reboot."};
        //tooltip buttons
        public readonly string[] ttbtnScaleDown = new string[] { "Verringert die Auflösung der Analoganzeige", "Decreases the resolution of the analog display" };
        /// <summary>
        /// Button tooltip for raising the analog display resolution; ttbtnScaleDown just above is
        /// its counterpart.
        /// </summary>
        public readonly string[] ttbtnScaleUp = new string[] { "Erhöht die Auflösung der Analoganzeige", "Increases the resolution of the analog display" };
        /// <summary>
        /// Tooltips for setting the current position as zero and for clearing the preset and the
        /// relative zero.
        /// </summary>
        public readonly string[] ttbtnSetZeroA  = new string[] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnClrA  = new string[] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        /// <summary>
        /// Both entries are equal, so the connection tooltip does not change with the language.
        /// </summary>
        public readonly string[] ttlbConStateColor = new string[] { "Connect/ Disconnect", "Connect/ Disconnect" };
        /// <summary>
        /// Tooltip for the automatic Excel choice. It notes that the generated file has to be saved
        /// by hand.
        /// </summary>
        public readonly string[] ttrbtnExcelMod = new string[] { "Erstellt automatisch eine neue Excel Datei mit definierter Kopfzeile. (Achtung: Die Datei muss manuell gespeichert werden!)",
                                                                    "Automatically creates a new Excel file with a defined header. (Attention: The file must be saved manually!)" };
        /// <summary>
        /// Tooltip for the manual Excel choice. It says recording starts at the address set through
        /// tbZeilenadresse.
        /// </summary>
        public readonly string[] ttrbtnExcelMan = new string[] { "Öffnen Sie eine bereits bestehende Datei. Die Datenaufzeichnung beginnt an der eingestellten Zeilenadresse.",
                                                                    "Open an existing file. Data recording begins at the specified line address." };

        /// <summary>
        /// Tooltips for lowering and raising the measured value of the selected channel by the
        /// drop-down amount in micrometres. ttbtnRiseChA is the counterpart.
        /// </summary>
        public readonly string[] ttbtnReduceChA = new string[] { "Senkt den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.",
                                                                    "Decreases the measured value of the selected channel by the amount in microns in the drop-down list." };

        public readonly string[] ttbtnRiseChA = new string[] { "Erhöht den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.",
                                                                    "Increases the measured value of the selected channel by the amount in microns in the drop-down list." };

        /// <summary>
        /// The four channel-switch tooltips cover A, B, A + B and A - B, one array each.
        /// </summary>
        public readonly string[] ttrbtnChannelA = new string[] { "Schaltet den aktuell angezeigten Messwert auf Kanal A um.",
                                                                    "Switches the currently displayed value to channel A." };

        public readonly string[] ttrbtnChannelB = new string[] { "Schaltet den aktuell angezeigten Messwert auf Kanal B um.",
                                                                    "Switches the currently displayed value to channel B." };

        public readonly string[] ttrbtnChannelApB = new string[] { "Schaltet den aktuell angezeigten Messwert auf Kanal A + B um.",
                                                                    "Switches the currently displayed value to channel A + B." };

        public readonly string[] ttrbtnChannelAmB = new string[] { "Schaltet den aktuell angezeigten Messwert auf Kanal A - B um.",
                                                                    "Switches the currently displayed value to channel A - B." };

        /// <summary>
        /// Message texts start here, beginning with the demo-mode notice that all menu functions
        /// are locked.
        /// </summary>
        public readonly string[] msgBLicence = new string[] { "Das Programm befindet sich derzeit im Demo-Modus. Sämtliche Menü-Funktionen sind gesperrt. Um vollen Zugriff auf alle Funktionen zu erhalten wenden Sie sich bitte an das Service Personal der Example Metrology Ltd.",
                                                                "The program is currently in demo mode. All menu functions are disabled. For full access to all functions, please contact the service staff of Example Metrology Ltd."};

        /// <summary>
        /// Short text for any rejected input.
        /// </summary>
        public readonly string[] msgBError = new string[] { "Ungültige Eingabe!", "Invalid Input!" };

        /// <summary>
        /// Tells the user to restart the device after all register commands are sent.
        /// </summary>
        public readonly string[] msgBRegSend = new string[] { "Alle Registerbefehle gesendet. Bitte starten Sie das Gerät neu!", "All register commands sent. Please restart the device!" };

        /// <summary>
        /// Shown for a time value that is not valid; the text asks for whole seconds.
        /// </summary>
        public readonly string[] msgBTimeStep = new string[] { "Kein gültiger Zahlenwert als Zeitkonstante zur Datenübertragung eingetragen. Bitte geben Sie den Wert in ganzen Sekunden an.",
                                                                "No valid numeric value entered as time constant for data transmission. Please enter the value in complete seconds."};

        /// <summary>
        /// Confirmation text for the factory reset, paired with the tbFactory tooltip.
        /// </summary>
        public readonly string[] msgBReset = new string[] { "Die PU42 wird auf Werkseinstellungen zurück gesetzt! Unter Umständen passen die Einstellungen nicht mehr zu Ihrem Messsgerät. Sind Sie sich sicher?",
                                                            "The PU42 is reset to factory settings! The settings may no longer match your measuring device. Are you sure?"};

        /// <summary>
        /// Shown when nothing was changed.
        /// </summary>
        public readonly string[] msgBNoChange = new string[] { "Es wurden keine Änderungen vorgenommen.", "No changes were made." };

        /// <summary>
        /// Shown when the Excel setup fails; it points the user to the row and column start
        /// address.
        /// </summary>
        public readonly string[] msgBErrorExcelConfig = new string[] { "Fehler bei der Konfiguration des Excel-Files. Ist eine gültige Startadresse eingegeben (Zeile/ Spalte)?",
                                                                        "Error when configuring the Excel file. Is a valid start address entered (row / column)?" };

        /// <summary>
        /// Shown when an entry is not a valid decimal number.
        /// </summary>
        public readonly string[] msgBNoDezimal = new string[] { "Keine gültige Dezimalzahl", "No valid decimal number" };

        /// <summary>
        /// Shown when service mode starts in restricted mode.
        /// </summary>
        public readonly string[] msgSimpleServiceMenu = new string[] { "Der Service-Modus wurde im eingeschränkten Modus gestartet. Der volle Funktionsumfang ist nur für geschultes Personal der FA Example Metrology verfügbar!",
                                                                         "Service mode started in restricted mode. The full range of functions is only available for trained staff at FA Example Metrology!" };

        /// <summary>
        /// Shown for a wrong password.
        /// </summary>
        public readonly string[] msgBWrongPC = new string[] { "Falsches Passwort! Bitte wenden Sie sich an das Service Personal der Example Metrology Ltd.",
                                                                "Wrong password! Please contact the service staff of Example Metrology Ltd." };

        /// <summary>
        /// Shown when the factor could not be adjusted.
        /// </summary>
        public readonly string[] msgBCoeffError = new string[] { "Faktor konnte nicht angepasst werden.", "Factor could not be adjusted." };

        /// <summary>
        /// Captions for the settings choices Temperature, Service and Factory settings.
        /// </summary>
        public readonly string[] rbtnTemperatur = new string[] { "Temperatur", "Temperature" };
        public readonly string[] rbtnService = new string[] { "Service", "Service" };
        public readonly string[] rbtnFactory = new string[] { "Werkseinstellungen", "Factory settings" };

        /// <summary>
        /// Captions for the three channel settings pages: definition, resolution and calibration.
        /// </summary>
        public readonly string[] rbtnDefinitionA = new string[] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionA = new string[] { "Auflösung", "Resolution" };
        public readonly string[] rbtnCalibrationA = new string[] { "Kalibrierung", "Calibration" };

        /// <summary>
        /// Six unit labels, from meter down to micro inch. The German entries start with a capital
        /// letter and the English entries with a small one.
        /// </summary>
        public readonly string[] rbtnMA = new string[] {"Meter (m)", "meter (m)" };
        public readonly string[] rbtnMMA = new string[] {"Millimeter (mm)", "millimeter (mm)" };
        public readonly string[] rbtnUMA = new string[] {"Mikrometer (µm)", "micrometer (µm)" };
        public readonly string[] rbtnINCHA = new string[] {"Inch (in)", "inch (in)" };
        public readonly string[] rbtnMILA = new string[] {"1/1000 Inch (thou)", "thou inch (thou)" };
        public readonly string[] rbtnGaugeA = new string[] {"Mikro Inch (µin)", "micro inch (µin)" };
        #endregion
    }
}
