/*
 * Holds the Password window's texts as two-element arrays, index 0 German and index 1 English,
 * matching the index PasswordBox.ChangeLanguage passes.
 */
using System;

namespace WpfApplication1
{
    class framePassword
    {
        public String[] Window { get; set; }
        public String[] lbPassword { get; set; }
        public String[] btnConfirm { get; set; }
        public String[] btnCancel { get; set; }

        /// <summary>
        /// Adding a language needs a third element in every array here and a matching branch in the
        /// window's language choice.
        /// </summary>
        public framePassword()
        {
            Window = new String[2];
            Window[0] = "Passwort";
            Window[1] = "Password";

            lbPassword = new String[2];
            lbPassword[0] = "Passwort";
            lbPassword[1] = "Password";

            btnConfirm = new String[2];
            btnConfirm[0] = "Bestätigen";
            btnConfirm[1] = "Confirm";

            btnCancel = new String[2];
            btnCancel[0] = "Abbrechen";
            btnCancel[1] = "Cancel";
        }
    }    
}
