/*
 * Asks for a password in a small window and hands back the entered text with a flag saying whether
 * it was confirmed. The constructor reads the language from run.ini and fills the texts from
 * framePassword. Return or the Confirm button copies the PasswordBox content into _Value and sets
 * _Result to true before closing; Escape sets _Result to false and closes; Cancel only closes.
 * Wert and Result expose both values afterwards.
 */
using System.Security;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using System.Windows.Input;

namespace WpfApplication1
{
    ///<summary>
    /// Interaktionslogik für Passwort.xaml
    /// </summary>
    public partial class PasswordBox : Window
    {
        private string _Value;
        /// <summary>
        /// Starts false; Cancel leaves it untouched, so it stays false unless the Result setter
        /// changed it.
        /// </summary>
        private bool _Result = false;

        IniFile RunIni = new IniFile("run.ini");                        //Run.ini for language
        framePassword Language;

        /// <summary>
        /// 0 for German, 1 for English; keeps its default 0 when run.ini names neither.
        /// </summary>
        public int LanguageFlag;

        public PasswordBox()
        {
            InitializeComponent();

            Language = new framePassword();

            #region ChooseLanguage
            // Any other LANGUAGE/START value shows the German texts.
            if (RunIni.Read("LANGUAGE", "START") == "Deutsch")
            {
                ChangeLanguage(0);
                LanguageFlag = 0;
            }
            else if (RunIni.Read("LANGUAGE", "START") == "Englisch")
            {
                ChangeLanguage(1);
                LanguageFlag = 1;
            }
            else { ChangeLanguage(0); }
            #endregion
        }
        

        #region Language
        /// <summary>
        /// IDXLanguage indexes the two-element framePassword arrays, so only 0 and 1 are valid.
        /// </summary>
        private void ChangeLanguage(int IDXLanguage)
        {
            Window.Title = Language.Window[IDXLanguage];

            lbPassword.Content = Language.lbPassword[IDXLanguage];
            btnConfirm.Content = Language.btnConfirm[IDXLanguage];
            btnCancel.Content = Language.btnCancel[IDXLanguage];
        }
        #endregion

        /// <summary>
        /// Same Return and Escape handling as Window_KeyDown; setting e.Handled stops the key event
        /// from routing further.
        /// </summary>
        private void PasswordBox_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)  
            {
                try
                {
                    _Value = pBPass.Password;
                    _Result = true;
                }
                catch
                {
                    _Result = false;
                }
                // The window closes whether or not the copy succeeded.
                this.Close(); 
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                _Result = false;
                this.Close();
                e.Handled = true;
            }
        }

        public string Wert
        {
            get
            {
                return _Value;
            }
            set
            {
                _Value = value;
            }
        }

        public bool Result
        {
            get
            {
                return _Result;
            }
            set
            {
                _Result = value;
            }
        }
                
        private void btnConfirm_Click(object sender, RoutedEventArgs e)
        {
            try
            {
                _Value = pBPass.Password;
                _Result = true;
            }
            catch
            {
                _Result = false;
            }

            this.Close();
        }

        private void btnCancel_Click(object sender, RoutedEventArgs e)
        {
            this.Close();
        }

        private void Window_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.Key == Key.Return)
            {
                try
                {
                    _Value = pBPass.Password;
                    _Result = true;
                }
                catch
                {
                    _Result = false;
                }
                this.Close();
                e.Handled = true;
            }
            else if (e.Key == Key.Escape)
            {
                _Result = false;
                this.Close();
                e.Handled = true;
            }
        }
    }

}
