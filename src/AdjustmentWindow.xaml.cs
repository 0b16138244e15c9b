/*
 * Declares nested types of the partial window class PU36_KLM: a one-flag struct, a four-state mode
 * enum, a five-member type enum, and a struct that pairs one of those types with numeric settings.
 */
using System;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using System.Windows.Controls;

namespace WpfApplication1
{
    public partial class PU36_KLM : System.Windows.Window
    {

        public struct Windowflag
        {
            public Boolean Temperatur;
        }

        #region Stützpunktkorrektur
        private enum _PVmodus
        {
            normal,
            insert,
            edit,
            delete
        }

        public enum _Tastertyp
        {
            RALVIDOR,
            Dallavel,
            Mahr,
            Solatron,
            Marposs
        }

        /// <summary>
        /// A default instance has Tastertyp at value 0, which is the enum's first member, and every
        /// numeric field at zero.
        /// </summary>
        public struct _default
        {
            public _Tastertyp Tastertyp;
            public double sense;
            public int offset;
            public int amp;
            public int freq;
            public double coeff;
            public int phaseSek;
            public int phasePri;
        }
        #endregion
    }
}
