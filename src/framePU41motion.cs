/*
 * Holds the two-language user-interface wording for a motion and measurement display program.
 * Every member is a public readonly two-element string array: element 0 holds the German text and
 * element 1 the English text, and some entries are the same in both. The class has no constructor,
 * methods or other state, so code picks a language by reading one index from a field. The texts
 * cover tabs, labels, buttons, radio and combo box entries, short action hints, help paragraphs
 * and message prompts. Because these are instance field initializers, each new instance builds its
 * own set of arrays.
 */
using System;
using System.Linq;
using System.IO.Ports;

using System.Threading;
using System.Windows.Media.TextFormatting;
using System.Runtime.CompilerServices;
using System.Diagnostics.Eventing.Reader;
using System.Windows;
using Excel = Microsoft.Office.Interop.Excel;
using Vector = System.Windows.Vector;
using InteractiveDataDisplay.WPF;

namespace WpfApplication1
{
    /// <summary>
    /// All fields are instance members, so code needs an instance before it can read any text. The
    /// readonly keyword only fixes which array each field refers to. Assigning an element, such as
    /// setting index 1 of a field, still compiles and changes that text for every holder of the
    /// same instance.
    /// </summary>
    public class framePU41motion
    {
        
        /// <summary>
        /// Tab and positioning-mode wording for the measurement page. Each initializer gives an
        /// explicit size of 2, and the compiler rejects an initializer whose element count differs
        /// from that size. Adding a third language therefore means changing the size and the
        /// initializer of every field in the class.
        /// </summary>
        public readonly string[] tbTabMessen = new string[2] { "Messen", "Measure" };
        public readonly string[] rbtnAbsolutPos1 = new string[2] { "Absolut", "Absolute" };
        public readonly string[] rbtnRelativPos1 = new string[2] { "Relativ", "Relative" };
        /// <summary>
        /// Both elements are the same text, so reading index 0 or index 1 gives an identical label.
        /// </summary>
        public readonly string[] lbNameDevice_Copy1 = new string[2] { "Motionmanager", "Motionmanager" };
        public readonly string[] tbTabSettings = new string[2] { "Einstellungen", "Settings" };



        /// <summary>
        /// Name of the general settings tab. Its German and English words differ, unlike the
        /// neighbouring entries that are identical in both languages.
        /// </summary>
        public readonly string[] TabPU36SettingsGeneral = new string[2] { "Allgemein", "General" };



        /// <summary>
        /// The first channel tab is labelled as the measurement system rather than as a channel.
        /// The next three tabs name channels X2, Y1 and Y2.
        /// </summary>
        public readonly string[] TabMFPSettingsX1 = new string[2] { "Messsystem", "Measurement System" };
        public readonly string[] TabMFPSettingsX2 = new string[2] { "Kanal X2", "Channel X2" };
        public readonly string[] TabMFPSettingsY1 = new string[2] { "Kanal Y1", "Channel Y1" };
        public readonly string[] TabMFPSettingsY2 = new string[2] { "Kanal Y2", "Channel Y2" };
        /// <summary>
        /// A multi-line help text. Its first line is a heading spelled in Unicode mathematical bold
        /// letters, and each following line after \r\n describes one operating mode. It needs a
        /// control that keeps line breaks. The styled heading letters are separate code points from
        /// plain letters, so a plain-text search or comparison will not match them.
        /// </summary>
        public readonly string[] tbBetriebsmodiMotor = new string[2] {
"𝗕𝗲𝘁𝗿𝗶𝗲𝗯𝘀𝗺𝗼𝗱𝗶\r\nHohe Genauigkeit: Der Motor positioniert mit Hilfe des angeschlossenen Messsystems.\r\nHohe Geschwindigkeit: Der Motor positioniert mit Hilfe des intergrierten Encoders."
,"𝗢𝗽𝗲𝗿𝗮𝘁𝗶𝗻𝗴 𝗠𝗼𝗱𝗲𝘀 \r\nHigh accuracy: The motor is positioned using the connected measuring system.\r\nHigh speed: The motor is positioned using the integrated encoder." };
        /// <summary>
        /// Radio labels for the two operating modes explained in the help text above. The German
        /// text is at index 0 and the English text at index 1.
        /// </summary>
        public readonly string[] rbtnHighAccu = new string[2] { "Hohe Genauigkeit", "High accuracy" };
        public readonly string[] rbtnHighVel = new string[2] { "Hohe Geschwindigkeit", "High velocity" };
        /// <summary>
        /// Labels for velocity, acceleration and positioning accuracy. Each is paired with one of
        /// the three Set button texts that follow, and those button texts are identical in both
        /// languages.
        /// </summary>
        public readonly string[] lbVelocity = new string[2] { "Geschwindigkeit", "Verlocity" };
        public readonly string[] lbAcceleration = new string[2] { "Beschleunigung", "Acceleration" };
        public readonly string[] lbTolerancePos = new string[2] { "Positioniergenauigkeit", "Accuracy" };
        public readonly string[] btnSetVel = new string[2] { "Set", "Set" };
        public readonly string[] btnSetAcc = new string[2] { "Set", "Set" };
        public readonly string[] btnSetAccuracy = new string[2] { "Set", "Set" };
        /// <summary>
        /// Label for a waiting-time setting. Its neighbours give no unit for it.
        /// </summary>
        public readonly string[] lbDelay = new string[2] { "Wartezeit", "Delay" };

        /// <summary>
        /// Set button and end labels for a speed slider. The two ends run from fast to highly
        /// accurate. The English end labels are lower case while the German ones are capitalised.
        /// </summary>
        public readonly string[] btnSetSliderSpeed = new string[2] { "Set", "Set" };
        public readonly string[] lbSliderSpeed_Fast = new string[2] { "Schnell", "fast" };
        public readonly string[] lbSliderSpeed_Acurate = new string[2] { "Hochgenau", "accurate" };


        /// <summary>
        /// Settings entry for digital instruments. The help text below says these instruments
        /// connect through the rear RS232 port and are chosen from a selection list.
        /// </summary>
        public readonly string[] rbtnDigMessmittelMFP = new string[2] { "Digitale Messmittel", "Digital instruments" };
        
        /// <summary>
        /// The first line is a styled heading, as in the other help texts, and \r\n separates it
        /// from the body.
        /// </summary>
        public readonly string[] tbDigitMess = new string[2] { "𝗗𝗶𝗴𝗶𝘁𝗮𝗹𝗲 𝗠𝗲𝘀𝘀𝗺𝗶𝘁𝘁𝗲𝗹 \r\nÜber den hinteren RS232 Anschluss können verschiedene digitale Messmittel angeschlossen werden. Die unterstützten Messmittel sind im unteren Auswahl-Menü aufgelistet.", "𝗗𝗶𝗴𝗶𝘁𝗮𝗹 𝗺𝗲𝗮𝘀𝘂𝗿𝗶𝗻𝗴 𝗶𝗻𝘀𝘁𝗿𝘂𝗺𝗲𝗻𝘁𝘀\r\nVarious digital measuring devices can be connected via the rear RS232 connection. The supported measuring devices are listed in the lower selection menu." };
        public readonly string[] lbTypDigit = new string[2] { "Typ", "Type" };
        public readonly string[] btnDigVal = new string[2] { "Show", "Show" };



        /// <summary>
        /// Entry for the Excel transfer settings page, with the same text in both languages.
        /// </summary>
        public readonly string[] rbtnExcelMFP = new string[2] { "Excel Transfer", "Excel Transfer" };
        /// <summary>
        /// The escaped \" sequences put literal quotation marks around the name of the measured
        /// value that starts a transfer. The closing question, whether to generate a file or use an
        /// existing one, is answered by the two radio labels that follow.
        /// </summary>
        public readonly string[] tbHinweisExcel = new string[2] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nDie Datenübernahme kann durch klicken auf den Messwert \"X1/ Messsystem\" ausgelöst werden. Die Daten werden immer in das erste Tabellenblatt geschrieben! \r\nSoll die Excel-Datei automatisch generiert werden oder soll eine bereits bestehende Datei verwendet werden?", "𝗡𝗼𝘁𝗲\r\nThe data transfer can be triggered by clicking on the measured value \"X1 / measuring system\". The data is always written in the first worksheet!\r\nIs the Excel file to be generated automatically or should an existing file be used?" };
        public readonly string[] rbtnExcelMod = new string[2] { "Automatisch", "Automatic" };
        public readonly string[] rbtnExcelMan = new string[2] { "Manuell", "Manually" };
        /// <summary>
        /// Heading and question for choosing how a transfer is triggered. The choices themselves
        /// are the four combo entries near the end of the class.
        /// </summary>
        public readonly string[] tbTrigger = new string[2] { "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nWie soll die Datenübernahme ausgelöst werden.", "𝗧𝗿𝗶𝗴𝗴𝗲𝗿\r\nHow should the data transfer be triggered?" };
        public readonly string[] lbTyp1 = new string[2] { "Typ", "Type" };
        /// <summary>
        /// The label states the interval in seconds. The time-step message further down asks for
        /// whole seconds, so a value such as 2.5 is described there as invalid input.
        /// </summary>
        public readonly string[] lbTimeStep = new string[2] { "Zeit (s)", "Time (s)" };
        /// <summary>
        /// The start address is described as column first, then row. The column and row labels and
        /// the confirm button that follow use the same order.
        /// </summary>
        public readonly string[] tbZeilenadresse = new string[2] { "𝗭𝗲𝗶𝗹𝗲𝗻𝗮𝗱𝗿𝗲𝘀𝘀𝗲\r\nStartpunkt der Datenaufzeichnung (Spalte x Zeile)", "𝗔𝗱𝗱𝗿𝗲𝘀𝘀\r\nStarting point for data transfer (column x row)" };
        public readonly string[] lbSpalte = new string[2] { "Spalte", "Column" };
        public readonly string[] lbZeile = new string[2] { "Zeile", "Row" };
        public readonly string[] btnSetExcelRow = new string[2] { "Bestätigen", "Confirm" };
        



        /// <summary>
        /// Help text for renaming temperature sensors. The six limit labels after it repeat two
        /// texts for three sensors, and each sensor has its own field, so a wording change must be
        /// made in all three.
        /// </summary>
        public readonly string[] tbHinweisTemperature = new string[2] { "𝗛𝗶𝗻𝘄𝗲𝗶𝘀\r\nKlicken Sie auf die Kanalbezeichnung um den Namen des Sensors zu ändern.", "𝗡𝗼𝘁𝗲\r\nClick on the channel name to change the name of the sensor." };
        public readonly string[] lbLowerT1 = new string[2] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbLowerT2 = new string[2] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbLowerT3 = new string[2] { "unterer Grenzwert", "Lower limit" };
        public readonly string[] lbUpperT1 = new string[2] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] lbUpperT2 = new string[2] { "oberer Grenzwert", "Upper limit" };
        public readonly string[] lbUpperT3 = new string[2] { "oberer Grenzwert", "Upper limit" };
        /// <summary>
        /// Button text that is identical in both languages.
        /// </summary>
        public readonly string[] btnOpenTemp = new string[2] { "Open", "Open" };



        /// <summary>
        /// Restricted-access notice for service mode, followed by its password label and confirm
        /// button.
        /// </summary>
        public readonly string[] tbServiceMode = new string[2] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der Example Gauges GmbH zugänglich.", "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of Example Gauges GmbH." };
        public readonly string[] lbPasswort = new string[2] { "Passwort", "Password" };
        public readonly string[] btnConPC = new string[2] { "Bestätigen", "Confirm" };


        /// <summary>
        /// Holds the same service-mode text as the field above in a separate array, so editing one
        /// does not change the other.
        /// </summary>
        public readonly string[] tbServiceMode1 = new string[2] { "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nDer Service Mode ist nur für unterwiesenes Personal der Example Gauges GmbH zugänglich.", "𝗦𝗲𝗿𝘃𝗶𝗰𝗲 𝗠𝗼𝗱𝗲\r\nThe service mode is only available for the instructed personnel of Example Gauges GmbH." };
        /// <summary>
        /// Service actions for reading error codes and, per axis X1 and X2, resetting the error
        /// register, switching control on or off and setting the interpolation rate.
        /// </summary>
        public readonly string[] lbFehlercodes = new string[2] { "Fehlercodes auslesen", "Read out error codes" };
        public readonly string[] lbX1ErrorDelete = new string[2] { "Fehlerregister zurücksetzen X1", "Reset error register X1" };
        public readonly string[] lbX2ErrorDelete = new string[2] { "Fehlerregister zurücksetzen X2", "Reset error register X2" };
        public readonly string[] lbRegelungX1 = new string[2] { "Regelung X1 An/ Aus", "Control X1 On / Off" };
        public readonly string[] lbRegelungX2 = new string[2] { "Regelung X2 An/ Aus", "Control X2 On / Off" };
        public readonly string[] lbInterpolationX1 = new string[2] { "Interpolationsrate X1", "Interpolation rate X1" };
        public readonly string[] lbInterpolationX2 = new string[2] { "Interpolationsrate X2", "Interpolation rate X2" };
        /// <summary>
        /// Service buttons. The joystick entries show a current value next to a Set button.
        /// </summary>
        public readonly string[] btnDTM = new string[2] { "DTM Konfiguration", "DTM Configuration" };
        public readonly string[] lbCurrJoy = new string[2] { "Aktuell", "Current" };
        public readonly string[] btnSetJoystick = new string[2] { "Set", "Set" };

        /// <summary>
        /// Service buttons for debug mode, a Lissajous figure and motor parameters.
        /// </summary>
        public readonly string[] btnDebug = new string[2] { "Debug-Modus", "Debug-mode" };
        public readonly string[] btnLissayou = new string[2] { "Lissajous Figur", "Lissajous figure" };
        public readonly string[] btnMotorparameter = new string[2] { "Motorparameter", "Motor parameters" };




        /// <summary>
        /// Warning shown before a factory reset. The password and confirm texts follow, and the
        /// separate reset message further down repeats the warning as a yes-or-no question.
        /// </summary>
        public readonly string[] tbFactory = new string[2] { "𝗪𝗲𝗿𝗸𝘀𝘇𝘂𝘀𝘁𝗮𝗻𝗱\r\nNutzen Sie diese Funktion nur wenn Sie sich absolut sicher sind. Sämtliche Einstellungen werden auf den Werkszustand zurück gesetzt.", "𝗙𝗮𝗰𝘁𝗼𝗿𝘆 𝗦𝗲𝘁𝘁𝗶𝗻𝗴𝘀\r\nUse this function only if you are absolutely sure. All settings are reset to the factory state." };
        public readonly string[] lbPassFactory = new string[2] { "Passwort", "Password" };
        public readonly string[] btnConFactory = new string[2] { "Bestätigen", "Confirm" };

        /// <summary>
        /// Offers to show the start menu again on the next start, confirmed by the button text that
        /// follows.
        /// </summary>
        public readonly string[] tbStartmenu = new string[2] { "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻ü\r\nStart Menü erneut beim nächsten Start erneut anzeigen.", "𝗦𝘁𝗮𝗿𝘁 𝗠𝗲𝗻𝘂\r\nRestart the Start menu again at the next start." };
        public readonly string[] btnShowStartMenu = new string[2] { "Bestätigen", "Confirm" };






        /// <summary>
        /// The per-channel settings texts for X1 begin here. Later blocks for X2, Y1 and Y2 repeat
        /// the same preset, calculation, coefficient, tolerance, grid and reference texts in their
        /// own fields.
        /// </summary>
        public readonly string[] lbPresetX1 = new string[2] { "Preset", "Preset" };
        /// <summary>
        /// The body ends with a tab character followed by a legend in doubled angle brackets, which
        /// is literal text. The German version glosses the legend as Kanal, and the English version
        /// repeats Channel.
        /// </summary>
        public readonly string[] tbBerechnungX1 = new string[2] {
"𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
,"𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffX1 = new string[2] { "Faktor", "Coefficient" };
        /// <summary>
        /// Explains that tolerance limits are visual alarms only: going past a limit lights the
        /// border of the maximum or minimum display. The lower and upper tolerance labels follow.
        /// </summary>
        public readonly string[] tbBordersX1 = new string[2] {
"𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige."
,"𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderX1 = new string[2] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderX1 = new string[2] { "obere Toleranz", "Upper tolerance" };
        /// <summary>
        /// Grid help for analog 1Vss/11µAss probes, where the period is measured before
        /// interpolation. Allowed values run from 0.01 to 999.99 µm. Worked example: the stated 8
        /// µm period divided by 1000 gives the 0.008 mm shown in brackets. The German version
        /// writes it with a decimal comma.
        /// </summary>
        public readonly string[] tbDefGridX1 = new string[2] {
"Der eingestellte Wert für inkrementelle 1Vss/ 11µAss Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝘃𝗼𝗿 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nExample Gauges Messsysteme haben eine Periode von 8μm (0,008mm)." 
, "The set value for incremental 1Vss / 11μAss probes corresponds to the distance in μm per period (raster constant) of the transducer 𝗯𝗲𝗳𝗼𝗿𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nExample Gauges measuring systems have a step of 8μm (0.008mm)." };
        public readonly string[] lbGridX1 = new string[2] { "Periode", "Grid" };
        /// <summary>
        /// Reference-point help: with the reference enabled, the probe resets the value to 0 when
        /// it detects the reference point, and REF is shown until that happens. The label after it
        /// names only the off state. The RefOn and RefOff fields near the end of the class supply
        /// both states.
        /// </summary>
        public readonly string[] tbRefPointX1 = new string[2] {
"Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
,"It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected." };
        public readonly string[] lbRefPntX1 = new string[2] { "Referenzpunkt aus", "Reference point off" };
        /// <summary>
        /// Sign rules for the probe value. Example: with a displayed value of 10.000 and a probe
        /// value of 2.000, an internal measurement gives 12.000 and an external measurement gives
        /// 8.000. In this class, probe-value texts exist only for X1.
        /// </summary>
        public readonly string[] lbInnenmessung = new string[2] { "Innenmessung: Istwert = Anzeigewert + Tasterkonstante", "Internal measurement: real value = displayed value + probe value" };
        public readonly string[] lbProbeValueX1 = new string[2] { "Tasterkonstante", "Probe value" };
        public readonly string[] lbAussenmessung = new string[2] { "Außenmessung: Istwert = Anzeigewert - Tasterkonstante", "External measurement: real value = displayed value - probe value" };
        public readonly string[] lbProbeValue2X1 = new string[2] { "Tasterkonstante", "Probe value" };


        
        /// <summary>
        /// Base point correction is password-restricted. The password label and confirm button
        /// follow. This class holds adjustment texts only for the X1 channel.
        /// </summary>
        public readonly string[] tbAdjustmentX1 = new string[2] { "𝗦𝘁ü𝘁𝘇𝗽𝘂𝗻𝗸𝘁𝗸𝗼𝗿𝗿𝗲𝗸𝘁𝘂𝗿\r\nDie Stützpunktkorrektur ist nur für unterwiesenes Personal der Example Gauges GmbH zugänglich.", "𝗕𝗮𝘀𝗲 𝗽𝗼𝗶𝗻𝘁 𝗰𝗼𝗿𝗿𝗲𝗰𝘁𝗶𝗼𝗻\r\nThe base point correction is only available for the instructed personnel of Example Gauges GmbH." };
        public readonly string[] lbPasswortAdj = new string[2] { "Passwort", "Password" };
        public readonly string[] btnOpenAdjX1 = new string[2] { "Bestätigen", "Confirm" };






        /// <summary>
        /// Texts for channel X2. They match the X1 texts but have no probe-value or adjustment
        /// entries, and they add an error-register reset label.
        /// </summary>
        public readonly string[] lbPresetX2 = new string[2] { "Preset", "Preset" };
        public readonly string[] tbBerechnungX2 = new string[2] {
"𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
,"𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffX2 = new string[2] { "Faktor", "Coefficient" };
        public readonly string[] tbBordersX2 = new string[2] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige."
                                                            , "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀 \r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderX2 = new string[2] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderX2 = new string[2] { "obere Toleranz", "Upper tolerance" };
        /// <summary>
        /// Same wording as the X1 grid help: analog probes, measured before interpolation, 0.01 to
        /// 999.99 µm.
        /// </summary>
        public readonly string[] tbDefGridX2 = new string[2] {
"Der eingestellte Wert für inkrementelle 1Vss/ 11µAss Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝘃𝗼𝗿 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nExample Gauges Messsysteme haben eine Periode von 8μm (0,008mm)."
, "The set value for incremental 1Vss / 11μAss probes corresponds to the distance in μm per period (raster constant) of the transducer 𝗯𝗲𝗳𝗼𝗿𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nExample Gauges measuring systems have a step of 8μm (0.008mm)." };

        public readonly string[] lbGridX2 = new string[2] { "Periode", "Grid" };
        public readonly string[] tbRefPointX2 = new string[2] {
"Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
, "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected." };
        public readonly string[] lbRefPntX2 = new string[2] { "Referenzpunkt aus", "Reference point off" };

        /// <summary>
        /// Label for resetting the error register, held only in the X2 block.
        /// </summary>
        public readonly string[] lbResetErrX2 = new string[2] { "Fehlerspeicher zurücksetzen", "Reset error register" };












        /// <summary>
        /// Texts for channel Y1. They use the same preset, calculation and tolerance wording as X1
        /// but different grid help.
        /// </summary>
        public readonly string[] lbPresetY1 = new string[2] { "Preset", "Preset" };
        public readonly string[] tbBerechnungY1 = new string[2] {
"𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
, "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)" };
        public readonly string[] lbCoeffY1 = new string[2] { "Faktor", "Coefficient" };
        public readonly string[] tbBordersY1 = new string[2] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige."
                                                              , "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated." };
        public readonly string[] lbLowerBorderY1 = new string[2] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderY1 = new string[2] { "obere Toleranz", "Upper tolerance" };
        /// <summary>
        /// Unlike the X1 and X2 grid help, this text covers TTL probes and defines the period after
        /// interpolation. The allowed range of 0.01 to 999.99 µm and the 8 µm example are
        /// unchanged.
        /// </summary>
        public readonly string[] tbDefGridY1 = new string[2] {
"Der eingestellte Wert für inkrementelle TTL-Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝗻𝗮𝗰𝗵 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nExample Gauges Messsysteme haben eine Periode von 8μm (0,008mm)."
, "The set value for incremental TTL probes corresponds to the distance in μm per period (raster constant) of the transducer 𝗮𝗳𝘁𝗲𝗿 𝘁𝗵𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nExample Gauges measuring systems have a step of 8μm (0.008mm)." };
        public readonly string[] lbGridY1 = new string[2] { "Periode", "Grid" };
        public readonly string[] tbRefPointY1 = new string[2] {
"Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
, "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected." };
        public readonly string[] lbRefPntY1 = new string[2] { "Referenzpunkt aus", "Reference point off" };

















        /// <summary>
        /// Texts for channel Y2, matching Y1, including the TTL grid help that describes the period
        /// after interpolation.
        /// </summary>
        public readonly string[] lbPresetY2 = new string[2] { "Preset", "Preset" };
        public readonly string[] tbBerechnungY2 = new string[2] {
"𝗕𝗲𝗿𝗲𝗰𝗵𝗻𝘂𝗻𝗴\r\nÜber das Dropdown-Menü lassen sich verschiedene Berechnungsarten für den Kanal auswählen und bis zu zwei Kanäle mathemathisch miteinander verknüpfen.\t<<C>> = <<Channel>> (Kanal)"
, "𝗖𝗮𝗹𝗰𝘂𝗹𝗮𝘁𝗶𝗼𝗻\r\nVia the drop-down menu you can select different calculation types for the channel and link up to two channels mathematically.\t<<C>> = <<Channel>> (Channel)"
};
        public readonly string[] lbCoeffY2 = new string[2] { "Faktor", "Coefficient" };
        public readonly string[] tbBordersY2 = new string[2] { "𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝘇𝗴𝗿𝗲𝗻𝘇𝗲𝗻\r\nIn diesem Menü können Toleranzgrenzen definiert werden. Diese Grenzwerte dienen als Alarmsignale, um den Bediener im Fall einer Über- oder Unterschreitung visuell zu informieren. Bei einer Überschreitung der jeweiligen Toleranzgrenze leuchtet der Rand der Maximalwert- bzw. der Minimalwertanzeige."
   ,"𝗧𝗼𝗹𝗲𝗿𝗮𝗻𝗰𝗲 𝗹𝗶𝗺𝗶𝘁𝘀\r\nTolerances limits can be defined in this menu. These limits are used as alarm signals to inform the operator visually in the event of an overshoot or undershoot. If the respective tolerance limit is exceeded, the edge of the maximum value or minimum value display is illuminated."};
        public readonly string[] lbLowerBorderY2 = new string[2] { "untere Toleranz", "Lower tolerance" };
        public readonly string[] lbUpperBorderY2 = new string[2] { "obere Toleranz", "Upper tolerance" };
        public readonly string[] tbDefGridY2 = new string[2] {
"Der eingestellte Wert für inkrementelle TTL-Systeme entspricht der Distanz in μm pro Periode (Rasterkonstante) des Messwertaufnehmers 𝗻𝗮𝗰𝗵 𝗱𝗲𝗿 𝗜𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Einstellungen von 0.01 μm bis 999.99 μm sind möglich.\r\n\r\nExample Gauges Messsysteme haben eine Periode von 8μm (0,008mm)."
, "The set value for incremental TTL probes corresponds to the distance in μm per period (raster constant) of the transducer 𝗮𝗳𝘁𝗲𝗿 𝘁𝗵𝗲 𝗶𝗻𝘁𝗲𝗿𝗽𝗼𝗹𝗮𝘁𝗶𝗼𝗻. Values from 0.01 μm to 999.99 μm are possible.\r\n\r\nExample Gauges measuring systems have a step of 8μm (0.008mm)."
};
        public readonly string[] lbGridY2 = new string[2] { "Periode", "Grid" };
        public readonly string[] tbRefPointY2 = new string[2] {
"Es kann zwischen Referenzpunkt On und Referenzpunkt Off umgeschaltet werden. Bei aktiviertem Referenzpunkt On erfolgt innerhalb des Messwertaufnehmers ein Setzen des Messwertes auf 0. Beim Einschalten der Anzeigeeinheit mit aktivierter Referenz wird der Hinweis REF ? solange angezeigt bis das  Referenzpunktsignal erkannt wurde."
, "It can be switched between reference point On and reference point Off. When the reference point On is activated, the measured value is set to 0 if reference point was detected. When the unit is switched on with the reference function enabled, REF will shown until the reference point is detected."};
        public readonly string[] lbRefPntY2 = new string[2] { "Referenzpunkt aus", "Reference point off" };





        /// <summary>
        /// Labels for the device and program information page: device identification, serial
        /// number, firmware version and program version.
        /// </summary>
        public readonly string[] lbDeviceInformation = new string[2] { "Geräteinformationen", "Device information" };
        public readonly string[] lbDeviceName = new string[2] { "Gerätekennung", "Device identification" };
        public readonly string[] lbSerialnumber = new string[2] { "Seriennummer", "Serial number" };
        public readonly string[] lbFirmwareVersion = new string[2] { "Firmware Version", "Firmware version" };
        public readonly string[] lbPrograminformation = new string[2] { "Programinformationen", "Program information" };
        public readonly string[] lbVersion = new string[2] { "Version", "Version" };
        /// <summary>
        /// Legal notice shown to the user. Each language version is one string, with a heading line
        /// and a body separated by \r\n.
        /// </summary>
        public readonly string[] tbRights = new string[2] { "Copyright 2017 Example Gauges GmbH\r\nWeitergabe sowie Vervielfältigung des Programs und aller zugehörigen Dokumente, Verwertung und Mitteilung des Inhalts sind verboten, soweit nicht ausdrücklich schriftlich durch Example Gauges GmbH gestattet. Zuwiderhandlungen verpflichten zum Schadenersatz. Alle Rechte für den Fall der Patent-, Gebrauchsmuster- oder Geschmacksmustereintragung vorbehalten."
            ,"Copyright 2017 Example Gauges GmbH\r\nPassing on as well as duplication of the program and all related documents, exploitation and communication of the contents are prohibited unless expressly permitted in writing by Example Gauges GmbH. Contraventions shall require compensation. All rights reserved in the case of patent, utility model or taste sample registration." };
        /// <summary>
        /// Imprint text. Each \r\n starts a new display line, so the whole block needs a control
        /// that keeps line breaks.
        /// </summary>
        public readonly string[] tbImpressum = new string[2] { "𝗜𝗺𝗽𝗿𝗲𝘀𝘀𝘂𝗺\r\nExample Gauges GmbH\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 0000 000-0\r\nTelefax: +49 0000 000-100\r\nE-Mail: info@gauges.example\r\nInternet: http://www.gauges.example \r\nVertretungsberechtigte Geschäftsführer:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nRegistergericht: Amtsgericht Musterstadt\r\nRegisternummer: HRB 000000\r\nUmsatzsteuer-Identifikationsnummer gemäß § 27 a Umsatzsteuergesetz: DE 000000000"
                                                             , "𝗜𝗺𝗽𝗿𝗶𝗻𝘁\r\nExample Gauges GmbH\r\nMusterstraße 1\r\nD-00000 Musterstadt\r\nTelefon: +49 0000 000-0\r\nTelefax: +49 0000 000-100\r\nE-Mail: info@gauges.example\r\nInternet: http://www.gauges.example \r\nAuthorized representatives:\r\nDr.-Ing. Max Mustermann; Dipl.-Ing. Erika Musterfrau\r\nCourt of Registry: District Court Musterstadt\r\nRegistration number: HRB 000000\r\nVAT identification number according to § 27a Sales tax law DE 000000000 " };

        /// <summary>
        /// The two states of the reference point. The off text equals the reference labels in the
        /// channel blocks, so showing that label matches the off state.
        /// </summary>
        public readonly string[] RefOn = new string[2] { "Referenzpunkt an", "Reference point on" };
        public readonly string[] RefOff = new string[2] { "Referenzpunkt aus", "Reference point off" };


        /// <summary>
        /// Entries for the trigger selection: manual, the F9 key, a timer in seconds and an
        /// external trigger. The escaped quotes show F9 in quotation marks.
        /// </summary>
        public readonly string[] cbiMan = new string[2] { "manuell", "manually" };
        public readonly string[] cbiKeyboard = new string[2] {  "Tastatur \"F9\"", "Keyboard \"F9\"" };
        public readonly string[] cbiTimer = new string[2] { "Timer (s)", "Timer (s)" };
        public readonly string[] cbiExtTrigger = new string[2] { "ext. Trigger", "ext. Trigger" };


        /// <summary>
        /// Hint for the measured value that starts an Excel transfer, consistent with the Excel
        /// note above.
        /// </summary>
        public readonly string[] ttlbMeas = new string[2] { "Tippen Sie hier um Ihre Messwerte an Excel zu übertragen.", "Tap here to transfer your measured values to Excel." };

        /// <summary>
        /// Action hints for X1: zero at the current position, set to the preset value, clear preset
        /// and relative zero, and the preset value itself.
        /// </summary>
        public readonly string[] ttbtnSetZeroX1 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefX1 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrX1 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnPreShortX1 = new string[2] { "Preset-Wert", "Preset value" };

        /// <summary>
        /// Motion hints. A move is either relative or absolute, the target field takes the distance
        /// for either mode, and the stop hint describes an immediate halt.
        /// </summary>
        public readonly string[] ttrbtnRelativPos1 = new string[2] { "Fahre relativ", "Drive relative" };
        public readonly string[] ttrbtnAbsolutPos1 = new string[2] { "Fahre absolut", "Drive absolute" };
        public readonly string[] tttbTargetPosition1 = new string[2] { "Zu fahrender Weg (absolut/ relativ)", "Distance to drive (absolute / relative)" };

        public readonly string[] ttbtnScaleDown1 = new string[2] { "Fahre runter (absolut/ relativ)", "Drive down (absolute / relative)" };
        public readonly string[] ttbtnScaleUp1 = new string[2] { "Fahre hoch (absolut/ relativ)", "Drive up (absolute / relative)" };
        public readonly string[] ttbtnMotionStop1 = new string[2] { "Stopt den Antrieb sofort", "Stops immediately" };



        /// <summary>
        /// Same action hints for X2. The Y1 and Y2 groups after it repeat them, and these three
        /// channels also get a hint for disabling the channel, which X1 does not have.
        /// </summary>
        public readonly string[] ttbtnSetZeroX2 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefX2 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrX2 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnChX2Dis = new string[2] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttbtnPreShortX2 = new string[2] { "Preset-Wert", "Preset value" };

        public readonly string[] ttbtnSetZeroY1 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefY1 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrY1 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnChY1Dis = new string[2] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttbtnPreShortY1 = new string[2] { "Preset-Wert", "Preset value" };

        public readonly string[] ttbtnSetZeroY2 = new string[2] { "Setzt den Kanal an der aktuellen Position Null", "Sets the channel to zero at the current position" };
        public readonly string[] ttbtnSetRefY2 = new string[2] { "Setzt den Kanal auf den eingestellten Preset-Wert", "Sets the channel to preset at the current position" };
        public readonly string[] ttbtnClrY2 = new string[2] { "Löscht Preset und relativ Null", "Deletes preset and relatively zero" };
        public readonly string[] ttbtnChY2Dis = new string[2] { "Deaktiviert den Kanal", "Disables the channel" };
        public readonly string[] ttbtnPreShortY2 = new string[2] { "Preset-Wert", "Preset value" };


        
        /// <summary>
        /// Hint for the connection-state indicator, with the same text in both languages.
        /// </summary>
        public readonly string[] ttlbConStateColor = new string[2] { "Connect/ Disconnect", "Connect/ Disconnect" };


        /// <summary>
        /// Hint for automatic Excel mode: it creates a new file with a defined header, and the user
        /// must save the file manually.
        /// </summary>
        public readonly string[] ttrbtnExcelMod = new string[2] { "Erstellt automatisch eine neue Excel Datei mit definierter Kopfzeile. (Achtung: Die Datei muss manuell gespeichert werden!)", "Automatically creates a new Excel file with a defined header. (Attention: The file must be saved manually!)" };
        /// <summary>
        /// Hint for manual Excel mode: it opens an existing file, and recording starts at the
        /// configured address.
        /// </summary>
        public readonly string[] ttrbtnExcelMan = new string[2] { "Öffnen Sie eine bereits bestehende Datei. Die Datenaufzeichnung beginnt an der eingestellten Zeilenadresse.", "Open an existing file. Data recording begins at the specified line address." };



        /// <summary>
        /// Message texts. The demo-mode message says all menu functions are locked.
        /// </summary>
        public readonly string[] msgBLicence = new string[2] { "Das Programm befindet sich derzeit im Demo-Modus. Sämtliche Menü-Funktionen sind gesperrt. Um vollen Zugriff auf alle Funktionen zu erhalten wenden Sie sich bitte an das Service Personal der Example Gauges GmbH.", "The program is currently in demo mode. All menu functions are disabled. For full access to all functions, please contact the service staff of Example Gauges GmbH." };
        /// <summary>
        /// Short validation messages for a bad decimal number, a value outside the allowed
        /// tolerances and a wrong password.
        /// </summary>
        public readonly string[] msgBNoDezimal = new string[2] { "Keine gültige Dezimalzahl", "No valid decimal number" };
        public readonly string[] msgBOuterDim = new string[2] { "Wert außerhalb der zulässigen Toleranzen!", "Value outside the permissible tolerances!" };
        public readonly string[] msgBWrongPC = new string[2] { "Falsches Passwort! Bitte wenden Sie sich an das Service Personal der Example Gauges GmbH.", "Wrong password! Please contact the service staff of Example Gauges GmbH." };
        public readonly string[] msgBError = new string[2] { "Ungültige Eingabe!", "Invalid Input!" };
        public readonly string[] msgBTimeStep = new string[2] { "Kein gültiger Zahlenwert als Zeitkonstante zur Datenübertragung eingetragen. Bitte geben Sie den Wert in ganzen Sekunden an.", "No valid numeric value entered as time constant for data transmission. Please enter the value in complete seconds." };
        /// <summary>
        /// The register message tells the user to restart the device after the commands are sent.
        /// The reset message ends with a question asking for confirmation.
        /// </summary>
        public readonly string[] msgBRegSend = new string[2] { "Alle Registerbefehle gesendet. Bitte starten Sie das Gerät neu!", "All register commands sent. Please restart the device!" };
        public readonly string[] msgBReset = new string[2] { "Die PU41motion wird auf Werkseinstellungen zurück gesetzt! Unter Umständen passen die Einstellungen nicht mehr zu Ihrem Messsgerät. Sind Sie sich sicher?", "The PU41motion is reset to factory settings! The settings may no longer match your measuring device. Are you sure?" };
        public readonly string[] msgBNoChange = new string[2] { "Es wurden keine Änderungen vorgenommen.", "No changes were made." };
        public readonly string[] msgBErrorExcelConfig = new string[2] { "Fehler bei der Konfiguration des Excel-Files. Ist eine gültige Startadresse eingegeben (Zeile/ Spalte)?", "Error when configuring the Excel file. Is a valid start address entered (row / column)?" };
        /// <summary>
        /// Phrased as a yes-or-no question: resetting the error also deletes all references.
        /// </summary>
        public readonly string[] msgBIPCLE = new string[2] { "Es ist ein Fehler aufgetreten. Fehlerspeicher zurücksetzen? (Alle Referenzen werden gelöscht!)", "An error has occurred. Reset error? (All references are deleted!)" };
        public readonly string[] msgSimpleServiceMenu = new string[2] { "Der Service-Modus wurde im eingeschränkten Modus gestartet. Der volle Funktionsumfang ist nur für geschultes Personal der FA Example Gauges verfügbar!", "Service mode started in restricted mode. The full range of functions is only available for trained staff at FA Example Gauges!" };
        /// <summary>
        /// Menu entries for drive parameters and temperature. The German motor-parameter text
        /// matches the service button above, but the English text here reads Drive parameter.
        /// </summary>
        public readonly string[] rbtnMotorparameterMFP = new string[2] { "Motorparameter", "Drive parameter" };
        public readonly string[] rbtnTemperatur = new string[2] { "Temperatur", "Temperature" };


        /// <summary>
        /// Menu entries for service and factory settings.
        /// </summary>
        public readonly string[] rbtnService = new string[2] { "Service", "Service" };
        public readonly string[] rbtnFactory = new string[2] { "Werkseinstellungen", "Factory settings" };


        /// <summary>
        /// Subpage names for the measurement-system channel, including adjustment. The X2, Y1 and
        /// Y2 sets below list definition, resolution and grid only.
        /// </summary>
        public readonly string[] rbtnDefinitionMFP = new string[2] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionMFP = new string[2] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridMFP = new string[2] { "Raster", "Grid" };
        public readonly string[] rbtnAdjustmentMFP = new string[2] { "Stützpunktkorrektur", "Adjustment" };
        
        


        public readonly string[] rbtnDefinitionX2 = new string[2] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionX2 = new string[2] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridX2 = new string[2] { "Raster", "Grid" };



        public readonly string[] rbtnDefinitionY1 = new string[2] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionY1 = new string[2] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridY1 = new string[2] { "Raster", "Grid" };


        public readonly string[] rbtnDefinitionY2 = new string[2] { "Definition", "Definition" };
        public readonly string[] rbtnResolutionY2 = new string[2] { "Auflösung", "Resolution" };
        public readonly string[] rbtnGridY2 = new string[2] { "Raster", "Grid" };


        // X1
        public readonly string[] rbtnMX1 = new string[2] { "Meter (m)", "meter (m)" };
        /// <summary>
        /// Unit choices. Worked conversions: 1 m equals 1000 mm or 1,000,000 µm, and 1 inch equals
        /// 1000 thou or 1,000,000 µin. The last field in this group holds the micro-inch label.
        /// </summary>
        public readonly string[] rbtnMMX1 = new string[2] { "Millimeter (mm)", "millimeter (mm)" };
        public readonly string[] rbtnUMX1 = new string[2] { "Mikrometer (µm)", "micrometer (µm)" };
        public readonly string[] rbtnINCHX1 = new string[2] { "Inch (in)", "inch (in)" };
        public readonly string[] rbtnMILX1 = new string[2] { "1/1000 Inch (thou)", "thou inch (thou)" };
        public readonly string[] rbtnGaugeX1 = new string[2] { "Mikro Inch (µin)", "micro inch (µin)" };
    }
}
