/*
 * Provides two parallel sets of bilingual texts, each field a two-element array with German at
 * index 0 and English at index 1. frameAdjustment and frameAdjustment_PUx share most field names
 * and many identical strings for control buttons, correction-table headings, enable/disable
 * actions, status labels and message boxes. frameAdjustment adds a test-positioning group.
 * frameAdjustment_PUx instead adds a linear-coefficient group, a linear-correction button and
 * status label, and words its read, disable and active-status texts differently. The classes share
 * no base type, so a text used by both lives in two arrays that must be edited separately.
 */
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Controls;


namespace WpfApplication1
{
    #region Mehrsprachigkeit
    /// <summary>
    /// frameAdjustment
    /// </summary>
    public class frameAdjustment
    {
        public readonly string[] Stützpunktkorrektur = { "Stützpunktkorrektur", "Base-Point Correction" };

        #region TabItemGeneral
        public readonly string[] gbControl = { "Steuerung", "Control" };
        public readonly string[] btnAdjOk = { "Ok", "OK" };
        public readonly string[] btnAdjEdit = { "Bearbeiten", "Edit" };
        public readonly string[] btnAdjInsert = { "Einfügen", "Insert" };
        public readonly string[] btnAdjDelete = { "Löschen", "Delete" };

        public readonly string[] gbAdjCorrPoints = { "Korrekturtabelle", "Correction Table" };
        public readonly string[] lbIstwert = { "Prüfling", "Target Value" };
        public readonly string[] lbSollwert = { "Normal", "Real Value" };

        /// <summary>
        /// This holds the same pair as gbAdjCorrPoints, but the two are separate arrays and drift
        /// apart if only one is edited.
        /// </summary>
        public readonly string[] gbKorrekturtabelle = { "Korrekturtabelle", "Correction Table" };
        /// <summary>
        /// The column heading texts carry their units in the strings: millimetres for the two
        /// position columns and micrometres for the correction column, so a unit change needs
        /// matching edits here.
        /// </summary>
        public readonly string[] gvcNumber = { "Nr", "Nr" };
        public readonly string[] gvcSollwert = { "Normal mm", "Standard (mm)" };
        public readonly string[] gvcIstwert = { "Prüfling mm", "Sample (mm)" };
        public readonly string[] gvcAbweichung = { "Korrektur µm", "Correction (µm)" };
        public readonly string[] gvcCoeff = { "Koeffizient", "Coefficient" };

        public readonly string[] gbKorrektControl = { "Definition", "Definition" };

        /// <summary>
        /// This read label differs from frameAdjustment_PUx.btnAdjRead, which uses a generic device
        /// wording.
        /// </summary>
        public readonly string[] btnAdjRead = { "PU41motion auslesen", "Read PU41motion" };
        public readonly string[] btnLoadFile = { "Korrekturtabelle aus Datei", "Correction table from file" };
        public readonly string[] btnSend = { "Korrekturtabelle übertragen", "Send Correction table to Device" };

        /// <summary>
        /// In frameAdjustment_PUx, the disable wording refers to correction in general rather than
        /// to base-point correction.
        /// </summary>
        public readonly string[] btnEnable = { "Stützpunktkorrektur aktivieren", "Enable Adjustment" };
        public readonly string[] btnDisable = { "Stützpunktkorrekur deaktivieren", "Disable Adjustment" };

        public readonly string[] gbISTValue = { "Ist-Position (mm)", "Real-Position (mm)" };
        public readonly string[] gbDriveStatus = { "Korrektur-Status", "Correction-State" };
        /// <summary>
        /// These are the active and inactive status texts; frameAdjustment_PUx splits the active
        /// state into base-point and linear variants.
        /// </summary>
        public readonly string[] lbESOAdj = { "Aktiv", "active" };
        public readonly string[] lbESUAdj = { "Inaktiv", "not active" };

        /// <summary>
        /// The test-positioning texts exist only in this class among the two adjustment classes.
        /// frameMotorConfig carries the same four field names with identical strings, except for
        /// the English heading.
        /// </summary>
        public readonly string[] gbTest = { "Test-Positionierung", "Positioning" };
        public readonly string[] btnSetDrive = { "Fahre", "Drive" };
        public readonly string[] rbtnRelativPos = { "Relativ", "Relative" };
        public readonly string[] rbtnAbsolutPos = { "Absolut", "Absolute" };
        #endregion
        #region MessageBox
        public readonly string[] msgBNoPoint = { "Kein Stützpunkt ausgewählt.", "No base point selected." };
        public readonly string[] msgBNoDev = { "Kein Gerät verbunden.", "No device connected." };
        /// <summary>
        /// The text ends at a colon, the German one followed by a space and the English one not.
        /// Any number placed after it, for example 12, therefore reads "...Stützpunkte: 12" in
        /// German but "...points:12" in English.
        /// </summary>
        public readonly string[] msgBNumberOf = { "Stützpunktkorrektur aktiv: Anzahl der ausgelesenen Stützpunkte: ", "Base point correction active: number of readout points:" };
        public readonly string[] msgBnoCor = { "Keine Korrektur aktiv!", "No correction active!" };
        /// <summary>
        /// The carriage-return/line-feed pair splits the message over two lines, and the text ends
        /// with "Faktor: " or "Coefficient: " so that a value can follow.
        /// </summary>
        public readonly string[] msgBlinCor = { "Linearkorrektur aktiv.\r\nFaktor: ", "Linear correction active.\r\nCoefficient: " };
        public readonly string[] msgBNoSave = { "Keine Stützpunkte gespeichert.", "No base points saved." };
        public readonly string[] msgBDelete = { "Stützpunktkorrektur löschen?", "Delete base point correction?" };
        public readonly string[] msgBErrorTransfer = { "Fehler beim Übertragen der Stützpunktkorrektur. Bitte starten Sie die Übertragung erneut.", "Error when transferring the adjusment. Please restart the transmission." };
        /// <summary>
        /// This is the same pair as frameKeyboard.msgBNoDezimal and
        /// frameAdjustment_PUx.msgBNoDezimal.
        /// </summary>
        public readonly string[] msgBNoDezimal = { "Keine gültige Dezimalzahl", "No valid decimal number" };
        #endregion
    }
    #endregion


    #region Mehrsprachigkeit
    /// <summary>
    /// Dialog Adjustment PU
    /// </summary>
    public class frameAdjustment_PUx
    {
        public readonly string[] Stützpunktkorrektur = { "Stützpunktkorrektur", "Base-Point Correction" };

        #region TabItemGeneral
        public readonly string[] gbControl = { "Steuerung", "Control" };
        public readonly string[] btnAdjOk = { "Ok", "OK" };
        public readonly string[] btnAdjEdit = { "Bearbeiten", "Edit" };
        public readonly string[] btnAdjInsert = { "Einfügen", "Insert" };
        public readonly string[] btnAdjDelete = { "Löschen", "Delete" };

        public readonly string[] gbAdjCorrPoints = { "Korrekturtabelle", "Correction Table" };
        public readonly string[] lbIstwert = { "Prüfling", "Target Value" };
        public readonly string[] lbSollwert = { "Normal", "Real Value" };

        public readonly string[] gbKorrekturtabelle = { "Korrekturtabelle", "Correction Table" };
        public readonly string[] gvcNumber = { "Nr", "Nr" };
        public readonly string[] gvcSollwert = { "Normal mm", "Standard (mm)" };
        public readonly string[] gvcIstwert = { "Prüfling mm", "Sample (mm)" };
        public readonly string[] gvcAbweichung = { "Korrektur µm", "Correction (µm)" };
        public readonly string[] gvcCoeff = { "Koeffizient", "Coefficient" };

        public readonly string[] gbKorrektControl = { "Definition", "Definition" };

        /// <summary>
        /// The linear-coefficient group exists only in this class.
        /// </summary>
        public readonly string[] gbLinFactor = { "Linearfaktor", "Linear-Coefficient" };

        public readonly string[] btnAdjRead = { "Gerät auslesen", "Read device" };
        public readonly string[] btnLoadFile = { "Korrekturtabelle aus Datei", "Correction table from file" };
        public readonly string[] btnSend = { "Korrekturtabelle übertragen", "Send Correction table to Device" };

        public readonly string[] btnEnable = { "Stützpunktkorrektur aktivieren", "Enable Adjustment" };
        public readonly string[] btnDisable = { "Korrekur deaktivieren", "Disable Adjustment" };
        public readonly string[] btnLinear = { "Linearkorrektur aktivieren", "Disable linear adjustment" };

        public readonly string[] gbISTValue = { "Ist-Position (mm)", "Real-Position (mm)" };
        public readonly string[] gbDriveStatus = { "Korrektur-Status", "Correction-State" };
        /// <summary>
        /// The active state is split: lbESOAdj for base-point correction and lbLinearAdj for linear
        /// correction, with lbESUAdj serving as the shared inactive text.
        /// </summary>
        public readonly string[] lbESOAdj = { "Stützpunktkorrektur aktiv", "Base-Point Correction active" };
        public readonly string[] lbLinearAdj = { "Linearkorrektur aktiv", "Linear adjustment active" };
        public readonly string[] lbESUAdj = { "Inaktiv", "not active" };
        #endregion
        #region MessageBox
        public readonly string[] msgBNoPoint = { "Kein Stützpunkt ausgewählt.", "No base point selected." };
        public readonly string[] msgBNoDev = { "Kein Gerät verbunden.", "No device connected." };
        public readonly string[] msgBNumberOf = { "Stützpunktkorrektur aktiv: Anzahl der ausgelesenen Stützpunkte: ", "Base point correction active: number of readout points:" };
        public readonly string[] msgBnoCor = { "Keine Korrektur aktiv!", "No correction active!" };
        /// <summary>
        /// The German matches frameAdjustment.msgBlinCor but the English wording differs; the line
        /// break and the trailing label are the same.
        /// </summary>
        public readonly string[] msgBlinCor = { "Linearkorrektur aktiv.\r\nFaktor: ", "Linear adjustment active.\r\nCoefficient: " };
        public readonly string[] msgBNoSave = { "Keine Stützpunkte gespeichert.", "No base points saved." };
        public readonly string[] msgBDelete = { "Stützpunktkorrektur löschen?", "Delete base point correction?" };
        public readonly string[] msgBErrorTransfer = { "Fehler beim Übertragen der Stützpunktkorrektur. Bitte starten Sie die Übertragung erneut.", "Error when transferring the adjusment. Please restart the transmission." };
        public readonly string[] msgBNoDezimal = { "Keine gültige Dezimalzahl", "No valid decimal number" };
        #endregion
    }
    #endregion
}
