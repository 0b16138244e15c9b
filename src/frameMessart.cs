/*
 * Holds paired caption and tooltip strings for a measurement-type window, each array placing a
 * German text at index 0 and its English counterpart at index 1.
 */
using System;

namespace WpfApplication1
{
    public class frameMessart
    {
        public readonly string[] Window = { "Messart", "Type of measurement" };
        public readonly string[] btnConfirm = { "OK", "OK" };
        public readonly string[] btnCancel = { "Cancel", "Cancel" };

        //GroupBox für die einzelnen Messitems
        public readonly string[] gbProbevalue = { "Tasterkonstante", "Probevalue" };
        /// <summary>
        /// Tooltip texts for no, internal and external measurement, keeping the same
        /// German-then-English order.
        /// </summary>
        public readonly string[] NormalTooltipContent = { "keine Messart", "no type of measurement" };
        public readonly string[] InnenTooltipContent = { "Innenmessung", "Internal measurement" };
        public readonly string[] AussenToolTipContent = { "Außenmessung", "External measurement" };
    }
}
