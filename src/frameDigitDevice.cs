/*
 * Defines five independent classes of bilingual texts, each field a two-element array with German
 * at index 0 and English at index 1. Three of them open with a Window title field; frameJoystick
 * opens with frmJoystick and frameLissajous with a service-menu title. frameMotorConfig is by far
 * the largest. It covers motor and drive parameter groups with send/read buttons, position and
 * limit-status texts, test positioning, preset selection, an inlet mode with start, end and
 * velocity values, and input-error messages.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameDigitDevice
    {
        public readonly string[] Window = { "Digitale Messmittel", "Digital device" };
    }

    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameTemperature
    {
        public readonly string[] Window = { "Temperatur", "Temperature" };
        /// <summary>
        /// The T1 to T3 labels are separate fields, so another channel would need a field of its
        /// own.
        /// </summary>
        public readonly string[] lbNameTempT1 = { "Kanal T1", "Channel T1" };
        public readonly string[] lbNameTempT2 = { "Kanal T2", "Channel T2" };
        public readonly string[] lbNameTempT3 = { "Kanal T3", "Channel T3" };
    }

    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameMotorConfig
    {

        public readonly string[] Window = { "Motor Konfiguration", "Motor configuration" };
        public readonly string[] gbMotorparameter = { "Motorparameter", "Motorparameter" };
        public readonly string[] lbPRegler = { "P-Regler", "P-Controller" };
        public readonly string[] lbIRegler = { "I-Regler", "I-Controller" };
        public readonly string[] lbPeakCurr = { "Spitzenstrom", "Peak current" };
        public readonly string[] lbNormalCurr = { "Dauerstrom", "Nominal current" };
        public readonly string[] lbErrorFrames = { "Verz. Fehlermeldungen", "Recorded Errors" };
        public readonly string[] lbAcceleration = { "Beschleunigung", "Acceleration" };
        public readonly string[] lbDecaleration = { "Bremsrampe", "Decaleration" };
        public readonly string[] lbRPM = { "Drehzahl max.", "RPM max." };

        /// <summary>
        /// These form a second set of controller texts; the abbreviations PP, PD, SR and CI stay
        /// unchanged in both languages.
        /// </summary>
        public readonly string[] lbPPRegler = { "PP-Laderegler", "PP-charge controller" };
        public readonly string[] lbPDRegler = { "PD-Laderegler", "PD-charge controller" };
        public readonly string[] lbSRRegler = { "SR-Abtastrate", "SR-Sample rate" };
        public readonly string[] lbCIRegler = { "CI-Stromregler", "CI-current controller" };
        public readonly string[] lbCorr = { "Korridor", "Corridor" };

        public readonly string[] btnSetParMotor = { "Senden", "Send" };
        public readonly string[] btnReadParMotor = { "Auslesen", "Read" };

        public readonly string[] gbAntriebsparameter = { "Antriebsparameter", "Drive Parameter" };
        public readonly string[] lbIpU = { "Impulse pro Umdrehung", "Pulses per revolution" };
        public readonly string[] lbGear = { "Getriebeübersetzung", "Gear ratio" };
        public readonly string[] lbBelt = { "Zahnriemenübersetzung", "Gear belt conversion" };
        public readonly string[] lbSpindle = { "Übersetzung Spindel", "Translation spindle" };
        /// <summary>
        /// This holds the same Send/Read pair as btnSetParMotor and btnReadParMotor; the matching
        /// read field below is named btnReadDrive, without "Par", which matters when looking it up
        /// by name.
        /// </summary>
        public readonly string[] btnSetParDrive = { "Senden", "Send" };
        public readonly string[] btnReadDrive = { "Auslesen", "Read" };

        /// <summary>
        /// The German matches frameAdjustment.gbISTValue, but the English says Current where that
        /// one says Real.
        /// </summary>
        public readonly string[] gbISTValue = { "Ist-Position (mm)", "Current position (mm)" };
        public readonly string[] gbDriveStatus = { "Antriebsstatus", "Drive-State" };
        /// <summary>
        /// Here the ESO/ESU pair holds the upper and lower limit texts; in the adjustment classes
        /// the same prefixes label active and inactive correction instead.
        /// </summary>
        public readonly string[] lbESOMotorConfig = { "ES Oben", "Upper Limit" };
        public readonly string[] lbESUMotorConfig = { "ES Unten", "Lower Limit" };

        /// <summary>
        /// The field names match the test group in frameAdjustment, and only the English heading
        /// differs: "Test positioning" versus "Positioning".
        /// </summary>
        public readonly string[] gbTest = { "Test-Positionierung", "Test positioning" };
        public readonly string[] btnSetDrive = { "Fahre", "Drive" };
        public readonly string[] rbtnRelativPos = { "Relativ", "Relative" };
        public readonly string[] rbtnAbsolutPos = { "Absolut", "Absolute" };

        public readonly string[] gbVorauswahl = { "Voreinstellung", "Default Settings" };
        public readonly string[] cbiDefault = { "Voreingestellte Parameter", "Default parameters" };

        /// <summary>
        /// The labels state millimetres for the start and end values and mm/s for velocity, in both
        /// languages.
        /// </summary>
        public readonly string[] gbEinlaufmodus = { "Einlaufmodus", "Inlet mode" };
        public readonly string[] lbStart = { "Startwert (mm)", "Starting value (mm)" };
        public readonly string[] lbStop = { "Endwert (mm)", "End value (mm)" };
        public readonly string[] lbVelocity = { "Geschwindigkeit (mm/s)", "Velocity (mm/s)" };
        public readonly string[] btnStartEL = { "Start", "Start" };
        public readonly string[] btnStopEL = { "Stop", "Stop" };
        #region Messagebox
        public readonly string[] msgBNoDev = { "Kein Gerät verbunden.", "No device connected." };
        /// <summary>
        /// Unlike msgBError below, this message also tells the user that the affected values were
        /// reset to factory settings.
        /// </summary>
        public readonly string[] msgBErrorReset = { "Ungültige Eingabe! Die betroffenen Werte wurden auf Werkseinstellung zurück gesetzt.", "Invalid Input! The affected values have been reset to the factory setting." };
        public readonly string[] msgBError = { "Ungültige Eingabe!", "Invalid Input!" };
        #endregion
    }

    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameJoystick
    {
        public readonly string[] frmJoystick = { "Joystick", "Joystick" };
        public readonly string[] lblNotStop = { "Notstop", "Emergency stop" };
        public readonly string[] lblLeft = { "Links", "Left" };
        /// <summary>
        /// The English word is kept in both languages.
        /// </summary>
        public readonly string[] lblFire = { "Fire", "Fire" };
        public readonly string[] lblRight = { "Rechts", "Right" };
    }

    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameLissajous
    {
        public readonly string[] Lissajous_Service_Menü = { "Lissajous Service Menü", "Lissajous Service Menu" };

        public readonly string[] gbLissajousFigur = { "Lissajous Figur", "Lissajous figure" };
        /// <summary>
        /// The sine and cosine ADC labels give mV and the phase label gives degrees, in both
        /// languages.
        /// </summary>
        public readonly string[] lbSinCosADC = { "Sinus ADC/ Kosinus ADC", "Sinus ADC/ Cosinus ADC" };
        public readonly string[] Probe_Type = { "Messmitteltyp", "Probe Type" };
        public readonly string[] Sinus_ADC = { "Sinus ADC [mV]", "Sinus ADC [mV]" };
        public readonly string[] Cosinus_ADC = { "Kosinus ADC [mV]", "Cosinus ADC [mV]" };
        public readonly string[] Phase_ADC = { "Phase ADC [°]", "Phase ADC [°]" };

        public readonly string[] gbTest = { "Steuerung", "Control" };
        public readonly string[] tglbtnStart = { "Start/ Stop", "Start/ Stop" };
        public readonly string[] cbiSpeichertiefe = { "Speichertiefe", "Memory depth" };

        /// <summary>
        /// Despite the field name, both texts name printing.
        /// </summary>
        public readonly string[] btnExport = { "Drucken", "Print" };
    }
}
