/*
 * Holds bilingual texts for a keyboard input box and a password prompt; each field is a
 * two-element array, German first and English second.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;

namespace WpfApplication1
{
    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class frameKeyboard
    {
        public readonly string[] Window = { "Eingabebox", "Keyboard" };
        public readonly string[] btnDelete = { "Löschen", "Delete" };
        public readonly string[] btnConfirm = { "OK", "OK" };
        /// <summary>
        /// "Cancel" is used in both languages here, whereas btnDelete is translated.
        /// </summary>
        public readonly string[] btnCancel = { "Cancel", "Cancel" };
        /// <summary>
        /// This is the same pair as msgBNoDezimal in both adjustment classes.
        /// </summary>
        public readonly string[] msgBNoDezimal = { "Keine gültige Dezimalzahl", "No valid decimal number" };
    }

    /// <summary>
    /// Mehrsprachigkeit
    /// </summary>
    public class framePassword
    {
        public readonly string[] Window = { "Passwortabfrage", "Password request" };
        public readonly string[] lbPassword = { "Bitte Sicherheitspasswort angeben!", "Enter security password!" };
        public readonly string[] btnConfirm = { "OK", "OK" };
        public readonly string[] btnCancel = { "Cancel", "Cancel" };
    }
}
