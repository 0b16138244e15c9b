/*
 * Supplies bilingual texts for two classes, and every field is a two-element array with German at
 * index 0 and English at index 1. frameDTM has a channel A block, a mirrored channel B block, and
 * a general block with position, resolution, sampling and module identification texts. After these
 * come input-error, read-failure and tooltip messages. frameError holds only a window title and
 * one read-failure message. The fields are readonly instance members, so a caller needs an
 * instance of the class to read them.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Controls;

using InteractiveDataDisplay.WPF;

namespace WpfApplication1
{
    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameDTM
    {
        public readonly string[] KanalA = { "Kanal A", "Channel A" };
        /// <summary>
        /// Group texts for channel A end in 1 (gbParam1, gbPhasenkorrektur1, gbFaktor1), while
        /// their channel B twins have no suffix. Label texts work the other way round: plain for A,
        /// B-suffixed for B. Keep this pairing when adding entries.
        /// </summary>
        public readonly string[] gbParam1 = { "Parameter", "Parameter" };
        public readonly string[] lbSense = { "Empfindlichkeit", "Sense" };
        public readonly string[] lbOff = { "Offset", "Offset" };
        public readonly string[] lbVolt = { "Spannung (effektiv)", "Voltage (effective)" };
        public readonly string[] lbFreq = { "Frequenz", "Frequency" };
        public readonly string[] btnSendParamChA = { "Senden", "Send" };
        public readonly string[] btnSaveParamChA = { "Übernehmen", "Accept" };

        public readonly string[] gbPhasenkorrektur1 = { "Phasenkorrektur", "Phase correction" };
        public readonly string[] lbPhaseSek = { "Phasenkorrektur (Sekundär)", "Phase correction (secundary)" };
        public readonly string[] lbPhasePri = { "Phasenkorrektur (Primär)", "Phase correction (primary)" };
        /// <summary>
        /// The secondary and primary send/save texts hold identical strings but are separate
        /// arrays, so changing one leaves the other as it was.
        /// </summary>
        public readonly string[] btnSetPhaseSekChA = { "Senden/ Speichern", "Send/ Save" };
        public readonly string[] btnSetPhasePriChA = { "Senden/ Speichern", "Send/ Save" };
        public readonly string[] btnPhaseAutoChA = { "Automatisch", "Automatic" };

        public readonly string[] gbFaktor1 = { "Faktor", "Coefficient" };
        public readonly string[] lbCoeffCalc = { "Verstärkungsfaktor", "Gain factor" };
        public readonly string[] btnSetCoeffChA = { "Senden", "Send" };
        public readonly string[] lbStep = { "Schrittweite", "Step" };
        public readonly string[] btnSaveCoeffChA = { "Übernehmen", "Accept" };

        public readonly string[] KanalB = { "Kanal B", "Channel B" };
        /// <summary>
        /// This is the unsuffixed counterpart of gbParam1 and gbParam2; the three arrays hold the
        /// same text but are independent.
        /// </summary>
        public readonly string[] gbParam = { "Parameter", "Parameter" };
        public readonly string[] lbSenseB = { "Empfindlichkeit", "Sense" };
        public readonly string[] lbOffB = { "Offset", "Offset" };
        public readonly string[] lbVoltB = { "Spannung (effektiv)", "Voltage (effective)" };
        public readonly string[] lbFreqB = { "Frequenz", "Frequency" };
        public readonly string[] btnSendParamChB = { "Senden", "Send" };
        public readonly string[] btnSaveParamChB = { "Übernehmen", "Accept" };

        public readonly string[] gbPhasenkorrektur = { "Phasenkorrektur", "Phase correction" };
        public readonly string[] lbPhaseSekB = { "Phasenkorrektur (Sekundär)", "Phase correction (secundary)" };
        public readonly string[] lbPhasePriB = { "Phasenkorrektur (Primär)", "Phase correction (primary)" };
        public readonly string[] btnSetPhaseSekChB = { "Senden/ Speichern", "Send/ Save" };
        public readonly string[] btnSetPhasePriChB = { "Senden/ Speichern", "Send/ Save" };
        public readonly string[] btnPhaseAutoChB = { "Automatisch", "Automatic" };

        public readonly string[] gbFaktor = { "Faktor", "Coefficient" };
        public readonly string[] lbCoeffCalcB = { "Verstärkungsfaktor", "Gain factor" };
        public readonly string[] btnSetCoeffChB = { "Senden", "Send" };
        public readonly string[] lbStepB = { "Schrittweite", "Step" };
        public readonly string[] btnSaveCoeffChB = { "Übernehmen", "Accept" };

        /// <summary>
        /// The position heading names both channels, so this one text covers A and B together.
        /// </summary>
        public readonly string[] gbISTValue = { "Ist-Position Kanal A/ Kanal B (mm)", "Current position Channel A/ Channel B (mm)" };
        public readonly string[] Allgemein = { "Allgemein", "General" };
        public readonly string[] gbParam2 = { "Parameter", "Parameter" };
        public readonly string[] lbRes = { "Auflösung", "Resolution" };
        public readonly string[] lbAverage = { "Messrate für Mittelwertbildung", "Sample rate (averaging)" };
        public readonly string[] lbSamples = { "Abtastrate AD-Wandler", "Sampling Rate AD-Converter" };
        public readonly string[] lbSNDTM = { "Seriennummer DTM-Modul", "Serial number DTM-Modul" };
        public readonly string[] lbFirmwareDTM = { "Firmwareversion DTM-Modul", "Firmwarerevision DTM-Modul" };

        public readonly string[] btnReadAllg = { "Auslesen", "Read" };
        public readonly string[] btnSetAllg = { "Setzen", "Set" };
        public readonly string[] btnSaveAllg = { "Übernehmen", "Accept" };

        /// <summary>
        /// The same German/English pair also appears in frameMotorConfig.msgBError as a separate
        /// array.
        /// </summary>
        public readonly string[] msgBError = { "Ungültige Eingabe!", "Invalid Input!" };
        /// <summary>
        /// This is identical to frameError.msgBNoRead below; the two arrays are separate, so a
        /// wording change has to be made in both.
        /// </summary>
        public readonly string[] msgBNoRead = { "Einstellungen konnten nicht gelesen werden.", "Settings could not be read." };

        /// <summary>
        /// Only channel A names exist for the decrease/increase tooltips, yet the text speaks of
        /// the selected channel and of amounts in micrometres taken from a drop-down list.
        /// </summary>
        public readonly string[] ttbtnReduceChA = { "Senkt den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.",
                                                    "Decreases the measured value of the selected channel by the amount in microns in the drop-down list." };
        public readonly string[] ttbtnRiseChA = { "Erhöht den Messwert des ausgewählten Kanals um den in der Dropdown Liste stehenden Betrag in µm.",
                                                  "Increases the measured value of the selected channel by the amount in microns in the drop-down list."};
    }

    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameError
    {
        public readonly string[] Window = { "Errorcode Übersetzer", "Errorcode encoder" };

        public readonly string[] msgBNoRead = { "Einstellungen konnten nicht gelesen werden.", "Settings could not be read." };
    }
}
