/*
 * Holds four settable fields as a plain mutable record: an Aktiv flag, a Value string, a
 * Bezeichnung string and a Changeable flag. The properties only read and write their backing
 * fields, with no validation or change notification.
 */
using System.Linq;
using System.Windows;
using System.Windows.Threading;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Microsoft.CSharp.RuntimeBinder;
using WpfApplication1;

namespace WpfApplication1
{
    /// <summary>
    /// Read from Device
    /// </summary>
    /// 
    public class TK_Klasse
    {
        // Werte//
        public bool Aktiv { get { return _Aktiv; } set { _Aktiv = value; } }
        public string Value { get { return _Value; } set { _Value = value; } }
        public string Bezeichnung { get { return _Bezeichnung; } set { _Bezeichnung = value; } }
        public bool Changeable { get { return _Changeable; } set { _Changeable = value; } }
        private bool _Aktiv;
        private string _Value;
        private string _Bezeichnung;
        private bool _Changeable;
    }

    
}
