/*
 * Saves and restores the shared property list `_Properties.listofProperties` as indented JSON,
 * choosing the path through Windows Forms file dialogs. `saveGlobal` serializes the whole list to
 * the chosen file. `loadGlobal` parses a file back into a list and swaps it in. Failures in either
 * are reported in an error message box instead of being rethrown.
 */
using System;
using System.IO;
using Newtonsoft.Json;
using System.Windows;
using static WpfApplication1.App;

namespace WpfApplication1
{
    class json
    {
        
        public static void saveGlobal()
        {
            try
            {


                var saveJSON = new System.Windows.Forms.SaveFileDialog
                {
                    Filter = "JSON(*.json)|*.json;",
                    InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.Personal),
                    FileName = "RALVIDOR Motion Studio Einstellungen"
                };
                // Cancelling the dialog returns before any file is touched.
                if (saveJSON.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
                File.WriteAllText(saveJSON.FileName, Newtonsoft.Json.JsonConvert.SerializeObject(_Properties.listofProperties, Newtonsoft.Json.Formatting.Indented));
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

        public static void loadGlobal()
        {
            var loadJSON = new System.Windows.Forms.OpenFileDialog
            {
                Filter = "JSON(*.json)|*.json;"
            };
            // The dialog is shown outside the try, so only reading and parsing errors reach the
            // message box.
            if (loadJSON.ShowDialog() != System.Windows.Forms.DialogResult.OK) return;
            try
            {
                var loaded = Newtonsoft.Json.JsonConvert.DeserializeObject<System.Collections.Generic.List<_Properties.Properties>>(File.ReadAllText(loadJSON.FileName));
                // A file holding only JSON null yields null, and returning here keeps the current
                // list rather than clearing it.
                if (loaded == null) return;
                // Replaces the list reference wholesale, so any code still holding the old list
                // keeps the old contents.
                _Properties.listofProperties = loaded;
            }
            catch (Exception e)
            {
                MessageBox.Show(e.Message, "Fehler", MessageBoxButton.OK, MessageBoxImage.Error);
            }
        }

    }


}
