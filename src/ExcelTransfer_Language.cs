/*
 * Holds four message texts, each a two-element array with German at index 0 and English at index
 * 1, so a caller picks the language by index.
 */
namespace WpfApplication1
{
    public class ExcelTransfer_Language
    {
        public readonly string[] msgBOpenFail = { "Die gewählte Datei konnte nicht geöffnet werden!", "The selected file could not be opened!" };
        public readonly string[] msgInvMode = { "Ungültiger Modus.", "Invalid mode." };
        public readonly string[] msgBExcelDO = { "Die Excel Datei wurde geschlossen oder noch nicht geöffnet. Soll Sie neu erstellt werden?", "The Excel file has been closed or not yet opened. Should it be recreated?" };
        public readonly string[] msgBErrorWrite = { "Fehler beim schreiben der Daten!", "Error writing data!" };
    }
}
