/*
 * Holds the user-interface wording of a measuring application. Each label, button caption,
 * tooltip, help paragraph and message is stored as a pair of texts, German in element 0 and
 * English in element 1, in its own public readonly string array. The class has no methods and no
 * state beyond these arrays, so reading a text means indexing one field with 0 or 1, and every
 * field must keep that same two-slot order. The fields run roughly by screen area: measurement and
 * Excel export settings, temperature, service and factory reset, per-channel settings for X1, Y1,
 * Y2 and A, device information, tooltips, message texts, section captions and unit choices. Many
 * sentences are repeated word for word in separate arrays.
 */
using System;
using System.Linq;

namespace WpfApplication1
{
    /// <summary>
    /// The fields are instance fields with initializers, so each new instance builds its own set of
    /// arrays. readonly only stops the array reference from being replaced. Code holding an
    /// instance can still overwrite an element, and every reader of that instance then sees the
    /// change. Indexing any field with a value other than 0 or 1 throws IndexOutOfRangeException,
    /// so supporting a third language means adding an element to every array here.
    /// </summary>
    public class framePUx
    {
        /// <summary>
        /// Short captions come first: the two main tab headers, the measurement-type selector and
        /// the general settings heading. As everywhere in this class, the German text sits at index
        /// 0 and the English text at index 1.
        /// </summary>
        public readonly string[] tbTabMessen = new string[]
        { "Messen", "Measure"};
        /// <summary>
        /// The tooltip ttbtnSelect further down describes the same action ("changes the measurement
        /// type"), so its wording should be kept in step with this caption.
        /// </summary>
        public readonly string[] btnSelect = new string[]
        { "Messart", "Type of measurement"};
        public readonly string[] tbTabSettings = new string[]
        { "Einstellungen", "Settings"};
        public readonly string[] TabPU36SettingsGeneral = new string[]
        { "Allgemein", "General"};
        public readonly string[] rbtnDigMessmittelMFP = new string[]
        { "Digitale Messmittel", "Digital instruments"};
        /// <summary>
        /// This is a help paragraph. Its first line is a heading written in Unicode mathematical
        /// bold letters rather than styled text, then comes \r\n and the body. A plain-text search
        /// for the heading word will not match these letters. Characters with no bold form, such as
        /// Ü and ü, stay plain inside the heading. The other paragraphs that open with a bold line
        /// follow the same layout.
        /// </summary>
        public readonly string[] tbDigitMess = new string[]
        { "𝗗𝗶𝗴𝗶𝘁𝗮𝗹𝗲 𝗠𝗲𝘀𝘀𝗺𝗶𝘁𝘁𝗲𝗹\r\nÜber den hinteren RS232 Anschluss können verschiedene digitale Messmittel angeschlossen werden. Die unterstützten Messmittel sind im unteren Auswahl-Menü aufgelistet."
        ,"𝗗𝗶𝗴𝗶𝘁𝗮𝗹 𝗺𝗲𝗮𝘀𝘂𝗿𝗶𝗻𝗴 𝗶𝗻𝘀𝘁𝗿𝘂𝗺𝗲𝗻𝘁𝘀\r\nVarious digital measuring devices can be connected via the rear RS232 connection. The supported measuring devices are listed in the lower selection menu."};
        public readonly string[] lbTypDigit = new string[]
        { "Typ", "Type"};
        /// <summary>
        /// Both slots hold the same English word, so the German interface shows "Show" as well.
        /// </summary>
        public readonly string[] btnDigVal = new string[]
        { "Show", "Show"};
        public readonly string[] rbtnExtTriggerMFP = new string[]
        { "Externer Trigger", "External trigger"};
        /// <summary>
        /// The help text describes two reactions to the print key or foot switch: latch, which
        /// stores the values, and push, which sends them over USB at once. The English body gives
        /// both mode names in brackets.
        /// </summary>
        public readonly string[] tbDescriptionPrintMode = new string[]
        { "𝗣𝗿𝗶𝗻𝘁 𝗠𝗼𝗱𝗲\r\nDieser Menüpunkt definiert, ob die aktuellen Messwerte beim Bestätigen der Print-Taste oder des Fußschalters gespeichert (Latch) oder über die USB-Schnittstelle sofort (Push) ausgegeben werden sollen."
        ,"𝗣𝗿𝗶𝗻𝘁 𝗠𝗼𝗱𝗲\r\nThis menu item defines whether the current measured values are to be stored (latched) or immediately sent via USB (push) when the print key or the foot switch is pressed."};
        /// <summary>
        /// This help text goes with the rbtnExtTriggerMFP caption above. The trigger option text
        /// cbiExtTrigger near the end uses the same term in shortened form.
        /// </summary>
        public readonly string[] tbExternerTrigger = new string[]
        { "𝗘𝘅𝘁𝗲𝗿𝗻𝗲𝗿 𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHier kann die Systemreaktion bei einem Triggersignal (Fußschalter) eingestellt werden."
        ,"𝗘𝘅𝘁𝗲𝗿𝗻𝗮𝗹 𝘁𝗿𝗶𝗴𝗴𝗲𝗿\r\nThe system reaction can be set during a trigger signal (foot switch)."};
        public readonly string[] rbtnExcelMFP = new string[]
        { "Excel Transfer", "Excel transfer"};
        /// <summary>
        /// The escaped quotes put the label of the clickable value in quotation marks in the
        /// displayed text. The question on the last line is answered by the two choices that
        /// follow, rbtnExcelMod and rbtnExcelMan. Their longer explanations are the tooltips
        /// ttrbtnExcelMod and ttrbtnExcelMan near the end.
        /// </summary>
        public readonly string[] tbHinweisExcel = new string[]
        { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nDie Datenübernahme kann durch klicken auf den Messwert \"X1/ Messsystem\" ausgelöst werden.\r\nSoll die Excel-Datei automatisch generiert werden oder soll eine bereits bestehende Datei verwendet werden?"
        ,"𝗡𝗼𝘁𝗲\r\nThe data transfer can be triggered by clicking on the measured value \"X1 / measuring system\".\r\nIs the Excel file to be generated automatically or should an existing file be used?"};
        /// <summary>
        /// This is the short label for the automatic choice. The tooltip ttrbtnExcelMod explains
        /// that the new file still has to be saved by hand.
        /// </summary>
        public readonly string[] rbtnExcelMod = new string[]
        { "Automatisch", "Automatic"};
        public readonly string[] rbtnExcelMan = new string[]
        { "Manuell", "Manually"};
        /// <summary>
        /// This is the heading for the choice of how a transfer is started. The four option texts
        /// for that choice are cbiMan, cbiKeyboard, cbiTimer and cbiExtTrigger further down.
        /// </summary>
        public readonly string[] tbTrigger = new string[]
        { "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nWie soll die Datenübernahme ausgelöst werden." ,"𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHow should the data transfer be triggered?"};
        public readonly string[] lbTyp1 = new string[]
        { "Typ", "Type"};
        /// <summary>
        /// The label states seconds. The message msgBTimeStep asks for whole seconds and the option
        /// cbiTimer also shows (s), so a change of unit has to be made in all three texts.
        /// </summary>
        public readonly string[] lbTimeStep = new string[]
        { "Zeit (s)", "Time (s)"};
        /// <summary>
        /// The help text states the start address as column x row. The labels lbSpalte and lbZeile
        /// follow in that order. The message msgBErrorExcelConfig later names the two parts as row,
        /// then column.
        /// </summary>
        public readonly string[] tbZeilenadresse = new string[]
        { "𝗭𝗲𝗶𝗹𝗲𝗻𝗮𝗱𝗿𝗲𝘀𝘀𝗲\r\nStartpunkt der Datenaufzeichnung (Spalte x Zeile)"
        ,"𝗔𝗱𝗱𝗿𝗲𝘀𝘀\r\nStarting point for data transfer (column x row)"};
        public readonly string[] lbSpalte = new string[]
        { "Spalte", "Column"};
        public readonly string[] lbZeile = new string[]
        { "Zeile", "Row"};
        /// <summary>
        /// This note warns that the header of an already open Excel file is not adjusted when the
        /// export selection changes.
        /// </summary>
        public readonly string[] tbHinweisExport = new string[]
        { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nWenn Sie die Exportdaten bei geöffneter Excel-Datei ändern wird der Protokollkopf nicht automatisch angepasst!"
        ,"𝗡𝗼𝘁𝗲\r\nIf you change the export data while excel file is open, the header will not automatically adapted."};
        /// <summary>
        /// This is the group caption for the export checkbox texts that follow. Channels X1, A, Y1
        /// and Y2 each get a value, a minimum and a maximum text. The wording is identical across
        /// channels but kept in separate arrays, so rewording one channel leaves the others
        /// unchanged.
        /// </summary>
        public readonly string[] gbExport = new string[]
        { "Exportdaten", "Export data"};
        public readonly string[] cBX1 = new string[]
        { "Messwert", "Measured value"};
        public readonly string[] cBX1_Min = new string[]
        { "Minimalwert", "Minimum value"};
        public readonly string[] cBX1_Max = new string[]
        { "Maximalwert", "Maximum value"};
        public readonly string[] cBA = new string[]
        { "Messwert", "Measured value"};
        public readonly string[] cBA_Min = new string[]
        { "Minimalwert", "Minimum value"};
        public readonly string[] cBA_Max = new string[]
        { "Maximalwert", "Maximum value"};
        public readonly string[] cBY1 = new string[]
        { "Messwert", "Measured value"};
        public readonly string[] cBY1_Min = new string[]
        { "Minimalwert", "Minimum value"};
        public readonly string[] cBY1_Max = new string[]
        { "Maximalwert", "Maximum value"};
        public readonly string[] cBY2 = new string[]
        { "Messwert", "Measured value"};
        public readonly string[] cBY2_Min = new string[]
        { "Minimalwert", "Minimum value"};
        public readonly string[] cBY2_Max = new string[]
        { "Maximalwert", "Maximum value"};
        /// <summary>
        /// Column caption for the temperature part of the export.
        /// </summary>
        public readonly string[] lbNameTemp = new string[]
        { "Temperatur", "Temperature"};
        /// <summary>
        /// Column caption for the digital instrument value. The checkbox text cBDigital that
        /// follows reuses the generic "measured value" wording.
        /// </summary>
        public readonly string[] lbDigitExport = new string[]
        { "Digitales Messmittel", "Digital measuring instruments"};
        public readonly string[] cBDigital = new string[]
        { "Messwert", "Measured value"};
        /// <summary>
        /// These are captions for additional export columns: a heading for measured data, then a
        /// running number and a time.
        /// </summary>
        public readonly string[] lbMeasData = new string[]
        { "Messdaten", "Measuring-Data"};
        public readonly string[] cBNr = new string[]
        { "Nummer", "Number"};
        public readonly string[] cBTime = new string[]
        { "Zeit", "Time"};
        /// <summary>
        /// This hint says a channel name can be changed by clicking on it. It applies to the
        /// temperature channels whose limit labels follow.
        /// </summary>
        public readonly string[] tbHinweisTemperature = new string[]
        { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nKlicken Sie auf die Kanalbezeichnung um den Namen des Sensors zu ändern."
        ,"𝗡𝗼𝘁𝗲\r\nClick on the channel name to change the name of the sensor."};
        /// <summary>
        /// Six arrays give the lower and upper limit labels for three temperature channels numbered
        /// 1 to 3. They use only two distinct wordings, but each channel has its own copy.
        /// </summary>
        public readonly string[] lbLowerT1 = new string[]
        { "unterer Grenzwert", "Lower limit"};
        public readonly string[] lbLowerT2 = new string[]
        { "unterer Grenzwert", "Lower limit"};
        public readonly string[] lbLowerT3 = new string[]
        { "unterer Grenzwert", "Lower limit"};
        public readonly string[] lbUpperT1 = new string[]
        { "oberer Grenzwert", "Upper limit"};
        public readonly string[] lbUpperT2 = new string[]
        { "oberer Grenzwert", "Upper limit"};
        public readonly string[] lbUpperT3 = new string[]
        { "oberer Grenzwert", "Upper limit"};
        /// <summary>
        /// Both slots hold the same English word.
        /// </summary>
        public readonly string[] btnOpenTemp = new string[]
        { "Open", "Open"};
        /// <summary>
        /// This pair is word-for-word equal to tbServiceMode1 below. The two are separate arrays,
        /// so an edit to one has to be repeated in the other to keep both texts the same.
        /// </summary>
        public readonly string[] tbServiceMode = new string[]
        { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der IxleLin GmbH zugänglich."
        , "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of IxleLin GmbH."};
        /// <summary>
        /// Password and confirm texts for the service entry. The factory-reset and
        /// base-point-correction sections later repeat the same pair under their own field names.
        /// </summary>
        public readonly string[] lbPasswort = new string[]
        { "Passwort", "Password"};
        public readonly string[] btnConPC = new string[]
        { "Bestätigen", "Confirm"};
        public readonly string[] tbServiceMode1 = new string[]
        { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der IxleLin GmbH zugänglich."
        , "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of IxleLin GmbH."};
        /// <summary>
        /// Service-function labels start here: reading error codes, resetting the error registers
        /// of X1 and X2, switching control on or off per channel, and the interpolation rate per
        /// channel.
        /// </summary>
        public readonly string[] lbFehlercodes = new string[]
        { "Fehlercodes auslesen", "Read out error codes"};
        public readonly string[] lbX1ErrorDelete = new string[]
        { "Fehlerregister zurücksetzen X1", "Reset error register X1"};
        public readonly string[] lbX2ErrorDelete = new string[]
        { "Fehlerregister zurücksetzen X2","Reset error register X2"};
        public readonly string[] lbRegelungX1 = new string[]
        {"Regelung X1 An/ Aus", "Control X1 On / Off"};
        public readonly string[] lbRegelungX2 = new string[]
        { "Regelung X2 An/ Aus", "Control X2 On / Off"};
        public readonly string[] lbInterpolationX1 = new string[]
        { "Interpolationsrate X1", "Interpolation rate X1"};
        public readonly string[] lbInterpolationX2 = new string[]
        { "Interpolationsrate X2", "Interpolation rate X2"};
        /// <summary>
        /// Captions for three further service buttons. Both slots of the Lissajous caption use the
        /// same term.
        /// </summary>
        public readonly string[] btnDebug = new string[]
        { "Debug-Modus", "Debug-mode"};
        public readonly string[] btnLissayou = new string[]
        { "Lissajous Figur", "Lissajous figure"};
        public readonly string[] btnDTM = new string[]
        { "DTM Konfiguration", "DTM Configuration"};
        /// <summary>
        /// This warning says that every setting returns to factory state. The confirmation question
        /// shown before the reset is msgBReset in the message block below.
        /// </summary>
        public readonly string[] tbFactory = new string[]
        { "𝗪𝗲𝗿𝗸𝘀𝘇𝘂𝘀𝘁𝗮𝗻𝗱\r\nNutzen Sie diese Funktion nur wenn Sie sich absolut sicher sind. Sämtliche Einstellungen werden auf den Werkszustand zurück gesetzt."
        ,"𝗙𝗮𝗰𝘁𝗼𝗿𝘆 𝗦𝗲𝘁𝘁𝗶𝗻𝗴𝘀\r\nUse this function only if you are absolutely sure. All settings are reset to the factory state."};
        public readonly string[] lbPassFactory = new string[]
        { "Passwort", "Password"};
        public readonly string[] btnConFactory = new string[]
        { "Bestätigen", "Confirm"};
        /// <summary>
        /// This help text belongs with the btnShowStartMenu caption that follows. That caption is a
        /// generic "Confirm" text, the same one used by btnConPC and btnConFactory.
        /// </summary>
        public readonly string[] tbStartmenu = new string[]
        { "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻ü\r\nStart Menü erneut beim nächsten Start erneut anzeigen."
        ,"𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻𝘂\r\nRestart the Start menu again at the next start."};
        public readonly string[] btnShowStartMenu = new string[]
        { "Bestätigen", "Confirm"};
        /// <summary>
        /// Channel X1 settings texts begin here in this order: axis name, preset, calculation help,
        /// coefficient, tolerance help, lower and upper tolerance, grid help, grid label, reference
        /// help and reference label. Measurement type, probe value and base point correction
        /// follow. The Y1 and Y2 blocks repeat the first part in the same order with their own
        /// suffix.
        /// </summary>
        public readonly string[] lbNameX1TB = new string[]
        { "Achsenbezeichnung", "Axle description"};
        public readonly string[] lbPresetX1 = new string[]
        { "Preset", "Preset"};
        /// <summary>
        /// After the body, a tab character separates a short legend. In that legend,
        /// &lt;&lt;C&gt;&gt; stands for &lt;&lt;Channel&gt;&gt; in the drop-down entries. The same
        /// text is stored again for Y1, Y2 and A.
        /// </summary>
        public readonly string[] tbBerechnungX1 = new string[]
        { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
        ,"𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)"};
        public readonly string[] lbCoeffX1 = new string[]
        { "Faktor", "Coefficient"};
        /// <summary>
        /// Each language string is two literals joined with +, and the cut falls inside a word. The
        /// compiler joins constant literals into one string, so the pieces must stay adjacent with
        /// no space added at the cut. The second piece is a verbatim @ literal. It holds no
        /// escapes, so @ changes nothing now, but a \r\n typed into it would show as backslash
        /// characters instead of a line break.
        /// </summary>
        public readonly string[] tbBordersX1 = new string[]
        { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Ra"+
        @"nd der Maximalwert- bzw. der Minimalwertanzeige."
        , "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimu"+
        @"m value display is illuminated."};
        /// <summary>
        /// Tolerance labels for X1. The same two wordings appear again for Y1, Y2 and A.
        /// </summary>
        public readonly string[] lbLowerBorderX1 = new string[]
        { "untere Toleranz", "Lower tolerance"};
        public readonly string[] lbUpperBorderX1 = new string[]
        { "obere Toleranz", "Upper tolerance"};
        /// <summary>
        /// The X1 grid help refers to 1Vss/11µAss probes and the period before interpolation. The
        /// Y1 and Y2 versions refer to TTL systems and the period after interpolation, so these
        /// texts are not interchangeable. The range of 0.01 to 999.99 μm and the example of 8 μm,
        /// which equals 0.008 mm, are text only. Nothing in this class checks an entered value
        /// against them.
        /// </summary>
        public readonly string[] tbDefGridX1 = new string[]
        { "Der eingestellte Wert für inkrementelle 1Vss/ 11µAss Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝘃𝗼𝗿 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nIxvinex Meltalix M"+
        @"esssysteme haben eine Periode von 8μm (0,008mm)."
        , "The set value for incremental 1Vss / 11μAss probes corresponds to the distance in μm per period (raster constant) of the transducer 𝗯𝗲𝗳𝗼𝗿𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nIxvinex Meltalix measuring systems have a st"+
        @"ep of 8μm (0.008mm)."};
        public readonly string[] lbGridX1 = new string[]
        { "Periode", "Grid"};
        /// <summary>
        /// This help text names the reference point On and Off states. Their labels are RefOn and
        /// RefOff near the end. lbRefPntX1 just below holds the same words as RefOff in a separate
        /// array. The string is split mid-word before "EF ?", with the same joining rule as the
        /// tolerance help above.
        /// </summary>
        public readonly string[] tbRefPointX1 = new string[]
        { "Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis R"+
        @"EF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
        , "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until th"+
        @"e reference point is detected."};
        public readonly string[] lbRefPntX1 = new string[]
        { "Referenzpunkt aus", "Reference point off"};
        /// <summary>
        /// There are three measurement modes: normal, internal and external. The formula lines that
        /// follow state how the probe value is applied in the last two.
        /// </summary>
        public readonly string[] rbtnMessart_NO = new string[]
        { "Normal", "Normal"};
        public readonly string[] rbtnMessart_IC = new string[]
        { "Innenmessung", "Internal measurement"};
        public readonly string[] rbtnMessart_OC = new string[]
        { "Außenmessung", "External measurement"};
        /// <summary>
        /// The formula is display text only. With a displayed value of 10.000 mm and a probe value
        /// of 2.000 mm, the text describes a real value of 12.000 mm for internal measurement.
        /// Under lbAussenmessung it describes 8.000 mm for external measurement.
        /// </summary>
        public readonly string[] lbInnenmessung = new string[]
        { "Innenmessung: Istwert = Anzeigewert + Tasterkonstante", "Internal measurement: real value = displayed value + probe value"};
        /// <summary>
        /// This array holds exactly the same pair as lbAussenmessung below. The two are
        /// independent, so a wording change has to be made in both.
        /// </summary>
        public readonly string[] lbAussenmessung_Copy = new string[]
        { "Außenmessung: Istwert = Anzeigewert - Tasterkonstante", "External measurement: real value = displayed value - probe value"};
        /// <summary>
        /// Probe value label for the first probe value. lbProbeValue2X1 below has the same words
        /// but is its own array.
        /// </summary>
        public readonly string[] lbProbeValueX1 = new string[]
        { "Tasterkonstante", "Probe value"};
        public readonly string[] lbAussenmessung = new string[]
        { "Außenmessung: Istwert = Anzeigewert - Tasterkonstante", "External measurement: real value = displayed value - probe value"};
        public readonly string[] lbProbeValue2X1 = new string[]
        { "Tasterkonstante", "Probe value"};
        /// <summary>
        /// This restricted-access note for base point correction is followed by its own password
        /// label and confirm caption.
        /// </summary>
        public readonly string[] tbAdjustmentX1 = new string[]
        { "𝗦𝘁ü𝘁𝘇𝗽𝘂𝗻𝗸𝘁𝗸𝗼𝗿𝗿𝗲𝗸𝘁𝘂𝗿\r\nDie Stützpunktkorrektur ist nur für unterwiesenes Personal der IxleLin GmbH zugänglich."
        , "𝗕𝗮𝘀𝗲 𝗽𝗼𝗶𝗻𝘁 𝗰𝗼𝗿𝗿𝗲𝗰𝘁𝗶𝗼𝗻\r\nThe base point correction is only available for the instructed personnel of IxleLin GmbH."};
        public readonly string[] lbPasswortAdj = new string[]
        { "Passwort", "Password"};
        public readonly string[] btnOpenAdjX1 = new string[]
        { "Bestätigen", "Confirm"};
        /// <summary>
        /// The channel Y1 block starts here. It follows the X1 order from axis name through
        /// reference label, without the measurement-type, probe-value and correction texts.
        /// </summary>
        public readonly string[] lbNameY1TB = new string[]
        { "Achsenbezeichnung", "Axle description"};
        public readonly string[] lbPresetY1 = new string[]
        { "Preset", "Preset"};
        public readonly string[] tbBerechnungY1 = new string[]
        { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
        ,"𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)"};
        public readonly string[] lbCoeffY1 = new string[]
        { "Faktor", "Coefficient"};
        /// <summary>
        /// This is the same tolerance help as for X1. The English heading carries an extra space
        /// before its line break, so a check that compares the channel texts as exact strings will
        /// treat it as different.
        /// </summary>
        public readonly string[] tbBordersY1 = new string[]
        { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Ra"+
        @"nd der Maximalwert- bzw. der Minimalwertanzeige."
        , "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀 \r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimu"+
        @"m value display is illuminated."};
        public readonly string[] lbLowerBorderY1 = new string[]
        { "untere Toleranz", "Lower tolerance"};
        public readonly string[] lbUpperBorderY1 = new string[]
        { "obere Toleranz", "Upper tolerance"};
        /// <summary>
        /// The Y1 grid help refers to TTL systems and the period after interpolation, and it gives
        /// the same 0.01 to 999.99 μm range. Its split point falls at a different place in the word
        /// than in the X1 text.
        /// </summary>
        public readonly string[] tbDefGridY1 = new string[]
        { "Der eingestellte Wert für inkrementelle TTL-Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝗻𝗮𝗰𝗵 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nIxvinex Meltalix Mess"+
        @"systeme haben eine Periode von 8μm (0,008mm)."
        , "The set value for incremental TTL probes corresponds to the distance in μm per period (raster constant) of the transducer  𝗮𝗳𝘁𝗲𝗿 𝘁𝗵𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nIxvinex Meltalix measuring systems have a s"+
        @"tep of 8μm (0.008mm)."};
        public readonly string[] lbGridY1 = new string[]
        { "Periode", "Grid"};
        /// <summary>
        /// Reference help identical to the X1 version, including the mid-word split, but stored as
        /// a separate array.
        /// </summary>
        public readonly string[] tbRefPointY1 = new string[]
        { "Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis R"+
        @"EF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
        , "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until th"+
        @"e reference point is detected."};
        public readonly string[] lbRefPntY1 = new string[]
        { "Referenzpunkt aus", "Reference point off"};
        /// <summary>
        /// The channel Y2 block starts here and mirrors the Y1 block field for field.
        /// </summary>
        public readonly string[] lbNameY2TB = new string[]
        { "Achsenbezeichnung", "Axle description"};
        public readonly string[] lbPresetY2 = new string[]
        { "Preset", "Preset"};
        public readonly string[] tbBerechnungY2 = new string[]
        { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
        ,"𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)"};
        public readonly string[] lbCoeffY2 = new string[]
        { "Faktor", "Coefficient"};
        public readonly string[] tbBordersY2 = new string[]
        { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Ra"+
        @"nd der Maximalwert- bzw. der Minimalwertanzeige."
        , "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimu"+
        @"m value display is illuminated."};
        public readonly string[] lbLowerBorderY2 = new string[]
        { "untere Toleranz", "Lower tolerance"};
        public readonly string[] lbUpperBorderY2 = new string[]
        { "obere Toleranz", "Upper tolerance"};
        /// <summary>
        /// The Y2 grid help matches the Y1 text exactly. Changing either one does not change the
        /// other.
        /// </summary>
        public readonly string[] tbDefGridY2 = new string[]
        { "Der eingestellte Wert für inkrementelle TTL-Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝗻𝗮𝗰𝗵 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nIxvinex Meltalix Mess"+
        @"systeme haben eine Periode von 8μm (0,008mm)."
        , "The set value for incremental TTL probes corresponds to the distance in μm per period (raster constant) of the transducer  𝗮𝗳𝘁𝗲𝗿 𝘁𝗵𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nIxvinex Meltalix measuring systems have a s"+
        @"tep of 8μm (0.008mm)."};
        public readonly string[] lbGridY2 = new string[]
        { "Periode", "Grid"};
        public readonly string[] tbRefPointY2 = new string[]
        { "Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis R"+
        @"EF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
        , "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until th"+
        @"e reference point is detected."};
        public readonly string[] lbRefPntY2 = new string[]
        { "Referenzpunkt aus", "Reference point off"};
        /// <summary>
        /// The channel A block holds only axis name, calculation help, coefficient and tolerance
        /// texts. The calibration help for this channel, tbKalibrierung, comes further down.
        /// </summary>
        public readonly string[] lbNameATB = new string[]
        { "Achsenbezeichnung", "Axle description"};
        public readonly string[] tbBerechnungA = new string[]
        { "𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
        ,"𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)"};
        public readonly string[] lbCoeffA = new string[]
        { "Faktor", "Coefficient"};
        public readonly string[] tbBordersA = new string[]
        { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Ra"+
        @"nd der Maximalwert- bzw. der Minimalwertanzeige."
        , "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimu"+
        @"m value display is illuminated."};
        public readonly string[] lbLowerBorderA = new string[]
        { "untere Toleranz", "Lower tolerance"};
        public readonly string[] lbUpperBorderA = new string[]
        { "obere Toleranz", "Upper tolerance"};
        /// <summary>
        /// Captions for the device information and program information area, followed by a legal
        /// notice and an imprint.
        /// </summary>
        public readonly string[] lbDeviceInformation = new string[]
        { "Geräteinformationen", "Device information"};
        public readonly string[] lbDeviceName = new string[]
        { "Gerätekennung", "Device identification"};
        public readonly string[] lbSerialnumber = new string[]
        { "Seriennummer", "Serial number"};
        public readonly string[] lbFirmwareVersion = new string[]
        { "Firmware Version", "Firmware version"};
        public readonly string[] lbPrograminformation = new string[]
        { "Programinformationen", "Program information"};
        public readonly string[] lbVersion = new string[]
        { "Version", "Version"};
        /// <summary>
        /// This legal notice is a single literal per language, unlike the split help texts above.
        /// </summary>
        public readonly string[] tbRights = new string[]
        { "Copyright 2017 IxleLin GmbH\r\nWeitergabe sowie Vervielfältigung des Programs und aller zugehörigen Dokumente, Verwertung und Mitteilung des Inhalts sind verboten, soweit nicht ausdrücklich schriftlich durch IxleLin GmbH gestattet. Zuwiderhandlungen verpflichten zum Schadenersatz. Alle Rechte für den Fall der Patent-, Gebrauchsmuster- oder Geschmacksmustereintragung vorbehalten."
        ,"Copyright 2017 IxleLin GmbH\r\nPassing on as well as duplication of the program and all related documents, exploitation and communication of the contents are prohibited unless expressly permitted in writing by IxleLin GmbH. Contraventions shall require compensation. All rights reserved in the case of patent, utility model or taste sample registration."};
        /// <summary>
        /// This is a multi-line imprint built from \r\n-separated lines. Each language string is
        /// made of two regular, non-verbatim literals, so the \r\n escapes in both parts still
        /// become line breaks. In the English string the cut falls between \r and \n. The
        /// compile-time join still produces one CRLF pair there.
        /// </summary>
        public readonly string[] tbImpressum = new string[]
        { "𝗜𝗺𝗽𝗿𝗲𝘀𝘀𝘂𝗺\r\nIxvinex Meltalix GmbH\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 000 000-0\r\nTelefax: +49 000 000-100\r\nE-Mail: info@company.example\r\nInternet: http://www.company.example \r\nVertretungsberechtigte Geschäftsführer:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nRegistergericht: Amtsgericht Jena"+
        "\r\nRegisternummer: HRB 000000\r\nUmsatzsteuer-Identifikationsnummer gemäß § 27 a Umsatzsteuergesetz: DE 000000000"
        , "𝗜𝗺𝗽𝗿𝗶𝗻𝘁\r\nIxvinex Meltalix GmbH\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 000 000-0\r\nTelefax: +49 000 000-100\r\nE-Mail: info@company.example\r\nInternet: http://www.company.example \r\nAuthorized representatives:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nCourt of Registry: District Court Jena\r"+
        "\nRegistration number: HRB 000000\r\nVAT identification number according to § 27a Sales tax law DE 000000000 "};
        /// <summary>
        /// State labels for the reference point switch. RefOff repeats the wording of lbRefPntX1,
        /// lbRefPntY1 and lbRefPntY2.
        /// </summary>
        public readonly string[] RefOn = new string[]
        { "Referenzpunkt an", "Reference point on"};
        public readonly string[] RefOff = new string[]
        { "Referenzpunkt aus", "Reference point off"};
        /// <summary>
        /// Trigger option texts in the order manual, keyboard, timer and external trigger.
        /// cbiKeyboard shows the key name F9 inside escaped quotes. The text itself does not bind
        /// any key.
        /// </summary>
        public readonly string[] cbiMan = new string[]
        { "manuell", "manually" };
        public readonly string[] cbiKeyboard = new string[]
        { "Tastatur \"F9\"", "Keyboard \"F9\""};
        public readonly string[] cbiTimer = new string[]
        { "Timer (s)", "Timer (s)"};
        public readonly string[] cbiExtTrigger = new string[]
        { "ext. Trigger", "ext. Trigger"};
        /// <summary>
        /// Tooltip texts start here, marked by the tt prefix. The per-channel sets for X1, Y1, Y2
        /// and A repeat the same sentences in separate arrays.
        /// </summary>
        public readonly string[] ttlbMeas = new string[]
        { "Tippen Sie hier um Ihre Messwerte an Excel zu übertragen.", "Tap here to transfer your measured values to Excel."};
        /// <summary>
        /// The zero tooltip sets the channel to zero at the current position. The preset tooltip
        /// sets it to the preset value instead, and the clear tooltip removes both preset and
        /// relative zero.
        /// </summary>
        public readonly string[] ttbtnSetZeroX1 = new string[]
        { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnSetRefX1 = new string[]
        { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position"};
        public readonly string[] ttbtnClrX1 = new string[]
        { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnPreShortX1 = new string[]
        { "Preset-Wert", "Preset value"};
        /// <summary>
        /// This tooltip is for disabling channel X1. ttbtnChY1Dis, ttbtnChY2Dis and ttbtnChADis
        /// carry the same sentence.
        /// </summary>
        public readonly string[] ttbtnChX1Dis = new string[]
        { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttbtnSelect = new string[]
        { "Ändert die gewünschte Messart", "Changes the measurement type"};
        public readonly string[] ttbtnSetZeroY1 = new string[]
        { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnSetRefY1 = new string[]
        { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position"};
        public readonly string[] ttbtnClrY1 = new string[]
        { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnChY1Dis = new string[]
        { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttbtnPreShortY1 = new string[]
        { "Preset-Wert", "Preset value"};
        public readonly string[] ttbtnSetZeroY2 = new string[]
        { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnSetRefY2 = new string[]
        { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position"};
        public readonly string[] ttbtnClrY2 = new string[]
        { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnChY2Dis = new string[]
        { "Deaktiviert den Kanal", "Disables the channel"};
        public readonly string[] ttbtnPreShortY2 = new string[]
        { "Preset-Wert", "Preset value"};
        /// <summary>
        /// This pair of tooltips lowers and raises the resolution of the analog display.
        /// </summary>
        public readonly string[] ttbtnScaleDown = new string[]
        { "Verringert die Auflösung der Analoganzeige", "Decreases the resolution of the analog display"};
        public readonly string[] ttbtnScaleUp = new string[]
        { "Erhöht die Auflösung der Analoganzeige", "Increases the resolution of the analog display"};
        /// <summary>
        /// Channel A has zero, clear and disable tooltips only. No preset tooltips are stored for
        /// it here.
        /// </summary>
        public readonly string[] ttbtnSetZeroA = new string[]
        { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position"};
        public readonly string[] ttbtnClrA = new string[]
        { "Löscht Preset und relativ Null", "Deletes preset and relatively zero"};
        public readonly string[] ttbtnChADis = new string[]
        { "Deaktiviert den Kanal", "Disables the channel"};
        /// <summary>
        /// Both slots hold the same English words.
        /// </summary>
        public readonly string[] ttlbConStateColor = new string[]
        { "Connect/ Disconnect", "Connect/ Disconnect"};
        /// <summary>
        /// This tooltip warns that an automatically created Excel file has to be saved by hand.
        /// </summary>
        public readonly string[] ttrbtnExcelMod = new string[]
        { "Erstellt automatisch eine neue Excel Datei mit definierter Kopfzeile. (Achtung: Die Datei muss manuell gespeichert werden!)", "Automatically creates a new Excel file with a defined header. (Attention: The file must be saved manually!)"};
        /// <summary>
        /// This tooltip says recording starts at the row address set through tbZeilenadresse,
        /// lbSpalte and lbZeile.
        /// </summary>
        public readonly string[] ttrbtnExcelMan = new string[]
        { "Öffnen Sie eine bereits bestehende Datei. Die Datenaufzeichnung beginnt an der eingestellten Zeilenadresse.", "Open an existing file. Data recording begins at the specified line address."};
        /// <summary>
        /// The step amount comes from a drop-down list in µm. By the wording, a list value of 5
        /// lowers the reading by 5 µm, which is 0.005 mm. ttbtnRiseChA describes the same step
        /// upward.
        /// </summary>
        public readonly string[] ttbtnReduceChA = new string[]
        { "Senkt den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.", "Decreases the measured value of the selected channel by the amount in microns in the drop-down list."};
        public readonly string[] ttbtnRiseChA = new string[]
        { "Erhöht den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.", "Increases the measured value of the selected channel by the amount in microns in the drop-down list."};
        /// <summary>
        /// The help text names the "Accept" button, whose label is btnSaveCoeffChA below, and the
        /// send step handled by btnSetCoeffChA. The labels and this help should be changed
        /// together. As an example of the text's rules: if the step box shows 0.01, one press of
        /// the up arrow takes a factor of 1.00 to 1.01. A typed factor must lie between 0.5 and
        /// 1.5.
        /// </summary>
        public readonly string[] tbKalibrierung = new string[]
        { "𝗞𝗮𝗹𝗶𝗯𝗿𝗶𝗲𝗿𝘂𝗻𝗴\r\nÜber dieses Menü lässt sich die Steigung (Gain) des Induktivtasters anpassen. Mit den Pfeiltasten erhöhen  oder senken Sie die Steigung um den in der Auswahlbox dargestellten Wert. Sie können auch einen Faktor im Bereich von 0,5 bis 1,5 direkt vorgeben (trage"+
        "n Sie den Wert dafür in die Textbox ein). Bestätigen Sie den Faktor mit \"Senden\". Der Wert wird im Gerät fest eingespeichert wenn Sie \"Übernehmen\" drücken. Ansonsten wird der ursprüngliche Wert nach einem Neustart wiederhergestellt."
        , "𝗖𝗮𝗹𝗶𝗯𝗿𝗮𝘁𝗶𝗼𝗻\r\nThe gain of the inductive probe can be adjusted in this menu. Use the arrow keys to increase or decrease the gain by the vvalue shown in the selection box. You can also directly specify a factor in the range of 0.5 to 1.5 (enter the value in the"+
        " text box). Confirm the factor \"Send\". The value is permanently stored in the device when you press \"Accept\". Otherwise, the original value is restored after a reboot."};
        /// <summary>
        /// These are the gain coefficient, send, step and accept captions for the calibration
        /// section described just above.
        /// </summary>
        public readonly string[] lbCoeffGain = new string[]
        { "Verstärkungsfaktor", "Gain-Coefficient"};
        public readonly string[] btnSetCoeffChA = new string[]
        { "Übertragen", "Send"};
        public readonly string[] lbStepGain = new string[]
        { "Step" ,"Step"};
        public readonly string[] btnSaveCoeffChA = new string[]
        { "Übernehmen", "Accept"};
        /// <summary>
        /// Both group captions state positions in mm, one for channel A and one for channel X.
        /// </summary>
        public readonly string[] gbISTValueCal = new string[]
        { "Ist-Position Kanal A (mm)", "Real-Position Channel A (mm)"};
        public readonly string[] gbISTValueCHX = new string[]
        { "Ist-Position Kanal X (mm)", "Real-Position Channel X (mm)"};
        /// <summary>
        /// Message texts start here. This one announces demo mode and that every menu function is
        /// blocked.
        /// </summary>
        public readonly string[] msgBLicence = new string[]
        { "Das Programm befindet sich derzeit im Demo-Modus. Sämtliche Menü-Funktionen sind gesperrt. Um vollen Zugriff auf alle Funktionen zu erhalten wenden Sie sich bitte an das Service Personal der IxleLin GmbH.", "The program is currently in demo mode. All menu functions are disabled. For full access to all functions, please contact the service staff of IxleLin GmbH."};
        public readonly string[] msgBError = new string[]
        { "Ungültige Eingabe!" ,"Invalid Input!" };
        public readonly string[] msgBNoDezimal = new string[]
        { "Keine gültige Dezimalzahl", "No valid decimal number"};
        /// <summary>
        /// This message tells the user to restart the device after all register commands have been
        /// sent.
        /// </summary>
        public readonly string[] msgBRegSend = new string[]
        { "Alle Registerbefehle gesendet. Bitte starten Sie das Gerät neu!", "All register commands sent. Please restart the device!"};
        /// <summary>
        /// The message asks for whole seconds. By its wording an entry of 2 is valid and 2.5 is
        /// not.
        /// </summary>
        public readonly string[] msgBTimeStep = new string[]
        { "Kein gültiger Zahlenwert als Zeitkonstante zur Datenübertragung eingetragen. Bitte geben Sie den Wert in ganzen Sekunden an.", "No valid numeric value entered as time constant for data transmission. Please enter the value in complete seconds."};
        /// <summary>
        /// This message is worded as a yes/no question and serves as the confirmation before a
        /// factory reset.
        /// </summary>
        public readonly string[] msgBReset = new string[]
        { "Die PU41 wird auf Werkseinstellungen zurück gesetzt! Unter Umständen passen die Einstellungen nicht mehr zu Ihrem Messsgerät. Sind Sie sich sicher?", "The PU41 is reset to factory settings! The settings may no longer match your measuring device. Are you sure?"};
        public readonly string[] msgBNoChange = new string[]
        { "Es wurden keine Änderungen vorgenommen.", "No changes were made."};
        /// <summary>
        /// This message refers to the Excel start address, naming row before column.
        /// </summary>
        public readonly string[] msgBErrorExcelConfig = new string[]
        { "Fehler bei der Konfiguration des Excel-Files. Ist eine gültige Startadresse eingegeben (Zeile/ Spalte)?", "Error when configuring the Excel file. Is a valid start address entered (row / column)?"};
        public readonly string[] msgBCoeffError = new string[]
        { "Faktor konnte nicht angepasst werden.", "Factor could not be adjusted."};
        /// <summary>
        /// This message is also a question. It warns that resetting the error memory deletes every
        /// reference.
        /// </summary>
        public readonly string[] msgBIPCLE = new string[]
        { "Es ist ein Fehler aufgetreten. Fehlerspeicher zurücksetzen? (Alle Referenzen werden gelöscht!)", "An error has occurred. Reset error? (All references are deleted!)"};
        /// <summary>
        /// This notice says service mode has opened in a restricted form. msgBWrongPC below covers
        /// a rejected password.
        /// </summary>
        public readonly string[] msgSimpleServiceMenu = new string[]
        { "Der Service-Modus wurde im eingeschränkten Modus gestartet. Der volle Funktionsumfang ist nur für geschultes Personal der FA IxleLin verfügbar!", "Service mode started in restricted mode. The full range of functions is only available for trained staff at FA IxleLin!"};
        public readonly string[] msgBWrongPC = new string[]
        { "Falsches Passwort! Bitte wenden Sie sich an das Service Personal der IxleLin GmbH.", "Wrong password! Please contact the service staff of IxleLin GmbH."};
        /// <summary>
        /// Navigation captions for the temperature, service and factory settings sections.
        /// </summary>
        public readonly string[] rbtnTemperatur = new string[]
        { "Temperatur", "Temperature"};
        public readonly string[] rbtnService = new string[]
        { "Service", "Service"};
        public readonly string[] rbtnFactory = new string[]
        { "Werkseinstellungen", "Factory settings"};
        /// <summary>
        /// These are section captions for channel X1, marked by the MFP suffix, for definition,
        /// resolution, grid, probe values and adjustment. The Y1, Y2 and A sets follow.
        /// </summary>
        public readonly string[] rbtnDefinitionMFP = new string[]
        { "Definition", "Definition"};
        public readonly string[] rbtnResolutionMFP = new string[]
        { "Auflösung", "Resolution"};
        public readonly string[] rbtnGridMFP = new string[]
        { "Raster", "Grid"};
        public readonly string[] rbtnProbeValue1MFP = new string[]
        { "Messart / Tasterkonst.", "Mode / Probe value"};
        public readonly string[] gbProbevalue = new string[]
        { "Tasterkonstante", "Probevalue"};
        public readonly string[] rbtnProbeValue2MFP = new string[]
        { "Tasterkonstante 2", "Probe value 2"};
        public readonly string[] rbtnAdjustmentMFP = new string[]
        { "Stützpunktkorrektur", "Adjustment"};
        public readonly string[] rbtnDefinitionY1 = new string[]
        { "Definition", "Definition"};
        public readonly string[] rbtnResolutionY1 = new string[]
        { "Auflösung", "Resolution"};
        public readonly string[] rbtnGridY1 = new string[]
        { "Raster", "Grid"};
        public readonly string[] rbtnDefinitionY2 = new string[]
        { "Definition", "Definition"};
        public readonly string[] rbtnResolutionY2 = new string[]
        { "Auflösung", "Resolution"};
        public readonly string[] rbtnGridY2 = new string[]
        { "Raster", "Grid"};
        public readonly string[] rbtnDefinitionA = new string[]
        { "Definition", "Definition"};
        public readonly string[] rbtnResolutionA = new string[]
        { "Auflösung", "Resolution"};
        /// <summary>
        /// Channel A has a calibration section where the other channels have a grid section.
        /// </summary>
        public readonly string[] rbtnCalibrationA = new string[]
        { "Kalibrierung", "Calibration"};
        /// <summary>
        /// There are six unit choices. Thou is 1/1000 inch, which is 25.4 µm, and micro-inch is
        /// 1/1000000 inch, which is 0.0254 µm. Only the English slot starts in lowercase.
        /// </summary>
        public readonly string[] rbtnMX1 = new string[]
        { "Meter (m)", "meter (m)"};
        public readonly string[] rbtnMMX1 = new string[]
        { "Millimeter (mm)", "millimeter (mm)"};
        public readonly string[] rbtnUMX1 = new string[]
        { "Mikrometer (µm)", "micrometer (µm)"};
        public readonly string[] rbtnINCHX1 = new string[]
        { "Inch (in)", "inch (in)"};
        public readonly string[] rbtnMILX1 = new string[]
        { "1/1000 Inch (thou)", "thou inch (thou)"};
        public readonly string[] rbtnGaugeX1 = new string[]
        { "Mikro Inch (µin)", "micro inch (µin)"};
        /// <summary>
        /// Text for the "without" entry at the head of a list.
        /// </summary>
        public readonly string[] TKlistID0 = new string[]
        { "Ohne","without"};
        /// <summary>
        /// Captions for the adjustment table: OK, New, Cancel, Edit and Delete. btnAdjInsert_V1
        /// holds the Cancel text.
        /// </summary>
        public readonly string[] btnAdjOk = new string[]
        { "OK","OK" };
        public readonly string[] btnAdjInsert = new string[]
        { "Neu", "New"};
        public readonly string[] btnAdjInsert_V1 = new string[]
        { "Abbruch", "Cancel"};
        public readonly string[] btnAdjEdit = new string[]
        { "Ändern", "Edit"};
        public readonly string[] btnAdjDelete = new string[]
        { "Entfernen", "Delete"};
        /// <summary>
        /// The last pair is a plain keyboard caption.
        /// </summary>
        public readonly string[] NameKeyboard = new string[]
        { "Tastatur","Keyboard" };
    }
}
